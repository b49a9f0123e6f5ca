/*
 * Drives the in-game HUD. On start it binds the canvas to the HUD camera, hands the pause button
 * to an optional countdown object and starts it, and requests a bottom banner ad. Each late frame
 * it refreshes the distance label from the shared score, maps Escape to the pause screen and maps
 * V to a camera view change. Button clicks are routed by the clicked object's name.
 */
using UnityEngine;

public class GameHUD : MonoBehaviour {

   public GameObject _goScorelabel;
   public GameObject _goMissileBtn;
   public GameObject _goPauseButton;
   void Start () {
        gameObject.GetComponent<Canvas>().worldCamera = GameObject.Find("HUDCamera").GetComponent<Camera>();

        GameObject goCountDown = GameObject.FindWithTag("CountDown");
        // The countdown object is optional; when no object has that tag, gameplay starts without a
        // countdown.
        if (goCountDown != null)
        {
             goCountDown.GetComponent<CountDown>()._goPauseButton = _goPauseButton;
             goCountDown.GetComponent<CountDown>().StartCoundDown();
        }
        UnityInteractor.Send(eInteractionType.eSHOW_BANNER_BOTTOM_AD,null);
   }

   public void OnButtonClick(GameObject goButton)
   {
       string strName = goButton.name;
       if(strName == "ViewButton")
       {
            Camera.main.GetComponent<tcamramove>().OnViewChangeClick();
       }
       else if(strName == "PauseButton")
       {
           UIHandler.ShowScreen("Pause");
       }
       else if(strName=="Missilebutton")
       {
            GameObject _goPlayer = GameObject.Find("misslie1");
       }
   }

   public void setscore(int iscore)
   {
       _goScorelabel.GetComponent<UnityEngine.UI.Text>().text="Distance: "+iscore;
   }

   void LateUpdate () {
       setscore(score.score1);
       if (Input.GetKeyDown(KeyCode.Escape))
       {
                // Pause opens only while a pause button is assigned; the same check guards Escape
                // and the application-pause path.
                if(_goPauseButton)
                     UIHandler.ShowScreen("Pause");
       }

       if(Input.GetKeyDown(KeyCode.V))
       {
                    Camera.main.GetComponent<tcamramove>().OnViewChangeClick();
       }
  }

   public void SetMissileBtn()
   {
      // Toggling the button off and on fires its OnDisable and OnEnable handlers again.
      _goMissileBtn.SetActive(false);
      _goMissileBtn.SetActive(true);
   }

   private void OnApplicationPause(bool val)
   {
       // Only going into the background opens the pause screen; returning to the foreground does
       // nothing here.
       if(val)
       {
            if(_goPauseButton)
                UIHandler.ShowScreen("Pause");
       }

   }
}
