/*
 * Continue prompt shown during a game. It disables camera view switching while open and requests a
 * full-screen ad. Yes restarts the background music, restores the HUD and resumes the player's
 * testing component; No shows the game-over screen.
 */
using UnityEngine;

public class resume : MonoBehaviour {

	private bool mbAcceptClick;
	public GameObject player;
	public GameObject _goTextcount;
	void Start () {
        tcamramove.TriggerView = false;
        // Looked up by name at start, so an object named "player" must exist when this screen
        // opens.
        player = GameObject.Find("player");
        mbAcceptClick = false;
        UnityInteractor.Send(eInteractionType.eSHOW_FULL_SCREEN_AD,null);
   }

    public void OnButtonClick(GameObject goButton)
    {
       string strName = goButton.name;
       if(strName == "Yesbutton")
		{

               SoundHandler.Instance.PlayBackground();
		       UIHandler.ShowScreen("HUDUImanger");
		       player.GetComponent<testing>().Resume();

		}

	   if(strName == "nobutton")
	   {

		       UIHandler.ShowScreen("GameOver");
	    }
    }

      void OnDestroy()
      {
		tcamramove.TriggerView = true;
	  }
}
