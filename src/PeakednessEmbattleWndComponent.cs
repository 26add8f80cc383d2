/*
 * Runs the screen where the player edits hero line-ups for the ranked arena, in a one-on-one mode
 * of five single-hero formations or a multi-troop mode of five six-slot formations.
 * PeakednessEmbattleData is the entry point: it reads the saved forms into currentEmbattlePos,
 * sets the layout with SetFightType, and then SetTroop rebuilds the hero list, the formation slots
 * and the empty-slot placeholders. Clicks on list cells or slots go to MSGUpBattle and
 * MSGUnBattle, and drag swaps arrive through SetHeroEnterCamp. Each of these changes
 * currentEmbattlePos, sum and the running fight and speed totals, and starts iTween animations.
 * SaveEmbattle sends every formation, in ascending form-id order, to the server and closes the
 * window. currentEmbattlePos is the one record of who is placed, and every display is rebuilt from
 * it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;
using SanGuo.DB;
using SanGuo.Protocol;

/// <summary>
/// Start only wires the buttons, so PeakednessEmbattleData must run before the player can use the
/// window. Inspector arrays must match the code: efpOne needs five slots, efpMore needs six and
/// TroopBtnS needs five tabs.
/// </summary>
public class PeakednessEmbattleWndComponent : MonoBehaviour {
	public UI_EmbattleHeroItem heroItem; //武将Item父节点
	public GameObject close; //关闭
	public GameObject movePar; //移动武将的父节点
	/// <summary>
	/// Paged list of candidate heroes. NewShowHeroItem sets its row count and gives it
	/// InitHeroItemDataMain to fill each row.
	/// </summary>
	public PUIWrapContent wrap ;//对表角色项的引用
	/// <summary>
	/// Number of heroes in topArenaHeroBaseList. InitHeroItemDataMain uses it to hide cells in the
	/// last row that have no hero.
	/// </summary>
	public int num;//表角色数量
	/// <summary>
	/// Copied from wrap.EachPageNum in NewShowHeroItem. The row count and the number of cloned
	/// cells per row depend on it, so it must be greater than zero.
	/// </summary>
	protected int EachTypeNum = 0;  //得到每个角色容器的项目排列数量
	/// <summary>
	/// Horizontal gap, in local units, between the cloned cells of one row.
	/// </summary>
	protected int EachTypeSpacing = 0;  //得到每个角色容器的项目排列间距
	/// <summary>
	/// One-on-one slots. The slot index equals the form key minus 80, so key 82 goes to efpOne[2].
	/// Each slot's own pos field is that index plus one.
	/// </summary>
	public EmbattleFormationPos[] efpOne;
	/// <summary>
	/// Multi-troop slots for the formation on show. Index i matches position i of the formation's
	/// ulong[6] array in currentEmbattlePos.
	/// </summary>
	public EmbattleFormationPos[] efpMore;
	public GameObject troopBtnPar;
	/// <summary>
	/// Formation tabs. The index is the troop number minus 1, or the form key minus 85. Each tab's
	/// child "Num" shows "count/MaxSum", and MSGTroop reads the tab's GameObject name as its troop
	/// number.
	/// </summary>
	public GameObject[] TroopBtnS; //切换阵形父节点
	public GameObject nextBtn;//下一步按钮
	public GameObject saveBtn;//保存按钮
	public UILabel moreFightLabel;//多兵战力
	public UILabel moreSpeedLabel;//多兵速度
	private UILabel tipslab;

	/// <summary>
	/// Maps a hero uid to its list entry. SetHeroList rebuilds it, and the indexer throws
	/// KeyNotFoundException for a uid that is not among the owned heroes, so every lookup below
	/// must use a uid from heroproxy.HeroDataDic.
	/// </summary>
	private Dictionary<ulong, TopArenaProxy.TopArenaHeroBase> heroSortDic = new Dictionary<ulong, TopArenaProxy.TopArenaHeroBase> ();

	private ulong currentID;//最后一个连接处的ID信息
	/// <summary>
	/// Number of heroes placed in the current view. One-on-one mode counts across all five forms;
	/// multi-troop mode counts only the formation on show. MSGUpBattle compares it with MaxSum.
	/// </summary>
	private int sum=0;//武将总数
	/// <summary>
	/// Capacity checked by MSGUpBattle and ShowNoIcon. SetFightType overwrites it with 5 for
	/// one-on-one and 3 for multi-troop, so the initial 6 is never used for a check.
	/// </summary>
	private int MaxSum = 6;//单挑模式武将总数
	/// <summary>
	/// Running total of MaxFight for the placed heroes. SetOneEmbattle and SetMoreEmbattle
	/// recompute it, and the place and remove handlers add to it or subtract from it.
	/// </summary>
	private float totalForce=0;//团队战力（单挑模式这个无意义）
	private float totalSpeed =0;//团队速度
	private int index = 1;//阵容序号
	/// <summary>
	/// Cast to uint and used as the key into currentEmbattlePos. Its numeric value must therefore
	/// equal one of the keys SetForms creates for the active mode.
	/// </summary>
	private EmbattleProxy.EmbattleType embattleType;//当前阵容阵型index
	/// <summary>
	/// Baseline for the count-up animation. Tweens run from 0 to (total minus baseline), the labels
	/// show baseline plus the tween value, and FightMoveOver stores the new total only when a tween
	/// finishes.
	/// </summary>
	private int originalFight = 0;//保存原先的战斗力
	private int originalSpeed = 0; //保存原先的速度
	public GameObject onePar;//单挑阵型父节点
	public GameObject morePar;//多兵阵型父节点
	/// <summary>
	/// Troop number 1 to 5 of the multi-troop formation on show. It selects the highlighted tab
	/// and, through SetTroop, the embattleType key.
	/// </summary>
	private EmbattleTroops embattleTroop = EmbattleTroops.one;//多兵阵型下的阵型枚举

	private Dictionary<uint,TopArenaOneTeam> embattleOne = new Dictionary<uint, TopArenaOneTeam> ();//单挑阵容表
	private Dictionary<uint,TopArenaOneTeam> embattleThree = new Dictionary<uint, TopArenaOneTeam> ();//多兵阵容表
	private Dictionary<uint,TopArenaOneTeam> currentEmbattle = new Dictionary<uint, TopArenaOneTeam> ();//当前阵容表
	/// <summary>
	/// Key is a form id (80 to 84 for one-on-one, 85 to 89 for multi-troop). Value is six hero
	/// uids, where 0 means empty. In one-on-one mode only index 1 of each array is written.
	/// </summary>
	private Dictionary<uint,ulong[]> currentEmbattlePos = new Dictionary<uint, ulong[]> ();//当前阵容表（上阵武将）

	//武将数据与主角表
	private List<TopArenaProxy.TopArenaHeroBase> topArenaHeroBaseList = new List<TopArenaProxy.TopArenaHeroBase> ();//武将数据与武将主表数据的关联类
	private TopArenaProxy topArenaProxy ;
	private PeakednessArenaProxy.PeakednessLobby.PeakednessMode embattleFightType = PeakednessArenaProxy.PeakednessLobby.PeakednessMode.one ;//选择的阵型（多星或多兵）
	private HeroProxy heroproxy;
	private int heroNum;
	private RecruitHero itemInfo;//拖动武将所需物品
	private ulong enemyId = 0;
	/// <summary>
	/// Duration passed to EffOne for a single slot's pulse. twoTime is used when every slot shakes
	/// because the line-up is full.
	/// </summary>
	private float oneTime =1f;//长延时时间
	private float twoTime =2f;//长延时时间

	private UISprite ScrollBG;//表格背景
	private UISprite Flag;//旗子（针对多兵阵型使用）

	/// <summary>
	/// Written by embattleHeroCountMeet: true when the hero's job appears in the format's JoinJob
	/// list. MSGUpBattle uses it to choose which refusal message to send.
	/// </summary>
	private bool noEmabttleBl = false;//是否全体可上阵
	private bool b=true;

	void Start () {
		// NGUI click delegates are assigned rather than added, so each button has exactly one
		// handler.
		UIEventListener.Get (close).onClick = MSGClose;

		//切阵型按钮
		for (int i=0; i<TroopBtnS.Length; i++) {
			// The same handler serves all five tabs; MSGTroop tells them apart by the tab's
			// GameObject name.
			UIEventListener.Get (TroopBtnS [i].gameObject).onClick = MSGTroop;
			GameObject troopNum = PublicFunction.GetComponentByLocalPath<Transform>(TroopBtnS[i].gameObject,"Troops").gameObject;
		}
		UIEventListener.Get (saveBtn).onClick = MSGSave; //保存
		UIEventListener.Get (nextBtn).onClick = MSGNext; //下一步
	}


	void Update () {
	}
	/// <summary>
	/// Sets the forms.
	/// </summary>
	/// <param name="forms">Forms.</param>
	void SetForms(NGAckRoleFormsInfo forms){
		// Rebuilds the key set from nothing. Without Clear, a second call would throw on the
		// duplicate keys that Add rejects.
		currentEmbattlePos.Clear();
		// One-on-one mode uses keys 80 to 84 and multi-troop mode keys 85 to 89. Each key gets six
		// zeros, so every form exists even when the server sent nothing for it.
		if (embattleFightType == PeakednessArenaProxy.PeakednessLobby.PeakednessMode.one) {//单挑阵型
			for(int i=0;i<5;i++){
				currentEmbattlePos.Add((uint)(80+i),new ulong[6]);//阵型字典表
			}
		}else{//多兵阵型
			for(int i=0;i<5;i++){
				currentEmbattlePos.Add((uint)(85+i),new ulong[6]);//阵型字典表
			}
		}
		// A null forms message, or one with no entries, leaves every form empty.
		if(forms!=null){
			if (forms.vecShowInfoWithForms.Count > 0) {
				PlayerProxy playerproxy = (PlayerProxy)Facade.Instance.RetrieveProxy (PlayerProxy.NAME);
				for (int i = 0; i < forms.vecShowInfoWithForms.Count; i++) {
					// Only the entry whose dwUserId equals the player's own userID is read;
					// entries for other users are skipped.
					if (forms.vecShowInfoWithForms [i].dwUserId == playerproxy.playerBaseInfo.userID) {
						if (forms.vecShowInfoWithForms [i].vecFormDetial.Count > 0) {
							for (int j = 0; j < forms.vecShowInfoWithForms [i].vecFormDetial.Count; j++) {
								// Form ids outside the current mode's key range are ignored, so a
								// one-on-one screen never takes data from multi-troop forms.
								if (currentEmbattlePos.ContainsKey (forms.vecShowInfoWithForms [i].vecFormDetial [j].dwFormId)) {

									if (embattleFightType == PeakednessArenaProxy.PeakednessLobby.PeakednessMode.one) {
										if (forms.vecShowInfoWithForms [i].vecFormDetial [j].form.Count > 0) {
											for (int k = 0; k < forms.vecShowInfoWithForms [i].vecFormDetial [j].form.Count; k++) {
												// Every nonzero id is written into the same index 1,
												// so the last nonzero entry wins. For example, form
												// [0, 0, 1234, 0, 0, 0] gives [0, 1234, 0, 0, 0, 0].
												if (forms.vecShowInfoWithForms [i].vecFormDetial [j].form [k] != 0) {
													currentEmbattlePos [forms.vecShowInfoWithForms [i].vecFormDetial [j].dwFormId] [1] = forms.vecShowInfoWithForms [i].vecFormDetial [j].form [k];
												}
											}
									
										}
									} else {
										// Copies the first six entries as they are. The List
										// indexer throws ArgumentOutOfRangeException if the server
										// form has fewer than six.
										currentEmbattlePos [forms.vecShowInfoWithForms [i].vecFormDetial [j].dwFormId] =
											new ulong[6] {forms.vecShowInfoWithForms [i].vecFormDetial [j].form [0], forms.vecShowInfoWithForms [i].vecFormDetial [j].form [1], forms.vecShowInfoWithForms [i].vecFormDetial [j].form [2], forms.vecShowInfoWithForms [i].vecFormDetial [j].form [3], forms.vecShowInfoWithForms [i].vecFormDetial [j].form [4], forms.vecShowInfoWithForms [i].vecFormDetial [j].form [5]};
									}
								}
							}
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// 设置常用对象
	/// </summary>
	void SetObj(){
		// Finds children by path under this object. This must run before SetFightType, which
		// writes to tipslab, Flag and ScrollBG.
		ScrollBG=PublicFunction.GetComponentByLocalPath<UISprite>(gameObject,"BG/ScrollBG");
		Flag=PublicFunction.GetComponentByLocalPath<UISprite>(gameObject,"BG/Flag");
		tipslab=PublicFunction.GetComponentByLocalPath<UILabel>(gameObject,"BG/Tips");
	}
	/// <summary>
	/// 数据刷新
	/// </summary>
	public void PeakednessEmbattleData(){
		// Refreshes the screen from the proxies. Order matters: SetObj resolves the widgets,
		// SetForms fills currentEmbattlePos, and SetFightType then counts from that data and calls
		// SetTroop to build the list and slots.
		SetObj ();
		heroproxy = (HeroProxy)Facade.Instance.RetrieveProxy (HeroProxy.NAME);
		currentEmbattle = new Dictionary<uint, TopArenaOneTeam> ();
		embattleOne = new Dictionary<uint, TopArenaOneTeam> ();
		embattleThree = new Dictionary<uint, TopArenaOneTeam> ();

		PlayerProxy playerproxy = (PlayerProxy)Facade.Instance.RetrieveProxy (PlayerProxy.NAME);

		currentEmbattlePos = new Dictionary<uint, ulong[]> ();


		PeakednessArenaProxy peakedness = (PeakednessArenaProxy)Facade.Instance.RetrieveProxy (PeakednessArenaProxy.NAME);
		// The mode comes from the lobby data, and every branch below on embattleFightType follows
		// from it.
		embattleFightType = 	peakedness.PeakednessLobbyData.GetModeType;


		SetForms (peakedness.PeakenessForms);
		SetFightType (embattleFightType);
	}

	/// <summary>
	/// 站位判断（防止服务端发回单挑和多兵阵型里都没有战位召回信息的错误）
	/// </summary>
	void AttackISNULL(){
		// If any form holds a hero, nothing changes. Only when every form is empty is each form
		// refilled from topArenaProxy.TopArenaSelfInfo.vecTeams, using the team whose dwFormId
		// matches the key and which has at least one hero.
		bool anyFormFilled = false;
		foreach(KeyValuePair<uint,ulong[]> kvp in currentEmbattlePos){
			if(!IsSixEmbattleNull(kvp.Value)){
				anyFormFilled = true;
			}
		}
		if(!anyFormFilled){
			foreach(KeyValuePair<uint,ulong[]> kvp in currentEmbattlePos){
				if(IsSixEmbattleNull(kvp.Value)){
					if (topArenaProxy.TopArenaSelfInfo.vecTeams.Count > 0) {
						for (int i=0; i<topArenaProxy.TopArenaSelfInfo.vecTeams.Count; i++) {
							ulong[] pos=new ulong[6]{topArenaProxy.TopArenaSelfInfo.vecTeams[i].vecTeamHero.id1,topArenaProxy.TopArenaSelfInfo.vecTeams[i].vecTeamHero.id2,topArenaProxy.TopArenaSelfInfo.vecTeams[i].vecTeamHero.id3,topArenaProxy.TopArenaSelfInfo.vecTeams[i].vecTeamHero.id4,topArenaProxy.TopArenaSelfInfo.vecTeams[i].vecTeamHero.id5,topArenaProxy.TopArenaSelfInfo.vecTeams[i].vecTeamHero.id6};
							if(!IsSixEmbattleNull(pos) && topArenaProxy.TopArenaSelfInfo.vecTeams[i].dwFormId==kvp.Key){
								// Writes into the array that kvp.Value refers to. The dictionary
								// sees the change without a reassignment, and no dictionary value
								// is replaced while the foreach is enumerating.
								kvp.Value[0] = topArenaProxy.TopArenaSelfInfo.vecTeams[i].vecTeamHero.id1;
								kvp.Value[1] = topArenaProxy.TopArenaSelfInfo.vecTeams[i].vecTeamHero.id2;
								kvp.Value[2] = topArenaProxy.TopArenaSelfInfo.vecTeams[i].vecTeamHero.id3;
								kvp.Value[3] = topArenaProxy.TopArenaSelfInfo.vecTeams[i].vecTeamHero.id4;
								kvp.Value[4] = topArenaProxy.TopArenaSelfInfo.vecTeams[i].vecTeamHero.id5;
								kvp.Value[5] = topArenaProxy.TopArenaSelfInfo.vecTeams[i].vecTeamHero.id6;
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Parses a comma-separated uid list and keeps each uid at its own index only if the player
	/// owns that hero; any other position stays 0. For "12,99" with only 12 owned, the result is
	/// [12, 0, 0, 0, 0, 0]. More than six entries throws IndexOutOfRangeException, and a
	/// non-numeric entry makes ulong.Parse throw.
	/// </summary>
	ulong[] CEmbattlePos(string pos){
		ulong[] value = new ulong[6];
		if(pos!=string.Empty){
			string[] newPos = pos.Split(',');
			for(int i=0;i<newPos.Length;i++){
				if(heroproxy.HeroDataDic.ContainsKey(ulong.Parse(newPos[i]))){
					value[i]=ulong.Parse(newPos[i]);
				}
			}
		}
		return value;
	}
	/// <summary>
	/// 设置已设置的表型
	/// </summary>
	/// <param name="troops">Troops.</param>
	void SetTroop(EmbattleTroops troops){
		// Shows one formation. It sets embattleType, updates the tab and button state, and then
		// rebuilds the list, slots and placeholders.
		embattleTroop = troops;
		// In one-on-one mode the tab bar and the next button are hidden and only save is shown,
		// because all five forms appear at once.
		switch(embattleFightType ){
		case PeakednessArenaProxy.PeakednessLobby.PeakednessMode.one:
			embattleType =EmbattleProxy.EmbattleType.kPeakednessForm1;
			troopBtnPar.SetActive(false);
			nextBtn.SetActive(false);
			saveBtn.SetActive(true);
			break;
		case PeakednessArenaProxy.PeakednessLobby.PeakednessMode.three:
			troopBtnPar.SetActive(true);
			// Exactly one TroopBtn call gets true, so only the selected tab is highlighted. Troop
			// 1 maps to kPeakednessForm6, and so on through troop 5 and kPeakednessForm10.
			if(embattleTroop==EmbattleTroops.one){
				TroopBtn1(true);
				TroopBtn2(false);
				TroopBtn3(false);
				TroopBtn4(false);
				TroopBtn5(false);
				embattleType=EmbattleProxy.EmbattleType.kPeakednessForm6;
			}else if(embattleTroop==EmbattleTroops.two){
				TroopBtn1(false);
				TroopBtn2(true);
				TroopBtn3(false);
				TroopBtn4(false);
				TroopBtn5(false);
				embattleType =EmbattleProxy.EmbattleType.kPeakednessForm7;
			}else if(embattleTroop==EmbattleTroops.three){
				TroopBtn1(false);
				TroopBtn2(false);
				TroopBtn3(true);
				TroopBtn4(false);
				TroopBtn5(false);
				embattleType =EmbattleProxy.EmbattleType.kPeakednessForm8;
			}else if(embattleTroop==EmbattleTroops.four){
				TroopBtn1(false);
				TroopBtn2(false);
				TroopBtn3(false);
				TroopBtn4(true);
				TroopBtn5(false);
				embattleType =EmbattleProxy.EmbattleType.kPeakednessForm9;
			}else if(embattleTroop==EmbattleTroops.five){
				TroopBtn1(false);
				TroopBtn2(false);
				TroopBtn3(false);
				TroopBtn4(false);
				TroopBtn5(true);
				embattleType =EmbattleProxy.EmbattleType.kPeakednessForm10;
			}
			// Next is offered for troops 1 to 4 and save only on troop 5, so MSGNext never steps
			// past five and saving happens from the last formation.
			if(embattleTroop!=EmbattleTroops.five){
				nextBtn.SetActive(true);
				saveBtn.SetActive(false);
			}else{
				nextBtn.SetActive(false);
				saveBtn.SetActive(true);
			}
			break;
		}
		// SetHeroList must come before SetGuard, because SetGuard's lookups read the heroSortDic
		// that SetHeroList rebuilds. ShowNoIcon comes last because it reads the sum and slot items
		// that SetGuard sets.
		SetHeroList ();
		SetGuard ();
		ShowNoIcon ();
	}
	/// <summary>
	/// 战斗类型阵型设置
	/// </summary>
	/// <param name="type">Type.</param>
	void SetFightType(PeakednessArenaProxy.PeakednessLobby.PeakednessMode type){
		// Sets the layout for the mode: tip text, which slot parent is shown, list position and
		// MaxSum. It then always opens troop one.
		embattleFightType = type;
		switch(type){
		case PeakednessArenaProxy.PeakednessLobby.PeakednessMode.one://单挑
			tipslab.text =Game.GetLanguageByKey("TopCup00002");
			onePar.SetActive (true);
			morePar.SetActive (false);
			Flag.gameObject.SetActive(false);
			// The list and its background move together so the background stays behind the list in
			// both layouts.
			ScrollBG.transform.localPosition=new Vector3(-167,-12);
			wrap.transform.parent.transform.localPosition=new Vector3(-167,-12);
			MaxSum = 5;
			// sum is counted here without being reset first. The value is replaced once SetTroop
			// reaches SetOneEmbattle, which resets sum to 0 and recounts.
			foreach(KeyValuePair<uint,ulong[]> kvp in currentEmbattlePos){
				for(int i=0;i<kvp.Value.Length;i++){
					if(kvp.Value[i]!=0){
						sum++;
					}
				}
			}
			break;
		case PeakednessArenaProxy.PeakednessLobby.PeakednessMode.three://多兵
			tipslab.text=Game.GetLanguageByKey("TopCup00003");
			morePar.SetActive (true);
			onePar.SetActive (false);
			Flag.gameObject.SetActive(true);
			ScrollBG.transform.localPosition=new Vector3(-107,-12);
			wrap.transform.parent.transform.localPosition=new Vector3(-107,-12);
			// Each multi-troop formation may hold at most three heroes, even though its array has
			// six positions.
			MaxSum = 3;
			foreach(KeyValuePair<uint,ulong[]> kvp in currentEmbattlePos){
				int index=0;
				for(int i=0;i<kvp.Value.Length;i++){
					if(kvp.Value[i]!=0){
						index++;
					}
				}
				// Form key minus 85 gives the tab index. Key 86 holding [5, 7, 0, 0, 0, 0] sets
				// TroopBtnS[1]'s label to "[b]2/3", where [b] is NGUI bold markup.
				GameObject troopNum = PublicFunction.GetComponentByLocalPath<Transform>(TroopBtnS[(int)kvp.Key-85].gameObject,"Num").gameObject;
				troopNum.GetComponent<UILabel>().text = "[b]"+index+"/"+MaxSum;
			}
			break;
		}
		// Any earlier troop selection is dropped; a mode change always starts on troop one.
		SetTroop (EmbattleTroops.one);
	}
	/// <summary>
	/// 阵型站位设置
	/// </summary>
	void SetGuard(){
		// Builds the slots for the active mode.
		switch(embattleFightType){
		case PeakednessArenaProxy.PeakednessLobby.PeakednessMode.one:
			SetOneEmbattle ();
			break;
		case PeakednessArenaProxy.PeakednessLobby.PeakednessMode.three:
			SetMoreEmbattle ();
			break;
		}
	}
	/// <summary>
	/// 多兵上阵设置
	/// </summary>
	void SetMoreEmbattle(){
		// Totals are rebuilt from scratch here, so they never carry values over from the
		// previously shown formation.
		totalForce=0;
		totalSpeed=0;
		for(int i=0;i<efpMore.Length;i++){
			// Gives each slot's PeakednessMainItemMove a reference back to this window and makes a
			// click on a slot remove its hero.
			efpMore[i].GetComponent<PeakednessMainItemMove>().taew = this;
			UIEventListener.Get(efpMore[i].gameObject).onClick = MSGUnBattle;
		}
		sum = 0;
		// Only the formation on show is read. sum, totalForce and totalSpeed therefore cover this
		// formation alone.
		ulong[] CurrPos = currentEmbattlePos [(uint)embattleType];
		for(int i=0;i<CurrPos.Length;i++){
			if(CurrPos[i]!=0){//判断站位里有没有该武将容器
				// A uid the player does not own is neither counted nor drawn.
				if(heroSortDic.ContainsKey(CurrPos[i])){//判断该武将是否可以上阵
					sum++;
					SetMoreEmbattlePosData(i,heroSortDic[CurrPos[i]].heroBase);//武将上阵信息
					totalForce += heroSortDic[CurrPos[i]].heroBase.MaxFight;//增加武将战斗力
					totalSpeed +=heroSortDic[CurrPos[i]].heroBase.AllProperty[CommonDefine.HeroProperty.Speed];
				}
			}else{//上阵武将统一归位
				// An empty position destroys any item left from the formation shown before, and
				// clears the slot ids so MSGUnBattle treats the slot as empty.
				if(efpMore[i].item!=null){
					efpMore[i].mtid = 0;
					efpMore[i].muid = 0;
					DestroyImmediate(efpMore[i].item);
					efpMore[i].item=null;
				}
			}
		}
		moreFightLabel.text=string.Format("[b]{0}",totalForce);//总战力
		moreSpeedLabel.text=string.Format("[b]{0}",totalSpeed);//总速度
		// The fight and speed rows are hidden while their total is 0, for example on an empty
		// formation.
		moreFightLabel.transform.parent.gameObject.SetActive(totalForce>0);
		moreSpeedLabel.transform.parent.gameObject.SetActive(totalSpeed>0);
	}
	/// <summary>
	/// 多兵上阵设置
	/// </summary>
	/// <param name="i">The index.</param>
	/// <param name="info">Info.</param>
	void SetMoreEmbattlePosData(int i,RecruitHero info){
		// Draws hero info into efpMore[i]. mtid receives the uid cast to int, which keeps only the
		// low 32 bits. The old item is destroyed immediately so the slot never holds two items at
		// once.
		efpMore[i].mtid=(int)info.Uid;
		efpMore[i].muid=info.Uid;
		if(efpMore[i].item!=null){
			DestroyImmediate(efpMore[i].item);
		}
		GameObject embattle=EmbattleHeroItem((int)info.SkinID);
		embattle.gameObject.SetActive(true);
		// Removing the collider and drag component from the copy leaves clicks to the slot itself,
		// whose handler is MSGUnBattle.
		Destroy(embattle.GetComponent<BoxCollider>());
		Destroy(embattle.GetComponent<UIDragScrollView>());
		GameObject heroIcon=null;
		Transform  girdTransform =embattle.GetComponent<Transform>();
		bool isFindSlelf =false;
		// Reuses a child whose name contains "Btn" as the icon if the copy has one; otherwise an
		// icon is requested with null. The icon is then renamed "Btn" so this search finds it next
		// time.
		for (int j=0; j<girdTransform.childCount; j++)
		{
			GameObject itemObj =girdTransform.GetChild(j).gameObject;
			if (itemObj.name.Contains("Btn"))
			{
				heroIcon = Game.GetResourceManager().GetIconByKey(itemObj, (int)info.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
				isFindSlelf =true;
			}				
		}
		if (!isFindSlelf)
		{
			heroIcon = Game.GetResourceManager().GetIconByKey(heroIcon, (int)info.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
		}
		heroIcon.name ="Btn";
		heroIcon.transform.parent = embattle.transform;
		heroIcon.transform.localScale = Vector3.one;
		heroIcon.GetComponent<UIIconManager>().SetNewHeroLv((int)info.Level);
		heroIcon.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)info.EvolutionID);
		heroIcon.GetComponent<UIIconManager>().SetHeroAwake(info.HeroTalentData.AwakeLevel);
		//加载兵器
		heroIcon.GetComponent<UIIconManager>().SetArmsIcon((int)info.Uid,info.GetHeroArms.GetLevel);
		heroIcon.GetComponent<UIIconManager>().SetPlayerIcon ((int)info.SkinID,CampProxy.mLastSelfRank);
		heroIcon.GetComponent<BoxCollider>().enabled =false;
		heroIcon.GetComponent<UIIconManager>().SetStar ((int)info.Star, false);//设置武将携带者的星级
		embattle.GetComponent<UI_EmbattleHeroItem>().bg.spriteName ="SG_UI_BGeneral_ZJBar";
		embattle.GetComponent<UI_EmbattleHeroItem>().bg.MakePixelPerfect();
		heroIcon.transform.localPosition=new Vector3(0,4,0);
		embattle.GetComponent<UI_EmbattleHeroItem>().name.gameObject.SetActive(false);
		// The slot's PeakednessMainItemMove receives the hero's uid and slot pos so later drag
		// handling knows what the slot holds.
		efpMore [i].GetComponent<PeakednessMainItemMove> ().uid = info.Uid;
		efpMore [i].GetComponent<PeakednessMainItemMove> ().tid = (int)info.Uid;
		efpMore [i].GetComponent<PeakednessMainItemMove> ().pos = efpMore [i].pos;
		embattle.GetComponent<UI_EmbattleHeroItem>().pos = efpMore [i].pos;
		// Parented with unit scale and zero offset, the item sits exactly on the slot.
		embattle.transform.parent=efpMore[i].transform;
		embattle.transform.localScale=Vector3.one;
		embattle.transform.localPosition=Vector3.zero;
		efpMore [i].item = embattle;

	}
	/// <summary>
	/// 单挑单个属性上阵
	/// </summary>
	void SetOneEmbattle(){
		// Unlike the multi-troop version, this walks every form, because all five one-on-one slots
		// are shown together. Each non-empty form fills the slot at index (key minus 80).
		totalForce=0;
		totalSpeed=0;
		for(int i=0;i<efpOne.Length;i++){
			efpOne[i].GetComponent<PeakednessMainItemMove>().taew = this;
			UIEventListener.Get(efpOne[i].gameObject).onClick = MSGUnBattle;
		}
		sum = 0;
		foreach(KeyValuePair<uint,ulong[]> kvp in currentEmbattlePos){
			for(int i=0;i<kvp.Value.Length;i++){
				if(kvp.Value[i]!=0 && heroSortDic.ContainsKey(kvp.Value[i])){
					sum++;
					// Form key 82 fills efpOne[2]. Any nonzero index in the array counts, although
					// only index 1 is written elsewhere.
					SetOneEmbattlePosData((int)kvp.Key-80,heroSortDic[kvp.Value[i]].heroBase);
					totalForce += heroSortDic[kvp.Value[i]].heroBase.MaxFight;
					totalSpeed +=heroSortDic[kvp.Value[i]].heroBase.AllProperty[CommonDefine.HeroProperty.Speed];
				}
			}
		}
	}
	/// <summary>
	/// 设置单项武将上阵信息
	/// </summary>
	/// <param name="i">The index.</param>
	/// <param name="info">Info.</param>
	void SetOneEmbattlePosData(int i,RecruitHero info){
		// Same slot build as SetMoreEmbattlePosData, with this slot's own fight and speed labels
		// also filled.
		efpOne[i].mtid=(int)info.Uid;
		efpOne[i].muid=info.Uid;
		if(efpOne[i].item!=null){
			DestroyImmediate(efpOne[i].item);
		}
		GameObject embattle=EmbattleHeroItem((int)info.SkinID);
		embattle.gameObject.SetActive(true);
		Destroy(embattle.GetComponent<BoxCollider>());
		Destroy(embattle.GetComponent<UIDragScrollView>());
		GameObject heroIcon=null;
		Transform  girdTransform =embattle.GetComponent<Transform>();
		bool isFindSlelf =false;
		for (int j=0; j<girdTransform.childCount; j++)
		{
			GameObject itemObj =girdTransform.GetChild(j).gameObject;
			if (itemObj.name.Contains("Btn"))
			{
				heroIcon = Game.GetResourceManager().GetIconByKey(itemObj, (int)info.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
				isFindSlelf =true;
			}				
		}
		if (!isFindSlelf)
		{
			heroIcon = Game.GetResourceManager().GetIconByKey(heroIcon, (int)info.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
		}
		// The label paths use the 1-based slot number: slot index 0 reads child "1" under onePar.
		UILabel fight = PublicFunction.GetComponentByLocalPath<UILabel>(onePar, (i+1)+"/Fight/Fight");
		UILabel speed = PublicFunction.GetComponentByLocalPath<UILabel>(onePar, (i+1)+"/Speed/Speed");
		fight.text=string.Format("[b]{0}",info.MaxFight);
		speed.text=string.Format("[b]{0}",info.MaxSpeed);

		heroIcon.name ="Btn";
		heroIcon.transform.parent = embattle.transform;
		heroIcon.transform.localScale = Vector3.one;
		heroIcon.GetComponent<UIIconManager>().SetNewHeroLv((int)info.Level);
		heroIcon.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)info.EvolutionID);
		heroIcon.GetComponent<UIIconManager>().SetHeroAwake(info.HeroTalentData.AwakeLevel);
		//加载兵器
		heroIcon.GetComponent<UIIconManager>().SetArmsIcon((int)info.Uid,info.GetHeroArms.GetLevel);
		heroIcon.GetComponent<UIIconManager>().SetPlayerIcon ((int)info.SkinID,CampProxy.mLastSelfRank);
		heroIcon.GetComponent<BoxCollider>().enabled =false;
		heroIcon.GetComponent<UIIconManager>().SetStar ((int)info.Star, false);//设置武将携带者的星级
		embattle.GetComponent<UI_EmbattleHeroItem>().bg.spriteName ="SG_UI_BGeneral_ZJBar";
		embattle.GetComponent<UI_EmbattleHeroItem>().bg.MakePixelPerfect();
		heroIcon.transform.localPosition=new Vector3(0,4,0);
		embattle.GetComponent<UI_EmbattleHeroItem>().name.gameObject.SetActive(false);
		efpOne [i].GetComponent<PeakednessMainItemMove> ().uid = info.Uid;
		efpOne [i].GetComponent<PeakednessMainItemMove> ().tid = (int)info.Uid;
		efpOne [i].GetComponent<PeakednessMainItemMove> ().pos = efpOne [i].pos;
		embattle.transform.parent=efpOne[i].transform;
		GameObject sente = PublicFunction.GetComponentByLocalPath<Transform>(efpOne[i].gameObject,"Sente").gameObject;
		embattle.transform.localScale=Vector3.one;
		embattle.transform.localPosition=Vector3.zero;
		efpOne [i].item = embattle;

	}
	/// <summary>
	/// 可选择武将列表设置
	/// </summary>
	void SetHeroList(){
		// Rebuilds heroSortDic and topArenaHeroBaseList from every owned hero, sorted with
		// CommonDefine.SortHeroList, and records where each placed hero sits. Every change to
		// currentEmbattlePos needs this or wrap.RefreshList before the list matches it.
		HeroProxy heroProxy = (HeroProxy)Facade.Instance.RetrieveProxy (HeroProxy.NAME);
		List<RecruitHero> heroList = new List<RecruitHero> (heroProxy.HeroDataDic.Values);
		heroSortDic = new Dictionary<ulong, TopArenaProxy.TopArenaHeroBase> ();//武将成员
		heroList.Sort (CommonDefine.SortHeroList);
		topArenaHeroBaseList = new List<TopArenaProxy.TopArenaHeroBase> ();
		for (int i = 0; i < heroList.Count; i++) {//得到武将排序，武将阵型信息
			TopArenaProxy.TopArenaHeroBase arenaHeroBase = new TopArenaProxy.TopArenaHeroBase ();
			arenaHeroBase.heroBase = heroList [i];
			// If a uid appears in several forms, the last one visited in the dictionary wins.
			// Unplaced heroes keep the default pos and embattleType of a new TopArenaHeroBase.
			foreach(KeyValuePair<uint,ulong[]> kvp in currentEmbattlePos){
				for(int j=0;j<kvp.Value.Length;j++){
					if(kvp.Value[j]==heroList[i].Uid){
						// pos is the index inside the six-slot array and embattleType is the form
						// key. InitHeroItemData turns these into the pos tag and troop sprite
						// shown on the cell.
						arenaHeroBase.pos = j;
						arenaHeroBase.embattleType =kvp.Key;
					}
				}
			}
			topArenaHeroBaseList.Add (arenaHeroBase);
			// Add throws if two owned heroes share a uid, so uids in HeroDataDic must be unique.
			heroSortDic.Add(heroList[i].Uid, arenaHeroBase);
		}
		NewShowHeroItem(topArenaHeroBaseList);
	}

	void NewShowHeroItem(List<TopArenaProxy.TopArenaHeroBase> hero){
		EachTypeNum = wrap.EachPageNum;
		EachTypeSpacing = wrap.EachPageSpacing;
		num = hero.Count;
		// Computes the number of rows as num divided by EachTypeNum, rounded up. With 13 heroes
		// and 4 per row, 13 % 4 = 1, so (13 + 3) / 4 = 4 rows. With 0 heroes the result is 0 rows.
		if(num % EachTypeNum ==0)
		{
			wrap.maxNum =num / EachTypeNum;
		}
		else
		{
			wrap.maxNum = (num + (EachTypeNum- num % EachTypeNum))/ EachTypeNum;
		}
		// For 1 to EachTypeNum heroes this forces exactly one row, which is also what the formula
		// above gives.
		if(num<=EachTypeNum && num >0 )
			wrap.maxNum =1;
		
		
		wrap.first =0;
		wrap.updateItemCallback = InitHeroItemDataMain;
		wrap.Reset(false);
		
		// With four rows or fewer the scroll view is switched off.
		if (wrap.maxNum <= 4) {
			wrap.transform.parent.GetComponent<UIScrollView>().enabled = false;
		} else {
			wrap.transform.parent.GetComponent<UIScrollView>().enabled = true;
		}
	}
	
	private void InitHeroItemDataMain(GameObject item, int index)
	{
		// Fills one row. The child "Item" shows the row's first hero, and clones named Item0,
		// Item1 and so on show the next EachTypeNum minus 1 heroes.
		List<bool> IsFinds = new List<bool>();
		GameObject itemPrefab = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject,"Item").gameObject;
		List<GameObject> showItems = new List<GameObject>();
		// IsFinds has one flag per clone, EachTypeNum minus 1 in total, because the "Item" prefab
		// is not counted among the clones.
		for (int i=0; i<(EachTypeNum-1); i++)
		{
			IsFinds.Add(false);
		}
		Transform girdTransform = itemPrefab.transform.parent;				
		// Marks the clones already present under the same parent. This relies on sibling names
		// such as "Item0" being matched in child order, since showItems keeps the order in which
		// the clones are found.
		for (int i=0; i<girdTransform.childCount; i++)
		{
			GameObject itemObj =girdTransform.GetChild(i).gameObject;	
			for(int j=0; j<EachTypeNum; j++)
			{		
				if (itemObj.name.Contains("Item"+j))
				{
					IsFinds[j] =true;
					showItems.Add(itemObj);
				}
			}
		
		}
		
		for(int i=0; i<IsFinds.Count; i++)
		{
			if (!IsFinds[i])
			{
				// A missing clone is made once and placed (i + 1) times EachTypeSpacing to the
				// right of the prefab. Later refreshes of the row find it by name and reuse it.
				GameObject cloneItem = Instantiate(itemPrefab);
				cloneItem.transform.parent = itemPrefab.transform.parent;
				cloneItem.transform.localPosition = new Vector3(itemPrefab.transform.localPosition.x + (i+1)* EachTypeSpacing ,itemPrefab.transform.localPosition.y,itemPrefab.transform.localPosition.z ) ;
				cloneItem.transform.localScale=Vector3.one;
				cloneItem.name ="Item"+i;
				IsFinds[i] =true;
				showItems.Add(cloneItem);
			}
		}
		// The row index becomes the index of the row's first hero. Row 2 with 4 per row starts at
		// hero 8, and its clones show heroes 9, 10 and 11.
		index *= EachTypeNum;
		InitHeroItemData(itemPrefab, index);
		for(int i=0; i<showItems.Count; i++)
		{
			
			// Cells past the end are hidden. With num = 10 on row 2, hero 9 is shown and the
			// clones for 10 and 11 are hidden.
			if (index+i+1>=num)
			{
				showItems[i].SetActive(false);
			}
			else
			{
				showItems[i].SetActive(true);
				InitHeroItemData(showItems[i], index+i+1);
			}
		}
	}
	
	private void InitHeroItemData(GameObject item, int index)
	{
		// The cell's own label is set to its list index.
		item.GetComponent<UILabel>().text =index.ToString();

		bool IsFindSlelf =false;
		GameObject heroIcon=null;
		Transform  girdTransform =item.transform;
		item.transform.localScale =Vector3.one*0.9f;

		TopArenaProxy.TopArenaHeroBase heroBase = new TopArenaProxy.TopArenaHeroBase ();
		// The index must be below topArenaHeroBaseList.Count; InitHeroItemDataMain only passes
		// indexes below num.
		heroBase = topArenaHeroBaseList [index];
		// As with slots, an existing "BtnIcon" child is reused and new icons are renamed so later
		// refreshes find them.
		for (int i=0; i<girdTransform.childCount; i++)
		{
			GameObject itemObj =girdTransform.GetChild(i).gameObject;
			if (itemObj.name.Contains("BtnIcon"))
			{
				heroIcon = Game.GetResourceManager().GetIconByKey(itemObj, (int)heroBase.heroBase.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
				IsFindSlelf =true;
			}				
		}
		if (!IsFindSlelf)
		{
			heroIcon = Game.GetResourceManager().GetIconByKey(heroIcon, (int)heroBase.heroBase.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
		}
		heroIcon.GetComponent<UIIconManager>().SetPlayerIcon ((int)heroBase.heroBase.SkinID,CampProxy.mLastSelfRank);
		heroIcon.transform.parent = item.transform;
		heroIcon.transform.localPosition =Vector3.zero;
		heroIcon.transform.localScale =Vector3.one;
		heroIcon.name ="BtnIcon";
		heroIcon.GetComponent<BoxCollider>().enabled= false;
		heroIcon.GetComponent<UIIconManager>().ShowCheckedFrame(false);
		heroIcon.GetComponent<UIIconManager>().SetNewHeroLv((int)heroBase.heroBase.Level);
		heroIcon.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)heroBase.heroBase.EvolutionID);
		heroIcon.GetComponent<UIIconManager>().SetHeroAwake(heroBase.heroBase.HeroTalentData.AwakeLevel);
		heroIcon.GetComponent<UIIconManager>().SetArmsIcon((int)heroBase.heroBase.Uid,heroBase.heroBase.GetHeroArms.GetLevel);
		heroIcon.GetComponent<UIIconManager>().SetStar ((int)heroBase.heroBase.Star, false);//设置武将携带者的星级
		heroIcon.GetComponent<UIIconManager>().ActiveIconName(false);
		EmbattleProxy embattleProxy = (EmbattleProxy)Facade.Instance.RetrieveProxy (EmbattleProxy.NAME);
		
		UISprite troopSpr = PublicFunction.GetComponentByLocalPath<UISprite>(item, "Troops");
		// One-on-one tags the cell with the form number (key minus 79, so key 82 gives 3).
		// Multi-troop tags it with the array position plus 1 and picks the troop sprite by key
		// minus 84. For unplaced heroes these values are not used for display, because
		// SetOneIconItem or SetMoreIconItem has already hidden the Troops sprite.
		switch(embattleFightType){
		case PeakednessArenaProxy.PeakednessLobby.PeakednessMode.one:
			SetOneIconItem(item,heroIcon,heroBase);
			item.GetComponent<UI_EmbattleHeroItem>().pos = (int)heroBase.embattleType - 79;
			troopSpr.spriteName = TroopsSprName((int)heroBase.embattleType - 79);
			break;
		case PeakednessArenaProxy.PeakednessLobby.PeakednessMode.three:
			SetMoreIconItem(item,heroIcon,heroBase);
			item.GetComponent<UI_EmbattleHeroItem>().pos = heroBase.pos +1;
			troopSpr.spriteName = TroopsSprName((int)heroBase.embattleType - 84);
			break;
		}
		troopSpr.MakePixelPerfect();
		
		// MSGUpBattle and MSGUnBattle read uid and tid back from the cell. tid is the hero's
		// database id, not its uid.
		item.GetComponent<UI_EmbattleHeroItem>().uid = heroBase.heroBase.Uid;
		item.GetComponent<UI_EmbattleHeroItem>().tid = heroBase.heroBase.HeroDB.HeroID;
	}
	/// <summary>
	/// 阵型图标加载
	/// </summary>
	/// <returns>The spr name.</returns>
	/// <param name="index">Index.</param>
	string TroopsSprName(int index){
		// Builds the troop badge sprite name from the number, for example 3 gives
		// "SG_UI_BTOPPVP_3".
		return string.Format("SG_UI_BTOPPVP_{0}",index);
	}
	/// <summary>
	/// 单挑阵型中武将显示标志
	/// </summary>
	/// <param name="go">Go.</param>
	/// <param name="icon">Icon.</param>
	/// <param name="heroBase">Hero base.</param>
	void SetOneIconItem(GameObject go,GameObject icon,TopArenaProxy.TopArenaHeroBase heroBase){
		// A hero placed in any form gets a covered icon, its Troops badge and a click that removes
		// it. Any other hero gets an uncovered icon and a click that places it.
		bool isPlaced = false;
		foreach(KeyValuePair<uint,ulong[]> kvp in currentEmbattlePos){
			for(int k=0;k<kvp.Value.Length;k++){
				if(kvp.Value[k]!=0 && heroBase.heroBase.Uid == kvp.Value[k]){
					isPlaced = true;
					UIEventListener.Get(go).onClick = MSGUnBattle;
					icon.GetComponent<UIIconManager>().EmbattleCover(true);
					icon.GetComponent<UIIconManager>().ShowIfBattle(false);
					UISprite troopSpr = PublicFunction.GetComponentByLocalPath<UISprite>(go, "Troops");
					troopSpr.gameObject.SetActive(true);
				}
			}		
		}
		if(!isPlaced){
			UIEventListener.Get(go).onClick = MSGUpBattle;
			icon.GetComponent<UIIconManager>().EmbattleCover(false);
			icon.GetComponent<UIIconManager>().ShowIfBattle(false);
			UISprite troopSpr = PublicFunction.GetComponentByLocalPath<UISprite>(go, "Troops");
			troopSpr.gameObject.SetActive(false);
		}
	}
	/// <summary>
	/// 多兵阵型中武将显示
	/// </summary>
	/// <param name="go">Go.</param>
	/// <param name="icon">Icon.</param>
	/// <param name="heroBase">Hero base.</param>
	void SetMoreIconItem(GameObject go,GameObject icon,TopArenaProxy.TopArenaHeroBase heroBase){
		// Three cases: a hero in the formation on show can be removed by clicking; a hero in
		// another formation is covered and its click is cleared, so it cannot be placed twice; a
		// hero in no formation can be placed.
		bool isPlaced = false;
		foreach(KeyValuePair<uint,ulong[]> kvp in currentEmbattlePos){
			for(int k=0;k<kvp.Value.Length;k++){
				if(kvp.Value[k]==heroBase.heroBase.Uid ){
					if(kvp.Key==(int)embattleType){
						isPlaced = true;
						UIEventListener.Get(go).onClick = MSGUnBattle;
						icon.GetComponent<UIIconManager>().EmbattleCover(true);
						icon.GetComponent<UIIconManager>().ShowIfBattle(false);
						UISprite troopSpr = PublicFunction.GetComponentByLocalPath<UISprite>(go, "Troops");
						troopSpr.gameObject.SetActive(true);
					}else{
						isPlaced = true;
						UIEventListener.Get(go).onClick = null;
						icon.GetComponent<UIIconManager>().EmbattleCover(true);
						icon.GetComponent<UIIconManager>().ShowIfBattle(false);
						UISprite troopSpr = PublicFunction.GetComponentByLocalPath<UISprite>(go, "Troops");
						troopSpr.gameObject.SetActive(true);
					}
				}
			}		
		}
		if(!isPlaced){
			UIEventListener.Get(go).onClick = MSGUpBattle;
			icon.GetComponent<UIIconManager>().EmbattleCover(false);
			icon.GetComponent<UIIconManager>().ShowIfBattle(false);
			UISprite troopSpr = PublicFunction.GetComponentByLocalPath<UISprite>(go, "Troops");
			troopSpr.gameObject.SetActive(false);
		}
	}
	/// <summary>
	/// 上阵事件
	/// </summary>
	/// <param name="go">Go.</param>
	void MSGUpBattle(GameObject go){  //上阵
		// Places a list hero. It checks capacity, then the job rule, then finds a free slot,
		// animates the move, updates totals and the tab label, and finally rebuilds the list.
		int totalFightValue = 0;
		int totalSpeedValue =0;
		// When the line-up is full, a notification is sent, every slot of the mode shakes for
		// twoTime, and the method returns without placing anything.
		if(sum>=MaxSum){
			Game.GetAudioManager().PlayUIAudio(1002);
			// Clamps sum in case it has gone above MaxSum.
			sum = MaxSum;
			(Facade.Instance as IFacade).SendNotification (1114117, Game.GetLanguageByKey("FormEro000003"));
			switch(embattleFightType){
			case PeakednessArenaProxy.PeakednessLobby.PeakednessMode.one://单挑阵型全满抖动
				for(int i=0;i<efpOne.Length;i++){
					efpOne[i].EffOne(twoTime);
				}
				break;
			case PeakednessArenaProxy.PeakednessLobby.PeakednessMode.three://多兵阵型全满抖动
				for(int i=0;i<efpMore.Length;i++){
					efpMore[i].EffOne(twoTime);
				}
				break;
			}
			return;
		}else{
			Game.GetAudioManager().PlayUIAudio(700013);
		}
		
		// The cell's tid is looked up as a database hero, whose Job drives both the rule check and
		// the slot choice below.
		SanGuo.DB.Hero ArenasHeroDb = SanGuo.DB.DBStore.instance.getHero(go.GetComponent<UI_EmbattleHeroItem>().tid);
		
		HeroProxy HeroPro = (HeroProxy)Facade.Instance.RetrieveProxy(HeroProxy.NAME);
		// True only when the hero's job is allowed and fewer heroes of that job are placed than
		// the format permits; otherwise a refusal is sent.
		if(embattleHeroCountMeet(ArenasHeroDb.HeroID))//说明武将未上阵
		{

			if(embattleFightType==PeakednessArenaProxy.PeakednessLobby.PeakednessMode.one){//单挑阵型
				// Picks the first form, in dictionary order, whose array is all zeros. IsVoid is
				// true when the form is occupied.
				foreach(KeyValuePair<uint,ulong[]> kvp in currentEmbattlePos){
					bool IsVoid=false;
					for(int j=0;j<kvp.Value.Length;j++){
						if(kvp.Value[j]!=0){
							IsVoid=true;break;
						}
					}
					if(!IsVoid){
						UILabel oneFight = PublicFunction.GetComponentByLocalPath<UILabel>(onePar,(kvp.Key-79)+"/Fight/Fight");
						UILabel oneSpeed = PublicFunction.GetComponentByLocalPath<UILabel>(onePar,(kvp.Key-79)+"/Speed/Speed");
						oneFight.text=string.Format("[b]{0}",heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase.MaxFight);
						oneSpeed.text=string.Format("[b]{0}",heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase.MaxSpeed);
						SetOneEmbattlePosData((int)kvp.Key-80,heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase);//武将上阵信息
						SetMoveEmbattlePos(go.transform.position,(int)kvp.Key-80,heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase,efpOne[((int)kvp.Key-80)]);//动画效果
						sum++;
						totalForce += heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase.MaxFight;//增加武将战斗力
						totalSpeed +=heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase.AllProperty[CommonDefine.HeroProperty.Speed];
						// The tween covers only the change since the last finished count. With
						// originalFight 1000 and totalForce now 1500, it runs 0 to 500 and the
						// label shows 1000 + n.
						totalSpeedValue = (int)(totalSpeed-originalSpeed);
						totalFightValue = (int)(totalForce-originalFight);
						// Stops any running count before starting a new one so two tweens do not
						// write the same label. A stopped tween never reaches FightMoveOver, so
						// the next count is measured from the older baseline.
						Component[] runningTweens = gameObject.GetComponents(typeof(iTween));
						if(runningTweens.Length!=0){
							iTween.StopByName(gameObject,"MoveMaxFightValue");//停止计分跑动过程
							iTween.StopByName(gameObject,"MoveMaxSpeedValue");//停止计分跑动过程
						}
						iTween.ValueTo(gameObject, iTween.Hash("name","MoveMaxFightValue","from",0,"to",totalFightValue,"time",0.5,"onupdate","MoveMaxFightValue","oncomplete", "FightMoveOver","oncompleteparams",totalForce));//计分跑动过程
						iTween.ValueTo(gameObject, iTween.Hash("name","MoveMaxSpeedValue","from",0,"to",totalSpeedValue,"time",0.5,"onupdate","MoveMaxSpeedValue","oncomplete", "SpeedMoveOver","oncompleteparams",totalSpeed));//计分跑动过程
						// In one-on-one mode troopBtnPar is inactive, so this writes to a hidden
						// tab label.
						GameObject troopNum = PublicFunction.GetComponentByLocalPath<Transform>(TroopBtnS[(int)embattleTroop-1].gameObject,"Num").gameObject;
						troopNum.GetComponent<UILabel>().text = "[b]"+sum+"/"+MaxSum;
						// Index 1 matches the one-on-one layout that SetForms reads, and HeroPos
						// and MSGUnBattle later search for it.
						currentEmbattlePos[kvp.Key][1] = go.GetComponent<UI_EmbattleHeroItem>().uid;
						efpOne[((int)kvp.Key-80)].EffOne(oneTime);
						go.GetComponent<UI_EmbattleHeroItem>().pos = (int)kvp.Key-79;
						break;
					}
				}
			}else{//多兵阵型
				// Jobs 1 and 2 take the first free position 0 to 5. Jobs 3 to 5 try positions 3 to
				// 5 first and fall back to 0 to 2; for example, with [a, 0, 0, b, c, d] a job-4
				// hero goes to position 1. Other job values place nothing.
				switch(ArenasHeroDb.Job){
				case 1:
				case 2:
					for(int i=0;i<6;i++){
						if(currentEmbattlePos[(uint)embattleType][i]==0){
							SetMoreEmbattlePosData(i,heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase);//武将上阵信息
							SetMoveEmbattlePos(go.transform.position,i,heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase,efpMore[i]);//动画效果
							sum++;
							totalForce += heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase.MaxFight;//增加武将战斗力
							totalSpeed +=heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase.AllProperty[CommonDefine.HeroProperty.Speed];
							totalFightValue = (int)(totalForce-originalFight);
							totalSpeedValue = (int)(totalSpeed-originalSpeed);
							Component[] runningTweens = gameObject.GetComponents(typeof(iTween));
							if(runningTweens.Length!=0){
								iTween.StopByName(gameObject,"MoveMaxFightValue");//停止计分跑动过程
								iTween.StopByName(gameObject,"MoveMaxSpeedValue");//停止计分跑动过程
							}
							iTween.ValueTo(gameObject, iTween.Hash("name","MoveMaxFightValue","from",0,"to",totalFightValue,"time",0.5,"onupdate","MoveMaxFightValue","oncomplete", "FightMoveOver","oncompleteparams",totalForce));//计分跑动过程
							iTween.ValueTo(gameObject, iTween.Hash("name","MoveMaxSpeedValue","from",0,"to",totalSpeedValue,"time",0.5,"onupdate","MoveMaxSpeedValue","oncomplete", "SpeedMoveOver","oncompleteparams",totalSpeed));//计分跑动过程
							GameObject troopNum = PublicFunction.GetComponentByLocalPath<Transform>(TroopBtnS[(int)embattleTroop-1].gameObject,"Num").gameObject;
							troopNum.GetComponent<UILabel>().text = "[b]"+sum+"/"+MaxSum;
							currentEmbattlePos[(uint)embattleType][i] = go.GetComponent<UI_EmbattleHeroItem>().uid;
							efpMore[i].EffOne(oneTime);
							go.GetComponent<UI_EmbattleHeroItem>().pos = i+1;
							break;
						}
					}
					break;
				case 3:
				case 4:
				case 5:
					bool placedInBackRow=false;
					for(int i=3;i<6;i++){
						if(currentEmbattlePos[(uint)embattleType][i]==0){
							placedInBackRow=true;
							SetMoreEmbattlePosData(i,heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase);//武将上阵信息
							SetMoveEmbattlePos(go.transform.position,i,heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase,efpMore[i]);//动画效果
							sum++;
							totalForce += heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase.MaxFight;//增加武将战斗力
							totalSpeed +=heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase.AllProperty[CommonDefine.HeroProperty.Speed];
							totalFightValue = (int)(totalForce-originalFight);
							totalSpeedValue = (int)(totalSpeed-originalSpeed);
							Component[] runningTweens = gameObject.GetComponents(typeof(iTween));
							if(runningTweens.Length!=0){
								iTween.StopByName(gameObject,"MoveMaxFightValue");//停止计分跑动过程
								iTween.StopByName(gameObject,"MoveMaxSpeedValue");//停止计分跑动过程
							}
							iTween.ValueTo(gameObject, iTween.Hash("name","MoveMaxFightValue","from",0,"to",totalFightValue,"time",0.5,"onupdate","MoveMaxFightValue","oncomplete", "FightMoveOver","oncompleteparams",totalForce));//计分跑动过程
							iTween.ValueTo(gameObject, iTween.Hash("name","MoveMaxSpeedValue","from",0,"to",totalSpeedValue,"time",0.5,"onupdate","MoveMaxSpeedValue","oncomplete", "SpeedMoveOver","oncompleteparams",totalSpeed));//计分跑动过程
							GameObject troopNum = PublicFunction.GetComponentByLocalPath<Transform>(TroopBtnS[(int)embattleTroop-1].gameObject,"Num").gameObject;
							troopNum.GetComponent<UILabel>().text = "[b]"+sum+"/"+MaxSum;
							currentEmbattlePos[(uint)embattleType][i] = go.GetComponent<UI_EmbattleHeroItem>().uid;
							go.GetComponent<UI_EmbattleHeroItem>().pos = i+1;
							efpMore[i].EffOne(oneTime);
							break;
						}
					}
					// The fallback runs only when positions 3 to 5 are all taken.
					if(!placedInBackRow){
						for(int i=0;i<3;i++){
							if(currentEmbattlePos[(uint)embattleType][i]==0){
								SetMoreEmbattlePosData(i,heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase);//武将上阵信息
								SetMoveEmbattlePos(go.transform.position,i,heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase,efpMore[i]);//动画效果
								sum++;
								totalForce += heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase.MaxFight;//增加武将战斗力
								totalSpeed +=heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase.AllProperty[CommonDefine.HeroProperty.Speed];
								totalFightValue = (int)(totalForce-originalFight);
								totalSpeedValue = (int)(totalSpeed-originalSpeed);
								Component[] runningTweens = gameObject.GetComponents(typeof(iTween));
								if(runningTweens.Length!=0){
									iTween.StopByName(gameObject,"MoveMaxFightValue");//停止计分跑动过程
									iTween.StopByName(gameObject,"MoveMaxSpeedValue");//停止计分跑动过程
								}
								iTween.ValueTo(gameObject, iTween.Hash("name","MoveMaxFightValue","from",0,"to",totalFightValue,"time",0.5,"onupdate","MoveMaxFightValue","oncomplete", "FightMoveOver","oncompleteparams",totalForce));//计分跑动过程
								iTween.ValueTo(gameObject, iTween.Hash("name","MoveMaxSpeedValue","from",0,"to",totalSpeedValue,"time",0.5,"onupdate","MoveMaxSpeedValue","oncomplete", "SpeedMoveOver","oncompleteparams",totalSpeed));//计分跑动过程
								GameObject troopNum = PublicFunction.GetComponentByLocalPath<Transform>(TroopBtnS[(int)embattleTroop-1].gameObject,"Num").gameObject;
								troopNum.GetComponent<UILabel>().text = "[b]"+sum+"/"+MaxSum;
								currentEmbattlePos[(uint)embattleType][i] = go.GetComponent<UI_EmbattleHeroItem>().uid;
								efpMore[i].EffOne(oneTime);
								go.GetComponent<UI_EmbattleHeroItem>().pos = i+1;
								break;
							}
						}
					}
					break;
				}
			}
			// Switches this cell at once so a second click removes the hero; SetHeroList then
			// rebuilds every cell from currentEmbattlePos.
			UIEventListener.Get(go).onClick = MSGUnBattle;
		}else{//说明武将已上阵
			// noEmabttleBl is true when the job is allowed but already at its count, and false
			// when the job is not in the format.
			if(noEmabttleBl){
				(Facade.Instance as IFacade).SendNotification (1114117, Game.GetLanguageByKey("Des0xDC06"));
			}else{
				(Facade.Instance as IFacade).SendNotification (1114117, Game.GetLanguageByKey("WuShuang000057"));
			}
			return;
		}
		ShowNoIcon ();
		SetHeroList ();
		
	}
	/// <summary>
	/// 武将下阵事件，包括从上阵信息中拖出武将
	/// </summary>
	/// <param name="go">Go.</param>
	void MSGUnBattle(GameObject go){//下阵
		// Handles two sources. A formation slot is recognised by an EmbattleFormationPos with a
		// nonzero muid; a list cell is recognised by a UI_EmbattleHeroItem. Each path clears the
		// hero from the slot and from currentEmbattlePos, and reverses sum and the totals.
		int totalFightValue = 0;
		int totalSpeedValue = 0;
		// muid 0 marks an empty slot, so clicking one does nothing in this branch.
		if(go.GetComponent<EmbattleFormationPos>()!=null && go.GetComponent<EmbattleFormationPos>().muid!=0){
			Game.GetAudioManager().PlayUIAudio(700014);
			if(embattleFightType==PeakednessArenaProxy.PeakednessLobby.PeakednessMode.one){
				// The slot's pos is 1-based: pos 3 is efpOne[2]. In one-on-one mode its form key
				// is pos + 79, which is 82.
				SetMoveEmbattleOver(efpOne[go.GetComponent<EmbattleFormationPos>().pos-1].gameObject.transform.position,heroSortDic[go.GetComponent<EmbattleFormationPos>().muid].heroBase);
				UILabel oneFight = PublicFunction.GetComponentByLocalPath<UILabel>(onePar,(go.GetComponent<EmbattleFormationPos>().pos)+"/Fight/Fight");
				UILabel oneSpeed = PublicFunction.GetComponentByLocalPath<UILabel>(onePar,(go.GetComponent<EmbattleFormationPos>().pos)+"/Speed/Speed");
				oneFight.text=string.Format("[b]{0}",0);
				oneSpeed.text=string.Format("[b]{0}",0);
			}else{
				SetMoveEmbattleOver(efpMore[go.GetComponent<EmbattleFormationPos>().pos-1].gameObject.transform.position,heroSortDic[go.GetComponent<EmbattleFormationPos>().muid].heroBase);//武将下阵动画效果
			}
			DestroyImmediate(go.GetComponent<EmbattleFormationPos>().item);
			go.GetComponent<EmbattleFormationPos>().item = null;
			// The uid is saved before muid is zeroed, because the heroSortDic lookups for the
			// totals below still need it.
			ulong removedUid = go.GetComponent<EmbattleFormationPos>().muid;
			go.GetComponent<EmbattleFormationPos>().muid = 0;
			go.GetComponent<EmbattleFormationPos>().mtid = 0;

			if(embattleFightType==PeakednessArenaProxy.PeakednessLobby.PeakednessMode.one){
				efpOne[go.GetComponent<EmbattleFormationPos>().pos-1].GetComponent<PeakednessMainItemMove>().uid = 0;
				efpOne[go.GetComponent<EmbattleFormationPos>().pos-1].GetComponent<PeakednessMainItemMove>().tid = 0;
				currentEmbattlePos[(uint)(go.GetComponent<EmbattleFormationPos>().pos+79)][1] = 0;
			}else{
				efpMore[go.GetComponent<EmbattleFormationPos>().pos-1].GetComponent<PeakednessMainItemMove>().uid = 0;
				efpMore[go.GetComponent<EmbattleFormationPos>().pos-1].GetComponent<PeakednessMainItemMove>().tid = 0;
				currentEmbattlePos[(uint)embattleType][go.GetComponent<EmbattleFormationPos>().pos-1] = 0;
			}
			// sum and the tab label drop by one; the totals then count down with the same tween
			// pair used when placing.
			sum--;
			GameObject troopNum = PublicFunction.GetComponentByLocalPath<Transform>(TroopBtnS[(int)embattleTroop-1].gameObject,"Num").gameObject;
			troopNum.GetComponent<UILabel>().text = "[b]"+sum+"/"+MaxSum;
			//更新总属性

			totalForce -= heroSortDic[removedUid].heroBase.MaxFight;//减少武将战斗力
			totalSpeed -=heroSortDic[removedUid].heroBase.AllProperty[CommonDefine.HeroProperty.Speed];
			totalFightValue = (int)(totalForce-originalFight);
			totalSpeedValue = (int)(totalSpeed-originalSpeed);
			Component[] runningTweens = gameObject.GetComponents(typeof(iTween));
			if(runningTweens.Length!=0){
				iTween.StopByName(gameObject,"MoveMaxFightValue");//停止计分跑动过程
				iTween.StopByName(gameObject,"MoveMaxSpeedValue");//停止计分跑动过程
			}
			iTween.ValueTo(gameObject, iTween.Hash("name","MoveMaxFightValue","from",0,"to",totalFightValue,"time",0.5,"onupdate","MoveMaxFightValue","oncomplete", "FightMoveOver","oncompleteparams",totalForce));//计分跑动过程
			iTween.ValueTo(gameObject, iTween.Hash("name","MoveMaxSpeedValue","from",0,"to",totalSpeedValue,"time",0.5,"onupdate","MoveMaxSpeedValue","oncomplete", "SpeedMoveOver","oncompleteparams",totalSpeed));//计分跑动过程
			
		}
		// A list cell only has this handler when its hero is placed, so HeroPos returns a real
		// 1-based slot here. For an unplaced hero it would return 0, and index -1 would throw.
		if(go.GetComponent<UI_EmbattleHeroItem>()!=null){
			Debug.Log(go.GetComponent<UI_EmbattleHeroItem>().uid);
			Game.GetAudioManager().PlayUIAudio(1001);
			Debug.Log(go.GetComponent<UI_EmbattleHeroItem>().pos+">>>>>>>>>>>>>"+go.GetComponent<UI_EmbattleHeroItem>().uid);
			if(embattleFightType==PeakednessArenaProxy.PeakednessLobby.PeakednessMode.one){
				SetMoveEmbattleOver(efpOne[HeroPos(go.GetComponent<UI_EmbattleHeroItem>().uid)-1].gameObject.transform.position,heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase);//武将下阵动画效果
				UILabel oneFight = PublicFunction.GetComponentByLocalPath<UILabel>(onePar,HeroPos(go.GetComponent<UI_EmbattleHeroItem>().uid)+"/Fight/Fight");
				UILabel oneSpeed = PublicFunction.GetComponentByLocalPath<UILabel>(onePar,HeroPos(go.GetComponent<UI_EmbattleHeroItem>().uid)+"/Speed/Speed");
				oneFight.text=string.Format("[b]{0}",0);
				oneSpeed.text=string.Format("[b]{0}",0);
				DestroyImmediate(efpOne[HeroPos(go.GetComponent<UI_EmbattleHeroItem>().uid)-1].item);
				efpOne[HeroPos(go.GetComponent<UI_EmbattleHeroItem>().uid)-1].item = null;
				efpOne[HeroPos(go.GetComponent<UI_EmbattleHeroItem>().uid)-1].muid = 0;
				efpOne[HeroPos(go.GetComponent<UI_EmbattleHeroItem>().uid)-1].mtid = 0;
				efpOne[HeroPos(go.GetComponent<UI_EmbattleHeroItem>().uid)-1].EffOne(oneTime);
				// The position is cleared last, because every HeroPos call above searches
				// currentEmbattlePos for the uid and would return 0 once it is gone.
				currentEmbattlePos[(uint)(HeroPos(go.GetComponent<UI_EmbattleHeroItem>().uid)+79)][1] = 0;
			}else{
				SetMoveEmbattleOver(efpMore[HeroPos(go.GetComponent<UI_EmbattleHeroItem>().uid)-1].gameObject.transform.position,heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase);//武将下阵动画效果
				DestroyImmediate(efpMore[HeroPos(go.GetComponent<UI_EmbattleHeroItem>().uid)-1].item);
				efpMore[HeroPos(go.GetComponent<UI_EmbattleHeroItem>().uid)-1].item = null;
				efpMore[HeroPos(go.GetComponent<UI_EmbattleHeroItem>().uid)-1].muid = 0;
				efpMore[HeroPos(go.GetComponent<UI_EmbattleHeroItem>().uid)-1].mtid = 0;
				efpMore[HeroPos(go.GetComponent<UI_EmbattleHeroItem>().uid)-1].EffOne(oneTime);
				currentEmbattlePos[(uint)embattleType][HeroPos(go.GetComponent<UI_EmbattleHeroItem>().uid)-1] = 0;
			}
			sum--;
			totalForce -= heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase.MaxFight;//减少武将战斗力
			totalSpeed -=heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase.AllProperty[CommonDefine.HeroProperty.Speed];
			totalFightValue = (int)(totalForce-originalFight);
			totalSpeedValue = (int)(totalSpeed-originalSpeed);
			Component[] runningTweens = gameObject.GetComponents(typeof(iTween));
			if(runningTweens.Length!=0){
				iTween.StopByName(gameObject,"MoveMaxFightValue");//停止计分跑动过程
				iTween.StopByName(gameObject,"MoveMaxSpeedValue");//停止计分跑动过程
			}
			iTween.ValueTo(gameObject, iTween.Hash("name","MoveMaxFightValue","from",0,"to",totalFightValue,"time",0.5,"onupdate","MoveMaxFightValue","oncomplete", "FightMoveOver","oncompleteparams",totalForce));//计分跑动过程
			iTween.ValueTo(gameObject, iTween.Hash("name","MoveMaxSpeedValue","from",0,"to",totalSpeedValue,"time",0.5,"onupdate","MoveMaxSpeedValue","oncomplete", "SpeedMoveOver","oncompleteparams",totalSpeed));//计分跑动过程
			GameObject troopNum = PublicFunction.GetComponentByLocalPath<Transform>(TroopBtnS[(int)embattleTroop-1].gameObject,"Num").gameObject;
			troopNum.GetComponent<UILabel>().text = "[b]"+sum+"/"+MaxSum;
			Game.GetAudioManager().PlayUIAudio(1002);
		}
		ShowNoIcon ();
		// RefreshList redraws the cells instead of rebuilding heroSortDic. The icon state comes
		// back correct because SetOneIconItem and SetMoreIconItem read currentEmbattlePos
		// directly.
		wrap.RefreshList();
	}
	int HeroPos(ulong uid){
		// Returns the 1-based slot of uid: in one-on-one mode, form key minus 79 across all forms;
		// in multi-troop mode, array index plus 1 in the formation on show. It returns 0 when the
		// uid is not found, and the last match wins.
		int pos = 0;
		switch(embattleFightType){
		case PeakednessArenaProxy.PeakednessLobby.PeakednessMode.one:
			foreach(KeyValuePair<uint,ulong[]> kvp in currentEmbattlePos){
				for(int i=0;i<kvp.Value.Length;i++){
					if(kvp.Value[i] == uid){
						pos = (int)kvp.Key - 79;
					}
				}
			} 
			break;
		case PeakednessArenaProxy.PeakednessLobby.PeakednessMode.three:
			ulong[] vPo = currentEmbattlePos[(uint)embattleType];
			for(int i=0;i<vPo.Length;i++){
				if(vPo[i] == uid){
					pos = i+1;
				}
			}
			break;
		}
		return pos;
	}

	/// <summary>
	/// 头像实例化
	/// </summary>
	/// <returns>The hero item.</returns>
	/// <param name="tid">Tid.</param>
	GameObject EmbattleHeroItem(int tid){
		// Clones the heroItem template and activates it; tid is not used.
		GameObject go = null;
		go =  Instantiate (heroItem.gameObject);
		go.SetActive(true);

		return go;
	}
	/// <summary>
	/// 阵型位置判断（武将）
	/// </summary>
	/// <returns><c>true</c>, if no all zero was judgeed, <c>false</c> otherwise.</returns>
	/// <param name="uids">Uids.</param>
	bool JudgeNoAllZero(ulong[] uids){
		// True when at least one uid is nonzero.
		bool hasHero= false;
		for(int i=0;i<uids.Length;i++){
			if(uids[i]!=0){
				hasHero = true;
			}
		}
		return hasHero;
	}
	/// <summary>
	/// 阵型位置判断（主角）
	/// </summary>
	/// <returns><c>true</c>, if no main hero was judgeed, <c>false</c> otherwise.</returns>
	/// <param name="uids">Uids.</param>
	bool JudgeNoMainHero(ulong[] uids){
		// True when any uid equals the player's mainRoleID.
		PlayerProxy playerProxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
		bool hasMainHero = false;
		for(int i=0;i<uids.Length;i++){
			if(uids[i]==playerProxy.mainRoleID){
				hasMainHero = true;
			}
		}
		return hasMainHero;
	}
	/// <summary>
	/// 多兵阵型中，武将职业间的判断
	/// </summary>
	/// <returns><c>true</c>, if count meet was embattleHerod, <c>false</c> otherwise.</returns>
	/// <param name="uid">Uid.</param>
	public bool embattleHeroCountMeet(int uid)
	{
		// Despite its name, uid receives the database hero id. needcount comes from the JoinJob
		// row for the hero's job in the current mode's format; a job with no row leaves needcount
		// 0, so the result is false.
		bool isMeet=false;
		noEmabttleBl =false;
		SanGuo.DB.Hero heroItem=SanGuo.DB.DBStore.instance.getHero(uid);
		// The format row is chosen by the mode value, so the allowed jobs and counts differ
		// between one-on-one and multi-troop.
		SanGuo.DB.PeakArenaFormat ap=SanGuo.DB.DBStore.instance.getPeakArenaFormat((int)embattleFightType);
		int havecount=0;
		int needcount=0;
		for(int i=0; i<ap.JoinJob.Count; i++)
		{
			if ( heroItem.Job == ap.JoinJob[i].id )
			{
				isMeet=true;
				noEmabttleBl =true;
				needcount=ap.JoinJob[i].count;
				// Only multi-troop mode counts already placed heroes, by looking up the database
				// hero of each owned uid in the formation on show. In one-on-one mode havecount
				// stays 0, so any listed job with a count above 0 passes.
				if(embattleFightType!=PeakednessArenaProxy.PeakednessLobby.PeakednessMode.one){//多兵阵型
					ulong[] CurrPos = currentEmbattlePos [(uint)embattleType];
					for(int j=0;j<CurrPos.Length;j++){
						if(heroSortDic.ContainsKey(CurrPos[j]) && SanGuo.DB.DBStore.instance.getHero (heroSortDic[CurrPos[j]].heroBase.HeroDB.HeroID)!=null){
							if( SanGuo.DB.DBStore.instance.getHero (heroSortDic[CurrPos[j]].heroBase.HeroDB.HeroID).Job == ap.JoinJob[i].id){
								havecount++;
							}
						}
					}
				}

			}
		}
		// Example: JoinJob {job 3, count 2} with one job-3 hero placed gives 1 < 2, true; with two
		// placed it gives false.
		if(havecount < needcount){
			isMeet=true;
		}else{
			isMeet=false;
		}
		return isMeet;
	}
	/// <summary>
	/// 武将携带动画
	/// </summary>
	/// <returns>The move embattle pos.</returns>
	/// <param name="oright">Oright.</param>
	void SetMoveEmbattlePos(Vector3 oright,int i,RecruitHero info ,EmbattleFormationPos efp){
		// Must run after SetOneEmbattlePosData or SetMoreEmbattlePosData, because efp.item is
		// hidden below and must already exist. A copy flies from the list cell to the slot, and
		// MoveOverItem shows the real item when the flight ends.
		heroNum = i;
		itemInfo = info;
		GameObject embattle=EmbattleHeroItem((int)info.SkinID);
		embattle.gameObject.SetActive(true);
		GameObject heroIcon=null;
		Transform  girdTransform =embattle.GetComponent<Transform>();
		heroIcon = Game.GetResourceManager().GetIconByKey(heroIcon, (int)info.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
		heroIcon.transform.parent = embattle.transform;
		heroIcon.transform.localScale = Vector3.one;
		heroIcon.GetComponent<UIIconManager>().SetNewHeroLv((int)info.Level);
		heroIcon.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)info.EvolutionID);
		heroIcon.GetComponent<UIIconManager>().SetHeroAwake(info.HeroTalentData.AwakeLevel);
		//加载兵器
		heroIcon.GetComponent<UIIconManager>().SetArmsIcon((int)info.Uid,info.GetHeroArms.GetLevel);
		heroIcon.GetComponent<UIIconManager>().SetPlayerIcon ((int)info.SkinID,CampProxy.mLastSelfRank);
		heroIcon.GetComponent<BoxCollider>().enabled =false;
		heroIcon.GetComponent<UIIconManager>().SetStar ((int)info.Star, false);//设置武将携带者的星级
		// The copy stores the 0-based slot index. MoveOverItem uses it directly as the efpOne or
		// efpMore index.
		embattle.GetComponent<UI_EmbattleHeroItem>().pos = i;
		embattle.GetComponent<UI_EmbattleHeroItem>().bg.spriteName ="SG_UI_BGeneral_ZJBar";
		embattle.GetComponent<UI_EmbattleHeroItem>().bg.MakePixelPerfect();
		heroIcon.transform.localPosition=new Vector3(0,4,0);
		embattle.transform.parent=movePar.transform;
		embattle.transform.localScale=Vector3.one;
		embattle.transform.position=oright;
		// The slot's new item stays hidden during the 0.3 s flight so the hero does not appear
		// twice.
		efp.item.gameObject.SetActive (false);
		Hashtable nt = new Hashtable();
		// The target is the slot's world position turned into this object's local space, matching
		// the islocal flag of the move.
		nt.Add( "position",transform.InverseTransformPoint(efp.transform.position));
		nt.Add( "time", 0.3f );
		nt.Add( "islocal",true);
		// iTween calls MoveOverItem on this object and passes it the flying copy.
		nt.Add ( "oncomplete", "MoveOverItem" );
		nt.Add ( "oncompletetarget",gameObject );
		nt.Add ( "oncompleteparams",embattle);
		iTween.MoveTo (embattle, nt);
		Debug.Log ("Oright>>>>"+oright+"Pos>>>>>>>>>>"+efp.transform.localPosition);

	}
	/// <summary>
	///  武将携带动画
	/// </summary>
	/// <param name="oright">Oright.</param>
	/// <param name="info">Info.</param>
	void SetMoveEmbattleOver(Vector3 oright,RecruitHero info){
		// Removal effect: a copy starts at the slot's world position, fades every widget to alpha
		// 0, shrinks to 0.8 and moves to x = 0 at the same height. MoveOverItemOver then destroys
		// it. Callers run this before the slot item is destroyed.
		GameObject embattle=EmbattleHeroItem((int)info.SkinID);
		embattle.gameObject.SetActive(true);
		GameObject heroIcon=null;
		Transform  girdTransform =embattle.GetComponent<Transform>();
		bool isFindSlelf =false;
		heroIcon = Game.GetResourceManager().GetIconByKey(heroIcon, (int)info.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
		heroIcon.transform.parent = embattle.transform;
		heroIcon.transform.localScale = Vector3.one;
		heroIcon.GetComponent<UIIconManager>().SetNewHeroLv((int)info.Level);
		heroIcon.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)info.EvolutionID);
		heroIcon.GetComponent<UIIconManager>().SetHeroAwake(info.HeroTalentData.AwakeLevel);
		//加载兵器
		heroIcon.GetComponent<UIIconManager>().SetArmsIcon((int)info.Uid,info.GetHeroArms.GetLevel);
		heroIcon.GetComponent<UIIconManager>().SetPlayerIcon ((int)info.SkinID,CampProxy.mLastSelfRank);
		heroIcon.GetComponent<BoxCollider>().enabled =false;
		heroIcon.GetComponent<UIIconManager>().SetStar ((int)info.Star, false);//设置武将携带者的星级
		embattle.GetComponent<UI_EmbattleHeroItem>().bg.spriteName ="SG_UI_BGeneral_ZJBar";
		embattle.GetComponent<UI_EmbattleHeroItem>().bg.MakePixelPerfect();
		heroIcon.transform.localPosition=new Vector3(0,4,0);
		embattle.transform.parent=movePar.transform;
		embattle.transform.localScale=Vector3.one;
		embattle.transform.position=oright;
		// Fades every widget in the copy, not only the root, so the whole icon disappears
		// together.
		Transform[] myDialp= embattle.GetComponentsInChildren<Transform>();
		for(int i=0;i<myDialp.Length;i++){
			if(myDialp[i].GetComponent<UIWidget>()!=null){
				TweenAlpha.Begin(myDialp[i].gameObject,0.3f,0,0);
			}
		}
		TweenScale.Begin(embattle,0.3f,new Vector3(0.8f,0.8f,0.8f));//缩放效果
		Hashtable nt = new Hashtable();
		// Only the horizontal position changes: the world point (0, y, 0) is turned into local
		// space for the move.
		nt.Add( "position",transform.InverseTransformPoint(new Vector3(0,oright.y,0)));
		nt.Add( "time", 0.3f );
		nt.Add( "islocal",true);
		nt.Add ( "oncomplete", "MoveOverItemOver" );
		nt.Add ( "oncompletetarget",gameObject );
		nt.Add ( "oncompleteparams",embattle);
		iTween.MoveTo (embattle, nt);
	}
	/// <summary>
	/// 动画效果结束后下阵
	/// </summary>
	/// <param name="go">Go.</param>
	void MoveOverItemOver(GameObject go){
		// Destroys the fading copy; by then the slot has already been cleared.
		Debug.Log(">>>>>>>>>>>>>>"+go.name);
		Destroy(go);
	}
	/// <summary>
	/// 补齐站位图标
	/// </summary>
	void ShowNoIcon(){
		// Below capacity, every slot with no item shows its placeholder. At capacity every
		// placeholder is hidden. Placeholders are not switched off here for filled slots below
		// capacity.
		if(embattleFightType==PeakednessArenaProxy.PeakednessLobby.PeakednessMode.one){//单挑阵型
			if(sum <MaxSum){
				for(int i=0;i<efpOne.Length;i++){
					if(efpOne[i].item == null){
						efpOne[i].noIcon.gameObject.SetActive(true);
					}
				}
			}else{
				for(int i=0;i<efpOne.Length;i++){
					efpOne[i].noIcon.gameObject.SetActive(false);
				}
			}
		}else{
			if(sum < MaxSum){
				for(int i=0;i<efpMore.Length;i++){
					if(efpMore[i].item == null){
						efpMore[i].noIcon.gameObject.SetActive(true);
					}
				}
			}else{
				for(int i=0;i<efpMore.Length;i++){
					efpMore[i].noIcon.gameObject.SetActive(false);
				}
			}
		}
	}
	/// <summary>
	/// 战斗值参数显示1
	/// </summary>
	/// <param name="value">Value.</param>
	void FightMoveOver(object value){
		// iTween completion callback. It receives totalForce as it was when the tween started and
		// makes it the new baseline; Convert.ToInt32 rounds a float to the nearest integer.
		originalFight=Convert.ToInt32(value);
	}
	/// <summary>
	/// 速度值参数显示2
	/// </summary>
	/// <param name="value">Value.</param>
	void SpeedMoveOver(object value){
		// Speed counterpart of FightMoveOver, giving originalSpeed the total captured when the
		// tween started.
		originalSpeed=Convert.ToInt32(value);
	}
	/// <summary>
	/// 动画效果执行完后清理动画item
	/// </summary>
	/// <param name="go">Go.</param>
	void MoveOverItem(GameObject go){//在这里适合ui动画效果结束后，检测icon设置
		// pos holds the 0-based index set in SetMoveEmbattlePos. The item may already be null if
		// the hero was removed during the flight, which is why the null check is there.
		if(embattleFightType==PeakednessArenaProxy.PeakednessLobby.PeakednessMode.one){
			if(efpOne[go.GetComponent<UI_EmbattleHeroItem>().pos].item != null){
				efpOne[go.GetComponent<UI_EmbattleHeroItem>().pos].item.gameObject.SetActive(true);
			}
		}else{
			if(efpMore[go.GetComponent<UI_EmbattleHeroItem>().pos].item != null){
				efpMore[go.GetComponent<UI_EmbattleHeroItem>().pos].item.gameObject.SetActive(true);
			}
		}

		Destroy(go);
	}
	/// <summary>
	/// 武将上阵计分标志显示1
	/// </summary>
	/// <param name="tweenValue">The tweened value.</param>
	void MoveMaxFightValue(float tweenValue){
		// Called by the tween on each update. The float is truncated, and only multi-troop mode
		// shows a running total; one-on-one mode shows per-slot labels instead.
		int progress = (int)tweenValue;
		if(embattleFightType==PeakednessArenaProxy.PeakednessLobby.PeakednessMode.one){//单挑阵型
			
		}else{
			// Shows baseline plus progress, so the number moves from the old total toward the new
			// one rather than from zero.
			moreFightLabel.text=string.Format("[b]{0}[-]",(originalFight+progress));//总战力
			moreFightLabel.transform.parent.gameObject.SetActive((originalFight+progress)>0);
		}
	}
	/// <summary>
	/// 武将上阵计分标志显示2
	/// </summary>
	/// <param name="tweenValue">The tweened value.</param>
	void MoveMaxSpeedValue(float tweenValue){
		int progress = (int)tweenValue;
		if(embattleFightType==PeakednessArenaProxy.PeakednessLobby.PeakednessMode.one){//单挑阵型
			
		}else{
			moreSpeedLabel.text=string.Format("[b]{0}[-]",(originalSpeed+progress));//总速度
			moreSpeedLabel.transform.parent.gameObject.SetActive((originalSpeed+progress)>0);
		}
	}
	/// <summary>
	/// 阵法位置切换1
	/// </summary>
	/// <param name="bl">If set to <c>true</c> bl.</param>
	void TroopBtn1(bool bl){
		// Gives TroopBtnS[0] the selected or normal tab look: a sprite swap plus a label colour.
		// TroopBtn2 to TroopBtn5 do the same for tabs 1 to 4.
		UISprite BtnSpr = PublicFunction.GetComponentByLocalPath<UISprite>(TroopBtnS[0],"Sprite");
		UILabel  BtnLab = PublicFunction.GetComponentByLocalPath<UILabel>(TroopBtnS[0],"Num");
		if(bl){
			BtnSpr.spriteName ="SG2_UI_Bfriend_tap2";
			BtnLab.color = new Color32(255,225,113,255);
		}else{
			BtnSpr.spriteName ="SG2_UI_Bfriend_tap1";
			BtnLab.color = new Color32(90,62,19,255);
		}
		BtnSpr.MakePixelPerfect();
	}
	/// <summary>
	/// 阵法位置切换2
	/// </summary>
	/// <param name="bl">If set to <c>true</c> bl.</param>
	void TroopBtn2(bool bl){
		// Same styling as TroopBtn1, applied to TroopBtnS[1].
		UISprite BtnSpr = PublicFunction.GetComponentByLocalPath<UISprite>(TroopBtnS[1],"Sprite");
		UILabel  BtnLab = PublicFunction.GetComponentByLocalPath<UILabel>(TroopBtnS[1],"Num");
		if(bl){
			BtnSpr.spriteName ="SG2_UI_Bfriend_tap2";
			BtnLab.color = new Color32(255,225,113,255);
		}else{
			BtnSpr.spriteName ="SG2_UI_Bfriend_tap1";
			BtnLab.color = new Color32(90,62,19,255);
		}
		BtnSpr.MakePixelPerfect();
	}
	/// <summary>
	/// 阵法位置切换3
	/// </summary>
	/// <param name="bl">If set to <c>true</c> bl.</param>
	void TroopBtn3(bool bl){
		// Same styling, applied to TroopBtnS[2].
		UISprite BtnSpr = PublicFunction.GetComponentByLocalPath<UISprite>(TroopBtnS[2],"Sprite");
		UILabel  BtnLab = PublicFunction.GetComponentByLocalPath<UILabel>(TroopBtnS[2],"Num");
		if(bl){
			BtnSpr.spriteName ="SG2_UI_Bfriend_tap2";
			BtnLab.color = new Color32(255,225,113,255);
		}else{
			BtnSpr.spriteName ="SG2_UI_Bfriend_tap1";
			BtnLab.color = new Color32(90,62,19,255);
		}
		BtnSpr.MakePixelPerfect();
	}
	/// <summary>
	/// 阵法位置切换4
	/// </summary>
	/// <param name="bl">If set to <c>true</c> bl.</param>
	void TroopBtn4(bool bl){
		// Same styling, applied to TroopBtnS[3].
		UISprite BtnSpr = PublicFunction.GetComponentByLocalPath<UISprite>(TroopBtnS[3],"Sprite");
		UILabel  BtnLab = PublicFunction.GetComponentByLocalPath<UILabel>(TroopBtnS[3],"Num");
		if(bl){
			BtnSpr.spriteName ="SG2_UI_Bfriend_tap2";
			BtnLab.color = new Color32(255,225,113,255);
		}else{
			BtnSpr.spriteName ="SG2_UI_Bfriend_tap1";
			BtnLab.color = new Color32(90,62,19,255);
		}
		BtnSpr.MakePixelPerfect();
	}
	/// <summary>
	/// 阵法位置切换5
	/// </summary>
	/// <param name="bl">If set to <c>true</c> bl.</param>
	void TroopBtn5(bool bl){
		// Same styling, applied to TroopBtnS[4].
		UISprite BtnSpr = PublicFunction.GetComponentByLocalPath<UISprite>(TroopBtnS[4],"Sprite");
		UILabel  BtnLab = PublicFunction.GetComponentByLocalPath<UILabel>(TroopBtnS[4],"Num");
		if(bl){
			BtnSpr.spriteName ="SG2_UI_Bfriend_tap2";
			BtnLab.color = new Color32(255,225,113,255);
		}else{
			BtnSpr.spriteName ="SG2_UI_Bfriend_tap1";
			BtnLab.color = new Color32(90,62,19,255);
		}
		BtnSpr.MakePixelPerfect();
	}
	/// <summary>
	/// 待选武将item的开启事件
	/// </summary>
	/// <param name="uid">Uid.</param>
	public void MSGSelectItem(ulong uid){
		// Hides the slot item of the given uid, in the one-on-one slot at key minus 80 or the
		// multi-troop slot at its array index. MSGCloseItem shows it again. The slot must have an
		// item, or item.gameObject throws.
		if(embattleFightType==PeakednessArenaProxy.PeakednessLobby.PeakednessMode.one){//单挑阵型
			foreach(KeyValuePair<uint,ulong[]> kvp in currentEmbattlePos){
				for(int j=0;j<kvp.Value.Length;j++){
					if(kvp.Value[j]==uid){
						efpOne[kvp.Key-80].item.gameObject.SetActive(false);
					}
				}
			}
		}else{
			ulong[] CurrPos = currentEmbattlePos [(uint)embattleType];
			for(int i=0;i<CurrPos.Length;i++){
				if(uid == CurrPos[i]){
					efpMore[i].item.gameObject.SetActive(false);
				}
			}
		}

	}
	/// <summary>
	/// 武将移位
	/// </summary>
	/// <param name="fid">Fid.</param>
	/// <param name="fpos">Fpos.</param>
	/// <param name="tid">Tid.</param>
	/// <param name="tpos">Tpos.</param>
	public void SetHeroEnterCamp(ulong fid,int fpos,int ftid,ulong tid,int tpos,int ttid){
		// Applies a move from slot fpos to slot tpos, both 1-based. fid is the moved hero and tid
		// is the hero already at tpos, or 0 if that slot was empty. Both slots pulse, fpos only
		// when it receives a hero. The slots and currentEmbattlePos are rewritten, and then
		// placeholders and the list are refreshed.
		if(embattleFightType==PeakednessArenaProxy.PeakednessLobby.PeakednessMode.one){
			// When tid is 0, slot fpos ends up empty, so only the target slot pulses.
			if(tid!=0){
				efpOne[fpos-1].EffOne(oneTime);
			}
			efpOne[tpos-1].EffOne(oneTime);
		}else{
			if(tid!=0){
				efpMore[fpos-1].EffOne(oneTime);
			}
			efpMore[tpos-1].EffOne(oneTime);
		}
		RefreshEmbattleHero(fid,fpos,ftid,tid,tpos,ttid);
		ShowNoIcon ();
		SetHeroList ();
	}

	/// <summary>
	/// 刷新阵型武将信息（移动后的）
	/// </summary>
	/// <param name="fid">Fid.</param>
	/// <param name="fpos">Fpos.</param>
	/// <param name="ftid">Ftid.</param>
	/// <param name="tid">Tid.</param>
	/// <param name="tpos">Tpos.</param>
	/// <param name="ttid">Ttid.</param>
	void RefreshEmbattleHero(ulong fid,int fpos,int ftid,ulong tid,int tpos,int ttid){
		// Both items are destroyed first so the two SetOneEmbattlePosData or
		// SetMoreEmbattlePosData calls build fresh ones. sum and the totals are left alone because
		// the same heroes stay placed.
		if(embattleFightType==PeakednessArenaProxy.PeakednessLobby.PeakednessMode.one){
			if(efpOne[fpos-1].item!=null){
				DestroyImmediate(efpOne[fpos-1].item);
				efpOne[fpos-1].item = null;
			}
			if(efpOne[tpos-1].item!=null){
				DestroyImmediate(efpOne[tpos-1].item);
				efpOne[tpos-1].item = null;
			}
			// Example in one-on-one mode: fid = A from fpos 2 and tid = B at tpos 4. efpOne[3]
			// shows A and key 83 [1] = A; efpOne[1] shows B and key 81 [1] = B.
			if(fid!=0){
				SetOneEmbattlePosData (tpos-1, heroSortDic[fid].heroBase);
				currentEmbattlePos [(uint)(tpos+79)] [1] = fid;
			}
			// With no hero at the target, the source slot's ids and its currentEmbattlePos entry
			// are zeroed so the hero only moves.
			if(tid!=0){
				SetOneEmbattlePosData (fpos-1, heroSortDic[tid].heroBase);
				currentEmbattlePos [(uint)(fpos+79)] [1] = tid;
			}else{
				// Clears both the slot's own ids and its PeakednessMainItemMove, so neither
				// MSGUnBattle nor the drag handling sees a hero there.
				efpOne[fpos-1].mtid = 0;
				efpOne[fpos-1].muid = 0;
				efpOne[fpos-1].GetComponent<PeakednessMainItemMove>().tid = 0;
				efpOne[fpos-1].GetComponent<PeakednessMainItemMove>().uid = 0;
				currentEmbattlePos [(uint)(fpos+79)] [1] = 0;
			}
		}else{
			if(efpMore[fpos-1].item!=null){
				DestroyImmediate(efpMore[fpos-1].item);
				efpMore[fpos-1].item = null;
			}
			if(efpMore[tpos-1].item!=null){
				DestroyImmediate(efpMore[tpos-1].item);
				efpMore[tpos-1].item = null;
			}
			if(fid!=0){
				SetMoreEmbattlePosData (tpos-1, heroSortDic[fid].heroBase);
				currentEmbattlePos [(uint)embattleType] [tpos-1] = fid;
			}
			if(tid!=0){
				SetMoreEmbattlePosData (fpos-1, heroSortDic[tid].heroBase);
				currentEmbattlePos [(uint)embattleType] [fpos-1] = tid;
			}else{
				efpMore[fpos-1].mtid = 0;
				efpMore[fpos-1].muid = 0;
				efpMore[fpos-1].GetComponent<PeakednessMainItemMove>().tid = 0;
				efpMore[fpos-1].GetComponent<PeakednessMainItemMove>().uid = 0;
				currentEmbattlePos [(uint)embattleType] [fpos-1] = 0;
			}
		}

		Game.GetAudioManager().PlayUIAudio(1001);
	}
	/// <summary>
	/// 关闭待选item显示
	/// </summary>
	/// <param name="uid">Uid.</param>
	public void MSGCloseItem(ulong uid){
		// Reverse of MSGSelectItem: shows the slot item of the given uid again.
		if(embattleFightType==PeakednessArenaProxy.PeakednessLobby.PeakednessMode.one){
			foreach(KeyValuePair<uint,ulong[]> kvp in currentEmbattlePos){
				for(int j=0;j<kvp.Value.Length;j++){
					if(kvp.Value[j]==uid){
						efpOne[kvp.Key-80].item.gameObject.SetActive(true);
					}
				}
			}
		}else{
			ulong[] CurrPos = currentEmbattlePos [(uint)embattleType];
			for(int i=0;i<CurrPos.Length;i++){
				if(uid == CurrPos[i]){
					efpMore[i].item.gameObject.SetActive(true);
				}
			}
		}
	}
	/// <summary>
	/// 关闭窗口
	/// </summary>
	/// <param name="go">Go.</param>
	void MSGClose(GameObject go){
		// Closes the window without saving; unsaved changes to currentEmbattlePos are dropped with
		// it.
		Game.GetAudioManager().PlayUIAudio(700007);
		Game.GetUIManager().CloseWnd(PeakednessEmbattleWnd.NAME, false);
	}
	/// <summary>
	/// 切阵法表
	/// </summary>
	/// <param name="go">Go.</param>
	void MSGTroop(GameObject go){
		// The tab's GameObject name must be its troop number, 1 to 5. Clicking the tab already
		// shown does nothing.
		Game.GetAudioManager().PlayUIAudio(700039);
		int troop=0;
		int.TryParse(go.name,out troop);
		if(troop != (int)embattleTroop){
			SetTroop((EmbattleTroops)troop);
		}
	}
	/// <summary>
	/// 单挑与多人切换
	/// </summary>
	/// <param name="go">Go.</param>
	void MSGFightType(GameObject go){
		Game.GetAudioManager().PlayUIAudio(700038);
		int fight =0;
		int.TryParse(go.name,out fight);
	}
	/// <summary>
	/// 下一步（按钮文本换为下一阵型）
	/// </summary>
	/// <param name="go">Go.</param>
	void MSGNext(GameObject go){
		// Moves to the next troop only if the formation on show holds at least one hero; otherwise
		// a notification is sent and the troop stays the same.
		Game.GetAudioManager().PlayUIAudio(700039);
		ulong[] pos=currentEmbattlePos[(uint)embattleType];
		if(!IsEmbattleNull(pos)){
			SetTroop((EmbattleTroops)((int)embattleTroop+1));
		}else{
			(Facade.Instance as IFacade).SendNotification (1114117, Game.GetLanguageByKey("Des0xDC0d"));
		}
	}
	/// <summary>
	/// 保存
	/// </summary>
	/// <param name="go">Go.</param>
	void MSGSave(GameObject go){
		// Save button handler.
		Game.GetAudioManager().PlayUIAudio(700039);
		SaveEmbattle();
	}
	/// <summary>
	/// 保存阵容信息
	/// </summary>
	void SaveEmbattle(){
		// Sends every form in currentEmbattlePos, including empty ones as all-zero teams, through
		// PeakednessArenaProxy.SendSingUp with the mode value, then closes the window. The local
		// embattleType hides the field.
		List<TopArenaType> embattle = new List<TopArenaType> ();
		TopArenaType embattleType = new TopArenaType ();//未使用
		embattleType.byFightType = 3;//表格类型暂时为3
		List<EmbattleHeros> vecTeams = new List<EmbattleHeros> ();
		List<uint> formIds = new List<uint> (currentEmbattlePos.Keys);
		// Orders keys ascending. The uint subtraction wraps and the cast back to int restores the
		// sign: 80 − 85 as uint is 4294967291, which cast to int is −5.
		formIds.Sort((x,y)=>{return (int)(x-y);});
		if(formIds.Count>0){
			for(int j=0;j<formIds.Count;j++){
				EmbattleHeros embattleHero = new EmbattleHeros ();
				// Each uid is cast from ulong to uint, which keeps only its low 32 bits.
				embattleHero.id1 = (uint)currentEmbattlePos [formIds [j]] [0];
				embattleHero.id2 = (uint)currentEmbattlePos [formIds [j]] [1];
				embattleHero.id3 = (uint)currentEmbattlePos [formIds [j]] [2];
				embattleHero.id4 = (uint)currentEmbattlePos [formIds [j]] [3];
				embattleHero.id5 = (uint)currentEmbattlePos [formIds [j]] [4];
				embattleHero.id6 = (uint)currentEmbattlePos [formIds [j]] [5];
				vecTeams.Add(embattleHero);
			}
		}
		// vecTeams is empty only when currentEmbattlePos has no keys; in that case nothing is
		// sent, but the window still closes.
		if (vecTeams.Count > 0) {
			PeakednessArenaProxy.SendSingUp (vecTeams, 0,(uint)embattleFightType);
		}
		Game.GetUIManager().CloseWnd(PeakednessEmbattleWnd.NAME, false);
	}

	int EmbattleSort(uint x,uint y){
		// Same wrapping comparison used inside SaveEmbattle; it is correct while keys differ by
		// less than 2^31.
		return (int)(x-y);
	}
	/// <summary>
	/// 阵型信息判断2
	/// </summary>
	/// <returns><c>true</c>, if embattle null was ised, <c>false</c> otherwise.</returns>
	/// <param name="camp">Camp.</param>
	bool IsEmbattleNull(ulong[] camp){
		// True when all entries of camp are 0. MSGNext uses it to refuse moving on from an empty
		// formation.
		PlayerProxy playerProxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
		bool isEmpty = true;
		for(int i=0;i<camp.Length;i++){
			if(camp[i]!=0){
				isEmpty=false;break;
			}
		}
		return isEmpty;
	}
	/// <summary>
	/// 阵型信息判断1
	/// </summary>
	/// <returns><c>true</c>, if six embattle null was ised, <c>false</c> otherwise.</returns>
	/// <param name="camp">Camp.</param>
	bool IsSixEmbattleNull(ulong[] camp){
		// Same test as IsEmbattleNull. AttackISNULL uses it to find forms that have no hero.
		PlayerProxy playerProxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
		bool isEmpty = true;
		for(int i=0;i<camp.Length;i++){
			if(camp[i]!=0){
				isEmpty = false;
				break;
			}
		}
		return isEmpty;
	}
	/// <summary>
	/// 技能按钮(预留，暂时无用)
	/// </summary>
	/// <param name="go">Go.</param>
	void MSGSkill(GameObject go){

	}

	/// <summary>
	/// Troop numbers start at 1, so subtracting 1 gives the TroopBtnS index, and MSGNext adds 1 to
	/// move to the next troop.
	/// </summary>
	public enum EmbattleTroops{
		one=1,
		two,
		three,
		four,
		five,
	}
}
