/*
 * Sets the skybox material's _Tint to dark grey with zero alpha once at start.
 */
using UnityEngine;

public class SkyBoxColorChange : MonoBehaviour {

	public Material _matSkyBox;

	// Use this for initialization
	void Start () {
	
		_matSkyBox.SetColor("_Tint", new Color(0.2f, 0.2f, 0.2f, 0.0f));
	}

}
