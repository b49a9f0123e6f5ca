using UnityEngine;

public class PowerupRotaion : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Spins about local z at 100 degrees per second.
		transform.Rotate(0,0,100 * Time.deltaTime);



	}
	void OnTriggerEnter(Collider col)
	{
	
	}
}
