/*
 * Drives the guild lobby screen, which the rest of the game feeds with server replies through the
 * public Server* and Show* methods. Start caches the guild proxy, finds the two invasion buttons,
 * sends the first requests and wires every button's click handler. ServerGuildData stores the
 * lobby data in mdata and refreshes labels, hint markers and the member list. Most click handlers
 * read mdata or the cached proxy, so they assume the first lobby reply has arrived. Sub-windows
 * such as member management, donation and logs are shown by hiding mainWnd and activating the
 * child, and ServerGuildTransfer reverses that.
 */
using UnityEngine;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using System.Collections.Generic;
using SanGuo;
using SanGuo.DB;
using SanGuo.Protocol;

public class NewGuildPreLobbyComponent : MonoBehaviour
{

    public UISprite shapeSprite;
    public UISprite badgeSprite;

    public UILabel guildLevel;
    public UILabel guildSum;
    public UISlider guildExpSdr;
    public UILabel guildExp;
    public UILabel guildMoney;

    public UILabel guildName;
    public UILabel leaderName;
    public UILabel guildId;

    public UILabel guildBulletin;

    public GameObject guildBuildBtn;
    public GameObject guildShopBtn;
    public GameObject guildTollgateBtn;
    public GameObject guildSettingsBtn;
    public GameObject memberManageBtn;
    public GameObject memberApplyBtn;
    public GameObject guildLogBtn;
    public GameObject leagueFightBtn;
    public GameObject guildFlagBtn;
    public GameObject storageBtn;
    public GameObject exitBtn;
    public GameObject jurisdictionBtn;
    public GameObject buyColonelBtn;
    public GameObject close;
    /// <summary>
    /// Private, so these are not set in the inspector; InitObject finds them by path under
    /// MainWnd/entranceBtns.
    /// </summary>
    private GameObject invadeBtn;
    private GameObject openInvadeBtn;

    public UI_JurisdictionWnd jurisdictionWnd;

    public GameObject mainWnd;

    public GameObject guilDexplainBtn;

    public NewGuildSettingWnd guildSetting;
    public NewGuildMemberManageWnd memberManage;
    public NewTwoAffirmWnd affirmWnd;
    public GuildPreDonateWnd donateWnd;
    public GuildLogWnd logWnd;

    /// <summary>
    /// Guards InitData so the four flag lists are split from their guild base rows only once per
    /// component.
    /// </summary>
    bool initFlagData = false;

    List<string> mFlagShapes = new List<string>();
    List<string> mFlagBadge = new List<string>();
    List<string> mFlagColors = new List<string>();
    List<string> mFlagBadgeColors = new List<string>();

    /// <summary>
    /// Cached in Start and read by the storage, guild-battle and invasion code, so those paths need
    /// Start to have run first.
    /// </summary>
    private GuildProxy guildProxy1;


    #region MonoBehaviour

    /// <summary>
    /// InitObject has to run before AddEventListener, because the invasion buttons are only found
    /// there and UIEventListener.Get would otherwise receive null.
    /// </summary>
    void Start()
    {
        InitObject();
        guildProxy1 = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
        guildProxy1.SendReqHasAward();
        guildProxy1.SendReqMainGuildInfo();
        InvadeProxy invadeProxy = Facade.Instance.RetrieveProxy(InvadeProxy.NAME) as InvadeProxy;
         invadeProxy.SendInvadeStatus(false);

        // Member and application lists are requested only when the proxy already holds lobby info;
        // otherwise they are left for later replies.
        if (guildProxy1.lobbyGuildInfo != null)
        {
            guildProxy1.SendReqGuildMemberList(0u);
            guildProxy1.SendReqGuildApplyList();
		}
        LegionCheckpointProxy mProxy = Facade.Instance.RetrieveProxy(LegionCheckpointProxy.NAME) as LegionCheckpointProxy;

		AddEventListener();
	}

	void Update()
	{

	}

	void InitData()
	{
		// Each list is filled by splitting one guild base row on commas, for example "a,b,c" gives
		// three entries.
		if (!initFlagData)
		{
            GuildBase Base = DBStore.instance.getGuildBase(23);
			CommonFunc.StringSplitListValue<string>(Base.Value, mFlagColors, ',');

			Base = DBStore.instance.getGuildBase(24);
			CommonFunc.StringSplitListValue<string>(Base.Value, mFlagShapes, ',');

			Base = DBStore.instance.getGuildBase(25);
			CommonFunc.StringSplitListValue<string>(Base.Value, mFlagBadge, ',');

			Base = DBStore.instance.getGuildBase(46);
			CommonFunc.StringSplitListValue<string>(Base.Value, mFlagBadgeColors, ',');

			initFlagData = true;
		}
	}
	void InitObject()
	{
		// The path must match the prefab hierarchy; if a node is missing, the .gameObject access
		// throws and Start stops before the listeners are added.
		invadeBtn= PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "MainWnd/entranceBtns/InvadeBtn").gameObject;
		openInvadeBtn = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "MainWnd/entranceBtns/OpenInvadeBtn").gameObject;

	}
	List<GuildProxy.GuildMemberInfo.GuildMemberData> memberDataList = new List<GuildProxy.GuildMemberInfo.GuildMemberData>();

	#endregion

	#region  服务器数据处理


	/// <summary>
	/// mdata is assigned before SetLabelData because SetBuyBtn, reached from there, reads
	/// mdata.tleaderS.
	/// </summary>
	public void ServerGuildData(GuildLobbyData info)
	{
		mdata = info;
		InitData();
		SetLabelData(info);
		SetHint();
		GuildProxy guildProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
		LegionCheckpointProxy mProxy = Facade.Instance.RetrieveProxy(LegionCheckpointProxy.NAME) as LegionCheckpointProxy;
		// Only page 0 of the member pages is pushed to member management, and only when at least
		// one page has arrived.
		if (guildProxy.guildMemberPagesDic.Count != 0)
		{
			ServerGuildMemberList(guildProxy.guildMemberPagesDic[0]);
		}
		ShowStorage(guildProxy.GuildStorePrompt());
		ShowLeagueFight(guildProxy.GuildHasAwardPrompt());
		ShowGuildTollgate(mProxy.LegionCheckPrompt);
	}

	/// <summary>
	/// 显示小红点
	/// </summary>
	public void ShowPrompt()
	{
		GuildProxy guildProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
		LegionCheckpointProxy mProxy = Facade.Instance.RetrieveProxy(LegionCheckpointProxy.NAME) as LegionCheckpointProxy;
		ShowStorage(guildProxy.GuildStorePrompt());
		ShowLeagueFight(guildProxy.GuildHasAwardPrompt());
		ShowGuildTollgate(mProxy.LegionCheckPrompt);
		ShowApplyPrompt(guildProxy.GuildNewPrompt());
	}


	/// <summary>
	/// Latest lobby data from the server, null until ServerGuildData runs; exit, donation, settings
	/// and member handlers all read it.
	/// </summary>
	GuildLobbyData mdata;
	public void ServerGuildMemberList(GuildProxy.GuildMemberInfo meminfo)
	{
		mMeminfo = meminfo;
		GuildProxy guildProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;

		// Permission key 1 decides the third argument to refreshGuildMember; a missing key makes
		// the dictionary indexer throw.
		if (guildProxy.lobbyGuildInfo.tleaderPermissionDic[1])
		{
			memberManage.refreshGuildMember(meminfo, mdata, true);
		}
		else
		{
			memberManage.refreshGuildMember(meminfo, mdata, false);
		}

	}

	/// <summary>
	/// Last member page received, kept so that reopening the member management view can refresh it
	/// without a new request.
	/// </summary>
	GuildProxy.GuildMemberInfo mMeminfo;

	public void ServerGuildTransfer()
	{
		memberManage.gameObject.SetActive(false);
		mainWnd.gameObject.SetActive(true);
	}

	/// <summary>
	/// Labels are refreshed from the donation reply, but mdata is not replaced, so SetBuyBtn still
	/// reads the tleaderS list of the last ServerGuildData.
	/// </summary>
	public void ServerDonate(GuildLobbyData info)
	{
		SetLabelData(info);
        donateWnd.ShowReward();
		donateWnd.SetDonateData(info.serverInfo.oposition, (int)info.serverInfo.level, (int)info.serverInfo.money);
	}

	public void ServerGuildApplyList(List<NGTApplySummary> newInfo)
	{
		memberManage.refreshGuildNewMember(newInfo);
	}

	public void ServerGuildMemberData()
	{

	}
	/// <summary>
	/// The log window takes over the screen; mainWnd stays hidden until something activates it
	/// again.
	/// </summary>
	public void ServerGuildLog(Dictionary<string, List<GuildProxy.LeagueLog>> data)
	{
		mainWnd.SetActive(false);
		logWnd.SetLogData(data);
	}

	public void ServerGuildSetting(GuildLobbyData meminfo)
	{
		guildSetting.SetGuildSetting(meminfo);
	}

	/// <summary>
	/// Writes the raw name without the bold markup SetGuildName adds, and hides the settings
	/// window's rename control after the change.
	/// </summary>
	public void ServerGuildName(GuildLobbyData meminfo)
	{
		guildName.text = meminfo.serverInfo.name;
		guildSetting.guildName.text = meminfo.serverInfo.name;
		guildSetting.changeName.gameObject.SetActive(false);
	}

	public void ServerGuildBroad(GuildLobbyData meminfo)
	{
		guildBulletin.text = meminfo.serverInfo.broad;
		guildSetting.ShowNoticeText(meminfo.serverInfo.broad);
	}

	public void ServerGuildFlag(GuildLobbyData meminfo)
	{
        ShowIconSprite((int)meminfo.serverInfo.leagueFlag.shape);

		guildSetting.SetGuildSetting(meminfo);
	}

    /// <summary>
    /// Order matters: SetGuildJurisdiction first disables the buy button's collider, and SetBuyBtn,
    /// which runs only for non-colonels, may then enable it again.
    /// </summary>
    void SetLabelData(GuildLobbyData info)
    {
        ShowIconSprite((int)info.serverInfo.leagueFlag.shape);

        SetGuildNum(info.serverInfo.memberCount, (int)info.serverInfo.level);
        SetGuildLv((int)info.serverInfo.exp, (int)info.serverInfo.level);
        SetGuildMoney((int)info.serverInfo.money);
        SetGuildJurisdiction(info.colonel, info.tleader, info.brainman);
        SetGuildBulletin(info.serverInfo.broad);
        SetGuildName(info.serverInfo.name);
        if (!info.colonel)
        {
            SetBuyBtn(info.serverInfo.leaderoffline_time, info.tleader);
        }
        guildId.text = string.Format("[b]ID {0}", info.serverInfo.id);
        leaderName.text = string.Format("[b]{0}", info.serverInfo.leaderName);

    }

    void SetHint()
    {
        GuildProxy guildProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
        var storeHint = PublicFunction.GetComponentByLocalPath<Transform>(leagueFightBtn, "hint").gameObject;
        var fightHint = PublicFunction.GetComponentByLocalPath<Transform>(storageBtn, "hint").gameObject;
        // Only the marker under leagueFightBtn is toggled here, from mHasAward being non-zero.
        if (guildProxy.mHasAward != 0)
        {
            storeHint.SetActive(true);
        }
        else
        {
            storeHint.SetActive(false);
        }
    }

    void SetGuildName(string value)
    {
        guildName.text = string.Format("[b]{0}[-]", value);
    }

    void SetGuildLevel(int value)
    {
        guildLevel.text = string.Format("[b]LV{0}[-]", value);
    }

    /// <summary>
    /// The shape index is zero-based while sprite names start at 001, so shape 0 gives "Flag001"
    /// and shape 11 gives "Flag012".
    /// </summary>
    void ShowIconSprite(int index)
    {
        badgeSprite.spriteName = string.Format("Flag{0:000}", index + 1);
    }

    void SetGuildNum(int value, int lv)
    {
        // The member cap comes from the level table row for the current guild level, so 12 members
        // at a level with MaxMember 30 shows "12/30".
        int max = DBStore.instance.getGuildLv(lv).MaxMember;
        guildSum.text = string.Format("[b]{0}/{1}[-]", value, max);
    }

    void SetGuildLv(int value, int lv)
    {
        // max is a float, so value / max below is a float division: 300 exp out of 1000 gives a
        // slider value of 0.3.
        float max = DBStore.instance.getGuildLv(lv).GuildExp;
        SetGuildLevel(lv);
        guildExp.text = string.Format("[b]{0}/{1}[-]", value, max);
        guildExpSdr.value = value / max;
        // With zero experience the slider is made fully transparent rather than drawn as an empty
        // bar.
        if (value / max > 0)
        {
            guildExpSdr.alpha = 1;
        }
        else
        {
            guildExpSdr.alpha = 0;
        }
    }

    void SetGuildMoney(int value)
    {
        guildMoney.text = string.Format("[b]{0}[-]", value);
    }

    void SetGuildJurisdiction(bool colonel, bool tleader, bool brain)
    {
        // Any of the three roles shows settings and applications; member management is shown in
        // both branches.
        if (colonel || tleader || brain)
        {
            guildSettingsBtn.gameObject.SetActive(true);
            memberManageBtn.gameObject.SetActive(true);
            memberApplyBtn.gameObject.SetActive(true);
        }
        else
        {
            guildSettingsBtn.gameObject.SetActive(false);
            memberApplyBtn.gameObject.SetActive(false);
            memberManageBtn.gameObject.SetActive(true);
        }
        if (colonel)
        {
            jurisdictionBtn.SetActive(false);
            buyColonelBtn.SetActive(false);
        }
        else
        {
            jurisdictionBtn.SetActive(false);
            buyColonelBtn.SetActive(true);
        }
        buyColonelBtn.GetComponent<BoxCollider>().enabled = false;
    }

    /// <summary>
    /// Starts with the button dimmed, then uses the leader's offline time to decide whether it
    /// becomes bright and clickable. With time at or above guild base row 74, a tleader gets it
    /// enabled, a non-tleader gets it disabled, and an empty mdata.tleaderS enables it for anyone.
    /// Time at or above row 104 enables it whatever came before. For example, a non-tleader past
    /// the row 74 value, with tleaderS not empty, stays dimmed unless the row 104 value is also
    /// reached.
    /// </summary>
    void SetBuyBtn(uint time, bool tleader)
    {
        SetUpBtnAlpha(0, buyColonelBtn);
        // uint.Parse throws if the table value is empty or not a non-negative integer.
        if (time >= uint.Parse(DBStore.instance.getGuildBase(74).Value))
        {
            if (tleader)
            {
                buyColonelBtn.SetActive(true);
                buyColonelBtn.GetComponent<BoxCollider>().enabled = true;
                SetUpBtnAlpha(1, buyColonelBtn);
            }
            else
            {
                buyColonelBtn.SetActive(true);
                buyColonelBtn.GetComponent<BoxCollider>().enabled = false;
                SetUpBtnAlpha(0, buyColonelBtn);
            }
            if (mdata.tleaderS.Count <= 0)
            {
                buyColonelBtn.SetActive(true);
                buyColonelBtn.GetComponent<BoxCollider>().enabled = true;
                SetUpBtnAlpha(1, buyColonelBtn);

            }
        }
        if (time >= uint.Parse((DBStore.instance.getGuildBase(104).Value)))
        {
            buyColonelBtn.SetActive(true);
            buyColonelBtn.GetComponent<BoxCollider>().enabled = true;
            SetUpBtnAlpha(1, buyColonelBtn);
        }
    }

    void SetGuildBulletin(string value)
    {
        // An empty or null notice shows a localized placeholder instead of blank text.
        if (CommonDefine.StringNull(value))
        {
            guildBulletin.text = Game.GetLanguageByKey("GuildAllowUI0012");
        }
        else
        {
            guildBulletin.text = string.Format("[b]{0}[-]", value);
        }
    }

    /// <summary>
    /// Counts decimal digits by recursion: 12345 recurses on 1234, 123, 12 and 1, returning 5. Zero
    /// returns 1, and a negative number counts its digits without the sign, as C# division
    /// truncates toward zero.
    /// </summary>
    int NumberLength(int number)
    {
        int length = 0;
        int rest = number / 10;
        length++;
        if (rest != 0)
        {
            length += NumberLength(rest);
        }
        return length;
    }

    #endregion

    /// <summary>
    /// Adds the event listener.
    /// </summary>
    void AddEventListener()
    {
        UIEventListener.Get(guildBuildBtn).onClick = MSGGuildBuild;
        UIEventListener.Get(guildShopBtn).onClick = MSGGuildShop;
        UIEventListener.Get(guildTollgateBtn).onClick = MSGGuildTollgate;
        UIEventListener.Get(guildSettingsBtn).onClick = MSGGuildSetting;
        UIEventListener.Get(memberManageBtn).onClick = MSGGuildMemberManage;
        UIEventListener.Get(memberApplyBtn).onClick = MSGNewMember;
        UIEventListener.Get(guildLogBtn).onClick = MSGGuildLog;
        UIEventListener.Get(storageBtn).onClick = MSGLeagueStorage;
        UIEventListener.Get(exitBtn).onClick = MSGGuildExit;
        UIEventListener.Get(guilDexplainBtn).onClick = GuildDexplain;
        UIEventListener.Get(leagueFightBtn).onClick = MSGLeagueFight;
        UIEventListener.Get(guildFlagBtn).onClick = MSGGuildFlag;

        UIEventListener.Get(close).onClick = MSGClose;

        //生死权限
        UIEventListener.Get(jurisdictionBtn).onClick = MSGJurisdiction;
        UIEventListener.Get(buyColonelBtn).onClick = MSGBuyColonel;

        //入侵权限
        UIEventListener.Get(invadeBtn).onClick = MSGInvade;
        UIEventListener.Get(openInvadeBtn).onClick = MSGOpenInvade;



        SetBtnIcon(guildBuildBtn, "TaskIcon10302");
        SetBtnIcon(storageBtn, "TaskIcon10206");
        SetBtnIcon(guildShopBtn, "TaskIcon10405");

        SetBtnIcon(guildTollgateBtn, "TaskIcon10101");
        SetBtnIcon(leagueFightBtn, "TaskIcon10403");
    }

    /// <summary>
    /// Leaves the icon untouched when the "icon" child has no UISprite or the atlas lookup returns
    /// null.
    /// </summary>
    private void SetBtnIcon(GameObject btn, string iconName)
    {
        var icon = CommonFunc.Find(btn.transform, "icon").gameObject.GetComponent<UISprite>();
        if (icon != null)
        {
            var item = Game.GetResourceManager().GetIconAtlasByKey(iconName);
            if (item != null)
            {
                icon.atlas = item;
                icon.spriteName = iconName;
            }
        }
    }

    void MSGOpenInvade(GameObject go)
    {
		InvadeProxy invadeProxy = Facade.Instance.RetrieveProxy(InvadeProxy.NAME) as InvadeProxy;
		invadeProxy.SendInvadeOpen();
    }
    void MSGInvade(GameObject go)
    {
		InvadeProxy invadeProxy = Facade.Instance.RetrieveProxy(InvadeProxy.NAME) as InvadeProxy;
		invadeProxy.SendInvadeStatus(true);
    }
	//军团仓库
	void MSGLeagueStorage(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(AudioConst.SOUND_DIALOG_OPEN);
		PlayerProxy proxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
		// The player's level is checked against guild base row 68 first, then the guild's level
		// against row 87; each failure shows an error that includes the required value and stops.
		if (int.Parse(DBStore.instance.getGuildBase(68).Value) > proxy.level)
		{
			Facade.Instance.SendNotification(NotificationList.USER_ERROR_CODE, Game.GetLanguageByKey("GuildBattleDes00006", DBStore.instance.getGuildBase(68).Value));
			return;
		}
		// guildProxy1.lobbyGuildInfo is read without a null check, so this needs lobby info to
		// have arrived.
		if (int.Parse(DBStore.instance.getGuildBase(87).Value) > guildProxy1.lobbyGuildInfo.serverInfo.level)
		{
			Facade.Instance.SendNotification(NotificationList.USER_ERROR_CODE, Game.GetLanguageByKey("GuildBattleDes00005", DBStore.instance.getGuildBase(87).Value));
			return;
		}
		// The store request is sent before the window opens, so the reply can reach a window that
		// already exists.
		LeagueFightProxy.SendReqLeagueStore();
		Game.GetUIManager().OpenWnd(GuildStorageWnd.NAME, true,true,null,EUILayer.MaxLayer);
	}

    //军团战
    void MSGLeagueFight(GameObject go)
    {
		PlayerProxy proxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
		if (int.Parse(DBStore.instance.getGuildBase(68).Value) > proxy.level)
		{
			Facade.Instance.SendNotification(NotificationList.USER_ERROR_CODE, Game.GetLanguageByKey("GuildBattleDes00006", DBStore.instance.getGuildBase(68).Value));
			return;
		}
		if (int.Parse(DBStore.instance.getGuildBase(87).Value) > guildProxy1.lobbyGuildInfo.serverInfo.level)
		{
			Facade.Instance.SendNotification(NotificationList.USER_ERROR_CODE, Game.GetLanguageByKey("GuildBattleDes00005", DBStore.instance.getGuildBase(87).Value));
			return;
		}
        Game.GetAudioManager().PlayUIAudio(AudioConst.SOUND_GUILD_WAR);
        LeagueFightProxy.SendReqSelfInfo();
    }

    
	//军团说明
	void GuildDexplain(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(AudioConst.SOUND_DIALOG_OPEN);
		Game.GetUIManager().OpenWnd(CampInstructionWnd.NAME, false,true,CampSys.Guild,EUILayer.MaxLayer);
	}

	//关闭
	void MSGClose(GameObject go)
	{
        Game.GetAudioManager().PlayUIAudio(AudioConst.SOUND_DIALOG_CLOSE);
		Game.GetUIManager().CloseWnd(GuildPreLobbyWnd.NAME, false);
	}



	//退出
	void MSGGuildExit(GameObject go)
	{
        Game.GetAudioManager().PlayUIAudio(AudioConst.SOUND_GUILD_WAR);
        // A colonel may leave only when they are the last member; otherwise an error sound and
        // message are shown instead of the confirmation.
        if (mdata.colonel)
        {
            if (mdata.serverInfo.memberCount > 1)
            {
                Game.GetAudioManager().PlayUIAudio(AudioConst.SOUND_DIALOG_ERROR);
                Facade.Instance.SendNotification(NotificationList.USER_ERROR_CODE, Game.GetLanguageByKey("GuildHallUI0054"));
            }
            else
            {

                var guildProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;

                ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("GuildHallUI0022"), SendExit);
       
            }

        }
        else
        {
            Game.GetAudioManager().PlayUIAudio(AudioConst.SOUND_DIALOG_OPEN);
            var guildProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
            ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("GuildHallUI0022"), SendExit);
        }
        

	}
	/// <summary>
	/// Runs only from the confirmation callback; operation code 2 is sent with the guild's id.
	/// </summary>
	private void SendExit()
	{
		var guildProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
		guildProxy.SenReqGuildMemberOP(mdata.serverInfo.id, 2);
	}

	//日志
	void MSGGuildLog(GameObject go)
	{
        Game.GetAudioManager().PlayUIAudio(AudioConst.SOUND_DIALOG_OPEN);
		GuildProxy guildProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
		guildProxy.SendReqLeagueLogList();
	}

	//成员管理
	void MSGGuildMemberManage(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(AudioConst.SOUND_DIALOG_OPEN);
        memberManage.gameObject.SetActive(true);
        mainWnd.SetActive(false);

        var guildProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
        memberManage.InitWrap();
        // Uses permission key 1, as ServerGuildMemberList does, for the same
        // refreshGuildMember flag.
        if (guildProxy.lobbyGuildInfo.tleaderPermissionDic[1])
        {
            memberManage.refreshGuildMember(mMeminfo, mdata, true);
        }
        else
        {
            memberManage.refreshGuildMember(mMeminfo, mdata, false);
        }
    }
    /// <summary>
    /// The application list reply arrives later through ServerGuildApplyList, so InitWrap runs
    /// first and the view is shown before the data.
    /// </summary>
    void MSGNewMember(GameObject go)
    {//入会审批
        memberManage.InitWrap();
        GuildProxy guildProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
        guildProxy.SendReqGuildApplyList();
        memberManage.gameObject.SetActive(true);
        mainWnd.SetActive(false);
    }

	//公会设置
	void MSGGuildSetting(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(AudioConst.SOUND_DIALOG_OPEN);
		// Reuses the cached mdata without a new request, so the settings window shows the last
		// lobby reply.
		ServerGuildSetting(mdata);
	}

	void MSGGuildFlag(GameObject go)
	{
		Facade.Instance.SendNotification(NotificationList.USER_ERROR_CODE, Game.GetLanguageByKey("SystemLockCode1000003"));
	}

    //军团关卡
    void MSGGuildTollgate(GameObject go)
    {
        PlayerProxy proxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
        // Player level below guild base row 52 blocks the guild stage window; the error message
        // gets the required level and the stage name.
        if (proxy.level < int.Parse(DBStore.instance.getGuildBase(52).Value))
        {
            Facade.Instance.SendNotification(NotificationList.USER_ERROR_CODE, Game.GetLanguageByKey("SystemLockCode1000001", DBStore.instance.getGuildBase(52).Value, Game.GetLanguageByKey("GuildHallUI0032")));
            return;
        }
        Game.GetAudioManager().PlayUIAudio(AudioConst.SOUND_DIALOG_OPEN);
        Game.GetUIManager().OpenWnd(PlayerLegionCheckpointWnd.NAME, true, true, null, EUILayer.MaxLayer);
    }

    void MSGGuildBuild(GameObject go)
    {
        PlayerProxy proxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
        // Donation uses guild base row 51 as its level gate; once it passes, the donation view
        // replaces the main view and is filled from mdata.
        if (proxy.level < int.Parse(DBStore.instance.getGuildBase(51).Value))
        {

            Facade.Instance.SendNotification(NotificationList.USER_ERROR_CODE, Game.GetLanguageByKey("SystemLockCode1000001", DBStore.instance.getGuildBase(51).Value, Game.GetLanguageByKey("GuildHallUI0029")));
            return;
        }

        Game.GetAudioManager().PlayUIAudio(AudioConst.SOUND_DIALOG_OPEN);
        donateWnd.gameObject.SetActive(true);
        mainWnd.SetActive(false);

        var guildProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;

        donateWnd.SetDonateData(mdata.serverInfo.oposition, (int)mdata.serverInfo.level, (int)mdata.serverInfo.money);
    }

    void MSGGuildShop(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(AudioConst.SOUND_DIALOG_OPEN);
		Game.GetUIManager().OpenWnd(PlayerShopWnd.NAME, true,true,null,EUILayer.MaxLayer);
		MallProxy mProxy = Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
		if (mProxy != null)
		{
			// The shop window opens first; then the receive flag is cleared and the static type
			// sign is set to 4 before items are requested. The whole block is skipped when no mall
			// proxy is registered.
			mProxy.isRecvData = false;
			PlayerShopWnd.mTypeSign = 4;
			mProxy.SendShopDatasItems();
		}
    }
    //生杀
    void MSGJurisdiction(GameObject go)
    {
        var guildProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;

        // The permission flags are passed in the dictionary's enumeration order, not sorted by
        // key.
        List<bool> Values = new List<bool>(guildProxy.lobbyGuildInfo.tleaderPermissionDic.Values);
        jurisdictionWnd.SetJurisdictionData(Values);

        Debug.Log("权限设置");
    }

    void MSGBuyColonel(GameObject go)
    {
        var guildProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
        string cost = string.Empty;
        // Row 76 holds the price when the player is a tleader and row 77 otherwise; the raw string
        // is inserted into the localized confirmation text.
        if (guildProxy.lobbyGuildInfo.tleader)
        {
            cost = DBStore.instance.getGuildBase(76).Value;
        }
        else
        {
            cost = DBStore.instance.getGuildBase(77).Value;
        }

        var content = Game.GetLanguageByKey("GuildTips002", cost);
        ErrorCodeWnd.OpenSecondaryConfirmation( string.Format(content), SeverBuyColonel,true);
        Debug.Log("购买团长");
    }

    /// <summary>
    /// Sends operation code 3 with the player's own user id, then records the diamond spend,
    /// parsing the price again from the same row chosen by the tleader flag.
    /// </summary>
    private void SeverBuyColonel()
    {
        var playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        var guildProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;

        guildProxy.SenReqGuildMemberOP(playerProxy.playerBaseInfo.userID, 3);
        int cost = 0;
        if (guildProxy.lobbyGuildInfo.tleader)
        {
            cost = int.Parse(DBStore.instance.getGuildBase(76).Value);
        }
        else
        {
            cost = int.Parse(DBStore.instance.getGuildBase(77).Value);
        }
        playerProxy.SetDiamondUse(PlayerProxy.DiamondUse.ARMY_BUYCOLONEL, 1, cost);
    }
    /// <summary>
    /// Tints the button and its direct children with grey value v (0 gives black, 1 leaves colours
    /// unchanged); grandchildren are not visited.
    /// </summary>
    void SetUpBtnAlpha(float value, GameObject btn)
    {
        if (btn.GetComponent<UIWidget>() != null)
        {
            btn.GetComponent<UIWidget>().color = new Color(value, value, value, 1);
        }
        for (var i = 0; i < btn.transform.childCount; i++)
        {
            GameObject child = btn.transform.GetChild(i).gameObject;
            if (child.GetComponent<UIWidget>() != null)
            {
                child.GetComponent<UIWidget>().color = new Color(value, value, value, 1);

                if (child.GetComponent<UILabel>() != null)
                {
                    // Bright buttons get a white label with an orange outline, and dimmed buttons
                    // a white label with a grey outline, whatever tint the loop applied just
                    // before.
                    if (value >= 1)
                    {
                        child.GetComponent<UILabel>().effectStyle = UILabel.Effect.Outline;
                        child.GetComponent<UILabel>().color = new Color32(255, 248, 248, 255);
                        child.GetComponent<UILabel>().effectColor = new Color32(241, 139, 6, 255);
                    }
                    else
                    {
                        child.GetComponent<UILabel>().effectStyle = UILabel.Effect.Outline;
                        child.GetComponent<UILabel>().color = Color.white;
                        child.GetComponent<UILabel>().effectColor = new Color32(103, 103, 103, 255);
                    }
                }

            }
        }


    }

    public void ShowApplyPrompt(bool bl)
    {
        var hint = PublicFunction.GetComponentByLocalPath<UISprite>(memberApplyBtn, "hint");
        hint.gameObject.SetActive(bl);
    }

    public void ShowGuildTollgate(bool bl)
    {
        var hint = PublicFunction.GetComponentByLocalPath<UISprite>(guildTollgateBtn, "hint");
        hint.gameObject.SetActive(bl);
    }

    public void ShowStorage(bool bl)
    {
        var hint = PublicFunction.GetComponentByLocalPath<UISprite>(storageBtn, "hint");
        hint.gameObject.SetActive(bl);
    }

    public void ShowLeagueFight(bool bl)
    {
        var hint = PublicFunction.GetComponentByLocalPath<UISprite>(leagueFightBtn, "hint");
        hint.gameObject.SetActive(bl);
    }
	/// <summary>
	/// When lobby info is missing the hint is left as it was. Otherwise it follows bl only if
	/// permission key 6 is set and the guild level reaches the first value of barbarian base row
	/// 19, and is hidden in every other case.
	/// </summary>
	public void ShowInvade(bool bl)
	{
		var hint = PublicFunction.GetComponentByLocalPath<UISprite>(invadeBtn, "hint");
		 
		if (guildProxy1.lobbyGuildInfo != null)
		{
			if(guildProxy1.lobbyGuildInfo.tleaderPermissionDic[6] &&guildProxy1.lobbyGuildInfo.serverInfo.level>=DBStore.instance.getBarbarianBase(19).Value[0])
			hint.gameObject.SetActive(bl);
			else
				hint.gameObject.SetActive(false);
		}
	}
}
