/*
 * Drives the arena window. Start wires the three tab buttons, the buy-fights button and the
 * background close click, and hands itself to the match, zone and record panels. It then announces
 * any pending top-rank reward, parses the fight price table, and draws honour and the defence
 * line-up. Each tab requests its data from ArenaProxy at most once per window, and the server
 * replies come back through the public Handle* methods, which fill the panels from the proxy's
 * cached state. The zone tab depends on the match reply, which carries the player's own zone
 * number, and replays pass selfIsAttacker from SeeResult to HandleAckSeeResult.
 */
using UnityEngine;
using System.Collections.Generic;
using SanGuo.Protocol;
using SanGuo.DB;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;
using System;


public class ArenaWndComponent : MonoBehaviour 
{
	/// <summary>
	/// Six slot parents for the defence line-up, indexed 0 to 5 by ShowArenaDefend; each holds at
	/// most one icon child named IconPrefab(Clone).
	/// </summary>
	public List<Transform> embattleList;
	
	public GameObject   m_close;
	public ArenaMatch   m_arenaMatch;
	public ArenaZone    m_arenaZone;
	public ArenaRecord  m_arenaRecord;

	public ArenaSingleMatchMore m_arenaSingleMatchMore;

	public ArenaRankReward      m_arenaRankReward;

	public GameObject   m_tabMatchBg;
	public GameObject   m_tabZoneBg;
	public GameObject   m_tabRecordBg;

	public UILabel      m_zoneNameLab;
	public UILabel      m_shengwang;
	public UILabel      m_promotedValue;
	public GameObject   addTimesBtn;

	public GameObject   m_rightObj;


	public UISprite bg;
	/// <summary>
	/// Name of the current tab's GameObject, compared against TypeBtn_Match, TypeBtn_Zone and
	/// TypeBtn_Record; clickTab ignores a repeat click on the same tab.
	/// </summary>
	private string m_lastClickName = string.Empty;

	/// <summary>
	/// The Tips child of the record tab, shown when the match reply reports a nonzero byRankDown
	/// and hidden again once the record tab is opened.
	/// </summary>
	GameObject recordType;

	/// <summary>
	/// Once-per-window guards: each request flag is set before its request goes out, so returning
	/// to a tab never requests again; isMatchHaveData is set only when the match reply arrives and
	/// gates initZone.
	/// </summary>
	private bool isReqMatchData   = false;
	private bool isMatchHaveData  = false;
	private bool isZoneHaveData   = false;
	private bool isRecordHaveData = false;

	/// <summary>
	/// False until the first match-tab selection, which Start makes itself, so that selection plays
	/// no click sound.
	/// </summary>
	private bool isStart = false;

    /// <summary>
    /// Price of each extra fight purchase step, parsed from arena config 42 in Start.
    /// </summary>
    List<IDCount> priceList = new List<IDCount>();

	// The record tab's marker is found on creation: a match list answer can reach the window
	// before its Start.
	void Awake ()
	{
		recordType = PublicFunction.GetComponentByLocalPath<Transform>(m_tabRecordBg,"Tips").gameObject;
	}

	// Use this for initialization
	void Start ()
	{					
		// Tab listeners are added with += while the buy and background listeners below replace any
		// existing handler with =.
		UIEventListener.Get(m_tabMatchBg).onClick   += clickTab;
		UIEventListener.Get(m_tabZoneBg).onClick   += clickTab;
		UIEventListener.Get(m_tabRecordBg).onClick += clickTab;
		UIEventListener.Get(addTimesBtn).onClick    = OnClickAddTimes;
		// Clicking the background closes the arena window, unloads unused assets and lets the
		// guide system continue.
		UIEventListener.Get(bg.gameObject).onClick  = delegate(GameObject obj) 
        {
			Game.GetAudioManager().PlayUIAudio(700007, 0);
			Game.GetUIManager().CloseWnd(ArenaWnd.NAME, false);
			Resources.UnloadUnusedAssets();
			GuideProxy guideProxy = Facade.Instance.RetrieveProxy("GuideProxy") as GuideProxy;
			guideProxy.ReadyForGuide();
			((INotifier)Facade.Instance).SendNotification(GuideRequest.RESPONSE_GUIDE);
        };

		// The panels call back into this component, so the reference is set before the first tab
		// click below activates them.
		m_arenaMatch.PropArenaWndComponent  = this;
		m_arenaZone.PropArenaWndComponent   = this;
		m_arenaRecord.PropArenaWndComponent = this;

		// m_lastClickName is still empty here, so this always goes through and sends the
		// match-list request.
		this.clickTab(m_tabMatchBg);

		// The static flag is cleared before the dialog opens, so a reward is announced only once
		// even if the window is reopened.
		if(ArenaProxy.isHaveTopRankReward)
		{
			ArenaProxy arenaProxy = Facade.Instance.RetrieveProxy(ArenaProxy.NAME) as ArenaProxy;
			if(arenaProxy.TopRankRewardProp != null)
			{
				ArenaProxy.isHaveTopRankReward = false;

                string zoneName = Game.GetLanguageByKey(string.Format("ArenaName{0}", arenaProxy.TopRankRewardProp.zoneId));

                TipsConsumWnd.TipsConsumData data = new TipsConsumWnd.TipsConsumData();
                data.name = Game.GetLanguageByKey("ArenaTopReward0001");
                data.test = string.Format(Game.GetLanguageByKey("ArenaTopReward0002"), zoneName, arenaProxy.TopRankRewardProp.rank, arenaProxy.TopRankRewardProp.diamond);
                data.isShowConsum = true;

                List<IDCount> consumList = new List<IDCount>();
                IDCount itemIDCount = new IDCount();
                // The reward is shown as item id 1 with the diamond amount as its count.
                itemIDCount.id = 1;
                itemIDCount.count = arenaProxy.TopRankRewardProp.diamond;
                consumList.Add(itemIDCount);
                data.consum = consumList;
                // CloseWnd runs when this dialog is dismissed, chaining the promotion notice after
                // the rank notice.
                ErrorCodeWnd.OpenOneConsumConfirmation(data, CloseWnd);
			}
		}

        // Config 42 holds comma-separated id:count pairs; for example 1:10,1:20,1:50 gives three
        // entries with counts 10, 20 and 50. Pairs that do not split into exactly two parts are
        // skipped, and an unparsable number becomes 0.
        priceList.Clear();
        ArenaBase arb = DBStore.instance.getArenaBase(42);
        if(arb != null)
        {
            string[] teams = arb.Value.Split(new char[] { ',' });
            priceList.Clear();
            for (int i = 0; i < teams.Length; ++i)
            {
                string[] values = teams[i].Split(new char[] { ':' });
                if (values.Length == 2)
                {
                    IDCount data = new IDCount();
                    int id = 0;
                    int count = 0;
					int.TryParse(values[0], out id);
					int.TryParse(values[1], out count);
                    data.id = id;
                    data.count = count;
                    priceList.Add(data);
                }
            }
        }

		RefreshShengwang();
		ShowArenaDefend();
	}


	/// <summary>
	/// Shows a second dialog if a promotion diamond bonus is pending. The text depends on where
	/// zoneId sits against arena configs 38 and 24: above 38 and below 24 uses ArenaTopReward0004,
	/// above 38 and at least 24 uses ArenaTopReward0005, and otherwise no text is set.
	/// </summary>
	void CloseWnd()
	{
		ArenaProxy arenaProxy = Facade.Instance.RetrieveProxy(ArenaProxy.NAME) as ArenaProxy;
		if(arenaProxy.TopRankRewardProp.promotionDiamond > 0)
		{
			TipsConsumWnd.TipsConsumData data = new TipsConsumWnd.TipsConsumData();

			if(arenaProxy.TopRankRewardProp.zoneId > int.Parse(DBStore.instance.getArenaBase(38).Value))
			{
				if(arenaProxy.TopRankRewardProp.zoneId < int.Parse(DBStore.instance.getArenaBase(24).Value))

				{
					data.test = Game.GetLanguageByKey("ArenaTopReward0004",arenaProxy.TopRankRewardProp.promotionDiamond);
				}
				else
				{
					data.test = Game.GetLanguageByKey("ArenaTopReward0005",arenaProxy.TopRankRewardProp.promotionDiamond);
				}
			}
			data.name = Game.GetLanguageByKey("ArenaTopReward0003");
			data.isShowConsum = true;
			
			List<IDCount> consumList = new List<IDCount>();
			IDCount itemIDCount = new IDCount();
			itemIDCount.id = 1;
			itemIDCount.count = (int)arenaProxy.TopRankRewardProp.promotionDiamond;
			consumList.Add(itemIDCount);
			data.consum = consumList;
			ErrorCodeWnd.OpenOneConsumConfirmation(data, CloseArenaRank);
		}
	}

	void CloseArenaRank()
	{

	}

    public void ClickFristPK()
    {
        m_arenaMatch.ClickFristPK();
    }

    public void ClickSetDefenseForm()
    {
        if(m_arenaMatch != null)
        {
            m_arenaMatch.SetFormation();
		}
	}

	//标签页收起展开
	private void clickTab(GameObject go) 
	{
		// Switches tabs: highlights the clicked tab's arrow sprite and label colour, activates
		// only its panel, then loads that tab's data. Matching is by GameObject name, so the three
		// tab objects must keep those exact names.
		if(go.name.Equals(m_lastClickName))
		{
            return;
        }
		m_lastClickName = go.name;
		
        Color tabColor = new Color(0.44705883f, 0.23529412f, 0.16078432f);
		Color tabNormalColor = new Color(0.6431373f, 0.42745098f, 0.2901961f);
		
		//切换底部框和点击时分页显示
		m_tabMatchBg.GetComponentInChildren<UISprite>().spriteName = m_lastClickName.Equals("TypeBtn_Match") ? "SG2_UI_Btoppvp_jiantou" : "";
        m_tabMatchBg.GetComponentInChildren<UILabel>().color = m_lastClickName.Equals("TypeBtn_Match") ? tabColor : tabNormalColor;
        
		m_tabZoneBg.GetComponentInChildren<UISprite>().spriteName = m_lastClickName.Equals("TypeBtn_Zone") ? "SG2_UI_Btoppvp_jiantou" : "";
        m_tabZoneBg.GetComponentInChildren<UILabel>().color = m_lastClickName.Equals("TypeBtn_Zone") ? tabColor : tabNormalColor;
        
		m_tabRecordBg.GetComponentInChildren<UISprite>().spriteName = m_lastClickName.Equals("TypeBtn_Record") ? "SG2_UI_Btoppvp_jiantou" : "";
        m_tabRecordBg.GetComponentInChildren<UILabel>().color = m_lastClickName.Equals("TypeBtn_Record") ? tabColor : tabNormalColor;

		m_arenaMatch .gameObject.SetActive(m_lastClickName.Equals("TypeBtn_Match" ));
		m_arenaZone  .gameObject.SetActive (m_lastClickName.Equals("TypeBtn_Zone" ));
		m_arenaRecord.gameObject.SetActive(m_lastClickName.Equals("TypeBtn_Record"));


		// Only the match and record tabs show the right-hand panel; the zone tab hides it.
		if (go.name.Equals("TypeBtn_Match" ))
		{
			if(isStart)
			{
				Game.GetAudioManager().PlayUIAudio(1001);
			}
			isStart = true;

			m_rightObj.SetActive(true);
			reqMatchList();
		} 
		else if (go.name.Equals("TypeBtn_Zone" ))
		{
			Game.GetAudioManager().PlayUIAudio(1001);
			m_rightObj.SetActive(false);
			initZone();
		} 
		else if (go.name.Equals("TypeBtn_Record"))
		{
			Game.GetAudioManager().PlayUIAudio(1001);
			m_rightObj.SetActive(true);
			reqArenaResultList();

			// Opening the record tab counts as seeing the rank-drop marker, so it is hidden.
			recordType.SetActive(false);

		}
	}

	private void reqMatchList()
	{
		if(!isReqMatchData)
		{
			isReqMatchData = true;
			ArenaProxy arenaProxy = Facade.Instance.RetrieveProxy(ArenaProxy.NAME) as ArenaProxy;
			arenaProxy.SendReqMatchList();
		}
	}

	/// <summary>
	/// Called when the match-list reply arrives: fills the opponents, sets the rank-drop marker and
	/// remaining fights, and draws the zone badge from PropArenaBaseInfo.zone.
	/// </summary>
	public void HandleAckMatchList()
	{
		if(!isMatchHaveData)
		{
			isMatchHaveData = true;
		}
		m_arenaMatch.FillArenaApponents();
		ArenaProxy arenaProxy = Facade.Instance.RetrieveProxy(ArenaProxy.NAME) as ArenaProxy;

		if(arenaProxy.PropArenaBaseInfo.byRankDown != 0)
		{
			recordType.SetActive(true);
		}
		else
		{
			recordType.SetActive(false);
		}

		// [-] ends the previous NGUI colour and the hex tag colours the count that follows.
		m_promotedValue.text = string.Format(Game.GetLanguageByKey("NewArena00001"), "[-][5e2e09]" + arenaProxy.PropArenaBaseInfo.remainderCount);

		UISprite zoneBadge = m_zoneNameLab.GetComponentInChildren<UISprite>();
		if(zoneBadge == null) return;
		// Zone 13 gets its own badge with no number. Zones 9 to 12 use the gold badge numbered
		// from 1, so zone 9 shows 1 and zone 12 shows 4. Any other zone uses the silver badge with
		// the zone number itself.
		if(arenaProxy.PropArenaBaseInfo.zone == 13)
		{
			zoneBadge.spriteName = "Sanguo_UI_Bleitai_zuanshisaiqu";
			zoneBadge.width  = 114;
			zoneBadge.height = 102;	
			m_zoneNameLab.text = string.Empty;
		}
		else if(arenaProxy.PropArenaBaseInfo.zone > 8 && arenaProxy.PropArenaBaseInfo.zone < 13)
		{
			zoneBadge.spriteName = "Sanguo_UI_Bleitai_GOLD";
			zoneBadge.width  = 114;
			zoneBadge.height = 127;
			m_zoneNameLab.text = "[b]" + (arenaProxy.PropArenaBaseInfo.zone - 8);
		}
		else
		{
			zoneBadge.width  = 102;
			zoneBadge.height = 165;	
			zoneBadge.spriteName = "Sanguo_UI_Bleitai_silver";
			m_zoneNameLab.text = "[b]" + arenaProxy.PropArenaBaseInfo.zone;
		}
        
    }

	/// <summary>
	/// Highlights the player's zone only after the match reply has supplied it; if that reply is
	/// still pending, nothing happens and isZoneHaveData stays false, so the next zone-tab click
	/// tries again.
	/// </summary>
	private void initZone()
	{
		if(!isZoneHaveData && isMatchHaveData)
		{
			isZoneHaveData = true;
			ArenaProxy arenaProxy = Facade.Instance.RetrieveProxy(ArenaProxy.NAME) as ArenaProxy;
			m_arenaZone.DiscernSelfZone(arenaProxy.PropArenaBaseInfo.zone);
		}
	}
	
	/// <summary>
	/// Reply handler for a zone ranking request made from ArenaZone.
	/// </summary>
	public void HandleAckArenaRanks()
	{
		m_arenaZone.ShowRanking();
	}
	
	/// <summary>
	/// Sets the static PlayerShopWnd.mTypeSign to 3 and clears isRecvData before requesting shop
	/// items, then opens the shop window whether or not the proxy was found.
	/// </summary>
	public void OnClickShop()
	{
		Game.GetAudioManager().PlayUIAudio(700039);	
		MallProxy mallProxy = Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
		if(mallProxy != null)
		{
			mallProxy.isRecvData = false;
			PlayerShopWnd.mTypeSign = 3;
            mallProxy.SendShopDatasItems();
		}		

		Game.GetUIManager().OpenWnd(PlayerShopWnd.NAME, true, false, null, EUILayer.MaxLayer);
	}	

	private void reqArenaResultList()
	{
		if(!isRecordHaveData)
		{
			isRecordHaveData = true;
			ArenaProxy arenaProxy = Facade.Instance.RetrieveProxy(ArenaProxy.NAME) as ArenaProxy;
			arenaProxy.SendReqArenaResultList();
		}
	}
	
	public void HandleAckReports()
	{
		m_arenaRecord.InitResult();
	}

	/// <summary>
	/// Opens the player info window, then asks the chat proxy for that role's details by
	/// showInfo.roleId.
	/// </summary>
	public void OnClickSeeMore(NGTRoleFormInfo player)
	{
		Game.GetUIManager().OpenWnd(PlayerRPGWnd.NAME, true, false, null, EUILayer.MaxLayer);
		ChatProxy chatProxy = Facade.Instance.RetrieveProxy(ChatProxy.NAME) as ChatProxy;
		chatProxy.SendReqChatInfo(player.showInfo.roleId);
	}

	/// <summary>
	/// Plays the fight returned for a challenge, with the player always the attacker; nothing
	/// happens if the reply holds no reports. openFightModule is set to the arena module before
	/// EnterPVP.
	/// </summary>
	public void HandleAckClickPk()
	{
		ArenaProxy arenaProxy = Facade.Instance.RetrieveProxy(ArenaProxy.NAME) as ArenaProxy;
		BattleScene battleScene = Game.GetScenesManager().GetBattleScene();			
		if(arenaProxy.PropArenaBattleInfo.reports != null && arenaProxy.PropArenaBattleInfo.reports.Count > 0)
		{
			PVEProxy pveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;			
			pveProxy.openFightModule = SERVER_MODULE_ID.ID_MODULE_ARENA;
			battleScene.EnterPVP(arenaProxy.PropArenaBattleInfo.reports, true);
		}	
	}

	/// <summary>
	/// Starts a replay from the record list. It stores whether the local player was the attacker,
	/// by comparing the user ID with the attacker's role ID, then requests the full report;
	/// HandleAckSeeResult reads the flag when the report arrives.
	/// </summary>
	public void SeeResult(NGTArenaResult result)
	{
		PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		if(playerProxy.playerBaseInfo.userID == result.attacker.showInfo.roleId)
		{
			selfIsAttacker = true;
		}
		else
		{
			selfIsAttacker = false;
        }
		ArenaProxy arenaProxy = Facade.Instance.RetrieveProxy(ArenaProxy.NAME) as ArenaProxy;					
		arenaProxy.SendReqArenaSingleRecordReport(result.reportID);
	}
		
	/// <summary>
	/// Written by SeeResult and read by HandleAckSeeResult; a second SeeResult before the first
	/// reply overwrites it.
	/// </summary>
	private bool selfIsAttacker = true;
	
	public void HandleAckSeeResult()
	{
		ArenaProxy arenaProxy = Facade.Instance.RetrieveProxy(ArenaProxy.NAME) as ArenaProxy;
		BattleScene battleScene = Game.GetScenesManager().GetBattleScene();
		if(arenaProxy.ArenaSingleRecordReport.report != null && arenaProxy.ArenaSingleRecordReport.report.Count > 0)
		{
			PVEProxy pveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
			pveProxy.openFightModule = SERVER_MODULE_ID.ID_MODULE_ARENA;
			battleScene.EnterPVP(arenaProxy.ArenaSingleRecordReport.report, selfIsAttacker);
		}
	}

	/// <summary>
	/// Asks the player to confirm buying one more fight. The price step is payTimes, capped at the
	/// last entry: with counts 10, 20 and 50, payTimes 0 costs 10, 1 costs 20, and 2 or more costs
	/// 50. The currency name comes from the first entry's id only.
	/// </summary>
	void OnClickAddTimes(GameObject obj)
	{
		Game.GetAudioManager().PlayUIAudio(700039);   
		ArenaProxy proxy  = Facade.Instance.RetrieveProxy(ArenaProxy.NAME) as ArenaProxy;
        if (priceList.Count == 0)
        {
            return;
        }
        // Without price data or a matching currency row, the click does nothing beyond the sound.
        Coin c = DBStore.instance.getCoin(priceList[0].id); if (c == null) return;
        int payTimesCount = (int)proxy.PropArenaBaseInfo.payTimes;
		int price = 0;
		if(payTimesCount >= priceList.Count -1)
		{
			price = priceList[priceList.Count -1].count;
		}
		else
		{
			price = priceList[payTimesCount].count;
		}

		ErrorCodeWnd.OpenSecondaryConfirmation(string.Format(Game.GetLanguageByKey("Arena00000044"), price, Game.GetLanguageByKey(c.CoinName), 1), delegate() {
            Game.GetAudioManager().PlayUIAudio(700039);   
			// The purchase request is sent only if the player confirms.
			proxy.SendReqPayFighttimes();
        }, null, null);
        // This runs as soon as the dialog opens, independent of the player's answer.
        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        playerProxy.SetDiamondUse(PlayerProxy.DiamondUse.ARENA_BUY_COUNT, 1, price, (int)proxy.PropArenaBaseInfo.payTimes);
	}

	/// <summary>
	/// Honour is read from the player's base info, so call this again after it changes.
	/// </summary>
	public void RefreshShengwang()
	{
		PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;		
		m_shengwang.text = "[b]" + playerProxy.playerBaseInfo.honour;
    }

	/// <summary>
	/// Updates only the remaining-fight text, using the same format as HandleAckMatchList.
	/// </summary>
	public void RefreshPayTimes()
	{
		ArenaProxy proxy  = Facade.Instance.RetrieveProxy(ArenaProxy.NAME) as ArenaProxy;
		m_promotedValue.text = string.Format(Game.GetLanguageByKey("NewArena00001"), "[-][5e2e09]" + proxy.PropArenaBaseInfo.remainderCount);
	}

	/// <summary>
	/// Draws the saved arena defence from EmbattleProxy into six slots, with id1 to id6 mapping to
	/// embattleList 0 to 5. A zero id clears its slot; a nonzero id whose hero HeroProxy cannot
	/// find leaves that slot as it was.
	/// </summary>
	public void ShowArenaDefend()
	{
		EmbattleProxy proxy = Facade.Instance.RetrieveProxy(EmbattleProxy.NAME) as EmbattleProxy;		
		if(proxy != null && proxy.ArenaEmbattle != null)
		{
			Dictionary<uint, RecruitHero> tempDic = new Dictionary<uint, RecruitHero>();
			HeroProxy m_heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
			NGReqSaveCamp reqSaveCamp = proxy.ArenaEmbattle.heros; 
			if(reqSaveCamp.id1 != 0)
			{
				if(m_heroProxy.GetRecruitHero(reqSaveCamp.id1)!=null)
				{
					tempDic[0] = m_heroProxy.GetRecruitHero(reqSaveCamp.id1);
					SetEmbattlePosData(0, m_heroProxy.GetRecruitHero(reqSaveCamp.id1));
				}
			}
			else
			{
				SetEmbattlePosData(0, null);
			}
			if(reqSaveCamp.id2 != 0)
			{
				if(m_heroProxy.GetRecruitHero(reqSaveCamp.id2)!=null)
				{
					tempDic[1] = m_heroProxy.GetRecruitHero(reqSaveCamp.id2);
					SetEmbattlePosData(1, m_heroProxy.GetRecruitHero(reqSaveCamp.id2));
				}
			}
			else
			{
				SetEmbattlePosData(1, null);
			}
			if(reqSaveCamp.id3 != 0)
			{
				if(m_heroProxy.GetRecruitHero(reqSaveCamp.id3)!=null)
				{
					tempDic[2] = m_heroProxy.GetRecruitHero(reqSaveCamp.id3);
					SetEmbattlePosData(2, m_heroProxy.GetRecruitHero(reqSaveCamp.id3));
				}
			}
			else
			{
				SetEmbattlePosData(2, null);
			}
			if(reqSaveCamp.id4 != 0)
			{
				if(m_heroProxy.GetRecruitHero(reqSaveCamp.id4)!=null)
				{
					tempDic[3] = m_heroProxy.GetRecruitHero(reqSaveCamp.id4);
					SetEmbattlePosData(3, m_heroProxy.GetRecruitHero(reqSaveCamp.id4));
				}
			}
			else
			{
				SetEmbattlePosData(3, null);
			}
			if(reqSaveCamp.id5 != 0)
			{
				if(m_heroProxy.GetRecruitHero(reqSaveCamp.id5)!=null)
				{
					tempDic[4] = m_heroProxy.GetRecruitHero(reqSaveCamp.id5);
					SetEmbattlePosData(4, m_heroProxy.GetRecruitHero(reqSaveCamp.id5));
				}
			}
			else
			{
				SetEmbattlePosData(4, null);
			}
			if(reqSaveCamp.id6 != 0)
			{
				if(m_heroProxy.GetRecruitHero(reqSaveCamp.id6)!=null)
				{
					tempDic[5] = m_heroProxy.GetRecruitHero(reqSaveCamp.id6);
					SetEmbattlePosData(5, m_heroProxy.GetRecruitHero(reqSaveCamp.id6));
				}
			}
			else
			{
				SetEmbattlePosData(5, null);
			}
        }
	}

	/// <summary>
	/// Reuses an existing icon child in the slot by passing it to GetIconByKey, or creates one if
	/// the slot has none. A null hero destroys an existing icon and returns, and does nothing on an
	/// empty slot.
	/// </summary>
	private void SetEmbattlePosData(int slotIndex, RecruitHero info)
	{
		GameObject icon = null;
		Transform slot = embattleList[slotIndex];
		bool have = false;
		for(int i = 0; i < slot.childCount; i++)
		{
			GameObject go = slot.GetChild(i).gameObject;
			if(go.name == "IconPrefab(Clone)")
			{
				if(info == null)
				{
					GameObject.Destroy(go);
					return;
				}
				else
				{
					icon = Game.GetResourceManager().GetIconByKey(go, (int)info.Uid, IconType.HeroIcon, 20, IconSize.Fine);
				}
				have = true;
			}
		}
		if(have == false)
		{
			if(info == null) return;
			icon = Game.GetResourceManager().GetIconByKey(null, (int)info.Uid, IconType.HeroIcon, 20, IconSize.Fine);
		}

		if(icon!=null)
		{
			Transform child = icon.transform;
			// The icon is reparented under the slot, centred, scaled to 0.8, and filled with
			// level, frame, awakening, arms, skin and stars.
			child.parent = embattleList[slotIndex];
			child.transform.localPosition = Vector3.zero;
			child.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
			child.GetComponent<UIIconManager>().SetNewHeroLv((int)info.Level);
			child.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)info.EvolutionID);
			child.GetComponent<UIIconManager>().SetHeroAwake(info.HeroTalentData.AwakeLevel);
			child.GetComponent<UIIconManager>().SetArmsIcon((int)info.Uid, info.GetHeroArms.GetLevel);
			child.GetComponent<UIIconManager>().SetPlayerIcon((int)info.SkinID, CampProxy.mLastSelfRank);
			// Disabling the collider keeps the icon from taking clicks meant for the slot.
			child.GetComponent<BoxCollider>().enabled = false;
            child.GetComponent<UIIconManager>().SetStar((int)info.Star, false);
			// The fixed name is how the next call finds this icon to reuse or destroy.
			child.name = "IconPrefab(Clone)";
		}
	}
}
