/*
 * Orbits this object around _trsJet at 60 degrees per second about world up. It tracks the
 * fingerId of the most recently begun touch and resets it to -1 when that touch ends.
 */
using UnityEngine;

public class TouchInput : MonoBehaviour {

	public Transform _trsJet;
	int objTouchId = -1;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
		transform.RotateAround(_trsJet.position, Vector3.up, 60 * Time.deltaTime);

		Debug.Log("!!!!!!!! " + objTouchId);
		foreach(Touch tTouch in Input.touches)
		{
			if(tTouch.phase == TouchPhase.Began)
			{
				objTouchId = tTouch.fingerId;
			}
			
			if(tTouch.phase == TouchPhase.Moved && objTouchId == tTouch.fingerId)
			{
			}
			
			if(tTouch.phase == TouchPhase.Ended && objTouchId == tTouch.fingerId)
			{
				objTouchId = -1;
			}
		}
	}
}
