/*
 * Flies the player jet. After a 2 s hold, each unpaused frame sets its velocity along its forward
 * direction at fSpeed. Before z passes -29, the jet's y is pinned to playerposY and fSpeed slowly
 * grows. After that, it climbs toward y 1.5 and uses the saved Speed. Steering starts past z 30.
 * The static flags runway, _Pause, Continue and lifegone are shared with the spawner, the score
 * and the camera. A collision pauses the run, and Resume rebuilds the enemy manager and unpauses
 * after 3 s.
 */
using UnityEngine;
using System.Collections;

public class testing : MonoBehaviour {

	public static  bool runway;
	public GameObject player;
	public GameObject OBJplayer;
	public GameObject _goHeadlight;

	public GameObject _EnemyManager;
	public float Vvalue = 25;
	private GameObject mEnemyManager;

    public float EmiterEnery;
    public float tiltAnglez;
    public float tiltAngley;
    public float smooth;

	bool mbTouchBegin;
	public bool mbDownWard;
	public bool _bLastHit;



	public Quaternion temprot;
	public static bool  Restart;
	public static bool  Continue;
	public bool playerhit;
	public static bool lifegone;
	public static bool _Pause;
	public GameObject _goHealthBar;
	public GameObject _goSun;
	public GameObject _goJetExplosion;
	public GameObject _goHealthBarImage;

	private bool mbJetStart;
	private float mfPlayerSpeed;
	private float playerposY = 0.4f;

	public GameObject SpawnEnemy;

	public static float fSpeed = 5;

	// Use this for initialization
	void Start () {
		_bLastHit = false;
		SoundHandler.Instance.PlayBackground ();
        Application.targetFrameRate = 40;

        
		menuscreen.scoreview = true;
		fSpeed = 5;
		runway = false;
		_Pause = false;
		CreateEnemyManager ();
		player = GameObject.Find ("player");
		SpawnEnemy = mEnemyManager;
		mbJetStart = false;
		StartCoroutine (JetStart());
		// GetInt gives 0 when "Speed" was never saved.
		mfPlayerSpeed = PlayerPrefs.GetInt ("Speed");
	}

	IEnumerator JetStart()
	{
		yield return new WaitForSeconds (2.0f);
		mbJetStart = true;
	}

	// Update is called once per frame
	void Update () {

		if (mbJetStart == false) {
			return;
		}
        	
        // For example, an fSpeed of 5 gives 0.25.
        EmiterEnery = fSpeed/20;
		if (_Pause == false) {
			
			_goHealthBarImage.SetActive (true);
			// Velocity is set directly every frame, which overrides the physics speed.
			GetComponent<Rigidbody> ().velocity = transform.forward * fSpeed;
            fSpeed += 0.009f;

			if (testing.runway == false) {
				player.transform.position = new Vector3 (player.transform.position.x , playerposY ,player.transform.position.z);
			}
			// Each frame past -29 raises playerposY by 0.009. Going from 0.4 to 1.5 takes about
			// 123 frames, roughly 3 s at 40 fps. Resetting fSpeed here also cancels the growth on
			// the line above.
			if (player.transform.position.z > -29) {
				runway = true ;
				playerposY +=  0.009f;
				SetPlayerHealth (50);
				fSpeed = mfPlayerSpeed;
				if (score.exit == false) {
					if (player.transform.position.z > 30) {
						SetControls ();
					}
					if (playerposY >= 1.5f) {
						playerposY = 1.5f;
					}
					// The value set on entry is overwritten here, so runway stays true only once
					// the jet's real y reaches 1.5.
					if(player.transform.position.y >= 1.5f){
						runway = true;
					}
					else
					{
						runway = false;
					}
				}

			} 
		} else {
			
			_goHealthBarImage.SetActive (false);
		}
    }

	private void SetPlayerRotation(float val)
	{
		// val ranges from -1 to 1. Slerp then moves a Time.deltaTime × 2 share toward the target,
		// which is about 0.05 per frame at 40 fps.
		float finalValz = val * tiltAnglez;
		float finalValy = val * tiltAngley;

		Quaternion target = Quaternion.Euler(0f, finalValy, -(finalValz * smooth));
		transform.rotation = Quaternion.Slerp (transform.rotation, target, Time.deltaTime * 2f);


	}
	public void CollisionWithEnemy()
	{
		player.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotation;
		player.GetComponent<Rigidbody> ().velocity = Vector3.zero;
		_Pause = true;
		Continue = true;
	}

	void CreateEnemyManager()
	{
		mEnemyManager =  Instantiate(_EnemyManager, _EnemyManager.transform.position, _EnemyManager.transform.rotation) as GameObject;
	}

	void DestroyEnemyManager()
	{
		if (mEnemyManager != null) {
			Destroy(mEnemyManager);
			mEnemyManager = null;
		}

	}

	IEnumerator Respawn()
	{
		yield return new WaitForSeconds(0f);
		if (lifegone == true) {
			player.GetComponentInChildren<Collider>().enabled = false;
		} 
		StartCoroutine (Respawn ());
	}
	public void Resume()
	{
			// Only CollisionWithEnemy sets Continue, so Resume does nothing until a hit happens.
			if(Continue == true){
				DestroyEnemyManager();
				CreateEnemyManager();
				StartCoroutine (SetResume());
			}
	}

	public void SetControls()
	{
		_goHeadlight.transform.rotation = transform.rotation;

		// An unset "Accmtr" also reads as 0, which selects touch or mouse halves. A press exactly
		// at the middle calls no rotation.
		if(PlayerPrefs.GetInt("Accmtr")== 0){
			if (Input.GetMouseButton (0)) {
				if (Input.mousePosition.x > Screen.width/2){
					SetPlayerRotation (1);
				}
				else if (Input.mousePosition.x < Screen.width/2){
					SetPlayerRotation (-1);
				}
			}
			else
			{
				SetPlayerRotation (0);
			}
		}
		else{
			// For example, a tilt of 0.2 becomes 0.6, and 0.5 becomes 1.5, which is clamped to 1.
			float finalVal = Input.acceleration.x * 3.0f;
			if (finalVal > 1.0f) 
			{
				finalVal = 1.0f;
			}
			if (finalVal < -1.0f) 
			{
				finalVal = -1.0f;
			}
			SetPlayerRotation (finalVal);
		}
	}

	IEnumerator SetResume()
	{
		// The 3 s wait keeps the game paused while the rebuilt enemy manager starts up, before
		// lifegone is set and the game unpauses.
		yield return new WaitForSeconds (3.0f);
		lifegone = true;
		Continue = false;
		player.transform.rotation = temprot;
		_Pause = false;
		playerhit = true;
	}

	public  void SetPlayerHealth(int iVal)
	{
		_goHealthBar.GetComponent<ProgressBar>().SetProgressVal(iVal);
	}

	public void SetGameOver()
	{
		SoundHandler.Instance.PlayJetCrashSound();
		GameObject obj = Instantiate (_goJetExplosion, transform.position, Quaternion.identity) as GameObject;
		Destroy(obj, 10.0f);
		_goSun.GetComponent<SunScript> ().SetGameOver();
	}
}
