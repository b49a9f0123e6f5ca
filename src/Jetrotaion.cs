/*
 * Spins the object around the world Y axis at 20 degrees per second. A press in the upper half of
 * the screen switches it to turning with horizontal mouse movement until the button is released.
 */
using UnityEngine;

public class Jetrotaion : MonoBehaviour {

	 private bool MouseTouch;

	public float RotationSpeed=5f;

	void Start () {
	}

	void Update () {

		if (!MouseTouch)

			transform.RotateAround(Vector3.zero, Vector3.up, 20 * Time.deltaTime);
				else

				transform.Rotate(0, -RotationSpeed*Time.timeScale/5*Input.GetAxis("Mouse X"), 0);

		if (Input.GetMouseButtonDown(0))
		{
			if( Input.mousePosition.y > Screen.height/2)
		    {
				MouseTouch= true;
			}
		}

		if (Input.GetMouseButtonUp(0))

			MouseTouch= false;
		}
}
