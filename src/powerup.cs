using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class powerup : MonoBehaviour {

	public GameObject player;
	public GameObject _powerup;
	public GameObject _goExplosion;
	public GameObject _goAddScore;

	float playerposZ;
	float playerposX;
	float _upward=1.5f;
	public static bool _hit;
	int _count;
	public static float generTime =0.3f;
	public GameObject _goSun;
	public GameObject _goLight;

	bool mbBlink;

	// Use this for initialization
	void Start () {
		_hit = false;
		player = GameObject.Find ("player");
		// The star is first placed 1500 to 1599 units ahead of the player, because the integer
		// Random.Range excludes its maximum.
		playerposZ = player.transform.position.z + Random.Range (1500, 1600);
		_powerup = Instantiate (Resources.Load ("prefabs/STAR")) as GameObject;
		_powerup.transform.position = new Vector3 (player.transform.position.x, 2, playerposZ);
		if (testing.runway) {
			_powerup.transform.position = new Vector3 (player.transform.position.x, 2, playerposZ);
		}
		StartCoroutine (Power_up ());
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// This coroutine restarts itself on every pass. Once the player has flown past the star, it
	/// moves the star 1500 to 1599 units ahead at the player's x and sets generTime to 0.06.
	/// Otherwise it waits 5 s and sets generTime back to 0.3. Once score.exit is set it ends.
	/// </summary>
	IEnumerator Power_up() {
		_powerup.GetComponent<Renderer> ().enabled = true;
		if(score.exit==false){
			if (player.transform.position.z > _powerup.transform.position.z) {
				_powerup.transform.position = new Vector3 (player.transform.position.x,2,player.transform.position.z + Random.Range (1500, 1600));
				generTime = 0.06f;
			}
			else {
				yield return new WaitForSeconds (5f);
				generTime = 0.3f;
			}
			StartCoroutine (Power_up ());
		}
	}

	void OnTriggerEnter(Collider other)
	{

		// A star hit is worth 500 points. It also nudges the sun and light, and shows a short
		// explosion and score popup.
		if (other.gameObject.tag == "powerup"){
			score.score1+=500;
			ResetSun ();
			Debug.Log ("colliding");
			SoundHandler.Instance.PlayPowerUpSound ();
			powerup._hit = true;

			if (_hit == true) {
				_upward = 1.5f;
			}
			// The effect appears 25 units ahead of the player and lasts 1 s, as does the score
			// popup.
			GameObject obj = Instantiate (_goExplosion, new Vector3 (player.transform.position.x, player.transform.position.y, player.transform.position.z + 25), Quaternion.identity) as GameObject;
			Destroy (obj, 1.0f);
			var newObject = Instantiate(_goAddScore);
			Destroy(newObject, 1.0f);

		}
	}
	void ResetSun(){
		var pos = _goSun.transform.position;
		pos.y += 0.05f;
		_goSun.transform.position = pos;
		_goSun.transform.localScale -= new Vector3 (0.02f, 0.02f, 0.0f);
		_goLight.GetComponent<Light> ().color += new Color32 (3, 3, 3, 0);


	}
}
