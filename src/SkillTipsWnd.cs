/*
 * Asks the player to confirm a gift choice. ShowTips stores the gift id and text, confirming sends
 * that id through SkillTreeProxy.SendReqRoleSkills and hides the dialog, and cancelling only hides
 * it.
 */
using CALNEREN.Patterns;
using UnityEngine;

public class SkillTipsWnd : MonoBehaviour {


    /// <summary>
    /// 确认界面Label
    /// </summary>
    public UILabel contentLab;

    /// <summary>
    /// 取消按钮
    /// </summary>
    public GameObject cancelBtn;

    /// <summary>
    /// 确定按钮
    /// </summary>
    public GameObject sureBtn;

    /// <summary>
    /// OnClickSure sends this value, so ShowTips must be called before the dialog is confirmed.
    /// </summary>
    int giftID;
    // Use this for initialization
    void Start ()
    {
        // Plain assignment replaces any handler already on these buttons.
        UIEventListener.Get(cancelBtn).onClick = OnClickCancel;
        UIEventListener.Get(sureBtn).onClick = OnClickSure;
	}

    public void ShowTips(string content,int clickgiftID)
    {
        giftID = clickgiftID;
        contentLab.text = content;
    }
	/// <summary>
    /// 点击取消按钮
	/// </summary>
	/// <param name="ob"></param>
    void OnClickCancel(GameObject ob)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 点击确定按钮
    /// </summary>
    /// <param name="ob"></param>
    void OnClickSure(GameObject ob)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        SkillTreeProxy proxy = (SkillTreeProxy)Facade.Instance.RetrieveProxy(SkillTreeProxy.NAME);
        proxy.SendReqRoleSkills(giftID);
        gameObject.SetActive(false);
    }

   

	
}
