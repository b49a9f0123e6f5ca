/*
 * Builds a turntable of selectable jets. Start clones each listed prefab onto a circle of
 * _fRadius, parents it here, and turns to the saved CurrentJetNo. A mouse drag turns the turntable
 * by horizontal pixels. Releasing the button, or the pointer leaving past the right screen edge,
 * snaps to the nearest item. RotateSelectionFinal tweens to that item and saves its index.
 */
using UnityEngine;
using System.Collections.Generic;

public class JetSelection : MonoBehaviour {

	public Vector3 _vSize;
	public Vector3 _vPos;

	public float _fRadius;
	public float _fInitialObjRot;

	public float mfInitialAngle;

	public List<GameObject> _goSelectionItemList = new List<GameObject>();

	private bool mbTouch;
	private Vector3 mvectPrevTouchPos;
	private Vector3 mvTransformRotation = Vector3.zero;
	private float mfItemAngle;

	private int miCurrentItemNo;

	// Use this for initialization
	void Start () {
	
		// Degrees per item; for example, 5 items give 72.
		mfItemAngle = 360.0F / _goSelectionItemList.Count;

		Debug.Log( Screen.width / 2 );
	
		int iTotalItem = _goSelectionItemList.Count;

		for(int i=0; i<iTotalItem; ++i)
		{
			CreateSelectionItem(i, (i * mfItemAngle) + mfInitialAngle);
		}

		miCurrentItemNo = PlayerPrefs.GetInt("CurrentJetNo");
		Vector3 vRot = transform.eulerAngles;
		vRot.y = miCurrentItemNo * mfItemAngle;
		transform.eulerAngles = vRot;

	}
	
	// Update is called once per frame
	void Update () {

		if(Input.GetMouseButtonDown(0))
		{
			mvTransformRotation = transform.eulerAngles;
			mvectPrevTouchPos = Input.mousePosition;
			mbTouch = true;

		}else 	if(Input.GetMouseButtonUp(0))
		{
			if(mbTouch == true)
			{
				mbTouch = false;

				// Rounds to the nearest item. With 72 degrees, y 100 gives 1 + (28 / 36 = 0) = 1,
				// and y 110 gives 1 + (38 / 36 = 1) = 2. Y 340 gives 4 + 1 = 5, which
				// RotateSelectionFinal wraps to 0.
				miCurrentItemNo = (int) (transform.eulerAngles.y / mfItemAngle) + (int)
								  ((transform.eulerAngles.y % mfItemAngle) / (mfItemAngle / 2)) ;

				RotateSelectionFinal();
			}
		}

		if( Input.mousePosition.x > Screen.width && mbTouch == true)
		{
			mbTouch = false;
			miCurrentItemNo = (int) (transform.eulerAngles.y / mfItemAngle) + (int)
								  ((transform.eulerAngles.y % mfItemAngle) / (mfItemAngle / 2)) ;
			
			RotateSelectionFinal();
		}


		if(mbTouch == true)
		{
			Vector3 vHolder = Input.mousePosition;

			float fXVal = vHolder.x - mvectPrevTouchPos.x;

			// One pixel of drag turns the turntable one degree.
			mvTransformRotation.y +=  fXVal;

			if(mvTransformRotation.y >= 360)
			{
				mvTransformRotation.y -=360;
			}

			transform.eulerAngles = mvTransformRotation;

			mvectPrevTouchPos = vHolder;
		}
	}
	
	void CreateSelectionItem(int iItemNo, float fItemAngle)
	{
		Vector3 vPosition = transform.position;
		
		// Places the item on a circle of _fRadius around this object.
		vPosition.x = vPosition.x + ( _fRadius * Mathf.Cos((fItemAngle) * Mathf.Deg2Rad) ) ;
		vPosition.z = vPosition.z + ( _fRadius * Mathf.Sin((fItemAngle) * Mathf.Deg2Rad) );
		
		GameObject goSelection = Instantiate(_goSelectionItemList[iItemNo], vPosition, _goSelectionItemList[iItemNo].transform.rotation) as GameObject;
		
		Vector3 vTemp = _goSelectionItemList[iItemNo].transform.eulerAngles;

		// Faces each item by its slot angle; for example, slot 72 with _fInitialObjRot 0 gives
		// 288.
		float fAngle = 360 - fItemAngle + _fInitialObjRot;

		if(fAngle >= 360)
		{
			fAngle -= 360;
		}

		vTemp.y = fAngle;
		
		goSelection.transform.eulerAngles = vTemp;
		goSelection.transform.localScale = _vSize;
		
		goSelection.transform.parent = transform;        
	}

	void RotateSelectionFinal()
	{

		Vector3 vFinalTextRot = transform.eulerAngles;
		
		vFinalTextRot.y = (miCurrentItemNo *mfItemAngle );
		
		// The tween target uses the index before wrapping, so an index equal to the count aims at
		// 360 degrees.
		iTween.RotateTo(this.gameObject, iTween.Hash("x",vFinalTextRot.x, "y",vFinalTextRot.y , "z",vFinalTextRot.z, "time", 0.5f ));

		// Wraps the index into list range before it is saved.
		if(miCurrentItemNo >= _goSelectionItemList.Count)
		{
			miCurrentItemNo = miCurrentItemNo % _goSelectionItemList.Count;
		}

		PlayerPrefs.SetInt("CurrentJetNo", miCurrentItemNo);

		Debug.Log("CurrentJetNo == " + PlayerPrefs.GetInt("CurrentJetNo") );
	}
}
