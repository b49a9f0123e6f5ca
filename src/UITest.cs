using UnityEngine;

/// <summary>
/// Test driver: Space opens SecondScreen and Escape opens MainMenu.
/// </summary>
public class UITest : MonoBehaviour {

	// Use this for initialization
	void Start () {
        UIHandler.ShowScreen("MainMenu");
	}

	// Update is called once per frame
	void Update () {
        if(Input.GetKeyDown(KeyCode.Space))
        {
            UIHandler.ShowScreen("SecondScreen");
        }

        if(Input.GetKeyDown(KeyCode.Escape))
        {
            UIHandler.ShowScreen("MainMenu");
        }
	}
}
