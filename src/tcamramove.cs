using UnityEngine;
using System.Collections;

public class tcamramove : MonoBehaviour {

	public Transform target;
	public static bool TriggerView = true;
	public static  bool viewcam;
	public bool pause;
	public bool view;
	public GameObject player;
	public GameObject _goTextCount;
	public GameObject _goPauseButton;


	Vector3 mvectPlayerFinalPos;



	// Use this for initialization
	void Start () {
		TriggerView = true;
		viewcam = false;
	}
	
	// Update is called once per frame
	void Update () {
		// While playing, the camera follows the target. View 0 sits 3 units behind and 0.6 up with
		// a fixed tilt. View 1 sits 2.8 units ahead at the target's height.
		if (score.exit == false) {
			if (viewcam == false) {
				transform.position = new Vector3 (target.transform.position.x ,target.position.y + 0.6f,target.transform.position.z  - 3.0f);	
				transform.rotation= Quaternion.Euler (6.027435f,359.498f,0.2952728f);
			} else {
				transform.position = new Vector3 (target.transform.position.x,target.position.y + 0, target.transform.position.z + 2.8f); 
			}

			if (target != null) {
				// The orbit centre is refreshed every frame so that, after exit, the camera
				// circles a point 2 units ahead of where the jet stopped.
				mvectPlayerFinalPos = target.transform.position;
				mvectPlayerFinalPos.z += 2.0f;
			}
		} 
		else 
		{
			// After exit, the camera orbits at 60 degrees per second around the world up axis.
			transform.RotateAround (mvectPlayerFinalPos, Vector3.up, (60 * Time.deltaTime));
		}
	}
	public void OnPauseButtonClick()
	{
		// The first click pauses and stops the jet. The second click starts the countdown text,
		// and Delay unpauses after 4 s. A click during that countdown pauses again and stops Delay.
		if (pause == false) {
			StopAllCoroutines ();
			pause = true;
			testing._Pause = true;
			player.GetComponent<Rigidbody> ().velocity =Vector3.zero;
			SoundHandler.Instance.PauseBackground ();
		} 
		else 
		{
			SoundHandler.Instance.PlayBackground ();
			Instantiate (_goTextCount);
			StartCoroutine (Delay ());
			pause = false;
		}
	}
	public void OnViewChangeClick(){
		if (view == false) 
		{
			SoundHandler.Instance.PlayGame2Sound();
			viewcam = true;
			view = true;
		
		} else {
			SoundHandler.Instance.PlayGame1Sound ();
			view = false;
			viewcam = false;

		}

	}

	public void CallDelay()
	{
		StartCoroutine (Delay ());
	}
	/// <summary>
	/// After 4 s this clears the pause. The self-restart then sees pause false and ends, so the
	/// method runs only once per resume.
	/// </summary>
	public IEnumerator Delay()
	{
		if (pause == true) {
			
				yield return new WaitForSeconds (4f);
				testing._Pause = false;
				pause = false;
				StartCoroutine (Delay ());
		}
	}
}
