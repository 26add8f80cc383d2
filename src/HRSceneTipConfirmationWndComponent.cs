/*
 * Shows a yes/no confirmation dialog built from static fields on VIPProxy: texts, button labels,
 * whether the close button is shown, an optional countdown and an optional checkbox. Start finds
 * LessText, attaches DealClickUIButton to every collider, then calls InitData. Update counts the
 * countdown down; when it reaches zero it closes the window and calls WhenClickNo, the same as
 * declining. When pIsHook is set, CloseBtn and Btn1 pass the checkbox state to WhenClickNo or
 * WhenClickYes. During a countdown, InitLight shows the ready state of team members.
 */
using UnityEngine;
using CALNEREN.Patterns;
using SanGuo.DB;

public class HRSceneTipConfirmationWndComponent : MonoBehaviour
{
    /// <summary>
    /// Looked up in Start before InitData, because InitData writes to it.
    /// </summary>
    private UILabel mLessText;
    /// <summary>
    /// Seconds left in the countdown; zero or less means no countdown is running.
    /// </summary>
    float lesstime;
    TeamPVEProxy mTeamPVEProxy;
    /// <summary>
    /// Check mark at "Hook/Hook"; whether it is active is the checkbox state.
    /// </summary>
    Transform Hook;
	void Start () 
	{
        mLessText = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "LessText");
        BoxCollider[] box = this.gameObject.GetComponentsInChildren<BoxCollider>(true);
        foreach (BoxCollider tmpCollider in box)
        {
            UIEventListener lisener = UIEventListener.Get(tmpCollider.gameObject);
            lisener.onClick = DealClickUIButton;
        }
        InitData();
    }
	
	// Update is called once per frame
	void Update () 
	{
        // The label shows whole seconds, truncated: 2.7 seconds left shows as 2.
        if (lesstime > 0)
        {
            mLessText.text = Game.GetLanguageByKey("TeamChallenge00031", (int)lesstime);
            lesstime -= Time.deltaTime;
            if (lesstime <= 0)
            {
                Game.GetAudioManager().PlayUIAudio(700007, 0);
                Game.GetUIManager().CloseWnd(PlayerTIPConfirmationWnd.NAME, false);
                proxy.WhenClickNo();
            }
        }
	}
    /// <summary>
    /// 倒计时中的发光提示
    /// </summary>
    public void InitLight()
    {
        if (lesstime > 0)
        {
            for (int i = 0; i < 3; i++)
            {
                PublicFunction.GetComponentByLocalPath<UISprite>(mLessText.gameObject, i.ToString()).gameObject.SetActive(i < mTeamPVEProxy.TeamChallenge.MemberReader().Count);
                
            }
            for (int i = 0; i < mTeamPVEProxy.TeamChallenge.MemberReader().Count; i++)
            {
                PublicFunction.GetComponentByLocalPath<UISprite>(mLessText.gameObject, i.ToString()).enabled = mTeamPVEProxy.TeamChallenge.MemberReader()[i];
            }
            
        }
    }
    /// <summary>
    /// Set in InitData and used by Update and the click handler.
    /// </summary>
    VIPProxy proxy;
	public void InitData()
    {
       
        mTeamPVEProxy = Facade.Instance.RetrieveProxy(TeamPVEProxy.NAME) as TeamPVEProxy;
        proxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
        Transform HookTran = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Hook");
        Hook = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "Hook/Hook");
        // The checkbox and the countdown start hidden; the flags below turn them on.
        HookTran.gameObject.SetActive(false);
        mLessText.gameObject.SetActive(false);
        UILabel tip = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "Tip");
        UILabel intro = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "Text");
        PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "Btn1/Text").text = VIPProxy.mYesText;
        PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "CloseBtn/Text").text = VIPProxy.mNoText;
        
        // When the tip equals this language string, the tip label is hidden and the background is
        // 230 high instead of 240.
        if (VIPProxy.mConfirmationtip == Game.GetLanguageByKey("CampUI00000049"))
        {
            PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, "SpriteBGA").SetDimensions(421, 230);
            tip.gameObject.SetActive(false); 
        }
        else
        {
            PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, "SpriteBGA").SetDimensions(421, 240);  
            tip.text = VIPProxy.mConfirmationtip.ToString();
        }
        // The text is prefixed with NGUI colour and bold markup.
        intro.text = string.Format("[F9F3C9][b]{0}", VIPProxy.mConfirmationtext);
        // Without a close button, Btn1 is moved to x = 0 to centre it.
        if (!VIPProxy.BolCallBackClose)
        {
            PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "CloseBtn").gameObject.SetActive(false);
            PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Btn1").localPosition = new Vector3(0, PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Btn1").localPosition.y, PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Btn1").localPosition.z);
        }
        if (VIPProxy.mConfirmationLessTime > 0)//是否包括倒计时
        {
            lesstime = VIPProxy.mConfirmationLessTime;
            mLessText.text = Game.GetLanguageByKey("TeamChallenge00031", (int)lesstime);
            mLessText.gameObject.SetActive(true);
            intro.transform.localPosition = new Vector3(0, 30, 0);
            // The static countdown is cleared once read, so the next dialog does not inherit it.
            VIPProxy.mConfirmationLessTime = 0;
            InitLight();
            // When the local player is already ready, both buttons are hidden and only the
            // countdown closes the dialog.
            if (mTeamPVEProxy.TeamChallenge.MyIsReady())
            {
                PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "CloseBtn").gameObject.SetActive(false);
                PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Btn1").gameObject.SetActive(false);
            }
        }
        // With the checkbox shown, the text is moved to y = 24 to make room for it.
        if (VIPProxy.pIsHook)
        {
            intro.transform.localPosition = new Vector3(0, 24, 0);
            HookTran.gameObject.SetActive(true);
        }
    }

	/// <summary>
	/// Both buttons close the window before calling the proxy. When the checkbox is in use, its
	/// state goes to the callback as an argument.
	/// </summary>
	private void DealClickUIButton(GameObject clickBtn)
    {
        if (clickBtn.name.Equals("CloseBtn"))
        {
            Game.GetAudioManager().PlayUIAudio(700007, 0);
            Game.GetUIManager().CloseWnd(PlayerTIPConfirmationWnd.NAME, false);
           if (VIPProxy.pIsHook)
           {//当checkBox是勾选时
               proxy.WhenClickNo(Hook.gameObject.activeSelf);
           }
           else
           {
               proxy.WhenClickNo();
           }
        }
        else if (clickBtn.name.Equals("Btn1"))
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0);
            Game.GetUIManager().CloseWnd(PlayerTIPConfirmationWnd.NAME, false);
            if (VIPProxy.pIsHook)
            {//当checkBox是勾选时
                proxy.WhenClickYes(Hook.gameObject.activeSelf);
            }
            else
            {
                proxy.WhenClickYes();
            }
        }
        else if (clickBtn.name.Equals("BtnHook"))//checkbox
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0);
            // "BtnHook" only flips the check mark; the value is read when a button is pressed.
            if (Hook.gameObject.activeSelf)
            {
                Hook.gameObject.SetActive(false);
            }
            else
            {
                Hook.gameObject.SetActive(true);
            }
        }
    }
}
