using UnityEngine;
using System.Collections;

public class radarScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine (Radar ());
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// The object blinks red and clear, 0.5 s each, so one full cycle takes 1 s, and the coroutine
	/// restarts itself to repeat.
	/// </summary>
	IEnumerator Radar() {
		
		yield return new WaitForSeconds (0.5f);
		GetComponent<Renderer> ().material.color=Color.red;
		yield return new WaitForSeconds (0.5f);
		GetComponent<Renderer> ().material.color=Color.clear;
		StartCoroutine (Radar ());
	}
}
