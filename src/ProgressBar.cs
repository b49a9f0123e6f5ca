/*
 * Holds a bar value kept within 0 to 1 and moved by SetProgressVal in steps of 0.00001 per unit.
 * Reaching 0 ends the game through the player's testing component. Below 0.3 a warning flag makes
 * Update play a warning sound about once a second.
 */
using UnityEngine;
public class ProgressBar : MonoBehaviour
{
    public float miProgVal =1f;
    public float mfTime;
    public GameObject _goProgressObj;
    public GameObject _goPlayer;
    bool mbWarningOn;
    // Use this for initialization
    void Start()
    {
       _goPlayer = GameObject.Find("player");
       mbWarningOn = false;
       mfTime = 0;
    }

    public void SetProgressVal(int iVal)
    {
        // For example, 1000 adds 0.01, and -30000 starting from 0.5 gives 0.2, which turns the
        // warning on.
        miProgVal+=iVal*0.00001f;
        if(miProgVal >= 1)
        {
          miProgVal = 1;
        }
        else if(miProgVal <= 0)
        {
          miProgVal = 0;
           // SetGameOver runs on every call that ends at or below 0, not only the first.
           _goPlayer.GetComponent<testing>().SetGameOver();
        }
        if(miProgVal < .3f && miProgVal>0)
        {
          SetWarning();
        }
        else
        {
          mbWarningOn = false;
        }
            SetProgress(miProgVal);
    }

    public void SetProgress(float fProgVal)
    {
        if(fProgVal <0)
        {
            return;
        }

          // Both the scale and the texture tiling follow miProgVal; fProgVal only decides whether
          // anything is updated.
          gameObject.transform.localScale = new Vector3(miProgVal,1,1);
          _goProgressObj.GetComponent<Renderer>().material.mainTextureScale = new Vector2(miProgVal,1);

    }

    void SetWarning()
    {
        if(!mbWarningOn)
        {

           mbWarningOn =  true;

        }
    }

    void Update()
    {
        if(mbWarningOn && (_goPlayer!=null))
            {
                   // mfTime is not reset when the warning stops, so the next warning sounds once a
                   // total of one second of warning time has built up.
                   if(mfTime >= 1)
                   {
                       mfTime=0;
                       SoundHandler.Instance.PlayWarning();
                   }
                  mfTime += Time.deltaTime;
            }
    }
}
