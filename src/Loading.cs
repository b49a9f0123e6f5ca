using UnityEngine;

public class Loading : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		SoundHandler.Instance.PlayBackground();

		// Starts the background music, then loads the "testing" scene at once.
		Application.LoadLevel ("testing");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
