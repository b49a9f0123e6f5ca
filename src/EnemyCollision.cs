/*
 * A child collider of an Enemy tints itself red when the parent is a sudden-death obstacle. It
 * forwards player triggers to the parent's OnCollisionWithPlayer.
 */
using UnityEngine;

public class EnemyCollision : MonoBehaviour {

	// Use this for initialization
	void Start () {

		if(transform.parent.GetComponent<Enemy>().SuddenDeath == true &&
		   gameObject.GetComponent<Renderer>().material != null)
		{
			gameObject.GetComponent<Renderer>().material.color = Color.red;
		}
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.tag == "Player") 
		{
			transform.parent.GetComponent<Enemy>().OnCollisionWithPlayer();
		}

	}
}
