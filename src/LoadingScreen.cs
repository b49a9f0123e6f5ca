/*
 * Fades this sprite in by 4 alpha per frame until 255, then out by 2 per frame, and loads
 * menuscreen at 0. Start asks for a full-screen ad after half a second. It also keeps a new sound
 * handler and the external handler alive across scene loads.
 */
using UnityEngine;
using System.Collections;

public class LoadingScreen : MonoBehaviour {

	private int iAlpha;
	int iValSet = 4;

	public GameObject _goSoundHandler;
	public GameObject _goExternalHandler;

	// Use this for initialization
	void Start () {
	
		StartCoroutine(LoadAd());

		GameObject goSoundHandler = GameObject.Instantiate<GameObject>(_goSoundHandler);

		DontDestroyOnLoad(goSoundHandler);
		DontDestroyOnLoad(_goExternalHandler);

	}
	
	// Update is called once per frame
	void Update () {
	
		iAlpha += iValSet;
		
		if(iAlpha >= 255)
		{
			iValSet = -2;
		}


		
		if(iAlpha <= 0 && iValSet <0)
		{	
			Application.LoadLevel("menuscreen");	
		}


		
		gameObject.GetComponent<SpriteRenderer>().color = new Color(1,1,1,iAlpha/255f); 

	}

	IEnumerator LoadAd()
	{
		yield return new WaitForSeconds(0.5f);
	
		UnityInteractor.Send( eInteractionType.eSHOW_FULL_SCREEN_AD);
	}
}
