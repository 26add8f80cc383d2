/*
 * Shows the detail panel for one home building slot. InitData caches the slot and its building
 * type from DBStore and hides the three layout roots. Depending on the building's level and type,
 * it then fills one layout or closes the panel and opens a separate barracks or market window.
 * Each layout routine fills in the name, picture and stats, then shows one of four upgrade states:
 * max level, in progress (the countdown is handed to the scene component), blocked by prerequisite
 * building levels, or upgradeable with a cost list. InitData must run first, since every other
 * method reads the scene component and the cached records it sets.
 */
using UnityEngine;
using SanGuo.DB;
using SanGuo.Protocol;
using System.Collections.Generic;

public class UIHomeBuildType : MonoBehaviour {
	
	/// <summary>
	/// The owning scene component, reassigned on every InitData call. It supplies mHomeProxy
	/// (building levels, resource stock, hero assignments) and mHeroProxy, and it runs the
	/// per-second countdown.
	/// </summary>
	private HRSceneHomeWndComponent mHRSceneHomeWndComponent;
	
	/// <summary>
	/// Layout roots, found by child path on the first InitData and reused after that. Layout 0 is
	/// for unlocking and plain buildings, 1 for production, 2 for attribute and storage buildings.
	/// </summary>
	private Transform BuildType0;
	private Transform BuildType1;
	private Transform BuildType2;
	/// <summary>
	/// InitIdle2Data points this at the NeedTime label of the in-progress layout, so the countdown
	/// can write the remaining time into it. mLessTimeUid is not assigned in this class.
	/// </summary>
	public UILabel mLessTimeUILabel;
	public UILabel mLessTimeUid;

	/// <summary>
	/// Table dictionaries, fetched once and then cached. HomeBuildingSlotDic is keyed by slot id
	/// and is used to name prerequisite buildings and to resolve the slot a hero works in.
	/// </summary>
	private Dictionary<int, HomeBuildingType> HomeBuildingTypeDic;//建筑类
	private Dictionary<int, HomeBuildingSlot> HomeBuildingSlotDic;//建筑类
	private Dictionary<int, HomeBase> HomeBaseDic;

	/// <summary>
	/// Slot record and building type for the id passed to the latest InitData; every layout routine
	/// reads these two.
	/// </summary>
	private HomeBuildingSlot mHomeBuildingSlot;
	private HomeBuildingType mHomeBuildingType;

	
	void Start () {
	
	}
	
	void Update () {
	
	}

	/// <summary>
	/// id is a slot id. It is used both for the DBStore slot lookup and as the key into
	/// mHomeDataDic.
	/// </summary>
	public void InitData(HRSceneHomeWndComponent sHRSceneHomeWndComponent, uint id)//初始化
	{
		//先初始化共性的数据
		mHRSceneHomeWndComponent = sHRSceneHomeWndComponent;


		//遍历数据库数据
		if(HomeBuildingSlotDic == null)
		{
			HomeBuildingSlotDic = DBStore.instance.HomeBuildingSlotDic();
		}
		if(HomeBuildingTypeDic == null)
		{
			HomeBuildingTypeDic =DBStore.instance.HomeBuildingTypeDic();
		}
		if(HomeBaseDic == null)
		{
			HomeBaseDic = DBStore.instance.HomeBaseDic();
		}

		mHomeBuildingSlot = DBStore.instance.getHomeBuildingSlot((int)id);
		mHomeBuildingType = DBStore.instance.getHomeBuildingType(mHomeBuildingSlot.BuildingTypeId);

		if(BuildType0 == null)
		{
			BuildType0 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject,"BuildType0");
		}

		if(BuildType1 == null)
		{
			BuildType1 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject,"BuildType1");
		}

		if(BuildType2 == null)
		{
			BuildType2 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject,"BuildType2");
		}
		// All three are hidden first, so that when the component is reused for another slot only
		// the layout chosen below remains visible.
		BuildType0.gameObject.SetActive(false);
		BuildType1.gameObject.SetActive(false);
		BuildType2.gameObject.SetActive(false);

		// For an unknown id this logs and returns with all layouts hidden, leaving the panel's own
		// active state unchanged.
		if(!mHRSceneHomeWndComponent.mHomeProxy.mHomeDataDic.ContainsKey(id))
		{
			Debug.LogWarning("id Error " + id);
			return ;
		}
		TFamilyBuild build = mHRSceneHomeWndComponent.mHomeProxy.mHomeDataDic[id];
		// A level 0 building that is not type 1 goes to the unlock layout whatever its type. For
		// example, type 5 at level 0 gets BuildTypeInitData0, while type 1 at level 0 falls
		// through to case 1, which handles level 0 itself.
		if(build.level == 0 && mHomeBuildingType.BuildType != 1)//解封没有属性
		{
			this.gameObject.SetActive(true);
			BuildTypeInitData0(id);
			return ;
		}
		// Types 2 and 3 do not use these layouts: the panel hides and a full window opens on the
		// max layer. A type not listed leaves the panel in its previous state with all layouts
		// hidden.
		switch (mHomeBuildingType.BuildType) 
		{
		case 1://生产建筑类型
			this.gameObject.SetActive(true);
			BuildTypeInitData1(id);
			break;
		case 2://兵营类
			CloseBuildType();
			Game.GetUIManager().OpenWnd(HomebarracksWnd.NAME, true, true, null, EUILayer.MaxLayer);
			break;
		case 3://市场
			CloseBuildType();
			Game.GetUIManager().OpenWnd(HomeMarketWnd.NAME, true, true, null, EUILayer.MaxLayer);
			break;
		case 4://待解锁
			this.gameObject.SetActive(true);
			BuildTypeInitData0(id);
			break;
		case 5://属性建筑类型
			this.gameObject.SetActive(true);
			BuildTypeInitData2(id);
			break;
		case 6://资源仓库类型
			this.gameObject.SetActive(true);
			BuildTypeInitData2(id);
			break;

		}
	}

	/// <summary>
	/// Layout 0 shows only the name, description, picture and upgrade state, with no production or
	/// storage figures.
	/// </summary>
	private void BuildTypeInitData0( uint id) //解封建筑特殊布局 待解锁
	{
		BuildType0.gameObject.SetActive(true);
		TFamilyBuild build = mHRSceneHomeWndComponent.mHomeProxy.mHomeDataDic[id];
		// Level record for the current level. Its UpgradeCost is the price of the next level, and
		// a null or empty list means max level.
		HomeBuildingLevel HomeLv = DBStore.instance.getHomeBuildingLevelbyBuildTypeIdAndBuildLevel( mHomeBuildingType.Id,build.level);//当级
		UILabel Tips = PublicFunction.GetComponentByLocalPath<UILabel>( BuildType0.gameObject, "Tips");
	
		UISprite mainShow = PublicFunction.GetComponentByLocalPath<UISprite>( BuildType0.gameObject, "MainShow");
		// All four state roots start hidden; the checks at the end of the method turn on one of
		// them.
		GameObject BtnUpLv = PublicFunction.GetComponentByLocalPath<Transform>( BuildType0.gameObject, "BtnUpLv").gameObject;//可以升级按钮
		BtnUpLv.SetActive(false);
		GameObject NoBtnUpLv = PublicFunction.GetComponentByLocalPath<Transform>( BuildType0.gameObject, "NoBtnUpLv").gameObject;//不可以升级按钮
		NoBtnUpLv.SetActive(false);
		GameObject BtnMaxLv = PublicFunction.GetComponentByLocalPath<Transform>( BuildType0.gameObject, "BtnMaxLv").gameObject;//满级 
		BtnMaxLv.SetActive(false);
		GameObject BtnUpLvIng = PublicFunction.GetComponentByLocalPath<Transform>( BuildType0.gameObject, "BtnUpLvIng").gameObject;//升级中 
		BtnUpLvIng.SetActive(false);
		UILabel BtnUpLvLabel = PublicFunction.GetComponentByLocalPath<UILabel>( BuildType0.gameObject, "BtnUpLv/Label");
		UILabel Text = PublicFunction.GetComponentByLocalPath<UILabel>( BuildType0.gameObject, "Text");//描述
		mainShow.spriteName = mHomeBuildingType.BuildPic;
		mainShow.MakePixelPerfect();
		mainShow.transform.localScale = new Vector3(mHomeBuildingType.Zoom,mHomeBuildingType.Zoom,mHomeBuildingType.Zoom);
		// "[b]" is label markup for bold. The level is appended below only for buildings that are
		// already built.
		Tips.text = string.Format("[b]{0}",Game.GetLanguageByKey(mHomeBuildingSlot.NameLanguage));
		if(build.level == 0)
		{
			Text.text = Game.GetLanguageByKey(mHomeBuildingType.BuildDes);
			BtnUpLvLabel.text = Game.GetLanguageByKey("HomeChallenge0011");//解封
		}
		else
		{
			Tips.text = string.Format("{0} Lv.{1}",Tips.text,build.level);
			Text.text = string.Format("[b]{0}",Game.GetLanguageByKey(mHomeBuildingType.UpgradeDes));
			BtnUpLvLabel.text = Game.GetLanguageByKey("PicToText004");//升级
		}


		// The order of checks matters: max level wins over in progress, and in progress wins over
		// prerequisites. The cost list appears only when none of these applies.
		if(HomeLv.UpgradeCost == null || HomeLv.UpgradeCost.Count == 0){
			
			BtnMaxLv.SetActive(true);
			return ;
		}
		// A positive endtimes shows the in-progress root and starts the countdown instead of any
		// button.
		if(build.endtimes > 0)
		{
			InitIdle2Data(BtnUpLvIng,build.id);
			return ;
		}
		// InitIdle3Data returns false when every prerequisite is met, which lets control fall
		// through to the upgrade button.
		if(HomeLv.RequiredBuildLv.Count > 0)
		{
			if( InitIdle3Data(NoBtnUpLv,HomeLv))
			{
				return ;
			}

		}
		BtnUpLv.SetActive(true);
		InitIdle4Data(BuildType0.gameObject,HomeLv);
	}
	
	private void BuildTypeInitData1( uint id) //生产建筑特殊布局
	{
		BuildType1.gameObject.SetActive(true);

		TFamilyBuild build = mHRSceneHomeWndComponent.mHomeProxy.mHomeDataDic[id];
		// Base entry 1 is parsed as a float and used as the divisor in the production formula. A
		// missing key 1 throws, and text that is not a number makes float.Parse throw.
		float baseCoint = float.Parse(HomeBaseDic[1].Value);
		HomeBuildingLevel HomeLv = DBStore.instance.getHomeBuildingLevelbyBuildTypeIdAndBuildLevel( mHomeBuildingType.Id,build.level);//当级
		UILabel Tips = PublicFunction.GetComponentByLocalPath<UILabel>( BuildType1.gameObject, "Tips");
		
		UISprite mainShow = PublicFunction.GetComponentByLocalPath<UISprite>( BuildType1.gameObject, "MainShow");
		GameObject BtnUpLv = PublicFunction.GetComponentByLocalPath<Transform>( BuildType1.gameObject, "BtnUpLv").gameObject;//可以升级按钮
		BtnUpLv.SetActive(false);
		GameObject NoBtnUpLv = PublicFunction.GetComponentByLocalPath<Transform>( BuildType1.gameObject, "NoBtnUpLv").gameObject;//不可以升级按钮
		NoBtnUpLv.SetActive(false);
		GameObject BtnMaxLv = PublicFunction.GetComponentByLocalPath<Transform>( BuildType1.gameObject, "BtnMaxLv").gameObject;//满级 
		BtnMaxLv.SetActive(false);
		GameObject BtnUpLvIng = PublicFunction.GetComponentByLocalPath<Transform>( BuildType1.gameObject, "BtnUpLvIng").gameObject;//升级中 
		BtnUpLvIng.SetActive(false);
		UILabel BtnUpLvLabel = PublicFunction.GetComponentByLocalPath<UILabel>( BuildType1.gameObject, "BtnUpLv/Label");
		UISprite workpic = PublicFunction.GetComponentByLocalPath<UISprite>( BuildType1.gameObject, "workpic");//描述
		UILabel work = PublicFunction.GetComponentByLocalPath<UILabel>( BuildType1.gameObject, "work");//描述
		UILabel buff = PublicFunction.GetComponentByLocalPath<UILabel>( BuildType1.gameObject, "buff");//描述
		UILabel NextWork = PublicFunction.GetComponentByLocalPath<UILabel>( BuildType1.gameObject, "nextwork");//下级产量
		// Hero slots are shown only once the building has been unlocked.
		PublicFunction.GetComponentByLocalPath<Transform>(BuildType1.gameObject, "BtnHero1").gameObject.SetActive(build.level != 0);
		PublicFunction.GetComponentByLocalPath<Transform>(BuildType1.gameObject, "BtnHero2").gameObject.SetActive(build.level != 0);
		PublicFunction.GetComponentByLocalPath<Transform>(BuildType1.gameObject, "BtnHero3").gameObject.SetActive(build.level != 0);

		// The holders BtnHero1..3/hero are hidden first; then the i-th hero assigned to this slot
		// fills holder i+1.
		List<GameObject> hroes = new List<GameObject>();
		for(int i = 1;i<=3;i++)
		{
			GameObject hero = PublicFunction.GetComponentByLocalPath<Transform>(BuildType1.gameObject, "BtnHero" + i +"/hero").gameObject;
			hero.SetActive(false);
			hroes.Add(hero);
		}
		for(int i = 0;i<mHRSceneHomeWndComponent.mHomeProxy.GetHeroListForId(id).Count ;i++)
		{
			RecruitHero hero = mHRSceneHomeWndComponent.mHeroProxy.GetRecruitHero(mHRSceneHomeWndComponent.mHomeProxy.GetHeroListForId(id)[i]);
			SetPic(hroes[i], (uint)hero.HeroDB.HeroID, 20, hero.Star, CommonDefine.HeroEvolutionID(hero.ServerInfo.evolveid), (int)hero.Level, (int)hero.ServerInfo.evolveid,(int)hero.ServerInfo.awakeLv, (int)hero.ServerInfo.armslevel, IconType.HeroIcon);
			// The "sprite" child marks a hero that is in the building type's special hero list.
			PublicFunction.GetComponentByLocalPath<Transform>(hroes[i],"sprite").gameObject.SetActive(IsSpeHero((uint)hero.HeroDB.HeroID));
			hroes[i].SetActive(true);
		}
		// The summed bonus is divided by 1000 and truncated. For example, a total of 25000 shows
		// as 25.
		buff.text = string.Format(Game.GetLanguageByKey("HomeChallenge0013"),(int)(GetHeroBuffAll(id)/1000));//加成

		mainShow.spriteName = mHomeBuildingType.BuildPic;
		mainShow.MakePixelPerfect();
		mainShow.transform.localScale = new Vector3(mHomeBuildingType.Zoom,mHomeBuildingType.Zoom,mHomeBuildingType.Zoom);

		buff.gameObject.SetActive(build.level != 0);//建造状态不能添加buff
		Tips.text = string.Format("[b]{0}",Game.GetLanguageByKey(mHomeBuildingSlot.NameLanguage));
		if(build.level == 0)
		{
			mainShow.transform.localPosition = new Vector3(mainShow.transform.localPosition.x,0,mainShow.transform.localPosition.z);
			BtnUpLvLabel.text = Game.GetLanguageByKey("HomeChallenge0011");//解封
		}
		else
		{
			mainShow.transform.localPosition = new Vector3(mainShow.transform.localPosition.x,60,mainShow.transform.localPosition.z);
			Tips.text = string.Format("{0} Lv.{1}",Tips.text,build.level);
			BtnUpLvLabel.text = Game.GetLanguageByKey("PicToText004");//升级
		}

		// Hourly output = 3600 / baseCoint * count of the first ResourceRecovery entry * (1 +
		// bonus/100000). For example, with baseCoint 60, count 2 and bonus 25000: 60 * 2 = 120,
		// then * 1.25 = 150. Only entry 0 is read, so the list must not be empty.
		work.text = string.Format(Game.GetLanguageByKey(mHomeBuildingType.UpgradeDes),(int)(3600 / baseCoint * HomeLv.ResourceRecovery[0].count * (1+GetHeroBuffAll(id)/100000)));
		workpic.spriteName = DBStore.instance.getCoin(HomeLv.ResourceRecovery[0].id).CoinIcon;//图标

		if(HomeLv.UpgradeCost == null || HomeLv.UpgradeCost.Count == 0){

			NextWork.gameObject.SetActive(false);
			BtnMaxLv.SetActive(true);
			return ;
		}
		// The next-level record is read only when the current level still has an upgrade cost. It
		// uses the same formula with the next level's count and the current hero bonus.
		HomeBuildingLevel HomeLv1 = DBStore.instance.getHomeBuildingLevelbyBuildTypeIdAndBuildLevel( mHomeBuildingType.Id,build.level+1);//次级
		NextWork.gameObject.SetActive(true);
		NextWork.text = string.Format(Game.GetLanguageByKey(mHomeBuildingType.UpgradeDes),(int)(3600 / baseCoint * HomeLv1.ResourceRecovery[0].count * (1+GetHeroBuffAll(id)/100000)));
		
		if(build.endtimes > 0)
		{
			InitIdle2Data(BtnUpLvIng,id);
			return ;
		}

		if(HomeLv.RequiredBuildLv.Count > 0)//可以升级
		{
			if( InitIdle3Data(NoBtnUpLv,HomeLv))
			{
				return ;
			}
			
		}
		BtnUpLv.SetActive(true);

		InitIdle4Data(BuildType1.gameObject,HomeLv);
	
	}

	private void BuildTypeInitData2( uint id) //属性资源型建筑
	{
		BuildType2.gameObject.SetActive(true);
		
		TFamilyBuild build = mHRSceneHomeWndComponent.mHomeProxy.mHomeDataDic[id];
		HomeBuildingLevel HomeLv = DBStore.instance.getHomeBuildingLevelbyBuildTypeIdAndBuildLevel( mHomeBuildingType.Id,build.level);//当级
		UILabel Tips = PublicFunction.GetComponentByLocalPath<UILabel>( BuildType2.gameObject, "Tips");
		
		UISprite mainShow = PublicFunction.GetComponentByLocalPath<UISprite>( BuildType2.gameObject, "MainShow");
		GameObject BtnUpLv = PublicFunction.GetComponentByLocalPath<Transform>( BuildType2.gameObject, "BtnUpLv").gameObject;//可以升级按钮
		BtnUpLv.SetActive(false);
		GameObject NoBtnUpLv = PublicFunction.GetComponentByLocalPath<Transform>( BuildType2.gameObject, "NoBtnUpLv").gameObject;//不可以升级按钮
		NoBtnUpLv.SetActive(false);
		GameObject BtnMaxLv = PublicFunction.GetComponentByLocalPath<Transform>( BuildType2.gameObject, "BtnMaxLv").gameObject;//满级 
		BtnMaxLv.SetActive(false);
		GameObject BtnUpLvIng = PublicFunction.GetComponentByLocalPath<Transform>( BuildType2.gameObject, "BtnUpLvIng").gameObject;//升级中 
		BtnUpLvIng.SetActive(false);
		UILabel BtnUpLvLabel = PublicFunction.GetComponentByLocalPath<UILabel>( BuildType2.gameObject, "BtnUpLv/Label");
		UIScrollView uiscrollwork = PublicFunction.GetComponentByLocalPath<UIScrollView>( BuildType2.gameObject, "ScrollView");
		// Resets the scroll view to the top on each fill. The clip offset is zeroed, the y
		// position goes back to 55, and any SpringPanel is stopped so an earlier scroll motion
		// cannot move it afterwards.
		uiscrollwork.GetComponent<UIPanel>().clipOffset = new Vector2(0,0);
		uiscrollwork.transform.localPosition = new Vector3(uiscrollwork.transform.localPosition.x,55f,0);
		if(uiscrollwork.GetComponent<SpringPanel>()!= null)
		{
			uiscrollwork.GetComponent<SpringPanel>().enabled = false;
		}
		UILabel work = PublicFunction.GetComponentByLocalPath<UILabel>( BuildType2.gameObject, "ScrollView/Now");//当前仓库
		UILabel NextWork = PublicFunction.GetComponentByLocalPath<UILabel>( BuildType2.gameObject, "ScrollView/nextwork");//下级仓库
		mainShow.spriteName = mHomeBuildingType.BuildPic;
		mainShow.MakePixelPerfect();
		mainShow.transform.localScale = new Vector3(mHomeBuildingType.Zoom,mHomeBuildingType.Zoom,mHomeBuildingType.Zoom);
		Tips.text = string.Format("[b]{0}",Game.GetLanguageByKey(mHomeBuildingSlot.NameLanguage));




		// Storage buildings show ResourceMax[0]. Otherwise each Prop entry becomes one "name
		// +value" line. If neither exists, a warning is logged and the label keeps its old text.
		if(HomeLv.ResourceMax.Count > 0)
		{
			PublicFunction.GetComponentByLocalPath<UILabel>(work.gameObject, "NowLab").text = Game.GetLanguageByKey("HomeChallenge0014");
			work.text = string.Format("[b][009900]{0}\n",HomeLv.ResourceMax[0].count);//当前仓库 资源型
		}
		else
		{
			if(HomeLv.Prop.Count > 0)
			{
				PublicFunction.GetComponentByLocalPath<UILabel>(work.gameObject, "NowLab").text = Game.GetLanguageByKey("HomeChallenge0016");
				// Cleared so the loop builds from empty; string.Format renders a null argument as
				// an empty string.
				work.text = null;
				for(int i = 0;i< HomeLv.Prop.Count;i++)
				{
					string desInfo = CommonDefine.PropertyType(HomeLv.Prop[i].id).name;
					work.text = string.Format("{0}[b][703b1c]{1} [009900]+{2}\n",work.text,Game.GetLanguageByKey(desInfo),HomeLv.Prop[i].count);//当前仓库 属性型
				}
			}
			else
			{
				Debug.LogWarning("建筑id异常: 该建筑不是仓库,也不是属性型建筑 id = "+id);
			}
		}


		if(build.level == 0)
		{
			BtnUpLvLabel.text = Game.GetLanguageByKey("HomeChallenge0011");//解封
		}
		else
		{
			Tips.text = string.Format("{0} Lv.{1}",Tips.text,build.level);
			BtnUpLvLabel.text = Game.GetLanguageByKey("PicToText004");//升级
		}
		if(HomeLv.UpgradeCost == null || HomeLv.UpgradeCost.Count == 0)
		{
			// At max level, scrolling is disabled and the next-level column is hidden.
			uiscrollwork.enabled = false;
			NextWork.gameObject.SetActive(false);
			BtnMaxLv.SetActive(true);
			return ;
		}
		HomeBuildingLevel HomeLv1 = DBStore.instance.getHomeBuildingLevelbyBuildTypeIdAndBuildLevel( mHomeBuildingType.Id,build.level+1);//次级
		NextWork.gameObject.SetActive(true);

		// Same choice as for the current level, but a next level with neither storage nor props
		// simply hides its column.
		if(HomeLv1.ResourceMax.Count > 0)
		{
			PublicFunction.GetComponentByLocalPath<UILabel>(NextWork.gameObject, "NextLab").text = Game.GetLanguageByKey("HomeChallenge0015");
			NextWork.text = string.Format("[b][009900]{0}\n",HomeLv1.ResourceMax[0].count);//下级仓库 资源型
		}
		else
		{
			if(HomeLv1.Prop.Count > 0)
			{
				PublicFunction.GetComponentByLocalPath<UILabel>(NextWork.gameObject, "NextLab").text = Game.GetLanguageByKey("HomeChallenge0017");
				NextWork.text = null;
				for(int i = 0;i< HomeLv1.Prop.Count;i++)
				{
					string desInfo = CommonDefine.PropertyType(HomeLv1.Prop[i].id).name;
					NextWork.text = string.Format("{0}[b][703b1c]{1} [009900]+{2}\n",NextWork.text,Game.GetLanguageByKey(desInfo),HomeLv1.Prop[i].count);//下级仓库 属性型
				}
			}
			else
			{
				NextWork.gameObject.SetActive(false);
			}
		}

		// Scrolling is enabled only when the current and next Prop lists together hold at least 7
		// entries: 3+4 enables it, 3+3 does not. Storage-only levels count as 0.
		uiscrollwork.enabled = (HomeLv1.Prop.Count + HomeLv.Prop.Count >= 7);
	
		if(build.endtimes > 0)
		{
			InitIdle2Data(BtnUpLvIng,build.id);
			return ;
		}
		if(HomeLv.RequiredBuildLv.Count > 0)//可以升级
		{
			if( InitIdle3Data(NoBtnUpLv,HomeLv))
			{
				return ;
			}
			
		}
		BtnUpLv.SetActive(true);
		InitIdle4Data(BuildType2.gameObject,HomeLv);//升级状态

	
	
	}

	/// <summary>
	/// Shows the in-progress root, exposes its NeedTime label through mLessTimeUILabel, and asks
	/// the scene component to run its per-second routine for id.
	/// </summary>
	private void InitIdle2Data(GameObject BtnUpLvIng,uint id)
	{
		BtnUpLvIng.SetActive(true);
		UILabel NeedTime = PublicFunction.GetComponentByLocalPath<UILabel>( BtnUpLvIng, "NeedTime");
		mLessTimeUILabel = NeedTime;
		mHRSceneHomeWndComponent.DoSecondRun(id);
	}
	/// <summary>
	/// Returns true and shows the blocked root at the first requirement whose required level
	/// exceeds that building's current level; the label then lists every requirement, met or not.
	/// Example: requirements slot 3 Lv2 and slot 5 Lv1, with slot 3 at level 1, gives blocked with
	/// both listed. Requirement ids missing from mHomeDataDic or HomeBuildingSlotDic throw.
	/// </summary>
	private bool InitIdle3Data(GameObject NoBtnUpLv,HomeBuildingLevel sHomeBuildingLevel)
	{
		for(int i = 0;i<sHomeBuildingLevel.RequiredBuildLv.Count;i++)
		{
			if(sHomeBuildingLevel.RequiredBuildLv[i].count > mHRSceneHomeWndComponent.mHomeProxy.mHomeDataDic[(uint)sHomeBuildingLevel.RequiredBuildLv[i].id].level)
			{
				UILabel Labels = NoBtnUpLv.GetComponent<UILabel>();
				Labels.text = Game.GetLanguageByKey("Lottery1000002");
				for(int j = 0;j<sHomeBuildingLevel.RequiredBuildLv.Count;j++)
				{
					Labels.text = string.Format("[b]{0} {1}Lv{2}",Labels.text,Game.GetLanguageByKey(HomeBuildingSlotDic[sHomeBuildingLevel.RequiredBuildLv[j].id].NameLanguage),sHomeBuildingLevel.RequiredBuildLv[j].count);
				}
				NoBtnUpLv.SetActive(true);
				return true;
			}
		}
		return false;
	}
	/// <summary>
	/// Grid children are named by number. Child "0" gets the upgrade time and child "n" gets
	/// UpgradeCost[n-1], which is why j runs from 0 to Count inclusive. Children numbered above
	/// Count stay hidden.
	/// </summary>
	private void InitIdle4Data(GameObject sobj,HomeBuildingLevel sHomeBuildingLevel)
	{
		UIGrid uigrid = PublicFunction.GetComponentByLocalPath<UIGrid>( sobj, "BtnUpLv/UIGrid");

		for(int i = 0;i<uigrid.transform.childCount;i++)
		{
			uigrid.transform.GetChild(i).gameObject.SetActive(false);
		}
		for(int j = 0;j<= sHomeBuildingLevel.UpgradeCost.Count;j++)
		{
			for(int i = 0;i<uigrid.transform.childCount;i++)
			{
				GameObject NeedObj = uigrid.transform.GetChild(i).gameObject;
				UILabel NeedLabel = NeedObj.GetComponent<UILabel>();
				// Colour is reset to white on every pass so no earlier tint carries over; red
				// comes from the markup tag instead.
				NeedLabel.color = new Color(1f,1f,1f);
				// uint.Parse on the names means every grid child must have a numeric name, or this
				// throws.
				if(uint.Parse(NeedObj.name) == 0 && j == 0)
				{
					
					NeedLabel.text = string.Format("[b][ff9900]{0}",PublicFunction.TransTimeSecondIntToString(sHomeBuildingLevel.Time));
					PublicFunction.GetComponentByLocalPath<UISprite>( NeedObj,"pic").spriteName = "Hometimes";
					NeedObj.SetActive(true);
					break;
				}
				else if(uint.Parse(NeedObj.name) == j)
				{
					string colostr = "[825B34]";
					// Cost ids 22, 21, 20 and 19 are checked against food, iron, stone and wood on
					// mHomeProxy. The amount turns red when the cost exceeds the stock, and other
					// ids keep the default colour.
					switch (sHomeBuildingLevel.UpgradeCost[j-1].id) {
					case 22:
						if(sHomeBuildingLevel.UpgradeCost[j-1].count > mHRSceneHomeWndComponent.mHomeProxy.food)
						{
						colostr = "[ff0000]";
						}
						break;
					case 21:
						if(sHomeBuildingLevel.UpgradeCost[j-1].count > mHRSceneHomeWndComponent.mHomeProxy.iron)
						{
							colostr = "[ff0000]";
						}
						break;
					case 20:
						if(sHomeBuildingLevel.UpgradeCost[j-1].count > mHRSceneHomeWndComponent.mHomeProxy.stone)
						{
							colostr = "[ff0000]";
						}
						break;
					case 19:
						if(sHomeBuildingLevel.UpgradeCost[j-1].count > mHRSceneHomeWndComponent.mHomeProxy.wood)
						{
							colostr = "[ff0000]";
						}
						break;

					}
					NeedLabel.text = string.Format("[b]{0}{1}",colostr,sHomeBuildingLevel.UpgradeCost[j-1].count);
					PublicFunction.GetComponentByLocalPath<UISprite>( NeedObj,"pic").spriteName = DBStore.instance.getCoin(sHomeBuildingLevel.UpgradeCost[j-1].id).CoinIcon;
					NeedObj.SetActive(true);
					break;
				}
			}
		
		}
		// Repositions the grid so hidden children leave no gaps.
		uigrid.Reposition();
	}
	public void CloseBuildType()
	{
		gameObject.SetActive(false);
	}
	/// <summary>
	/// Creates or reuses the hero icon under objs. An existing "BtnIcon" child is passed to
	/// GetIconByKey; the result is reparented, reset and renamed BtnIcon so the next call finds it.
	/// The collider is disabled so the icon takes no touch. Star, level and evolve frame are
	/// applied only when positive; awake level and arms are always applied.
	/// </summary>
	private GameObject SetPic(GameObject objs,uint id,int ph,int star,int grade,int lv,int evolveid,int awakeLv,int armsLv, IconType mIconType = IconType.HeroIcon)
	{
		bool isName=false;
		GameObject newObj = null;
		Transform tranNewObj = objs.transform;
		for (int i = 0; i < tranNewObj.childCount; i++) {
			GameObject sobj = tranNewObj.GetChild (i).gameObject;
			if (sobj.name=="BtnIcon") {
				newObj = Game.GetResourceManager().GetIconByKey (sobj, (int)id, mIconType, ph, IconSize.Fine);
				isName=true;
			}
		}
		if (!isName) {
			newObj = Game.GetResourceManager().GetIconByKey (newObj, (int)id, mIconType, ph, IconSize.Fine);
		}
		newObj.transform.parent = objs.transform;
		newObj.transform.localPosition = new Vector3(0,0,0);
		newObj.transform.localScale = Vector3.one;
		newObj.name = "BtnIcon";
		newObj.GetComponent<BoxCollider>().enabled = false;
		if (star > 0) {
			newObj.GetComponent<UIIconManager> ().SetStar (star,false);
		}
		if (lv > 0) 
		{
			newObj.GetComponent<UIIconManager>().SetNewHeroLv(lv);
		}
		if(evolveid > 0)
		{
			newObj.GetComponent<UIIconManager>().ShowIconHeroFrameSprite(evolveid);
		}
		newObj.GetComponent<UIIconManager>().SetHeroAwake(awakeLv);
		newObj.GetComponent<UIIconManager>().SetArmsIcon ((int)id,armsLv);
		return newObj;
	}

	/// <summary>
	/// Sums GetHeroBuffOne over the heroes assigned to slot id; an empty list gives 0.
	/// </summary>
	private float GetHeroBuffAll(uint id)
	{
		
		float fa = 0;
		mHRSceneHomeWndComponent.mHomeProxy.GetHeroListForId(id).ForEach(x => {
			
			fa += GetHeroBuffOne(x);
		});
		return fa;
	}
	/// <summary>
	/// One hero's bonus comes from the building type of the slot recorded for that hero in
	/// mHeroWithHomeDic: WorkRate, plus SpeWorkRate if the hero is special, plus
	/// (star-1)*StarWorkRate. Example: 10000, 5000 and 2000 for a 3-star special hero gives
	/// 10000+5000+4000 = 19000. An unassigned hero logs a warning and adds 0.
	/// </summary>
	private float GetHeroBuffOne(uint hero)
	{
		float fa = 0;
		if(!mHRSceneHomeWndComponent.mHomeProxy.mHeroWithHomeDic.ContainsKey(hero))
		{
			Debug.LogWarning("hero Error " + hero);
			return 0;
		}
		int HomeSlotNode = (int)mHRSceneHomeWndComponent.mHomeProxy.mHeroWithHomeDic[hero];
		HomeBuildingType homeBuildingType = DBStore.instance.getHomeBuildingType(HomeBuildingSlotDic[HomeSlotNode].BuildingTypeId);
		RecruitHero mRecruitHeroInfo = mHRSceneHomeWndComponent.mHeroProxy.GetRecruitHero(hero);
		
		
		fa += homeBuildingType.WorkRate;
		if(IsSpeHero(hero))
		{
			fa += homeBuildingType.SpeWorkRate;
		}
		if(mRecruitHeroInfo.ServerInfo.star >= 1)
		{
			fa += (mRecruitHeroInfo.ServerInfo.star - 1)*homeBuildingType.StarWorkRate;
		}
		return fa;
	}
	/// <summary>
	/// True when the given id appears in SpeHeroList of the building type behind the hero's
	/// recorded slot; an unassigned id logs a warning and returns false.
	/// </summary>
	private bool IsSpeHero(uint hero)
	{
		if(!mHRSceneHomeWndComponent.mHomeProxy.mHeroWithHomeDic.ContainsKey(hero))
		{
			Debug.LogWarning("hero Error " + hero);
			return false;
		}
		int HomeSlotNode = (int)mHRSceneHomeWndComponent.mHomeProxy.mHeroWithHomeDic[hero];
		HomeBuildingType homeBuildingType = DBStore.instance.getHomeBuildingType(HomeBuildingSlotDic[HomeSlotNode].BuildingTypeId);
		for(int i = 0;i<homeBuildingType.SpeHeroList.Count;i++)
		{
			if(homeBuildingType.SpeHeroList[i] == hero)
			{
				return true;
			}
		}
		return false;
	}

}
