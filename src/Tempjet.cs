/*
 * Chooses the intro jet and the player jet from the saved CurrentJetNo minus one, with 0 mapping
 * to index 4. Only that intro jet is shown, flying forward at 1.61 units per second. Once it
 * passes z -61.2, the player jet is activated and this object destroyed.
 */
using UnityEngine;

public class Tempjet : MonoBehaviour {


	public GameObject[] _arrJets;
	public GameObject[] _arrPlayerJets;

	public GameObject player;
	public GameObject TempJet;
	// Use this for initialization
	void Start () {
		int iJetNo = PlayerPrefs.GetInt("CurrentJetNo") - 1;
		Debug.Log("Random == " + iJetNo);

		if(iJetNo < 0)
		{
			iJetNo = 4;
		}

		player = _arrPlayerJets[iJetNo];
		TempJet = _arrJets[iJetNo];

		HideAllJets();
	}


	void HideAllJets()
	{
		// Expects at least five entries in _arrJets.
		for(int i =0; i<5; ++i)
		{
			_arrJets[i].SetActive(false);
		}

		TempJet.SetActive(true);
	}
	// Update is called once per frame
	void Update () {
	
		GetComponent<Rigidbody>().velocity = transform.forward *  1.61F;

		if(transform.position.z > -61.2f)
		{
			player.SetActive(true);
			Destroy(this.gameObject);
		}
	}
}
