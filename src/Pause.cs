/*
 * Pause screen. On start it binds the canvas to the HUD camera, disables camera view switching,
 * calls the camera's pause toggle and requests a full-screen ad. Play restores the HUD and calls
 * the same toggle again. Restart and Home reset the shared score and load a scene.
 */
using UnityEngine;

public class Pause : MonoBehaviour {

	void Start () {
        gameObject.GetComponent<Canvas>().worldCamera = GameObject.Find("HUDCamera").GetComponent<Camera>();
		tcamramove.TriggerView = false;
        Camera.main.GetComponent<tcamramove>().OnPauseButtonClick();
        UnityInteractor.Send(eInteractionType.eSHOW_FULL_SCREEN_AD,null);
	}

		public void OnButtonClick(GameObject goButton)
		{
		   string strName = goButton.name;
		   if(strName =="playbutton")
		   {
                UIHandler.ShowScreen("HUDUImanger");
	            // OnPauseButtonClick is called once when this screen opens and once here, so the
	            // two calls stay paired.
	            Camera.main.GetComponent<tcamramove>().OnPauseButtonClick();
		   }

		   if(strName =="RestartButton")
		   {
		        score.score1 = 0;
	            Camera.main.GetComponent<tcamramove>().OnPauseButtonClick();
	            Application.LoadLevel("testing");
		   }

		   if(strName =="Homebutton")
		   {
                score.score1 = 0;
                Application.LoadLevel("menuscreen");
		   }
		}

	void OnDestroy()
	{
		tcamramove.TriggerView = true;
	}
     void LateUpdate()
     {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                score.score1 = 0;
                Application.LoadLevel("menuscreen");
            }
     }
}
