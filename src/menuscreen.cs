using UnityEngine;

public class menuscreen : MonoBehaviour {

	
	public static float screenx = 0;
	public static float screeny;

	public static bool scoreview;

	// Use this for initialization
	void Start () {
	
		scoreview = false;

	// Centers the 200-pixel-wide button horizontally, with its top edge at mid-height.
	screenx = Screen.width/2 - 100;	
	screeny = Screen.height / 2;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnGUI()
	{
		if(GUI.Button(new Rect(screenx, screeny, 200, 100), "startgame"))
		{
			scoreview = true;
		    Application.LoadLevel("testing");
				
		}
	}
}
