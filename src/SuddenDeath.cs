using UnityEngine;

/// <summary>
/// Holds inspector references to obstacle objects and the player.
/// </summary>
public class SuddenDeath : MonoBehaviour {

	public GameObject _goSphere;
	public GameObject _goBox;
	public GameObject _goRectangle;
	public GameObject _goTower;
	public GameObject _goFallTree;
	public GameObject goTree;
	public GameObject _goPyramid;

	public GameObject _goPlayer;

	private float mfZPlayerPos = 0;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
