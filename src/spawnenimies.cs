/*
 * Spawns obstacles 150 units ahead of the player with a coroutine that restarts itself. Each pass
 * waits for a time set by the saved GenerationTime and the current stage. Then, if the run is live
 * and not paused, it calls the stage's generation method. Each of these methods creates one
 * object, picked by a random color of 1 or 2, at the stored x and z. While the run is live, Update
 * picks a new stage whenever the score is a multiple of 10000.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class spawnenimies : MonoBehaviour {

	public GameObject enemies1;
	public GameObject enemies2;
	public GameObject _goObstacle;
	public GameObject _goObstacle2;
	public GameObject _goSphere;
	public GameObject _goTree1;
	public GameObject _goTree2;
	public GameObject _goFatree1;
	public GameObject _goFatree2;
	public GameObject Pyramid;

	public float xvalue;
	public float zvalue;
	public float xx ;
	public int color;
	public float _sptimer=1f;
	public GameObject player;

	public float xvalue2;
	public float xvalue3;

	/// <summary>
	/// Static so other classes can read it, and it holds the stage number 1 to 7 that chooses which
	/// generation method runs.
	/// </summary>
	public static int iNextStage = 0;
	/// <summary>
	/// Read from PlayerPrefs, where a missing key gives 0. That value falls through to the fastest
	/// wait table.
	/// </summary>
	int miGenerationTime;
	// Use this for initialization
	void Start () {
		// The integer Random.Range leaves out its upper bound, so this gives a stage from 1 to 7.
		iNextStage = Random.Range (1, 8);
		miGenerationTime = PlayerPrefs.GetInt ("GenerationTime");
		player = GameObject.Find ("player");
		StartCoroutine (SpawnObstacles ());
	}
	void Update () {
		if (testing.runway) {
			// Update runs every frame, so the stage can be rolled again several times while the
			// score stays on one multiple, such as 10000 or 20000.
			if (score.score1 % 10000 == 0) {
				iNextStage = Random.Range (1, 8);

				if(iNextStage>7)
				{
					iNextStage=1;
				}
			}
		} else {
			return;
		}
	}

	IEnumerator SpawnObstacles()
	{
		
		// Once score.exit is true, the coroutine is not started again, so spawning stops for good.
		if(score.exit==false){
			zvalue = player.transform.position.z + 150; 
			// The integer range gives 1 or 2, which picks between the two prefab variants in each
			// generation method.
			color = Random.Range (1, 3);
			// xx is set on the line after this one, so the range is centered on the player's x
			// from the previous pass. For example, if xx is 10 the spawn x falls between -65 and
			// 85. On the first pass the inspector value of xx is used.
			xvalue = Random.Range (xx-75 , xx +75 );
			xx = player.transform.position.x;
		
			// A higher GenerationTime gives shorter waits. Stages 1, 4 and 5 spawn fastest and
			// stage 7 slowest. Any other value, as an unset one, waits as 3 does.
			if (miGenerationTime == 1) {
				if (iNextStage == 1 || iNextStage == 4 || iNextStage == 5) {
					yield return new WaitForSeconds (0.02f);
				} else if (iNextStage == 7) {
					yield return new WaitForSeconds (0.05f);
				} else {
					yield return new WaitForSeconds (0.03f);
				}
			} else if (miGenerationTime == 2) {
				if (iNextStage == 1 || iNextStage == 4 || iNextStage == 5) {
					yield return new WaitForSeconds (0.015f);
				} else if (iNextStage == 7) {
					yield return new WaitForSeconds (0.04f);
				} else {
					yield return new WaitForSeconds (0.025f);
				}
			} else {
				if (iNextStage == 1 || iNextStage == 4 || iNextStage == 5) {
					yield return new WaitForSeconds (0.01f);
				} else if (iNextStage == 7) {
					yield return new WaitForSeconds (0.03f);
				} else {
					yield return new WaitForSeconds (0.02f);
				}
			}	


			// The wait and the restart still happen while paused or before the runway, so only the
			// spawn is skipped and the loop keeps polling.
			if (testing.runway && !testing._Pause) {
				if (iNextStage == 1) {
					FirstGeneration ();
				} else if (iNextStage == 2) {
					SecondGeneration ();
				} else if (iNextStage == 3) {
					ThirdGeneration ();
				} else if (iNextStage == 4) {
					FourthGeneration ();
				} else if (iNextStage == 5) {
					FifthGeneration ();
				} else if (iNextStage == 6) {
					SixthGeneration ();
				} else if (iNextStage == 7) {
					SeventhGeneration ();
				}
			}

			StartCoroutine (SpawnObstacles ());
		}
	}
	/// <summary>
	/// Every generation method parents its new object under this spawner, so the spawned objects
	/// move and are destroyed along with it.
	/// </summary>
	void FirstGeneration(){
		if (color == 1) {
			GameObject obj1 = Instantiate (enemies1, new Vector3 (xvalue, 1.3f, zvalue), Quaternion.identity) as GameObject;
			obj1.transform.localScale = new Vector3 (2.5f, 7.5f, 2.5f);
			obj1.transform.parent = gameObject.transform;
		} if (color == 2) {
			GameObject obj1 = Instantiate (enemies2, new Vector3 (xvalue, 1.3f, zvalue), Quaternion.identity) as GameObject;
			obj1.transform.localScale = new Vector3 (2.5f, 7.5f, 2.5f);
			obj1.transform.parent = gameObject.transform;
		} 

	}
	void SecondGeneration(){
		if (color == 1) {
			GameObject obj1 = Instantiate (enemies1, new Vector3 (xvalue, 1.5f, zvalue), Quaternion.identity) as GameObject;
			obj1.transform.localScale = new Vector3 (3f, 3f, 3f);
			obj1.transform.parent = gameObject.transform;
		} if (color == 2) {
			GameObject obj1 = Instantiate (enemies2, new Vector3 (xvalue, 1.5f, zvalue), Quaternion.identity) as GameObject;
			obj1.transform.localScale = new Vector3 (3f, 3f, 3f);
			obj1.transform.parent = gameObject.transform;
		} 
	}
	void ThirdGeneration(){

		if (color == 1) {
			GameObject obj1 = Instantiate (_goObstacle, new Vector3 (xvalue, 1f, zvalue), Quaternion.identity) as GameObject;
			obj1.transform.localScale = new Vector3 (2.5f, 2.5f, 2.5f);
			obj1.transform.parent = gameObject.transform;
		} if (color == 2) {
			// The second variant is a different prefab, placed lower at -0.5 and stretched taller
			// to 4 on y.
			GameObject obj1 = Instantiate (_goObstacle2, new Vector3 (xvalue, -0.5f, zvalue), Quaternion.identity) as GameObject;
			obj1.transform.localScale = new Vector3 (2.5f, 4f, 2.5f);
			obj1.transform.parent = gameObject.transform;
		} 
	}
	void FourthGeneration(){

		// Both colors spawn the same sphere, so in this stage the color roll only decides that one
		// is placed.
		if (color == 1) {
			GameObject obj1 = Instantiate (_goSphere, new Vector3 (xvalue, 1.25f, zvalue), Quaternion.identity) as GameObject;
			obj1.transform.parent = gameObject.transform;
		} if (color == 2) {
			GameObject obj1 = Instantiate (_goSphere, new Vector3 (xvalue, 1.25f, zvalue), Quaternion.identity) as GameObject;
			obj1.transform.parent = gameObject.transform;
		} 
	}
	void FifthGeneration(){

		if (color == 1) {
			GameObject obj1 = Instantiate (_goTree1, new Vector3 (xvalue, 0.25f, zvalue), Quaternion.identity) as GameObject;
			obj1.transform.parent = gameObject.transform;
		} if (color == 2) {
			GameObject obj1 = Instantiate (_goTree2, new Vector3 (xvalue, 0.25f, zvalue), Quaternion.identity) as GameObject;
			obj1.transform.parent = gameObject.transform;
		} 
	}
	void SixthGeneration(){

		if (color == 1) {
			GameObject obj1 = Instantiate (_goFatree1, new Vector3 (xvalue, 0.25f, zvalue), Quaternion.identity) as GameObject;
			obj1.transform.parent = gameObject.transform;
		} if (color == 2) {
			GameObject obj1 = Instantiate (_goFatree2, new Vector3 (xvalue, 0.25f, zvalue), Quaternion.identity) as GameObject;
			obj1.transform.parent = gameObject.transform;
		} 
	}
	void SeventhGeneration(){

		// Both branches use Pyramid, so this stage always places the same shape.
		if (color == 1) {
			GameObject obj1 = Instantiate (Pyramid, new Vector3 (xvalue, 0.25f, zvalue), Quaternion.identity) as GameObject;
			obj1.transform.parent = gameObject.transform;
		} if (color == 2) {
			GameObject obj1 = Instantiate (Pyramid, new Vector3 (xvalue, 0.25f, zvalue), Quaternion.identity) as GameObject;
			obj1.transform.parent = gameObject.transform;
		} 
	}


}
