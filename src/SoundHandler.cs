/*
 * Holds the game's audio clips and plays each as a one-shot at this object's position, only when
 * the PlayerPrefs key Sound equals 1. Background music is the main camera's AudioSource. mInstance
 * is assigned in Start, so Instance stays null until this object's Start has run.
 */
using UnityEngine;

public class SoundHandler : MonoBehaviour {

	public AudioClip _audPowerup;
	public AudioClip _audJetCrash;
	public AudioClip _audCrash;
	public AudioClip _audGameSound1;
	public AudioClip _audGameSound2;
	public AudioClip _audBtnClick;
	public AudioClip _audWarning;
	public AudioClip[] _audCount;

	public static SoundHandler mInstance;

	// Use this for initialization
	void Start () {

		mInstance = this;
	}

	public static SoundHandler Instance
	{
		get{ return (mInstance); }
	}

	public void PlayPowerUpSound()
	{
		if(PlayerPrefs.GetInt("Sound") == 1)
		{
			AudioSource.PlayClipAtPoint(_audPowerup, transform.position);
		}
	}

	public void PlayCrashSound()
	{
		if(PlayerPrefs.GetInt("Sound") == 1)
		{
			AudioSource.PlayClipAtPoint(_audCrash, transform.position);
		}
	}

	public void PlayJetCrashSound()
	{
		if(PlayerPrefs.GetInt("Sound") == 1)
		{
			AudioSource.PlayClipAtPoint(_audJetCrash, transform.position);
		}
	}

	public void PlayCountDown(int val)
	{
		if(PlayerPrefs.GetInt("Sound") == 1)
		{
			// val must be a valid index into _audCount.
			AudioSource.PlayClipAtPoint(_audCount[val], transform.position);
		}
	}

	
	public void PlayBtnClick()
	{
		if(PlayerPrefs.GetInt("Sound") == 1)
		{
			AudioSource.PlayClipAtPoint(_audBtnClick, transform.position);
		}
	}

	public void PlayWarning()
	{
		// Warnings stay silent during pause as well as when sound is off.
		if(PlayerPrefs.GetInt("Sound") == 1 && testing._Pause == false)
		{
			AudioSource.PlayClipAtPoint(_audWarning, transform.position);
		}
	}
	
	
	public void PlayGame1Sound()
	{
		if(PlayerPrefs.GetInt("Sound") == 1)
		{
			AudioSource.PlayClipAtPoint(_audGameSound1, transform.position);
		}
	}

	public void PlayGame2Sound()
	{
		if(PlayerPrefs.GetInt("Sound") == 1)
		{
			AudioSource.PlayClipAtPoint(_audGameSound2, transform.position);
		}
	}

	public void PauseBackground()
	{
		Camera.main.GetComponent<AudioSource>().Pause();
	}

	/// <summary>
	/// With sound off this also stops music that is already playing.
	/// </summary>
	public void PlayBackground()
	{
		if(PlayerPrefs.GetInt("Sound") == 1)
		{
			Camera.main.GetComponent<AudioSource>().Play();
		}else
		{
			Camera.main.GetComponent<AudioSource>().Stop();
		}
	}
}
