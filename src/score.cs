/*
 * Adds 10 to the shared static score1 every 0.01 s, using a coroutine that restarts itself. It
 * only adds while the game is not paused, testing.runway is true and exit is false. The first time
 * score1 passes 50, it turns the main camera's tcamramove off and on again. Start also loads the
 * saved high score.
 */
using UnityEngine;
using System.Collections;


public class score : MonoBehaviour {

	public static int highscore;
	public static int score1 =0;
	public int currentscore;
	public static bool exit;
	public GameObject _0life;
	public GameObject _1life;
	public GameObject _2life;
	public GameObject _3life;

	public GUIStyle fontsize;
	public GUIStyle fontsize2;

	bool mbCamactive;

	// Use this for initialization
	void Start () {
		mbCamactive = true;
		exit = false;

		fontsize.fontSize = 20;
		StartCoroutine (totaltime ());
		highscore = PlayerPrefs.GetInt ("highscore");
		currentscore = highscore;
	}
	IEnumerator totaltime()
	{
		if(testing._Pause==false)
		{
			if (testing.runway == false) 
			{
				yield return new WaitForSeconds (0.01F);
				StartCoroutine (totaltime ());
			} 
			else 
			{
				// Once exit is true, this branch does not restart the coroutine, so scoring stops
				// for good.
				if (exit == false) 
				{
					if (score1 > 50 && mbCamactive) 
					{
						mbCamactive = false;
						Camera.main.GetComponent<tcamramove> ().enabled = false;
						Camera.main.GetComponent<tcamramove> ().enabled = true;
					}
					score1 += 10;
				
					yield return new WaitForSeconds (0.01F);
					StartCoroutine (totaltime ());
				}
			}
		}
		else
		{
			yield  return new WaitForSeconds (0.01F);
			StartCoroutine (totaltime ());
		}
	}


}
