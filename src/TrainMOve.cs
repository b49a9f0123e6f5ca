using UnityEngine;

/// <summary>
/// Holds references to the player and a moving chain object.
/// </summary>
public class TrainMOve : MonoBehaviour {

	public GameObject _goPlayer;
	public GameObject _goMoveChain;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

}
