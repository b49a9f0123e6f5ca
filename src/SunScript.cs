/*
 * Runs the sunset that ends a game. While testing.runway is set and enemy hits have flagged the
 * player downward, each frame tweens this sprite lower, enlarges it, and darkens the sprite, the
 * skybox tint and the game light. As the sun sinks past set heights, the code turns the headlight
 * on, marks the player's last hit, and then runs the game-over sequence.
 */
using UnityEngine;
using System.Collections;

public class SunScript : MonoBehaviour {

	public GameObject _goSun;
	public GameObject _goplayer;
	public GameObject _goGamelight;
	public GameObject _goHeadLight;
	public GameObject _goHealthBar;
	public Material _matCamraskybox;
	public SpriteRenderer Spriterenderer;

	bool mbGameOver;

	Color Skycolor;
	// Use this for initialization
	void Start () {

		score.score1 = 0;
		mbGameOver = false;
		_goSun.GetComponent<Renderer>().enabled = false;
		_goHeadLight.SetActive(false);
		_matCamraskybox.SetColor("_Tint", new Color(0.5f, 0.5f, 0.5f, 0.0f));
		Spriterenderer = gameObject.GetComponent<SpriteRenderer>();
		Skycolor = new Color (0.5f, 0.5f, 0.5f, 0.0f);
	}
	
	// Update is called once per frame
	void Update () {

		// Update keeps running during ShowAnim's 3-second wait, so this flag stops the sequence
		// from starting twice.
		if(mbGameOver == true )
			return;

		if(testing.runway == true)
		
		{
			_goSun.GetComponent<Renderer>().enabled = true;
			if( _goplayer.GetComponent<testing>().mbDownWard ==true )
			{
				Vector3 vPos = transform.position;
				// The tween target drops with screen height; 1400 pixels gives 0.2 units.
				vPos.y -= Screen.height / 7000.0F;
				iTween.MoveTo(gameObject, iTween.Hash("x",vPos.x,"y",vPos.y ,"z",vPos.z,
				                                                       "time",0.5f));


				transform.localScale += new Vector3 (0.01f, 0.01f, 0.001f);

				Spriterenderer.color -= new Color( 0,0.004f , 0.008f ,0 );
				Skycolor -= new Color(0.0001F , 0.004F , 0.007F, 0);
				_goGamelight.GetComponent<Light>().color -= new Color32(2,2,2,0);
				_matCamraskybox.SetColor("_Tint", Skycolor);

				
			}
			else
			{
				// On the runway, height checks run only on frames where the player is flagged
				// downward.
				return;
			}
		}


		// Below -1 ends the game; between -1 and -0.8 a downward player gets the last-hit
		// explosion.
		if(_goSun.transform.position.y<-1)
		{
			SetGameOver();
			return;
		}else
		if(_goSun.transform.position.y<-0.8f)
		{
			if(_goplayer.GetComponent<testing>().mbDownWard == true)
			{
				Debug.Log ("Animation happening");
				_goplayer.GetComponent<testing>()._bLastHit= true;
			}
		}
		// Below 2.3 the headlight comes on and game-light shadows are switched off.
		if (_goSun.transform.position.y < 2.3f)
		{
			_goHeadLight.SetActive(true);
			_goGamelight.GetComponent<Light>().shadows = LightShadows.None;
		}
		else
		{
			return;
		}

	}

	void GameOver()
	{
		mbGameOver = true;

		SoundHandler.Instance.PlayCrashSound();
		SoundHandler.Instance.PauseBackground();

		Enemy.showScore = score.score1;

		
		testing.fSpeed = 5;
		score.exit = true;
		testing.runway = false;
		// Ties also rewrite the saved high score.
		if(score.score1 >= score.highscore)
		{
			score.highscore = score.score1;

			PlayerPrefs.SetInt("highscore", score.highscore);
		}
		menuscreen.scoreview = false;
		Destroy(_goplayer);
		
		_goplayer = null;

	}

	IEnumerator ShowAnim()
	{

		GameOver();
		yield return new WaitForSeconds(3.0F);

		UIHandler.ShowScreen("GameOver");


		_goHealthBar.SetActive(false);
		Destroy(gameObject);
	}

	public void SetGameOver()
	{
		StartCoroutine(ShowAnim());
	}
	
}
