using UnityEngine;

public class SelectionJet : MonoBehaviour {

	// Update is called once per frame
	void Update () {
	
		// Turns 3 degrees per frame, so spin speed follows frame rate.
		transform.Rotate(new Vector3(0.0f, 3.0f, 0.0f));
	}
}
