using UnityEngine;
using System.Collections;

public class WheelDestroy : MonoBehaviour {

	public GameObject Wheel1;
	public GameObject Wheel2;
	public GameObject Wheel3;
	public GameObject player;

	// Use this for initialization
	void Start () {
	 
		StartCoroutine(Vanish ());
	}
	
	// Update is called once per frame
	void Update () {
	
		// Once the player passes z -25, each wheel turns at 20 degrees per second until it reaches
		// its Euler limit, as long as Vanish has not destroyed them.
		if (player.transform.position.z > -25 && Wheel1 != null)
		{
			if(Wheel2.transform.eulerAngles.z<60)
			{
			Wheel2.transform.Rotate (0, 0, 20 * Time.deltaTime);
		}
		if(Wheel3.transform.eulerAngles.z>300)
		{
		Wheel3.transform.Rotate (0, 0, -20 * Time.deltaTime);
		}
		if(Wheel1.transform.eulerAngles.x>180)
		{
		Wheel1.transform.Rotate (20 * Time.deltaTime, 0, 0);
		}
		}

	}

	/// <summary>
	/// Checks every 5 seconds and removes the wheels once the runway phase starts; each pass starts
	/// a fresh coroutine.
	/// </summary>
	IEnumerator Vanish()
	{
		yield return new WaitForSeconds (5);
		if(testing.runway ==true)
		{
			Destroy(Wheel1);
			Destroy(Wheel2);
			Destroy(Wheel3);
		}
		
		StartCoroutine(Vanish());
	}
}
