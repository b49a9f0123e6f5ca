using UnityEngine;

/// <summary>
/// Has no fields or logic, so attaching it adds no behaviour.
/// </summary>
public class refillermissile : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
}
