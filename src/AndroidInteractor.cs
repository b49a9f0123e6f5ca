/*
 * Forwards requests to a Java Interactor class on Android, passing the current Unity activity with
 * every call.
 */
using UnityEngine;

public class AndroidInteractor{
    public static AndroidJavaClass interactor = new AndroidJavaClass("com.welnetra.unityandroid.Interactor");
    public static AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
    /// <summary>
    /// This is a static field initializer, so it runs once and each Send reuses the same activity
    /// reference.
    /// </summary>
    public static AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
    public static void Send(int iReqType,string strId,string strVal)
    {

        interactor.CallStatic("Send", activity,iReqType,strId,strVal);
    }
}
