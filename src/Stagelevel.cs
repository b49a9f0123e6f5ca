/*
 * Shows a "Zone N" label that grows from zero to 0.2 scale over one second. It is destroyed after
 * 1.1 seconds, just after the tween ends.
 */
using UnityEngine;

public class Stagelevel : MonoBehaviour
{
    public int _iStageNo;
    void Start()
    {
         ShowStage(_iStageNo);
    }

    public void ShowStage(int iStageNo)
    {
        gameObject.GetComponent<TextMesh>().text="Zone "+ iStageNo;
        gameObject.transform.localScale = Vector3.zero;
        iTween.ScaleTo(gameObject, iTween.Hash("x", 0.2f, "y", 0.2f, "z", 0.2f,"time",1f));
        DestroyStage();
    }

    void DestroyStage()
    {
        Destroy(gameObject,1.1f);
    }
}
