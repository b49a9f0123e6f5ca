/*
 * Static gateway for platform requests that persists across scenes. Ad requests are dropped while
 * the RemoveAds preference is 1. Full-screen ads are also throttled: after one is sent, others are
 * ignored until Update has counted _fTimeGapForEachAd seconds.
 */
using UnityEngine;

public class UnityInteractor : MonoBehaviour
{
    public float _fTimeGapForEachAd;
    bool mbShowAd = true;
    float fTime;
    public delegate void CallBackDel(string strVal);
    public CallBackDel callBack = null;
    static UnityInteractor mUnityInteractor;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        mUnityInteractor = this;
    }

    public static void Send(eInteractionType reqType, string strId=null, string strValue=null, CallBackDel callBackFunc = null)
    {
        // Each call overwrites the stored callback, so CallBackReceiver can only invoke the latest
        // request's callback; a call without one clears it.
        mUnityInteractor.callBack = callBackFunc;
        // A request type of 0 goes through the same RemoveAds check as the two ad types.
        if(reqType == eInteractionType.eSHOW_FULL_SCREEN_AD || reqType == eInteractionType.eSHOW_BANNER_BOTTOM_AD|| reqType==0)
        {
            if(PlayerPrefs.GetInt("RemoveAds")==1)
            {
                return;
            }
            if(reqType == eInteractionType.eSHOW_FULL_SCREEN_AD)
            {
                if(!mUnityInteractor.mbShowAd)
                {
                    return;

                }

                mUnityInteractor.mbShowAd =  false;
            }
        }
        AndroidInteractor.Send((int)reqType, strId, strValue);
}
   void Update ()
   {
        if(!mbShowAd)
        {
            fTime +=Time.deltaTime;
        }
        if(fTime >= _fTimeGapForEachAd)
        {
            mbShowAd = true;
            fTime = 0;
        }
   }

    public void CallBackReceiver(string strVal)
    {
        callBack(strVal);
    }
}
