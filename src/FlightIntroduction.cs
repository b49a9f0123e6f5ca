using UnityEngine;
using System.Collections;

public class FlightIntroduction : MonoBehaviour {

	private bool mbRotateCam;
	private float mfPrevAngle = -1;

	public GameObject _goSubCam;
	public GameObject _goSpotLight;
	public GameObject _goMainCam;

	private bool mbJetStart;

	// Use this for initialization
	void Start () {
	
		_goMainCam.GetComponent<Camera>().cullingMask = -2;

		mbRotateCam = true;
		mbJetStart = false;
		// The camera spin starts after a 2-second delay.
		StartCoroutine(JetStart());

	}
	
	// Update is called once per frame
	void Update () {
	
		if(mbJetStart == false)
			return;

		if(mbRotateCam == false)
			return;

		transform.Rotate(new Vector3(0, 70 * Time.deltaTime, 0));

		// Euler y drops back toward 0 after one full turn; that drop swaps the culling mask, sends
		// the sub camera back to the main camera and removes the spotlight and this object.
		if(mfPrevAngle > transform.eulerAngles.y)
		{
			_goMainCam.GetComponent<Camera>().cullingMask = -513;
			_goSubCam.transform.parent = null;
			_goSubCam.GetComponent<SubCam>().SetCamMovementBack();

			Destroy(_goSpotLight);
			Destroy(gameObject);
		}else
		{
			mfPrevAngle = transform.eulerAngles.y;
		}
	}

	IEnumerator JetStart()
	{
		yield return new WaitForSeconds(2.0F);

		mbJetStart = true;
		
	}
}
