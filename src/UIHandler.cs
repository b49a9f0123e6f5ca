/*
 * Keeps one live screen at a time, built from a prefab list. Awake shows the first prefab, and the
 * static ShowScreen replaces the current screen with the prefab whose name matches. Static calls
 * go to the handler that ran Awake most recently.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIHandler : MonoBehaviour
{
    public List<GameObject> _lsUIList = new List<GameObject>();
    static UIHandler mUIHandler;
    GameObject mgoCurrentScreen;
	void Awake () {
        mUIHandler = this;
        if(mgoCurrentScreen!=null)
            Destroy(mgoCurrentScreen);
        mgoCurrentScreen = Instantiate(_lsUIList[0]) as GameObject;
	}

    public static void ShowScreen(string str)
    {
       mUIHandler.DisplayScreen(str);
    }

    void DisplayScreen(string str)
    {
        if(mgoCurrentScreen!=null)
            Destroy(mgoCurrentScreen);
        for(int i = 0;i< _lsUIList.Count;i++)
        {
            // A name that matches nothing leaves no screen. Duplicate names each instantiate a
            // screen, but only the last is kept in the field.
            if(_lsUIList[i].gameObject.name==str)
            {
                mgoCurrentScreen = Instantiate(_lsUIList[i]) as GameObject;
            }
        }
    }
}
