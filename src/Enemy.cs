/*
 * Drives one obstacle. Start picks a random topple direction, a random Y turn used on stage 5, and
 * a one-in-nine sudden-death flag. While neither score.exit nor testing._Pause is set, Update arms
 * the left and right fall flags from the player's X distance to the wall and the tree. It then
 * moves, spins or topples objects according to spawnenimies.iNextStage, and destroys the obstacle
 * once the player has passed it in Z. A hit arrives through OnTriggerEnter here or through
 * EnemyCollision on a child, and OnCollisionWithPlayer applies it.
 */
using UnityEngine;
public class Enemy : MonoBehaviour
{
	public GameObject player;
	
	public float xx;
	public GameObject explosion;
	public GameObject JetExplosion;
	public static int showScore ;
	public GameObject _goFalWall;
	public GameObject _goFtree;
	private int iSwap = 0;
	int miFall = 0;
	float fAngleY = 0;
	bool _mbLDownFall;
	bool _mbRDownFall;
	public bool mbSuddenDeath;
	int miRot=0;

	void Start()
	{
		_goFtree.transform.eulerAngles = Vector3.zero;
		_mbLDownFall =false;
		_mbRDownFall = false;
		player = GameObject.Find ("player");
		player.GetComponent<testing> ().mbDownWard = false;
		// Integer range gives 0, 1 or 2; only 1 (left) and 2 (right) ever topple anything.
		miFall = Random.Range (0, 3);
		fAngleY = Random.Range (50, 250);
		if(spawnenimies.iNextStage == 5)
		{
		transform.Rotate (0, fAngleY, 0); 
		}
		// Integer range 1..9, so iChance == 5 gives a one-in-nine sudden-death obstacle.
		int iChance = Random.Range(1, 10);
		
		if(iChance == 5)
		{
			mbSuddenDeath = true;
			
			if(GetComponent<Renderer>() != null)
			{
				GetComponent<Renderer>().material.color = Color.red;
				
			}
			
		}
		else
		{
			mbSuddenDeath = false;	
		}
		
	}
	public bool SuddenDeath
	{
		get { return (mbSuddenDeath ); }
	}


	void Update ()
	{
		if (score.exit == false && testing._Pause == false  )
		{
		
			// Sets the left flag when the wall lies 2 to 10 units below the player in X; for
			// example, player x 20 and wall x 15 passes both checks (18 >= 15, 10 <= 15). Flags
			// are only cleared in Start.
			if(player.transform.position.x-2>=_goFalWall.transform.position.x)
			{
				if(player.transform.position.x-10<=_goFalWall.transform.position.x)
				{
					_mbLDownFall=true;
				}
			}
			
			if(player.transform.position.x+2<=_goFtree.transform.position.x)
			{
				if(player.transform.position.x+10>=_goFtree.transform.position.x)
				{
					_mbRDownFall=true;
				}
			}
			if(player.transform.position.x-2>=_goFtree.transform.position.x)
			{
				if(player.transform.position.x-10<=_goFtree.transform.position.x)
				{
					_mbLDownFall=true;
				}
			}
			
			if(player.transform.position.x+2<=_goFalWall.transform.position.x)
			{
				if(player.transform.position.x+10>=_goFalWall.transform.position.x)
				{
					_mbRDownFall=true;
				}
			}
			
			
		
				if (spawnenimies.iNextStage == 2)
				{
					transform.Rotate (0, 0, 100 * Time.deltaTime);
					transform.position += new Vector3 (-0.2f, 0, 0);
				}
				if (spawnenimies.iNextStage==3)
				{
				if (_mbRDownFall && miFall == 2)
				{
					// Toppling starts once the player is within 130 units before the wall in Z, or
					// beyond it.
					if (player.transform.position.z > _goFalWall.transform.position.z - 130)
					{
						_goFalWall.transform.Rotate (0, 0, 50 * Time.deltaTime);
						
					}
				}
				
				if (_mbLDownFall && miFall == 1)
				{
					if (player.transform.position.z > _goFalWall.transform.position.z - 130)
				{
						_goFalWall.transform.Rotate (0, 0, -50 * Time.deltaTime);
					}
				}
				}
				if (spawnenimies.iNextStage == 4)
				{
					transform.Rotate (100 * Time.deltaTime, 0, 0);
					transform.position += new Vector3 (0, 0, 0.2f);
				}
				if (spawnenimies.iNextStage ==6)
				{
				if (_mbRDownFall && miFall == 2)
				{
					if (player.transform.position.z > _goFtree.transform.position.z - 130)
					{
						// A right topple of the tree stops once its Euler z reaches 112.
						if(_goFtree.transform.eulerAngles.z<112)
						{
						_goFtree.transform.Rotate (0, 0, 200 * Time.deltaTime);
						}
					}
				}
				if (_mbLDownFall && miFall == 1)
				{
					if (player.transform.position.z > _goFtree.transform.position.z - 130)
					{
						// A left topple starts from 0, because Start zeroes the tree's angles. The
						// first negative step wraps to just under 360, and the tree keeps turning
						// until z falls to 246.
						if(_goFtree.transform.eulerAngles.z>246 ||_goFtree.transform.eulerAngles.z==0)
						{
							_goFtree.transform.Rotate (0, 0,-200  * Time.deltaTime);
							
						}
					}
				}

				}
				xx = player.transform.position.x;
				
				// The obstacle is removed as soon as the player's Z passes it.
				if (transform.position.z < player.transform.position.z)
				{
					Destroy (this.gameObject);
				}
				
				
				



		}
	}

	public void  OnCollisionWithPlayer()
	{
		player.GetComponent<testing> ().mbDownWard = true;



		// A last hit, set by SunScript near sunset, gives the jet explosion at the player, kept 10
		// seconds. Otherwise a normal explosion appears 20 units ahead, kept 2 seconds.
		if(player.GetComponent<testing>()._bLastHit == true)
		{

			SoundHandler.Instance.PlayJetCrashSound();

			GameObject _go = (GameObject)Instantiate(JetExplosion, player.transform.position, Quaternion.identity);
			Destroy (_go, 10);
		}
		else
		{
			SoundHandler.Instance.PlayCrashSound();

			GameObject _go = (GameObject)Instantiate (explosion, new Vector3 (player.transform.position.x, player.transform.position.y, player.transform.position.z + 20), Quaternion.identity);
			Destroy (_go, 2);
		}

		// Sudden death applies both health calls, -500000 and then -5000.
		if(mbSuddenDeath == true)
		{
			player.GetComponent<testing> ().SetPlayerHealth (-500000);
		}
		player.GetComponent<testing> ().SetPlayerHealth (-5000);


	}
	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Player") 
		{
			OnCollisionWithPlayer();
			// Only the renderer is hidden; the object stays until the player passes it.
			this.gameObject.GetComponent<Renderer>().enabled = false;
		}
	}
}
