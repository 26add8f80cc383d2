/*
 * Controls the player-info window's three tabs (profile, settings, help) and its close actions.
 * ShowDefaultPlayerInfo must run first: it caches each tab button's children, selects the profile
 * tab and refreshes the role panel. Each tab click shows one panel, swaps the button backgrounds
 * and recolours the labels. Closing the window also changes the scene NPC model to match the
 * player's current portrait, looking it up first in the avatar table and then in the hero table.
 */
using CALNEREN.Patterns;
using UnityEngine;
using SanGuo.DB;

public class PlayerInfoWndComponent : MonoBehaviour
{
    public UIButton playerInfoBtn;
    public UIButton systemSettingBtn;
	public UIButton FAQBtn;
	
    public UIButton closeBtn;
	public GameObject spaceClose;
	
    public GameObject personalInfoWnd;
    public GameObject setWnd;
	public GameObject FAQWnd;
	
    public bool oneBtnOver = true;

    public RoleInfoWndComponent roleInfocomp;

    GameObject playerInfoBtnSelObj;
    GameObject playerInfoBtnObj;

    GameObject settingBtnSelObj;
    GameObject settingBtnObj;
	
	GameObject FAQBtnSelObj;
	GameObject FAQBtnObj;

    UILabel playerInfoLabel;
    UILabel settingLabel;
	UILabel FAQBLabel;
	
    void Start()
    {
        addListenner();
		
		// The help tab button is hidden as soon as the window starts.
		FAQBtn.gameObject.SetActive(false);
    }

    void addListenner()
    {
        UIEventListener.Get(closeBtn.gameObject).onClick += OnclickCloseBtn;
		
        // Clicks on spaceClose run the same handler as the close button.
        UIEventListener.Get(spaceClose).onClick += OnclickCloseBtn;
		
        UIEventListener.Get(systemSettingBtn.gameObject).onClick += OnclickSystemSettingBtn;
		
        UIEventListener.Get(FAQBtn.gameObject).onClick += OnclickFAQBtn;
		
        UIEventListener.Get(playerInfoBtn.gameObject).onClick += OnclickPlayerInfoBtn;
    }


    /// <summary>
    /// Each tab button must have SelectedBackground, Background and Label children, because the
    /// .gameObject and GetComponent calls are made directly on the Find results.
    /// </summary>
    void FindAllChild()
    {
        playerInfoBtnSelObj = playerInfoBtn.gameObject.transform.Find("SelectedBackground").gameObject;
        playerInfoBtnObj = playerInfoBtn.gameObject.transform.Find("Background").gameObject;
        settingBtnSelObj = systemSettingBtn.gameObject.transform.Find("SelectedBackground").gameObject;
        settingBtnObj = systemSettingBtn.gameObject.transform.Find("Background").gameObject;
		FAQBtnSelObj = FAQBtn.gameObject.transform.Find("SelectedBackground").gameObject;
        FAQBtnObj = FAQBtn.gameObject.transform.Find("Background").gameObject;

        playerInfoLabel = playerInfoBtn.gameObject.transform.Find("Label").GetComponent<UILabel>();
        settingLabel = systemSettingBtn.gameObject.transform.Find("Label").GetComponent<UILabel>();
		FAQBLabel = FAQBtn.gameObject.transform.Find("Label").GetComponent<UILabel>();
    }

    /// <summary>
    /// The selected tab gets SelectedBackground on, Background off and a light gold label; the
    /// other two tabs get the reverse with a dark brown label.
    /// </summary>
    void SelectedplayerInfoBtnShow()
    {
        personalInfoWnd.SetActive(true);
        setWnd.SetActive(false);       
		FAQWnd.SetActive(false);
		
        playerInfoBtnSelObj.SetActive(true);  
        playerInfoBtnObj.SetActive(false);
        playerInfoLabel.color = new Color(0.96f, 0.75f, 0.44f);

        settingBtnSelObj.SetActive(false);
        settingBtnObj.SetActive(true);
        settingLabel.color = new Color(0.29f, 0.16f, 0.07f);
		
		FAQBtnSelObj.SetActive(false);
        FAQBtnObj.SetActive(true);
        FAQBLabel.color = new Color(0.29f, 0.16f, 0.07f);
    }

    /// <summary>
    /// Same pattern as the profile tab, with settings as the selected tab.
    /// </summary>
    void SelectedSettingBtnShow()
    {
        personalInfoWnd.SetActive(false);      
        setWnd.SetActive(true);
		FAQWnd.SetActive(false);

        playerInfoBtnSelObj.SetActive(false);
        playerInfoBtnObj.SetActive(true);
        playerInfoLabel.color = new Color(0.29f, 0.16f, 0.07f);

        settingBtnSelObj.SetActive(true);
        settingBtnObj.SetActive(false);
        settingLabel.color = new Color(0.96f, 0.75f, 0.44f);
		
		FAQBtnSelObj.SetActive(false);
        FAQBtnObj.SetActive(true);
        FAQBLabel.color = new Color(0.29f, 0.16f, 0.07f);
    }

    /// <summary>
    /// Same pattern, with help as the selected tab.
    /// </summary>
    void SelectedFAQBtnShow()
    {
        personalInfoWnd.SetActive(false);       
        setWnd.SetActive(false);
		FAQWnd.SetActive(true);

        playerInfoBtnSelObj.SetActive(false);
        playerInfoBtnObj.SetActive(true);
        playerInfoLabel.color = new Color(0.29f, 0.16f, 0.07f);

        settingBtnSelObj.SetActive(false);
        settingBtnObj.SetActive(true);
        settingLabel.color = new Color(0.29f, 0.16f, 0.07f);
		
        FAQBtnSelObj.SetActive(true);
        FAQBtnObj.SetActive(false);
        FAQBLabel.color = new Color(0.96f, 0.75f, 0.44f);
    }

    /// <summary>
    /// The cached children must exist before any tab switch, so FindAllChild runs before the first
    /// selection.
    /// </summary>
    public void ShowDefaultPlayerInfo(PlayerBaseInfo info)
    {
        FindAllChild();
        SelectedplayerInfoBtnShow();
        roleInfocomp.ReFresh(info);
    }

    void OnclickPlayerInfoBtn(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(AudioConst.UI_STANDARD_CLICK);
        SelectedplayerInfoBtnShow();
		// The settings panel's OnClose is called whenever the profile or help tab is chosen.
		setWnd.GetComponent<AudioSetWndComponent>().OnClose();
    }
	
	void OnclickFAQBtn(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(AudioConst.UI_STANDARD_CLICK);
        SelectedFAQBtnShow();
        FAQWnd.GetComponent<FAQWndComponent>().init();
		setWnd.GetComponent<AudioSetWndComponent>().OnClose();
    }

    void OnclickSystemSettingBtn(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(AudioConst.UI_STANDARD_CLICK);
        PlayerProxy proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        // Requests the push list from the player proxy each time the settings tab is opened,
        // before the panel is shown.
        proxy.SendReqPushList();
        SelectedSettingBtnShow();
    }

    void OnclickCloseBtn(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(AudioConst.UI_CLOSE_CLCIK);
		// After closing, the world NPC's model is set from playerPicID. If neither table has that
		// ID, or there is no CameraWay, only a warning is logged.
		Game.GetUIManager().CloseWnd(PlayerInfoWnd.NAME,false);
        setWnd.GetComponent<AudioSetWndComponent>().OnClose();
        PlayerProxy proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        CameraWay camerway = CameraWay.pCameraWay;
        if (camerway != null)
        {
            // When an ID is in both tables, the avatar table takes priority.
            if (DBStore.instance.RoleAvatarDic().ContainsKey((int)proxy.playerBaseInfo.playerPicID))
            {
                AgentLocomotion agent = camerway.NPC.GetComponent<AgentLocomotion>();
                agent.transform.parent.gameObject.SetActive(true);

                agent.ChangeTransfiguration(DBStore.instance.RoleAvatarDic()[(int)proxy.playerBaseInfo.playerPicID].Model);
            }
            else if (DBStore.instance.HeroDic().ContainsKey((int)proxy.playerBaseInfo.playerPicID))
            {
                AgentLocomotion agent = camerway.NPC.GetComponent<AgentLocomotion>();
                agent.transform.parent.gameObject.SetActive(true);

                agent.ChangeTransfiguration(DBStore.instance.HeroDic()[(int)proxy.playerBaseInfo.playerPicID].Model);
            }
            else
            {
                Debug.LogWarning("HeroDic is not have" + proxy.playerBaseInfo.playerPicID);
            }
        }
        else
        {
            Debug.LogWarning("not find scene ");
        }
    }

    public void ShowExpShop()
    {
        roleInfocomp.expShopBtn.SetActive(true);
        // Assigns the handler with = rather than +=, so repeated calls replace it instead of
        // stacking handlers.
        UIEventListener.Get(roleInfocomp.expShopBtn).onClick = OnClickExpShop;        
    }
    void OnClickExpShop(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(AudioConst.UI_STANDARD_CLICK);
        Game.GetUIManager().OpenWnd(ExpChangeWnd.NAME);
    }
}
