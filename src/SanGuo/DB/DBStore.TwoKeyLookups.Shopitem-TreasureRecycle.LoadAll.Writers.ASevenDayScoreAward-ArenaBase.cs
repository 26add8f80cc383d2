/*
 * Answers two-key lookups over several config tables, and loads or writes all tables in bulk. Each
 * get method prepares its nested map on first use: it loads the flat table only if that is empty,
 * builds the nested map, then checks the outer key and then the inner key, returning null on any
 * miss. LoadAll runs every table load first and only then every nested-map build, so afterwards
 * the get methods skip their own preparation while the maps are non-empty. SelfSerializeAll runs
 * one writer per table; each writer serializes one list from instance.dbStoreList into a memory
 * stream and writes its bytes to a .pro file under the directory CheckDBTempDir returns.
 */
using System.IO;
using SanGuo.DB;
using ProtoBuf;

namespace SanGuo.DB
{
	public partial class DBStore
	{
		/// <summary>
		/// Returns the Shopitem stored under ShopID and then ShopItemID, or null when either key is
		/// missing. For example, if ShopID 3 maps to an inner map holding ShopItemIDs 7 and 8, (3,
		/// 7) returns entry 7, (3, 9) returns null, and (4, 7) returns null when 4 is not an outer
		/// key.
		/// </summary>
		public Shopitem getShopitembyShopIDAndShopItemID(int ShopID, int ShopItemID)
		{
			// An empty nested map is the signal to build it; if the build leaves it empty, the
			// next call comes back here and repeats the load check and the build.
			if (mShopitemDicDic.Count == 0)
			{
				// LoadShopitem runs only when mShopitemDic holds nothing, and it comes before
				// InitShopitemDicDic so any rows it brings in are present when the nested map is
				// built.
				if (mShopitemDic.Count == 0)
				{
					LoadShopitem();
				}
				InitShopitemDicDic();
			}

			// The null test on the inner map lets an outer key that maps to null fall through to
			// the null return instead of throwing on the second ContainsKey.
			if (mShopitemDicDic.ContainsKey(ShopID) && mShopitemDicDic[ShopID] != null)
			{
				// The inner key is tested before indexing, so a missing ShopItemID yields null
				// instead of reaching the indexer.
				if (mShopitemDicDic[ShopID].ContainsKey(ShopItemID))
				{
					return mShopitemDicDic[ShopID][ShopItemID];
				}
				else
				{
					return null;
				}
			}
			else
			{
				return null;
			}
		}
		/// <summary>
		/// Same lazy build and two-step check as the shop lookup, keyed first by CostType and then
		/// by SkillLv; a CostType with no row for the requested SkillLv returns null, so callers
		/// must handle a missing level.
		/// </summary>
		public SoulCost getSoulCostbyCostTypeAndSkillLv(int CostType, int SkillLv)
		{
			// The build runs while mSoulCostDicDic is empty; LoadSoulCost is added only when
			// mSoulCostDic is empty too, so a table already filled by LoadAll or an earlier call
			// is not loaded again here.
			if (mSoulCostDicDic.Count == 0)
			{
				if (mSoulCostDic.Count == 0)
				{
					LoadSoulCost();
				}
				InitSoulCostDicDic();
			}

			// A missing CostType and a CostType mapped to a null inner map both end in the same
			// null return.
			if (mSoulCostDicDic.ContainsKey(CostType) && mSoulCostDicDic[CostType] != null)
			{
				if (mSoulCostDicDic[CostType].ContainsKey(SkillLv))
				{
					return mSoulCostDicDic[CostType][SkillLv];
				}
				else
				{
					return null;
				}
			}
			else
			{
				return null;
			}
		}
		/// <summary>
		/// Looks up a SoulSkill by SkillID, then SkillLv. Example: with SkillID 101 holding levels
		/// 1 to 5, (101, 5) returns the level-5 entry and (101, 6) returns null.
		/// </summary>
		public SoulSkill getSoulSkillbySkillIDAndSkillLv(int SkillID, int SkillLv)
		{
			// Preparation runs on the first call and on any later call that still finds
			// mSoulSkillDicDic empty.
			if (mSoulSkillDicDic.Count == 0)
			{
				if (mSoulSkillDic.Count == 0)
				{
					LoadSoulSkill();
				}
				InitSoulSkillDicDic();
			}

			// Both conditions are needed before the inner map is touched: the key test and the
			// null test.
			if (mSoulSkillDicDic.ContainsKey(SkillID) && mSoulSkillDicDic[SkillID] != null)
			{
				if (mSoulSkillDicDic[SkillID].ContainsKey(SkillLv))
				{
					return mSoulSkillDicDic[SkillID][SkillLv];
				}
				else
				{
					return null;
				}
			}
			else
			{
				return null;
			}
		}
		/// <summary>
		/// Looks up a Talent by TalentType, then TalentLv, preparing mTalentDicDic on demand
		/// exactly as the lookups above do.
		/// </summary>
		public Talent getTalentbyTalentTypeAndTalentLv(int TalentType, int TalentLv)
		{
			if (mTalentDicDic.Count == 0)
			{
				// LoadTalent is skipped when mTalentDic already has entries, even if only the
				// nested map is missing.
				if (mTalentDic.Count == 0)
				{
					LoadTalent();
				}
				InitTalentDicDic();
			}

			if (mTalentDicDic.ContainsKey(TalentType) && mTalentDicDic[TalentType] != null)
			{
				// A TalentLv absent from an existing TalentType returns null rather than the
				// nearest level.
				if (mTalentDicDic[TalentType].ContainsKey(TalentLv))
				{
					return mTalentDicDic[TalentType][TalentLv];
				}
				else
				{
					return null;
				}
			}
			else
			{
				return null;
			}
		}
		/// <summary>
		/// Looks up a TeamChallengeReward by LevelId as the outer key and PlayerNum as the inner
		/// key; swapping the two arguments looks in the wrong map level and usually returns null.
		/// </summary>
		public TeamChallengeReward getTeamChallengeRewardbyLevelIdAndPlayerNum(int LevelId, int PlayerNum)
		{
			if (mTeamChallengeRewardDicDic.Count == 0)
			{
				// The flat table is loaded here only if empty; InitTeamChallengeRewardDicDic is
				// then called unconditionally inside this branch.
				if (mTeamChallengeRewardDic.Count == 0)
				{
					LoadTeamChallengeReward();
				}
				InitTeamChallengeRewardDicDic();
			}

			if (mTeamChallengeRewardDicDic.ContainsKey(LevelId) && mTeamChallengeRewardDicDic[LevelId] != null)
			{
				// A LevelId with no entry for the requested PlayerNum returns null.
				if (mTeamChallengeRewardDicDic[LevelId].ContainsKey(PlayerNum))
				{
					return mTeamChallengeRewardDicDic[LevelId][PlayerNum];
				}
				else
				{
					return null;
				}
			}
			else
			{
				return null;
			}
		}
		/// <summary>
		/// Looks up a TreasureLevel by TemplateId, then Level, with the same lazy preparation and
		/// null results on any miss.
		/// </summary>
		public TreasureLevel getTreasureLevelbyTemplateIdAndLevel(int TemplateId, int Level)
		{
			if (mTreasureLevelDicDic.Count == 0)
			{
				// LoadTreasureLevel is only reached when both the nested and the flat maps are
				// empty.
				if (mTreasureLevelDic.Count == 0)
				{
					LoadTreasureLevel();
				}
				InitTreasureLevelDicDic();
			}

			if (mTreasureLevelDicDic.ContainsKey(TemplateId) && mTreasureLevelDicDic[TemplateId] != null)
			{
				// Level is checked in the inner map of this TemplateId only; the same Level under
				// another TemplateId is not consulted.
				if (mTreasureLevelDicDic[TemplateId].ContainsKey(Level))
				{
					return mTreasureLevelDicDic[TemplateId][Level];
				}
				else
				{
					return null;
				}
			}
			else
			{
				return null;
			}
		}
		/// <summary>
		/// Looks up a TreasureRecycle by Color, then Level. Its Level key indexes
		/// mTreasureRecycleDicDic, separate from the map used by the TreasureLevel lookup.
		/// </summary>
		public TreasureRecycle getTreasureRecyclebyColorAndLevel(int Color, int Level)
		{
			if (mTreasureRecycleDicDic.Count == 0)
			{
				// The flat-table check keeps an already loaded TreasureRecycle table from being
				// loaded a second time.
				if (mTreasureRecycleDic.Count == 0)
				{
					LoadTreasureRecycle();
				}
				InitTreasureRecycleDicDic();
			}

			if (mTreasureRecycleDicDic.ContainsKey(Color) && mTreasureRecycleDicDic[Color] != null)
			{
				// A Color present with no matching Level returns null.
				if (mTreasureRecycleDicDic[Color].ContainsKey(Level))
				{
					return mTreasureRecycleDicDic[Color][Level];
				}
				else
				{
					return null;
				}
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Loads every table, then builds the nested lookup maps. The builds come after the last
		/// load so each one runs with every table already loaded; after this, the get methods find
		/// their nested maps non-empty and skip their own preparation.
		/// </summary>
		public void LoadAll() {
			// Loads run one after another with no error handling, so an exception from any load
			// stops LoadAll, leaving later tables unloaded and none of the nested maps built by
			// this call.
			LoadASevenDayScoreAward(); 
			LoadASevenDayTask(); 
			LoadASevenDayTaskFinishAward(); 
			LoadActiveReward(); 
			LoadActivity(); 
			LoadActivityBase(); 
			LoadActivityFight(); 
			LoadActivityOpen(); 
			LoadAllRank(); 
			LoadArena(); 
			LoadArenaBase(); 
			LoadArenaReward(); 
			LoadArenaTopReward(); 
			LoadArms(); 
			LoadArmsProp(); 
			LoadArmsRes(); 
			LoadArmsSkill(); 
			LoadArtifact(); 
			LoadArtifactSlot(); 
			LoadArtifactStar(); 
			LoadArtifactStrengthen(); 
			LoadArtifactUpgrade(); 
			LoadArtifactWash(); 
			LoadAwake(); 
			LoadBackGift(); 
			LoadBackLogin(); 
			LoadBackPay(); 
			LoadBarbarian(); 
			LoadBarbarianBase(); 
			LoadBarbarianEvent(); 
			LoadBarbarianMonster(); 
			LoadBarbarianRank(); 
			LoadBarbarianTimesAward(); 
			LoadBossDrop(); 
			LoadBoxN(); 
			LoadBuffList(); 
			LoadCampActOpen(); 
			LoadCampBase(); 
			LoadCampBattlePersonalTask(); 
			LoadCampBattleSlot(); 
			LoadCampBattleSpot(); 
			LoadCampBattleSpotLine(); 
			LoadCampBattleTask(); 
			LoadCampBattleTaskOpen(); 
			LoadCampGrain(); 
			LoadCampMine(); 
			LoadCampMineProduction(); 
			LoadCampMineUnlock(); 
			LoadCampMineUpgrade(); 
			LoadCampOfficeRank(); 
			LoadCampOfficeRight(); 
			LoadCampReward(); 
			LoadCampRoleReward(); 
			LoadCampThrough(); 
			LoadCampThroughItem(); 
			LoadCampTurntable(); 
			LoadChannelBase(); 
			LoadChapter(); 
			LoadChatBase(); 
			LoadChatNotice(); 
			LoadCoin(); 
			LoadCoinLevel(); 
			LoadCoinPurchase(); 
			LoadCommitLike(); 
			LoadDailySumPayReward(); 
			LoadDailyTask(); 
			LoadDepreFactor(); 
			LoadDrawing(); 
			LoadDropbox(); 
			LoadEmail(); 
			LoadEquip(); 
			LoadEquipBase(); 
			LoadEquipCoinCost(); 
			LoadEquipMaterialGroup(); 
			LoadEquipRecycle(); 
			LoadErrorcode(); 
			LoadEventRecruit(); 
			LoadExchange(); 
			LoadExchangeBase(); 
			LoadFemaleFirstName(); 
			LoadFightBorn(); 
			LoadFightGuide(); 
			LoadFightSet(); 
			LoadForge(); 
			LoadForm(); 
			LoadFormRestrict(); 
			LoadFragConvert(); 
			LoadFunction(); 
			LoadFunctionOpen(); 
			LoadFund(); 
			LoadGem(); 
			LoadGemCellType(); 
			LoadGrowing(); 
			LoadGuideStep(); 
			LoadGuideSubStep(); 
			LoadGuildBase(); 
			LoadGuildBattleChat(); 
			LoadGuildBattleCity(); 
			LoadGuildBattlePersonRank(); 
			LoadGuildBattleRank(); 
			LoadGuildBattleSeverPersonRank(); 
			LoadGuildChapter(); 
			LoadGuildChapterFight(); 
			LoadGuildDungeon(); 
			LoadGuildDungeonAward(); 
			LoadGuildDungeonBoss(); 
			LoadGuildDungeonSpot(); 
			LoadGuildFlag(); 
			LoadGuildFlagLv(); 
			LoadGuildLog(); 
			LoadGuildLv(); 
			LoadGuildMember(); 
			LoadGuildQualifiction(); 
			LoadHero(); 
			LoadHeroBase(); 
			LoadHeroEvolution(); 
			LoadHeroEvolutionColor(); 
			LoadHeroExp(); 
			LoadHeroFetters(); 
			LoadHeroGift(); 
			LoadHeroGiftCost(); 
			LoadHeroGiftProp(); 
			LoadHeroGiftSkill(); 
			LoadHeroLabel(); 
			LoadHeroRecycle(); 
			LoadHeroSkin(); 
			LoadHeroSoul(); 
			LoadHeroSoulSec(); 
			LoadHeroStar(); 
			LoadHeroStarRecycle(); 
			LoadHomeArmyCost(); 
			LoadHomeBase(); 
			LoadHomeBuildingLevel(); 
			LoadHomeBuildingSlot(); 
			LoadHomeBuildingType(); 
			LoadHomeChallenge(); 
			LoadHomeFightEffect(); 
			LoadHomeWorkingSlot(); 
			LoadIntroduce(); 
			LoadItem(); 
			LoadKickOutReason(); 
			LoadLanguage(); 
			LoadLanguageCN(); 
			LoadLanguageEN(); 
			LoadLanguageKR(); 
			LoadLanguageTA(); 
			LoadLanguageTW(); 
			LoadLanguageVT(); 
			LoadLastName(); 
			LoadLegendRecruitRank(); 
			LoadLegendRecruitTimes(); 
			LoadLevelUpReward(); 
			LoadLoadingHero(); 
			LoadLoadingTips(); 
			LoadLoginActReward(); 
			LoadLoginLottery(); 
			LoadLoginLotteryBase(); 
			LoadLottery(); 
			LoadLotteryBase(); 
			LoadLuckyTurntable(); 
			LoadLuckyTurntableBase(); 
			LoadMaleFirstName(); 
			LoadMineBase(); 
			LoadMineProduction(); 
			LoadMineSpeed(); 
			LoadMineUnlock(); 
			LoadModelSound(); 
			LoadMonsterBase(); 
			LoadMonsterProperty(); 
			LoadMonsterStrength(); 
			LoadMounts(); 
			LoadMountsEquip(); 
			LoadMountsEquipment(); 
			LoadMountsStar(); 
			LoadMountsTrain(); 
			LoadMysticshop(); 
			LoadMysticshopRefreshCost(); 
			LoadNPC(); 
			LoadOffice(); 
			LoadOfficeBase(); 
			LoadOfficePrestigeLevel(); 
			LoadOfficeType(); 
			LoadParameters(); 
			LoadPay(); 
			LoadPeakArena(); 
			LoadPeakArenaAddTimesCost(); 
			LoadPeakArenaBase(); 
			LoadPeakArenaFormat(); 
			LoadPeakArenaMatch(); 
			LoadPeakArenaReward(); 
			LoadPlot(); 
			LoadPlotRole(); 
			LoadPowerSet(); 
			LoadPrologueSubtitle(); 
			LoadPromotionsBase(); 
			LoadPropTransformation(); 
			LoadPushMessages(); 
			LoadQuenchProp(); 
			LoadQuestionRank(); 
			LoadRanking(); 
			LoadRecruitBase(); 
			LoadRecruitShowList(); 
			LoadRelicsStrength(); 
			LoadRelicsTask(); 
			LoadRelicsUpgrade(); 
			LoadRising(); 
			LoadRoleAvatar(); 
			LoadRoleBase(); 
			LoadRoleExp(); 
			LoadRoleModel(); 
			LoadRoleNameBase(); 
			LoadRules(); 
			LoadRulesAward(); 
			LoadScene(); 
			LoadSevenDayShop(); 
			LoadSevenDayTask(); 
			LoadShareBase(); 
			LoadShieldWord(); 
			LoadShopReset(); 
			LoadShopitem(); 
			LoadShopturn(); 
			LoadSignPay(); 
			LoadSignReward(); 
			LoadSkill(); 
			LoadSkillBase(); 
			LoadSkillElement(); 
			LoadSkillGift(); 
			LoadSkillPoint(); 
			LoadSkillSound(); 
			LoadSkillTree(); 
			LoadSkin(); 
			LoadSnowmanBase(); 
			LoadSnowmanQuestion(); 
			LoadSoulCost(); 
			LoadSoulSkill(); 
			LoadSound(); 
			LoadSoundGroup(); 
			LoadSpeBase(); 
			LoadSpeRefCost(); 
			LoadSpiritPurchase(); 
			LoadStaminaPurchase(); 
			LoadStaminaReward(); 
			LoadStarCondition(); 
			LoadSysSwitch(); 
			LoadTalent(); 
			LoadTalentBase(); 
			LoadTalentDrawChooseItem(); 
			LoadTalentDrawFirst(); 
			LoadTalentSkill(); 
			LoadTask(); 
			LoadTaskType(); 
			LoadTeamChallengeLevel(); 
			LoadTeamChallengeLevelSearch(); 
			LoadTeamChallengeMonster(); 
			LoadTeamChallengePrecious(); 
			LoadTeamChallengeReward(); 
			LoadToolResult(); 
			LoadTopCupReward(); 
			LoadTower(); 
			LoadTowerAward(); 
			LoadTowerNormalAward(); 
			LoadTravel(); 
			LoadTravelAward(); 
			LoadTravelBase(); 
			LoadTravelGroupQueue(); 
			LoadTravelGroupShow(); 
			LoadTravelMonster(); 
			LoadTravelStageAward(); 
			LoadTreasure(); 
			LoadTreasureBase(); 
			LoadTreasureLevel(); 
			LoadTreasureProperty(); 
			LoadTreasureRecycle(); 
			LoadTreasureUpgradeReward(); 
			LoadTrialBase(); 
			LoadTrialRebornCost(); 
			LoadTrialmove(); 
			LoadUpgrade(); 
			LoadVip(); 
			LoadVipBase(); 
			LoadVipCount(); 
			LoadVipGift(); 
			LoadVipMounts(); 
			LoadVipShow(); 
			LoadWeather(); 
			LoadWorldBoss(); 
			LoadWorldBossBase(); 
			LoadWorldBossCity(); 
			LoadWorldBossLevel(); 
			LoadWorldBossLevelRewardShow(); 
			LoadWorldBossRankReward(); 
			// Loadrelics keeps its lowercase name and runs last among the loads.
			Loadrelics(); 
			// 28 nested maps are built here; seven of them back the get methods above, which would
			// otherwise build them lazily on their first call.
			InitArmsDicDic();
			InitArmsPropDicDic();
			InitArtifactStarDicDic();
			InitArtifactStrengthenDicDic();
			InitAwakeDicDic();
			InitCampThroughItemDicDic();
			InitHeroExpDicDic();
			InitHeroFettersDicDic();
			InitHeroGiftCostDicDic();
			InitHeroGiftSkillDicDic();
			InitHeroSoulSecDicDic();
			InitHeroStarDicDic();
			InitHeroStarRecycleDicDic();
			InitHomeBuildingLevelDicDic();
			InitIntroduceDicDic();
			InitMineProductionDicDic();
			InitOfficeDicDic();
			InitOfficeTypeDicDic();
			InitRelicsStrengthDicDic();
			InitRelicsUpgradeDicDic();
			InitSevenDayShopDicDic();
			InitShopitemDicDic();
			InitSoulCostDicDic();
			InitSoulSkillDicDic();
			InitTalentDicDic();
			InitTeamChallengeRewardDicDic();
			InitTreasureLevelDicDic();
			InitTreasureRecycleDicDic();
		}

		/// <summary>
		/// Writes each table to its own .pro file, in the same order as LoadAll. Only lists from
		/// instance.dbStoreList reach disk; nothing here writes the nested lookup maps. There is no
		/// catch, so an exception from one writer stops the run: earlier files stay written and
		/// later ones keep whatever contents they had.
		/// </summary>
		public void SelfSerializeAll() {
			SelfSerializeASevenDayScoreAward(); 
			SelfSerializeASevenDayTask(); 
			SelfSerializeASevenDayTaskFinishAward(); 
			SelfSerializeActiveReward(); 
			SelfSerializeActivity(); 
			SelfSerializeActivityBase(); 
			SelfSerializeActivityFight(); 
			SelfSerializeActivityOpen(); 
			SelfSerializeAllRank(); 
			SelfSerializeArena(); 
			SelfSerializeArenaBase(); 
			SelfSerializeArenaReward(); 
			SelfSerializeArenaTopReward(); 
			SelfSerializeArms(); 
			SelfSerializeArmsProp(); 
			SelfSerializeArmsRes(); 
			SelfSerializeArmsSkill(); 
			SelfSerializeArtifact(); 
			SelfSerializeArtifactSlot(); 
			SelfSerializeArtifactStar(); 
			SelfSerializeArtifactStrengthen(); 
			SelfSerializeArtifactUpgrade(); 
			SelfSerializeArtifactWash(); 
			SelfSerializeAwake(); 
			SelfSerializeBackGift(); 
			SelfSerializeBackLogin(); 
			SelfSerializeBackPay(); 
			SelfSerializeBarbarian(); 
			SelfSerializeBarbarianBase(); 
			SelfSerializeBarbarianEvent(); 
			SelfSerializeBarbarianMonster(); 
			SelfSerializeBarbarianRank(); 
			SelfSerializeBarbarianTimesAward(); 
			SelfSerializeBossDrop(); 
			SelfSerializeBoxN(); 
			SelfSerializeBuffList(); 
			SelfSerializeCampActOpen(); 
			SelfSerializeCampBase(); 
			SelfSerializeCampBattlePersonalTask(); 
			SelfSerializeCampBattleSlot(); 
			SelfSerializeCampBattleSpot(); 
			SelfSerializeCampBattleSpotLine(); 
			SelfSerializeCampBattleTask(); 
			SelfSerializeCampBattleTaskOpen(); 
			SelfSerializeCampGrain(); 
			SelfSerializeCampMine(); 
			SelfSerializeCampMineProduction(); 
			SelfSerializeCampMineUnlock(); 
			SelfSerializeCampMineUpgrade(); 
			SelfSerializeCampOfficeRank(); 
			SelfSerializeCampOfficeRight(); 
			SelfSerializeCampReward(); 
			SelfSerializeCampRoleReward(); 
			SelfSerializeCampThrough(); 
			SelfSerializeCampThroughItem(); 
			SelfSerializeCampTurntable(); 
			SelfSerializeChannelBase(); 
			SelfSerializeChapter(); 
			SelfSerializeChatBase(); 
			SelfSerializeChatNotice(); 
			SelfSerializeCoin(); 
			SelfSerializeCoinLevel(); 
			SelfSerializeCoinPurchase(); 
			SelfSerializeCommitLike(); 
			SelfSerializeDailySumPayReward(); 
			SelfSerializeDailyTask(); 
			SelfSerializeDepreFactor(); 
			SelfSerializeDrawing(); 
			SelfSerializeDropbox(); 
			SelfSerializeEmail(); 
			SelfSerializeEquip(); 
			SelfSerializeEquipBase(); 
			SelfSerializeEquipCoinCost(); 
			SelfSerializeEquipMaterialGroup(); 
			SelfSerializeEquipRecycle(); 
			SelfSerializeErrorcode(); 
			SelfSerializeEventRecruit(); 
			SelfSerializeExchange(); 
			SelfSerializeExchangeBase(); 
			SelfSerializeFemaleFirstName(); 
			SelfSerializeFightBorn(); 
			SelfSerializeFightGuide(); 
			SelfSerializeFightSet(); 
			SelfSerializeForge(); 
			SelfSerializeForm(); 
			SelfSerializeFormRestrict(); 
			SelfSerializeFragConvert(); 
			SelfSerializeFunction(); 
			SelfSerializeFunctionOpen(); 
			SelfSerializeFund(); 
			SelfSerializeGem(); 
			SelfSerializeGemCellType(); 
			SelfSerializeGrowing(); 
			SelfSerializeGuideStep(); 
			SelfSerializeGuideSubStep(); 
			SelfSerializeGuildBase(); 
			SelfSerializeGuildBattleChat(); 
			SelfSerializeGuildBattleCity(); 
			SelfSerializeGuildBattlePersonRank(); 
			SelfSerializeGuildBattleRank(); 
			SelfSerializeGuildBattleSeverPersonRank(); 
			SelfSerializeGuildChapter(); 
			SelfSerializeGuildChapterFight(); 
			SelfSerializeGuildDungeon(); 
			SelfSerializeGuildDungeonAward(); 
			SelfSerializeGuildDungeonBoss(); 
			SelfSerializeGuildDungeonSpot(); 
			SelfSerializeGuildFlag(); 
			SelfSerializeGuildFlagLv(); 
			SelfSerializeGuildLog(); 
			SelfSerializeGuildLv(); 
			SelfSerializeGuildMember(); 
			SelfSerializeGuildQualifiction(); 
			SelfSerializeHero(); 
			SelfSerializeHeroBase(); 
			SelfSerializeHeroEvolution(); 
			SelfSerializeHeroEvolutionColor(); 
			SelfSerializeHeroExp(); 
			SelfSerializeHeroFetters(); 
			SelfSerializeHeroGift(); 
			SelfSerializeHeroGiftCost(); 
			SelfSerializeHeroGiftProp(); 
			SelfSerializeHeroGiftSkill(); 
			SelfSerializeHeroLabel(); 
			SelfSerializeHeroRecycle(); 
			SelfSerializeHeroSkin(); 
			SelfSerializeHeroSoul(); 
			SelfSerializeHeroSoulSec(); 
			SelfSerializeHeroStar(); 
			SelfSerializeHeroStarRecycle(); 
			SelfSerializeHomeArmyCost(); 
			SelfSerializeHomeBase(); 
			SelfSerializeHomeBuildingLevel(); 
			SelfSerializeHomeBuildingSlot(); 
			SelfSerializeHomeBuildingType(); 
			SelfSerializeHomeChallenge(); 
			SelfSerializeHomeFightEffect(); 
			SelfSerializeHomeWorkingSlot(); 
			SelfSerializeIntroduce(); 
			SelfSerializeItem(); 
			SelfSerializeKickOutReason(); 
			SelfSerializeLanguage(); 
			SelfSerializeLanguageCN(); 
			SelfSerializeLanguageEN(); 
			SelfSerializeLanguageKR(); 
			SelfSerializeLanguageTA(); 
			SelfSerializeLanguageTW(); 
			SelfSerializeLanguageVT(); 
			SelfSerializeLastName(); 
			SelfSerializeLegendRecruitRank(); 
			SelfSerializeLegendRecruitTimes(); 
			SelfSerializeLevelUpReward(); 
			SelfSerializeLoadingHero(); 
			SelfSerializeLoadingTips(); 
			SelfSerializeLoginActReward(); 
			SelfSerializeLoginLottery(); 
			SelfSerializeLoginLotteryBase(); 
			SelfSerializeLottery(); 
			SelfSerializeLotteryBase(); 
			SelfSerializeLuckyTurntable(); 
			SelfSerializeLuckyTurntableBase(); 
			SelfSerializeMaleFirstName(); 
			SelfSerializeMineBase(); 
			SelfSerializeMineProduction(); 
			SelfSerializeMineSpeed(); 
			SelfSerializeMineUnlock(); 
			SelfSerializeModelSound(); 
			SelfSerializeMonsterBase(); 
			SelfSerializeMonsterProperty(); 
			SelfSerializeMonsterStrength(); 
			SelfSerializeMounts(); 
			SelfSerializeMountsEquip(); 
			SelfSerializeMountsEquipment(); 
			SelfSerializeMountsStar(); 
			SelfSerializeMountsTrain(); 
			SelfSerializeMysticshop(); 
			SelfSerializeMysticshopRefreshCost(); 
			SelfSerializeNPC(); 
			SelfSerializeOffice(); 
			SelfSerializeOfficeBase(); 
			SelfSerializeOfficePrestigeLevel(); 
			SelfSerializeOfficeType(); 
			SelfSerializeParameters(); 
			SelfSerializePay(); 
			SelfSerializePeakArena(); 
			SelfSerializePeakArenaAddTimesCost(); 
			SelfSerializePeakArenaBase(); 
			SelfSerializePeakArenaFormat(); 
			SelfSerializePeakArenaMatch(); 
			SelfSerializePeakArenaReward(); 
			SelfSerializePlot(); 
			SelfSerializePlotRole(); 
			SelfSerializePowerSet(); 
			SelfSerializePrologueSubtitle(); 
			SelfSerializePromotionsBase(); 
			SelfSerializePropTransformation(); 
			SelfSerializePushMessages(); 
			SelfSerializeQuenchProp(); 
			SelfSerializeQuestionRank(); 
			SelfSerializeRanking(); 
			SelfSerializeRecruitBase(); 
			SelfSerializeRecruitShowList(); 
			SelfSerializeRelicsStrength(); 
			SelfSerializeRelicsTask(); 
			SelfSerializeRelicsUpgrade(); 
			SelfSerializeRising(); 
			SelfSerializeRoleAvatar(); 
			SelfSerializeRoleBase(); 
			SelfSerializeRoleExp(); 
			SelfSerializeRoleModel(); 
			SelfSerializeRoleNameBase(); 
			SelfSerializeRules(); 
			SelfSerializeRulesAward(); 
			SelfSerializeScene(); 
			SelfSerializeSevenDayShop(); 
			SelfSerializeSevenDayTask(); 
			SelfSerializeShareBase(); 
			SelfSerializeShieldWord(); 
			SelfSerializeShopReset(); 
			SelfSerializeShopitem(); 
			SelfSerializeShopturn(); 
			SelfSerializeSignPay(); 
			SelfSerializeSignReward(); 
			SelfSerializeSkill(); 
			SelfSerializeSkillBase(); 
			SelfSerializeSkillElement(); 
			SelfSerializeSkillGift(); 
			SelfSerializeSkillPoint(); 
			SelfSerializeSkillSound(); 
			SelfSerializeSkillTree(); 
			SelfSerializeSkin(); 
			SelfSerializeSnowmanBase(); 
			SelfSerializeSnowmanQuestion(); 
			SelfSerializeSoulCost(); 
			SelfSerializeSoulSkill(); 
			SelfSerializeSound(); 
			SelfSerializeSoundGroup(); 
			SelfSerializeSpeBase(); 
			SelfSerializeSpeRefCost(); 
			SelfSerializeSpiritPurchase(); 
			SelfSerializeStaminaPurchase(); 
			SelfSerializeStaminaReward(); 
			SelfSerializeStarCondition(); 
			SelfSerializeSysSwitch(); 
			SelfSerializeTalent(); 
			SelfSerializeTalentBase(); 
			SelfSerializeTalentDrawChooseItem(); 
			SelfSerializeTalentDrawFirst(); 
			SelfSerializeTalentSkill(); 
			SelfSerializeTask(); 
			SelfSerializeTaskType(); 
			SelfSerializeTeamChallengeLevel(); 
			SelfSerializeTeamChallengeLevelSearch(); 
			SelfSerializeTeamChallengeMonster(); 
			SelfSerializeTeamChallengePrecious(); 
			SelfSerializeTeamChallengeReward(); 
			SelfSerializeToolResult(); 
			SelfSerializeTopCupReward(); 
			SelfSerializeTower(); 
			SelfSerializeTowerAward(); 
			SelfSerializeTowerNormalAward(); 
			SelfSerializeTravel(); 
			SelfSerializeTravelAward(); 
			SelfSerializeTravelBase(); 
			SelfSerializeTravelGroupQueue(); 
			SelfSerializeTravelGroupShow(); 
			SelfSerializeTravelMonster(); 
			SelfSerializeTravelStageAward(); 
			SelfSerializeTreasure(); 
			SelfSerializeTreasureBase(); 
			SelfSerializeTreasureLevel(); 
			SelfSerializeTreasureProperty(); 
			SelfSerializeTreasureRecycle(); 
			SelfSerializeTreasureUpgradeReward(); 
			SelfSerializeTrialBase(); 
			SelfSerializeTrialRebornCost(); 
			SelfSerializeTrialmove(); 
			SelfSerializeUpgrade(); 
			SelfSerializeVip(); 
			SelfSerializeVipBase(); 
			SelfSerializeVipCount(); 
			SelfSerializeVipGift(); 
			SelfSerializeVipMounts(); 
			SelfSerializeVipShow(); 
			SelfSerializeWeather(); 
			SelfSerializeWorldBoss(); 
			SelfSerializeWorldBossBase(); 
			SelfSerializeWorldBossCity(); 
			SelfSerializeWorldBossLevel(); 
			SelfSerializeWorldBossLevelRewardShow(); 
			SelfSerializeWorldBossRankReward(); 
			SelfSerializerelics(); 
		}

		/// <summary>
		/// Writes listASevenDayScoreAward to ASevenDayScoreAward.pro. Serialization happens in
		/// memory first, then the whole byte array is written in one call.
		/// </summary>
		public void SelfSerializeASevenDayScoreAward(){
			// CheckDBTempDir supplies the target directory; the file name is appended after a
			// forward slash, which .NET accepts as a separator on both Windows and Unix.
			string dbDir = CheckDBTempDir();
			// FileMode.Create makes a new file or truncates an existing one, so each run replaces
			// the previous contents. Because the file is opened before serializing, a throw from
			// GetMSGStream leaves it truncated to zero bytes.
			FileStream file = File.Open(dbDir+"/ASevenDayScoreAward.pro",FileMode.Create);  
			try {
			// GetMSGStream turns the list into an in-memory stream; ToArray on the next line
			// copies the whole buffer regardless of the stream position.
			MemoryStream memStream = CommonFunc.GetMSGStream(instance.dbStoreList.listASevenDayScoreAward);
			byte[] msg = memStream.ToArray();   
			// The bytes are written with no header or length prefix, so the file length equals the
			// serialized length.
			file.Write(msg, 0, msg.Length);
			memStream.Close();
			memStream = null;
			} finally {
			file.Close();
			}
			file = null;
		}
		
		/// <summary>
		/// Same steps as the writer above, pairing ASevenDayTask.pro with listASevenDayTask; a
		/// renamed table needs both the file name and the list name changed together.
		/// </summary>
		public void SelfSerializeASevenDayTask(){
			string dbDir = CheckDBTempDir();
			FileStream file = File.Open(dbDir+"/ASevenDayTask.pro",FileMode.Create);  
			try {
			// The list is read through instance.dbStoreList at call time, so whatever it holds at
			// that moment is what gets written.
			MemoryStream memStream = CommonFunc.GetMSGStream(instance.dbStoreList.listASevenDayTask);
			byte[] msg = memStream.ToArray();   
			file.Write(msg, 0, msg.Length);
			memStream.Close();
			memStream = null;
			} finally {
			file.Close();
			}
			file = null;
		}
		
		/// <summary>
		/// Writes listASevenDayTaskFinishAward to ASevenDayTaskFinishAward.pro by the same open,
		/// serialize, write and close sequence.
		/// </summary>
		public void SelfSerializeASevenDayTaskFinishAward(){
			string dbDir = CheckDBTempDir();
			FileStream file = File.Open(dbDir+"/ASevenDayTaskFinishAward.pro",FileMode.Create);  
			try {
			MemoryStream memStream = CommonFunc.GetMSGStream(instance.dbStoreList.listASevenDayTaskFinishAward);
			// If the stream returned for the list is empty, ToArray yields a zero-length array and
			// the file ends up empty but present.
			byte[] msg = memStream.ToArray();   
			file.Write(msg, 0, msg.Length);
			memStream.Close();
			memStream = null;
			} finally {
			file.Close();
			}
			file = null;
		}
		
		/// <summary>
		/// Writes listActiveReward to ActiveReward.pro, overwriting any earlier file of that name.
		/// </summary>
		public void SelfSerializeActiveReward(){
			string dbDir = CheckDBTempDir();
			FileStream file = File.Open(dbDir+"/ActiveReward.pro",FileMode.Create);  
			try {
			MemoryStream memStream = CommonFunc.GetMSGStream(instance.dbStoreList.listActiveReward);
			byte[] msg = memStream.ToArray();   
			file.Write(msg, 0, msg.Length);
			// The memory stream is closed inside the try, after the write, so it is only closed on
			// the success path; the file is closed either way.
			memStream.Close();
			memStream = null;
			} finally {
			file.Close();
			}
			file = null;
		}
		
		/// <summary>
		/// Writes listActivity to Activity.pro, again in the CheckDBTempDir directory.
		/// </summary>
		public void SelfSerializeActivity(){
			string dbDir = CheckDBTempDir();
			FileStream file = File.Open(dbDir+"/Activity.pro",FileMode.Create);  
			try {
			MemoryStream memStream = CommonFunc.GetMSGStream(instance.dbStoreList.listActivity);
			byte[] msg = memStream.ToArray();   
			// Offset 0 and msg.Length write the entire serialized array in a single call.
			file.Write(msg, 0, msg.Length);
			memStream.Close();
			memStream = null;
			} finally {
			file.Close();
			}
			file = null;
		}
		
		/// <summary>
		/// Writes listActivityBase to ActivityBase.pro; the write happens only after the whole list
		/// has been serialized into memory.
		/// </summary>
		public void SelfSerializeActivityBase(){
			string dbDir = CheckDBTempDir();
			FileStream file = File.Open(dbDir+"/ActivityBase.pro",FileMode.Create);  
			try {
			MemoryStream memStream = CommonFunc.GetMSGStream(instance.dbStoreList.listActivityBase);
			byte[] msg = memStream.ToArray();   
			file.Write(msg, 0, msg.Length);
			memStream.Close();
			memStream = null;
			} finally {
			file.Close();
			}
			file = null;
		}
		
		/// <summary>
		/// Writes listActivityFight to ActivityFight.pro with the same replace-on-each-run
		/// behaviour from FileMode.Create.
		/// </summary>
		public void SelfSerializeActivityFight(){
			string dbDir = CheckDBTempDir();
			FileStream file = File.Open(dbDir+"/ActivityFight.pro",FileMode.Create);  
			try {
			MemoryStream memStream = CommonFunc.GetMSGStream(instance.dbStoreList.listActivityFight);
			byte[] msg = memStream.ToArray();   
			file.Write(msg, 0, msg.Length);
			memStream.Close();
			memStream = null;
			} finally {
			file.Close();
			}
			file = null;
		}
		
		/// <summary>
		/// Writes listActivityOpen to ActivityOpen.pro.
		/// </summary>
		public void SelfSerializeActivityOpen(){
			string dbDir = CheckDBTempDir();
			FileStream file = File.Open(dbDir+"/ActivityOpen.pro",FileMode.Create);  
			try {
			MemoryStream memStream = CommonFunc.GetMSGStream(instance.dbStoreList.listActivityOpen);
			byte[] msg = memStream.ToArray();   
			file.Write(msg, 0, msg.Length);
			memStream.Close();
			memStream = null;
			} finally {
			// Closing in the finally releases the file before the next writer in SelfSerializeAll
			// opens its own.
			file.Close();
			}
			file = null;
		}
		
		/// <summary>
		/// Writes listAllRank to AllRank.pro.
		/// </summary>
		public void SelfSerializeAllRank(){
			string dbDir = CheckDBTempDir();
			FileStream file = File.Open(dbDir+"/AllRank.pro",FileMode.Create);  
			try {
			MemoryStream memStream = CommonFunc.GetMSGStream(instance.dbStoreList.listAllRank);
			byte[] msg = memStream.ToArray();   
			file.Write(msg, 0, msg.Length);
			memStream.Close();
			memStream = null;
			} finally {
			file.Close();
			}
			file = null;
		}
		
		/// <summary>
		/// Writes listArena to Arena.pro; it is independent of the ArenaBase writer below, and the
		/// two can run in any order.
		/// </summary>
		public void SelfSerializeArena(){
			string dbDir = CheckDBTempDir();
			FileStream file = File.Open(dbDir+"/Arena.pro",FileMode.Create);  
			try {
			MemoryStream memStream = CommonFunc.GetMSGStream(instance.dbStoreList.listArena);
			byte[] msg = memStream.ToArray();   
			file.Write(msg, 0, msg.Length);
			memStream.Close();
			memStream = null;
			} finally {
			file.Close();
			}
			file = null;
		}
		
		/// <summary>
		/// Writes listArenaBase to ArenaBase.pro, the last of the writers defined here that
		/// SelfSerializeAll calls in sequence.
		/// </summary>
		public void SelfSerializeArenaBase(){
			string dbDir = CheckDBTempDir();
			FileStream file = File.Open(dbDir+"/ArenaBase.pro",FileMode.Create);  
			try {
			MemoryStream memStream = CommonFunc.GetMSGStream(instance.dbStoreList.listArenaBase);
			byte[] msg = memStream.ToArray();   
			file.Write(msg, 0, msg.Length);
			memStream.Close();
			memStream = null;
			} finally {
			// As in every writer here, the file is closed in the finally so that a failed
			// serialization or write still releases ArenaBase.pro.
			file.Close();
			}
			file = null;
		}
	}
}
