/*
 * Drives the ranked arena's main window from the arena proxy's self info: division label and
 * sprite, hourly and collectable rewards, rank, remaining fights, the promotion button, and the
 * hero icons of each team. SetMainTopArenaData must run first, because it fetches the proxy,
 * stores a clone of its self info in selfInfo and wires every button; RefreshHeroCoin and
 * RefreshEmbattle later re-clone that info and redraw only their own parts. Team swapping is a
 * small state machine. Cut turns the slots into buttons, the first slot clicked becomes the
 * source, and a second slot swaps the two teams' contents in selfInfo, redraws them and sends
 * every team to the server. Cancel, any navigation button, or a finished save returns all slots to
 * their idle look.
 */
using UnityEngine;
using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using SanGuo.DB;
using System;
using CALNEREN.Interfaces;

/// <summary>
/// Team slots come in two layouts. Fight type 3 uses onePar with oneEmbattleS, and types 1 and 2
/// use morePar with moreEmbattleS, whose three teams draw their heroes into moreEmbattleS1,
/// moreEmbattleS2 and moreEmbattleS3.
/// </summary>
public class TopArenaMainWndComponent :MonoBehaviour {
	public UILabel title;
	public UILabel title1;
	public GameObject explainBtn;
	public GameObject rankBtn;
	public GameObject fightLogBtn;
	public UILabel zoneName;
	public UILabel rankNum;
	public GameObject promotionBtn;
	public UILabel earnings;
	public UILabel severEarnings;
	public GameObject getBtn;
	public GameObject cutBtn;
	public GameObject CancelBtn;
	public GameObject adjustBtn;
	public GameObject onePar;
	public GameObject morePar;
	public GameObject challengeBtn;
	public GameObject topArenaShopBtn;
	public UISprite bg;
	public UILabel fightCount;
	public GameObject buySumBtn;
	public GameObject close;
	public GameObject movePar;
	/// <summary>
	/// One slot per team in the 1 and 2 layouts, indexed by the team's position in
	/// selfInfo.vecTeams, so there must be at least as many slots as teams.
	/// </summary>
	public GameObject[] moreEmbattleS;
	public GameObject[] oneEmbattleS;
	/// <summary>
	/// Hero cells of the first, second and third team. The hero at position j of a team goes into
	/// cell j, so every position that holds a hero needs a cell.
	/// </summary>
	public GameObject[] moreEmbattleS1;
	public GameObject[] moreEmbattleS2;
	public GameObject[] moreEmbattleS3;
	[HideInInspector]
	public bool isMove=false;
	/// <summary>
	/// Form id of the team picked first in swap mode. MSGEmbattleMove reads it as the source of the
	/// swap.
	/// </summary>
	private uint dwFormId;
	private TopArenaProxy topArenaProxy;
	/// <summary>
	/// Working copy of the arena self info. Swaps edit this copy, and SaveEmbattle sends it to the
	/// server.
	/// </summary>
	private NGTopArenaAckSelfInfo selfInfo;
	/// <summary>
	/// Reused for every reward claim: its collects list is cleared and refilled before each
	/// request.
	/// </summary>
	ErrorCodeWnd.ItemCoinCollect itemCoinCollect=new ErrorCodeWnd.ItemCoinCollect();
	void Start () {
	
	}
	void Update () {
	
	}
	/// <summary>
	/// Opens the end window over this one when TopArenaISWin is non-zero, then fills every part of
	/// the screen. Later refreshes depend on topArenaProxy being set here.
	/// </summary>
	public void SetMainTopArenaData()
	{
		if (TopArenaProxy.TopArenaISWin!=0) {
			Game.GetUIManager().OpenWnd(TopArenaEndWnd.NAME,true,true,null,EUILayer.MaxLayer, false);
		}
		topArenaProxy = Facade.Instance.RetrieveProxy(TopArenaProxy.NAME) as TopArenaProxy;
		selfInfo = PublicFunction.Clone<NGTopArenaAckSelfInfo>(topArenaProxy.TopArenaSelfInfo);
		SetMainLabel(selfInfo);
		UISprite embattle=PublicFunction.GetComponentByLocalPath<UISprite>(fightLogBtn,"Sprite");
		AddEvent();
		// Types 1 and 2 share the multi-team layout; any other type leaves both layouts as they
		// are.
		switch (selfInfo.byFightType) {
			case 3:
				SetOneHeroIcon();
				break;
			case 1:
			case 2:
				SetMoreHeroIcon();
				break;
			default:
				break;
		}
		// Done after selfInfo is cloned, because both calls read the zone and rank from it.
		SetTopArenaUpgrade();
		SetFightCount((int)topArenaProxy.CanCount);

	}

	/// <summary>
	/// Enables the promotion button only when the player's rank number is below the zone's
	/// UpgradeNum. With UpgradeNum 10, rank 7 gives a bright, clickable button with the effect
	/// shown, while rank 10 gives a half-faded button whose collider is off.
	/// </summary>
	private void SetTopArenaUpgrade()
	{
		PeakArena topArenaBase=DBStore.instance.getPeakArena((int)selfInfo.byZoneId);
		
		GameObject effect=PublicFunction.GetComponentByLocalPath<Transform>(promotionBtn, "SG_Eft_UI_UpStar").gameObject;
		if ((long)selfInfo.dwUserRank < topArenaBase.UpgradeNum)
		{
			effect.SetActive(true);
			effect.transform.GetComponent<PFixParticle>().mInitFlag = false;
			promotionBtn.GetComponent<BoxCollider>().enabled = true;
			SetStarUpBtnAlpha(1, promotionBtn);
			
		}
		else
		{
			effect.SetActive(false);
			promotionBtn.GetComponent<BoxCollider>().enabled = false;
			SetStarUpBtnAlpha(0.5f, promotionBtn);
		}
		// When the zone's division type equals the value stored in arena base entry 30, the button
		// is hidden completely, whatever the rank check above decided.
		if (topArenaBase.Divisiontype==int.Parse(DBStore.instance.getPeakArenaBase(30).Value))
		{
			promotionBtn.SetActive(false);
		}
		else
		{
			promotionBtn.SetActive(true);
		}
	}

	private void SetFightCount(int count)
	{
		fightCount.text=string.Format("[b]{0}",count);
	}

	/// <summary>
	/// Called after rewards are claimed or fights change. It re-reads the proxy's info, then
	/// updates the collectable amount, the claim button and the fight count, leaving teams and
	/// titles untouched.
	/// </summary>
	public void RefreshHeroCoin()
	{
		selfInfo = PublicFunction.Clone<NGTopArenaAckSelfInfo>(topArenaProxy.TopArenaSelfInfo);
		severEarnings.text=string.Format("[b]{0}",selfInfo.dwPointCanAward);
		GameObject Shade = PublicFunction.GetComponentByLocalPath<Transform>(getBtn, "Shade").gameObject;
		// With nothing to collect, the claim button is faded to half alpha and its collider is
		// turned off, so it cannot send an empty claim.
		if (selfInfo.dwPointCanAward == 0)
		{
			SetStarUpBtnAlpha(0.5f, getBtn);
			getBtn.GetComponent<BoxCollider>().enabled = false;
			Shade.SetActive(false);
		}
		else
		{
			Shade.SetActive(false);
			SetStarUpBtnAlpha(1, getBtn);
			getBtn.GetComponent<BoxCollider>().enabled = true;
		}
		SetFightCount((int)topArenaProxy.CanCount);
	}
	/// <summary>
	/// Redraws only the team icons from a fresh clone of the proxy's info. Any swap not yet saved
	/// in the old selfInfo is dropped.
	/// </summary>
	public void RefreshEmbattle()
	{
		selfInfo = PublicFunction.Clone<NGTopArenaAckSelfInfo>(topArenaProxy.TopArenaSelfInfo);
		switch (selfInfo.byFightType) {
			case 3:
				SetOneHeroIcon();
				break;
			case 1:
			case 2:
				SetMoreHeroIcon();
				break;
			default:
				break;
		}
	}
	/// <summary>
	/// Fills the zone name and division sprite, the titles for the fight type, the hourly reward,
	/// the rank and the collectable amount, all from the info passed in.
	/// </summary>
	private void SetMainLabel(NGTopArenaAckSelfInfo info)
	{
		PeakArena peakArena=DBStore.instance.getPeakArena((int)info.byZoneId);
		zoneName.text = Game.GetLanguageByKey (peakArena.Name1);
		UISprite dwSP=zoneName.transform.parent.GetComponent<UISprite>();
		// Each division type gets its own sprite. MakePixelPerfect resizes the sprite to its
		// source, and the gold sprite is then scaled by 1.4 while the others stay at 1.
		if (dwSP!=null)
		{
			switch (peakArena.Divisiontype)
			{
			case 1:
				dwSP.spriteName="Sanguo_UI_Bleitai_zuanshisaiqu";
				dwSP.MakePixelPerfect();
				dwSP.transform.localScale=Vector3.one;
				break;
			case 2:
				dwSP.spriteName="Sanguo_UI_Bleitai_GOLD";
				dwSP.MakePixelPerfect();
				dwSP.transform.localScale=Vector3.one*1.4f;
				break;
			case 3:
				dwSP.spriteName="Sanguo_UI_Bleitai_silver";
				dwSP.MakePixelPerfect();
				dwSP.transform.localScale=Vector3.one;
				break;

			default:
				break;
			}
		}


		// Hourly reward for the player's rank. Among reward rows whose RewardsType equals the
		// zone's division type, it keeps the latest RewardPerHour and stops at the first row whose
		// Rank is at least the player's rank. Rows ranked 10 paying 50 and ranked 100 paying 20,
		// with player rank 37, give 50 and then 20, ending on the second row. A rank past every
		// row keeps the last matching value, and no matching row leaves 0. The result depends on
		// the order the dictionary enumerates.
		int one=0;
		foreach (KeyValuePair<int,PeakArenaReward> kc in DBStore.instance.PeakArenaRewardDic()) {
			if (kc.Value.RewardsType==DBStore.instance.getPeakArena((int)info.byZoneId).Divisiontype) {
				one=kc.Value.RewardPerHour;
				if (kc.Value.Rank>=info.dwUserRank) {
					break;
				}
			}
		}




		switch (info.byFightType) {
			case 3:
				title.text = Game.GetLanguageByKey ("WuShuang000009");
				title1.text = Game.GetLanguageByKey ("WuShuang000043");
				break;
			case 1:
				title.text = Game.GetLanguageByKey ("WuShuang000010");
				title1.text = Game.GetLanguageByKey ("WuShuang000044");
				break;
			case 2:
				title.text = Game.GetLanguageByKey ("WuShuang000011");
				title1.text = Game.GetLanguageByKey ("WuShuang000045");
				break;
			default:
				break;
		}

		earnings.text=Game.GetLanguageByKey("WuShuang000005",one);
		rankNum.text=string.Format ("[b]{0}",info.dwUserRank);
		severEarnings.text=string.Format("[b]{0}",info.dwPointCanAward);
		GameObject Shade = PublicFunction.GetComponentByLocalPath<Transform>(getBtn, "Shade").gameObject;
		// Same claim-button rule as RefreshHeroCoin: faded and without a collider when nothing is
		// collectable.
		if (info.dwPointCanAward == 0)
		{
			SetStarUpBtnAlpha(0.5f, getBtn);
			Shade.SetActive(false);
			getBtn.GetComponent<BoxCollider>().enabled = false;
		}
		else
		{
			SetStarUpBtnAlpha(1, getBtn);
			Shade.SetActive(false);
			getBtn.GetComponent<BoxCollider>().enabled = true;
		}
	}
	/// <summary>
	/// Single-team layout. It clears old icons, then builds one icon per non-zero hero id in each
	/// team, under the IconPar child of that team's slot.
	/// </summary>
	private void SetOneHeroIcon()
	{
		onePar.SetActive (true);
		morePar.SetActive (false);
		HeroProxy proxy = Facade.Instance.RetrieveProxy (HeroProxy.NAME) as HeroProxy;
		
		for (int i=0; i<oneEmbattleS.Length; i++) {//此处判断为了,刷新时,先销毁掉以前的头像
			Transform CheckHeadExist=PublicFunction.GetComponentByLocalPath<Transform>(oneEmbattleS[i],"IconPar/IconPrefab(Clone)");
			if (CheckHeadExist!=null)
			{
				UnityEngine.Object.DestroyImmediate(CheckHeadExist.gameObject);
			}
		}
		// A slot is chosen by form id minus 31, so form id 31 uses oneEmbattleS[0] and 33 uses
		// oneEmbattleS[2]. Form ids must fall in 31 to 31 plus the slot count minus 1. A team with
		// no heroes never gets its slot's move components bound.
		for (int i=0; i<selfInfo.vecTeams.Count; i++) {
			List<UInt64> id=new List<UInt64>(){selfInfo.vecTeams[i].vecTeamHero.id1,selfInfo.vecTeams[i].vecTeamHero.id2,selfInfo.vecTeams[i].vecTeamHero.id3,
				selfInfo.vecTeams[i].vecTeamHero.id4,selfInfo.vecTeams[i].vecTeamHero.id5,selfInfo.vecTeams[i].vecTeamHero.id6};
			for (int j=0; j<id.Count; j++) {
				if(id[j]!=0)
				{
					// Both move components get the team's form id, and TopArenaMainItemMove also
					// gets this window and the slot position held by TopArenaMoveItem.
					oneEmbattleS[selfInfo.vecTeams[i].dwFormId-31].GetComponent<TopArenaMoveItem>().dwFormId=selfInfo.vecTeams[i].dwFormId;
					oneEmbattleS[selfInfo.vecTeams[i].dwFormId-31].GetComponent<TopArenaMainItemMove>().dwFormId=selfInfo.vecTeams[i].dwFormId;
					oneEmbattleS[selfInfo.vecTeams[i].dwFormId-31].GetComponent<TopArenaMainItemMove>().tamwc=this;
					oneEmbattleS[selfInfo.vecTeams[i].dwFormId-31].GetComponent<TopArenaMainItemMove>().pos=oneEmbattleS[selfInfo.vecTeams[i].dwFormId-31].GetComponent<TopArenaMoveItem>().pos;
					// Each icon's collider is turned off so that clicks reach the slot underneath,
					// which handles the swap clicks.
					GameObject icon=Game.GetResourceManager().GetIconByKey(null,(int)proxy.GetRecruitHero(id[j]).SkinID,IconType.HeroIcon,10,IconSize.Thick);
					
					icon.GetComponent<BoxCollider>().enabled=false;
					icon.GetComponent<UIIconManager>().SetStar((int)proxy.GetRecruitHero(id[j]).Star,false);
					icon.GetComponent<UIIconManager>().SetNewHeroLv((int)proxy.GetRecruitHero(id[j]).Level);
					icon.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)proxy.GetRecruitHero(id[j]).EvolutionID);
					icon.GetComponent<UIIconManager>().SetHeroAwake(proxy.GetRecruitHero(id[j]).HeroTalentData.AwakeLevel);
					icon.GetComponent<UIIconManager>().SetArmsIcon((int)id[j],proxy.GetRecruitHero(id[j]).GetHeroArms.GetLevel);
					icon.GetComponent<UIIconManager>().SetPlayerIcon((int)proxy.GetRecruitHero(id[j]).SkinID, CampProxy.mLastSelfRank);
					GameObject icongroup=PublicFunction.GetComponentByLocalPath<Transform>(oneEmbattleS[selfInfo.vecTeams[i].dwFormId-31].gameObject,"IconPar").gameObject;
					icon.transform.parent=icongroup.transform;
					icon.transform.localScale=Vector3.one*.75f;
					icon.transform.localPosition=Vector3.zero;
					
				}
			}
		}
	}
	/// <summary>
	/// Multi-team layout. It clears the old icons in all three cell rows, binds each team's slot,
	/// and fills the cells for team 0, 1 or 2 from its six hero ids, skipping zero ids.
	/// </summary>
	private void SetMoreHeroIcon()
	{
		onePar.SetActive (false);
		morePar.SetActive (true);
		HeroProxy proxy = Facade.Instance.RetrieveProxy (HeroProxy.NAME) as HeroProxy;

		for (int i=0; i<moreEmbattleS1.Length; i++) {//此处判断为了,刷新时,先销毁掉以前的头像
			Transform CheckHeadExist=PublicFunction.GetComponentByLocalPath<Transform>(moreEmbattleS1[i],"IconPrefab(Clone)");
			if (CheckHeadExist!=null)
			{
				UnityEngine.Object.DestroyImmediate(CheckHeadExist.gameObject);
			}
		}
		for (int i=0; i<moreEmbattleS2.Length; i++) {//此处判断为了,刷新时,先销毁掉以前的头像
			Transform CheckHeadExist=PublicFunction.GetComponentByLocalPath<Transform>(moreEmbattleS2[i],"IconPrefab(Clone)");
			if (CheckHeadExist!=null)
			{
				UnityEngine.Object.DestroyImmediate(CheckHeadExist.gameObject);
			}
		}
		for (int i=0; i<moreEmbattleS3.Length; i++) {//此处判断为了,刷新时,先销毁掉以前的头像
			Transform CheckHeadExist=PublicFunction.GetComponentByLocalPath<Transform>(moreEmbattleS3[i],"IconPrefab(Clone)");
			if (CheckHeadExist!=null)
			{
				UnityEngine.Object.DestroyImmediate(CheckHeadExist.gameObject);
			}
		}
		for (int i=0; i<selfInfo.vecTeams.Count; i++) {
			List<UInt64> id=new List<UInt64>(){selfInfo.vecTeams[i].vecTeamHero.id1,selfInfo.vecTeams[i].vecTeamHero.id2,selfInfo.vecTeams[i].vecTeamHero.id3,
				selfInfo.vecTeams[i].vecTeamHero.id4,selfInfo.vecTeams[i].vecTeamHero.id5,selfInfo.vecTeams[i].vecTeamHero.id6};
			// Slot binding happens for every team, empty or not, unlike the single-team layout.
			moreEmbattleS[i].GetComponent<TopArenaMoveItem>().dwFormId=selfInfo.vecTeams[i].dwFormId;
			moreEmbattleS[i].GetComponent<TopArenaMainItemMove>().dwFormId=selfInfo.vecTeams[i].dwFormId;
			moreEmbattleS[i].GetComponent<TopArenaMainItemMove>().tamwc=this;
			moreEmbattleS[i].GetComponent<TopArenaMainItemMove>().pos=moreEmbattleS[i].GetComponent<TopArenaMoveItem>().pos;
			// Teams after the third get a slot binding above but no icons, because only positions
			// 0 to 2 have cell rows.
			if (i==0) {
				for (int j=0; j<id.Count; j++) {
					if(id[j]!=0)
					{
						GameObject icon=Game.GetResourceManager().GetIconByKey(null,(int)proxy.GetRecruitHero(id[j]).SkinID,IconType.HeroIcon,10,IconSize.Thick);
						icon.transform.parent=moreEmbattleS1[j].transform;
						icon.transform.localScale=Vector3.one*.75f;
						icon.transform.localPosition=Vector3.zero;
						icon.GetComponent<BoxCollider>().enabled=false;
						icon.GetComponent<UIIconManager>().SetStar((int)proxy.GetRecruitHero(id[j]).Star,false);
						icon.GetComponent<UIIconManager>().SetNewHeroLv((int)proxy.GetRecruitHero(id[j]).Level);
						icon.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)proxy.GetRecruitHero(id[j]).EvolutionID);
						icon.GetComponent<UIIconManager>().SetHeroAwake(proxy.GetRecruitHero(id[j]).HeroTalentData.AwakeLevel);
						icon.GetComponent<UIIconManager>().SetArmsIcon((int)id[j],proxy.GetRecruitHero(id[j]).GetHeroArms.GetLevel);
                        icon.GetComponent<UIIconManager>().SetPlayerIcon((int)proxy.GetRecruitHero(id[j]).SkinID, CampProxy.mLastSelfRank);
					}
				}
			}
			if (i==1) {
				for (int j=0; j<id.Count; j++) {
					if(id[j]!=0)
					{
						GameObject icon=Game.GetResourceManager().GetIconByKey(null,(int)proxy.GetRecruitHero(id[j]).SkinID,IconType.HeroIcon,10,IconSize.Thick);
						icon.transform.parent=moreEmbattleS2[j].transform;
						icon.transform.localScale=Vector3.one*.75f;
						icon.transform.localPosition=Vector3.zero;
						icon.GetComponent<UIIconManager>().SetStar((int)proxy.GetRecruitHero(id[j]).Star,false);
						icon.GetComponent<BoxCollider>().enabled=false;
						icon.GetComponent<UIIconManager>().SetNewHeroLv((int)proxy.GetRecruitHero(id[j]).Level);
						icon.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)proxy.GetRecruitHero(id[j]).EvolutionID);
						icon.GetComponent<UIIconManager>().SetHeroAwake(proxy.GetRecruitHero(id[j]).HeroTalentData.AwakeLevel);
						icon.GetComponent<UIIconManager>().SetArmsIcon((int)id[j],proxy.GetRecruitHero(id[j]).GetHeroArms.GetLevel);
                        icon.GetComponent<UIIconManager>().SetPlayerIcon((int)proxy.GetRecruitHero(id[j]).SkinID, CampProxy.mLastSelfRank);
					}
				}
			}
			if (i==2) {
				for (int j=0; j<id.Count; j++) {
					if(id[j]!=0)
					{
						GameObject icon=Game.GetResourceManager().GetIconByKey(null,(int)proxy.GetRecruitHero(id[j]).SkinID,IconType.HeroIcon,10,IconSize.Thick);
						icon.transform.parent=moreEmbattleS3[j].transform;
						icon.transform.localScale=Vector3.one*.75f;
						icon.transform.localPosition=Vector3.zero;
						icon.GetComponent<BoxCollider>().enabled=false;
						icon.GetComponent<UIIconManager>().SetStar((int)proxy.GetRecruitHero(id[j]).Star,false);
						icon.GetComponent<UIIconManager>().SetNewHeroLv((int)proxy.GetRecruitHero(id[j]).Level);
						icon.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)proxy.GetRecruitHero(id[j]).EvolutionID);
						icon.GetComponent<UIIconManager>().SetHeroAwake(proxy.GetRecruitHero(id[j]).HeroTalentData.AwakeLevel);
						icon.GetComponent<UIIconManager>().SetArmsIcon((int)id[j],proxy.GetRecruitHero(id[j]).GetHeroArms.GetLevel);
                        icon.GetComponent<UIIconManager>().SetPlayerIcon((int)proxy.GetRecruitHero(id[j]).SkinID, CampProxy.mLastSelfRank);
					}
				}
			}
		}
	}
	/// <summary>
	/// Swap entry point. It takes the source and target form ids and positions, and passes them on
	/// to RefreshMoveItem unchanged.
	/// </summary>
	public void SetItemEnterCamp(uint cFormId,int cPos,uint tFormId,int tPos)
	{
		RefreshMoveItem(cFormId,cPos,tFormId,tPos);
	}
	/// <summary>
	/// Swaps gift, power and hero list between the teams whose form ids are cFormId and tFormId. It
	/// then redraws the teams and saves. The clones are taken before any write, so the second team
	/// still receives the first team's original values. When both ids are the same, the team ends
	/// up as it was.
	/// </summary>
	private void RefreshMoveItem(uint cFormId,int cPos,uint tFormId,int tPos)
	{
		TopArenaOneTeam oneTeam = new TopArenaOneTeam ();
		TopArenaOneTeam twoTeam = new TopArenaOneTeam ();
		for (int i=0; i<selfInfo.vecTeams.Count; i++) {
			if(selfInfo.vecTeams[i].dwFormId==cFormId)
			{
				oneTeam=PublicFunction.Clone<TopArenaOneTeam>(selfInfo.vecTeams[i]);
			}
			if(selfInfo.vecTeams[i].dwFormId==tFormId)
			{
				twoTeam=PublicFunction.Clone<TopArenaOneTeam>(selfInfo.vecTeams[i]);
			}
		}
		for (int j=0; j<selfInfo.vecTeams.Count; j++) {
			if(selfInfo.vecTeams[j].dwFormId==cFormId&&twoTeam!=null)
			{
				selfInfo.vecTeams[j].byGiftId=twoTeam.byGiftId;
				selfInfo.vecTeams[j].dwTeamPower=twoTeam.dwTeamPower;
				selfInfo.vecTeams[j].vecTeamHero=twoTeam.vecTeamHero;
			}
			if(selfInfo.vecTeams[j].dwFormId==tFormId&&oneTeam!=null)
			{
				selfInfo.vecTeams[j].byGiftId=oneTeam.byGiftId;
				selfInfo.vecTeams[j].dwTeamPower=oneTeam.dwTeamPower;
				selfInfo.vecTeams[j].vecTeamHero=oneTeam.vecTeamHero;
			}
		}

		switch (selfInfo.byFightType) {
			case 3:
				SetOneHeroIcon();
				break;
			case 1:
			case 2:
				SetMoreHeroIcon();
				break;
			default:
				break;
		}
		SaveEmbattle();
	}
	/// <summary>
	/// Must run before any click can be handled. Reassigning onClick replaces earlier handlers, so
	/// calling it again adds no duplicates.
	/// </summary>
	private void AddEvent()
	{
		UIEventListener.Get (challengeBtn).onClick = MSGArenaTarget;
		UIEventListener.Get (adjustBtn).onClick = MSGArenaEmabttle;
		UIEventListener.Get (explainBtn).onClick = MSGArenaInstruction;
		UIEventListener.Get (rankBtn).onClick = MSGArenaRank;
		UIEventListener.Get (fightLogBtn).onClick = MSGArenaRecord;
		UIEventListener.Get (promotionBtn).onClick = MSGUpgrade;
		UIEventListener.Get (getBtn).onClick = MSGHeroCoin;
		UIEventListener.Get (cutBtn).onClick = MSGCut;
		UIEventListener.Get (CancelBtn).onClick = MSGCancel;
		UIEventListener.Get (topArenaShopBtn).onClick = MSGShop;
		UIEventListener.Get (buySumBtn).onClick = MSGBuyCount;
	}
	/// <summary>
	/// Cost of the next fight purchase. With BuyCount n it reads cost entry n plus 1, or entry
	/// Count minus 1 once n is greater than Count minus 1. With five entries, n equal to 2 reads
	/// entry 3 and n equal to 5 reads entry 4. The diamond use is recorded and a confirmation
	/// opens; only its confirm button sends the purchase request.
	/// </summary>
	private void MSGBuyCount(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(700039,0.0f);
		int buyCount=(int)topArenaProxy.BuyCount;
		int costNum=0;
		if (buyCount>DBStore.instance.PeakArenaAddTimesCostDic().Count-1) {
			costNum=DBStore.instance.getPeakArenaAddTimesCost(DBStore.instance.PeakArenaAddTimesCostDic().Count-1).CoinCost;
		} else {
			costNum=DBStore.instance.getPeakArenaAddTimesCost(buyCount+1).CoinCost;
		}
		PlayerProxy playerProxy=Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		playerProxy.SetDiamondUse(PlayerProxy.DiamondUse.TOP_ARENA_BUYCOUNT,1,costNum,(int)topArenaProxy.BuyCount+1);
		ErrorCodeWnd.OpenSecondaryConfirmation(string.Format (Game.GetLanguageByKey ("Arena00000044"), costNum, Game.GetLanguageByKey (DBStore.instance.getCoin (1).CoinName), 1), HandleTwoSure, null, null);
	}
	private void HandleTwoSure()
	{
		TopArenaProxy.SendReqTopArenaBuyFightCount(1);
	}
	
	private void MSGArenaInstruction(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(700039,0.0f);
		Game.GetUIManager().OpenWnd(CampInstructionWnd.NAME,false,true,CampSys.WuShuang,EUILayer.MaxLayer, false);
		CloseCut();
	}
	/// <summary>
	/// Asks for the zone's rankings and opens the ranking window, with the zone id passed as the
	/// window argument.
	/// </summary>
	private void MSGArenaRank(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(700039,0.0f);
		CloseCut();
		TopArenaProxy.SendReqTopArenaRank(0,topArenaProxy.TopArenaSelfInfo.byZoneId);
		Game.GetUIManager().OpenWnd(TopPVPRankWnd.NAME,true,true,(int)topArenaProxy.TopArenaSelfInfo.byZoneId,EUILayer.MaxLayer, false);
	}
	private void MSGArenaRecord(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(700039,0.0f);
		CloseCut();
		TopArenaProxy.SendReqTopArenaFightLog();
		Game.GetUIManager().OpenWnd(TopPVPRecordWnd.NAME,true,true,null,EUILayer.MaxLayer, false);
	}
	/// <summary>
	/// Opens the opponent window and asks for targets with argument 1. Nothing opens unless the
	/// self info and zone row exist and stamina passes the check against the amount in arena base
	/// entry 1. Swap mode is closed in every case.
	/// </summary>
	public void MSGArenaTarget(GameObject go)
	{
		Game.GetAudioManager ().PlayUIAudio (700039, 0.0f);
		if (topArenaProxy.TopArenaSelfInfo != null) {
			PeakArena peakArena=DBStore.instance.getPeakArena((int)topArenaProxy.TopArenaSelfInfo.byZoneId);
			if(peakArena!=null)
			{
				if (ErrorCodeWnd.PlayerInfoCheck (PlayerProxy.RoleAttrType.RA_STAMINA, int.Parse (DBStore.instance.getPeakArenaBase (1).Value), false)) 
				{
					Game.GetUIManager ().OpenWnd (TopPVPRivalWnd.NAME, true, true, null, EUILayer.MaxLayer, false);
					TopArenaProxy.SendReqTopArenaTarget (1);
				}
			}
			
		}
		
		CloseCut();
	}
	/// <summary>
	/// Asks for team info for fight types 3, 1 and 2, the same values the layout switch uses, and
	/// opens the line-up editor.
	/// </summary>
	public void MSGArenaEmabttle(GameObject go)
	{
		Game.GetAudioManager ().PlayUIAudio (700039, 0.0f);
		List<byte> idlist = new List<byte> () {(byte)3,(byte)1,(byte)2};
		TopArenaProxy.SendReqTopArenaTeamInfo(idlist);
		Game.GetUIManager().OpenWnd(TopArenaEmbattleWnd.NAME,true,true,null,EUILayer.MaxLayer, false);
		CloseCut();
	}
	/// <summary>
	/// Same stamina check as MSGArenaTarget, but it sends target request 2 and opens no window
	/// here.
	/// </summary>
	private void MSGUpgrade(GameObject go)
	{
		Game.GetAudioManager ().PlayUIAudio (700039, 0.0f);
		if (ErrorCodeWnd.PlayerInfoCheck (PlayerProxy.RoleAttrType.RA_STAMINA, int.Parse (DBStore.instance.getPeakArenaBase (1).Value), false)) {
			TopArenaProxy.SendReqTopArenaTarget (2);	
		}
	
		
		CloseCut (); 
	}
	/// <summary>
	/// Fills the shared collect info, anchored at the reward sprite's position, with the full
	/// collectable amount, then sends it with the claim request. When nothing is collectable no
	/// request is sent, though swap mode still closes.
	/// </summary>
	private void MSGHeroCoin(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(700039,0.0f);
		if (selfInfo.dwPointCanAward!=0) {
			itemCoinCollect.collects.Clear();
			ErrorCodeWnd.ItemCoinCollectInfo itemCoinCollectInfo=new ErrorCodeWnd.ItemCoinCollectInfo();
			itemCoinCollectInfo.tid=15;
			UISprite herSP=PublicFunction.GetComponentByLocalPath<UISprite>(severEarnings.gameObject,"Sprite");
			itemCoinCollectInfo.pos=herSP.transform.position;
			itemCoinCollectInfo.localScale=Vector3.one;
			itemCoinCollectInfo.type=1;
			itemCoinCollectInfo.count=selfInfo.dwPointCanAward;
			itemCoinCollect.collects.Add(itemCoinCollectInfo);
			itemCoinCollect.useItemPos=true;
			itemCoinCollect.playItemScale=false;
			itemCoinCollect.bagAnchor=ErrorCodeWnd.POSANCHOR.LEFT;
			SeverDrawHeroCoin(null);
		}
		CloseCut();
	}
	private void SeverDrawHeroCoin(GameObject go)
	{
		TopArenaProxy.SendReqTopArenaHeroCoin(itemCoinCollect);
	}
	/// <summary>
	/// Refuses swap mode while any team has no hero at all: it sends a notification and keeps the
	/// current state. Otherwise every slot in both layouts gets its collider, a bright background,
	/// the Exchange marker and MSGEmabttleItem as its click handler.
	/// </summary>
	private void MSGCut(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(700039,0.0f);
		List<bool> haveHero = new List<bool> ();
		for (int i=0; i<selfInfo.vecTeams.Count; i++) {
			bool hero=false;
			List<UInt64> id=new List<UInt64>(){selfInfo.vecTeams[i].vecTeamHero.id1,selfInfo.vecTeams[i].vecTeamHero.id2,selfInfo.vecTeams[i].vecTeamHero.id3,
				selfInfo.vecTeams[i].vecTeamHero.id4,selfInfo.vecTeams[i].vecTeamHero.id5,selfInfo.vecTeams[i].vecTeamHero.id6};
			for (int j=0; j<id.Count; j++) {
				if(id[j]!=0)
				{
					hero=true;
				}
			}
			haveHero.Add(hero);
		}
		for (int i=0; i<haveHero.Count; i++) {
			if (!haveHero[i]) {
				Facade.Instance.SendNotification(1114117,Game.GetLanguageByKey("WuShuang000055"));
				return;
			}
		}

		isMove = true;
		CancelBtn.SetActive (true);
		cutBtn.SetActive (false);
		for (int i=0; i<moreEmbattleS.Length; i++) {
			moreEmbattleS[i].GetComponent<BoxCollider>().enabled=true;
			UISprite bkBtn=PublicFunction.GetComponentByLocalPath<UISprite>(moreEmbattleS[i],"BG");
			bkBtn.spriteName="SG_UI_BTOPPVP_BK2bright";
			UIEventListener.Get (moreEmbattleS[i].gameObject).onClick = MSGEmabttleItem;
			UISprite exchange=PublicFunction.GetComponentByLocalPath<UISprite>(moreEmbattleS[i].gameObject,"Exchange");
			UISprite move=PublicFunction.GetComponentByLocalPath<UISprite>(moreEmbattleS[i].gameObject,"Move");
			exchange.gameObject.SetActive(true);
			move.gameObject.SetActive(false);
		}
		for (int i=0; i<oneEmbattleS.Length; i++) {
			oneEmbattleS[i].GetComponent<BoxCollider>().enabled=true;
			UISprite bkBtn=PublicFunction.GetComponentByLocalPath<UISprite>(oneEmbattleS[i],"BG");
			bkBtn.spriteName="SG_UI_BTOPPVP_BK2bright";
			UIEventListener.Get (oneEmbattleS[i].gameObject).onClick = MSGEmabttleItem;
			UISprite exchange=PublicFunction.GetComponentByLocalPath<UISprite>(oneEmbattleS[i].gameObject,"Exchange");
			UISprite move=PublicFunction.GetComponentByLocalPath<UISprite>(oneEmbattleS[i].gameObject,"Move");
			exchange.gameObject.SetActive(true);
			move.gameObject.SetActive(false);
		}
		
	}
	/// <summary>
	/// Leaves swap mode without saving. Colliders are turned off, so the handlers left on the slots
	/// cannot fire until Cut assigns them again.
	/// </summary>
	private void MSGCancel(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(700039,0.0f);
		isMove=false;
		CancelBtn.SetActive (false);
		cutBtn.SetActive (true);
		for (int i=0; i<moreEmbattleS.Length; i++) {
			moreEmbattleS[i].GetComponent<BoxCollider>().enabled=false;
			UISprite bkBtn=PublicFunction.GetComponentByLocalPath<UISprite>(moreEmbattleS[i],"BG");
			bkBtn.spriteName="SG2_UI_Btoppvp_3v3or6v6";
			UISprite exchange=PublicFunction.GetComponentByLocalPath<UISprite>(moreEmbattleS[i].gameObject,"Exchange");
			UISprite move=PublicFunction.GetComponentByLocalPath<UISprite>(moreEmbattleS[i].gameObject,"Move");
			exchange.gameObject.SetActive(false);
			move.gameObject.SetActive(false);
		}
		for (int i=0; i<oneEmbattleS.Length; i++) {
			oneEmbattleS[i].GetComponent<BoxCollider>().enabled=false;
			UISprite bkBtn=PublicFunction.GetComponentByLocalPath<UISprite>(oneEmbattleS[i],"BG");
			bkBtn.spriteName="SG2_UI_Btoppvp_3v3or6v6";
			UISprite exchange=PublicFunction.GetComponentByLocalPath<UISprite>(oneEmbattleS[i].gameObject,"Exchange");
			UISprite move=PublicFunction.GetComponentByLocalPath<UISprite>(oneEmbattleS[i].gameObject,"Move");
			exchange.gameObject.SetActive(false);
			move.gameObject.SetActive(false);
		}
			
	}
	/// <summary>
	/// Resets the slots like MSGCancel, then sends every team of the current fight type, in one
	/// TopArenaType, as the team list to save.
	/// </summary>
	private void SaveEmbattle()
	{
		isMove=false;
		CancelBtn.SetActive (false);
		cutBtn.SetActive (true);
		for (int i=0; i<moreEmbattleS.Length; i++) {
			moreEmbattleS[i].GetComponent<BoxCollider>().enabled=false;
			UISprite bkBtn=PublicFunction.GetComponentByLocalPath<UISprite>(moreEmbattleS[i],"BG");
			bkBtn.spriteName="SG2_UI_Btoppvp_3v3or6v6";
			UISprite exchange=PublicFunction.GetComponentByLocalPath<UISprite>(moreEmbattleS[i].gameObject,"Exchange");
			UISprite move=PublicFunction.GetComponentByLocalPath<UISprite>(moreEmbattleS[i].gameObject,"Move");
			exchange.gameObject.SetActive(false);
			move.gameObject.SetActive(false);
		}
		for (int i=0; i<oneEmbattleS.Length; i++) {
			oneEmbattleS[i].GetComponent<BoxCollider>().enabled=false;
			UISprite bkBtn=PublicFunction.GetComponentByLocalPath<UISprite>(oneEmbattleS[i],"BG");
			bkBtn.spriteName="SG2_UI_Btoppvp_3v3or6v6";
			UISprite exchange=PublicFunction.GetComponentByLocalPath<UISprite>(oneEmbattleS[i].gameObject,"Exchange");
			UISprite move=PublicFunction.GetComponentByLocalPath<UISprite>(oneEmbattleS[i].gameObject,"Move");
			exchange.gameObject.SetActive(false);
			move.gameObject.SetActive(false);
		}
		List<TopArenaType> savedTypes = new List<TopArenaType> ();
		TopArenaType xInfo = new TopArenaType ();
		xInfo.byFightType=selfInfo.byFightType;
		for (int i=0; i<selfInfo.vecTeams.Count; i++) {
			xInfo.vecTeams.Add(selfInfo.vecTeams[i]);
		}
		savedTypes.Add (xInfo);
		TopArenaProxy.SendReqArenaSaveTeamInfo (savedTypes);
	}
	/// <summary>
	/// Same reset as MSGCancel without a sound. Navigation handlers call it so that swap mode never
	/// stays open behind another window.
	/// </summary>
	private void CloseCut()
	{
		isMove=false;
		CancelBtn.SetActive (false);
		cutBtn.SetActive (true);
		for (int i=0; i<moreEmbattleS.Length; i++) {
			moreEmbattleS[i].GetComponent<BoxCollider>().enabled=false;
			UISprite bkBtn=PublicFunction.GetComponentByLocalPath<UISprite>(moreEmbattleS[i],"BG");
			bkBtn.spriteName="SG2_UI_Btoppvp_3v3or6v6";
			UISprite exchange=PublicFunction.GetComponentByLocalPath<UISprite>(moreEmbattleS[i].gameObject,"Exchange");
			UISprite move=PublicFunction.GetComponentByLocalPath<UISprite>(moreEmbattleS[i].gameObject,"Move");
			exchange.gameObject.SetActive(false);
			move.gameObject.SetActive(false);
		}
		for (int i=0; i<oneEmbattleS.Length; i++) {
			oneEmbattleS[i].GetComponent<BoxCollider>().enabled=false;
			UISprite bkBtn=PublicFunction.GetComponentByLocalPath<UISprite>(oneEmbattleS[i],"BG");
			bkBtn.spriteName="SG2_UI_Btoppvp_3v3or6v6";
			UISprite exchange=PublicFunction.GetComponentByLocalPath<UISprite>(oneEmbattleS[i].gameObject,"Exchange");
			UISprite move=PublicFunction.GetComponentByLocalPath<UISprite>(oneEmbattleS[i].gameObject,"Move");
			exchange.gameObject.SetActive(false);
			move.gameObject.SetActive(false);
		}
	}
	/// <summary>
	/// Marks the clicked slot as the source. Clicking it again cancels, and every other slot of the
	/// active layout shows Move and swaps with the source when clicked. Only the layout matching
	/// byFightType is rewired.
	/// </summary>
	private void MSGEmabttleItem(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(700039,0.0f);
		dwFormId = go.GetComponent<TopArenaMoveItem> ().dwFormId;
		isMove=false;
		if (selfInfo.byFightType == 3) {
			for (int i=0; i<oneEmbattleS.Length; i++) {
				UISprite exchange=PublicFunction.GetComponentByLocalPath<UISprite>(oneEmbattleS[i].gameObject,"Exchange");
				UISprite move=PublicFunction.GetComponentByLocalPath<UISprite>(oneEmbattleS[i].gameObject,"Move");
				if (oneEmbattleS[i].GetComponent<TopArenaMoveItem> ().dwFormId == dwFormId) {
					UIEventListener.Get (oneEmbattleS[i]).onClick = MSGCancel;
					UISprite bkBtn=PublicFunction.GetComponentByLocalPath<UISprite>(oneEmbattleS[i],"BG");
					bkBtn.spriteName="SG2_UI_Btoppvp_3v3or6v6";
					exchange.gameObject.SetActive(false);
					move.gameObject.SetActive(false);
				} else {
					UIEventListener.Get (oneEmbattleS[i]).onClick = MSGEmbattleMove;
					exchange.gameObject.SetActive(false);
					move.gameObject.SetActive(true);
				}
			}
		} else {
			for (int i=0; i<moreEmbattleS.Length; i++) {
				UISprite exchange=PublicFunction.GetComponentByLocalPath<UISprite>(moreEmbattleS[i].gameObject,"Exchange");
				UISprite move=PublicFunction.GetComponentByLocalPath<UISprite>(moreEmbattleS[i].gameObject,"Move");
				if (moreEmbattleS[i].GetComponent<TopArenaMoveItem> ().dwFormId == dwFormId) {
					UIEventListener.Get (moreEmbattleS[i]).onClick = MSGCancel;
					UISprite bkBtn=PublicFunction.GetComponentByLocalPath<UISprite>(moreEmbattleS[i],"BG");
					bkBtn.spriteName="SG2_UI_Btoppvp_3v3or6v6";
					exchange.gameObject.SetActive(false);
					move.gameObject.SetActive(false);
				} else {
					UIEventListener.Get (moreEmbattleS[i]).onClick = MSGEmbattleMove;
					exchange.gameObject.SetActive(false);
					move.gameObject.SetActive(true);
				}
			}
		}
	}
	/// <summary>
	/// Swaps the source chosen earlier with the clicked slot. The source position is passed as 0,
	/// and that position value is not read on the way to the swap.
	/// </summary>
	private void MSGEmbattleMove(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(700039,0.0f);
		isMove = false;
		SetItemEnterCamp (dwFormId, 0, go.GetComponent<TopArenaMoveItem> ().dwFormId, go.GetComponent<TopArenaMoveItem> ().pos);
	}
	/// <summary>
	/// Clears the mall proxy's received flag before asking for shop items, after the shop window
	/// has been opened.
	/// </summary>
	private void MSGShop(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(700039,0.0f);

		PlayerShopWnd.mTypeSign=7;//竞技商店 type=7
		Game.GetUIManager().OpenWnd(PlayerShopWnd.NAME,true,true,null,EUILayer.MaxLayer, false);
		MallProxy mallProxy = Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
		if (mallProxy != null)
		{
			mallProxy.isRecvData = false;
			mallProxy.SendShopDatasItems();
		}
		CloseCut();
	}

	/// <summary>
	/// Sets the button's own widget alpha. Each direct child with both a widget and a label gets an
	/// outline at alpha 1 or above, and no effect below that. Deeper descendants are not changed.
	/// </summary>
	private void SetStarUpBtnAlpha(float value, GameObject btn)
	{
		if (btn.GetComponent<UIWidget>() != null)
		{
			btn.GetComponent<UIWidget>().alpha = value;
		}
		for (int i = 0; i < btn.transform.childCount; i++)
		{
			GameObject tempObj = btn.transform.GetChild(i).gameObject;
			if (tempObj.GetComponent<UIWidget>() != null && tempObj.GetComponent<UILabel>() != null)
			{
				if (value >= 1f)
				{
					tempObj.GetComponent<UILabel>().effectStyle = UILabel.Effect.Outline;
				}
				else
				{
					tempObj.GetComponent<UILabel>().effectStyle = UILabel.Effect.None;
				}
			}
		}
	}
}
