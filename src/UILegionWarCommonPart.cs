/*
 * Drives the shared overlay of the guild war screens: event and revive countdowns, revive buttons,
 * the player's diamonds and stats, the city overview panel, and links to rules, rankings, history
 * and leaving. Start wires every collider under the object to DealClickUIButton, caches labels,
 * picks which screen hosts it (LegionSign) and starts a once-a-second tick. The tick and the
 * button handlers read LeagueFightProxy and PlayerProxy and write only to labels, buttons and the
 * two countdown fields. Leaving always goes through a loading fade whose callback does the scene
 * or window change.
 */
using UnityEngine;
using SanGuo.DB;
using SanGuo.Protocol;
using System;
using System.Collections.Generic;
using Object = UnityEngine.Object;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;

public class UILegionWarCommonPart : MonoBehaviour
{
	/// <summary>
	/// Read by the tick, the revive code and the click handler; it is fetched in Start, so these
	/// must not run before Start.
	/// </summary>
	private LeagueFightProxy proxy;
	private PlayerProxy      proxy1;
	private PlayerBaseInfo   info;
	/// <summary>
	/// Seconds left in the event; the tick counts it down to -1 and then stops touching the event
	/// labels.
	/// </summary>
	public  int              ActCountDownTime	    = 0;
	/// <summary>
	/// Seconds left before revive; -1 means no revive panel is shown (UserAlive sets this).
	/// </summary>
	public  int              ResurrectionCountDownTime	= 0;
	private UILabel          ActCountDownLabel;
	private UILabel          ActCountDownLabel1;
	private UILabel          ActCountDownLabel2;
	private UILabel          ActCountDownLabel3;
	private UILabel          ResurrectionCountDownLabel;
	private UILabel          BtnResurrectionLabel;
	private UILabel          mResurrectionLabel;
	private UILabel          Ranking1Label;
    private UILabel          Ranking2Label;
    private UISprite         mMyIcon;
    /// <summary>
    /// 3 when hosted in the city battle window, 1 in the guild war main window, 2 otherwise; it
    /// picks the title text, whether revive runs and what closing does.
    /// </summary>
    private int              LegionSign;
    public GameObject[] guildBattleItem;
    public GameObject guildBattlePESPar;
    public GameObject battlePESEff;
    public HRSceneChatWndComponent ChatWndComponent;

    /// <summary>
    /// Small corner pose of the overview panel; `move` is its open pose, and `size` and `alpha` are
    /// its closed scale and fade.
    /// </summary>
    private Vector3 org = new Vector3(150, -135, 0);
    private Vector3 move = new Vector3(280, -260, 0);
    private float size = 0.3f;
    private float alpha = 0.4f;
    private float pTime = 0.1f;
    private float mTime = 0.1f;
    private float aTime = 0.1f;

    void Start ()
	{
        // Includes inactive children, so buttons that are hidden now still get the handler; every
        // button is then told apart only by its GameObject name.
        BoxCollider[] mAllComponents = gameObject.GetComponentsInChildren<BoxCollider>(true);
        foreach (BoxCollider mBoxCollider in mAllComponents)
        {
            UIEventListener mEventListener = UIEventListener.Get(mBoxCollider.gameObject);
            mEventListener.onClick = DealClickUIButton;
        }

        proxy      = Facade.Instance.RetrieveProxy(LeagueFightProxy.NAME) as LeagueFightProxy;
		
		ActCountDownLabel					= PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "Top/Time");
		ActCountDownLabel1					= PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "TopLeft/Time1");
        // The layout may put this label on either side, so the right side is tried when the left
        // is absent.
        if (ActCountDownLabel1 == null)
        {
            ActCountDownLabel1 = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "TopRight/Time1");
        }
        // These two labels sit on sibling panels under the parent, not under this object.
        ActCountDownLabel2 = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject.transform.parent.gameObject, "offensivePar/Left/Time1");
        ActCountDownLabel3 = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject.transform.parent.gameObject, "guardPar/Left/Time1");
        ResurrectionCountDownLabel			= PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "Resurrection/ResurrectionLabel");
		BtnResurrectionLabel				= PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "Resurrection/BtnResurrection/Gold");
        mMyIcon                             = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "Resurrection/Icon");
        Ranking1Label						= PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "TopLeft/Ranking1Button/RankingLabel");
		Ranking2Label						= PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "TopLeft/Ranking2Button/RankingLabel");
		
        proxy1 = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        info   = proxy1.playerBaseInfo;
        InitIcon((int)proxy1.playerBaseInfo.playerPicID, mMyIcon.gameObject, CampProxy.mLastSelfRank);
		
		HRSceneLegionCityBattleWndComponent mWndComponent = null;
		mWndComponent = this.transform.parent.parent.GetComponent<HRSceneLegionCityBattleWndComponent>();
		// The grandparent is checked before the parent, so a city battle host wins over the main
		// war window.
		if (mWndComponent != null)
		{
            LegionSign = 3;
        }else{//军团争霸
            GuildWarMainWndComponent mainWndComponent = this.transform.parent.GetComponent<GuildWarMainWndComponent>();
            if (mainWndComponent != null)
            {
                LegionSign = 1;
            }else{//6个城战
                LegionSign = 2;
            }
        }
        GameObject battlePESButton = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "TopLeft/BattlePESButton").gameObject;
		
		ActCountDownTime		= (int)proxy.countDown;
		ResurrectionCountDownTime	= (int)proxy.reviveTime;
        InitResurrectionData(proxy.reviveString);
        // The first tick runs at once, so the labels are filled on the first frame rather than
        // after one second.
        InvokeRepeating("oneSecondRun", 0, 1.0f);
		RefreshGolds();
	}
	void Update ()
    {
		
	}
	
	private void oneSecondRun()
	{
		// Example: starting at 2, the ticks show 2s, then 1s, then at 0 the Time1 labels are
		// cleared and the top label takes its end text; the field then reaches -1 and this block
		// is skipped from then on.
		if( ActCountDownTime >= 0 )
		{
			if (LegionSign == 3)
			{
				ActCountDownLabel.text = Game.GetLanguageByKey("GuildBattleTitle00004");
			}else if (LegionSign == 2){
				ActCountDownLabel.text = Game.GetLanguageByKey("GuildBattleTitle00003");
			}else{
                // In the main war window (sign 1) the top label is blanked on every tick until the
                // count reaches 0.
                ActCountDownLabel.text = string.Format("");	
			}
			if ( ActCountDownTime > 0 )
			{
                if (ActCountDownLabel1 != null)
                {
                    ActCountDownLabel1.text = string.Format(Game.GetLanguageByKey("LingKai1015022"), PublicFunction.TransTimeSecondIntToString(ActCountDownTime));
                }
                if (ActCountDownLabel2 != null)
                {
                    ActCountDownLabel2.text = string.Format(Game.GetLanguageByKey("LingKai1015022"), PublicFunction.TransTimeSecondIntToString(ActCountDownTime));
                }
                if (ActCountDownLabel3 != null)
                {
                    ActCountDownLabel3.text = string.Format(Game.GetLanguageByKey("LingKai1015022"), PublicFunction.TransTimeSecondIntToString(ActCountDownTime));
                }
                
			}else{
                if (ActCountDownLabel1 != null)
                {
                	ActCountDownLabel1.text = null;
                }
                if (ActCountDownLabel2 != null)
                {
                    ActCountDownLabel2.text = null;
                }
                if (ActCountDownLabel3 != null)
                {
                    ActCountDownLabel3.text = null;
                }
            }
			if( ActCountDownTime == 0 )
			{
				ActCountDownLabel.text = Game.GetLanguageByKey("GuildBattleTitle00002");
			}
			ActCountDownTime--;		
		}
		// The main war window has no revive panel, so sign 1 never shows it.
		if (LegionSign != 1 && ResurrectionCountDownTime >= 0)
		{
			ResurrectionCountDownLabel.transform.parent.gameObject.SetActive(true);
			// The diamond revive button shows only while the revive price is zero or below.
			if (proxy.userDead.dwBuyAliveNum <= 0)
			{
				PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Resurrection/BtnResurrection1").gameObject.SetActive(true);
			}else{
				PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Resurrection/BtnResurrection1").gameObject.SetActive(false);
			}
			ResurrectionCountDownLabel.text = string.Format("[b]{0}",ResurrectionCountDownTime);
			// At 0 the panel hides; the decrement below then makes the count -1, which stops
			// further updates.
			if( ResurrectionCountDownTime == 0 )
			{
				ResurrectionCountDownLabel.text = string.Format("");
				ResurrectionCountDownLabel.transform.parent.gameObject.SetActive(false);
			}
			ResurrectionCountDownTime--;
		}
	}
	
	/// <summary>
	/// Public so diamond changes can be pushed to the label; it does nothing without player info or
	/// the label.
	/// </summary>
	public void RefreshGolds()
	{
		if( info != null )
        if (PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "TopRight/Gold2/Label")!=null)
        PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "TopRight/Gold2/Label").text = string.Format("[b]{0}",info.diamond.ToString());
    }

    public void RefreshSelfInfo()
    {
        
    }
    /// <summary>
    /// Fills the player card: avatar, level, name and power, the fatigue button when the debuff is
    /// above zero, and an HP bar.
    /// </summary>
    public void InitSelfData()
    {
        GameObject npcObj = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "TopLeft/NPC").gameObject;
        npcObj.SetActive(true);

        UISprite npcIconObj = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "TopLeft/NPC/Icon");
        UILabel level = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "TopLeft/NPC/Level");
        UILabel name = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "TopLeft/NPC/Name");
        UILabel powerText = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "TopLeft/NPC/Text");

        UISprite spr = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "TopLeft/NPC/Spr");

        GameObject fatigue = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "TopLeft/NPC/BtnFatigue").gameObject;
        if(fatigue != null) { fatigue.gameObject.SetActive(proxy.PropDebuff > 0); }
        // 设置头像
        SetPic(npcIconObj.gameObject, (int)info.playerPicID, 10);

        level.text = string.Format( "[b]{0}", info.level);
        name.text = string.Format("[b]{0}", info.name);
        powerText.text = string.Format("[b]{0}", info.battlePower);
        if (proxy.heroCurrentHp <= 0)
        {
            spr.enabled = false;
        } 
        else
        {
            spr.enabled = true;
            // The bar is 150 wide at full HP; for example 400 of 800 HP gives a width of 75,
            // height 14.
            spr.SetDimensions((int)(150f * proxy.heroCurrentHp / proxy.heroHpMax), 14);
        }
    }

    /// <summary>
    /// Reuses a child named "BtnIcon" if there is one, otherwise has the resource manager build an
    /// icon, then parents, scales and renames it so the next call finds it again.
    /// </summary>
    private GameObject SetPic(GameObject objs,int id, int ph)
    {
        bool found = false;
        GameObject tmpIconObj = null;
        foreach (Transform child in objs.transform)
        {
            GameObject childObj = child.gameObject;
            if (childObj.name == "BtnIcon")
            {
                tmpIconObj = Game.GetResourceManager().GetIconByKey(childObj, id, IconType.HeroIcon, ph, IconSize.Thick);
                found = true;
            }
        }
        if (!found)
        {
            tmpIconObj = Game.GetResourceManager().GetIconByKey(tmpIconObj, id, IconType.HeroIcon, ph, IconSize.Thick);
        }
        tmpIconObj.transform.parent = objs.transform;
        tmpIconObj.transform.localPosition = new Vector3(0, 0, 0);
        tmpIconObj.transform.localScale = new Vector3(.8f, .8f, .8f);
        tmpIconObj.name = "BtnIcon";
        // The icon takes no clicks, so the avatar does not act as a button.
        tmpIconObj.GetComponent<BoxCollider>().enabled = false;        
        tmpIconObj.GetComponent<UIIconManager>().SetPlayerIcon(id, CampProxy.mLastSelfRank);
        
        
        return tmpIconObj;
    }

	/// <summary>
	/// Reloads both countdowns and the revive panel from the proxy; the revive buttons call it
	/// before sending a request, so the shown values follow the proxy.
	/// </summary>
	public void InitDataMainScene()
	{
		ActCountDownTime		= (int)proxy.countDown;
		ResurrectionCountDownTime	= (int)proxy.reviveTime;
		
		InitResurrectionData(proxy.reviveString);
	}
	
	/// <summary>
	/// Shows the item revive button with the count of the item whose id is stored in the guild base
	/// table under key 106; `str` is the revive message.
	/// </summary>
	public void InitResurrectionData(string str)
	{
		int id = 0;
		// If the value does not parse, id stays 0.
		int.TryParse(SanGuo.DB.DBStore.instance.GuildBaseDic()[106].Value, out id);
		uint itemCount = 0;
		PlayerBagProxy packProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
		foreach(PlayerBagProxy.PackItem items in packProxy.packItems.Values)
		{
			if(items.serverInfo.tid == id)
			{
				itemCount = items.serverInfo.count;
			}
		}
		// A hero fragment with the same id overrides the bag count.
		foreach (PlayerBagProxy.HeroPackItem items in packProxy.heroFragmentItems.Values)
		{
			if(items.serverInfo.tid == id)
			{
				itemCount = items.serverInfo.count;
				break;
			}
		}
		if(itemCount >0)
		{
			if ( PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Resurrection/BtnResurrection2") != null)
			{
				PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Resurrection/BtnResurrection2").gameObject.SetActive(true);
				PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "Resurrection/BtnResurrection2/Label").text = string.Format( Game.GetLanguageByKey("LingKai1015062"), itemCount);
			}
		}else{
			if ( PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Resurrection/BtnResurrection2") != null)
			{
				PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Resurrection/BtnResurrection2").gameObject.SetActive(false);
			}
		}
		if (BtnResurrectionLabel != null)
		{
			// The diamond button shows the revive price from the proxy.
			BtnResurrectionLabel.text = string.Format("[b]{0}", proxy.userDead.dwBuyAliveNum);
		}
		PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "Resurrection/BtnResurrection/Label").text = Game.GetLanguageByKey("TrialUI00000019");
		PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Resurrection/BtnResurrection/Gold").gameObject.SetActive(true);
		PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Resurrection/BtnResurrection/Icon").gameObject.SetActive(true);
		mResurrectionLabel = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "Resurrection/Label");
        if (mResurrectionLabel != null)
        {
            mResurrectionLabel.text = string.Format("[b]{0}", str);
        }
	}

	/// <summary>
	/// Like SetPic but at full scale, with the smaller icon size and frame 25, and the rank from
	/// `tld`; it is used for the revive panel avatar.
	/// </summary>
	private GameObject InitIcon(int idd, GameObject mIcon, int tld)
    {
        
        bool found = false;
        GameObject tmpIconObj = null;
        foreach (Transform child in mIcon.transform){
	        GameObject childObj = child.gameObject;
	        if (childObj.name == "BtnIcon") {
	            tmpIconObj = Game.GetResourceManager().GetIconByKey (childObj, idd, IconType.HeroIcon, 25, IconSize.Fine);
	            found = true;
	        }
        }
        if (!found) {
            tmpIconObj = Game.GetResourceManager().GetIconByKey (tmpIconObj, idd, IconType.HeroIcon, 25, IconSize.Fine);
	    }
        tmpIconObj.GetComponent<BoxCollider> ().enabled = false;
        tmpIconObj.transform.parent = mIcon.transform;
        tmpIconObj.transform.localPosition = new Vector3 (0, 0, 0);
	    tmpIconObj.transform.localScale = new Vector3 (1, 1, 1);
        tmpIconObj.name = "BtnIcon";
        tmpIconObj.SetActive (true);
        tmpIconObj.GetComponent<UIIconManager> ().SetPlayerIcon (idd, tld);
        
        return tmpIconObj.gameObject;
    }
	public void DealClickUIButton(GameObject clickBtn)
	{
        if (clickBtn.name.Equals("CloseBtn"))
        {
            Game.GetAudioManager().PlayUIAudio(700007, 0.0f);

            // Outside the main war window, leaving goes straight out only when bySelfState is 1;
            // any other state asks for confirmation first, and SendClose runs only if the player
            // confirms.
            if (LegionSign != 1)
            {
                if (proxy.innerCityInfo.bySelfState == 1)
                {
                    SendClose();
                }
                else
                {
                    ErrorCodeWnd.OpenSecondaryConfirmation(string.Format(Game.GetLanguageByKey("GuildBattleDes00001")), SendClose);
                }
            }
            else
            {
                // In the main war window, closing starts the fade directly; FadeInSceneLoadingEnd
                // runs when the fade ends.
                Facade.Instance.SendNotification(1245186, new TopLoadingWnd.SceneLoadingFadeInEnd(FadeInSceneLoadingEnd));
            }
        }
        else if (clickBtn.name.Equals("Chat Button"))
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0.0f);
            ChatWndComponent.OpenChat();
        }
        else if (clickBtn.name.Equals("Ranking1Button"))
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0.0f);
        }
        else if (clickBtn.name.Equals("Ranking2Button"))
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0.0f);
        }
        else if (clickBtn.name.Equals("BtnResurrection"))
        {
            Game.GetAudioManager().PlayUIAudio(700039, 0.0f);
            SendResurrection();
        }
        else if (clickBtn.name.Equals("BtnResurrection2"))
        {
            Game.GetAudioManager().PlayUIAudio(700039, 0.0f);
            InitDataMainScene();
            LeagueFightProxy.SendReqBuyAlive((byte)proxy.byCityId, (byte)1);
        }
        else if (clickBtn.name.Equals("BtnResurrection1"))
        {
            Game.GetAudioManager().PlayUIAudio(700039, 0.0f);
            // The diamond check runs against the current revive price; the request is sent only
            // when it passes.
            if (ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND, (int)proxy.userDead.dwBuyAliveNum, false))
            {
                InitDataMainScene();
                LeagueFightProxy.SendReqBuyAlive((byte)proxy.byCityId, (byte)0);
            }
        }
        else if (clickBtn.name.Equals("RuleButton"))
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0.0f);
            Game.GetUIManager().OpenWnd(CampInstructionWnd.NAME, true, true, CampSys.GuildWar);
        }
        else if (clickBtn.name.Equals("RefleshButton"))
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0.0f);
            // The history request is sent before its window opens, so the reply can fill the
            // window.
            LeagueFightProxy.SendReqFightHistory();
            Game.GetUIManager().OpenWnd(GuildWarRecordWnd.NAME , true, true);
        }
        else if (clickBtn.name.Equals("RankingButton"))
        {

            Game.GetAudioManager().PlayUIAudio(1001, 0.0f);

            LeagueFightProxy.SendReqLeagueFightRank(2, 0);
            Game.GetUIManager().OpenWnd(GuildWarRankWnd.NAME, true, true, LeagueFightProxy.LeagueFightType.personageAll);
        }
        else if (clickBtn.name.Equals("BtnFatigue"))
        {
            Transform infoTemp = PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.gameObject, "FatigueTips");
            if (infoTemp != null)
            {
                if (proxy.PropDebuff > 0)
                {
                    // The debuff is shown as a percentage; for example 0.15 becomes 15.
                    PublicFunction.GetComponentByLocalPath<UILabel>(infoTemp.gameObject, "Label").text = string.Format(Game.GetLanguageByKey("GuildBattle01002"), (int)(proxy.PropDebuff * 100));
                }

                // The same button both opens and closes the tip.
                infoTemp.gameObject.SetActive(!infoTemp.gameObject.activeSelf);
            }
        }
        else if (clickBtn.name.Equals("BtnCloseFatigue"))
        {
            clickBtn.transform.parent.gameObject.SetActive(false);
        }
        else if (clickBtn.name.Equals("BattlePESButton"))
        {
            guildBattlePESPar.SetActive(true);
            LeagueFightProxy.SendReqSelfInfo();

            TweenAlpha ta = battlePESEff.GetComponent<TweenAlpha>();
            TweenPosition tp = battlePESEff.GetComponent<TweenPosition>();
            TweenScale ts = battlePESEff.GetComponent<TweenScale>();
            // The tweens are reset first so a second click while the panel is open plays from the
            // start again.
            ta.ResetToBeginning();
            tp.ResetToBeginning();
            ts.ResetToBeginning();

            // Opening grows the panel from 0.3 scale, 0.4 alpha at `org` to full size at `move` in
            // 0.1 s.
            ta.to = 1;
            ta.from = alpha;
            ta.duration = aTime;
            ta.PlayForward();

            tp.to = move;
            tp.from = org;
            tp.duration = pTime;
            tp.PlayForward();

            ts.to = Vector3.one;
            ts.from = Vector3.one * size;
            ts.duration = mTime;
            ts.PlayForward();

            LeagueFightProxy proxy = Facade.Instance.RetrieveProxy(LeagueFightProxy.NAME) as LeagueFightProxy;
            // Cities come from the proxy's current self info; the SendReqSelfInfo reply arrives
            // later, so this draws what the proxy already holds.
            ShowGuildBattlePES(proxy.selfInfo.wCity);
        }
        else if (clickBtn.name.Equals("BattlePESClose"))
        {
            TweenAlpha ta = battlePESEff.GetComponent<TweenAlpha>();
            TweenPosition tp = battlePESEff.GetComponent<TweenPosition>();
            TweenScale ts = battlePESEff.GetComponent<TweenScale>();
            ta.ResetToBeginning();
            tp.ResetToBeginning();
            ts.ResetToBeginning();

            // Closing plays the opening tween in reverse.
            ta.to = alpha;
            ta.from = 1;
            ta.duration = aTime;
            ta.PlayForward();

            tp.to = org;
            tp.from = move;
            tp.duration = pTime;
            tp.PlayForward();

            ts.to = Vector3.one * size;
            ts.from = Vector3.one;
            ts.duration = mTime;
            ts.PlayForward();

            // The panel is hidden only after the position tween's duration, so the shrink can be
            // seen before it disappears.
            Invoke("ClosePES", pTime);
        }
    }

    private void ClosePES()
    {
        guildBattlePESPar.SetActive(false);
    }


    public void OpenRefleshButton()
    {
        // Sets LegionWarScene.mBol before the scene is entered.
        LegionWarScene.mBol = 1;
        LegionWarScene mLegionWarScene = Game.GetScenesManager().GetLegionWarScene();
        mLegionWarScene.EnterScene(LegionWarScene.NAME);
    }
    
    /// <summary>
    /// Diamond revive: checks the balance, records the spend against the revive use, then resyncs
    /// and sends the request.
    /// </summary>
    private void SendResurrection()
    {
        if (ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND, (int)proxy.userDead.dwBuyAliveNum, false))
        {
            PlayerProxy player = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            player.SetDiamondUse(PlayerProxy.DiamondUse.ARMY_FUHUO, 1, (int)proxy.userDead.dwBuyAliveNum, 0);

            InitDataMainScene();
            LeagueFightProxy.SendReqBuyAlive((byte)proxy.byCityId, (byte)0);
        }
    }

    /// <summary>
    /// Called when the player is revived; setting -1 stops the tick from showing the panel again.
    /// </summary>
    public void UserAlive()
    {
        ResurrectionCountDownTime = -1;
        ResurrectionCountDownLabel.text = string.Format("");
        ResurrectionCountDownLabel.transform.parent.gameObject.SetActive(false);
    }
    
    private void SendClose()
    {
        Facade.Instance.SendNotification(1245186, new TopLoadingWnd.SceneLoadingFadeInEnd(FadeInSceneLoadingEnd));
    }
	
	
    /// <summary>
    /// Runs after the loading fade. Sign 1 returns to the main scene and opens the guild lobby if
    /// the player is in a guild (leagueID not 0), otherwise the guild list, and requests that list.
    /// Signs 2 and 3 leave the city, close their own window and ask for fresh self info.
    /// </summary>
    private void FadeInSceneLoadingEnd()
    {
        if (LegionSign == 1)
        {
            PlayerProxy mPlayerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            Game.GetUIManager().CloseWnd(GuildWarMainWnd.NAME, false);
            Game.GetScenesManager().ChangeScene(MainScene.NAME);
            Game.GetUIManager().OpenWnd(MainSceneWnd.NAME, false, false);
            GuildProxy guidproxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
            if (mPlayerProxy.playerBaseInfo.leagueID != 0)
            {
                Game.GetUIManager().OpenWnd(GuildPreLobbyWnd.NAME, true, true);
            }
            else
            {
                Game.GetUIManager().OpenWnd(GuildPreWnd.NAME, true, false);

                guidproxy.SendReqProGuildList();
            }
        }
        else if (LegionSign == 3)
        {
            LeagueFightProxy.SendReqLeaveCity();
            Game.GetUIManager().CloseWnd(PlayerLegionCityBattleWnd.NAME, false);
            LeagueFightProxy.SendReqSelfInfo();
        }
        else if (LegionSign == 2)
        {
            LeagueFightProxy.SendReqLeaveCity();
            Game.GetUIManager().CloseWnd(LeagueCityWnd.NAME, false);
            LeagueFightProxy.SendReqSelfInfo();
        }
    }

    /// <summary>
    /// Entry i fills guildBattleItem[i], so the list must not be longer than the array; items past
    /// the list keep their last state.
    /// </summary>
    void ShowGuildBattlePES(List<STCityInfo> infoList)
    {
        for (int i = 0; i < infoList.Count; i++)
        {
            ShowGuilBattleItem(i, infoList[i]);
        }
    }

    void ShowGuilBattleItem(int index, STCityInfo info)
    {
        // A city id of 0 marks an empty slot and hides its item.
        if (info.byCityId != 0)
        {
            guildBattleItem[index].SetActive(true);

            UISprite icon = PublicFunction.GetComponentByLocalPath<UISprite>(guildBattleItem[index], "Icon");
            GuildBattleCity gbcl = DBStore.instance.getGuildBattleCity(info.byCityId);

            // Only city types 1 to 3 get a map sprite; any other type keeps the sprite already on
            // the icon.
            if (gbcl.CityType == 3)
            {
                icon.spriteName = "SG_UI_BARMY_map1";
            }
            else if (gbcl.CityType == 2)
            {
                icon.spriteName = "SG_UI_BARMY_map2";
            }
            else if (gbcl.CityType == 1)
            {
                icon.spriteName = "SG_UI_BARMY_map3";
            }

            UILabel name = PublicFunction.GetComponentByLocalPath<UILabel>(guildBattleItem[index], "Name");
            name.text = Game.GetLanguageByKey(gbcl.CityNameLangId);

            UILabel type = PublicFunction.GetComponentByLocalPath<UILabel>(guildBattleItem[index], "Type");
            // Step 1 is drawn orange-red and every other step green; the text comes from the main
            // war window's helper.
            if (info.byCityStep == 1)
            {
                type.color = new Color32(254, 105, 46, 255);
            }else{
                type.color = new Color32(181, 239, 98, 255);
            }
            type.text = GuildWarMainWndComponent.embattleTypeLabel(info.byCityStep);

            UILabel userCountLabel = PublicFunction.GetComponentByLocalPath<UILabel>(guildBattleItem[index], "Num");
            userCountLabel.text = string.Format("[b]{0}", info.dwUserNum);

            UILabel hp = PublicFunction.GetComponentByLocalPath<UILabel>(guildBattleItem[index], "HP");
            // Gate HP as a percentage of its maximum, for example 300 of 1200 shows 25%; a maximum
            // of 0 falls back to the current HP times 100.
            if (info.dwGateMaxHp != 0)
            {
                hp.text = string.Format("[b]{0}%", (info.dwGateCurrenHp * 100) / info.dwGateMaxHp);
            }else{
                hp.text = string.Format("[b]{0}%", (info.dwGateCurrenHp * 100));
            }
            
        }else{
            guildBattleItem[index].SetActive(false);
        }
    }

    
    
}
