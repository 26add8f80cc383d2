/*
 * Keeps every configuration table as a public dictionary field that is created when a DBStore is
 * constructed, so a lookup made before any rows are added finds an empty table instead of a null
 * reference. Most tables map an int id to one row, a few map a string key, and twenty-eight row
 * types are also held in two-level dictionaries, indexed first by an outer int and then by an
 * inner int. Next to the tables are a relative storage path, a DBStoreList instance, a load flag
 * and a string-keyed map of XMLProtoInfo entries. All fields are mutable and shared with any code
 * that holds the instance. Nothing in this declaration fills, clears or cross-checks them, so
 * keeping related tables in step is up to the code that writes them.
 */
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;

namespace SanGuo.DB
{
    public partial class DBStore
    {
        #region . Dictionary Property
        /// <summary>
        /// Every int-keyed table below follows the Dictionary&lt;int, T&gt; rules. TryGetValue
        /// returns false for an absent id, the indexer getter throws KeyNotFoundException, Add
        /// throws ArgumentException when the id is already present, and the indexer setter replaces
        /// a row without warning. For example, Add(7, a) followed by Add(7, b) throws, while
        /// this[7] = b leaves the single row b under 7.
        /// </summary>
        public Dictionary<int, ASevenDayScoreAward> mASevenDayScoreAwardDic = new Dictionary<int, ASevenDayScoreAward>();
        /// <summary>
        /// ASevenDayTask rows sit in their own table with their own row type, separate from
        /// mSevenDayTaskDic and mASevenDayTaskFinishAwardDic. An id found in one of these tables
        /// says nothing about the others, because each dictionary is filled and queried on its own.
        /// </summary>
        public Dictionary<int, ASevenDayTask> mASevenDayTaskDic = new Dictionary<int, ASevenDayTask>();
        public Dictionary<int, ASevenDayTaskFinishAward> mASevenDayTaskFinishAwardDic = new Dictionary<int, ASevenDayTaskFinishAward>();
        public Dictionary<int, ActiveReward> mActiveRewardDic = new Dictionary<int, ActiveReward>();
        /// <summary>
        /// mActivityDic and mActivityBaseDic hold different row types under separate int keys.
        /// Nothing here links an Activity row to an ActivityBase row, so a caller that pairs them
        /// must look each one up separately and handle a miss in either.
        /// </summary>
        public Dictionary<int, Activity> mActivityDic = new Dictionary<int, Activity>();
        public Dictionary<int, ActivityBase> mActivityBaseDic = new Dictionary<int, ActivityBase>();
        public Dictionary<int, ActivityFight> mActivityFightDic = new Dictionary<int, ActivityFight>();
        public Dictionary<int, ActivityOpen> mActivityOpenDic = new Dictionary<int, ActivityOpen>();
        public Dictionary<int, AllRank> mAllRankDic = new Dictionary<int, AllRank>();
        public Dictionary<int, Arena> mArenaDic = new Dictionary<int, Arena>();
        public Dictionary<int, ArenaBase> mArenaBaseDic = new Dictionary<int, ArenaBase>();
        public Dictionary<int, ArenaReward> mArenaRewardDic = new Dictionary<int, ArenaReward>();
        public Dictionary<int, ArenaTopReward> mArenaTopRewardDic = new Dictionary<int, ArenaTopReward>();
        /// <summary>
        /// Arms rows appear twice: by id here, and grouped in mArmsDicDic. The two are independent
        /// dictionary objects, so adding, replacing or removing a row in one leaves the other
        /// unchanged. Code that relies on both views agreeing has to write to both in the same
        /// step.
        /// </summary>
        public Dictionary<int, Arms> mArmsDic = new Dictionary<int, Arms>();
        public Dictionary<int, ArmsProp> mArmsPropDic = new Dictionary<int, ArmsProp>();
        public Dictionary<int, ArmsRes> mArmsResDic = new Dictionary<int, ArmsRes>();
        public Dictionary<int, ArmsSkill> mArmsSkillDic = new Dictionary<int, ArmsSkill>();
        /// <summary>
        /// Unlike mArtifactStarDic and mArtifactStrengthenDic, this table has no grouped twin.
        /// Lookups here take a single id, so collecting every Artifact row that shares some other
        /// field means scanning Values, which costs time in proportion to the table's size.
        /// </summary>
        public Dictionary<int, Artifact> mArtifactDic = new Dictionary<int, Artifact>();
        public Dictionary<int, ArtifactSlot> mArtifactSlotDic = new Dictionary<int, ArtifactSlot>();
        public Dictionary<int, ArtifactStar> mArtifactStarDic = new Dictionary<int, ArtifactStar>();
        public Dictionary<int, ArtifactStrengthen> mArtifactStrengthenDic = new Dictionary<int, ArtifactStrengthen>();
        public Dictionary<int, ArtifactUpgrade> mArtifactUpgradeDic = new Dictionary<int, ArtifactUpgrade>();
        public Dictionary<int, ArtifactWash> mArtifactWashDic = new Dictionary<int, ArtifactWash>();
        public Dictionary<int, Awake> mAwakeDic = new Dictionary<int, Awake>();
        public Dictionary<int, BackGift> mBackGiftDic = new Dictionary<int, BackGift>();
        public Dictionary<int, BackLogin> mBackLoginDic = new Dictionary<int, BackLogin>();
        public Dictionary<int, BackPay> mBackPayDic = new Dictionary<int, BackPay>();
        public Dictionary<int, Barbarian> mBarbarianDic = new Dictionary<int, Barbarian>();
        public Dictionary<int, BarbarianBase> mBarbarianBaseDic = new Dictionary<int, BarbarianBase>();
        public Dictionary<int, BarbarianEvent> mBarbarianEventDic = new Dictionary<int, BarbarianEvent>();
        public Dictionary<int, BarbarianMonster> mBarbarianMonsterDic = new Dictionary<int, BarbarianMonster>();
        public Dictionary<int, BarbarianRank> mBarbarianRankDic = new Dictionary<int, BarbarianRank>();
        public Dictionary<int, BarbarianTimesAward> mBarbarianTimesAwardDic = new Dictionary<int, BarbarianTimesAward>();
        public Dictionary<int, BossDrop> mBossDropDic = new Dictionary<int, BossDrop>();
        public Dictionary<int, BoxN> mBoxNDic = new Dictionary<int, BoxN>();
        public Dictionary<int, BuffList> mBuffListDic = new Dictionary<int, BuffList>();
        public Dictionary<int, CampActOpen> mCampActOpenDic = new Dictionary<int, CampActOpen>();
        public Dictionary<int, CampBase> mCampBaseDic = new Dictionary<int, CampBase>();
        public Dictionary<int, CampBattlePersonalTask> mCampBattlePersonalTaskDic = new Dictionary<int, CampBattlePersonalTask>();
        public Dictionary<int, CampBattleSlot> mCampBattleSlotDic = new Dictionary<int, CampBattleSlot>();
        public Dictionary<int, CampBattleSpot> mCampBattleSpotDic = new Dictionary<int, CampBattleSpot>();
        public Dictionary<int, CampBattleSpotLine> mCampBattleSpotLineDic = new Dictionary<int, CampBattleSpotLine>();
        public Dictionary<int, CampBattleTask> mCampBattleTaskDic = new Dictionary<int, CampBattleTask>();
        public Dictionary<int, CampBattleTaskOpen> mCampBattleTaskOpenDic = new Dictionary<int, CampBattleTaskOpen>();
        public Dictionary<int, CampGrain> mCampGrainDic = new Dictionary<int, CampGrain>();
        public Dictionary<int, CampMine> mCampMineDic = new Dictionary<int, CampMine>();
        public Dictionary<int, CampMineProduction> mCampMineProductionDic = new Dictionary<int, CampMineProduction>();
        public Dictionary<int, CampMineUnlock> mCampMineUnlockDic = new Dictionary<int, CampMineUnlock>();
        public Dictionary<int, CampMineUpgrade> mCampMineUpgradeDic = new Dictionary<int, CampMineUpgrade>();
        public Dictionary<int, CampOfficeRank> mCampOfficeRankDic = new Dictionary<int, CampOfficeRank>();
        public Dictionary<int, CampOfficeRight> mCampOfficeRightDic = new Dictionary<int, CampOfficeRight>();
        public Dictionary<int, CampReward> mCampRewardDic = new Dictionary<int, CampReward>();
        public Dictionary<int, CampRoleReward> mCampRoleRewardDic = new Dictionary<int, CampRoleReward>();
        public Dictionary<int, CampThrough> mCampThroughDic = new Dictionary<int, CampThrough>();
        public Dictionary<int, CampThroughItem> mCampThroughItemDic = new Dictionary<int, CampThroughItem>();
        public Dictionary<int, CampTurntable> mCampTurntableDic = new Dictionary<int, CampTurntable>();
        public Dictionary<int, ChannelBase> mChannelBaseDic = new Dictionary<int, ChannelBase>();
        public Dictionary<int, Chapter> mChapterDic = new Dictionary<int, Chapter>();
        public Dictionary<int, ChatBase> mChatBaseDic = new Dictionary<int, ChatBase>();
        public Dictionary<int, ChatNotice> mChatNoticeDic = new Dictionary<int, ChatNotice>();
        public Dictionary<int, Coin> mCoinDic = new Dictionary<int, Coin>();
        public Dictionary<int, CoinLevel> mCoinLevelDic = new Dictionary<int, CoinLevel>();
        public Dictionary<int, CoinPurchase> mCoinPurchaseDic = new Dictionary<int, CoinPurchase>();
        /// <summary>
        /// String keys use the default comparer, which is ordinal and case-sensitive, so "Abc" and
        /// "abc" are two different keys. A null key makes Add, the indexer, ContainsKey and
        /// TryGetValue throw ArgumentNullException instead of reporting a miss.
        /// </summary>
        public Dictionary<string, CommitLike> mCommitLikeDic = new Dictionary<string, CommitLike>();
        public Dictionary<int, DailySumPayReward> mDailySumPayRewardDic = new Dictionary<int, DailySumPayReward>();
        public Dictionary<int, DailyTask> mDailyTaskDic = new Dictionary<int, DailyTask>();
        public Dictionary<int, DepreFactor> mDepreFactorDic = new Dictionary<int, DepreFactor>();
        public Dictionary<int, Drawing> mDrawingDic = new Dictionary<int, Drawing>();
        public Dictionary<int, Dropbox> mDropboxDic = new Dictionary<int, Dropbox>();
        public Dictionary<int, Email> mEmailDic = new Dictionary<int, Email>();
        public Dictionary<int, Equip> mEquipDic = new Dictionary<int, Equip>();
        public Dictionary<int, EquipBase> mEquipBaseDic = new Dictionary<int, EquipBase>();
        public Dictionary<int, EquipCoinCost> mEquipCoinCostDic = new Dictionary<int, EquipCoinCost>();
        public Dictionary<int, EquipMaterialGroup> mEquipMaterialGroupDic = new Dictionary<int, EquipMaterialGroup>();
        public Dictionary<int, EquipRecycle> mEquipRecycleDic = new Dictionary<int, EquipRecycle>();
        /// <summary>
        /// Int keys have no reserved values: a row stored under 0 or under -1 is found exactly like
        /// any other. A lookup that fails therefore means the id was never added, not that it fell
        /// outside some range.
        /// </summary>
        public Dictionary<int, Errorcode> mErrorcodeDic = new Dictionary<int, Errorcode>();
        public Dictionary<int, EventRecruit> mEventRecruitDic = new Dictionary<int, EventRecruit>();
        public Dictionary<int, Exchange> mExchangeDic = new Dictionary<int, Exchange>();
        public Dictionary<int, ExchangeBase> mExchangeBaseDic = new Dictionary<int, ExchangeBase>();
        public Dictionary<int, FemaleFirstName> mFemaleFirstNameDic = new Dictionary<int, FemaleFirstName>();
        public Dictionary<int, FightBorn> mFightBornDic = new Dictionary<int, FightBorn>();
        public Dictionary<int, FightGuide> mFightGuideDic = new Dictionary<int, FightGuide>();
        public Dictionary<int, FightSet> mFightSetDic = new Dictionary<int, FightSet>();
        public Dictionary<int, Forge> mForgeDic = new Dictionary<int, Forge>();
        public Dictionary<int, Form> mFormDic = new Dictionary<int, Form>();
        public Dictionary<int, FormRestrict> mFormRestrictDic = new Dictionary<int, FormRestrict>();
        public Dictionary<int, FragConvert> mFragConvertDic = new Dictionary<int, FragConvert>();
        public Dictionary<int, Function> mFunctionDic = new Dictionary<int, Function>();
        public Dictionary<int, FunctionOpen> mFunctionOpenDic = new Dictionary<int, FunctionOpen>();
        public Dictionary<int, Fund> mFundDic = new Dictionary<int, Fund>();
        public Dictionary<int, Gem> mGemDic = new Dictionary<int, Gem>();
        public Dictionary<int, GemCellType> mGemCellTypeDic = new Dictionary<int, GemCellType>();
        public Dictionary<int, Growing> mGrowingDic = new Dictionary<int, Growing>();
        public Dictionary<int, GuideStep> mGuideStepDic = new Dictionary<int, GuideStep>();
        public Dictionary<int, GuideSubStep> mGuideSubStepDic = new Dictionary<int, GuideSubStep>();
        public Dictionary<int, GuildBase> mGuildBaseDic = new Dictionary<int, GuildBase>();
        public Dictionary<int, GuildBattleChat> mGuildBattleChatDic = new Dictionary<int, GuildBattleChat>();
        public Dictionary<int, GuildBattleCity> mGuildBattleCityDic = new Dictionary<int, GuildBattleCity>();
        public Dictionary<int, GuildBattlePersonRank> mGuildBattlePersonRankDic = new Dictionary<int, GuildBattlePersonRank>();
        public Dictionary<int, GuildBattleRank> mGuildBattleRankDic = new Dictionary<int, GuildBattleRank>();
        public Dictionary<int, GuildBattleSeverPersonRank> mGuildBattleSeverPersonRankDic = new Dictionary<int, GuildBattleSeverPersonRank>();
        public Dictionary<int, GuildChapter> mGuildChapterDic = new Dictionary<int, GuildChapter>();
        public Dictionary<int, GuildChapterFight> mGuildChapterFightDic = new Dictionary<int, GuildChapterFight>();
        public Dictionary<int, GuildDungeon> mGuildDungeonDic = new Dictionary<int, GuildDungeon>();
        public Dictionary<int, GuildDungeonAward> mGuildDungeonAwardDic = new Dictionary<int, GuildDungeonAward>();
        public Dictionary<int, GuildDungeonBoss> mGuildDungeonBossDic = new Dictionary<int, GuildDungeonBoss>();
        public Dictionary<int, GuildDungeonSpot> mGuildDungeonSpotDic = new Dictionary<int, GuildDungeonSpot>();
        public Dictionary<int, GuildFlag> mGuildFlagDic = new Dictionary<int, GuildFlag>();
        public Dictionary<int, GuildFlagLv> mGuildFlagLvDic = new Dictionary<int, GuildFlagLv>();
        public Dictionary<int, GuildLog> mGuildLogDic = new Dictionary<int, GuildLog>();
        public Dictionary<int, GuildLv> mGuildLvDic = new Dictionary<int, GuildLv>();
        public Dictionary<int, GuildMember> mGuildMemberDic = new Dictionary<int, GuildMember>();
        public Dictionary<int, GuildQualifiction> mGuildQualifictionDic = new Dictionary<int, GuildQualifiction>();
        /// <summary>
        /// The Hero tables from here to mHeroStarRecycleDic are keyed independently of one another.
        /// Seven of them (HeroExp, HeroFetters, HeroGiftCost, HeroGiftSkill, HeroSoulSec, HeroStar
        /// and HeroStarRecycle) also have grouped twins further down.
        /// </summary>
        public Dictionary<int, Hero> mHeroDic = new Dictionary<int, Hero>();
        public Dictionary<int, HeroBase> mHeroBaseDic = new Dictionary<int, HeroBase>();
        public Dictionary<int, HeroEvolution> mHeroEvolutionDic = new Dictionary<int, HeroEvolution>();
        public Dictionary<int, HeroEvolutionColor> mHeroEvolutionColorDic = new Dictionary<int, HeroEvolutionColor>();
        /// <summary>
        /// Dictionary enumeration order is not defined, so walking Keys or Values here need not
        /// visit ids in ascending order. A caller that needs the rows in id order must sort the
        /// keys first; for example, keys inserted as 3, 1, 2 are not guaranteed to come back as 1,
        /// 2, 3.
        /// </summary>
        public Dictionary<int, HeroExp> mHeroExpDic = new Dictionary<int, HeroExp>();
        public Dictionary<int, HeroFetters> mHeroFettersDic = new Dictionary<int, HeroFetters>();
        public Dictionary<int, HeroGift> mHeroGiftDic = new Dictionary<int, HeroGift>();
        public Dictionary<int, HeroGiftCost> mHeroGiftCostDic = new Dictionary<int, HeroGiftCost>();
        public Dictionary<int, HeroGiftProp> mHeroGiftPropDic = new Dictionary<int, HeroGiftProp>();
        public Dictionary<int, HeroGiftSkill> mHeroGiftSkillDic = new Dictionary<int, HeroGiftSkill>();
        public Dictionary<int, HeroLabel> mHeroLabelDic = new Dictionary<int, HeroLabel>();
        public Dictionary<int, HeroRecycle> mHeroRecycleDic = new Dictionary<int, HeroRecycle>();
        public Dictionary<int, HeroSkin> mHeroSkinDic = new Dictionary<int, HeroSkin>();
        public Dictionary<int, HeroSoul> mHeroSoulDic = new Dictionary<int, HeroSoul>();
        public Dictionary<int, HeroSoulSec> mHeroSoulSecDic = new Dictionary<int, HeroSoulSec>();
        public Dictionary<int, HeroStar> mHeroStarDic = new Dictionary<int, HeroStar>();
        public Dictionary<int, HeroStarRecycle> mHeroStarRecycleDic = new Dictionary<int, HeroStarRecycle>();
        public Dictionary<int, HomeArmyCost> mHomeArmyCostDic = new Dictionary<int, HomeArmyCost>();
        public Dictionary<int, HomeBase> mHomeBaseDic = new Dictionary<int, HomeBase>();
        public Dictionary<int, HomeBuildingLevel> mHomeBuildingLevelDic = new Dictionary<int, HomeBuildingLevel>();
        public Dictionary<int, HomeBuildingSlot> mHomeBuildingSlotDic = new Dictionary<int, HomeBuildingSlot>();
        public Dictionary<int, HomeBuildingType> mHomeBuildingTypeDic = new Dictionary<int, HomeBuildingType>();
        public Dictionary<int, HomeChallenge> mHomeChallengeDic = new Dictionary<int, HomeChallenge>();
        /// <summary>
        /// This table is keyed by string, so a lookup must match the stored key character for
        /// character. "x " with a trailing space and "x" are distinct keys, and only the exact
        /// stored form finds the row.
        /// </summary>
        public Dictionary<string, HomeFightEffect> mHomeFightEffectDic = new Dictionary<string, HomeFightEffect>();
        public Dictionary<int, HomeWorkingSlot> mHomeWorkingSlotDic = new Dictionary<int, HomeWorkingSlot>();
        public Dictionary<int, Introduce> mIntroduceDic = new Dictionary<int, Introduce>();
        public Dictionary<int, Item> mItemDic = new Dictionary<int, Item>();
        public Dictionary<int, KickOutReason> mKickOutReasonDic = new Dictionary<int, KickOutReason>();
        /// <summary>
        /// String-keyed. Calling ContainsKey and then the indexer costs two hash lookups, while
        /// TryGetValue returns the row, or reports the miss, in one.
        /// </summary>
        public Dictionary<string, Language> mLanguageDic = new Dictionary<string, Language>();
        /// <summary>
        /// The six per-language tables, from LanguageCN through LanguageVT, are separate
        /// dictionaries with separate row types. A key present in one is not implied in another, so
        /// code that switches between tables must handle a miss in each of them on its own.
        /// </summary>
        public Dictionary<string, LanguageCN> mLanguageCNDic = new Dictionary<string, LanguageCN>();
        public Dictionary<string, LanguageEN> mLanguageENDic = new Dictionary<string, LanguageEN>();
        public Dictionary<string, LanguageKR> mLanguageKRDic = new Dictionary<string, LanguageKR>();
        public Dictionary<string, LanguageTA> mLanguageTADic = new Dictionary<string, LanguageTA>();
        public Dictionary<string, LanguageTW> mLanguageTWDic = new Dictionary<string, LanguageTW>();
        public Dictionary<string, LanguageVT> mLanguageVTDic = new Dictionary<string, LanguageVT>();
        public Dictionary<int, LastName> mLastNameDic = new Dictionary<int, LastName>();
        public Dictionary<int, LegendRecruitRank> mLegendRecruitRankDic = new Dictionary<int, LegendRecruitRank>();
        public Dictionary<int, LegendRecruitTimes> mLegendRecruitTimesDic = new Dictionary<int, LegendRecruitTimes>();
        public Dictionary<int, LevelUpReward> mLevelUpRewardDic = new Dictionary<int, LevelUpReward>();
        public Dictionary<int, LoadingHero> mLoadingHeroDic = new Dictionary<int, LoadingHero>();
        public Dictionary<int, LoadingTips> mLoadingTipsDic = new Dictionary<int, LoadingTips>();
        public Dictionary<int, LoginActReward> mLoginActRewardDic = new Dictionary<int, LoginActReward>();
        public Dictionary<int, LoginLottery> mLoginLotteryDic = new Dictionary<int, LoginLottery>();
        public Dictionary<int, LoginLotteryBase> mLoginLotteryBaseDic = new Dictionary<int, LoginLotteryBase>();
        public Dictionary<int, Lottery> mLotteryDic = new Dictionary<int, Lottery>();
        public Dictionary<int, LotteryBase> mLotteryBaseDic = new Dictionary<int, LotteryBase>();
        public Dictionary<int, LuckyTurntable> mLuckyTurntableDic = new Dictionary<int, LuckyTurntable>();
        public Dictionary<int, LuckyTurntableBase> mLuckyTurntableBaseDic = new Dictionary<int, LuckyTurntableBase>();
        public Dictionary<int, MaleFirstName> mMaleFirstNameDic = new Dictionary<int, MaleFirstName>();
        public Dictionary<int, MineBase> mMineBaseDic = new Dictionary<int, MineBase>();
        public Dictionary<int, MineProduction> mMineProductionDic = new Dictionary<int, MineProduction>();
        public Dictionary<int, MineSpeed> mMineSpeedDic = new Dictionary<int, MineSpeed>();
        public Dictionary<int, MineUnlock> mMineUnlockDic = new Dictionary<int, MineUnlock>();
        /// <summary>
        /// ModelSound and SkillSound are both keyed by string but are separate tables. The same key
        /// string can be present in one and absent from the other, and each lookup has to be
        /// checked on its own.
        /// </summary>
        public Dictionary<string, ModelSound> mModelSoundDic = new Dictionary<string, ModelSound>();
        public Dictionary<int, MonsterBase> mMonsterBaseDic = new Dictionary<int, MonsterBase>();
        public Dictionary<int, MonsterProperty> mMonsterPropertyDic = new Dictionary<int, MonsterProperty>();
        public Dictionary<int, MonsterStrength> mMonsterStrengthDic = new Dictionary<int, MonsterStrength>();
        public Dictionary<int, Mounts> mMountsDic = new Dictionary<int, Mounts>();
        public Dictionary<int, MountsEquip> mMountsEquipDic = new Dictionary<int, MountsEquip>();
        public Dictionary<int, MountsEquipment> mMountsEquipmentDic = new Dictionary<int, MountsEquipment>();
        public Dictionary<int, MountsStar> mMountsStarDic = new Dictionary<int, MountsStar>();
        public Dictionary<int, MountsTrain> mMountsTrainDic = new Dictionary<int, MountsTrain>();
        public Dictionary<int, Mysticshop> mMysticshopDic = new Dictionary<int, Mysticshop>();
        public Dictionary<int, MysticshopRefreshCost> mMysticshopRefreshCostDic = new Dictionary<int, MysticshopRefreshCost>();
        public Dictionary<int, NPC> mNPCDic = new Dictionary<int, NPC>();
        public Dictionary<int, Office> mOfficeDic = new Dictionary<int, Office>();
        public Dictionary<int, OfficeBase> mOfficeBaseDic = new Dictionary<int, OfficeBase>();
        public Dictionary<int, OfficePrestigeLevel> mOfficePrestigeLevelDic = new Dictionary<int, OfficePrestigeLevel>();
        public Dictionary<int, OfficeType> mOfficeTypeDic = new Dictionary<int, OfficeType>();
        /// <summary>
        /// Because these fields are plain references, Clear() empties the same object, so any
        /// reference cached elsewhere also sees the empty table. Assigning a new Dictionary to the
        /// field instead leaves those cached references pointing at the old, still-filled object.
        /// </summary>
        public Dictionary<int, Parameters> mParametersDic = new Dictionary<int, Parameters>();
        public Dictionary<int, Pay> mPayDic = new Dictionary<int, Pay>();
        public Dictionary<int, PeakArena> mPeakArenaDic = new Dictionary<int, PeakArena>();
        public Dictionary<int, PeakArenaAddTimesCost> mPeakArenaAddTimesCostDic = new Dictionary<int, PeakArenaAddTimesCost>();
        public Dictionary<int, PeakArenaBase> mPeakArenaBaseDic = new Dictionary<int, PeakArenaBase>();
        public Dictionary<int, PeakArenaFormat> mPeakArenaFormatDic = new Dictionary<int, PeakArenaFormat>();
        public Dictionary<int, PeakArenaMatch> mPeakArenaMatchDic = new Dictionary<int, PeakArenaMatch>();
        public Dictionary<int, PeakArenaReward> mPeakArenaRewardDic = new Dictionary<int, PeakArenaReward>();
        public Dictionary<int, Plot> mPlotDic = new Dictionary<int, Plot>();
        public Dictionary<int, PlotRole> mPlotRoleDic = new Dictionary<int, PlotRole>();
        public Dictionary<int, PowerSet> mPowerSetDic = new Dictionary<int, PowerSet>();
        public Dictionary<int, PrologueSubtitle> mPrologueSubtitleDic = new Dictionary<int, PrologueSubtitle>();
        public Dictionary<int, PromotionsBase> mPromotionsBaseDic = new Dictionary<int, PromotionsBase>();
        public Dictionary<int, PropTransformation> mPropTransformationDic = new Dictionary<int, PropTransformation>();
        public Dictionary<int, PushMessages> mPushMessagesDic = new Dictionary<int, PushMessages>();
        public Dictionary<int, QuenchProp> mQuenchPropDic = new Dictionary<int, QuenchProp>();
        public Dictionary<int, QuestionRank> mQuestionRankDic = new Dictionary<int, QuestionRank>();
        public Dictionary<int, Ranking> mRankingDic = new Dictionary<int, Ranking>();
        public Dictionary<int, RecruitBase> mRecruitBaseDic = new Dictionary<int, RecruitBase>();
        public Dictionary<int, RecruitShowList> mRecruitShowListDic = new Dictionary<int, RecruitShowList>();
        public Dictionary<int, RelicsStrength> mRelicsStrengthDic = new Dictionary<int, RelicsStrength>();
        public Dictionary<int, RelicsTask> mRelicsTaskDic = new Dictionary<int, RelicsTask>();
        public Dictionary<int, RelicsUpgrade> mRelicsUpgradeDic = new Dictionary<int, RelicsUpgrade>();
        public Dictionary<int, Rising> mRisingDic = new Dictionary<int, Rising>();
        public Dictionary<int, RoleAvatar> mRoleAvatarDic = new Dictionary<int, RoleAvatar>();
        public Dictionary<int, RoleBase> mRoleBaseDic = new Dictionary<int, RoleBase>();
        /// <summary>
        /// As with every table here, enumeration order is not defined. Rows meant to be read in
        /// ascending id order, for example 1, 2, 3, must be reached by sorting Keys or by looking
        /// up consecutive ids, not by iterating the dictionary directly.
        /// </summary>
        public Dictionary<int, RoleExp> mRoleExpDic = new Dictionary<int, RoleExp>();
        public Dictionary<int, RoleModel> mRoleModelDic = new Dictionary<int, RoleModel>();
        public Dictionary<int, RoleNameBase> mRoleNameBaseDic = new Dictionary<int, RoleNameBase>();
        public Dictionary<int, Rules> mRulesDic = new Dictionary<int, Rules>();
        public Dictionary<int, RulesAward> mRulesAwardDic = new Dictionary<int, RulesAward>();
        public Dictionary<int, Scene> mSceneDic = new Dictionary<int, Scene>();
        public Dictionary<int, SevenDayShop> mSevenDayShopDic = new Dictionary<int, SevenDayShop>();
        public Dictionary<int, SevenDayTask> mSevenDayTaskDic = new Dictionary<int, SevenDayTask>();
        public Dictionary<int, ShareBase> mShareBaseDic = new Dictionary<int, ShareBase>();
        /// <summary>
        /// Adding, removing or replacing a row while a foreach is walking this dictionary's Keys or
        /// Values makes the next step of that loop throw InvalidOperationException. Changes found
        /// during a walk must be gathered first and applied after the loop ends.
        /// </summary>
        public Dictionary<int, ShieldWord> mShieldWordDic = new Dictionary<int, ShieldWord>();
        public Dictionary<int, ShopReset> mShopResetDic = new Dictionary<int, ShopReset>();
        public Dictionary<int, Shopitem> mShopitemDic = new Dictionary<int, Shopitem>();
        public Dictionary<int, Shopturn> mShopturnDic = new Dictionary<int, Shopturn>();
        public Dictionary<int, SignPay> mSignPayDic = new Dictionary<int, SignPay>();
        public Dictionary<int, SignReward> mSignRewardDic = new Dictionary<int, SignReward>();
        public Dictionary<int, Skill> mSkillDic = new Dictionary<int, Skill>();
        public Dictionary<int, SkillBase> mSkillBaseDic = new Dictionary<int, SkillBase>();
        public Dictionary<int, SkillElement> mSkillElementDic = new Dictionary<int, SkillElement>();
        public Dictionary<int, SkillGift> mSkillGiftDic = new Dictionary<int, SkillGift>();
        public Dictionary<int, SkillPoint> mSkillPointDic = new Dictionary<int, SkillPoint>();
        public Dictionary<string, SkillSound> mSkillSoundDic = new Dictionary<string, SkillSound>();
        public Dictionary<int, SkillTree> mSkillTreeDic = new Dictionary<int, SkillTree>();
        public Dictionary<int, Skin> mSkinDic = new Dictionary<int, Skin>();
        public Dictionary<int, SnowmanBase> mSnowmanBaseDic = new Dictionary<int, SnowmanBase>();
        public Dictionary<int, SnowmanQuestion> mSnowmanQuestionDic = new Dictionary<int, SnowmanQuestion>();
        public Dictionary<int, SoulCost> mSoulCostDic = new Dictionary<int, SoulCost>();
        public Dictionary<int, SoulSkill> mSoulSkillDic = new Dictionary<int, SoulSkill>();
        public Dictionary<int, Sound> mSoundDic = new Dictionary<int, Sound>();
        public Dictionary<int, SoundGroup> mSoundGroupDic = new Dictionary<int, SoundGroup>();
        public Dictionary<int, SpeBase> mSpeBaseDic = new Dictionary<int, SpeBase>();
        public Dictionary<int, SpeRefCost> mSpeRefCostDic = new Dictionary<int, SpeRefCost>();
        public Dictionary<int, SpiritPurchase> mSpiritPurchaseDic = new Dictionary<int, SpiritPurchase>();
        public Dictionary<int, StaminaPurchase> mStaminaPurchaseDic = new Dictionary<int, StaminaPurchase>();
        public Dictionary<int, StaminaReward> mStaminaRewardDic = new Dictionary<int, StaminaReward>();
        public Dictionary<int, StarCondition> mStarConditionDic = new Dictionary<int, StarCondition>();
        public Dictionary<int, SysSwitch> mSysSwitchDic = new Dictionary<int, SysSwitch>();
        public Dictionary<int, Talent> mTalentDic = new Dictionary<int, Talent>();
        public Dictionary<int, TalentBase> mTalentBaseDic = new Dictionary<int, TalentBase>();
        public Dictionary<int, TalentDrawChooseItem> mTalentDrawChooseItemDic = new Dictionary<int, TalentDrawChooseItem>();
        public Dictionary<int, TalentDrawFirst> mTalentDrawFirstDic = new Dictionary<int, TalentDrawFirst>();
        public Dictionary<int, TalentSkill> mTalentSkillDic = new Dictionary<int, TalentSkill>();
        /// <summary>
        /// The row type named Task resolves through the imported namespaces. Adding a using for
        /// System.Threading.Tasks would make that name ambiguous, which is compiler error CS0104,
        /// and every use would then need a qualified name.
        /// </summary>
        public Dictionary<int, Task> mTaskDic = new Dictionary<int, Task>();
        public Dictionary<int, TaskType> mTaskTypeDic = new Dictionary<int, TaskType>();
        public Dictionary<int, TeamChallengeLevel> mTeamChallengeLevelDic = new Dictionary<int, TeamChallengeLevel>();
        public Dictionary<int, TeamChallengeLevelSearch> mTeamChallengeLevelSearchDic = new Dictionary<int, TeamChallengeLevelSearch>();
        public Dictionary<int, TeamChallengeMonster> mTeamChallengeMonsterDic = new Dictionary<int, TeamChallengeMonster>();
        public Dictionary<int, TeamChallengePrecious> mTeamChallengePreciousDic = new Dictionary<int, TeamChallengePrecious>();
        public Dictionary<int, TeamChallengeReward> mTeamChallengeRewardDic = new Dictionary<int, TeamChallengeReward>();
        public Dictionary<int, ToolResult> mToolResultDic = new Dictionary<int, ToolResult>();
        public Dictionary<int, TopCupReward> mTopCupRewardDic = new Dictionary<int, TopCupReward>();
        public Dictionary<int, Tower> mTowerDic = new Dictionary<int, Tower>();
        public Dictionary<int, TowerAward> mTowerAwardDic = new Dictionary<int, TowerAward>();
        public Dictionary<int, TowerNormalAward> mTowerNormalAwardDic = new Dictionary<int, TowerNormalAward>();
        public Dictionary<int, Travel> mTravelDic = new Dictionary<int, Travel>();
        public Dictionary<int, TravelAward> mTravelAwardDic = new Dictionary<int, TravelAward>();
        public Dictionary<int, TravelBase> mTravelBaseDic = new Dictionary<int, TravelBase>();
        public Dictionary<int, TravelGroupQueue> mTravelGroupQueueDic = new Dictionary<int, TravelGroupQueue>();
        public Dictionary<int, TravelGroupShow> mTravelGroupShowDic = new Dictionary<int, TravelGroupShow>();
        public Dictionary<int, TravelMonster> mTravelMonsterDic = new Dictionary<int, TravelMonster>();
        public Dictionary<int, TravelStageAward> mTravelStageAwardDic = new Dictionary<int, TravelStageAward>();
        public Dictionary<int, Treasure> mTreasureDic = new Dictionary<int, Treasure>();
        public Dictionary<int, TreasureBase> mTreasureBaseDic = new Dictionary<int, TreasureBase>();
        public Dictionary<int, TreasureLevel> mTreasureLevelDic = new Dictionary<int, TreasureLevel>();
        public Dictionary<int, TreasureProperty> mTreasurePropertyDic = new Dictionary<int, TreasureProperty>();
        public Dictionary<int, TreasureRecycle> mTreasureRecycleDic = new Dictionary<int, TreasureRecycle>();
        public Dictionary<int, TreasureUpgradeReward> mTreasureUpgradeRewardDic = new Dictionary<int, TreasureUpgradeReward>();
        public Dictionary<int, TrialBase> mTrialBaseDic = new Dictionary<int, TrialBase>();
        public Dictionary<int, TrialRebornCost> mTrialRebornCostDic = new Dictionary<int, TrialRebornCost>();
        public Dictionary<int, Trialmove> mTrialmoveDic = new Dictionary<int, Trialmove>();
        public Dictionary<int, Upgrade> mUpgradeDic = new Dictionary<int, Upgrade>();
        /// <summary>
        /// On a miss, TryGetValue sets its out argument to the default value of the row type and
        /// returns false. Callers should branch on the returned bool and not on the out value.
        /// </summary>
        public Dictionary<int, Vip> mVipDic = new Dictionary<int, Vip>();
        public Dictionary<int, VipBase> mVipBaseDic = new Dictionary<int, VipBase>();
        public Dictionary<int, VipCount> mVipCountDic = new Dictionary<int, VipCount>();
        public Dictionary<int, VipGift> mVipGiftDic = new Dictionary<int, VipGift>();
        public Dictionary<int, VipMounts> mVipMountsDic = new Dictionary<int, VipMounts>();
        public Dictionary<int, VipShow> mVipShowDic = new Dictionary<int, VipShow>();
        public Dictionary<int, Weather> mWeatherDic = new Dictionary<int, Weather>();
        public Dictionary<int, WorldBoss> mWorldBossDic = new Dictionary<int, WorldBoss>();
        public Dictionary<int, WorldBossBase> mWorldBossBaseDic = new Dictionary<int, WorldBossBase>();
        public Dictionary<int, WorldBossCity> mWorldBossCityDic = new Dictionary<int, WorldBossCity>();
        public Dictionary<int, WorldBossLevel> mWorldBossLevelDic = new Dictionary<int, WorldBossLevel>();
        public Dictionary<int, WorldBossLevelRewardShow> mWorldBossLevelRewardShowDic = new Dictionary<int, WorldBossLevelRewardShow>();
        public Dictionary<int, WorldBossRankReward> mWorldBossRankRewardDic = new Dictionary<int, WorldBossRankReward>();
        /// <summary>
        /// Holds rows of the type named relics, which is a different type from RelicsStrength,
        /// RelicsTask and RelicsUpgrade. It is keyed by int like the tables above.
        /// </summary>
        public Dictionary<int, relics> mrelicsDic = new Dictionary<int, relics>();
        /// <summary>
        /// Each grouped table maps an outer int to its own inner Dictionary&lt;int, T&gt;. A row is
        /// reached in two steps: TryGetValue on the outer key, then TryGetValue on the inner key.
        /// For example, if outer key 2 holds {5: x}, the two calls yield x. If outer key 3 is
        /// absent, the first step fails, and writing mArmsDicDic[3][5] throws KeyNotFoundException
        /// at the outer index.
        /// </summary>
        public Dictionary<int, Dictionary<int, Arms>> mArmsDicDic = new Dictionary<int, Dictionary<int, Arms>>();
        /// <summary>
        /// An inner dictionary has to be created and stored under its outer key before rows can go
        /// into it. Setting mArmsPropDicDic[4][1] = row throws while outer key 4 is absent; adding
        /// a new Dictionary under 4 first makes the same write succeed.
        /// </summary>
        public Dictionary<int, Dictionary<int, ArmsProp>> mArmsPropDicDic = new Dictionary<int, Dictionary<int, ArmsProp>>();
        public Dictionary<int, Dictionary<int, ArtifactStar>> mArtifactStarDicDic = new Dictionary<int, Dictionary<int, ArtifactStar>>();
        public Dictionary<int, Dictionary<int, ArtifactStrengthen>> mArtifactStrengthenDicDic = new Dictionary<int, Dictionary<int, ArtifactStrengthen>>();
        public Dictionary<int, Dictionary<int, Awake>> mAwakeDicDic = new Dictionary<int, Dictionary<int, Awake>>();
        public Dictionary<int, Dictionary<int, CampThroughItem>> mCampThroughItemDicDic = new Dictionary<int, Dictionary<int, CampThroughItem>>();
        public Dictionary<int, Dictionary<int, HeroExp>> mHeroExpDicDic = new Dictionary<int, Dictionary<int, HeroExp>>();
        public Dictionary<int, Dictionary<int, HeroFetters>> mHeroFettersDicDic = new Dictionary<int, Dictionary<int, HeroFetters>>();
        public Dictionary<int, Dictionary<int, HeroGiftCost>> mHeroGiftCostDicDic = new Dictionary<int, Dictionary<int, HeroGiftCost>>();
        public Dictionary<int, Dictionary<int, HeroGiftSkill>> mHeroGiftSkillDicDic = new Dictionary<int, Dictionary<int, HeroGiftSkill>>();
        public Dictionary<int, Dictionary<int, HeroSoulSec>> mHeroSoulSecDicDic = new Dictionary<int, Dictionary<int, HeroSoulSec>>();
        /// <summary>
        /// A given outer and inner pair holds at most one row. A second row for (4, 2) makes Add
        /// throw and makes the indexer replace the first. Different outer keys may reuse the same
        /// inner key, so (4, 2) and (5, 2) can both exist.
        /// </summary>
        public Dictionary<int, Dictionary<int, HeroStar>> mHeroStarDicDic = new Dictionary<int, Dictionary<int, HeroStar>>();
        public Dictionary<int, Dictionary<int, HeroStarRecycle>> mHeroStarRecycleDicDic = new Dictionary<int, Dictionary<int, HeroStarRecycle>>();
        public Dictionary<int, Dictionary<int, HomeBuildingLevel>> mHomeBuildingLevelDicDic = new Dictionary<int, Dictionary<int, HomeBuildingLevel>>();
        /// <summary>
        /// An outer key can be present with an empty inner dictionary. ContainsKey on the outer key
        /// is then true while the inner Count is 0, so finding the group does not mean any rows
        /// exist in it.
        /// </summary>
        public Dictionary<int, Dictionary<int, Introduce>> mIntroduceDicDic = new Dictionary<int, Dictionary<int, Introduce>>();
        public Dictionary<int, Dictionary<int, MineProduction>> mMineProductionDicDic = new Dictionary<int, Dictionary<int, MineProduction>>();
        public Dictionary<int, Dictionary<int, Office>> mOfficeDicDic = new Dictionary<int, Dictionary<int, Office>>();
        public Dictionary<int, Dictionary<int, OfficeType>> mOfficeTypeDicDic = new Dictionary<int, Dictionary<int, OfficeType>>();
        public Dictionary<int, Dictionary<int, RelicsStrength>> mRelicsStrengthDicDic = new Dictionary<int, Dictionary<int, RelicsStrength>>();
        public Dictionary<int, Dictionary<int, RelicsUpgrade>> mRelicsUpgradeDicDic = new Dictionary<int, Dictionary<int, RelicsUpgrade>>();
        public Dictionary<int, Dictionary<int, SevenDayShop>> mSevenDayShopDicDic = new Dictionary<int, Dictionary<int, SevenDayShop>>();
        /// <summary>
        /// mShopitemDic and this grouped table are not tied together, so mShopitemDic.Count need
        /// not equal the sum of the inner Counts. The two agree only while every write goes to
        /// both. For example, 10 flat rows match inner groups of 6 and 4 only if no row was added
        /// to just one side.
        /// </summary>
        public Dictionary<int, Dictionary<int, Shopitem>> mShopitemDicDic = new Dictionary<int, Dictionary<int, Shopitem>>();
        public Dictionary<int, Dictionary<int, SoulCost>> mSoulCostDicDic = new Dictionary<int, Dictionary<int, SoulCost>>();
        public Dictionary<int, Dictionary<int, SoulSkill>> mSoulSkillDicDic = new Dictionary<int, Dictionary<int, SoulSkill>>();
        public Dictionary<int, Dictionary<int, Talent>> mTalentDicDic = new Dictionary<int, Dictionary<int, Talent>>();
        public Dictionary<int, Dictionary<int, TeamChallengeReward>> mTeamChallengeRewardDicDic = new Dictionary<int, Dictionary<int, TeamChallengeReward>>();
        /// <summary>
        /// Inner dictionaries have undefined enumeration order, just like the flat tables. To visit
        /// one group's rows in ascending inner key order, sort that inner dictionary's Keys first.
        /// </summary>
        public Dictionary<int, Dictionary<int, TreasureLevel>> mTreasureLevelDicDic = new Dictionary<int, Dictionary<int, TreasureLevel>>();
        /// <summary>
        /// Removing an outer key drops its whole inner group in one step. Removing the last inner
        /// key leaves an empty inner dictionary behind, so the outer key still reports as present
        /// with no rows.
        /// </summary>
        public Dictionary<int, Dictionary<int, TreasureRecycle>> mTreasureRecycleDicDic = new Dictionary<int, Dictionary<int, TreasureRecycle>>();
        #endregion

        /// <summary>
        /// A relative path ending in a slash, so appending a bare name gives a path inside that
        /// folder: dbPath + "Item" yields "DB/Item". Without the slash the same concatenation would
        /// give "DBItem". Because the field is protected, derived classes can read and reassign it,
        /// but outside code cannot.
        /// </summary>
        protected string dbPath = "DB/";
        /// <summary>
        /// Created together with the instance, so it is non-null until something assigns null to
        /// the public field.
        /// </summary>
        public DBStoreList dbStoreList = new DBStoreList();
        /// <summary>
        /// Starts as true. Every new instance reports true until some code sets it to false.
        /// </summary>
        public bool loadFromXML = true;

        /// <summary>
        /// Keyed by string with the default case-sensitive ordinal comparer and created empty at
        /// construction. Lookups need the exact key string, and a null key throws
        /// ArgumentNullException.
        /// </summary>
        public Dictionary<string, XMLProtoInfo> xmlProtoInfos = new Dictionary<string, XMLProtoInfo>();

    }
}
