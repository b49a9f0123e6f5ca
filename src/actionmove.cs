/*
 * On Start, tweens this object to (0, 8, 0) over 0.8 seconds while scaling it to (0.03, 0.03, 0.1)
 * over 0.4 seconds.
 */
using UnityEngine;


public class actionmove : MonoBehaviour {
    
	// Use this for initialization
	void Start () {
	MoveText();
	}
	
    public void MoveText()
    {
        iTween.MoveTo(gameObject, iTween.Hash("x",0,"y",8,"z",0,
                                                   "time",0.8f));
        iTween.ScaleTo(gameObject, iTween.Hash("x",0.03f,"y", 0.03f,"z",0.1f, "time", 0.4f));
    }
}
