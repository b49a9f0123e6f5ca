/*
 * Scales or shifts a UI object once at start by the ratio of the screen's aspect ratio to a fixed
 * 1.334 baseline. Three independent inspector flags choose whether it scales x only, scales x and
 * y, or moves it along x.
 */
using UnityEngine;

public class AdjustSizeandPositionUI : MonoBehaviour
{

	public bool _bAdjustSizeAccordingToScreenOnlyInX;
	public bool _bAdjustSizeAccordingToScreen;
	public bool _bAdjustPositionAccordingToScreen;

	private Vector3 mvScale;
	private Vector3 mvPosition;
	private float mfDefaultRatio;
	private float mfCurrentScreenRatio;
	private Vector3 mvObjPos;
	private Vector3 mvObjScale;
	private float mfResolutionFactor;
	// Use this for initialization
	void Start()
	{
		mfDefaultRatio = 1.334f;
		mfCurrentScreenRatio = (float)Screen.width / Screen.height;
		// On a 16:9 screen the ratio is 1.778 / 1.334, about 1.33, so the object grows; a 4:3
		// screen gives about 1.0 and leaves it almost unchanged.
		mfResolutionFactor = (mfCurrentScreenRatio / mfDefaultRatio);
		mvObjPos = gameObject.transform.position;
		mvObjScale = gameObject.transform.localScale;
		if (_bAdjustSizeAccordingToScreenOnlyInX)
		{
			mvObjScale.x *= mfResolutionFactor;
			gameObject.transform.localScale = mvObjScale;
		}

		// This flag is checked separately from the X-only flag, so with both set the x scale is
		// multiplied twice.
		if (_bAdjustSizeAccordingToScreen)
		{
			mvObjScale.x *= mfResolutionFactor;
			mvObjScale.y *= mfResolutionFactor;
			gameObject.transform.localScale = mvObjScale;
		}
		if (_bAdjustPositionAccordingToScreen)
		{
			// Only world x is scaled, so the object moves toward or away from the world origin.
			mvObjPos.x *= mfResolutionFactor;
			gameObject.transform.position = mvObjPos;
		}
	}
}
