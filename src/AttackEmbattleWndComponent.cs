/*
 * Builds and runs a pre-battle lineup screen for trial, camp, team, invade and two arena-style
 * modes. Init stores the open data and calls a mode-specific Gain* loader. Each loader fills a
 * candidate list, places already-assigned heroes into six slots, binds the scrolling list to
 * InitHeroData, draws the enemy side, and totals power and speed. Clicks on list items or slots go
 * through MSGUpBattle and MSGUnBattle. These keep three things in step: the six-entry arrays
 * mineEmbattleHeros and friendEmbattleHeros, the counter sum, and the slot visuals. After each
 * change they redraw the list, the totals and the empty-slot markers. MSGChallenge checks the
 * lineup, and SendEmbattle and ShowBattleWnd send it in the form each mode needs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SanGuo.Protocol;
using SanGuo.DB;
/// <summary>
/// Slot index i (0 to 5) always refers to child Hero_{i+1}. Server and saved data carry 1-based
/// positions (npos, pos, MainEmbattlePos), so they are reduced by one before indexing efp or the
/// lineup arrays.
/// </summary>
public class AttackEmbattleWndComponent : MonoBehaviour
{
	/// <summary>
	/// Notification id passed with a localized string to SendNotification for every on-screen tip
	/// this class raises.
	/// </summary>
	const int MessageTipNotify = 1114117;
	
	public GameObject attackObj;
	public GameObject defendObj;
	/// <summary>
	/// Parent for the short-lived copies that fly between list and slot. They are created under it
	/// and destroyed when their tween ends.
	/// </summary>
	Transform movePar;
	
	/**
	 * 我的部分控件绑定
	 */
	UILabel mySpeed;
	UILabel myName;
	UILabel myRank;
	UILabel myFight;
	
	
	/**
	 * 敌方部分控件绑定
	 */
	
	UILabel enemyName;
	UILabel enemyRank;
	UILabel enemyFight;
	UILabel enemySpeed;
	
	
	
	/**
	 * 战斗按钮
	 */
	public GameObject challengeBtn;
	/**
	 * 复活信息
	 */
	UILabel reviveSum;
	
	 
	/**
	 * 关闭按钮
	 */
	public GameObject close;
	/**
	 * 复活按钮
	 */
	GameObject addReviveBtn;
	Transform allResurgenceBtn;

	
	
	/**
	 * 好友控制界面
	 */
	public PUIWrapContent friendWrap;
	/**
	 * 更换好友的按钮
	 */
	public UISprite friendBtn;
	public UISprite friendBG;
	public UIPanel friendPan;
	UISprite friendShar;
	public UILabel friendCount;
	
	GameObject friendObj;
	public PUIWrapContent wrapContent;
	public TrialHeroItem heroItem;
	/// <summary>
	/// Candidates for the trial-style modes (trial, camp, team, invade). Each entry pairs hero data
	/// with a TTrialsAttr holding HP, anger and slot position. The wrap item index indexes this
	/// list directly, so any sort must be followed by a wrap refresh.
	/// </summary>
	List<HeroTrialProxy.TrialOneselfHero> trialsHeroSortList=new List<HeroTrialProxy.TrialOneselfHero>();
	/// <summary>
	/// Candidates for the two arena modes, taken from all owned heroes. A wrap item index indexes
	/// this list when embattleType is an arena mode.
	/// </summary>
	List<RecruitHero> heroSortList=new List<RecruitHero>();
	
	/// <summary>
	/// Goes up by a friend hero's power when one is placed and down when one is removed. It is
	/// reset to zero whenever own slots are rebuilt.
	/// </summary>
	float totalForce=0.0f;
	
	/// <summary>
	/// The six player-side slots and the six enemy-side slots, each resolved by child path in
	/// InitAttackObj and InitDefendObj.
	/// </summary>
	EmbattleFormationPos[] efp,enemyEFP;
	HeroTrialProxy trialProxy;
	
	/// <summary>
	/// MaxSum is the slot cap. It starts at 6 and every loader replaces it with EmbattleMaxSum().
	/// sum counts occupied slots, own and friend together. Every place step increments it and every
	/// remove step decrements it. MSGUpBattle refuses once sum reaches MaxSum, and ShowNoIcon
	/// compares the two to decide on empty markers.
	/// </summary>
	int MaxSum=6;
	int sum=0;
  	ulong enemyUid;
	
	/// <summary>
	/// Durations handed to EffOne. oneTime is used for the flash on a single changed slot. twoTime
	/// is used when a full lineup refuses another hero and every occupied slot flashes.
	/// </summary>
	float oneTime=1;
	float twoTime=2;
	
	/**
	 * 我的阵型
	 * 0--表示当前位置上没有英雄
	 */
	
	List<ulong> mineEmbattleHeros=new List<ulong>(){0,0,0,0,0,0};
	
	/**
	 * 好友的阵型
	 * 0--表示当前位置上没有英雄
	 */
	
	List<ulong> friendEmbattleHeros=new List<ulong>(){0,0,0,0,0,0};
	
	/// <summary>
	/// Friend heroes not yet used, rebuilt from FriendProxy.FrEmployHero. GainFriendHero searches
	/// it by the friend's uid. That uid, not a hero id, is what friendEmbattleHeros stores.
	/// </summary>
	List<SanGuo.Protocol.NGTEmployHero> friendHeroList=new List<SanGuo.Protocol.NGTEmployHero>();
	
	
	
	/// <summary>
	/// Current mode, set first in every loader. Every switch in the class branches on it, including
	/// EmbattleMaxSum, SetFieldHero and CalculateFight, so it must be assigned before those run.
	/// </summary>
	EmbattleProxy.EmbattleType embattleType;
	
	
	/// <summary>
	/// Open data kept from Init. EmbattleMaxSum reads the team monster from it,
	/// ShowHeroArenaMyEmbattle reads isOne, and ShowBattleWnd reads value1 and the team monster.
	/// </summary>
	AttackEmbattleWnd.OpenEmbattleData mData;
	/// <summary>
	/// Replaced by each loader. Only the fields for the current mode are filled; the rest keep
	/// their empty defaults.
	/// </summary>
	DefendPlayerData defendPlayerData=new DefendPlayerData();
	/**
	 * 团队战上阵限制说明
	 */
	UILabel LimitNum;
	/// <summary>
	/// Number of invade heroes flagged dead when the revive-all button was last set up. The
	/// confirmation text and diamond record multiply it by the per-hero cost.
	/// </summary>
	int resurgenceCount=0;
	/// <summary>
	/// Enemy-side data for one opening. trialsHeros is filled for trial and camp, teamHeros for
	/// team, arenaHeros for both arena modes, and invadeHeros for invade. GainEnemyTrialsEmbattle
	/// reads the one matching embattleType.
	/// </summary>
	public class DefendPlayerData
	{
		public string enemyName;
		public int enemyFight;
		public int enemyID;
		public int enemySpeed;
		public List<TTrialsAttr> trialsHeros=new List<TTrialsAttr>();
		public List<HeroHP> teamHeros=new List<HeroHP>();
		public NGTRoleFormInfo arenaHeros=new NGTRoleFormInfo();
		public List<InvadeMonsterHero> invadeHeros=new List<InvadeMonsterHero>();
	}
	
	/// <summary>
	/// Saved lineup read from PlayerPrefs. SetClientEmbattle keeps it six long and positional.
	/// SetOneEmbattle, when a saved string exists, keeps only the valid non-zero ids in saved
	/// order.
	/// </summary>
	List<ulong> oneEmbattle=new List<ulong>();
	/// <summary>
	/// Slot index of the last friend hero animated into a slot.
	/// </summary>
	int heroNum;
	HeroTrialProxy.TrialOneselfHero itemInfo;
	/// <summary>
	/// Guard so one press sends the lineup only once. SendEmbattle sets it and disables the
	/// challenge button; RefreshFriendHero clears it and re-enables the button.
	/// </summary>
	bool bl;
	/// <summary>
	/// Camera under the friend panel. Sliding it between local x 825 and 0 shows or hides the
	/// friend list.
	/// </summary>
	Camera newCamera;
	
	/// <summary>
	/// Binds the challenge and close buttons and links the friend-panel camera. Data loading waits
	/// for the separate public Init call.
	/// </summary>
	void Start()
	{
		UIEventListener.Get(challengeBtn).onClick=MSGChallenge;
		UIEventListener.Get(close).onClick=MSGEnemyInfoWndClose;
		
		SetNewCamera();
	}
	void Update()
	{
	}
	/// <summary>
	/// Resolves own-side labels, the revive-all button and the six slots by child path. It must run
	/// before anything indexes efp or writes to myName, myFight or mySpeed.
	/// </summary>
	void InitAttackObj()
	{
		myName=attackObj.GetComponentByLocalPath<UILabel>("Name");
		myFight=attackObj.GetComponentByLocalPath<UILabel>("Fighting");
		mySpeed=attackObj.GetComponentByLocalPath<UILabel>("Speed");
		allResurgenceBtn=base.gameObject.GetComponentByLocalPath<Transform>("MainPal/AllResurgenceBtn");
		efp=new EmbattleFormationPos[]{attackObj.GetComponentByLocalPath<EmbattleFormationPos>("Hero_1"),attackObj.GetComponentByLocalPath<EmbattleFormationPos>("Hero_2"),attackObj.GetComponentByLocalPath<EmbattleFormationPos>("Hero_3"),attackObj.GetComponentByLocalPath<EmbattleFormationPos>("Hero_4"),attackObj.GetComponentByLocalPath<EmbattleFormationPos>("Hero_5"),attackObj.GetComponentByLocalPath<EmbattleFormationPos>("Hero_6")};
		movePar=attackObj.GetComponentByLocalPath<Transform>("MovePart");
	}
	/// <summary>
	/// Resolves enemy-side labels and slots. The enemy drawing methods index enemyEFP and need this
	/// to have run first.
	/// </summary>
	void InitDefendObj()
	{
		enemyName=defendObj.GetComponentByLocalPath<UILabel>("Name");
		enemyFight=defendObj.GetComponentByLocalPath<UILabel>("Fighting");
		enemySpeed=defendObj.GetComponentByLocalPath<UILabel>("Speed");
		enemyEFP=new EmbattleFormationPos[]{defendObj.GetComponentByLocalPath<EmbattleFormationPos>("Hero_1"),defendObj.GetComponentByLocalPath<EmbattleFormationPos>("Hero_2"),defendObj.GetComponentByLocalPath<EmbattleFormationPos>("Hero_3"),defendObj.GetComponentByLocalPath<EmbattleFormationPos>("Hero_4"),defendObj.GetComponentByLocalPath<EmbattleFormationPos>("Hero_5"),defendObj.GetComponentByLocalPath<EmbattleFormationPos>("Hero_6")};
	}
	
	/**
	 * 初始化战斗界面，获取参数
	 * 1,我的信息面板：背景，战力
	 * 2,敌人的信息面板：背景，战力，头像
	 * 3、按钮，关闭按钮
	 */
	public void Init(AttackEmbattleWnd.OpenEmbattleData data)
	{
		// Steps run in this order: size the background, resolve controls, hide revive-all, store
		// mData, then load. Revive-all is hidden because only the invade loader turns it back on.
		// mData must be stored before loading because EmbattleMaxSum reads it in team mode.
		ShowBGSceneWith();
		InitAttackObj();
		InitDefendObj();
		allResurgenceBtn.gameObject.SetActive(false);
		mData = data;
		
		InitMyHeroData(data);
	}

	/// <summary>
	/// Stretches the background to the UI root size plus a margin. A 1280x720 root gives 1284x744.
	/// </summary>
	void ShowBGSceneWith()
	{
		UITexture texture = base.gameObject.GetComponentByLocalPath<UITexture>("BGPal/BG");
		Vector2 Imetre = Game.GetUIRootSize();
		int imgH = (int)Imetre.y + 24;
		int imgW = (int)Imetre.x + 4;
		texture.SetDimensions(imgW, imgH);
		
	}
	/// <summary>
	/// Public: hides the shade sprite if the path resolves, and does nothing otherwise.
	/// </summary>
	public void CloseShade()
	{
		UISprite Shade = base.gameObject.GetComponentByLocalPath<UISprite>("BGPal/Shade/Panel/Sprite");
		if (Shade != null)
		{
			Shade.gameObject.SetActive(false);
		}
		
	}
	/**
	 * 初始化我的英雄数据--我的阵型---现在已有，试炼，竞技场，叛军
	 */
	void InitMyHeroData(AttackEmbattleWnd.OpenEmbattleData data)
	{
		// Chooses the loader for the mode. Only trial mode shows the friend button and narrows the
		// list. trialProxy is assigned after GainHeroTrialsEmbattle and before SetFriendHero,
		// which reads trialProxy.trialTollgate. A type with no case leaves the window unpopulated.
		switch (data.embattleType)
		{
		case EmbattleProxy.EmbattleType.kTrialsFormId:	//试炼
			friendBtn.gameObject.SetActive(true);
			ShowFriendPanel(true);
			UIEventListener.Get(friendBtn.gameObject).onClick=MSGFeiend;
			GainHeroTrialsEmbattle(data);
			trialProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(HeroTrialProxy.NAME) as HeroTrialProxy;
			SetFriendHero();
			break;
		case EmbattleProxy.EmbattleType.AttackArena:		//竞技场
		case EmbattleProxy.EmbattleType.AttackPromotedArena:	//擂台赛
			friendBtn.gameObject.SetActive(false);
			ShowFriendPanel(false);
			GainHeroArenaEmbattle(data);
			break;
		case EmbattleProxy.EmbattleType.AttackMine:		//军营战
			friendBtn.gameObject.SetActive(false);
			ShowFriendPanel(false);
			GainHeroCampEmbattle(data);
			break;
		case EmbattleProxy.EmbattleType.TeamPveForm:		//天下无双
			friendBtn.gameObject.SetActive(false);
			ShowFriendPanel(false);
			GainHeroTeamEmbattle(data);
			break;
		case EmbattleProxy.EmbattleType.InvadeForm:		//叛军入侵
			friendBtn.gameObject.SetActive(false);
			ShowFriendPanel(false);
			GainHeroInvadeEmbattle(data);
			break;
		}
	}
	/**
	 * 武将界面大小设置
	 */
	void ShowFriendPanel(bool bl)
	{
		// With the friend panel the list clip is 830 tall and the list sits 23 units right to make
		// room for the friend button. Without it the clip is 875 and x is 0. The TweenPosition
		// target is set to the same spot, so a tween played on it ends where the list already is.
		if (bl)
		{
			wrapContent.transform.parent.GetComponent<UIPanel>().baseClipRegion=new Vector4(0,0,105,830);
			wrapContent.transform.parent.parent.transform.localPosition=new Vector3(23,-271);
			wrapContent.transform.parent.parent.GetComponent<TweenPosition>().to=new Vector3(23,-271);
		}
		else
		{
			wrapContent.transform.parent.GetComponent<UIPanel>().baseClipRegion=new Vector4(0,0,105,875);
			wrapContent.transform.parent.parent.transform.localPosition=new Vector3(0,-271);
			wrapContent.transform.parent.parent.GetComponent<TweenPosition>().to=new Vector3(0,-271);
		}
	}
	
	/**
	 * 获取试炼内的英雄信息
	 */
	void GainHeroTrialsEmbattle(AttackEmbattleWnd.OpenEmbattleData data)
	{
		// embattleType is set first because EmbattleMaxSum, SetFieldHero, the sort comparator path
		// and CalculateFight all branch on it. Enemy name, power, speed and lineup come from the
		// trial proxy's current enemy.
		embattleType = data.embattleType;
		
		HeroTrialProxy trialProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(HeroTrialProxy.NAME) as HeroTrialProxy;
		defendPlayerData=new DefendPlayerData();
		defendPlayerData.enemyName = trialProxy.trialEnemyHero.name;
		defendPlayerData.enemyFight = trialProxy.trialEnemyHero.unBattlePower;
		defendPlayerData.enemySpeed = trialProxy.trialEnemyHero.unSpeed;
		defendPlayerData.trialsHeros=trialProxy.trialEnemyHero.campHeroTIDList;
		gameObject.SetActive(true);
		
		PlayerProxy playerProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		/**
		 * (己方英雄格子，试炼界面才有武将遗留血量和护盾怒气)
		 */
		MaxSum=EmbattleMaxSum();
		myName.text = string.Format("[b]{0}[-]", playerProxy.name);
		// Copies the incoming list, so the sort below does not reorder data.trialMyHero.
		trialsHeroSortList=new List<HeroTrialProxy.TrialOneselfHero>(data.trialMyHero);
		// Slots are filled before sorting because SortTrialsHeroList moves heroes already in
		// mineEmbattleHeros to the front. The wrap is built after sorting so that item indices
		// match the final order.
		SetFieldHero(data.embattleType);
		trialsHeroSortList.Sort(SortTrialsHeroList);
		ShowTrialsWrap();
		
		GainEnemyTrialsEmbattle(defendPlayerData);
		CalculateFight();
		
		ShowNoIcon();
	}
	/**
	 * 获取军营战内的英雄信息
	 */
	void GainHeroCampEmbattle(AttackEmbattleWnd.OpenEmbattleData data)
	{
		// Pairs each of the camp's own entries with the recruit hero whose id is unHeroTid, and
		// keeps the server TTrialsAttr as is. Its npos and nCurHp then decide placement in
		// ShowHeroTrialsMyembattle.
		embattleType = data.embattleType;
		HeroProxy heroProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
		trialsHeroSortList=new List<HeroTrialProxy.TrialOneselfHero>();
		if (data.campHero.selfheros.Count > 0)
		{
			for (int i = 0; i < data.campHero.selfheros.Count; i++)
			{
				HeroTrialProxy.TrialOneselfHero heroInfo=new HeroTrialProxy.TrialOneselfHero();
				heroInfo.heroData=heroProxy.GetRecruitHero(data.campHero.selfheros[i].unHeroTid);
				heroInfo.tTrialsAttr=data.campHero.selfheros[i];
				trialsHeroSortList.Add(heroInfo);
			}
		}
		defendPlayerData=new DefendPlayerData();
		defendPlayerData.enemyName = data.campHero.szName;
		defendPlayerData.enemyFight = data.campHero.unBattlePower;
		defendPlayerData.enemySpeed = data.campHero.defendSpeed;
		defendPlayerData.trialsHeros=data.campHero.otherheros;
		gameObject.SetActive(true);
		
		PlayerProxy playerProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		/**
		 * (己方英雄格子，试炼界面才有武将遗留血量和护盾怒气)
		 */
		MaxSum=EmbattleMaxSum();
		myName.text = string.Format("[b]{0}[-]", playerProxy.name);
		SetFieldHero(data.embattleType);
		trialsHeroSortList.Sort(SortTrialsHeroList);
		ShowTrialsWrap();
		
		GainEnemyTrialsEmbattle(defendPlayerData);
		CalculateFight();
		
		ShowNoIcon();
	}
	/**
	 * 获取团队战内的英雄信息
	 */
	void GainHeroTeamEmbattle(AttackEmbattleWnd.OpenEmbattleData data)
	{
		embattleType = data.embattleType;
		
		HeroProxy heroProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
		TeamPVEProxy teamProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(TeamPVEProxy.NAME) as TeamPVEProxy;
		
		trialsHeroSortList=new List<HeroTrialProxy.TrialOneselfHero>();
		
		// Every owned hero becomes a candidate with full HP and its anger from AllProperty. Heroes
		// listed in the team challenge's Heroused set are marked dead with HP 0, so they show
		// grayed and cannot be clicked in this mode.
		List<RecruitHero> heroList = new List<RecruitHero>(heroProxy.HeroDataDic.Values);
		if (heroList.Count > 0)
		{
			for (int i = 0; i < heroList.Count; i++)
			{
				HeroTrialProxy.TrialOneselfHero heroInfo=new HeroTrialProxy.TrialOneselfHero();
				heroInfo.heroData=heroList[i];
				heroInfo.tTrialsAttr=new TTrialsAttr();
				heroInfo.tTrialsAttr.unHeroTid=(uint)heroList[i].Uid;
				heroInfo.tTrialsAttr.nAnger=(uint)heroList[i].AllProperty[CommonDefine.HeroProperty.Anger];
				heroInfo.tTrialsAttr.nCurHp=(uint)heroList[i].AllProperty[CommonDefine.HeroProperty.HP];
				heroInfo.tTrialsAttr.nOriHp=(uint)heroList[i].AllProperty[CommonDefine.HeroProperty.HP];
				heroInfo.isTrial=false;
				heroInfo.isDie=false;
				if (teamProxy.TeamChallenge.MyPlayer.Heroused.Count > 0)
				{
					if (teamProxy.TeamChallenge.MyPlayer.Heroused.Contains((uint)heroList[i].Uid))
					{
						heroInfo.isDie=true;
						heroInfo.tTrialsAttr.nCurHp=0;
					}
				}
				trialsHeroSortList.Add(heroInfo);
			}
		}
		defendPlayerData=new DefendPlayerData();
		// The monster row gives the enemy display name here and the slot limit text at the end.
		// EmbattleMaxSum reads the same row again to cap MaxSum.
		TeamChallengeMonster tcmon = DBStore.instance.getTeamChallengeMonster((int)data.teamEnemyHero.monsterDetail.monsterID);
		defendPlayerData.enemyName =Game.GetLanguageByKey( tcmon.NameLanguageId);
		defendPlayerData.enemyFight = data.teamEnemyHero.power;
		defendPlayerData.enemySpeed = data.teamEnemyHero.speed;
		defendPlayerData.teamHeros=data.teamEnemyHero.monsterDetail.heros;
		gameObject.SetActive(true);
		
		PlayerProxy playerProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		/**
		 * (己方英雄格子，试炼界面才有武将遗留血量和护盾怒气)
		 */
		MaxSum=EmbattleMaxSum();
		myName.text = string.Format("[b]{0}[-]", playerProxy.name);
		SetFieldHero(data.embattleType);
		trialsHeroSortList.Sort(SortTrialsHeroList);
		ShowTrialsWrap();
		
		GainEnemyTrialsEmbattle(defendPlayerData);
		CalculateFight();
		
		ShowNoIcon();
		
		LimitNum=base.gameObject.GetComponentByLocalPath<UILabel>("MainPal/BG/LimitNum");
		if (tcmon!=null)
			LimitNum.text = Game.GetLanguageByKey(tcmon.TeamLimitDesLanguage);
	}
	/**
	 * 获取叛军入侵信息
	 */
	void GainHeroInvadeEmbattle(AttackEmbattleWnd.OpenEmbattleData data)
	{
		// SetClientEmbattle runs first so that oneEmbattle holds the saved positional lineup. Each
		// candidate found in it gets npos equal to index plus one. For example, a saved
		// "0,12,0,0,0,0" gives hero 12 npos 2, so ShowHeroTrialsMyembattle puts it at slot index 1
		// unless it is dead.
		embattleType = data.embattleType;
		
		InvadeProxy invadeProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(InvadeProxy.NAME) as InvadeProxy;
		trialsHeroSortList=new List<HeroTrialProxy.TrialOneselfHero>();
		SetClientEmbattle(embattleType);
		// Incremented for each hero flagged dead, so it ends as the number of heroes a revive-all
		// would cover.
		int alive=0;
		if (invadeProxy.GetInvadeData.GetHeroDataList.Count > 0)
		{
			for (int i = 0; i < invadeProxy.GetInvadeData.GetHeroDataList.Count; i++)
			{
				HeroTrialProxy.TrialOneselfHero heroInfo=new HeroTrialProxy.TrialOneselfHero();
				heroInfo.heroData=invadeProxy.GetInvadeData.GetHeroDataList[i].GetHeroData;
				heroInfo.tTrialsAttr=new TTrialsAttr();
				heroInfo.tTrialsAttr.unHeroTid=(uint)invadeProxy.GetInvadeData.GetHeroDataList[i].GetHeroData.Uid;
				heroInfo.tTrialsAttr.nAnger=(uint)invadeProxy.GetInvadeData.GetHeroDataList[i].GetAnger;
				heroInfo.tTrialsAttr.nCurHp=(uint)invadeProxy.GetInvadeData.GetHeroDataList[i].GetHp;
				heroInfo.tTrialsAttr.nOriHp=(uint)invadeProxy.GetInvadeData.GetHeroDataList[i].GetMaxHp;
				heroInfo.isTrial=false;
				heroInfo.isDie=invadeProxy.GetInvadeData.GetHeroDataList[i].GetDie;
				heroInfo.dieTime=invadeProxy.GetInvadeData.GetHeroDataList[i].GetDieTime;
				if (heroInfo.isDie)
				{
					alive++;
				}
				if (oneEmbattle.Contains(invadeProxy.GetInvadeData.GetHeroDataList[i].GetHeroData.Uid))
				{
					heroInfo.tTrialsAttr.npos=(byte)(oneEmbattle.IndexOf(invadeProxy.GetInvadeData.GetHeroDataList[i].GetHeroData.Uid)+1);
				}
				trialsHeroSortList.Add(heroInfo);
			}
		}
		defendPlayerData=new DefendPlayerData();
		defendPlayerData.invadeHeros=invadeProxy.GetInvadeData.GetMonsterList;
		gameObject.SetActive(true);
		
		PlayerProxy playerProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		/**
		 * (己方英雄格子，试炼界面才有武将遗留血量和护盾怒气)
		 */
		MaxSum=EmbattleMaxSum();
		myName.text = string.Format("[b]{0}[-]", playerProxy.name);
		SetFieldHero(data.embattleType);
		trialsHeroSortList.Sort(SortTrialsHeroList);
		ShowTrialsWrap();
		
		GainEnemyTrialsEmbattle(defendPlayerData);
		CalculateFight();
		ShowNoIcon();
		// Shows revive-all with the dead count and prices it.
		ShowAllResurgence(alive);
	}
	/**
	 * 刷新叛军入侵的UI显示
	 */
	public void RefreshInvadeWrap()
	{
		// Public. Rebuilds the invade candidates from the proxy in the same way as the loader,
		// keeping the npos taken from oneEmbattle at open time. It re-prices revive-all, re-sorts
		// and refreshes the list. Slots and totals are left untouched.
		InvadeProxy invadeProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(InvadeProxy.NAME) as InvadeProxy;
		trialsHeroSortList.Clear();
		int alive=0;
		if (invadeProxy.GetInvadeData.GetHeroDataList.Count > 0)
		{
			for (int i = 0; i < invadeProxy.GetInvadeData.GetHeroDataList.Count; i++)
			{
				HeroTrialProxy.TrialOneselfHero heroInfo=new HeroTrialProxy.TrialOneselfHero();
				heroInfo.heroData=invadeProxy.GetInvadeData.GetHeroDataList[i].GetHeroData;
				heroInfo.tTrialsAttr=new TTrialsAttr();
				heroInfo.tTrialsAttr.unHeroTid=(uint)invadeProxy.GetInvadeData.GetHeroDataList[i].GetHeroData.Uid;
				heroInfo.tTrialsAttr.nAnger=(uint)invadeProxy.GetInvadeData.GetHeroDataList[i].GetAnger;
				heroInfo.tTrialsAttr.nCurHp=(uint)invadeProxy.GetInvadeData.GetHeroDataList[i].GetHp;
				heroInfo.tTrialsAttr.nOriHp=(uint)invadeProxy.GetInvadeData.GetHeroDataList[i].GetMaxHp;
				heroInfo.isTrial=false;
				heroInfo.isDie=invadeProxy.GetInvadeData.GetHeroDataList[i].GetDie;
				heroInfo.dieTime=invadeProxy.GetInvadeData.GetHeroDataList[i].GetDieTime;
				if (heroInfo.isDie)
				{
					alive++;
				}
				if (oneEmbattle.Contains(invadeProxy.GetInvadeData.GetHeroDataList[i].GetHeroData.Uid))
				{
					heroInfo.tTrialsAttr.npos=(byte)(oneEmbattle.IndexOf(invadeProxy.GetInvadeData.GetHeroDataList[i].GetHeroData.Uid)+1);
				}
				trialsHeroSortList.Add(heroInfo);
			}
		}
		ShowAllResurgence(alive);
		trialsHeroSortList.Sort(SortTrialsHeroList);
		wrapContent.RefreshList();
	}
	/// <summary>
	/// Shows revive-all and moves the challenge button beside it. Price is count times element 1 of
	/// barbarian base row 6; 3 dead heroes at 20 each show 60. If the diamond check fails, the
	/// price turns red and the click handler is removed. With no dead heroes the price is hidden
	/// and the button disabled.
	/// </summary>
	void ShowAllResurgence(int count)
	{
		resurgenceCount=count;
		allResurgenceBtn.gameObject.SetActive(true);
		challengeBtn.transform.localPosition=new Vector3(2.5f,-70);
		UISprite btn=allResurgenceBtn.GetComponentByLocalPath<UISprite>("AllResurgenceBtn");
		UILabel gold=allResurgenceBtn.GetComponentByLocalPath<UILabel>("Gold");
		if (count >0)
		{
			SelectBtnColor(btn,true);
			gold.gameObject.SetActive(true);
			
			List<int> reviveCost = new List<int>();
			reviveCost = DBStore.instance.getBarbarianBase(6).Value;
			if (ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND, reviveCost[1]*count, true))
			{
				gold.text=string.Format("[b]{0}", count*reviveCost[1]);
				UIEventListener.Get(btn.gameObject).onClick=MSGAllResurgence;
			}
			else
			{
				gold.text=string.Format("[b][FF0000]{0}", count*reviveCost[1]);
				UIEventListener.Get(btn.gameObject).onClick=null;
				SelectBtnColor(btn,false);
				
			}
		}
		else
		{
			gold.gameObject.SetActive(false);
			SelectBtnColor(btn,false);
		}
	}
	/// <summary>
	/// Asks for confirmation with the same total as the button. On confirm it sends
	/// SendInvadeBuyAlive with 0 in place of the hero uid that the single revive sends, and records
	/// the diamond use.
	/// </summary>
	void MSGAllResurgence(GameObject go)
	{
		string msg=string.Empty;
		List<int> cost = new List<int>();
		
		cost = DBStore.instance.getBarbarianBase(6).Value;
		if (cost!=null)
		{
			msg=Game.GetLanguageByKey("Barbarian00030",resurgenceCount*cost[1]).Replace("\\n","\n");
		}
		InvadeProxy invadeProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(InvadeProxy.NAME) as InvadeProxy;
		ErrorCodeWnd.OpenSecondaryConfirmation(msg,delegate(){
			Game.GetAudioManager().PlayUIAudio(1002);
			invadeProxy.SendInvadeBuyAlive(0);
			PlayerProxy playerProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
			playerProxy.SetDiamondUse(PlayerProxy.DiamondUse.ARMY_BUYCOLONEL,1, resurgenceCount*cost[1]);
		});
	}
	/**
	 * 控制按钮颜色
	 */
	void SelectBtnColor(UISprite btn,bool bl)
	{
		// Enabling turns the collider on with a white sprite and light label colors. Disabling
		// turns the collider off and blacks out the sprite, so the button cannot be pressed.
		UILabel label=btn.GetComponentByLocalPath<UILabel>("Label");
		
		if (bl)
		{
			btn.GetComponent<BoxCollider>().enabled=true;
			btn.GetComponent<UISprite>().color=Color.white;
			label.color=new Color32(255,248,248,255);
			label.effectColor=new Color32(156,167,0,255);
		}
		else
		{
			
			label.color=new Color32(253,253,253,255);
			label.effectColor=new Color32(103,103,103,255);
			
			btn.GetComponent<BoxCollider>().enabled=false;
			btn.GetComponent<UISprite>().color=Color.black;
		}
	}

	/**
	 * 获取竞技场信息
	 */
	void GainHeroArenaEmbattle(AttackEmbattleWnd.OpenEmbattleData data)
	{
		// Arena candidates are all owned heroes. The enemy is drawn before own slots here, which
		// is harmless because the two sides share no state. SetFieldHero must still come before
		// the sort so placed heroes sort first.
		embattleType=data.embattleType;
		HeroProxy heroProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
		
		
		heroSortList = new List<RecruitHero>(heroProxy.HeroDataDic.Values);
		
		
		defendPlayerData=new DefendPlayerData();
		
		
		defendPlayerData.arenaHeros=data.arenaEnemyHero;
		
		
		MaxSum=EmbattleMaxSum();
		
		PlayerProxy playerProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		myName.text = string.Format("[b]{0}[-]", playerProxy.name);
		
		GainEnemyTrialsEmbattle(defendPlayerData);
		
		SetFieldHero(data.embattleType);
		heroSortList.Sort(SortHeroList);
		
		ShowArenaHeroWrap();
		
		CalculateFight();
		
		ShowNoIcon();
	}
	
	/// <summary>
	/// Walks the Form table and keeps FormNum from the last row visited whose RoleLevel is at or
	/// below the player level. With rows in ascending level order this is the highest unlocked
	/// count; if none qualify the result is 0. In team mode it is also capped by the monster's
	/// AvailableHeroNum: 5 unlocked and 3 allowed gives 3.
	/// </summary>
	int EmbattleMaxSum()
	{
		int count=0;
		Dictionary<int,Form> formDic=DBStore.instance.FormDic();
		PlayerProxy playerProxy =CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME)as PlayerProxy;
		foreach (KeyValuePair<int,Form> pair in formDic)
		{
			if (pair.Value.RoleLevel <= playerProxy.level)
			{
				count=pair.Value.FormNum;
			}
		}
		
		
		if (embattleType == EmbattleProxy.EmbattleType.TeamPveForm)
		{
			TeamChallengeMonster tcmon = DBStore.instance.getTeamChallengeMonster((int)mData.teamEnemyHero.monsterDetail.monsterID);
			if (tcmon!=null)
			{
				if (count < tcmon.AvailableHeroNum)
					return count;
				else
					return tcmon.AvailableHeroNum;
			}
		}
		return count;
	}
	
	/// <summary>
	/// Arena modes total own heroes only; the trial-style modes also add a placed friend.
	/// </summary>
	void CalculateFight()
	{
		switch (embattleType)
		{
		case EmbattleProxy.EmbattleType.AttackArena:
		case EmbattleProxy.EmbattleType.AttackPromotedArena:
			CalculateArenaFight();
			break;
		case EmbattleProxy.EmbattleType.AttackMine:			//军营战
		case EmbattleProxy.EmbattleType.TeamPveForm:		//天下无双
		case EmbattleProxy.EmbattleType.kTrialsFormId:		//试炼
		case EmbattleProxy.EmbattleType.InvadeForm:			//推图
			CalculateTrialsFight();
			break;
		}
	}
	/**
	 * 获取参战战力和速度
	 */
	void CalculateTrialsFight()
	{
		// Sums MaxFight and the Speed property of each placed own hero found in
		// trialsHeroSortList, then adds the friend's power and speed. Speed is a sum, not an
		// average. Ids missing from the list add nothing.
		int totalFight=0;
		int speed=0;
		for (int i = 0; i < mineEmbattleHeros.Count; i++)
		{
			if (mineEmbattleHeros[i] != 0)
			{
				if (GainTrialHero(mineEmbattleHeros[i]) != null)
				{
					totalFight+=GainTrialHero(mineEmbattleHeros[i]).heroData.MaxFight;
					speed+=GainTrialHero(mineEmbattleHeros[i]).heroData.AllProperty[CommonDefine.HeroProperty.Speed];
				}
			}
		}
		for (int i = 0; i < friendEmbattleHeros.Count; i++)
		{
			if (friendEmbattleHeros[i] != 0)
			{
				if (GainFriendHero((uint)friendEmbattleHeros[i]) != null)
				{
					totalFight+=GainFriendHero((uint)friendEmbattleHeros[i]).power;
					speed+=GainFriendHero((uint)friendEmbattleHeros[i]).speed;
				}
			}
		}
		mySpeed.text=string.Format("[b]{0}[-]",speed );
		myFight.text = string.Format("[b]{0}[-]", totalFight);
	}
	/**
	 * 获取对应英雄信息--试炼
	 */
	HeroTrialProxy.TrialOneselfHero GainTrialHero(ulong heroID)
	{
		// Linear search by hero Uid; returns null when the list is empty or has no match.
		if (trialsHeroSortList.Count > 0)
		{
			for (int i=0; i<trialsHeroSortList.Count; i++)
			{
				if (trialsHeroSortList[i].heroData.Uid==heroID)
				{
					return trialsHeroSortList[i];
				}
			}
		}
		return null;
	}
	
	/**
	 * 获取对应英雄信息------竞技场
	 */
	RecruitHero GainHero(ulong heroID)
	{
		// Linear search in heroSortList by Uid; returns null when nothing matches.
		if (heroSortList.Count > 0)
		{
			for (int i=0; i<heroSortList.Count; i++)
			{
				if (heroSortList[i].Uid==heroID)
				{
					return heroSortList[i];
				}
			}
		}
		return null;
	}

	/**
	 * 获取 战力和速度
	 */
	void CalculateArenaFight()
	{
		// Same totals as the trial version but from RecruitHero properties, with no friend
		// contribution.
		int speed=0;
		int totalFight=0;
		for (int i = 0; i < mineEmbattleHeros.Count; i++)
		{
			if (mineEmbattleHeros[i] != 0)
			{
				if (GainHero(mineEmbattleHeros[i]) != null)
				{
					totalFight+=GainHero(mineEmbattleHeros[i]).MaxFight;
					speed+=GainHero(mineEmbattleHeros[i]).AllProperty[CommonDefine.HeroProperty.Speed];
				}
			}
		}
		myFight.text = string.Format("[b]{0}[-]", totalFight);
		mySpeed.text=string.Format("[b]{0}",speed );
	}
	
	/**
	 * 显示英雄---试炼界面已有英雄
	 */
	void ShowHeroTrialsMyembattle(List<HeroTrialProxy.TrialOneselfHero> info)
	{
		// Resets the own lineup and sum, points each slot's move component at this window and
		// wires slot clicks to MSGUnBattle. It then places each candidate whose mode rules allow
		// it. friendEmbattleHeros is not reset here, but each placement zeroes the friend entry at
		// its slot.
		HeroProxy heroProxy=CALNEREN.Patterns.Facade.Instance.RetrieveProxy(HeroProxy.NAME)as HeroProxy;
		mineEmbattleHeros=new List<ulong>(){0,0,0,0,0,0};
		sum=0;
		totalForce=0;
		for (int i = 0; i < efp.Length; i++)
		{
			efp[i].GetComponent<AttackEmbattleItemMove>().tfw=this;
			UIEventListener.Get(efp[i].gameObject).onClick = MSGUnBattle;				//已有已上场的英雄移动 
		}
		for (int i = 0; i < info.Count; i++)
		{
			/**
			 * 有格子的，不满足条件的，死亡的都灰了
			 */
			if (embattleType == EmbattleProxy.EmbattleType.kTrialsFormId)
			{//歷練陣型单独設置
				// In trial mode a hero is placed only if its level is at least the unlock level in
				// trial base row 10, it is flagged isBattle and it is not dead. Its slot comes
				// from npos.
				uint unlockLv = 0;
				uint.TryParse(DBStore.instance.getTrialBase(10).Value,out unlockLv);
				if (info[i].heroData.Level >= unlockLv && info[i].isBattle && !info[i].isDie)
				{
					sum ++;
					SetTrialsEmbattlePosData(info[i].tTrialsAttr.npos - 1,info[i]);
				}
			}
			else if (embattleType == EmbattleProxy.EmbattleType.AttackMine)
			{
				if (info[i].tTrialsAttr.npos !=0 && info[i].tTrialsAttr.nCurHp > 0)
				{
					sum +=1;
					SetTrialsEmbattlePosData(info[i].tTrialsAttr.npos - 1,info[i]);
				}
			}
			else if (embattleType == EmbattleProxy.EmbattleType.TeamPveForm)
			{
				if (info[i].tTrialsAttr.npos!=0 && !info[i].isDie)
				{
					sum++;
					SetTrialsEmbattlePosData(info[i].tTrialsAttr.npos-1,info[i]);
				}
			}
			else if (embattleType == EmbattleProxy.EmbattleType.InvadeForm)
			{
				if (info[i].tTrialsAttr.npos!=0 && !info[i].isDie)
				{
					sum++;
					SetTrialsEmbattlePosData(info[i].tTrialsAttr.npos-1,info[i]);
				}
			}
		}
	}
	
	/**
	 * 显示英雄---试炼界面已有英雄
	 */
	void ShowTrialsWrap()
	{
		// Sizes the wrap to the candidate count and binds InitHeroData before Reset, so the first
		// draw already uses the current list. Scrolling is turned off at six or fewer, where
		// everything fits.
		wrapContent.maxNum=trialsHeroSortList.Count;
		wrapContent.first=0;
		wrapContent.updateItemCallback = InitHeroData;
		wrapContent.Reset(false);
		
		if (wrapContent.maxNum <= 6)
		{
			wrapContent.transform.parent.GetComponent<UIScrollView>().enabled=false;
		}
		else
		{
			wrapContent.transform.parent.GetComponent<UIScrollView>().enabled=true;
		}
	}
	
	/**
	 * 显示英雄---竞技场界面已有英雄
	 */
	void ShowHeroArenaMyEmbattle(List<RecruitHero> info)
	{
		// When mData.isOne is set, the saved lineup from SetOneEmbattle is used and each existing
		// hero goes to its index in that list. Otherwise each hero flagged MainEmbattleBL goes to
		// MainEmbattlePos minus one.
		mineEmbattleHeros=new List<ulong>(){0,0,0,0,0,0};
		sum=0;
		totalForce=0;
		for (int i = 0; i < efp.Length; i++)
		{
			efp[i].GetComponent<AttackEmbattleItemMove>().tfw=this;
			UIEventListener.Get(efp[i].gameObject).onClick = MSGUnBattle;				//已有已上场的英雄移动 
		}
		if (mData.isOne)
		{
			HeroProxy heroProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
			SetOneEmbattle();
			if (oneEmbattle.Count>0)
			{
				for (int i = 0; i < oneEmbattle.Count; i++)
				{
					if (heroProxy.GetRecruitHero(oneEmbattle[i])!=null)
					{
						sum ++;
						SetArenaEmbattlePosData(i,heroProxy.GetRecruitHero(oneEmbattle[i]));
					}
				}
			}
		}
		else
		{
			for (int i = 0; i < info.Count; i++)
			{
				if (info[i].MainEmbattleBL)
				{
					sum++;
					SetArenaEmbattlePosData(info[i].MainEmbattlePos-1,info[i]);
				}
			}
		}
	}
	
	void ShowArenaHeroWrap()
	{
		wrapContent.maxNum=heroSortList.Count;
		wrapContent.first=0;
		wrapContent.updateItemCallback = InitHeroData;
		wrapContent.Reset(false);
		
		if (wrapContent.maxNum <= 6)
		{
			wrapContent.transform.parent.GetComponent<UIScrollView>().enabled=false;
		}
		else
		{
			wrapContent.transform.parent.GetComponent<UIScrollView>().enabled=true;
		}
	}
	
	/// <summary>
	/// The key is the user id followed by 101; user 5001 gives "5001101". A saved comma list is
	/// parsed entry by entry and non-numeric text makes ulong.Parse throw. Zeros are dropped, and
	/// ids no longer owned are logged and dropped. With no saved string, a six-entry positional
	/// list is built from each hero's MainEmbattlePos.
	/// </summary>
	void SetOneEmbattle()
	{
		oneEmbattle.Clear();
		HeroProxy heroProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
		PlayerProxy playerProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		string key = string.Format("{0}{1}", playerProxy.playerBaseInfo.userID, 101);
		string embattle = PlayerPrefs.GetString(key);
		if (embattle != string.Empty) {
			string[] id = embattle.Split(',');
			for (int i = 0; i < id.Length; i++) {
				if (ulong.Parse(id[i]) != 0) {
					if (heroProxy.GetRecruitHero(ulong.Parse(id[i])) != null) {
						oneEmbattle.Add(ulong.Parse(id[i]));
					}else{
                        Debug.LogError("错误ID"+id[i]);
					}
				}
			}
			
		}
		else
		{
			List<RecruitHero> heroList = new List<RecruitHero>(heroProxy.HeroDataDic.Values);
			oneEmbattle=new List<ulong>(){0,0,0,0,0,0};
			if (heroList.Count > 0)
			{
				for (int i = 0; i < heroList.Count; i++)
				{
					if (heroList[i].MainEmbattlePos>0)
					{
						oneEmbattle[heroList[i].MainEmbattlePos-1]=heroList[i].Uid;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Writes the six own slot ids as a comma list under user id plus the enum name. Slots
	/// [0,12,0,0,7,0] for user 5001 store "0,12,0,0,7,0" under "5001InvadeForm". The format has six
	/// placeholders, matching the six-entry array.
	/// </summary>
	void SaveClientEmbattle(EmbattleProxy.EmbattleType type)
	{
		object[] id=new object[mineEmbattleHeros.Count];
		PlayerProxy playerProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		for (int i = 0; i < mineEmbattleHeros.Count; i++) {
			id[i]=mineEmbattleHeros[i];
		}
		string lineupText=string.Format("{0},{1},{2},{3},{4},{5}",id);
		PlayerProxy player = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		string key = string.Format("{0}{1}",player.playerBaseInfo.userID, type);
		PlayerPrefs.SetString(key,lineupText);
	}
	/// <summary>
	/// Reads the key SaveClientEmbattle writes and keeps positions: entry i goes to slot i. Zeros
	/// and ids no longer owned leave 0 there. Without a saved string it falls back to
	/// MainEmbattlePos.
	/// </summary>
	void SetClientEmbattle(EmbattleProxy.EmbattleType type)
	{
		oneEmbattle.Clear();
		HeroProxy heroProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
		PlayerProxy playerProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		string key = string.Format("{0}{1}", playerProxy.playerBaseInfo.userID, type);
		string embattle = PlayerPrefs.GetString(key);
		oneEmbattle=new List<ulong>(){0,0,0,0,0,0};
		if (embattle != string.Empty) {
			string[] id = embattle.Split(',');
			for (int i = 0; i < id.Length; i++) {
				if (ulong.Parse(id[i]) != 0) {
					if (heroProxy.GetRecruitHero(ulong.Parse(id[i])) != null) {
						oneEmbattle[i]=ulong.Parse(id[i]);
					}else{
						Debug.LogError("错误ID"+id[i]);
					}
				}
			}
			
		}
		else
		{
			List<RecruitHero> heroList = new List<RecruitHero>(heroProxy.HeroDataDic.Values);
			if (heroList.Count > 0)
			{
				for (int i = 0; i < heroList.Count; i++)
				{
					if (heroList[i].MainEmbattlePos > 0)
					{
						oneEmbattle[heroList[i].MainEmbattlePos - 1]=heroList[i].Uid;
					}
				}
			}
		}
	}
	
	
	/**
	 * 获取上场英雄
	 */
	void SetFieldHero(EmbattleProxy.EmbattleType type)
	{
		// Picks which candidate list fills the slots; the two lists never mix within one opening.
		switch (type)
		{
		case EmbattleProxy.EmbattleType.AttackArena:
		case EmbattleProxy.EmbattleType.AttackPromotedArena:
			ShowHeroArenaMyEmbattle(heroSortList);
			break;
		case EmbattleProxy.EmbattleType.AttackMine:				//军营战
		case EmbattleProxy.EmbattleType.TeamPveForm:			//天下无双
		case EmbattleProxy.EmbattleType.kTrialsFormId:			//试炼
		case EmbattleProxy.EmbattleType.InvadeForm:				//推图
			ShowHeroTrialsMyembattle(trialsHeroSortList);
			break;
		}
	}
	
	/**
	 * 编辑item内容
	 */
	void InitHeroData(GameObject item, int index)
	{
		// Wrap callback. It forwards to the item builder whose list matches the mode, so index
		// refers to heroSortList or trialsHeroSortList accordingly.
		switch (embattleType)
		{
		case EmbattleProxy.EmbattleType.AttackMine:			//军营战
		case EmbattleProxy.EmbattleType.TeamPveForm:		//天下无双
		case EmbattleProxy.EmbattleType.kTrialsFormId:		//试炼
		case EmbattleProxy.EmbattleType.InvadeForm:			//推图
			InitTrialsHeroDataItem(item,index);
			break;
		case EmbattleProxy.EmbattleType.AttackArena:
		case EmbattleProxy.EmbattleType.AttackPromotedArena:
			InitArenaHeroDataItem(item,index);
			break;
		}
		
	}
	/// <summary>
	/// A recycled wrap item may already hold an icon; HeroItem reuses the child named BtnIcon
	/// instead of adding another. The item is scaled to 0.7 and the icon is offset 8 units right.
	/// </summary>
	void InitTrialsHeroDataItem(GameObject item, int index)
	{
		item.name = index.ToString();
		Transform movet = item.GetComponent<Transform>();
		GameObject icons = null;
		HeroTrialProxy.TrialOneselfHero oh = trialsHeroSortList[index];
		
		icons = HeroItem(item, (int)oh.heroData.SkinID, (int)oh.heroData.Level, oh.heroData.Grade, oh.heroData.Star, (int)oh.heroData.Uid, EmbattleProxy.HeroType.Mine, oh.heroData.EvolutionID, (uint)oh.heroData.HeroTalentData.AwakeLevel, (uint)oh.heroData.GetHeroArms.GetLevel);
		item.transform.localScale = Vector3.one * 0.7f;
		icons.transform.localPosition = Vector3.zero+new Vector3(8f,0);
		icons.name = "BtnIcon";
		icons.transform.localScale = Vector3.one;
		
		// A dead hero is grayed with HP and anger at 0. Camp and team items take no click. An
		// invade item opens the single revive and shows its death countdown. A trial item opens
		// the trial revive. Team mode uses its own death label text.
		if (HeroISDie(oh))
		{
			icons.GetComponent<UIIconManager>().ShowIfBattle(false);
			item.GetComponent<TrialHeroItem>().AngerValue(0,(int)oh.heroData.Uid);
			item.GetComponent<TrialHeroItem>().hp.value=0;
			item.GetComponent<BoxCollider>().enabled=true;
			icons.GetComponent<UIIconManager>().AllIconGray(true,oh.heroData.HeroDB.ItemColor);
			if (embattleType==EmbattleProxy.EmbattleType.TeamPveForm)
			{
				item.GetComponent<TrialHeroItem>().ShowDieLabel(true,"TowerTitle00018");
			}
			else
			{
				item.GetComponent<TrialHeroItem>().ShowDieLabel(true,"HeroUI000075");
			}
			if (embattleType==EmbattleProxy.EmbattleType.AttackMine || embattleType==EmbattleProxy.EmbattleType.TeamPveForm)
			{
				UIEventListener.Get(item).onClick=null;
			}
			else if (embattleType == EmbattleProxy.EmbattleType.InvadeForm)
			{
				UIEventListener.Get(item).onClick = MSGReqInvadeReliveHero;
				UI_DieTime dieTimer = item.GetComponentByLocalPath<UI_DieTime>("GameObject/Time");
				dieTimer.SetDieTime(oh.dieTime);
			}
			else
			{
				UIEventListener.Get(item).onClick=MSGReqTrialsReliveHero;
			}
		}
		else
		{
			
			UI_DieTime dieTimer = item.GetComponentByLocalPath<UI_DieTime>("GameObject/Time");
			dieTimer.SetDieTime(0);
			icons.GetComponent<UIIconManager>().AllIconGray(false,oh.heroData.HeroDB.ItemColor);
			item.GetComponent<TrialHeroItem>().AngerValue((int)oh.tTrialsAttr.nAnger,(int)oh.heroData.Uid);
			// HP bar is current over original HP; 300 of 1200 shows 0.25.
			item.GetComponent<TrialHeroItem>().hp.value=(float)oh.tTrialsAttr.nCurHp/(float)oh.tTrialsAttr.nOriHp;
			item.GetComponent<BoxCollider>().enabled=true;
			item.GetComponent<TrialHeroItem>().ShowDieLabel(false,"HeroUI000075");
			icons.GetComponent<BoxCollider>().enabled=false;
			// A placed hero's item removes it on click and records its slot index in pos, which
			// UnEmbattleItem needs. Unplaced items add on click and carry pos 0, which has no
			// meaning until they are placed.
			if (mineEmbattleHeros.Contains(oh.heroData.Uid))
			{
				UIEventListener.Get(item).onClick=MSGUnBattle;
				icons.GetComponent<UIIconManager>().TrialEmbattleCover(true);
				icons.GetComponent<UIIconManager>().ShowIfBattle(true);
				for (int i = 0; i < mineEmbattleHeros.Count; i++)
				{
					if (mineEmbattleHeros[i] == oh.heroData.Uid)
					{
						item.GetComponent<TrialHeroItem>().pos = i;
					}
				}
			}
			else
			{
				UIEventListener.Get(item).onClick=MSGUpBattle;
				icons.GetComponent<UIIconManager>().TrialEmbattleCover(false);
				icons.GetComponent<UIIconManager>().ShowIfBattle(false);
				item.GetComponent<TrialHeroItem>().pos = 0;
			}
		}
	}
	/// <summary>
	/// Arena heroes have no carried damage, so HP is always shown full and anger comes from the
	/// hero's own property. Clicks add or remove just as in the trial builder.
	/// </summary>
	void InitArenaHeroDataItem(GameObject item, int index)
	{
		item.name = index.ToString();
		Transform movet = item.GetComponent<Transform>();
		GameObject icons = null;
		RecruitHero hero = heroSortList[index];
		
		icons = HeroItem(item, (int)hero.SkinID, (int)hero.Level, hero.Grade, hero.Star, (int)hero.Uid, EmbattleProxy.HeroType.Mine, hero.EvolutionID, (uint)hero.HeroTalentData.AwakeLevel, (uint)hero.GetHeroArms.GetLevel);
		item.transform.localScale = Vector3.one * 0.7f;
		icons.transform.localPosition = Vector3.zero+new Vector3(8f,0);
		icons.name = "BtnIcon";
		icons.transform.localScale = Vector3.one;
		
		icons.GetComponent<UIIconManager>().AllIconGray(false,hero.HeroDB.ItemColor);
		item.GetComponent<TrialHeroItem>().AngerValue(hero.AllProperty[CommonDefine.HeroProperty.Anger],hero.HeroDB.HeroID);
		item.GetComponent<TrialHeroItem>().hp.value=1;
		item.GetComponent<BoxCollider>().enabled=true;
		item.GetComponent<TrialHeroItem>().ShowDieLabel(false,"HeroUI000075");
		icons.GetComponent<BoxCollider>().enabled=false;
		if (mineEmbattleHeros.Contains(hero.Uid))
		{
			UIEventListener.Get(item).onClick=MSGUnBattle;
			icons.GetComponent<UIIconManager>().TrialEmbattleCover(true);
			for (int i = 0; i < mineEmbattleHeros.Count; i++)
			{
				if (mineEmbattleHeros[i] == hero.Uid)
				{
					item.GetComponent<TrialHeroItem>().pos = i;
				}
			}
			icons.GetComponent<UIIconManager>().ShowIfBattle(true);
		}
		else
		{
			UIEventListener.Get(item).onClick=MSGUpBattle;
			icons.GetComponent<UIIconManager>().TrialEmbattleCover(false);
			icons.GetComponent<UIIconManager>().ShowIfBattle(false);
			item.GetComponent<TrialHeroItem>().pos = 0;
		}
		
		
	}
	
	/// <summary>
	/// nCurHp is unsigned, so this is true exactly when HP is zero.
	/// </summary>
	bool HeroISDie(HeroTrialProxy.TrialOneselfHero info)
	{
		if (info.tTrialsAttr.nCurHp <= 0)
		{
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Reuses an existing BtnIcon child so redraws of a recycled item do not pile up icons. skinID
	/// is looked up first in the hero table, then in the monster table, for the icon kind.
	/// SetMyIconData receives skinID in its heroID slot and heroID in its playerID slot, so the
	/// item's tid and uid become skinID. The heroID argument is kept only as playerID on friend
	/// items.
	/// </summary>
	GameObject HeroItem(GameObject item, int skinID, int level, int grade, int star, int heroID, EmbattleProxy.HeroType type, uint evolveid, uint awakeLv, uint armsLv)
	{
		GameObject icons = null;
		
		for (int i = 0; i < item.transform.childCount; i ++)
		{
			if (item.transform.GetChild(i).name.Contains("BtnIcon"))
			{
				icons = item.transform.GetChild(i).gameObject;
			}
		}
		if (DBStore.instance.HeroDic().ContainsKey(skinID))
		{
			icons = Game.GetResourceManager().GetIconByKey(icons, skinID, IconType.HeroIcon, 12, IconSize.Fine);
		}
		else if (DBStore.instance.MonsterBaseDic().ContainsKey(skinID))
		{
			icons = Game.GetResourceManager().GetIconByKey(icons, skinID, IconType.MonsterIcon, 12, IconSize.Fine);
		}
        icons.name = "BtnIcon";
		icons.transform.parent = item.transform;
		SetMyIconData(item,icons, level, grade, star, skinID, heroID, type, evolveid, awakeLv, armsLv);
		return icons;
	}
	
	/// <summary>
	/// Shared icon setup. The arms icon is set only once the player meets the arms feature's level
	/// requirement. The icon's own collider is turned off so clicks reach the list item. Items
	/// without a TrialHeroItem get the visuals only.
	/// </summary>
	static void SetMyIconData(GameObject item,GameObject icons, int level, int grade, int star, int heroID, int playerID, EmbattleProxy.HeroType type, uint evolveid, uint awakeLv, uint armsLv)
	{
		icons.GetComponent<UIIconManager>().ShowCheckedFrame(false);
		icons.GetComponent<UIIconManager>().SetNewHeroLv(level);
		icons.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)evolveid);
		icons.GetComponent<UIIconManager>().SetHeroAwake((int)awakeLv);
		if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_HERO_ARMS, 0))
		{
			icons.GetComponent<UIIconManager>().SetArmsIcon(heroID, (int)armsLv);
		}

		icons.GetComponent<UIIconManager>().SetStar(star, false);
		icons.GetComponent<BoxCollider>().enabled = false;
		if(item.GetComponent<TrialHeroItem>() != null)
		{
            item.GetComponent<TrialHeroItem>().tid = heroID;
			item.GetComponent<TrialHeroItem>().uid = (ulong)heroID;
			if (type==EmbattleProxy.HeroType.Friend)
			{
				item.GetComponent<TrialHeroItem>().playerID=(uint)playerID;
			}
			else
			{
				item.GetComponent<TrialHeroItem>().playerID=0;
			}
            item.GetComponent<TrialHeroItem>().heroType = type;
		}
	}
	
	/**
	 * 排序 试炼
	 */
	int SortTrialsHeroList(HeroTrialProxy.TrialOneselfHero a, HeroTrialProxy.TrialOneselfHero b)
	{
		// Placed heroes come before unplaced ones, and each group is ordered by MaxFight
		// descending. Placed A at 500 versus unplaced B at 900 returns -1, so A comes first. Two
		// unplaced heroes at 500 and 900 return 400, putting the 900 hero first.
		if (mineEmbattleHeros.Contains(a.heroData.Uid) && mineEmbattleHeros.Contains(b.heroData.Uid))
		{
			return (b.heroData.MaxFight - a.heroData.MaxFight);
		}
		else if (mineEmbattleHeros.Contains(a.heroData.Uid) && !mineEmbattleHeros.Contains(b.heroData.Uid))
		{
			return -1;
		}
		else if (!mineEmbattleHeros.Contains(a.heroData.Uid) && mineEmbattleHeros.Contains(b.heroData.Uid))
		{
			return 1;
		}
		else
		{
			return (b.heroData.MaxFight - a.heroData.MaxFight);
		}
	}
	/**
	 * 排序  竞技场
	 */
	int SortHeroList(RecruitHero a, RecruitHero b)
	{
		// Same order as the trial comparator, applied to RecruitHero.
		if (mineEmbattleHeros.Contains(a.Uid) && mineEmbattleHeros.Contains(b.Uid))
		{
			return (b.MaxFight - a.MaxFight);
		}
		else if (mineEmbattleHeros.Contains(a.Uid) && !mineEmbattleHeros.Contains(b.Uid))
		{
			return -1;
		}
		else if (!mineEmbattleHeros.Contains(a.Uid) && mineEmbattleHeros.Contains(b.Uid))
		{
			return 1;
		}
		else
		{
			return (b.MaxFight - a.MaxFight);
		}
	}
	/**
	 * 移动上阵需要的数据
	 */
	void SetMoveTrialsEmbattleOver(Vector3 oright,HeroTrialProxy.TrialOneselfHero info)
	{
		
		// Builds a copy of the removed hero at the slot's position with its trial HP and anger,
		// then lets HeroMoveOver fade and move it away.
		GameObject movego=MoveEmbattleOver(oright,info.heroData);
		movego.GetComponent<TrialHeroItem>().ShowDieLabel(false,"HeroUI000075");
		movego.GetComponent<TrialHeroItem>().AngerValue((int)info.tTrialsAttr.nAnger,(int)info.heroData.Uid);
		movego.GetComponent<TrialHeroItem>().hp.value=(float)info.tTrialsAttr.nCurHp/(float)info.tTrialsAttr.nOriHp;
		
		HeroMoveOver(oright,movego);
	}
	
	/**
	 * 移动上阵需要的数据
	 */
	void SetMoveArenaEmbattleOver(Vector3 oright,RecruitHero info)
	{
		// Arena version: the copy carries no HP or anger override.
		GameObject movego=MoveEmbattleOver(oright,info);
		
		HeroMoveOver(oright,movego);
	}
	/// <summary>
	/// The copy is a fresh clone under movePar, placed at the given world position. Its battle mark
	/// reflects whether the hero is still in mineEmbattleHeros.
	/// </summary>
	GameObject MoveEmbattleOver(Vector3 oright,RecruitHero info)
	{
		GameObject go = EmbattleHeroItem((int)info.SkinID);
		go.gameObject.SetActive(true);
		
		GameObject icons = HeroItem(go,(int)info.SkinID, (int)info.Level, info.Grade, info.Star, (int)info.Uid, EmbattleProxy.HeroType.Mine, info.EvolutionID, (uint)info.HeroTalentData.AwakeLevel, (uint)info.GetHeroArms.GetLevel);
		icons.GetComponent<BoxCollider>().enabled=false;
		icons.GetComponent<UIIconManager>().AllIconGray(false,info.HeroDB.ItemColor);
		icons.GetComponent<UIIconManager>().ShowIfBattle(ISEmbattle(info.Uid));
		go.GetComponent<TrialHeroItem>().name.text=CommonDefine.NameColor(info.HeroDB.ItemColor,Game.GetLanguageByKey(DBStore.instance.getHero((int)info.SkinID).NameID));
		
		go.transform.parent=movePar;
		go.transform.localScale=Vector3.one;
		go.transform.position=oright;
		
		return go;
	}
	/// <summary>
	/// Fades every widget to alpha 0 and shrinks the object to 0.8 over 0.3 s. It also moves the
	/// object to the same x at world y -0.8, and MoveOverItem destroys it when the move completes.
	/// </summary>
	void HeroMoveOver(Vector3 oright,GameObject obj)
	{
		UIWidget[] wds = obj.GetComponentsInChildren<UIWidget>();
		for (int i = 0; i < wds.Length; i++)
		{
			if (wds[i].gameObject != null)
			{
				TweenAlpha.Begin(wds[i].gameObject, 0.3f, 0);
			}
		}
		if (obj!=null) TweenScale.Begin(obj, 0.3f, new Vector3(0.8f,0.8f,0.8f));
		
		MoveItemOver (new Vector3(oright.x, -0.8f,0), obj);
	}
	void MoveOverItemOver(GameObject go)
	{
		Destroy(go);
	}
	
	/**
	 * 取消上阵
	 */
	void MSGUnBattle(GameObject go)
	{
		// Shared by slots and list items. A slot counts only when it holds a hero (muid non-zero);
		// a list item uses its own pos. Afterwards the list, totals, friend list (if its panel is
		// enabled) and empty markers are redrawn.
		if (go.GetComponent<EmbattleFormationPos>() != null)
		{
			if (go.GetComponent<EmbattleFormationPos>().muid != 0 )
			{
				UnEmbattlePos(go);
			}
			
		}
		if (go.GetComponent<TrialHeroItem>() != null )
		{
			
			UnEmbattleItem(go);
		}
		wrapContent.RefreshList();
		CalculateFight();
		if (friendPan != null && friendPan.enabled)
		{
			friendWrap.RefreshList();
		}
		ShowNoIcon();
	}
	
	/**
	 * 判断英雄等级，现在作用为 不会取消上阵
	 */
	bool HeroLevelOpen(GameObject go)
	{
		// Only trial mode gates by level, against trial base row 10. Own heroes are checked by
		// recruit level and friends by herolv. A friend not found in friendHeroList passes.
		switch (embattleType)
		{
		case EmbattleProxy.EmbattleType.AttackArena:			//竞技场
		case EmbattleProxy.EmbattleType.AttackPromotedArena:	//擂台赛
			return true;
		case EmbattleProxy.EmbattleType.AttackMine:			//军营战
			return true;
		case EmbattleProxy.EmbattleType.TeamPveForm:		//天下无双
			return true;
		case EmbattleProxy.EmbattleType.InvadeForm:			//推图
			return true;
		case EmbattleProxy.EmbattleType.kTrialsFormId:		//试炼
			uint unlockLv = 0;
			uint.TryParse(DBStore.instance.getTrialBase(10).Value,out unlockLv);
			if (go.GetComponent<TrialHeroItem>().heroType == EmbattleProxy.HeroType.Mine)
			{
				HeroProxy heroProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(HeroProxy.NAME)as HeroProxy;
				RecruitHero hero=heroProxy.GetRecruitHero(go.GetComponent<TrialHeroItem>().uid);
				if (hero.Level < unlockLv)
				{
					return false;
				}
			}
			else if (go.GetComponent<TrialHeroItem>().heroType == EmbattleProxy.HeroType.Friend)
			{
				
				if (GainFriendHero(go.GetComponent<TrialHeroItem>().playerID) != null)
				{
					if (GainFriendHero(go.GetComponent<TrialHeroItem>().playerID).herolv < unlockLv)
					{
						return false;
					}
				}
			}
			return true;
		}
		return true;
	}
	/**
	 * 英雄上阵
	 */
	void MSGUpBattle(GameObject go)
	{
		// Checks run in this order: level gate, slot cap, job limit and duplicate check, then slot
		// choice. At the cap every occupied slot flashes and nothing changes.
		uint unlockLv = 0;
		uint.TryParse(DBStore.instance.getTrialBase(10).Value,out unlockLv);
		if (!HeroLevelOpen(go))
		{
			CALNEREN.Patterns.Facade.Instance.SendNotification (MessageTipNotify, Game.GetLanguageByKey("TrialUI00000025",unlockLv));
			return;
		}
		if (sum >= MaxSum)
		{
			sum=MaxSum;
			CALNEREN.Patterns.Facade.Instance.SendNotification (MessageTipNotify,Game.GetLanguageByKey("FormEro000003"));
			Game.GetAudioManager().PlayUIAudio(1002); 
			for (int i = 0; i < mineEmbattleHeros.Count; i++)
			{
				if (mineEmbattleHeros[i] != 0)
				{
					efp[i].EffOne(twoTime);
				}
			}
			return;
		}
		Game.GetAudioManager().PlayUIAudio(700013); 
		
		Hero he = DBStore.instance.getHero(go.GetComponent<TrialHeroItem>().tid);
		if (embattleHeroCountMeet(he.HeroID) && TidEmpty(go))
		{
			// Jobs 1 and 2 take the first empty slot from index 0. Jobs 3 to 5 prefer indices 3 to
			// 5 and then fall back to 0 to 2. A job 3 hero with slots 3 and 4 filled lands in 5.
			// Job values outside 1 to 5 place nothing.
			switch (he.Job)
			{
			case 1:
			case 2:
				for (int i = 0; i < 6; i++)
				{
					if (PosEmpty(i))
					{
						UpEmbattle(go,i);
						break;
					}
				}
				break;
			case 3:
			case 4:
			case 5:
				bool placed=false;
				for (int i = 3; i < 6; i++)
				{
					if (PosEmpty(i))
					{
						placed=true;
						UpEmbattle(go,i);
						break;
					}
				}
				if (!placed)
				{
					for (int i = 0; i < 3; i++)
					{
						if (PosEmpty(i))
						{
							UpEmbattle(go,i);
							break;
						}
					}
				}
				break;
			}
			UIEventListener.Get(go).onClick = MSGUnBattle;
		}
		else
		{
			// A failure is reported as a duplicate if the hero is already in the lineup, and as a
			// job limit otherwise.
			if (!TidEmpty(go))
			{
				CALNEREN.Patterns.Facade.Instance.SendNotification (MessageTipNotify,Game.GetLanguageByKey("Friend00102"));
			}
			else
			{
				ShowEmbattleCountTips(he.HeroID);
			}
			return;
		}
		wrapContent.RefreshList();
		CalculateFight();
		if (friendPan != null && friendPan.enabled)
		{
			friendWrap.RefreshList();
		}
		ShowNoIcon();
	}
	/**
	 * 开始上阵的时候的判断
	 */
	void UpEmbattle(GameObject go,int i)
	{
		// Own heroes go through the mode's placement. A friend is placed only if trial uses remain
		// and no friend is already placed, so at most one friend is ever on the lineup.
		if (go.GetComponent<TrialHeroItem>().heroType == EmbattleProxy.HeroType.Mine)
		{
			switch (embattleType)
			{
			case EmbattleProxy.EmbattleType.AttackArena:		//竞技场
			case EmbattleProxy.EmbattleType.AttackPromotedArena:	//擂台赛
				MineUpArenaEmbattle(go,i);
				break;
			case EmbattleProxy.EmbattleType.AttackMine:			//军营战
			case EmbattleProxy.EmbattleType.TeamPveForm:		//天下无双
			case EmbattleProxy.EmbattleType.kTrialsFormId:		//试炼
			case EmbattleProxy.EmbattleType.InvadeForm:			//推图
				MineUpTrialsEmbattle(go,i);
				break;
			}
		}
		else if (go.GetComponent<TrialHeroItem>().heroType == EmbattleProxy.HeroType.Friend)
		{
			if (ISFriendCount(embattleType))
			{
				if (ISFriendEmpty())
				{
					FriendUpEmbattle(go,i);
				}
				else
				{
					CALNEREN.Patterns.Facade.Instance.SendNotification (MessageTipNotify,Game.GetLanguageByKey("Friend00101"));
				}
			}
			else
			{
				CALNEREN.Patterns.Facade.Instance.SendNotification (MessageTipNotify,Game.GetLanguageByKey("TrialUI00000035"));
			}
		}
	}
	bool ISFriendCount(EmbattleProxy.EmbattleType type)
	{
		switch (type)
		{
		case EmbattleProxy.EmbattleType.AttackArena:
		case EmbattleProxy.EmbattleType.AttackPromotedArena:
			return true;
		case EmbattleProxy.EmbattleType.AttackMine:		//军营战
			return true;
		case EmbattleProxy.EmbattleType.kTrialsFormId:		//试炼
			int count = int.Parse(DBStore.instance.getTrialBase(28).Value);
			if (count - trialProxy.trialTollgate.friendCount > 0)
			{
				return true;
			}
			return false;
		}
		return true;
	}
	/**
	 * 我方英雄上阵
	 */
	void MineUpTrialsEmbattle(GameObject go,int i)
	{
		// Data placement runs before the fly-in because SetMoveTrialsEmbattlePos hides the slot's
		// new visual, which must already exist.
		SetTrialsEmbattlePosData(i,GainTrialHero(go.GetComponent<TrialHeroItem>().uid));
		SetMoveTrialsEmbattlePos(go.transform.position,i,GainTrialHero(go.GetComponent<TrialHeroItem>().uid));
		sum++;
		
		efp[i].EffOne(oneTime);
	}
	/**
	 * 我方英雄上阵
	 */
	void MineUpArenaEmbattle(GameObject go,int i)
	{
		SetArenaEmbattlePosData(i,GainHero(go.GetComponent<TrialHeroItem>().uid));
		SetMoveArenaEmbattlePos(go.transform.position,i,GainHero(go.GetComponent<TrialHeroItem>().uid));
		sum++;
		efp[i].EffOne(oneTime);
	}
	/**
	 * 好友英雄上阵
	 */
	void FriendUpEmbattle(GameObject go,int i)
	{
		// Friend placement goes through its own data step and its own animation, and also adds the
		// friend's power to totalForce.
		if (GainFriendHero(go.GetComponent<TrialHeroItem>().playerID) != null)
		{
			SetFriendEmbattlePosData(i,GainFriendHero(go.GetComponent<TrialHeroItem>().playerID));
			SetMoveFriendEmbattlePos(go.transform.position,i,GainFriendHero(go.GetComponent<TrialHeroItem>().playerID));
			sum++;
			totalForce+=(float)GainFriendHero(go.GetComponent<TrialHeroItem>().playerID).power;
		}
	}
	
	/**
	 * 取消上阵
	 */
	void UnEmbattlePos(GameObject go)
	{
		// Routes by the slot's heroType; anything not marked Mine is treated as a friend.
		if (go.GetComponent<EmbattleFormationPos>().heroType == EmbattleProxy.HeroType.Mine)
		{
			switch (embattleType)
			{
			case EmbattleProxy.EmbattleType.AttackArena:		//竞技场
			case EmbattleProxy.EmbattleType.AttackPromotedArena:	//擂台赛
				UnMineArenaEmbattlePos(go);
				break;
			case EmbattleProxy.EmbattleType.AttackMine:			//军营战
			case EmbattleProxy.EmbattleType.TeamPveForm:		//天下无双
			case EmbattleProxy.EmbattleType.kTrialsFormId:		//试炼
			case EmbattleProxy.EmbattleType.InvadeForm:			//推图
				UnMineTrialsEmbattlePos(go);
				break;
			}
		}
		else
		{
			UnFriendEmbattlePos(go);
		}
	}
	/**
	 * 取消英雄上阵
	 */
	void UnMineTrialsEmbattlePos(GameObject go)
	{
		// A slot's pos is 1-based, unlike a list item's pos.
		SetMoveTrialsEmbattleOver(efp[go.GetComponent<EmbattleFormationPos>().pos - 1].transform.position,GainTrialHero(go.GetComponent<EmbattleFormationPos>().muid));
		MineEmbattlePos(go);
	}
	
	/**
	 * 取消英雄上阵
	 */
	void UnMineArenaEmbattlePos(GameObject go)
	{
		SetMoveArenaEmbattleOver(efp[go.GetComponent<EmbattleFormationPos>().pos - 1].transform.position,GainHero(go.GetComponent<EmbattleFormationPos>().muid));
		MineEmbattlePos(go);
	}
	/// <summary>
	/// Destroys the slot visual at once and clears the lineup entry plus the ids on both the slot
	/// and its move component. It then decrements sum.
	/// </summary>
	void MineEmbattlePos(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(700014); 
		DestroyImmediate(go.GetComponent<EmbattleFormationPos>().item);
		go.GetComponent<EmbattleFormationPos>().item = null;
			
		mineEmbattleHeros[go.GetComponent<EmbattleFormationPos>().pos - 1] = 0;
		
		go.GetComponent<EmbattleFormationPos>().muid = 0;
		go.GetComponent<EmbattleFormationPos>().mtid = 0;
		efp[go.GetComponent<EmbattleFormationPos>().pos - 1].GetComponent<AttackEmbattleItemMove>().uid = 0;
		efp[go.GetComponent<EmbattleFormationPos>().pos - 1].GetComponent<AttackEmbattleItemMove>().tid=0;
		sum--;
	}
	/// <summary>
	/// Friend removal is skipped entirely if the friend is no longer in friendHeroList. Otherwise
	/// it also subtracts power and stops any running tween named MoveMaxFightValue on this object.
	/// </summary>
	void UnFriendEmbattlePos(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(700014); 
		if (GainFriendHero(go.GetComponent<EmbattleFormationPos>().playerID) != null)
		{
			SetMoveFriendEmbattleOver(efp[go.GetComponent<EmbattleFormationPos>().pos - 1].transform.position,GainFriendHero(go.GetComponent<EmbattleFormationPos>().playerID));
			
			DestroyImmediate(go.GetComponent<EmbattleFormationPos>().item);
			go.GetComponent<EmbattleFormationPos>().item = null;
			
			friendEmbattleHeros[go.GetComponent<EmbattleFormationPos>().pos - 1] = 0;
			
			totalForce-=(float)GainFriendHero(go.GetComponent<EmbattleFormationPos>().playerID).power;
			
			go.GetComponent<EmbattleFormationPos>().muid = 0;
			go.GetComponent<EmbattleFormationPos>().mtid = 0;
			go.GetComponent<EmbattleFormationPos>().playerID = 0;
			efp[go.GetComponent<EmbattleFormationPos>().pos - 1].GetComponent<AttackEmbattleItemMove>().uid = 0;
			efp[go.GetComponent<EmbattleFormationPos>().pos - 1].GetComponent<AttackEmbattleItemMove>().tid=0;
			efp[go.GetComponent<EmbattleFormationPos>().pos - 1].GetComponent<AttackEmbattleItemMove>().playerID = 0;
			sum--;
			Component[] aniTweener = gameObject.GetComponents(typeof(iTween));
			
			if (aniTweener.Length !=0 ) {
				
				iTween.StopByName(gameObject,"MoveMaxFightValue");
			}
		}
	}
	
	
	/**
	 * 取消上阵
	 */
	void UnEmbattleItem(GameObject go)
	{
		// List-item path, where pos is the 0-based slot index recorded by the item builder.
		if (go.GetComponent<TrialHeroItem>().heroType == EmbattleProxy.HeroType.Mine)
		{
			switch (embattleType)
			{
				
			case EmbattleProxy.EmbattleType.AttackMine:			//军营战
			case EmbattleProxy.EmbattleType.TeamPveForm:		//天下无双
			case EmbattleProxy.EmbattleType.kTrialsFormId:		//试炼
			case EmbattleProxy.EmbattleType.InvadeForm:			//推图
				UnMineTrialsEmbattleItem(go);
				break;
			case EmbattleProxy.EmbattleType.AttackArena:		//竞技场
			case EmbattleProxy.EmbattleType.AttackPromotedArena:	//擂台赛
				UnMineArenaEmbattleItem(go);
				break;
			}
		}
		else
		{
			
			UnFriendEmbattleItem(go);
		}
	}
	/**
	 * 把已下阵的英雄从展示图移除
	 */
	void UnMineTrialsEmbattleItem(GameObject go)
	{
		// Animates the hero out of its slot, then clears the slot and lineup entry.
		SetMoveTrialsEmbattleOver(efp[go.GetComponent<TrialHeroItem>().pos].transform.position,GainTrialHero(go.GetComponent<TrialHeroItem>().uid));
		UnMineEmbattleItem(go);
	}
	void UnMineArenaEmbattleItem(GameObject go)
	{
		SetMoveArenaEmbattleOver(efp[go.GetComponent<TrialHeroItem>().pos].transform.position,GainHero(go.GetComponent<TrialHeroItem>().uid));
		UnMineEmbattleItem(go);
	}
	/// <summary>
	/// Mirrors MineEmbattlePos but indexes by the item's 0-based pos, and flashes the freed slot.
	/// </summary>
	void UnMineEmbattleItem(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(1001); 
		DestroyImmediate(efp[go.GetComponent<TrialHeroItem>().pos].item);
		efp[go.GetComponent<TrialHeroItem>().pos].item = null;
		
		mineEmbattleHeros[go.GetComponent<TrialHeroItem>().pos] = 0;
		
		efp[go.GetComponent<TrialHeroItem>().pos].muid = 0;
		efp[go.GetComponent<TrialHeroItem>().pos].mtid = 0;
		efp[go.GetComponent<TrialHeroItem>().pos].EffOne(oneTime);
		
		sum--;
	}
	
	/// <summary>
	/// The friend is looked up by playerID; if it is gone, nothing is cleared.
	/// </summary>
	void UnFriendEmbattleItem(GameObject go)
	{
		if (GainFriendHero(go.GetComponent<TrialHeroItem>().playerID) != null)
		{
			Game.GetAudioManager().PlayUIAudio(1001); 
			SetMoveFriendEmbattleOver(efp[go.GetComponent<TrialHeroItem>().pos].transform.position,GainFriendHero(go.GetComponent<TrialHeroItem>().playerID));
			
			DestroyImmediate(efp[go.GetComponent<TrialHeroItem>().pos].item);
			efp[go.GetComponent<TrialHeroItem>().pos].item = null;
			
			friendEmbattleHeros[go.GetComponent<TrialHeroItem>().pos] = 0;
			
			efp[go.GetComponent<TrialHeroItem>().pos].muid = 0;
			efp[go.GetComponent<TrialHeroItem>().pos].mtid = 0;
			efp[go.GetComponent<TrialHeroItem>().pos].playerID = 0;
			efp[go.GetComponent<TrialHeroItem>().pos].EffOne(oneTime);
			
			sum--;
		}
	}
	/**
	 * 若格子上没有英雄，则把英雄上阵到格子上
	 */
	void SetMoveTrialsEmbattlePos(Vector3 oright,int i,HeroTrialProxy.TrialOneselfHero info)
	{
		// Anger here is keyed by unHeroTid, while the slot builder keys it by Uid.
		GameObject movego=MoveEmbattlePos(oright,i,info.heroData);
		movego.GetComponent<TrialHeroItem>().AngerValue((int)info.tTrialsAttr.nAnger,(int)info.tTrialsAttr.unHeroTid);
		movego.GetComponent<TrialHeroItem>().hp.value=(float)info.tTrialsAttr.nCurHp/(float)info.tTrialsAttr.nOriHp;
		
		MoveItemOver (efp[i].transform.position, movego);
	}
	
	/**
	 * 若格子上没有英雄，则把英雄上阵到格子上
	 */
	void SetMoveArenaEmbattlePos(Vector3 oright,int i,RecruitHero info)
	{
		// Arena fly-in; no HP or anger override on the copy.
		GameObject movego=MoveEmbattlePos(oright,i,info);
		
		MoveItemOver (efp[i].transform.position, movego);
	}
	/// <summary>
	/// The copy starts at the list item's position. It hides the slot's freshly built visual so the
	/// hero does not appear twice, and MoveOverItem shows it again when the flight ends.
	/// </summary>
	GameObject MoveEmbattlePos(Vector3 oright,int i,RecruitHero info)
	{
		GameObject go = EmbattleHeroItem((int)info.SkinID);
		go.gameObject.SetActive(true);
		
		GameObject icons = HeroItem(go,(int)info.SkinID, (int)info.Level, info.Grade, info.Star, (int)info.Uid, EmbattleProxy.HeroType.Mine, info.EvolutionID, (uint)info.HeroTalentData.AwakeLevel, (uint)info.GetHeroArms.GetLevel);
		icons.transform.localScale=Vector3.one;
		icons.GetComponent<UIIconManager>().ShowFriendIcon(false);
		icons.transform.localPosition=Vector3.zero;
		
		icons.GetComponent<BoxCollider>().enabled=false;
		go.GetComponent<TrialHeroItem>().pos=i;
		go.GetComponent<TrialHeroItem>().name.text=CommonDefine.NameColor(info.HeroDB.ItemColor,Game.GetLanguageByKey(DBStore.instance.getHero((int)info.SkinID).NameID));
		go.GetComponent<TrialHeroItem>().ShowDieLabel(false,"HeroUI000075");
		
		go.transform.parent=movePar;
		go.transform.localScale=Vector3.one;
		go.transform.position=oright;
		
		efp[i].item.gameObject.SetActive(false);
		
		return go;
	}
	
	/**
	 * 英雄移动完成过后处理
	 */
	void MoveOverItem(GameObject go)
	{
		
		// iTween completion callback named in MoveItemOver. It re-shows the visual at the copy's
		// recorded slot, then destroys the copy.
		if (efp[go.GetComponent<TrialHeroItem>().pos].item != null)
		{
			efp[go.GetComponent<TrialHeroItem>().pos].item.gameObject.SetActive(true);
		}
		
		Destroy(go);
	}
	
	
	/**
	 * 若格子上没有英雄，则把英雄上阵到格子上
	 */
	void SetTrialsEmbattlePosData(int i,HeroTrialProxy.TrialOneselfHero info)
	{
		// Builds the slot through the shared recruit path, then overwrites its HP and anger with
		// the trial values.
		GameObject icons = SetRecruitEmbattlePosData(i, info.heroData);
		
		icons.GetComponent<TrialHeroItem>().hp.value=(float)info.tTrialsAttr.nCurHp/(float)info.tTrialsAttr.nOriHp;
		
		icons.GetComponent<TrialHeroItem>().AngerValue((int)info.tTrialsAttr.nAnger,(int)info.heroData.Uid);
		
	}
	
	/**
	 * 若格子上没有英雄，则把英雄上阵到格子上
	 */
	void SetArenaEmbattlePosData(int i,RecruitHero info)
	{
		GameObject icons=SetRecruitEmbattlePosData(i,info);
	}
	/// <summary>
	/// Replaces any existing visual, writes HeroDB.HeroID into the slot and its move component, and
	/// builds a 0.8-scale item under the slot. The item's collider and drag script are removed so
	/// clicks reach the slot itself. Storing Uid in mineEmbattleHeros and zeroing
	/// friendEmbattleHeros keeps each slot in at most one of the two arrays.
	/// </summary>
	GameObject SetRecruitEmbattlePosData(int i, RecruitHero info)
	{
		if (efp[i].item != null)
			DestroyImmediate(efp[i].item);
		efp[i].item = null;
		
		SetEmbattleFormationData(efp[i], info.HeroDB.HeroID, 0, EmbattleProxy.HeroType.Mine);
		
		GameObject go = EmbattleHeroItem((int)info.SkinID);
		go.transform.parent=efp[i].transform;
		go.gameObject.SetActive(true);
		GameObject icons = null;
		
		icons = HeroItem(go, (int)info.SkinID, (int)info.Level, info.Grade, info.Star, (int)info.Uid, EmbattleProxy.HeroType.Mine, info.EvolutionID, (uint)info.HeroTalentData.AwakeLevel, (uint)info.GetHeroArms.GetLevel);
		icons.GetComponent<UIIconManager>().ShowFriendIcon(false);
		
		go.GetComponent<TrialHeroItem>().clone.transform.localEulerAngles=new Vector3(0,0,0);
		SetGameObjectTran(go,0.8f,Vector3.zero,Vector3.zero);
		
		SetGameObjectTran(icons,1,Vector3.zero,Vector3.zero);
		icons.GetComponent<BoxCollider>().enabled=false;
		go.GetComponent<TrialHeroItem>().name.text=CommonDefine.NameColor(info.HeroDB.ItemColor,Game.GetLanguageByKey(DBStore.instance.getHero((int)info.SkinID).NameID));
		go.GetComponent<TrialHeroItem>().name.gameObject.SetActive(true);
		go.GetComponent<TrialHeroItem>().AngerValue(info.AllProperty[CommonDefine.HeroProperty.Anger],info.HeroDB.HeroID);
		
		Destroy(go.GetComponent<BoxCollider>());
		Destroy(go.GetComponent<UIDragScrollView>());
		go.GetComponent<TrialHeroItem>().name.gameObject.SetActive(false);
		efp[i].item = go;
		mineEmbattleHeros[i]=info.Uid;
		friendEmbattleHeros[i]=0;
		
		return go;
	}
	void SetGameObjectTran(GameObject go, float size, Vector3 pos, Vector3 angles)
	{
		go.transform.localEulerAngles = angles;
		go.transform.localPosition = pos;
		go.transform.localScale = Vector3.one * size;
	}
	/**
	 * 按钮给UID啊，ID啊
	 */
	void SetEmbattleFormationData(EmbattleFormationPos formation, int uid, int playerID, EmbattleProxy.HeroType type)
	{
		// The same id goes to mtid and muid. It is mirrored onto the move component along with the
		// slot's pos, player id and type, which the drag and swap code reads.
		formation.mtid = uid;
		formation.playerID = (uint)playerID;
		formation.muid = (ulong)uid;
		formation.heroType = type;
		if (formation.GetComponent<AttackEmbattleItemMove>() != null)
		{
			formation.GetComponent<AttackEmbattleItemMove>().uid=(ulong)uid;
			formation.GetComponent<AttackEmbattleItemMove>().tid=uid;
			formation.GetComponent<AttackEmbattleItemMove>().pos=formation.pos;
			formation.GetComponent<AttackEmbattleItemMove>().playerID=(uint)playerID;
			formation.GetComponent<AttackEmbattleItemMove>().heroType=type;
		}
	}
	
	/**
	 * 若格子上没有英雄，则把英雄上阵到格子上
	 */
	void SetFriendEmbattlePosData(int i,NGTEmployHero info)
	{
		// The slot gets the friend's heroid as its ids and the friend's uid as playerID.
		// friendEmbattleHeros stores that uid, and the own entry is zeroed. Friend HP is always
		// drawn full.
		if (efp[i].item != null)
			DestroyImmediate(efp[i].item);
		SetEmbattleFormationData(efp[i], (int)info.heroid, (int)info.uid, EmbattleProxy.HeroType.Friend);
		efp[i].item = null;
		
		GameObject go = EmbattleHeroItem((int)info.heroid);
		go.gameObject.SetActive(true);
		GameObject icons=null;
		
		icons=HeroItem(go,(int)info.heroid, (int)info.herolv, CommonDefine.HeroEvolutionID(info.evolveid), info.star, (int)info.uid, EmbattleProxy.HeroType.Mine, info.evolveid, info.awakeLv, info.armsLv);
		icons.GetComponent<UIIconManager>().ShowFriendIcon(true);
		go.GetComponent<TrialHeroItem>().clone.transform.localEulerAngles=new Vector3(0,0,0);
		go.transform.parent=efp[i].transform;
		
		
		SetGameObjectTran(go,0.8f,Vector3.zero,Vector3.zero);
		SetGameObjectTran(icons,1,Vector3.zero,Vector3.zero);
		icons.GetComponent<BoxCollider>().enabled=false;
		
		
		
		go.GetComponent<TrialHeroItem>().hp.value=1.0f;
		
		Hero hero = DBStore.instance.getHero((int)info.heroid);
		
		if (hero != null)
		{
		go.GetComponent<TrialHeroItem>().AngerValue(info.nAnger,hero.HeroID);
		}
		
		
		PlayerProxy playerProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		
		
		
		Destroy(go.GetComponent<BoxCollider>());
		Destroy(go.GetComponent<UIDragScrollView>());
		
		go.GetComponent<TrialHeroItem>().name.gameObject.SetActive(false);
		efp[i].item = go;
		friendEmbattleHeros[i]=(ulong)info.uid;
		mineEmbattleHeros[i]=0;
	}
	/**
	 * 若格子上没有英雄，则把英雄上阵到格子上
	 */
	void SetMoveFriendEmbattlePos(Vector3 oright,int i,NGTEmployHero info)
	{
		// Fly-in for a friend. The slot's visual must already exist because it is hidden here
		// until the move ends.
		heroNum=i;
		GameObject go=EmbattleHeroItem((int)info.heroid);
		go.gameObject.SetActive(true);
		GameObject icons = null;
		icons = HeroItem(go, (int)info.heroid, (int)info.herolv, CommonDefine.HeroEvolutionID(info.evolveid), info.star, (int)info.heroid, EmbattleProxy.HeroType.Mine, info.evolveid, info.awakeLv, info.armsLv);
		icons.transform.localScale=Vector3.one;
		icons.GetComponent<UIIconManager>().ShowFriendIcon(true);
		icons.GetComponent<BoxCollider>().enabled=false;
		go.GetComponent<TrialHeroItem>().pos=i;
		go.GetComponent<TrialHeroItem>().hp.value=1.0f;
		Hero hero = DBStore.instance.getHero((int)info.heroid);
		if (hero != null)
		{
		go.GetComponent<TrialHeroItem>().AngerValue(info.nAnger,hero.HeroID);
		}
		icons.transform.localPosition=new Vector3(0,4,0);
		
		
		go.transform.parent=movePar;
		go.transform.localScale=Vector3.one;
		go.transform.position=oright;
		
		efp[i].item.gameObject.SetActive(false);
		
		MoveItemOver(efp[i].transform.position,go);
	}
	/**
	 * 英雄移动完成过后处理
	 */
	void MoveItemOver(Vector3 pos,GameObject obj)
	{
		// Converts the world target into this component's local space and moves the object there
		// in 0.3 s. It then calls MoveOverItem on this object with the moved object as argument.
		Hashtable hash = new Hashtable();
		hash.Add("position", base.transform.InverseTransformPoint(pos));
		hash.Add("time", 0.3f);
		hash.Add("islocal", true);
		hash.Add("oncomplete", "MoveOverItem");
		hash.Add("oncompletetarget", base.gameObject);
		hash.Add("oncompleteparams",obj);
		iTween.MoveTo(obj, hash);
	}
	
	/**
	 * 生成英雄框
	 */
	GameObject EmbattleHeroItem(int tid)
	{
		// Each call clones the heroItem template; callers parent and size the clone.
		GameObject icons = null;
		icons = GameObject.Instantiate (heroItem.gameObject) as GameObject;
		icons.SetActive (true);
		return icons;
	}
	/**
	 * 好友英雄下阵时移回的动画
	 */
	void SetMoveFriendEmbattleOver(Vector3 oright,NGTEmployHero info)
	{
		
		// Fly-out for a removed friend, drawn with full HP and its saved anger.
		GameObject go=EmbattleHeroItem((int)info.heroid);
		go.gameObject.SetActive(true);
		GameObject icons = null;
		icons = HeroItem(go, (int)info.heroid, (int)info.herolv, CommonDefine.HeroEvolutionID(info.evolveid), info.star, (int)info.heroid, EmbattleProxy.HeroType.Mine, info.evolveid, info.awakeLv, info.armsLv);
		
		icons.transform.localScale=Vector3.one;
		icons.GetComponent<UIIconManager>().ShowFriendIcon(true);
		icons.GetComponent<BoxCollider>().enabled=false;
		
		
		Hero hero = DBStore.instance.getHero((int)info.heroid);
		if (hero != null)
		{
		go.GetComponent<TrialHeroItem>().AngerValue(info.nAnger,hero.HeroID);
		}
		
		go.GetComponent<TrialHeroItem>().hp.value=1.0f;
		icons.transform.localPosition=new Vector3(0,4,0);
		
		
		go.transform.parent=movePar;
		go.transform.localScale=Vector3.one;
		go.transform.position=oright;
		
		HeroMoveOver(oright,go);
	}
	
	
	/**
	 * 选中的item上阵后对应显示
	 */
	public void MSGSelectItem(ulong uid)
	{
		// Public. Hides the slot visual of the given own hero wherever it appears in the lineup.
		if (mineEmbattleHeros.Contains(uid))
		{
			for (int i = 0; i < mineEmbattleHeros.Count; i++)
			{
				if (mineEmbattleHeros[i] == uid)
				{
					efp[i].item.gameObject.SetActive(false);
				}
			}
		}
	}
	/**
	 * 设置反部队与正部队交换阵型,如果反部队为空，正常设置其他英雄
	 */
	public void SetHeroEnterCamp(ulong fid,int fpos,ulong tid, int tpos,EmbattleProxy.HeroType fheroType, EmbattleProxy.HeroType theroType)
	{
		// Public swap handler using 1-based positions. The source slot flashes only when the
		// target held a hero, because otherwise the source is simply emptied.
		HeroProxy heroProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
		if (tid != 0)
		{
			efp[fpos-1].EffOne(oneTime);
		}
		efp[tpos-1].EffOne(oneTime);
		RefreshEmbattleHero(fid,fpos,tid,tpos,fheroType,theroType);
		ShowNoIcon();
		
		wrapContent.RefreshList();
		if (friendPan != null && friendPan.enabled)
		{
			friendWrap.RefreshList();
		}
	}
	/**
	 * 选中的item下阵后对应显示
	 */
	public void MSGCloseItem(ulong uid,EmbattleProxy.HeroType heroType)
	{
		// Public. Re-shows the slot visual of the given hero, looking in the own or friend array
		// by type.
		if (heroType == EmbattleProxy.HeroType.Mine)
		{
			if (mineEmbattleHeros.Contains(uid))
			{
				
				efp[mineEmbattleHeros.IndexOf(uid)].item.gameObject.SetActive(true);
				
			}
		}
		else
		{
			if (friendEmbattleHeros.Contains(uid))
			{
				
				efp[friendEmbattleHeros.IndexOf(uid)].item.gameObject.SetActive(true);
				
			}
		}
	}
	
	/**
	 * 刷新见到的英雄
	 */
	void RefreshEmbattleHero(ulong fid,int fpos,ulong tid, int tpos,EmbattleProxy.HeroType fheroType, EmbattleProxy.HeroType theroType)
	{
		// Destroys both slot visuals, then places the moved hero into the target and any displaced
		// hero into the source. For example, hero 12 dragged from slot 2 to an empty slot 5 (tid
		// 0) lands at index 4, while index 1 is cleared on both the slot and its move component.
		// sum is unchanged because no hero left the lineup.
		Game.GetAudioManager().PlayUIAudio(1001); 
		if (efp[fpos-1].item != null)
		{
			DestroyImmediate(efp[fpos-1].item);
			efp[fpos-1].item = null;
		}
		if (efp[tpos-1].item != null)
		{
			DestroyImmediate(efp[tpos-1].item);
			efp[tpos-1].item = null;
		}
		if (fid!=0 )
		{
			if (fheroType == EmbattleProxy.HeroType.Mine)
			{
				switch (embattleType)
				{
				case EmbattleProxy.EmbattleType.AttackArena:		//竞技场
				case EmbattleProxy.EmbattleType.AttackPromotedArena:	//擂台赛
					SetArenaEmbattlePosData(tpos - 1, GainHero(fid));
					break;
				case EmbattleProxy.EmbattleType.AttackMine:			//军营战
				case EmbattleProxy.EmbattleType.TeamPveForm:		//天下无双
				case EmbattleProxy.EmbattleType.kTrialsFormId:		//试炼
				case EmbattleProxy.EmbattleType.InvadeForm:			//推图
					SetTrialsEmbattlePosData(tpos - 1, GainTrialHero(fid));
					break;
				}
			}
			else
			{
				SetFriendEmbattlePosData(tpos - 1, GainFriendHero((uint)fid));
			}
		}
		
		if (tid != 0)
		{
			if (theroType == EmbattleProxy.HeroType.Mine)
			{
				switch (embattleType)
				{
				case EmbattleProxy.EmbattleType.AttackArena:		//竞技场
				case EmbattleProxy.EmbattleType.AttackPromotedArena:	//擂台赛
					SetArenaEmbattlePosData(fpos - 1, GainHero(tid));
					break;
				case EmbattleProxy.EmbattleType.AttackMine:			//军营战
				case EmbattleProxy.EmbattleType.TeamPveForm:		//天下无双
				case EmbattleProxy.EmbattleType.kTrialsFormId:		//试炼
				case EmbattleProxy.EmbattleType.InvadeForm:			//推图
					SetTrialsEmbattlePosData(fpos - 1, GainTrialHero(tid));
					break;
				}
			}
			else
			{
				SetFriendEmbattlePosData(fpos - 1, GainFriendHero((uint)tid));
			}
		}
        else
        {
            efp[fpos-1].mtid = 0;
            efp[fpos-1].muid = 0;
            efp[fpos-1].playerID = 0;
            efp[fpos-1].GetComponent<AttackEmbattleItemMove>().tid=0;
            efp[fpos-1].GetComponent<AttackEmbattleItemMove>().uid=0;
            efp[fpos-1].GetComponent<AttackEmbattleItemMove>().playerID=0;
            if (fheroType == EmbattleProxy.HeroType.Mine)
            {
                mineEmbattleHeros[fpos-1]=0;
            }else{
                friendEmbattleHeros[fpos-1]=0;
            }
        }
	}
	
	
	/**
	 * 获取敌人阵型及信息
	 */
	void GainEnemyTrialsEmbattle(DefendPlayerData defendPlayerData)
	{
		// Arena shows the defender's name, power, speed and positional form. Promoted arena hides
		// its figures behind ??? and question marks. Invade shows ??? for power and speed and
		// leaves the name label as it was.
		switch (embattleType)
		{
		case EmbattleProxy.EmbattleType.AttackArena:			//竞技场
			enemyName.text = string.Format("[b]{0}[-]", defendPlayerData.arenaHeros.showInfo.roleName);
			enemyFight.text = string.Format("[b]{0}[-]", defendPlayerData.arenaHeros.showInfo.mainFormPower);
			enemySpeed.text=string.Format("[b]{0}",defendPlayerData.arenaHeros.speed );
			ShowEnemyIcon(defendPlayerData.arenaHeros.form);
			break;
		case EmbattleProxy.EmbattleType.AttackMine:			//军营战
		case EmbattleProxy.EmbattleType.kTrialsFormId:		//试炼
			enemyUid = (ulong)defendPlayerData.enemyID;
			enemyName.text = string.Format("[b]{0}[-]", defendPlayerData.enemyName);
			enemyFight.text = string.Format("[b]{0}[-]", defendPlayerData.enemyFight);
			enemySpeed.text=string.Format("[b]{0}",defendPlayerData.enemySpeed );
			
			ShowTrialsEnemyIcon(defendPlayerData.trialsHeros);
			break;
		case EmbattleProxy.EmbattleType.AttackPromotedArena:	//擂台赛
			enemyUid = (ulong)defendPlayerData.enemyID;
			enemyName.text =Game.GetLanguageByKey("NewArena00004");		//悬赏
			enemyFight.text = string.Format("[b]???[-]");	//战力
			enemySpeed.text = string.Format("[b]???");
			ShowPromotedEnemyIcon();
			break;
		case EmbattleProxy.EmbattleType.TeamPveForm:		//天下无双
			enemyUid = (ulong)defendPlayerData.enemyID;
			enemyName.text = string.Format("[b]{0}[-]", defendPlayerData.enemyName);
			enemyFight.text = string.Format("[b]{0}[-]", defendPlayerData.enemyFight);
			enemySpeed.text=string.Format("[b]{0}",defendPlayerData.enemySpeed );
			
			ShowTeamEnemyIcon(defendPlayerData.teamHeros);
			break;
		case EmbattleProxy.EmbattleType.InvadeForm:			//推图
			enemyFight.text = string.Format("[b]{0}[-]", "???");
			enemySpeed.text = string.Format("[b]{0}", "???");
			ShowInvadeEnemyIcon(defendPlayerData.invadeHeros);
			break;
		}
	}
	
	/// <summary>
	/// Entries with tid 0 are skipped; npos is 1-based.
	/// </summary>
	void ShowTrialsEnemyIcon(List<TTrialsAttr> info)
	{
		for (int i = 0; i < info.Count; i++)
		{
			if (info[i].unHeroTid != 0)
			{
				SetEnemyTrialsEmbattlePosData(info[i].npos - 1, info[i]);
			}
		}
	}
	/// <summary>
	/// Converts team entries into TTrialsAttr so the same enemy slot builder can be reused.
	/// </summary>
	void ShowTeamEnemyIcon(List<HeroHP> info)
	{
		for (int i = 0; i < info.Count; i++)
		{
			if (info[i].hid != 0)
			{
				TTrialsAttr trialsInfo=new TTrialsAttr();
				trialsInfo.awakeLv=info[i].awakeLv;
				trialsInfo.nAnger=info[i].anger;
				trialsInfo.nCurHp=info[i].hp;
				trialsInfo.nevolvoid=info[i].evolveid;
				trialsInfo.nLevel=(ushort)info[i].level;
				trialsInfo.nOriHp=info[i].maxhp;
				trialsInfo.npos=info[i].pos;
				trialsInfo.unHeroTid=info[i].hid;
				trialsInfo.armsLv=info[i].armsLv;
				SetEnemyTrialsEmbattlePosData(info[i].pos - 1, trialsInfo);
			}
		}
	}
	/// <summary>
	/// Same conversion for invade monsters.
	/// </summary>
	void ShowInvadeEnemyIcon(List<InvadeMonsterHero> info)
	{
		for (int i = 0; i < info.Count; i++)
		{
			if (info[i].hid != 0)
			{
				TTrialsAttr trialsInfo=new TTrialsAttr();
				trialsInfo.awakeLv=info[i].awakeLv;
				trialsInfo.nAnger=info[i].anger;
				trialsInfo.nCurHp=info[i].hp;
				trialsInfo.nevolvoid=info[i].evolveid;
				trialsInfo.nLevel=info[i].level;
				trialsInfo.nOriHp=info[i].maxHp;
				trialsInfo.npos=(byte)info[i].pos;
				trialsInfo.unHeroTid=info[i].hid;
				trialsInfo.armsLv=info[i].armsLv;
				SetEnemyTrialsEmbattlePosData(info[i].pos - 1, trialsInfo);
			}
		}
	}
	void ShowPromotedEnemyIcon()
	{
		for (int i = 0; i < enemyEFP.Length; i++)
		{
			UISprite spr=enemyEFP[i].GetComponentByLocalPath<UISprite>("Questions");
			spr.gameObject.SetActive(true);
		}
	}
	/// <summary>
	/// The arena form list is positional: entry i goes to slot i, and zeros are skipped.
	/// </summary>
	void ShowEnemyIcon(List<uint> heros)
	{
		for (int i = 0; i < heros.Count; i++)
		{
			if (heros[i] != 0)
			{
				SetEnemyArenaEmbattlePosData(i, (int)heros[i]);
			}
		}
	}
	/**
	 * 若格子上没有英雄，则把英雄上阵到格子上
	 */
	void SetEnemyTrialsEmbattlePosData(int i, TTrialsAttr info)
	{
		// Star is read from the trial proxy's enemy camp list by tid, with the last match winning
		// and 0 if there is none. The icon is rotated 180 degrees on Y so enemies face the other
		// way. Heroes of HeroType 1 are labeled with the enemy's name. Monster ids get their own
		// icon.
		if (enemyEFP[i].item != null)
			DestroyImmediate(enemyEFP[i].item);
		enemyEFP[i].item = null;
		
		HeroTrialProxy trialProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(HeroTrialProxy.NAME) as HeroTrialProxy;
		GameObject go = EmbattleHeroItem((int)info.unHeroTid);
		go.transform.parent=enemyEFP[i].transform;
		go.gameObject.SetActive(true);
		
		Destroy(go.GetComponent<BoxCollider>());
		Destroy(go.GetComponent<UIDragScrollView>());
		SetGameObjectTran(go,0.8f,Vector3.zero,Vector3.zero);
		int star=0;
		for (int j=0; j<trialProxy.trialEnemyHero.campHeroList.roles.Count; j++)
		{
			for (int k=0; k<trialProxy.trialEnemyHero.campHeroList.roles[j].heros.Count; k++)
			{
				if (info.unHeroTid == trialProxy.trialEnemyHero.campHeroList.roles[j].heros[k].tid)
				{
					star=trialProxy.trialEnemyHero.campHeroList.roles[j].heros[k].star;
				}
			}
		}
		GameObject icons=HeroItem(go, (int)info.unHeroTid, info.nLevel, CommonDefine.HeroEvolutionID(info.nevolvoid), star,(int)info.unHeroTid, EmbattleProxy.HeroType.Mine, info.nevolvoid, info.awakeLv, info.armsLv);
		icons.GetComponent<BoxCollider>().enabled=false;
		
		SetGameObjectTran(icons,1,Vector3.zero,Vector3.zero);
		go.GetComponent<TrialHeroItem>().clone.transform.localEulerAngles=Vector3.zero;
		icons.GetComponent<UIIconManager>().icon.transform.localEulerAngles=new Vector3(0,180,0);
		
		if (DBStore.instance.getHero((int)info.unHeroTid)!=null)
		{
			if (DBStore.instance.getHero((int)info.unHeroTid).HeroType == 1)
			{
				go.GetComponent<TrialHeroItem>().name.text=CommonDefine.NameColor(DBStore.instance.getHero((int)info.unHeroTid).ItemColor,enemyName.text);
			}
			else
			{
				go.GetComponent<TrialHeroItem>().name.text=CommonDefine.NameColor(DBStore.instance.getHero((int)info.unHeroTid).ItemColor,Game.GetLanguageByKey(DBStore.instance.getHero((int)info.unHeroTid).NameID));
			}
		}
		else if (DBStore.instance.MonsterBaseDic().ContainsKey((int)info.unHeroTid))
		{
			icons.GetComponent<UIIconManager>().SetIcon(DBStore.instance.getMonsterBase((int)info.unHeroTid).HeroIcon);
		}
		// A zero-HP enemy is grayed with HP and anger at 0 and its collider off; otherwise HP is
		// current over original.
		if (info.nCurHp == 0)
		{
			icons.GetComponent<UIIconManager>().ShowIfBattle(false);
			go.GetComponent<TrialHeroItem>().AngerValue(0,(int)info.unHeroTid);
			go.GetComponent<TrialHeroItem>().hp.value=0;
			go.GetComponent<BoxCollider>().enabled=false;
			icons.GetComponent<UIIconManager>().AllIconGray(true,0);
			go.GetComponent<TrialHeroItem>().ShowDieLabel(true,"HeroUI000075");
		}
		else
		{
			icons.GetComponent<UIIconManager>().AllIconGray(false,0);
			go.GetComponent<TrialHeroItem>().AngerValue((int)info.nAnger,(int)info.unHeroTid);
			go.GetComponent<TrialHeroItem>().hp.value=(float)info.nCurHp/(float)info.nOriHp;
			go.GetComponent<BoxCollider>().enabled=true;
			go.GetComponent<TrialHeroItem>().ShowDieLabel(false,"HeroUI000075");
		}
		
		go.GetComponent<TrialHeroItem>().name.gameObject.SetActive(false);
		enemyEFP[i].item = go;
	}
	
	
	/**
	 * 若格子上没有英雄，则把英雄上阵到格子上
	 */
	void SetEnemyArenaEmbattlePosData(int i, int heroID)
	{
		// Finds the defender's show info by tid. If none matches, a default HeroShowInfo is used.
		// Anger is the hero table's base anger, and the icon is mirrored as on the trial side.
		if (enemyEFP[i].item != null)
			DestroyImmediate(enemyEFP[i].item);
		enemyEFP[i].item = null;
		
		HeroShowInfo hero=new HeroShowInfo();
		for (int j=0; j<defendPlayerData.arenaHeros.heros.Count; j++)
		{
			if (heroID == defendPlayerData.arenaHeros.heros[j].tid)
			{
				hero=defendPlayerData.arenaHeros.heros[j];
			}
		}
		GameObject go = EmbattleHeroItem((int)hero.tid);
		go.transform.parent=enemyEFP[i].transform;
		go.gameObject.SetActive(true);
		
		SetGameObjectTran(go,0.8f,Vector3.zero,Vector3.zero);
		
		GameObject icons=HeroItem(go,(int)hero.tid, hero.level, CommonDefine.HeroEvolutionID(hero.evolveid), hero.star,(int)hero.tid, EmbattleProxy.HeroType.Mine, hero.evolveid, hero.awakeLv, hero.armsLv);
		go.GetComponent<TrialHeroItem>().AngerValue(DBStore.instance.getHero((int)hero.tid).Anger,(int)hero.tid);
		
		Destroy(go.GetComponent<BoxCollider>());
		Destroy(go.GetComponent<UIDragScrollView>());
		
		
		
		icons.gameObject.transform.parent=go.transform;
		icons.GetComponent<BoxCollider>().enabled=false;
		
		SetGameObjectTran(icons,1,Vector3.zero,Vector3.zero);
		
		go.GetComponent<TrialHeroItem>().clone.transform.localEulerAngles=Vector3.zero;
		icons.GetComponent<UIIconManager>().icon.transform.localEulerAngles=new Vector3(0,180,0);
		
		if (DBStore.instance.getHero((int)hero.tid).HeroType == 1)
		{
			go.GetComponent<TrialHeroItem>().name.text=CommonDefine.NameColor(DBStore.instance.getHero((int)hero.tid).ItemColor,enemyName.text);
		}
		else
		{
			go.GetComponent<TrialHeroItem>().name.text=CommonDefine.NameColor(DBStore.instance.getHero((int)hero.tid).ItemColor,Game.GetLanguageByKey(DBStore.instance.getHero((int)hero.tid).NameID));
			go.GetComponent<TrialHeroItem>().name.gameObject.SetActive(true);
		}
		go.GetComponent<TrialHeroItem>().name.gameObject.SetActive(false);
		enemyEFP[i].item = go;
	}
	/// <summary>
	/// Every placed hero must pass the job limit, and the first failure stops with a tip. An empty
	/// lineup only shows a tip. Otherwise the lineup is sent at once when ISEmbattleHeroMax allows
	/// it, and after a confirmation when more heroes could still be added.
	/// </summary>
	public void MSGChallenge(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(700005); 
		bool embattleBL=false;
		for (int i = 0; i < mineEmbattleHeros.Count; i++)
		{
			if (mineEmbattleHeros[i] != 0 )
			{
				embattleBL=true;
				if (embattleHeroCountMeet((int)mineEmbattleHeros[i]) == false )
				{
					ShowEmbattleCountTips((int)mineEmbattleHeros[i]);
					Game.GetAudioManager().PlayUIAudio(1002); 
					return;
				}
			}
		}
		if (embattleBL == false)
		{
			CALNEREN.Patterns.Facade.Instance.SendNotification (MessageTipNotify, Game.GetLanguageByKey("Friend00103"));
		}
        else
        {
			if (ISEmbattleHeroMax())
			{
				SendEmbattle();
			}
			else
			{
				ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("Formation01003"),SendEmbattle);
			}
		}
	}
	/**
	 * 发送信息包给服务器
	 */
	void SendEmbattle()
	{
		// The bl guard and the disabled button stop a second send. Camp mode also requires stamina
		// of at least camp base row 106. FriendFight reports true on both of its paths, so this
		// branch never calls ShowBattleWnd directly; ShowBattleWnd is public.
		switch (embattleType)
		{
		case EmbattleProxy.EmbattleType.AttackArena:			//竞技场
		case EmbattleProxy.EmbattleType.AttackPromotedArena:	//擂台赛
		case EmbattleProxy.EmbattleType.TeamPveForm:		//天下无双
		case EmbattleProxy.EmbattleType.kTrialsFormId:		//试炼
		case EmbattleProxy.EmbattleType.InvadeForm:			//推图
			if (bl == false)
			{
				bl = true;
				if (!FriendFight())
				{
					ShowBattleWnd();
				}
				
				challengeBtn.GetComponent<BoxCollider>().enabled=false;
			}
			break;
		case EmbattleProxy.EmbattleType.AttackMine:			//军营战
			if (ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_STAMINA, int.Parse(DBStore.instance.getCampBase(106).Value)) && bl == false)
			{
				bl = true;
				if (!FriendFight())
				{
					ShowBattleWnd();
				}
				challengeBtn.GetComponent<BoxCollider>().enabled=false;
			}
			break;
		}
	}
	/**
	 * 发送信息包给服务器
	 */
	public void ShowBattleWnd()
	{
		// Arena saves the lineup as the main form, and also as the arena form when isOne is set,
		// then requests the battle against the defender's rank and role. Trial sends the camp,
		// hides and closes this window and advances the trial window. Team and invade pack the six
		// slots into EmbattleHeros in slot order. Invade also saves the lineup locally so the next
		// opening restores it.
		switch (embattleType)
		{
		case EmbattleProxy.EmbattleType.AttackArena:			//竞技场
			if (mData.isOne)
			{
				EmbattleProxy.SendNewSaveFrom(mineEmbattleHeros.ToArray(), 0, EmbattleProxy.EmbattleType.kArenaFormId);
			}
			EmbattleProxy.SendNewSaveFrom(mineEmbattleHeros.ToArray(), 0, EmbattleProxy.EmbattleType.kMainFormId);
		
			ArenaProxy arenaProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(ArenaProxy.NAME) as ArenaProxy;
			arenaProxy.SendReqArenaBattle(defendPlayerData.arenaHeros.showInfo.arenaZoneRank, defendPlayerData.arenaHeros.showInfo.roleId,0);
			break;
		case EmbattleProxy.EmbattleType.AttackMine:			//军营战
			BattleScene scene = Game.GetScenesManager().GetBattleScene();
			scene.EnterCampResBattle((uint)mData.value1, mineEmbattleHeros);
			break;
		case EmbattleProxy.EmbattleType.kTrialsFormId:		//试炼
			
			HeroTrialProxy.SendReqTrialsSetCamp(mineEmbattleHeros.ToArray());
			
			this.gameObject.SetActive(false);
			Game.GetAudioManager().PlayUIAudio(1001); 
			HeroTrialWnd trialWnd = CALNEREN.Patterns.Facade.Instance.RetrieveMediator(HeroTrialWnd.NAME) as HeroTrialWnd;
			if (trialWnd != null)
			{
				trialWnd.mHeroTrailWndComp.MoveEnemy();
			}
			Game.GetUIManager().CloseWnd(AttackEmbattleWnd.NAME,false);
			break;
		case EmbattleProxy.EmbattleType.AttackPromotedArena:	//擂台赛
			EmbattleProxy.SendNewSaveFrom(mineEmbattleHeros.ToArray(), 0, EmbattleProxy.EmbattleType.kMainFormId);	
			
			ArenaProxy promotedArenaProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(ArenaProxy.NAME) as ArenaProxy;
			
			promotedArenaProxy.SendArenaFightHigh();	// 擂台赛挑战
			break;
		case EmbattleProxy.EmbattleType.TeamPveForm:		//天下无双
			NGReqGetGround pv= new NGReqGetGround();
			pv.heros=new EmbattleHeros();
			pv.heros.id1=(uint)mineEmbattleHeros[0];
			pv.heros.id2=(uint)mineEmbattleHeros[1];
			pv.heros.id3=(uint)mineEmbattleHeros[2];
			pv.heros.id4=(uint)mineEmbattleHeros[3];
			pv.heros.id5=(uint)mineEmbattleHeros[4];
			pv.heros.id6=(uint)mineEmbattleHeros[5];
			pv.monsterID=mData.teamEnemyHero.monsterDetail.monsterID;
			
			TeamPVEProxy teamPVEProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(TeamPVEProxy.NAME) as TeamPVEProxy;
			teamPVEProxy.TeamChallenge.SendGetGround(pv);
			break;
		case EmbattleProxy.EmbattleType.InvadeForm:			//推图
			NGReqInvadeGetGround igd = new NGReqInvadeGetGround();
			InvadeProxy invadeProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(InvadeProxy.NAME) as InvadeProxy;
			igd.heros=new EmbattleHeros();
			igd.heros.id1=(uint)mineEmbattleHeros[0];
			igd.heros.id2=(uint)mineEmbattleHeros[1];
			igd.heros.id3=(uint)mineEmbattleHeros[2];
			igd.heros.id4=(uint)mineEmbattleHeros[3];
			igd.heros.id5=(uint)mineEmbattleHeros[4];
			igd.heros.id6=(uint)mineEmbattleHeros[5];
			igd.mid=(uint)invadeProxy.GetInvadeData.GetCurrEnemyData.GetMid;
			invadeProxy.SendInvadeGetGtound(igd);
			SaveClientEmbattle(EmbattleProxy.EmbattleType.InvadeForm);
			break;
		}
	}
	void MSGEnemyInfoWndClose(GameObject go)
	{
		// Closing is refused while any placed hero breaks the job limit. In trial mode, closing
		// re-enables the trial window's colliders.
		for (int i = 0; i < mineEmbattleHeros.Count; i++)
		{
			if (mineEmbattleHeros[i] != 0   && embattleHeroCountMeet((int)mineEmbattleHeros[i]) == false)
			{
				ShowEmbattleCountTips((int)mineEmbattleHeros[i]);
				Game.GetAudioManager().PlayUIAudio(1002); 
				
				return;
			}
		}
		Game.GetAudioManager().PlayUIAudio(700007);
		Game.GetUIManager().CloseWnd(AttackEmbattleWnd.NAME,false);
		if (embattleType == EmbattleProxy.EmbattleType.kTrialsFormId)
		{
			HeroTrialWnd trialWnd = CALNEREN.Patterns.Facade.Instance.RetrieveMediator(HeroTrialWnd.NAME) as HeroTrialWnd;
			if (trialWnd != null)
			{
				trialWnd.mHeroTrailWndComp.OpenBoxCollider();
			}
		}
	}
	
	/**
	 * 请求试炼复活英雄
	 */
	void MSGReqTrialsReliveHero(GameObject go)
	{
		// Looks up the cost row for the next revive (reliveCount plus 1). The message shows the
		// cost, the remaining revives and the VIP maximum; with 1 used of 3 it reads cost of row
		// 2, 2 left of 3. On confirm it refuses at the maximum. With a cost row, it sends only if
		// the diamond check passes and records the spend. With no row it sends free.
		if (go.GetComponent<TrialHeroItem>() != null)
		{
			TrialRebornCost costForm = new TrialRebornCost();
			costForm = DBStore.instance.getTrialRebornCost(trialProxy.trialTollgate.reliveCount+1);
			VIPProxy vipProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
			string confirmText = string.Empty;
			if(costForm != null)
			{
				confirmText = Game.GetLanguageByKey("TrialUI00000031",costForm.CoinCost,vipProxy.GetFunctionNumByVIPLv(VipBase.EnumKeys.TrialsReviveFre) - trialProxy.trialTollgate.reliveCount,vipProxy.GetFunctionNumByVIPLv(VipBase.EnumKeys.TrialsReviveFre)).Replace("\\n","\n");
			}
			else
			{
				confirmText = Game.GetLanguageByKey("TrialUI00000031",0,vipProxy.GetFunctionNumByVIPLv(VipBase.EnumKeys.TrialsReviveFre),vipProxy.GetFunctionNumByVIPLv(VipBase.EnumKeys.TrialsReviveFre)).Replace("\\n","\n");
			}
			ErrorCodeWnd.OpenSecondaryConfirmation(confirmText,delegate () {
				Game.GetAudioManager().PlayUIAudio(1002); 
				if (trialProxy.trialTollgate.reliveCount >= vipProxy.GetFunctionNumByVIPLv(VipBase.EnumKeys.TrialsReviveFre))
				{
					CALNEREN.Patterns.Facade.Instance.SendNotification (MessageTipNotify, Game.GetLanguageByKey("TrialUI00000032"));
					
					
					return;
				}
				if (costForm != null)
				{
					if (ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND, costForm.CoinCost))
					{
						PlayerProxy playerProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
						playerProxy.SetDiamondUse(PlayerProxy.DiamondUse.TRIAL_FUHUO, 1, costForm.CoinCost);
						HeroTrialProxy.SendReqTrialsReliveHero((uint)go.GetComponent<TrialHeroItem>().uid);
					}
				}
				else
				{
					HeroTrialProxy.SendReqTrialsReliveHero((uint)go.GetComponent<TrialHeroItem>().uid);
				}
			});
			CommonDefine.Log(go.GetComponent<TrialHeroItem>().uid);
		}
	}
	
	/**
	 * 请求叛军入侵复活英雄
	 */
	void MSGReqInvadeReliveHero(GameObject go)
	{
		// Single invade revive at element 1 of barbarian base row 6. It sends with the item's uid
		// after the diamond check, or without a check when the row is missing.
		if (go.GetComponent<TrialHeroItem>() != null)
		{
			List<int> reliveCost = new List<int>();
			reliveCost = DBStore.instance.getBarbarianBase(6).Value;
			VIPProxy vipProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
			string confirmText = string.Empty;
			if (reliveCost != null)
			{
				confirmText = Game.GetLanguageByKey("Barbarian00011",reliveCost[1]).Replace("\\n","\n");
			}
			InvadeProxy invadeProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(InvadeProxy.NAME) as InvadeProxy;
			ErrorCodeWnd.OpenSecondaryConfirmation(confirmText,delegate () {
				Game.GetAudioManager().PlayUIAudio(1002); 
				if (reliveCost != null)
				{
					if (ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND, reliveCost[1]))
					{
						PlayerProxy playerProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
						playerProxy.SetDiamondUse(PlayerProxy.DiamondUse.TRIAL_FUHUO, 1, reliveCost[1]);
						invadeProxy.SendInvadeBuyAlive((uint)go.GetComponent<TrialHeroItem>().uid);
					}
				}
				else
				{
					invadeProxy.SendInvadeBuyAlive((uint)go.GetComponent<TrialHeroItem>().uid);
				}
			});
			CommonDefine.Log(go.GetComponent<TrialHeroItem>().uid);
		}
	}
	void ReliveHero()
	{
		
	}
	
	/**
	 * 判断上阵英雄数限制是否满足-职业
	 */
	public bool embattleHeroCountMeet(int uid)
	{
		// The argument is looked up in the hero table. The hero is allowed when its job's limit in
		// restriction row 2 exceeds the count of other placed heroes with that job. With limit 2
		// and two others of job 3 placed, 2 > 2 fails. A job absent from the row always passes.
		bool allowed = true;
		Hero he = DBStore.instance.getHero(uid);
		FormRestrict restrict = DBStore.instance.getFormRestrict(2);
		for (int i = 0; i < restrict.Restrict.Count; i++)
		{
			if (restrict.Restrict[i].id == he.Job)
			{
				if (restrict.Restrict[i].count > calculateEmbattleHeroCount(he.Job,he.HeroID))
				{
					allowed = true;
				}
				else
				{
					allowed = false;
				}
			}
		}
		return allowed;
	}
	public int calculateEmbattleHeroCount(int type,int tid)
	{
		int count = 0;
		
		// Starts the count at zero and delegates.
		return CalculateEmbattleHeroTypeCount(type, count,tid);
	}
	private int CalculateEmbattleHeroTypeCount(int type, int count,int tid)
	{
		// Counts placed heroes with the given job, excluding the same HeroID so a hero is not
		// counted against itself. Slots whose own entry is zero are checked through
		// friendEmbattleHeros instead.
		for (int i = 0; i < mineEmbattleHeros.Count; i++)
		{
			if (mineEmbattleHeros[i] != 0)
			{
				Hero he = DBStore.instance.getHero((int)mineEmbattleHeros[i]);
				if (he != null)
				{
					if (he.Job == type && he.HeroID != tid)
					{
						count++;
					}
				}
			}
			else if (friendEmbattleHeros[i] != 0 )
			{
				NGTEmployHero fh = GainFriendHero((uint)friendEmbattleHeros[i]);
				Hero he = fh != null ? DBStore.instance.getHero((int)fh.heroid) : null;
				if (he != null)
				{
					if (he.Job == type && he.HeroID != tid)
					{
						count++;
					}
				}
			}
		}
		return count;
	}
	public void ShowEmbattleCountTips(int uid)
	{
		// Tip text shows the restriction's name, the job's limit and the job name.
		Hero he = DBStore.instance.getHero(uid);
		FormRestrict restrict = DBStore.instance.getFormRestrict(2);
		CALNEREN.Patterns.Facade.Instance.SendNotification (MessageTipNotify, Game.GetLanguageByKey("FormRestrict100001",Game.GetLanguageByKey(restrict.Langrage),heroCountMeet(he.HeroID).count,Game.GetLanguageByKey(CommonDefine.SetJobTips(he.Job))));
	}
	public IDCount heroCountMeet(int uid)
	{
		// Returns the restriction entry for the hero's job, or a new empty one if the job is not
		// listed.
		IDCount idcount=new IDCount();
		Hero he = DBStore.instance.getHero(uid);
		FormRestrict restrict = DBStore.instance.getFormRestrict(2);
		for (int i = 0; i < restrict.Restrict.Count; i++)
		{
			if (restrict.Restrict[i].id == he.Job)
			{
				idcount=restrict.Restrict[i];
			}
		}
		
		return idcount;
	}
	
	/**
	 * 获取好友的英雄
	 */
	NGTEmployHero GainFriendHero(uint playerID)
	{
		// Searches by the friend's uid, the value friendEmbattleHeros and playerID carry; returns
		// null if absent.
		for (int i = 0; i < friendHeroList.Count; i++)
		{
			if (friendHeroList[i].uid == playerID)
			{
				return friendHeroList[i];
			}
		}
		return null;
	}
	/**
	 * 判断正阵型上阵的武将为空
	 */
	bool ISFriendEmpty()
	{
		// True when no slot holds a friend; UpEmbattle uses it to allow a single friend.
		if (friendEmbattleHeros != null && friendEmbattleHeros.Count > 0)
		{
			for (int i = 0; i < friendEmbattleHeros.Count; i++)
			{
				if (friendEmbattleHeros[i] != 0)
				{
					return false;
				}
			}
		}
		return true;
	}
	/**
	 * 好友的武将是否和自己上阵的重复
	 */
	bool FriendRepeatHero(uint uid)
	{
		// True if the friend's heroid equals any own slot entry.
		for (int i = 0; i < mineEmbattleHeros.Count; i++)
		{
			if (mineEmbattleHeros[i] != 0)
			{
				if (GainFriendHero(uid) != null && GainFriendHero(uid).heroid == mineEmbattleHeros[i])
				{
					return true;
				}
			}
		}
		return false;
	}
	
	
	/**
	 * 判断这个位置有没有英雄
	 */
	bool PosEmpty(int pos)
	{
		// A slot is free only when both arrays hold 0 at that index.
		if (mineEmbattleHeros[pos] != 0)
		{
			return false;
		}
		if (friendEmbattleHeros[pos] != 0)
		{
			return false;
		}
		return true;
	}
	
	/**
	 * 这个英雄有没有在队伍里
	 */
	bool TidEmpty(GameObject go)
	{
		// An own hero is refused if already placed or if a placed friend has the same heroid. A
		// friend is refused if its heroid is among own entries or the friend is already placed.
		// Objects without a TrialHeroItem pass.
		if (go.GetComponent<TrialHeroItem>() != null)
		{
			if (go.GetComponent<TrialHeroItem>().heroType == EmbattleProxy.HeroType.Mine)
			{
				if (mineEmbattleHeros.Contains(go.GetComponent<TrialHeroItem>().uid))
				{
					return false;
				}
				for (int i = 0; i < friendEmbattleHeros.Count; i++)
				{
					if (friendEmbattleHeros[i] != 0)
						if (GainFriendHero((uint)friendEmbattleHeros[i]) != null && GainFriendHero((uint)friendEmbattleHeros[i]).heroid == go.GetComponent<TrialHeroItem>().uid)
					{
						return false;
					}
				}
			}
			else
			{
				if (GainFriendHero(go.GetComponent<TrialHeroItem>().playerID) != null)
				{
					if (mineEmbattleHeros.Contains((ulong)GainFriendHero(go.GetComponent<TrialHeroItem>().playerID).heroid))
					{
						return false;
					}
				}
				if (friendEmbattleHeros.Contains(go.GetComponent<TrialHeroItem>().playerID))
				{
					return false;
				}
			}
		}
		return true;
	}
	
	bool FriendFight()
	{
		// Builds one employ entry per placed friend with its heroid, slot index and uid. It sends
		// the list with mode argument 2 when non-empty and 0 when empty.
		List<MsgEmployForm> employForms = new List<MsgEmployForm>();
		
		for (int i =0; i < friendEmbattleHeros.Count; i++)
		{
			if (friendEmbattleHeros[i]!=0)
			{
				if (GainFriendHero((uint)friendEmbattleHeros[i]) != null)
				{
					MsgEmployForm em=new MsgEmployForm();
					em.heroID=GainFriendHero((uint)friendEmbattleHeros[i]).heroid;
					em.pos=(byte)i;
					em.uid=GainFriendHero((uint)friendEmbattleHeros[i]).uid;
					employForms.Add(em);
				}
			}
		}
		if (employForms.Count>0)
		{
			FriendProxy.SendReqEmployForm(employForms, 2);
			return true;
		}
		FriendProxy.SendReqEmployForm(employForms, 0);
		return true;
	}
	
	void MSGFeiend(GameObject go)
	{
		// Opens the panel, rebuilds the available friend list and then draws it. The rebuild must
		// come before the draw because InitFriend indexes friendHeroList.
		ShowFriend();
		SetFriendHero();
		ShowFriendHero(friendHeroList);
	}
	
	void ShowFriendHero(List<NGTEmployHero> friend)
	{
		// Sorts the list in place, so InitFriend's index follows the sorted order.
		friend.Sort(CommonDefine.SortFriendHeroList);
		
		PublicFunction.SetPUIWrapContent(friendWrap, false, friend.Count, 9, null, InitFriend, 0);
	}
	
	public void SetFriendHero()
	{
		// Keeps only friends not yet used. The friend button pulses only when at least one remains
		// and trial friend uses are left; this needs trialProxy already set.
		FriendProxy friendProxy= CALNEREN.Patterns.Facade.Instance.RetrieveProxy(FriendProxy.NAME) as FriendProxy;
		friendHeroList.Clear();
		if (friendProxy.FrEmployHero.Count > 0)
		{
			for (int i = 0; i < friendProxy.FrEmployHero.Count; i++)
			{
				if (!friendProxy.FrEmployHero[i].use)
				{
					friendHeroList.Add(friendProxy.FrEmployHero[i].heroData);
				}
			}
		}
		int friendLimit = int.Parse(DBStore.instance.getTrialBase(28).Value);
		ShowFriengBtnColor((friendHeroList.Count > 0 && (friendLimit - trialProxy.trialTollgate.friendCount) > 0));
	}
	
	public void RefreshFriendHero()
	{
		// Public. Clears the send guard and re-enables the challenge button, then rebuilds the
		// available friend list. A placed friend that is no longer available loses its slot and
		// sum drops. One still available is redrawn unless its hero duplicates an own entry.
		bl=false;
		challengeBtn.GetComponent<BoxCollider>().enabled=true;
		FriendProxy friendProxy= CALNEREN.Patterns.Facade.Instance.RetrieveProxy(FriendProxy.NAME) as FriendProxy;
		friendHeroList.Clear();
		if (friendProxy.FrEmployHero.Count > 0)
		{
			for (int i = 0; i < friendProxy.FrEmployHero.Count; i++)
			{
				if (!friendProxy.FrEmployHero[i].use)
				{
					friendHeroList.Add(friendProxy.FrEmployHero[i].heroData);
				}
			}
		}
		for (int i = 0; i < friendEmbattleHeros.Count; i++)
		{
			if (friendEmbattleHeros[i]!= 0 )
			{
				if (GainFriendHero((uint)friendEmbattleHeros[i]) == null)
				{
					friendEmbattleHeros[i]=0;
					efp[i].mtid = 0;
					efp[i].muid = 0;
					efp[i].heroType = EmbattleProxy.HeroType.Friend;
					efp[i].playerID = 0;
					sum--;
					if (efp[i].item != null)
					{
						DestroyImmediate(efp[i].item);
					}
				}
				else
				{
					if (!FriendRepeatHero((uint)friendEmbattleHeros[i]))
					{
						SetFriendEmbattlePosData(i,GainFriendHero((uint)friendEmbattleHeros[i]));
					}
				}
			}
		}
		ShowFriendHero(friendHeroList);
	}
	/**
	 * 编辑好友界面
	 */
	void InitFriend(GameObject item, int index)
	{
		// Binds a friend item. The player name comes from FriendDic if known, and a placed friend
		// records its slot index in pos so removal works from the list. Items are scaled to 0.6.
		FriendProxy friendProxy= CALNEREN.Patterns.Facade.Instance.RetrieveProxy(FriendProxy.NAME) as FriendProxy;
		NGTEmployHero friend=friendHeroList[index];
		
		GameObject icons = HeroItem(item, (int)friend.heroid, (int)friend.herolv, CommonDefine.HeroEvolutionID(friend.evolveid), friend.star, (int)friend.uid, EmbattleProxy.HeroType.Friend, friend.evolveid, friend.awakeLv, friend.armsLv);
		icons.transform.localPosition=new Vector3(0,17,0);
		icons.transform.localScale=Vector3.one;
		
		UILabel name=item.GetComponentByLocalPath<UILabel>("GameObject/Name");
		
		
		if (friendProxy.FriendDic.ContainsKey(friend.uid))
		{
			name.text=string.Format("[b]{0}",friendProxy.FriendDic[friend.uid].idnm.name);
		}
		if (friendEmbattleHeros.Contains(friend.uid))
		{
			UIEventListener.Get(item).onClick=MSGUnBattle;
			icons.GetComponent<UIIconManager>().EmbattleCover(true);
			icons.GetComponent<UIIconManager>().ShowIfBattle(false);
			for (int i = 0; i < mineEmbattleHeros.Count; i++)
			{
				if (friendEmbattleHeros[i] == friend.uid)
				{
					item.GetComponent<TrialHeroItem>().pos = i;
				}
			}
		}
		else
		{
			UIEventListener.Get(item).onClick=MSGUpBattle;
			icons.GetComponent<UIIconManager>().EmbattleCover(false);
			icons.GetComponent<UIIconManager>().ShowIfBattle(false);
		}
		icons.GetComponent<BoxCollider>().enabled=false;
		item.transform.localScale=Vector3.one*0.6f;
	}
	void SetObjectLayer(GameObject go,int layer)
	{
		// Sets the layer on the root and every descendant.
		foreach (Transform n in go.GetComponentsInChildren<Transform>())
		{
			n.gameObject.layer=layer;
		}
	}
	void SetNewCamera()
	{
		// The camera sits three parents above the friend wrap. Its UIViewport is driven by the UI
		// camera so the friend panel renders inside its area.
		newCamera=friendWrap.transform.parent.parent.parent.gameObject.GetComponentByLocalPath<Camera>("Camera");
		newCamera.GetComponent<UIViewport>().sourceCamera=Game.GetUIManager().GetUICamera();
	}
	void OpenFriendWnd()
	{
		// During the slide both panels move to layer 17, and MoveNewCameraEnd returns them to
		// layer 5. The camera starts at x 825 and slides to 0 over one second.
		SetObjectLayer(friendWrap.transform.parent.parent.gameObject,17);
		SetObjectLayer(friendBtn.transform.parent.gameObject,17);
		friendBtn.transform.localPosition=new Vector3(417f,-274f);
		newCamera.transform.localPosition=new Vector3(825f,-274f);
		MoveNewCamera(new Vector3(0,-274f),true);
		ShowFriengBtnColor(false);
	}
	void CloseFriendWnd()
	{
		// Reverse of opening: the camera goes from 0 back to x 825, and completion hides the
		// panel.
		SetObjectLayer(friendWrap.transform.parent.parent.gameObject,17);
		SetObjectLayer(friendBtn.transform.parent.gameObject,17);
		newCamera.transform.localPosition=new Vector3(0,-274f);
		
		MoveNewCamera(new Vector3(825f,-274f),false);
	}
	void ShowFriengBtnColor(bool bl)
	{
		// true restarts the alpha pulse; false stops it and holds full alpha.
		if (bl)
		{
			friendBtn.GetComponent<TweenAlpha>().ResetToBeginning();
			friendBtn.GetComponent<TweenAlpha>().PlayForward();
		}
		else
		{
			friendBtn.GetComponent<TweenAlpha>().enabled=false;
			friendBtn.GetComponent<UISprite>().alpha=1;
		}
	}
	void MoveNewCamera(Vector3 from, bool bl)
	{
		// Moves the camera to the given local position over 1 s, then calls MoveNewCameraEnd with
		// the open flag.
		Hashtable hash=new Hashtable();
		hash.Add("position", from);
		hash.Add("time", 1f);
		hash.Add("islocal", true);
		hash.Add("oncomplete", "MoveNewCameraEnd");
		hash.Add("oncompleteparams", bl);
		hash.Add("oncompletetarget", base.gameObject);
		iTween.MoveTo(newCamera.gameObject, hash);
	}
	void MoveNewCameraEnd(bool bl)
	{
		// Restores the layers in both directions. After a close it also moves the friend button
		// back left, hides the friend widgets and re-evaluates the pulse.
		SetObjectLayer(friendWrap.transform.parent.parent.gameObject,5);
		SetObjectLayer(friendBtn.transform.parent.gameObject,5);
		ShowFriengBtnColor(false);
		if (!bl)
		{
			friendBtn.transform.localPosition=new Vector3(-414,-274);
			friendBG.gameObject.SetActive(false);
			friendPan.gameObject.SetActive(false);
			friendCount.gameObject.SetActive(false);
			UISprite spr=friendCount.transform.parent.gameObject.GetComponentByLocalPath<UISprite>("BG");
			spr.gameObject.SetActive(false);
			int friendLimit = int.Parse(DBStore.instance.getTrialBase(28).Value);
			ShowFriengBtnColor((friendHeroList.Count > 0 && (friendLimit - trialProxy.trialTollgate.friendCount) > 0));
		}
	}
	void ShowFriend()
	{
		// Remaining friend uses are trial base row 28 minus friendCount; 3 and 1 show 2.
		int friendLimit = int.Parse(DBStore.instance.getTrialBase(28).Value);
		
		friendCount.text=string.Format("[b]{0}{1}",Game.GetLanguageByKey("TrialUI00000034"),friendLimit - trialProxy.trialTollgate.friendCount);
		friendCount.gameObject.SetActive(true);
		
		UISprite spr=friendCount.transform.parent.gameObject.GetComponentByLocalPath<UISprite>("BG");
		spr.gameObject.SetActive(true);
		
		friendBG.gameObject.SetActive(true);
		friendPan.gameObject.SetActive(true);
		
		OpenFriendWnd();
		UIEventListener.Get(friendBtn.gameObject).onClick=MSGCloseFriend;
	}
	void MSGCloseFriend(GameObject go)
	{
		// Swaps the friend button back to opening before sliding the panel away.
		UIEventListener.Get(friendBtn.gameObject).onClick=MSGFeiend;
		CloseFriendWnd();
	}
	/**
	 * 判断这个英雄在不在队伍里面
	 */
	bool ISEmbattle(ulong heroID)
	{
		// Own lineup only; friends are not checked.
		for (int i = 0;i < mineEmbattleHeros.Count;i++)
		{
			if (mineEmbattleHeros[i] == heroID)
			{
				return true;
			}
		}
		return false;
	}
	/**
	 * 判断英雄是否死亡，
	 */
	bool ISDie(int hp)
	{
		if (hp <= 0)
		{
			return true;
		}
		return false;
	}
	/**
	 * 显示黑色没有英雄图片
	 * 真-false
	 * 假-ture
	 */
	void ShowNoIcon()
	{
		// Below the cap, every slot without a visual shows its empty marker. At the cap, all
		// markers are hidden because nothing more can be added.
		if (sum < MaxSum)
		{
			for (int i = 0; i < efp.Length; i ++)
			{
				if (efp[i].item == null)
				{
					efp[i].noIcon.gameObject.SetActive(true);
				}
			}
		}
		else
		{
			for (int i = 0; i < efp.Length; i ++)
			{
				efp[i].noIcon.gameObject.SetActive(false);
			}
		}
	}
	
	bool ISEmbattleHeroMax()
	{
		// True means send without confirmation: the lineup is full, no remaining candidate can be
		// added, or the prompt feature is not yet unlocked for the player.
		if (sum>=MaxSum)
		{
			return true;
		}
		if (!ISEmbattleHeroUp())
		{
			return true;
		}
		if (!CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_EMBATTLE_PROMPT,0))
		{
			return true;
		}
		return false;
	}
	bool ISEmbattleHeroUp()
	{
		// Looks only when a candidate list is longer than sum. It returns true on the first
		// unplaced candidate that passes the job limit and is not already on the lineup or used by
		// a placed friend.
		if (heroSortList.Count > sum || trialsHeroSortList.Count > sum)
		{
			if (heroSortList.Count>0)
			{
				for (int i = 0; i < heroSortList.Count; i++)
				{
					if (!mineEmbattleHeros.Contains(heroSortList[i].Uid))
					{
						if (embattleHeroCountMeet((int)heroSortList[i].Uid) && MainTidEmpty((int)heroSortList[i].Uid))
						{
							return true;
						}
					}
				}
			}
			if (trialsHeroSortList.Count>0)
			{
				for (int i = 0; i < trialsHeroSortList.Count; i++)
				{
					if (!mineEmbattleHeros.Contains(trialsHeroSortList[i].heroData.Uid))
					{
						if (embattleHeroCountMeet((int)trialsHeroSortList[i].heroData.Uid) && MainTidEmpty((int)trialsHeroSortList[i].heroData.Uid))
						{
							return true;
						}
					}
				}
			}
		}
		return false;
	}
	bool MainTidEmpty(int tid)
	{
		// Same duplicate rule as TidEmpty, by id instead of list item.
		if (mineEmbattleHeros.Contains((ulong)tid))
		{
			return false;
		}
		for (int i = 0; i < friendEmbattleHeros.Count; i++)
		{
			if (friendEmbattleHeros[i]!=0 && GainFriendHero((uint)friendEmbattleHeros[i])!= null && GainFriendHero((uint)friendEmbattleHeros[i]).heroid == (ulong)tid)
			{
				return false;
			}
		}
		return true;
	}
}
