/*
 * Once SetCamMovementBack is called, moves and turns this camera each frame toward the main
 * camera. The step is a fraction of the remaining gap equal to mfSpeed times deltaTime, about 0.17
 * at 60 frames per second. The camera destroys itself after more than 3 seconds.
 */
using UnityEngine;

public class SubCam : MonoBehaviour {

	public GameObject _goCamMain;
	public Transform target;

	private bool mbCamBackMovement;
	private float mfTimeCount;

	private float mfSpeed = 10.0F;

	public void SetCamMovementBack()
	{
		mbCamBackMovement = true;
	}

	void Update()
	{
		if(mbCamBackMovement == true)
		{
			mfTimeCount += Time.deltaTime;

			transform.position = Vector3.Lerp(gameObject.transform.position, _goCamMain.transform.position, mfSpeed * Time.deltaTime);
			transform.rotation = Quaternion.Slerp(transform.rotation, _goCamMain.transform.rotation, mfSpeed * Time.deltaTime);

			if(mfTimeCount > 3)
			{
				Destroy(gameObject);
			}
		}
	
	}

}
