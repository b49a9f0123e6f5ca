/*
 * Main menu. On first run it seeds the sound, accelerometer and rate-counter preferences. It then
 * syncs the toggle buttons to those preferences, spawns a jet selection object and counts launches
 * for a rate prompt. Difficulty buttons store speed and generation time and swap the screen away,
 * which destroys this menu; OnDestroy then loads the loading scene unless help was chosen.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {

    public GameObject _goSoundOn;
    public GameObject _goSoundOff;
	public GameObject _goAccON;
	public GameObject _goAccOFF;
    public GameObject _goJetSelection;
    /// <summary>
    /// Set true in Start and never cleared here, so the load in OnDestroy depends only on
    /// InstructionShow.
    /// </summary>
    bool mbGameplay;
    GameObject mgoJetSelection;
	void Start () {
         mbGameplay = true;
         Application.targetFrameRate=40;
         // GetInt returns 0 for a missing key, so this block runs only until the flag has been
         // written once.
         if(PlayerPrefs.GetInt("FirstTime")!=1)
          {
             PlayerPrefs.SetInt("FirstTime",1);
             PlayerPrefs.SetInt("Sound",1);
             PlayerPrefs.SetInt("Accmtr",0);
             PlayerPrefs.SetInt("RateCount",0);
          }
          SetSound();
          SetControl();
          // Kept in a field so OnDestroy can remove it together with the menu.
          mgoJetSelection = Instantiate(_goJetSelection) as GameObject;
          Settings();
	}

	public void OnButtonClick(GameObject goButton)
	{
	     string strName = goButton.name;
         Debug.Log("===Button Clicked Name == "+strName);
	     if(strName =="Easy")
	     {
              PlayerPrefs.SetInt("InstructionShow",0);
              PlayerPrefs.SetInt("GenerationTime",1);
	          PlayerPrefs.SetInt("Speed",90);

	          menuscreen.scoreview=true;

	          // Unless the UI list holds a screen named with a single space, this only destroys
	          // the menu. Its OnDestroy then loads the loading scene, because InstructionShow is
	          // 0.
	          UIHandler.ShowScreen(" ");
	     }

	     if(strName =="Medium")
	     {

	          PlayerPrefs.SetInt("InstructionShow",0);
		      PlayerPrefs.SetInt("Speed",95);
              PlayerPrefs.SetInt("GenerationTime",2);

	          menuscreen.scoreview=true;
	          UIHandler.ShowScreen(" ");
	     }

	     if(strName =="Hard")
	     {

	          PlayerPrefs.SetInt("InstructionShow",0);
	          PlayerPrefs.SetInt("Speed",100);
              PlayerPrefs.SetInt("GenerationTime",3);

	          menuscreen.scoreview=true;
	          UIHandler.ShowScreen(" ");
	     }

	     // The On button is visible while sound is on, so clicking it turns sound off; the Off
	     // button does the reverse.
	     if(strName =="SoundOnBtn")
		 {
            PlayerPrefs.SetInt("Sound",0);
		 	SetSound();
		 }

		 if(strName =="SoundOffBtn")
		 {
            PlayerPrefs.SetInt("Sound",1);
		 	SetSound();
		 }

		 // The accelerometer buttons follow the same pattern: clicking Off stores 1 and turns the
		 // accelerometer on.
		 if(strName =="AccOffBtn")
		 {
            PlayerPrefs.SetInt("Accmtr",1);
		 	SetControl();
		 }

		 if(strName =="AccOnBtn")
		 {
            PlayerPrefs.SetInt("Accmtr",0);
		 	SetControl();
		 }

		 if(strName == "Help")
		 {
		     // Set to 1 so that destroying the menu for the help screen skips the gameplay load in
		     // OnDestroy.
		     PlayerPrefs.SetInt("InstructionShow",1);
		     UIHandler.ShowScreen("Instruction");
		 }
		 if(strName == "GameCenterBtn")
		 {
              UnityInteractor.Send(eInteractionType.eSHOW_SCORE,null);
		 }
	}

	void SetSound()
	{
		if(PlayerPrefs.GetInt("Sound")==1)
		{
			_goSoundOn.SetActive(true);
			_goSoundOff.SetActive(false);
			SoundHandler.Instance.PlayBackground();
		}
		else
		{
			_goSoundOn.SetActive(false);
			_goSoundOff.SetActive(true);
			SoundHandler.Instance.PauseBackground();
		}
	}

	void SetControl()
	{
		if(PlayerPrefs.GetInt("Accmtr") == 1)
		{
			_goAccON.SetActive(true);
			_goAccOFF.SetActive(false);
		}
		else
		{
			_goAccON.SetActive(false);
			_goAccOFF.SetActive(true);
		}

	}
    void LateUpdate()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            UnityInteractor.Send(eInteractionType.eGOOGLE_ANALYTICS,"5","Quit Application");
            Application.Quit();
        }
    }
	void OnDestroy()
	{
        if(mbGameplay && PlayerPrefs.GetInt("InstructionShow")==0)
            Application.LoadLevel("LoadingScene");
	     Destroy(mgoJetSelection);
	}

	void Settings()
	{
        PlayerPrefs.SetInt("RateCount",PlayerPrefs.GetInt("RateCount")+1);
        // Counted once per menu start. On the eighth start the counter resets to 0 and the rate
        // popup is requested, so the prompt recurs every eight visits.
        if(PlayerPrefs.GetInt("RateCount") == 8)
        {
            PlayerPrefs.SetInt("RateCount",0);
             UnityInteractor.Send(eInteractionType.eSHOW_RATE_POPUP,null);
        }

       UnityInteractor.Send(eInteractionType.eSHOW_BANNER_TOP_AD,null);
       UnityInteractor.Send(eInteractionType.eGOOGLE_ANALYTICS,"5","MainMenu");
    }
}
