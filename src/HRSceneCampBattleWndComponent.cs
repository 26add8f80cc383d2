/*
 * Drives the camp battle window: it sends the opening requests to the camp proxy, fills the
 * player's panel, the opponent's panel, the fight record and the role and camp rankings from proxy
 * data, and turns button clicks into matchmaking, fight, formation, ranking and help actions.
 * Start wires every collider to one click dispatcher, fires the first requests and shows any
 * pending streak rewards once. The Init methods are public and read whatever the proxy holds when
 * they are called. InitData should run before the ranking methods because they read the player
 * snapshot it stores in the shared info field. Hero and player icons are reused through a child
 * named BtnIcon under each slot.
 */
using UnityEngine;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;
using System.Collections.Generic;
using System;

public class HRSceneCampBattleWndComponent : MonoBehaviour
{
	/// <summary>
	/// Ranking panel; it starts hidden and the ranking methods do nothing while it is inactive.
	/// </summary>
	protected GameObject Rank;
	/// <summary>
	/// Recycling list for ranking rows; its item index maps straight into Rolelist.
	/// </summary>
	private PUIWrapContent wrap;
	private VIPProxy proxyvip;
	private PlayerProxy proxy1;
	private CampProxy proxy;
	/// <summary>
	/// Backing data for the wrap rows, replaced on each InitRoleRankData call.
	/// </summary>
	private List<NGRoleScore> Rolelist = new List<NGRoleScore>();
	private GameObject mFBI1;
	/// <summary>
	/// Player snapshot used by the ranking and cost code; it stays an empty default object until
	/// InitData copies the proxy's data into it.
	/// </summary>
	private PlayerBaseInfo info = new PlayerBaseInfo();
	public bool DebugSign = true;
	
	void  Start ()
	{
		// Passing true includes inactive objects, so buttons under the hidden Rank and FBI1 panels
		// get the handler too.
		BoxCollider[] btnList = gameObject.GetComponentsInChildren<BoxCollider>(true);//包括隐藏的按钮
		foreach (BoxCollider variable in btnList) {
			UIEventListener.Get (variable.gameObject).onClick = DealClickUIButton;
		}
		Rank = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Rank").gameObject;
		PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "SpriteBG1/Text").text = string.Format (Game.GetLanguageByKey ("CampWar00000023"), "\n");
		PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "SpriteBG2/Text").text = string.Format (Game.GetLanguageByKey ("CampWar00000022"), "\n");
		wrap = PublicFunction.GetComponentByLocalPath<PUIWrapContent> (gameObject, "Rank/PanelShow/Items");
		Rank.SetActive (false);
		mFBI1 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "FBI1").gameObject;
		mFBI1.SetActive(false);
		proxyvip = Facade.Instance.RetrieveProxy (VIPProxy.NAME) as VIPProxy;
		proxy1 = Facade.Instance.RetrieveProxy (PlayerProxy.NAME) as PlayerProxy;

		proxy = Facade.Instance.RetrieveProxy (CampProxy.NAME) as CampProxy;
		// These requests are sent each time the window starts; Start sends SendFightSelect with
		// false, while the Btn2 click sends true.
		proxy.SendFightSelf ();
		proxy.SendFightRecord ();
		proxy.SendFightSelect (false);
		proxy.SendActRoleRank(5);
		proxy.SendActCampRank(5);
		
		// Each streak record becomes one reward item, with type 0 shown as a gem and any other
		// type as a hero item, all with the same item id.
		if(proxy.mStreakRecord != null)
		{
			if(proxy.mStreakRecord.records.Count > 0)
			{
				RecyclingProxy recyclingProxy = Facade.Instance.RetrieveProxy(RecyclingProxy.NAME) as RecyclingProxy;
				// The list is cleared so only this window's streak rewards appear in the tip
				// window.
				recyclingProxy.mRecyclingGoodsList.Clear();
				for(int i= 0 ; i < proxy.mStreakRecord.records.Count ; i++)
				{
					HeroBaseInfo.RecycleItem ri = new HeroBaseInfo.RecycleItem();
					if(proxy.mStreakRecord.records[i].type == 0)
					{
						ri.type = HeroBaseInfo.RecycleItemType.Gem;
					}
					else
					{
						ri.type = HeroBaseInfo.RecycleItemType.HeroItem;
					}
					ri.tid = 40000091;
					ri.count = (int)proxy.mStreakRecord.records[i].reward;
					recyclingProxy.mRecyclingGoodsList.Add(ri);
				}
				
				Game.GetUIManager().OpenWnd( PlayerRecyclingTIPWnd1.NAME , true);
			}
			// Cleared even when there were no records, so the rewards show at most once per
			// received record set.
			proxy.mStreakRecord = null;
		}
	}
	void Update()
	{
	}
	
	#region InitActRankData
	public void InitActRankData()
	{
		if(!Rank.activeSelf)
		{
			return;
		}
		
		// Camp names and scores are built as two parallel newline-separated columns, each starting
		// with the bold tag.
		List<NGCampScore> Camplist = proxy.mActRankDataList(5);
		
		UILabel Campname = PublicFunction.GetComponentByLocalPath<UILabel> (gameObject, "Rank/CampRanking/CampRank/SpriteBG3/Text2");
		UILabel Campscore = PublicFunction.GetComponentByLocalPath<UILabel> (gameObject, "Rank/CampRanking/CampRank/SpriteBG3/Text3");
		UILabel CampWinper = PublicFunction.GetComponentByLocalPath<UILabel> (gameObject, "Rank/CampRanking/CampRank/SpriteBG3/Text4");
		Campname.text = string.Format("[b]");
		Campscore.text = string.Format("[b]");
		for(int i=0;i<Camplist.Count;i++)
		{
			Campname.text = string.Format("{0}{1}{2}",Campname.text,proxy.GetRoleCampName(Camplist[i].campId),"\n");
			Campscore.text = string.Format("{0}{1}{2}",Campscore.text,Camplist[i].score,"\n");
			
		}

		string campRankRewards = DBStore.instance.getCampBase (22).Value;
		// The reward column needs at least four comma-separated values in config entry 22; with
		// fewer, the indexing below throws.
		var campRankRewardStrs = campRankRewards.Split (',');
		CampWinper.text = string.Format ("[b]{0}\n{1}\n{2}\n{3}",campRankRewardStrs[0], campRankRewardStrs[1], campRankRewardStrs[2], campRankRewardStrs[3]);
		
	}
	#endregion
	#region initroletank
	public void InitRoleRankData()
	{
		// The list is stored before the active check, so rows that InitItemData draws later use
		// the newest ranking even while the panel is hidden.
		Rolelist = proxy.mRoleRankDataList(5);
		wrap = PublicFunction.GetComponentByLocalPath<PUIWrapContent> (gameObject, "Rank/PanelShow/Items");
		Rank = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Rank").gameObject;
		proxy1 = Facade.Instance.RetrieveProxy (PlayerProxy.NAME) as PlayerProxy;
		proxy = Facade.Instance.RetrieveProxy (CampProxy.NAME) as CampProxy;
		if (!Rank.activeSelf)
		{
			return;
		}
		wrap.maxNum = Rolelist.Count;
		wrap.first = 0;
		wrap.updateItemCallback = InitItemData;
		wrap.clickCallback = DealClickUIButton;
		wrap.Reset ();
		// With five rows or fewer the scroll view is turned off.
		if(wrap.maxNum <= 5)
		{
			wrap.transform.parent.GetComponent<UIScrollView>().enabled = false;
		}else{
			wrap.transform.parent.GetComponent<UIScrollView>().enabled = true;
		}
		
		UILabel myLabel1 = PublicFunction.GetComponentByLocalPath<UILabel>(Rank.gameObject, "myLabel1");
		UILabel myLabel2 = PublicFunction.GetComponentByLocalPath<UILabel>(Rank.gameObject, "myLabel2");
		UILabel myLabel3 = PublicFunction.GetComponentByLocalPath<UILabel>(Rank.gameObject, "myLabel3");
		UILabel myLabel4 = PublicFunction.GetComponentByLocalPath<UILabel>(Rank.gameObject, "myLabel4");
		myLabel1.text = string.Format(Game.GetLanguageByKey("CampWar00000009"));
		myLabel2.text = string.Format("[b]{0}", info.name);
		
		List<NGCampScore> Camplist = proxy.mActRankDataList(5);
		
		
		// Sum of all listed camp scores, used below to scale this player's win count by the camp's
		// share.
		uint campScoreTotal=0;
		for(int i =0; i < Camplist.Count;i++)
		{
			campScoreTotal += Camplist[i].score;
		}
		for(int i =0; i < Camplist.Count;i++)
		{
			if(Camplist[i].campId == info.campID)
			{
				int ownCampScore = (int)Camplist[i].score;
				// A zero camp score is raised to one so both divisions below stay defined.
				if(ownCampScore == 0)
				{
					ownCampScore = 1;
				}
				float value = 0f;
				float.TryParse(DBStore.instance.getCampBase(44).Value,out value);
				// Example: 3 wins, own camp score 10, camp total 40, config 44 value 0.5 gives
				// ceil(3/10*40*0.5) = 6; the percentage label shows 3*100/10 = 30.
				myLabel4.text = string.Format("[b]{0}", System.Math.Ceiling(proxy.mCampBattleWinNum/(float)ownCampScore*campScoreTotal*value));
				myLabel3.text = string.Format("[b]{0}({1}%)", proxy.mCampBattleWinNum, proxy.mCampBattleWinNum*100/ownCampScore);
				break;
			}
		}
		// If the player is in the role ranking, the label switches from the language text to the
		// 1-based position, so index 2 shows 3; otherwise the language text stays.
		for(int i = 0; i < Rolelist.Count ; i++)
		{
			if(Rolelist[i].roleId == info.userID)
			{
				myLabel1.text = string.Format("[b]{0}", i+1 );
				break;
			}
			
		}
		
		InitActRankData();
	}
	#endregion
	#region initRoleData
	public void InitRoleData()
	{
		UILabel myLabel1 = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "SpriteBG2/Name");
		UILabel myLabel2 = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "SpriteBG2/Text1");
		List<UILabel> Levels = new List<UILabel>();
		// All six hero slots are cleared first, and their old icons hidden, so a smaller or
		// missing opponent lineup leaves no stale heroes.
		for (int i = 0; i < 6; ++i) {
			Levels.Add(PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "SpriteBG2/SpriteBG/Icon" + i + "/Lv"));
			Levels[i].text = string.Empty;
			Transform iconTra = Levels[i].transform.parent;
			for (int j=0; j<iconTra.childCount; ++j)
			{
				GameObject tempIconGO = iconTra.GetChild(j).gameObject;
				if (tempIconGO.name == "BtnIcon")
				{
					tempIconGO.SetActive(false);
				}
			}
		}
		GameObject mIcon = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "SpriteBG2/Icon").gameObject;
		// With no opponent data a placeholder icon is built and then hidden, and both labels are
		// blanked.
		if (proxy.mDCampData == null) {
			InitIcon(10115102, mIcon).gameObject.SetActive(false);
			myLabel1.text = string.Format("[b]{0}",string.Empty);
			myLabel2.text = null;
		} else {
			myLabel1.text = string.Format("[b]{0}",proxy.mDCampData.roleName);
			// Item {0} is the line break, so level, battle power and win count appear on separate
			// lines.
			myLabel2.text = string.Format("[b]{1}{0}{2}{0}{3}", "\n", proxy.mDCampData.level,proxy.mDCampData.battlePower,proxy.mDCampBattleWinNum);
			InitIcon((int)proxy.Cardid, mIcon).transform.localScale = new Vector3(0.9f,0.9f,1);
			// Hero i goes into slot i, so the opponent can have at most six heroes before
			// Levels[i] goes out of range.
			for (int i = 0; i < proxy.mDCampData.heros.Count; i++) {
				var icon = InitIcon((int)proxy.mDCampData.heros[i].dwFashionId, Levels[i].transform.parent.gameObject);
				icon.transform.localScale = new Vector3(0.8f, 0.8f, 1);
				icon.GetComponent<UIIconManager>().SetNewHeroLv(proxy.mDCampData.heros [i].level);
				icon.GetComponent<UIIconManager>().SetStar((int)proxy.mDCampData.heros[i].star,false);
				icon.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)proxy.mDCampData.heros[i].evolveid);
				icon.GetComponent<UIIconManager>().SetHeroAwake((int)proxy.mDCampData.heros[i].awakeLv);
				icon.GetComponent<UIIconManager>().SetArmsIcon((int)proxy.mDCampData.heros[i].dwFashionId, (int)proxy.mDCampData.heros[i].armsLv);
			}
		}
		
		UILabel Btn2 = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "Btn2/Label");
		Btn2.text = string.Format(Game.GetLanguageByKey("CampWar00000007"));
		UILabel Cos =PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "SpriteBG2/Cos");
		
		// The cost label turns green when the player's silver covers config entry 17 and red
		// otherwise; int.Parse throws if that entry is not a whole number.
		if(info.silver >= int.Parse(DBStore.instance.getCampBase(17).Value))
		{
			Cos.text = string.Format("[b][006600]{0}",DBStore.instance.getCampBase(17).Value);
		}else{
			Cos.text = string.Format ("[b][C00000]{0}", DBStore.instance.getCampBase (17).Value);
		}
		
	}
	#endregion
	#region initrecord
	public void InitFightRecord()
	{
		UILabel Us = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "SpriteBG3/TextStan");
		// Format treats the null text as empty, so the first record starts the text with no
		// leading blank.
		Us.text = null;
		for(int i=0;i<proxy.mFightRecordListInfo.Count;i++)
		{
			Us.text = string.Format("{0}{1}{2}",Us.text,proxy.mFightRecordListInfo[i],"\n");
		}
	}
	#endregion
	/// <summary>
	/// Does what the close button does, but first sends a notification carrying a language string.
	/// </summary>
	public void Closedd()
	{
		Facade.Instance.SendNotification (1114117, Game.GetLanguageByKey ("LingKai1015038"));
		Game.GetUIManager().CloseWnd(PlayerCampBattleWnd.NAME);
		Game.GetUIManager().OpenWnd(PlayerCampMainWnd.NAME , true);
		CampProxy mCampProxy = Facade.Instance.RetrieveProxy (CampProxy.NAME) as CampProxy;
		if (mCampProxy != null) {
			mCampProxy.SendGetCampDatas ();
		}
	}
	public void IntoBattle()
	{
		PVEProxy mPVEProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
		// The fight module is recorded on the PVE proxy before the camp battle resources are
		// entered.
		mPVEProxy.openFightModule = SERVER_MODULE_ID.ID_MODULE_CAMP_BATTLE;
		
		BattleScene mBattleScene = Game.GetScenesManager().GetBattleScene();
		mBattleScene.EnterCampRes(CampProxy.rep); 
	}
	
	
	#region initData
	public void InitData()
	{
		// Later calls to the ranking and cost code read this snapshot, not the proxy directly.
		info = proxy1.playerBaseInfo;
		 
		HeroProxy mHeroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
		
			
		GameObject mFashion = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "SpriteBG1/Icon").gameObject;
		
		// The player's icon gets the last self rank, while the opponent icon uses the proxy's
		// mTille through the two-argument overload.
		InitIcon((int)info.playerPicID , mFashion , CampProxy.mLastSelfRank).transform.localScale = new Vector3(0.9f,0.9f,1);
		
		UILabel myLabel1 = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "SpriteBG1/Name");
		myLabel1.text = string.Format("[b]{0}",info.name);
	
		UILabel Btn2 = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "Btn2/Label");
		Btn2.text = string.Format(Game.GetLanguageByKey("CampWar00000007"));
		
		UILabel Us = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "SpriteBG1/Text1");
		
		var tempNum53 = 0;
		// A missing or non-numeric entry leaves the value at 0, so the last line shows just the
		// other entry.
		int.TryParse(DBStore.instance.getCampBase(53).Value, out tempNum53);
		
		var tempNum21 = 0;
		int.TryParse(DBStore.instance.getCampBase(21).Value, out tempNum21);
		Us.text = string.Format("[b]{1}{0}{2}{0}{3}{0}{4}", "\n", info.level,info.battlePower,proxy.mCampBattleWinNum, tempNum53 + tempNum21);
	}
	#endregion
	#region InitItemData
	void InitItemData(GameObject item , int index)
	{
		// Index comes from the wrap and is only valid for the Rolelist that InitRoleRankData just
		// stored.
		NGRoleScore temp = Rolelist[index];
		UILabel myLabel1 = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Label1");
		UILabel myLabel2 = PublicFunction.GetComponentByLocalPath<UILabel> (item.gameObject, "Label2");
		UILabel myLabel3 = PublicFunction.GetComponentByLocalPath<UILabel> (item.gameObject, "Label3");
		UILabel myLabel4 = PublicFunction.GetComponentByLocalPath<UILabel> (item.gameObject, "Label4");
		myLabel1.text = string.Format("[b]{0}", index+1);
		myLabel2.text = string.Format("[b][1B5C02]{0}", temp.roleName);
		// The estimate is computed from the viewing player's camp and win count, so every row
		// shows the same value in Label4; only Label3 uses this row's own score.
		int playerCampId = proxy1.playerBaseInfo.campID;
		
		List<NGCampScore> Camplist = proxy.mActRankDataList(5);
		
		
		uint campScoreTotal=0;
		for(int i =0; i < Camplist.Count;i++)
		{
			campScoreTotal += Camplist[i].score;
		}
		for(int i =0; i < Camplist.Count;i++)
		{
			if(Camplist[i].campId == playerCampId)
			{
				float value = 0f;
				float.TryParse(DBStore.instance.getCampBase(44).Value,out value);
				uint campScore = Camplist[i].score;
				// Same zero guard as in InitRoleRankData; for example a row score of 20 against
				// camp score 10 shows 20(200%).
				if(campScore == 0)
				{
					campScore = 1;
				}
				
				myLabel4.text = string.Format("[b]{0}",Math.Ceiling(proxy.mCampBattleWinNum/(float)campScore*(float)campScoreTotal*value));
				myLabel3.text = string.Format("[b]{0}({1}%)", temp.score,temp.score*100/campScore);
				break;
			}
		}
	}
	#endregion
	

	public void RefreshGolds ()
	{
		
	}
	
	/// <summary>
	/// An existing BtnIcon child is handed to the resource manager for reuse; without one it gets
	/// null. If several children share that name, the last one is used.
	/// </summary>
	GameObject InitIcon(int idd , GameObject mIcon ,int tld)
	{
		bool foundBtnIcon = false;
		GameObject micon1 =null;
		var tempTra = mIcon.transform;
		for (int i = 0; i < tempTra.childCount; i++) {
			GameObject go2 = tempTra.GetChild (i).gameObject;
			if (go2.name == "BtnIcon") {
				micon1 = Game.GetResourceManager ().GetIconByKey (go2, idd, IconType.HeroIcon, 8, IconSize.Fine);
				foundBtnIcon = true;
			}
		}
		if (!foundBtnIcon) {
			micon1 = Game.GetResourceManager ().GetIconByKey (micon1, idd, IconType.HeroIcon, 8, IconSize.Fine);
		}
		
		// The collider is turned off so the icon takes no clicks, and the BtnIcon name lets the
		// next call find it again.
		micon1.GetComponent<BoxCollider>().enabled = false;
		micon1.transform.parent = mIcon.transform;
		micon1.transform.localPosition = Vector3.zero;
		micon1.transform.localScale = Vector3.one;
		
		micon1.name = "BtnIcon";
		micon1.SetActive(true);
		
		micon1.GetComponent<UIIconManager>().SetPlayerIcon(idd,tld);
		return micon1;
	}
	
	/// <summary>
	/// Same as the other overload except the second argument for SetPlayerIcon comes from the camp
	/// proxy's mTille.
	/// </summary>
	GameObject InitIcon(int idd , GameObject mIcon)
	{
		bool foundBtnIcon = false;
		GameObject micon1 =null;
		var tempTra = mIcon.transform;
		for (int i = 0; i < tempTra.childCount; i++) {
			GameObject go2 = tempTra.GetChild (i).gameObject;
			if (go2.name == "BtnIcon") {
				micon1 = Game.GetResourceManager ().GetIconByKey (go2, idd, IconType.HeroIcon, 8, IconSize.Fine);
				foundBtnIcon = true;
			}
		}
		if (!foundBtnIcon) {
			micon1 = Game.GetResourceManager ().GetIconByKey (micon1, idd, IconType.HeroIcon, 8, IconSize.Fine);
		}
		
		micon1.GetComponent<BoxCollider>().enabled = false;
		micon1.transform.parent = mIcon.transform;
		micon1.transform.localPosition = Vector3.zero;
		micon1.transform.localScale = Vector3.one;
		
		micon1.name = "BtnIcon";
		micon1.SetActive(true);
		
		micon1.GetComponent<UIIconManager>().SetPlayerIcon(idd,proxy.mTille);
		return micon1;
	}
	
	
	/// <summary>
	/// The wrap also sends row clicks here, so every action is chosen by the clicked object's name.
	/// </summary>
	void  DealClickUIButton ( GameObject clickBtn  )
	{
		if (clickBtn.name.Equals ("CloseBtn"))
		{
			Game.GetAudioManager().PlayUIAudio(700007);
			Game.GetUIManager().CloseWnd(PlayerCampBattleWnd.NAME);
			Game.GetUIManager().OpenWnd(PlayerCampMainWnd.NAME , true);
			CampProxy mCampProxy = Facade.Instance.RetrieveProxy (CampProxy.NAME) as CampProxy;
			if (mCampProxy != null) {
				mCampProxy.SendGetCampDatas ();
			}
		}
		if ( clickBtn.name.Equals ("No") )
		{
			Game.GetAudioManager().PlayUIAudio(700007);
			Rank.gameObject.SetActive (false);
		}
		else if (clickBtn.name.Equals ("Btn1"))
		{
			Game.GetAudioManager().PlayUIAudio(1001);
			EmbattleSceneWnd.OpenEmbattleData p = new EmbattleSceneWnd.OpenEmbattleData ();
			p.embattleType = EmbattleProxy.EmbattleType.kMainFormId;
			Game.GetUIManager ().OpenWnd (EmbattleSceneWnd.NAME, true, true, p);
		}
			
		else if (clickBtn.name.Equals ("Btn2"))
		{
			var costGold = 0;
			// An unparsable cost entry counts as 0; the gold check returns early on failure, so no
			// request is sent.
			int.TryParse(DBStore.instance.getCampBase(17).Value, out costGold);
			
			if(!ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_GOLD,costGold))
			{
				return;
			}
			Game.GetAudioManager().PlayUIAudio(1001);
			proxy.SendFightSelect(true);
		}
		else if (clickBtn.name.Equals ("Btn3"))
		{
			
			var costNum = 0;
			int.TryParse(DBStore.instance.getCampBase(52).Value, out costNum);
			
			// Fighting needs enough stamina, as set by config entry 52; on failure nothing is
			// sent.
			if(!ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_STAMINA,costNum))
			{
				return;
			}
			
			Game.GetAudioManager().PlayUIAudio(1001);
			proxy.SendFightTarget(0);
		}
		else if (clickBtn.name.Equals ("Btn4"))
		{
			Game.GetAudioManager().PlayUIAudio(1001);
			CampProxy mProxy = Facade.Instance.RetrieveProxy(CampProxy.NAME) as CampProxy;
			PlayerProxy tempPlayerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

			// The self rank and the role and camp rankings are requested for the player's camp
			// before the rank window opens with the same value, 5.
			mProxy.SendReqCampActSelfRank(5);
			mProxy.SendActRoleRank(5,(uint)tempPlayerProxy.playerBaseInfo.campID);
			mProxy.SendActCampRank(5,(uint)tempPlayerProxy.playerBaseInfo.campID);
			Game.GetUIManager().OpenWnd(CampRankWnd.NAME, false, true, 5);
		
		}else if (clickBtn.name.Equals ("CloseFBI1"))
		{
			Game.GetAudioManager().PlayUIAudio(1001);
			mFBI1.SetActive(false);
		}else if (clickBtn.name.Equals ("BtnAsk"))
		{
			Game.GetAudioManager().PlayUIAudio(1001);
			Game.GetUIManager().OpenWnd(CampInstructionWnd.NAME, false, true, CampSys.CampBattle);
		}
	}
	private void SendFightByGold()
	{

		// Needs 50 diamonds; it then asks for a fight target with 1, while Btn3 asks with 0.
		if(!ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND,50))
		{
			return;
		}
		
		proxy.SendFightTarget(1);
	}
}
