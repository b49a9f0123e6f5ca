using UnityEngine;

public class MainMenu1 : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	}

    /// <summary>
    /// Logs the string it is given, for example a message sent from the native side.
    /// </summary>
    public void OnBtnClicked(string strVal)
    {
     Debug.Log("BtnClicked"+strVal);
    }
}
