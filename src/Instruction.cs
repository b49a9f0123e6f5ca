/*
 * Help screen: it hides the banner ad on start and returns to the menu scene on its close button
 * or on Escape.
 */
using UnityEngine;

public class Instruction : MonoBehaviour {

	void Start () {
	    UnityInteractor.Send(eInteractionType.eHIDE_BANNER_AD,null);
	}

	public void OnButtonClick(GameObject goButton)
	{
		 string strName = goButton.name;
       if(strName == "CloseButton")
		{
		     Application.LoadLevel("menuscreen");
		}
	}

	void LateUpdate()
	{
	   if (Input.GetKeyDown(KeyCode.Escape))
       {
            Application.LoadLevel("menuscreen");
       }

	}
}
