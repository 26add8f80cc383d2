/*
 * Prompt with two buttons wired in Start: confirm opens PlayerVIPWnd on the top UI layer and then
 * hides this object, and cancel only hides it.
 */
using UnityEngine;

// 试炼VIP提升界面
public class UI_TrialVIPWnd : MonoBehaviour
{
    public GameObject confirmBtn;
    public GameObject cancelBtn;
	// Use this for initialization
	void Start ()
    {
        UIEventListener.Get(confirmBtn).onClick = MSGConfirm;
        UIEventListener.Get(cancelBtn).onClick = MSGCancel;
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}


    private void MSGConfirm(GameObject go)
    {
        Game.GetUIManager().OpenWnd(PlayerVIPWnd.NAME, true, true, null, EUILayer.MaxLayer);
        gameObject.SetActive(false);
    }

    private void MSGCancel(GameObject go)
    {
        gameObject.SetActive(false);
    }
}
