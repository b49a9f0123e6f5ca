using UnityEngine;


public class backgroundDelete : MonoBehaviour {
	
	public GameObject player;
	
	// Use this for initialization
	void Start () {
		player = GameObject.Find ("player");
		
	}
	
	// Update is called once per frame
	void Update () {
		// Removed once the player passes z 100, after calling PlayGame1Sound.
		if (player.transform.position.z > 100) 
		{
			
			SoundHandler.Instance.PlayGame1Sound();
			Destroy(this.gameObject);
		}
	}
	
}
