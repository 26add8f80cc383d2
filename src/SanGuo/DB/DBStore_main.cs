/*
 * Keeps configuration tables in memory as maps from ID to row and, for tables addressed by a pair
 * of columns, as two-level maps from the first column's value to a map from the second column's
 * value to the row. Each Load method empties its ID map and refills it by one of two routes. When
 * loadFromXML is true it calls LoadCommon with the dbPath-prefixed name. Otherwise it uses the
 * matching list in dbStoreList, which LoadXMLData fills only when that list is null or empty. Each
 * Init method passes two column names and the ID map to InitDicDic to fill the two-level map. The
 * pair lookups build both levels on first use, but the single-key getters load nothing and need
 * Init to have run.
 */
using System.Collections.Generic;

namespace SanGuo.DB
{
public partial class DBStore
{
	/// <summary>
	/// Clears mVipBaseDic first so a repeated call replaces the table instead of adding to what an
	/// earlier call left; the bool returned is whatever LoadCommon or GenDicFromList returns.
	/// </summary>
	public bool LoadVipBase()
	{
		// The dbPath-prefixed name is used only by the LoadCommon route; the list route passes the
		// bare table name to LoadXMLData.
		string path = dbPath + "VipBase";//文件名
		mVipBaseDic.Clear();
		if (loadFromXML)
		{
			return LoadCommon<int, VipBase>(path, mVipBaseDic, dbStoreList.listVipBase, typeof(VipBase));
		}
		else
		{
			// A list that already holds rows, whether filled by an earlier call or supplied in
			// dbStoreList, is reused as is, so the data is not read again; only a null or empty
			// list triggers LoadXMLData.
			if (dbStoreList.listVipBase == null || dbStoreList.listVipBase.Count == 0)
			{
				LoadXMLData<VipBase>("VipBase", dbStoreList.listVipBase);
			}
			// The ID map is always rebuilt from the list here, because it was emptied at the top
			// of the method even when the list was reused.
			return GenDicFromList<int, VipBase>(mVipBaseDic, dbStoreList.listVipBase, typeof(VipBase));
		}
	}
	/// <summary>
	/// Same steps as LoadVipBase for the VipCount table: clear mVipCountDic, then take the
	/// LoadCommon route or the list route according to loadFromXML.
	/// </summary>
	public bool LoadVipCount()
	{
		string path = dbPath + "VipCount";//文件名
		mVipCountDic.Clear();
		if (loadFromXML)
		{
			return LoadCommon<int, VipCount>(path, mVipCountDic, dbStoreList.listVipCount, typeof(VipCount));
		}
		else
		{
			if (dbStoreList.listVipCount == null || dbStoreList.listVipCount.Count == 0)
			{
				LoadXMLData<VipCount>("VipCount", dbStoreList.listVipCount);
			}
			return GenDicFromList<int, VipCount>(mVipCountDic, dbStoreList.listVipCount, typeof(VipCount));
		}
	}
	/// <summary>
	/// Same steps for VipGift; the table name string, the list and the type argument must all name
	/// the same table or rows land in the wrong map.
	/// </summary>
	public bool LoadVipGift()
	{
		string path = dbPath + "VipGift";//文件名
		mVipGiftDic.Clear();
		if (loadFromXML)
		{
			return LoadCommon<int, VipGift>(path, mVipGiftDic, dbStoreList.listVipGift, typeof(VipGift));
		}
		else
		{
			if (dbStoreList.listVipGift == null || dbStoreList.listVipGift.Count == 0)
			{
				LoadXMLData<VipGift>("VipGift", dbStoreList.listVipGift);
			}
			return GenDicFromList<int, VipGift>(mVipGiftDic, dbStoreList.listVipGift, typeof(VipGift));
		}
	}
	/// <summary>
	/// Same steps for VipMounts, keyed by int ID in mVipMountsDic.
	/// </summary>
	public bool LoadVipMounts()
	{
		string path = dbPath + "VipMounts";//文件名
		mVipMountsDic.Clear();
		if (loadFromXML)
		{
			return LoadCommon<int, VipMounts>(path, mVipMountsDic, dbStoreList.listVipMounts, typeof(VipMounts));
		}
		else
		{
			if (dbStoreList.listVipMounts == null || dbStoreList.listVipMounts.Count == 0)
			{
				LoadXMLData<VipMounts>("VipMounts", dbStoreList.listVipMounts);
			}
			return GenDicFromList<int, VipMounts>(mVipMountsDic, dbStoreList.listVipMounts, typeof(VipMounts));
		}
	}
	/// <summary>
	/// Same steps for VipShow; a non-empty listVipShow is trusted and not reread.
	/// </summary>
	public bool LoadVipShow()
	{
		string path = dbPath + "VipShow";//文件名
		mVipShowDic.Clear();
		if (loadFromXML)
		{
			return LoadCommon<int, VipShow>(path, mVipShowDic, dbStoreList.listVipShow, typeof(VipShow));
		}
		else
		{
			if (dbStoreList.listVipShow == null || dbStoreList.listVipShow.Count == 0)
			{
				LoadXMLData<VipShow>("VipShow", dbStoreList.listVipShow);
			}
			return GenDicFromList<int, VipShow>(mVipShowDic, dbStoreList.listVipShow, typeof(VipShow));
		}
	}
	/// <summary>
	/// Same steps for Weather, filling mWeatherDic.
	/// </summary>
	public bool LoadWeather()
	{
		string path = dbPath + "Weather";//文件名
		mWeatherDic.Clear();
		if (loadFromXML)
		{
			return LoadCommon<int, Weather>(path, mWeatherDic, dbStoreList.listWeather, typeof(Weather));
		}
		else
		{
			if (dbStoreList.listWeather == null || dbStoreList.listWeather.Count == 0)
			{
				LoadXMLData<Weather>("Weather", dbStoreList.listWeather);
			}
			return GenDicFromList<int, Weather>(mWeatherDic, dbStoreList.listWeather, typeof(Weather));
		}
	}
	/// <summary>
	/// Same steps for WorldBoss, filling mWorldBossDic.
	/// </summary>
	public bool LoadWorldBoss()
	{
		string path = dbPath + "WorldBoss";//文件名
		mWorldBossDic.Clear();
		if (loadFromXML)
		{
			return LoadCommon<int, WorldBoss>(path, mWorldBossDic, dbStoreList.listWorldBoss, typeof(WorldBoss));
		}
		else
		{
			if (dbStoreList.listWorldBoss == null || dbStoreList.listWorldBoss.Count == 0)
			{
				LoadXMLData<WorldBoss>("WorldBoss", dbStoreList.listWorldBoss);
			}
			return GenDicFromList<int, WorldBoss>(mWorldBossDic, dbStoreList.listWorldBoss, typeof(WorldBoss));
		}
	}
	/// <summary>
	/// Same steps for WorldBossBase; its map is separate from mWorldBossDic even though the names
	/// overlap.
	/// </summary>
	public bool LoadWorldBossBase()
	{
		string path = dbPath + "WorldBossBase";//文件名
		mWorldBossBaseDic.Clear();
		if (loadFromXML)
		{
			return LoadCommon<int, WorldBossBase>(path, mWorldBossBaseDic, dbStoreList.listWorldBossBase, typeof(WorldBossBase));
		}
		else
		{
			if (dbStoreList.listWorldBossBase == null || dbStoreList.listWorldBossBase.Count == 0)
			{
				LoadXMLData<WorldBossBase>("WorldBossBase", dbStoreList.listWorldBossBase);
			}
			return GenDicFromList<int, WorldBossBase>(mWorldBossBaseDic, dbStoreList.listWorldBossBase, typeof(WorldBossBase));
		}
	}
	/// <summary>
	/// Same steps for WorldBossCity, filling mWorldBossCityDic.
	/// </summary>
	public bool LoadWorldBossCity()
	{
		string path = dbPath + "WorldBossCity";//文件名
		mWorldBossCityDic.Clear();
		if (loadFromXML)
		{
			return LoadCommon<int, WorldBossCity>(path, mWorldBossCityDic, dbStoreList.listWorldBossCity, typeof(WorldBossCity));
		}
		else
		{
			if (dbStoreList.listWorldBossCity == null || dbStoreList.listWorldBossCity.Count == 0)
			{
				LoadXMLData<WorldBossCity>("WorldBossCity", dbStoreList.listWorldBossCity);
			}
			return GenDicFromList<int, WorldBossCity>(mWorldBossCityDic, dbStoreList.listWorldBossCity, typeof(WorldBossCity));
		}
	}
	/// <summary>
	/// Same steps for WorldBossLevel, filling mWorldBossLevelDic.
	/// </summary>
	public bool LoadWorldBossLevel()
	{
		string path = dbPath + "WorldBossLevel";//文件名
		mWorldBossLevelDic.Clear();
		if (loadFromXML)
		{
			return LoadCommon<int, WorldBossLevel>(path, mWorldBossLevelDic, dbStoreList.listWorldBossLevel, typeof(WorldBossLevel));
		}
		else
		{
			if (dbStoreList.listWorldBossLevel == null || dbStoreList.listWorldBossLevel.Count == 0)
			{
				LoadXMLData<WorldBossLevel>("WorldBossLevel", dbStoreList.listWorldBossLevel);
			}
			return GenDicFromList<int, WorldBossLevel>(mWorldBossLevelDic, dbStoreList.listWorldBossLevel, typeof(WorldBossLevel));
		}
	}
	/// <summary>
	/// Same steps for WorldBossLevelRewardShow, filling mWorldBossLevelRewardShowDic.
	/// </summary>
	public bool LoadWorldBossLevelRewardShow()
	{
		string path = dbPath + "WorldBossLevelRewardShow";//文件名
		mWorldBossLevelRewardShowDic.Clear();
		if (loadFromXML)
		{
			return LoadCommon<int, WorldBossLevelRewardShow>(path, mWorldBossLevelRewardShowDic, dbStoreList.listWorldBossLevelRewardShow, typeof(WorldBossLevelRewardShow));
		}
		else
		{
			if (dbStoreList.listWorldBossLevelRewardShow == null || dbStoreList.listWorldBossLevelRewardShow.Count == 0)
			{
				LoadXMLData<WorldBossLevelRewardShow>("WorldBossLevelRewardShow", dbStoreList.listWorldBossLevelRewardShow);
			}
			return GenDicFromList<int, WorldBossLevelRewardShow>(mWorldBossLevelRewardShowDic, dbStoreList.listWorldBossLevelRewardShow, typeof(WorldBossLevelRewardShow));
		}
	}
	/// <summary>
	/// Same steps for WorldBossRankReward, filling mWorldBossRankRewardDic.
	/// </summary>
	public bool LoadWorldBossRankReward()
	{
		string path = dbPath + "WorldBossRankReward";//文件名
		mWorldBossRankRewardDic.Clear();
		if (loadFromXML)
		{
			return LoadCommon<int, WorldBossRankReward>(path, mWorldBossRankRewardDic, dbStoreList.listWorldBossRankReward, typeof(WorldBossRankReward));
		}
		else
		{
			if (dbStoreList.listWorldBossRankReward == null || dbStoreList.listWorldBossRankReward.Count == 0)
			{
				LoadXMLData<WorldBossRankReward>("WorldBossRankReward", dbStoreList.listWorldBossRankReward);
			}
			return GenDicFromList<int, WorldBossRankReward>(mWorldBossRankRewardDic, dbStoreList.listWorldBossRankReward, typeof(WorldBossRankReward));
		}
	}
	/// <summary>
	/// Same steps for the relics table; the file name, list and type all keep the lower-case
	/// spelling, which must match exactly.
	/// </summary>
	public bool Loadrelics()
	{
		string path = dbPath + "relics";//文件名
		mrelicsDic.Clear();
		if (loadFromXML)
		{
			return LoadCommon<int, relics>(path, mrelicsDic, dbStoreList.listrelics, typeof(relics));
		}
		else
		{
			if (dbStoreList.listrelics == null || dbStoreList.listrelics.Count == 0)
			{
				LoadXMLData<relics>("relics", dbStoreList.listrelics);
			}
			return GenDicFromList<int, relics>(mrelicsDic, dbStoreList.listrelics, typeof(relics));
		}
	}

	#region 初始化Dic
	/// <summary>
	/// The first column name becomes the outer key and the second the inner key: an Arms row with
	/// Type 3 and Level 5 ends up at mArmsDicDic[3][5], the order getArmsbyTypeAndLevel reads. It
	/// works from mArmsDic, which is why the lookups load that map before calling it.
	/// </summary>
	public bool InitArmsDicDic()
	{
		return InitDicDic<int, Arms>("Type", "Level", mArmsDic, mArmsDicDic);
	}
	/// <summary>
	/// Outer key PropID, inner key Level; swapping the two strings would invert the lookup order
	/// used by getArmsPropbyPropIDAndLevel.
	/// </summary>
	public bool InitArmsPropDicDic()
	{
		return InitDicDic<int, ArmsProp>("PropID", "Level", mArmsPropDic, mArmsPropDicDic);
	}
	/// <summary>
	/// Outer key Type, inner key Star, matching getArtifactStarbyTypeAndStar.
	/// </summary>
	public bool InitArtifactStarDicDic()
	{
		return InitDicDic<int, ArtifactStar>("Type", "Star", mArtifactStarDic, mArtifactStarDicDic);
	}
	/// <summary>
	/// Outer key Type, inner key Level, matching getArtifactStrengthenbyTypeAndLevel.
	/// </summary>
	public bool InitArtifactStrengthenDicDic()
	{
		return InitDicDic<int, ArtifactStrengthen>("Type", "Level", mArtifactStrengthenDic, mArtifactStrengthenDicDic);
	}
	/// <summary>
	/// Outer key AwakeID, inner key AwakeLv.
	/// </summary>
	public bool InitAwakeDicDic()
	{
		return InitDicDic<int, Awake>("AwakeID", "AwakeLv", mAwakeDic, mAwakeDicDic);
	}
	/// <summary>
	/// Here Level is the outer key and Through the inner one, unlike Arms where Level is inner; a
	/// row with Level 10 and Through 2 sits at mCampThroughItemDicDic[10][2].
	/// </summary>
	public bool InitCampThroughItemDicDic()
	{
		return InitDicDic<int, CampThroughItem>("Level", "Through", mCampThroughItemDic, mCampThroughItemDicDic);
	}
	/// <summary>
	/// Outer key ExpIndex, inner key Level.
	/// </summary>
	public bool InitHeroExpDicDic()
	{
		return InitDicDic<int, HeroExp>("ExpIndex", "Level", mHeroExpDic, mHeroExpDicDic);
	}
	/// <summary>
	/// Outer key FettersID, inner key FettersStar.
	/// </summary>
	public bool InitHeroFettersDicDic()
	{
		return InitDicDic<int, HeroFetters>("FettersID", "FettersStar", mHeroFettersDic, mHeroFettersDicDic);
	}
	/// <summary>
	/// Outer key CostType, inner key SkillLv.
	/// </summary>
	public bool InitHeroGiftCostDicDic()
	{
		return InitDicDic<int, HeroGiftCost>("CostType", "SkillLv", mHeroGiftCostDic, mHeroGiftCostDicDic);
	}
	/// <summary>
	/// Outer key GiftSkillID, inner key SkillLevel.
	/// </summary>
	public bool InitHeroGiftSkillDicDic()
	{
		return InitDicDic<int, HeroGiftSkill>("GiftSkillID", "SkillLevel", mHeroGiftSkillDic, mHeroGiftSkillDicDic);
	}
	/// <summary>
	/// Outer key SoulType, inner key SoulLv.
	/// </summary>
	public bool InitHeroSoulSecDicDic()
	{
		return InitDicDic<int, HeroSoulSec>("SoulType", "SoulLv", mHeroSoulSecDic, mHeroSoulSecDicDic);
	}
	/// <summary>
	/// Outer key HeroID, inner key Star, so one hero's star rows form one inner map.
	/// </summary>
	public bool InitHeroStarDicDic()
	{
		return InitDicDic<int, HeroStar>("HeroID", "Star", mHeroStarDic, mHeroStarDicDic);
	}
	/// <summary>
	/// Star is the outer key and Quality the inner one, so getHeroStarRecyclebyStarAndQuality takes
	/// star before quality.
	/// </summary>
	public bool InitHeroStarRecycleDicDic()
	{
		return InitDicDic<int, HeroStarRecycle>("Star", "Quality", mHeroStarRecycleDic, mHeroStarRecycleDicDic);
	}
	/// <summary>
	/// Outer key BuildTypeId, inner key BuildLevel.
	/// </summary>
	public bool InitHomeBuildingLevelDicDic()
	{
		return InitDicDic<int, HomeBuildingLevel>("BuildTypeId", "BuildLevel", mHomeBuildingLevelDic, mHomeBuildingLevelDicDic);
	}
	/// <summary>
	/// Outer key GuideID, inner key Index.
	/// </summary>
	public bool InitIntroduceDicDic()
	{
		return InitDicDic<int, Introduce>("GuideID", "Index", mIntroduceDic, mIntroduceDicDic);
	}
	/// <summary>
	/// Outer key MineType, inner key Level.
	/// </summary>
	public bool InitMineProductionDicDic()
	{
		return InitDicDic<int, MineProduction>("MineType", "Level", mMineProductionDic, mMineProductionDicDic);
	}
	/// <summary>
	/// Outer key OfficeID, inner key Level.
	/// </summary>
	public bool InitOfficeDicDic()
	{
		return InitDicDic<int, Office>("OfficeID", "Level", mOfficeDic, mOfficeDicDic);
	}
	/// <summary>
	/// Outer key Type1, inner key Type2.
	/// </summary>
	public bool InitOfficeTypeDicDic()
	{
		return InitDicDic<int, OfficeType>("Type1", "Type2", mOfficeTypeDic, mOfficeTypeDicDic);
	}
	/// <summary>
	/// Outer key Type, inner key Level.
	/// </summary>
	public bool InitRelicsStrengthDicDic()
	{
		return InitDicDic<int, RelicsStrength>("Type", "Level", mRelicsStrengthDic, mRelicsStrengthDicDic);
	}
	/// <summary>
	/// Outer key RelicsId, inner key RelicsLevel.
	/// </summary>
	public bool InitRelicsUpgradeDicDic()
	{
		return InitDicDic<int, RelicsUpgrade>("RelicsId", "RelicsLevel", mRelicsUpgradeDic, mRelicsUpgradeDicDic);
	}
	/// <summary>
	/// Outer key Day, inner key Index.
	/// </summary>
	public bool InitSevenDayShopDicDic()
	{
		return InitDicDic<int, SevenDayShop>("Day", "Index", mSevenDayShopDic, mSevenDayShopDicDic);
	}
	/// <summary>
	/// Outer key ShopID, inner key ShopItemID; this map is read here only through
	/// getShopitemDicByShopID, which does not build it, so this method must run first.
	/// </summary>
	public bool InitShopitemDicDic()
	{
		return InitDicDic<int, Shopitem>("ShopID", "ShopItemID", mShopitemDic, mShopitemDicDic);
	}
	/// <summary>
	/// Outer key CostType, inner key SkillLv; read here only through getSoulCostDicByCostType,
	/// which needs this method to have run.
	/// </summary>
	public bool InitSoulCostDicDic()
	{
		return InitDicDic<int, SoulCost>("CostType", "SkillLv", mSoulCostDic, mSoulCostDicDic);
	}
	/// <summary>
	/// Outer key SkillID, inner key SkillLv; read here only through getSoulSkillDicBySkillID.
	/// </summary>
	public bool InitSoulSkillDicDic()
	{
		return InitDicDic<int, SoulSkill>("SkillID", "SkillLv", mSoulSkillDic, mSoulSkillDicDic);
	}
	/// <summary>
	/// Outer key TalentType, inner key TalentLv; read here only through getTalentDicByTalentType.
	/// </summary>
	public bool InitTalentDicDic()
	{
		return InitDicDic<int, Talent>("TalentType", "TalentLv", mTalentDic, mTalentDicDic);
	}
	/// <summary>
	/// Outer key LevelId, inner key PlayerNum; read here only through
	/// getTeamChallengeRewardDicByLevelId.
	/// </summary>
	public bool InitTeamChallengeRewardDicDic()
	{
		return InitDicDic<int, TeamChallengeReward>("LevelId", "PlayerNum", mTeamChallengeRewardDic, mTeamChallengeRewardDicDic);
	}
	/// <summary>
	/// Outer key TemplateId, inner key Level; read here only through
	/// getTreasureLevelDicByTemplateId.
	/// </summary>
	public bool InitTreasureLevelDicDic()
	{
		return InitDicDic<int, TreasureLevel>("TemplateId", "Level", mTreasureLevelDic, mTreasureLevelDicDic);
	}
	/// <summary>
	/// Outer key Color, inner key Level; read here only through getTreasureRecycleDicByColor.
	/// </summary>
	public bool InitTreasureRecycleDicDic()
	{
		return InitDicDic<int, TreasureRecycle>("Color", "Level", mTreasureRecycleDic, mTreasureRecycleDicDic);
	}
	#endregion

	#region 访问Dic

	/// <summary>
	/// Indexes the two-level map directly, with no key check and no on-demand load, so
	/// InitArmsDicDic must have run and Type must be present. The inner map returned is the stored
	/// object, keyed by Level, so changing it changes the table.
	/// </summary>
	public Dictionary<int, Arms> getArmsDicByType(int Type)
	{
		return mArmsDicDic[Type];
	}

	/// <summary>
	/// Same direct indexing; the inner map is keyed by Level and needs InitArmsPropDicDic first.
	/// </summary>
	public Dictionary<int, ArmsProp> getArmsPropDicByPropID(int PropID)
	{
		return mArmsPropDicDic[PropID];
	}

	/// <summary>
	/// Returns the stored map of one Type's rows keyed by Star, with no load or key check.
	/// </summary>
	public Dictionary<int, ArtifactStar> getArtifactStarDicByType(int Type)
	{
		return mArtifactStarDicDic[Type];
	}

	/// <summary>
	/// Returns the stored map of one Type's rows keyed by Level, with no load or key check.
	/// </summary>
	public Dictionary<int, ArtifactStrengthen> getArtifactStrengthenDicByType(int Type)
	{
		return mArtifactStrengthenDicDic[Type];
	}

	/// <summary>
	/// Inner map keyed by AwakeLv; needs InitAwakeDicDic first.
	/// </summary>
	public Dictionary<int, Awake> getAwakeDicByAwakeID(int AwakeID)
	{
		return mAwakeDicDic[AwakeID];
	}

	/// <summary>
	/// Level here is the outer key, so the inner map returned is keyed by Through.
	/// </summary>
	public Dictionary<int, CampThroughItem> getCampThroughItemDicByLevel(int Level)
	{
		return mCampThroughItemDicDic[Level];
	}

	/// <summary>
	/// Inner map keyed by Level; needs InitHeroExpDicDic first.
	/// </summary>
	public Dictionary<int, HeroExp> getHeroExpDicByExpIndex(int ExpIndex)
	{
		return mHeroExpDicDic[ExpIndex];
	}

	/// <summary>
	/// Inner map keyed by FettersStar.
	/// </summary>
	public Dictionary<int, HeroFetters> getHeroFettersDicByFettersID(int FettersID)
	{
		return mHeroFettersDicDic[FettersID];
	}

	/// <summary>
	/// Inner map keyed by SkillLv.
	/// </summary>
	public Dictionary<int, HeroGiftCost> getHeroGiftCostDicByCostType(int CostType)
	{
		return mHeroGiftCostDicDic[CostType];
	}

	/// <summary>
	/// Inner map keyed by SkillLevel.
	/// </summary>
	public Dictionary<int, HeroGiftSkill> getHeroGiftSkillDicByGiftSkillID(int GiftSkillID)
	{
		return mHeroGiftSkillDicDic[GiftSkillID];
	}

	/// <summary>
	/// Inner map keyed by SoulLv.
	/// </summary>
	public Dictionary<int, HeroSoulSec> getHeroSoulSecDicBySoulType(int SoulType)
	{
		return mHeroSoulSecDicDic[SoulType];
	}

	/// <summary>
	/// Returns all star rows of one hero, keyed by Star.
	/// </summary>
	public Dictionary<int, HeroStar> getHeroStarDicByHeroID(int HeroID)
	{
		return mHeroStarDicDic[HeroID];
	}

	/// <summary>
	/// Star is the outer key, so the inner map returned is keyed by Quality.
	/// </summary>
	public Dictionary<int, HeroStarRecycle> getHeroStarRecycleDicByStar(int Star)
	{
		return mHeroStarRecycleDicDic[Star];
	}

	/// <summary>
	/// Inner map keyed by BuildLevel.
	/// </summary>
	public Dictionary<int, HomeBuildingLevel> getHomeBuildingLevelDicByBuildTypeId(int BuildTypeId)
	{
		return mHomeBuildingLevelDicDic[BuildTypeId];
	}

	/// <summary>
	/// Inner map keyed by Index.
	/// </summary>
	public Dictionary<int, Introduce> getIntroduceDicByGuideID(int GuideID)
	{
		return mIntroduceDicDic[GuideID];
	}

	/// <summary>
	/// Inner map keyed by Level.
	/// </summary>
	public Dictionary<int, MineProduction> getMineProductionDicByMineType(int MineType)
	{
		return mMineProductionDicDic[MineType];
	}

	/// <summary>
	/// Inner map keyed by Level.
	/// </summary>
	public Dictionary<int, Office> getOfficeDicByOfficeID(int OfficeID)
	{
		return mOfficeDicDic[OfficeID];
	}

	/// <summary>
	/// Inner map keyed by Type2.
	/// </summary>
	public Dictionary<int, OfficeType> getOfficeTypeDicByType1(int Type1)
	{
		return mOfficeTypeDicDic[Type1];
	}

	/// <summary>
	/// Inner map keyed by Level.
	/// </summary>
	public Dictionary<int, RelicsStrength> getRelicsStrengthDicByType(int Type)
	{
		return mRelicsStrengthDicDic[Type];
	}

	/// <summary>
	/// Inner map keyed by RelicsLevel.
	/// </summary>
	public Dictionary<int, RelicsUpgrade> getRelicsUpgradeDicByRelicsId(int RelicsId)
	{
		return mRelicsUpgradeDicDic[RelicsId];
	}

	/// <summary>
	/// Inner map keyed by Index.
	/// </summary>
	public Dictionary<int, SevenDayShop> getSevenDayShopDicByDay(int Day)
	{
		return mSevenDayShopDicDic[Day];
	}

	/// <summary>
	/// Inner map keyed by ShopItemID; this is the only read of mShopitemDicDic here.
	/// </summary>
	public Dictionary<int, Shopitem> getShopitemDicByShopID(int ShopID)
	{
		return mShopitemDicDic[ShopID];
	}

	/// <summary>
	/// Inner map keyed by SkillLv.
	/// </summary>
	public Dictionary<int, SoulCost> getSoulCostDicByCostType(int CostType)
	{
		return mSoulCostDicDic[CostType];
	}

	/// <summary>
	/// Inner map keyed by SkillLv.
	/// </summary>
	public Dictionary<int, SoulSkill> getSoulSkillDicBySkillID(int SkillID)
	{
		return mSoulSkillDicDic[SkillID];
	}

	/// <summary>
	/// Inner map keyed by TalentLv.
	/// </summary>
	public Dictionary<int, Talent> getTalentDicByTalentType(int TalentType)
	{
		return mTalentDicDic[TalentType];
	}

	/// <summary>
	/// Inner map keyed by PlayerNum.
	/// </summary>
	public Dictionary<int, TeamChallengeReward> getTeamChallengeRewardDicByLevelId(int LevelId)
	{
		return mTeamChallengeRewardDicDic[LevelId];
	}

	/// <summary>
	/// Inner map keyed by Level.
	/// </summary>
	public Dictionary<int, TreasureLevel> getTreasureLevelDicByTemplateId(int TemplateId)
	{
		return mTreasureLevelDicDic[TemplateId];
	}

	/// <summary>
	/// Inner map keyed by Level.
	/// </summary>
	public Dictionary<int, TreasureRecycle> getTreasureRecycleDicByColor(int Color)
	{
		return mTreasureRecycleDicDic[Color];
	}

	#endregion

	#region 通过key查询对象
	/// <summary>
	/// Example: on a fresh store, getArmsbyTypeAndLevel(3, 5) finds mArmsDicDic empty, calls
	/// LoadArms because mArmsDic is also empty, builds the two-level map, then returns
	/// mArmsDicDic[3][5], or null if Type 3 or Level 5 is absent.
	/// </summary>
	public Arms getArmsbyTypeAndLevel(int Type, int Level)
	{
		// An empty two-level map is the only trigger; once it holds any key, later calls skip this
		// even if the ID map was reloaded since. A table that yields no rows leaves it empty, so
		// every call repeats the load and the build.
		if (mArmsDicDic.Count == 0)
		{
			// Loading is skipped when the ID map already has rows, so a table loaded earlier is
			// not read again; the bool results of LoadArms and InitArmsDicDic are ignored.
			if (mArmsDic.Count == 0)
			{
				this.LoadArms();
			}
			this.InitArmsDicDic();
		}
		// The null check covers an outer key whose value is a null inner map, which would
		// otherwise throw on ContainsKey.
		if (mArmsDicDic.ContainsKey(Type) && mArmsDicDic[Type] != null)
		{
			if (mArmsDicDic[Type].ContainsKey(Level))
			{
				return mArmsDicDic[Type][Level];
			}
			// A missing inner key and a missing outer key both give null, so callers cannot tell
			// which one was absent.
			return null;
		}
		return null;
	}
	/// <summary>
	/// Same lazy build as getArmsbyTypeAndLevel, looking up PropID first, then Level.
	/// </summary>
	public ArmsProp getArmsPropbyPropIDAndLevel(int PropID, int Level)
	{
		if (mArmsPropDicDic.Count == 0)
		{
			if (mArmsPropDic.Count == 0)
			{
				this.LoadArmsProp();
			}
			this.InitArmsPropDicDic();
		}
		if (mArmsPropDicDic.ContainsKey(PropID) && mArmsPropDicDic[PropID] != null)
		{
			if (mArmsPropDicDic[PropID].ContainsKey(Level))
			{
				return mArmsPropDicDic[PropID][Level];
			}
			return null;
		}
		return null;
	}
	/// <summary>
	/// Same lazy build; Type first, then Star.
	/// </summary>
	public ArtifactStar getArtifactStarbyTypeAndStar(int Type, int Star)
	{
		if (mArtifactStarDicDic.Count == 0)
		{
			if (mArtifactStarDic.Count == 0)
			{
				this.LoadArtifactStar();
			}
			this.InitArtifactStarDicDic();
		}
		if (mArtifactStarDicDic.ContainsKey(Type) && mArtifactStarDicDic[Type] != null)
		{
			if (mArtifactStarDicDic[Type].ContainsKey(Star))
			{
				return mArtifactStarDicDic[Type][Star];
			}
			return null;
		}
		return null;
	}
	/// <summary>
	/// Same lazy build; Type first, then Level.
	/// </summary>
	public ArtifactStrengthen getArtifactStrengthenbyTypeAndLevel(int Type, int Level)
	{
		if (mArtifactStrengthenDicDic.Count == 0)
		{
			if (mArtifactStrengthenDic.Count == 0)
			{
				this.LoadArtifactStrengthen();
			}
			this.InitArtifactStrengthenDicDic();
		}
		if (mArtifactStrengthenDicDic.ContainsKey(Type) && mArtifactStrengthenDicDic[Type] != null)
		{
			if (mArtifactStrengthenDicDic[Type].ContainsKey(Level))
			{
				return mArtifactStrengthenDicDic[Type][Level];
			}
			return null;
		}
		return null;
	}
	/// <summary>
	/// Same lazy build; AwakeID first, then AwakeLv.
	/// </summary>
	public Awake getAwakebyAwakeIDAndAwakeLv(int AwakeID, int AwakeLv)
	{
		if (mAwakeDicDic.Count == 0)
		{
			if (mAwakeDic.Count == 0)
			{
				this.LoadAwake();
			}
			this.InitAwakeDicDic();
		}
		if (mAwakeDicDic.ContainsKey(AwakeID) && mAwakeDicDic[AwakeID] != null)
		{
			if (mAwakeDicDic[AwakeID].ContainsKey(AwakeLv))
			{
				return mAwakeDicDic[AwakeID][AwakeLv];
			}
			return null;
		}
		return null;
	}
	/// <summary>
	/// Same lazy build; here Level is the first argument and outer key, with Through second.
	/// </summary>
	public CampThroughItem getCampThroughItembyLevelAndThrough(int Level, int Through)
	{
		if (mCampThroughItemDicDic.Count == 0)
		{
			if (mCampThroughItemDic.Count == 0)
			{
				this.LoadCampThroughItem();
			}
			this.InitCampThroughItemDicDic();
		}
		if (mCampThroughItemDicDic.ContainsKey(Level) && mCampThroughItemDicDic[Level] != null)
		{
			if (mCampThroughItemDicDic[Level].ContainsKey(Through))
			{
				return mCampThroughItemDicDic[Level][Through];
			}
			return null;
		}
		return null;
	}
	/// <summary>
	/// Same lazy build; ExpIndex first, then Level.
	/// </summary>
	public HeroExp getHeroExpbyExpIndexAndLevel(int ExpIndex, int Level)
	{
		if (mHeroExpDicDic.Count == 0)
		{
			if (mHeroExpDic.Count == 0)
			{
				this.LoadHeroExp();
			}
			this.InitHeroExpDicDic();
		}
		if (mHeroExpDicDic.ContainsKey(ExpIndex) && mHeroExpDicDic[ExpIndex] != null)
		{
			if (mHeroExpDicDic[ExpIndex].ContainsKey(Level))
			{
				return mHeroExpDicDic[ExpIndex][Level];
			}
			return null;
		}
		return null;
	}
	/// <summary>
	/// Same lazy build; FettersID first, then FettersStar.
	/// </summary>
	public HeroFetters getHeroFettersbyFettersIDAndFettersStar(int FettersID, int FettersStar)
	{
		if (mHeroFettersDicDic.Count == 0)
		{
			if (mHeroFettersDic.Count == 0)
			{
				this.LoadHeroFetters();
			}
			this.InitHeroFettersDicDic();
		}
		if (mHeroFettersDicDic.ContainsKey(FettersID) && mHeroFettersDicDic[FettersID] != null)
		{
			if (mHeroFettersDicDic[FettersID].ContainsKey(FettersStar))
			{
				return mHeroFettersDicDic[FettersID][FettersStar];
			}
			return null;
		}
		return null;
	}
	/// <summary>
	/// Same lazy build; CostType first, then SkillLv.
	/// </summary>
	public HeroGiftCost getHeroGiftCostbyCostTypeAndSkillLv(int CostType, int SkillLv)
	{
		if (mHeroGiftCostDicDic.Count == 0)
		{
			if (mHeroGiftCostDic.Count == 0)
			{
				this.LoadHeroGiftCost();
			}
			this.InitHeroGiftCostDicDic();
		}
		if (mHeroGiftCostDicDic.ContainsKey(CostType) && mHeroGiftCostDicDic[CostType] != null)
		{
			if (mHeroGiftCostDicDic[CostType].ContainsKey(SkillLv))
			{
				return mHeroGiftCostDicDic[CostType][SkillLv];
			}
			return null;
		}
		return null;
	}
	/// <summary>
	/// Same lazy build; GiftSkillID first, then SkillLevel.
	/// </summary>
	public HeroGiftSkill getHeroGiftSkillbyGiftSkillIDAndSkillLevel(int GiftSkillID, int SkillLevel)
	{
		if (mHeroGiftSkillDicDic.Count == 0)
		{
			if (mHeroGiftSkillDic.Count == 0)
			{
				this.LoadHeroGiftSkill();
			}
			this.InitHeroGiftSkillDicDic();
		}
		if (mHeroGiftSkillDicDic.ContainsKey(GiftSkillID) && mHeroGiftSkillDicDic[GiftSkillID] != null)
		{
			if (mHeroGiftSkillDicDic[GiftSkillID].ContainsKey(SkillLevel))
			{
				return mHeroGiftSkillDicDic[GiftSkillID][SkillLevel];
			}
			return null;
		}
		return null;
	}
	/// <summary>
	/// Same lazy build; SoulType first, then SoulLv.
	/// </summary>
	public HeroSoulSec getHeroSoulSecbySoulTypeAndSoulLv(int SoulType, int SoulLv)
	{
		if (mHeroSoulSecDicDic.Count == 0)
		{
			if (mHeroSoulSecDic.Count == 0)
			{
				this.LoadHeroSoulSec();
			}
			this.InitHeroSoulSecDicDic();
		}
		if (mHeroSoulSecDicDic.ContainsKey(SoulType) && mHeroSoulSecDicDic[SoulType] != null)
		{
			if (mHeroSoulSecDicDic[SoulType].ContainsKey(SoulLv))
			{
				return mHeroSoulSecDicDic[SoulType][SoulLv];
			}
			return null;
		}
		return null;
	}
	/// <summary>
	/// Same lazy build; HeroID first, then Star, returning null for a star the hero has no row for.
	/// </summary>
	public HeroStar getHeroStarbyHeroIDAndStar(int HeroID, int Star)
	{
		if (mHeroStarDicDic.Count == 0)
		{
			if (mHeroStarDic.Count == 0)
			{
				this.LoadHeroStar();
			}
			this.InitHeroStarDicDic();
		}
		if (mHeroStarDicDic.ContainsKey(HeroID) && mHeroStarDicDic[HeroID] != null)
		{
			if (mHeroStarDicDic[HeroID].ContainsKey(Star))
			{
				return mHeroStarDicDic[HeroID][Star];
			}
			return null;
		}
		return null;
	}
	/// <summary>
	/// Same lazy build; Star first, then Quality, matching the outer and inner keys in
	/// InitHeroStarRecycleDicDic.
	/// </summary>
	public HeroStarRecycle getHeroStarRecyclebyStarAndQuality(int Star, int Quality)
	{
		if (mHeroStarRecycleDicDic.Count == 0)
		{
			if (mHeroStarRecycleDic.Count == 0)
			{
				this.LoadHeroStarRecycle();
			}
			this.InitHeroStarRecycleDicDic();
		}
		if (mHeroStarRecycleDicDic.ContainsKey(Star) && mHeroStarRecycleDicDic[Star] != null)
		{
			if (mHeroStarRecycleDicDic[Star].ContainsKey(Quality))
			{
				return mHeroStarRecycleDicDic[Star][Quality];
			}
			return null;
		}
		return null;
	}
	/// <summary>
	/// Same lazy build; BuildTypeId first, then BuildLevel.
	/// </summary>
	public HomeBuildingLevel getHomeBuildingLevelbyBuildTypeIdAndBuildLevel(int BuildTypeId, int BuildLevel)
	{
		if (mHomeBuildingLevelDicDic.Count == 0)
		{
			if (mHomeBuildingLevelDic.Count == 0)
			{
				this.LoadHomeBuildingLevel();
			}
			this.InitHomeBuildingLevelDicDic();
		}
		if (mHomeBuildingLevelDicDic.ContainsKey(BuildTypeId) && mHomeBuildingLevelDicDic[BuildTypeId] != null)
		{
			if (mHomeBuildingLevelDicDic[BuildTypeId].ContainsKey(BuildLevel))
			{
				return mHomeBuildingLevelDicDic[BuildTypeId][BuildLevel];
			}
			return null;
		}
		return null;
	}
	/// <summary>
	/// Same lazy build; GuideID first, then Index.
	/// </summary>
	public Introduce getIntroducebyGuideIDAndIndex(int GuideID, int Index)
	{
		if (mIntroduceDicDic.Count == 0)
		{
			if (mIntroduceDic.Count == 0)
			{
				this.LoadIntroduce();
			}
			this.InitIntroduceDicDic();
		}
		if (mIntroduceDicDic.ContainsKey(GuideID) && mIntroduceDicDic[GuideID] != null)
		{
			if (mIntroduceDicDic[GuideID].ContainsKey(Index))
			{
				return mIntroduceDicDic[GuideID][Index];
			}
			return null;
		}
		return null;
	}
	/// <summary>
	/// Same lazy build; MineType first, then Level.
	/// </summary>
	public MineProduction getMineProductionbyMineTypeAndLevel(int MineType, int Level)
	{
		if (mMineProductionDicDic.Count == 0)
		{
			if (mMineProductionDic.Count == 0)
			{
				this.LoadMineProduction();
			}
			this.InitMineProductionDicDic();
		}
		if (mMineProductionDicDic.ContainsKey(MineType) && mMineProductionDicDic[MineType] != null)
		{
			if (mMineProductionDicDic[MineType].ContainsKey(Level))
			{
				return mMineProductionDicDic[MineType][Level];
			}
			return null;
		}
		return null;
	}
	/// <summary>
	/// Same lazy build; OfficeID first, then Level.
	/// </summary>
	public Office getOfficebyOfficeIDAndLevel(int OfficeID, int Level)
	{
		if (mOfficeDicDic.Count == 0)
		{
			if (mOfficeDic.Count == 0)
			{
				this.LoadOffice();
			}
			this.InitOfficeDicDic();
		}
		if (mOfficeDicDic.ContainsKey(OfficeID) && mOfficeDicDic[OfficeID] != null)
		{
			if (mOfficeDicDic[OfficeID].ContainsKey(Level))
			{
				return mOfficeDicDic[OfficeID][Level];
			}
			return null;
		}
		return null;
	}
	/// <summary>
	/// Same lazy build; Type1 first, then Type2.
	/// </summary>
	public OfficeType getOfficeTypebyType1AndType2(int Type1, int Type2)
	{
		if (mOfficeTypeDicDic.Count == 0)
		{
			if (mOfficeTypeDic.Count == 0)
			{
				this.LoadOfficeType();
			}
			this.InitOfficeTypeDicDic();
		}
		if (mOfficeTypeDicDic.ContainsKey(Type1) && mOfficeTypeDicDic[Type1] != null)
		{
			if (mOfficeTypeDicDic[Type1].ContainsKey(Type2))
			{
				return mOfficeTypeDicDic[Type1][Type2];
			}
			return null;
		}
		return null;
	}
	/// <summary>
	/// Same lazy build; Type first, then Level.
	/// </summary>
	public RelicsStrength getRelicsStrengthbyTypeAndLevel(int Type, int Level)
	{
		if (mRelicsStrengthDicDic.Count == 0)
		{
			if (mRelicsStrengthDic.Count == 0)
			{
				this.LoadRelicsStrength();
			}
			this.InitRelicsStrengthDicDic();
		}
		if (mRelicsStrengthDicDic.ContainsKey(Type) && mRelicsStrengthDicDic[Type] != null)
		{
			if (mRelicsStrengthDicDic[Type].ContainsKey(Level))
			{
				return mRelicsStrengthDicDic[Type][Level];
			}
			return null;
		}
		return null;
	}
	/// <summary>
	/// Same lazy build; RelicsId first, then RelicsLevel.
	/// </summary>
	public RelicsUpgrade getRelicsUpgradebyRelicsIdAndRelicsLevel(int RelicsId, int RelicsLevel)
	{
		if (mRelicsUpgradeDicDic.Count == 0)
		{
			if (mRelicsUpgradeDic.Count == 0)
			{
				this.LoadRelicsUpgrade();
			}
			this.InitRelicsUpgradeDicDic();
		}
		if (mRelicsUpgradeDicDic.ContainsKey(RelicsId) && mRelicsUpgradeDicDic[RelicsId] != null)
		{
			if (mRelicsUpgradeDicDic[RelicsId].ContainsKey(RelicsLevel))
			{
				return mRelicsUpgradeDicDic[RelicsId][RelicsLevel];
			}
			return null;
		}
		return null;
	}
	/// <summary>
	/// Same lazy build; Day first, then Index. For example, (2, 1) returns the row whose Day is 2
	/// and Index is 1, or null if there is none.
	/// </summary>
	public SevenDayShop getSevenDayShopbyDayAndIndex(int Day, int Index)
	{
		if (mSevenDayShopDicDic.Count == 0)
		{
			if (mSevenDayShopDic.Count == 0)
			{
				this.LoadSevenDayShop();
			}
			this.InitSevenDayShopDicDic();
		}
		if (mSevenDayShopDicDic.ContainsKey(Day) && mSevenDayShopDicDic[Day] != null)
		{
			if (mSevenDayShopDicDic[Day].ContainsKey(Index))
			{
				return mSevenDayShopDicDic[Day][Index];
			}
			return null;
		}
		return null;
	}
	#endregion
}
}
