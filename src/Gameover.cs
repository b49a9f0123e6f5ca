/*
 * Game-over screen. It shows the final score from Enemy.showScore, submits it and logs analytics,
 * requests a full-screen ad, and disables camera view switching while it exists. Home returns to
 * the menu; Restart and Escape reload the gameplay scene. Each of these exits resets the shared
 * running score.
 */
using UnityEngine;
using UnityEngine.UI;

public class Gameover : MonoBehaviour
{
      public GameObject _goShowScore;
      void Start()
      {
          gameObject.GetComponent<Canvas>().worldCamera = GameObject.Find("HUDCamera").GetComponent<Camera>();
          Showscore(Enemy.showScore);

		  // OnDestroy turns this back on, so view toggling stays off exactly while this screen
		  // exists.
		  tcamramove.TriggerView = false;
          UnityInteractor.Send(eInteractionType.eGOOGLE_ANALYTICS,"5","GameOver");
          UnityInteractor.Send(eInteractionType.eSHOW_FULL_SCREEN_AD,null);
      }

      public void OnClickButton(GameObject goButton)
      {
          string strName = goButton.name;
          if(strName == "Homebutton")
          {
              score.score1 = 0;
              Application.LoadLevel("menuscreen");
          }

          if(strName == "Restartbutton")
          {
              Application.LoadLevel("testing");
              score.score1 = 0;
          }

      }

      public void Showscore(int iScore)
      {
         _goShowScore.GetComponent<Text>().text="Score : "+iScore.ToString();

         // The score is sent as text under the id "1" on every call.
         UnityInteractor.Send(eInteractionType.eSUBMIT_SCORE,"1",iScore.ToString());
      }

	void OnDestroy()
	{
		tcamramove.TriggerView = true;
	}

     void LateUpdate ()
     {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                    Application.LoadLevel("testing");
                    score.score1 = 0;
            }
     }
}
