/*
 * Shows a 3, 2, 1, "Go!" countdown on this object's TextMesh. Each call plays a numbered clip,
 * grows the text from zero to 0.2 over _fTimeDelay, and calls itself again after _fTimeDelay + 0.2
 * s. The pause button stays hidden until the count runs out.
 */
using UnityEngine;

public class CountDown : MonoBehaviour 
{
	public float 		_fTimeDelay;
	public GameObject 	_goPauseButton;

	private int 		miCurrentVal;

	// Use this for initialization
	void Start () 
	{
		miCurrentVal = 3;
	}

	public void StartCoundDown()
	{
		// Starting from zero scale means each number grows in from nothing as the tween runs.
		gameObject.transform.localScale = Vector3.zero;

		switch (miCurrentVal) 
		{
		case 3:
			{
				SoundHandler.Instance.PlayCountDown(0);
				break;
			}
		case 2:
			{
				SoundHandler.Instance.PlayCountDown(1);
				break;
			}
		case 1:
			{
				SoundHandler.Instance.PlayCountDown(2);
				break;
			}
		case 0:
			{
				SoundHandler.Instance.PlayCountDown(3);
				break;
			}
		default:
			{
				break;
			}
		}

		_goPauseButton.SetActive (false);
		// After "Go!" the value drops to -1, so the next call shows the pause button again and
		// destroys the object, which ends the Invoke chain.
		if (miCurrentVal < 0) 
		{
			_goPauseButton.SetActive (true);
			Destroy(gameObject);
			return;
		}

		if(miCurrentVal == 0)
		{
			gameObject.GetComponent<TextMesh>().text = "Go!";
		}
		else
		{
			gameObject.GetComponent<TextMesh>().text = "" + miCurrentVal;
		}

		iTween.ScaleTo(gameObject, 
		               iTween.Hash("x", 0.2f, "y", 0.2f,
		            "z", 0.2f,
		            "time", _fTimeDelay,
		            "easetype",iTween.EaseType.linear));

		miCurrentVal--;
		Invoke ("StartCoundDown", _fTimeDelay+0.2f);
	}
}
