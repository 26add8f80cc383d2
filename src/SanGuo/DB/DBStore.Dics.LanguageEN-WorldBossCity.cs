/*
 * Keeps one lazily filled dictionary per game table and hands it out through a matching accessor.
 * Every accessor takes the same path: read the Count of its m-prefixed dictionary field, call the
 * matching Load method only when that count is zero, then return the field itself. An empty
 * dictionary is the only sign of "not loaded", so there is no separate flag. A table that ends up
 * with no rows is loaded again on every call, and one that any caller clears is reloaded on the
 * next call. Seven tables are keyed by string (the five Language tables, ModelSound and
 * SkillSound), and all others by int.
 */
using System.Collections.Generic;
using UnityEngine;

namespace SanGuo.DB
{
    public partial class DBStore
    {
        /// <summary>
        /// On the first call mLanguageENDic.Count is 0, so LoadLanguageEN runs before the field is
        /// returned. On a later call with, say, 300 entries the load is skipped and the same
        /// dictionary comes back.
        /// </summary>
        public Dictionary<string, LanguageEN> LanguageENDic()
        {
            // Emptiness stands in for a loaded flag, so no extra field is needed. The dictionary
            // field must already reference an object, because reading Count on a null reference
            // throws NullReferenceException.
            if (mLanguageENDic.Count == 0) 
            {
                LoadLanguageEN();
            }
            // The field itself is returned, not a copy, so entries a caller adds or removes are
            // seen by every later caller of this accessor.
            return mLanguageENDic;
        }

        /// <summary>
        /// This table is keyed by string, so lookups take a text key. The Dictionary indexer throws
        /// KeyNotFoundException for an absent key, while TryGetValue returns false instead.
        /// </summary>
        public Dictionary<string, LanguageKR> LanguageKRDic()
        {
            // If LoadLanguageKR leaves the dictionary empty, this branch is taken on every call,
            // so ten calls run the load ten times.
            if (mLanguageKRDic.Count == 0) 
            {
                LoadLanguageKR();
            }
            return mLanguageKRDic;
        }

        /// <summary>
        /// Calling Clear() on the returned dictionary makes the next call reload it, because a
        /// count of zero is the only trigger.
        /// </summary>
        public Dictionary<string, LanguageTA> LanguageTADic()
        {
            // Dictionary.Count is a stored value, so this check costs the same whether the table
            // holds ten rows or ten thousand.
            if (mLanguageTADic.Count == 0) 
            {
                LoadLanguageTA();
            }
            return mLanguageTADic;
        }

        /// <summary>
        /// This accessor reads and loads only mLanguageTWDic, so the other language tables stay
        /// unloaded until their own accessors are called.
        /// </summary>
        public Dictionary<string, LanguageTW> LanguageTWDic()
        {
            if (mLanguageTWDic.Count == 0) 
            {
                // Whatever LoadLanguageTW throws propagates out of this accessor and nothing is
                // returned. If the field is still empty afterwards, the next call tries the load
                // again.
                LoadLanguageTW();
            }
            return mLanguageTWDic;
        }

        /// <summary>
        /// This is the last of the string-keyed language tables. The first caller pays the load
        /// cost, and every later call only reads Count.
        /// </summary>
        public Dictionary<string, LanguageVT> LanguageVTDic()
        {
            if (mLanguageVTDic.Count == 0) 
            {
                LoadLanguageVT();
            }
            return mLanguageVTDic;
        }

        /// <summary>
        /// This is the first int-keyed table here. Callers look rows up with an int, and a
        /// Dictionary holds at most one value per key.
        /// </summary>
        public Dictionary<int, LastName> LastNameDic()
        {
            if (mLastNameDic.Count == 0) 
            {
                LoadLastName();
            }
            // Enumerating this dictionary while anything adds or removes entries throws
            // InvalidOperationException, since the caller holds the live object.
            return mLastNameDic;
        }

        /// <summary>
        /// Loading LegendRecruitRank does not load LegendRecruitTimes. Each of the two accessors
        /// checks and fills only its own field.
        /// </summary>
        public Dictionary<int, LegendRecruitRank> LegendRecruitRankDic()
        {
            if (mLegendRecruitRankDic.Count == 0) 
            {
                LoadLegendRecruitRank();
            }
            return mLegendRecruitRankDic;
        }

        /// <summary>
        /// Trace: the first call finds Count 0 and runs LoadLegendRecruitTimes. The second call
        /// finds the loaded count above zero and returns at once.
        /// </summary>
        public Dictionary<int, LegendRecruitTimes> LegendRecruitTimesDic()
        {
            if (mLegendRecruitTimesDic.Count == 0) 
            {
                LoadLegendRecruitTimes();
            }
            return mLegendRecruitTimesDic;
        }

        /// <summary>
        /// Once this table holds at least one row it is never reloaded through this accessor.
        /// </summary>
        public Dictionary<int, LevelUpReward> LevelUpRewardDic()
        {
            if (mLevelUpRewardDic.Count == 0) 
            {
                LoadLevelUpReward();
            }
            return mLevelUpRewardDic;
        }

        /// <summary>
        /// The accessors share no state with one another, so they can be called in any order.
        /// </summary>
        public Dictionary<int, LoadingHero> LoadingHeroDic()
        {
            if (mLoadingHeroDic.Count == 0) 
            {
                LoadLoadingHero();
            }
            return mLoadingHeroDic;
        }

        /// <summary>
        /// This follows the same check-then-load step, and the cost falls on whichever call reaches
        /// it first.
        /// </summary>
        public Dictionary<int, LoadingTips> LoadingTipsDic()
        {
            if (mLoadingTipsDic.Count == 0) 
            {
                LoadLoadingTips();
            }
            return mLoadingTipsDic;
        }

        /// <summary>
        /// Entries in LoginActReward are reached by int key. An absent key throws through the
        /// indexer, so TryGetValue avoids the exception.
        /// </summary>
        public Dictionary<int, LoginActReward> LoginActRewardDic()
        {
            if (mLoginActRewardDic.Count == 0) 
            {
                LoadLoginActReward();
            }
            return mLoginActRewardDic;
        }

        /// <summary>
        /// LoginLottery and LoginLotteryBase have separate fields and separate loads. Reading one
        /// leaves the other empty until it is requested.
        /// </summary>
        public Dictionary<int, LoginLottery> LoginLotteryDic()
        {
            if (mLoginLotteryDic.Count == 0) 
            {
                LoadLoginLottery();
            }
            return mLoginLotteryDic;
        }

        /// <summary>
        /// This returns mLoginLotteryBaseDic after an optional load, and the method never replaces
        /// the field with a new dictionary.
        /// </summary>
        public Dictionary<int, LoginLotteryBase> LoginLotteryBaseDic()
        {
            if (mLoginLotteryBaseDic.Count == 0) 
            {
                LoadLoginLotteryBase();
            }
            return mLoginLotteryBaseDic;
        }

        /// <summary>
        /// With a non-empty mLotteryDic the body reduces to one Count read and a return.
        /// </summary>
        public Dictionary<int, Lottery> LotteryDic()
        {
            if (mLotteryDic.Count == 0) 
            {
                LoadLottery();
            }
            return mLotteryDic;
        }

        /// <summary>
        /// This works the same way as LotteryDic but checks and fills only its own field,
        /// mLotteryBaseDic.
        /// </summary>
        public Dictionary<int, LotteryBase> LotteryBaseDic()
        {
            if (mLotteryBaseDic.Count == 0) 
            {
                LoadLotteryBase();
            }
            return mLotteryBaseDic;
        }

        /// <summary>
        /// A caller that removes every entry from the result causes LoadLuckyTurntable to run again
        /// on the next call.
        /// </summary>
        public Dictionary<int, LuckyTurntable> LuckyTurntableDic()
        {
            if (mLuckyTurntableDic.Count == 0) 
            {
                LoadLuckyTurntable();
            }
            return mLuckyTurntableDic;
        }

        /// <summary>
        /// This accessor is independent of LuckyTurntableDic and loads nothing beyond
        /// LuckyTurntableBase.
        /// </summary>
        public Dictionary<int, LuckyTurntableBase> LuckyTurntableBaseDic()
        {
            if (mLuckyTurntableBaseDic.Count == 0) 
            {
                LoadLuckyTurntableBase();
            }
            return mLuckyTurntableBaseDic;
        }

        /// <summary>
        /// MaleFirstName is int-keyed, unlike the string-keyed language tables above.
        /// </summary>
        public Dictionary<int, MaleFirstName> MaleFirstNameDic()
        {
            if (mMaleFirstNameDic.Count == 0) 
            {
                LoadMaleFirstName();
            }
            return mMaleFirstNameDic;
        }

        /// <summary>
        /// The four Mine accessors below each guard only their own dictionary, so using MineBase
        /// loads none of the others.
        /// </summary>
        public Dictionary<int, MineBase> MineBaseDic()
        {
            if (mMineBaseDic.Count == 0) 
            {
                LoadMineBase();
            }
            return mMineBaseDic;
        }

        /// <summary>
        /// Each call after the first table load costs one Count read.
        /// </summary>
        public Dictionary<int, MineProduction> MineProductionDic()
        {
            if (mMineProductionDic.Count == 0) 
            {
                LoadMineProduction();
            }
            return mMineProductionDic;
        }

        /// <summary>
        /// If LoadMineSpeed produces no entries, every call repeats the load because the count
        /// stays at 0.
        /// </summary>
        public Dictionary<int, MineSpeed> MineSpeedDic()
        {
            if (mMineSpeedDic.Count == 0) 
            {
                LoadMineSpeed();
            }
            return mMineSpeedDic;
        }

        /// <summary>
        /// The returned object is shared, so modifying it changes what later calls of MineUnlockDic
        /// return.
        /// </summary>
        public Dictionary<int, MineUnlock> MineUnlockDic()
        {
            if (mMineUnlockDic.Count == 0) 
            {
                LoadMineUnlock();
            }
            return mMineUnlockDic;
        }

        /// <summary>
        /// This is keyed by string, like SkillSoundDic further down, so lookups take a text key
        /// rather than an int.
        /// </summary>
        public Dictionary<string, ModelSound> ModelSoundDic()
        {
            if (mModelSoundDic.Count == 0) 
            {
                LoadModelSound();
            }
            return mModelSoundDic;
        }

        /// <summary>
        /// The three Monster tables load independently, and each is filled only when its own
        /// accessor first finds it empty.
        /// </summary>
        public Dictionary<int, MonsterBase> MonsterBaseDic()
        {
            if (mMonsterBaseDic.Count == 0) 
            {
                LoadMonsterBase();
            }
            return mMonsterBaseDic;
        }

        /// <summary>
        /// Example: after MonsterBaseDic has loaded, this field can still be empty, so the first
        /// call here runs LoadMonsterProperty.
        /// </summary>
        public Dictionary<int, MonsterProperty> MonsterPropertyDic()
        {
            if (mMonsterPropertyDic.Count == 0) 
            {
                LoadMonsterProperty();
            }
            return mMonsterPropertyDic;
        }

        /// <summary>
        /// The same lazy check applies here. The result is the field itself, so it is never null
        /// while the field is set.
        /// </summary>
        public Dictionary<int, MonsterStrength> MonsterStrengthDic()
        {
            if (mMonsterStrengthDic.Count == 0) 
            {
                LoadMonsterStrength();
            }
            return mMonsterStrengthDic;
        }

        /// <summary>
        /// Mounts and the four Mounts-prefixed tables after it each have their own field and
        /// loader.
        /// </summary>
        public Dictionary<int, Mounts> MountsDic()
        {
            if (mMountsDic.Count == 0) 
            {
                LoadMounts();
            }
            return mMountsDic;
        }

        /// <summary>
        /// The return value reflects whatever LoadMountsEquip placed in the field, plus any later
        /// changes callers made to it.
        /// </summary>
        public Dictionary<int, MountsEquip> MountsEquipDic()
        {
            if (mMountsEquipDic.Count == 0) 
            {
                LoadMountsEquip();
            }
            return mMountsEquipDic;
        }

        /// <summary>
        /// MountsEquipment is distinct from MountsEquip: it has a different field, a different
        /// loader and a different row type.
        /// </summary>
        public Dictionary<int, MountsEquipment> MountsEquipmentDic()
        {
            if (mMountsEquipmentDic.Count == 0) 
            {
                LoadMountsEquipment();
            }
            return mMountsEquipmentDic;
        }

        /// <summary>
        /// Once mMountsStarDic holds rows, the loader is not called again by this method.
        /// </summary>
        public Dictionary<int, MountsStar> MountsStarDic()
        {
            if (mMountsStarDic.Count == 0) 
            {
                LoadMountsStar();
            }
            return mMountsStarDic;
        }

        /// <summary>
        /// Clearing the result from outside forces a reload on the next call of this accessor.
        /// </summary>
        public Dictionary<int, MountsTrain> MountsTrainDic()
        {
            if (mMountsTrainDic.Count == 0) 
            {
                LoadMountsTrain();
            }
            return mMountsTrainDic;
        }

        /// <summary>
        /// Rows are reached by int key, and each key maps to exactly one Mysticshop value.
        /// </summary>
        public Dictionary<int, Mysticshop> MysticshopDic()
        {
            if (mMysticshopDic.Count == 0) 
            {
                LoadMysticshop();
            }
            return mMysticshopDic;
        }

        /// <summary>
        /// This loads separately from MysticshopDic, so requesting refresh costs does not fill the
        /// shop table.
        /// </summary>
        public Dictionary<int, MysticshopRefreshCost> MysticshopRefreshCostDic()
        {
            if (mMysticshopRefreshCostDic.Count == 0) 
            {
                LoadMysticshopRefreshCost();
            }
            return mMysticshopRefreshCostDic;
        }

        /// <summary>
        /// The first call triggers LoadNPC, and later calls return the cached dictionary as long as
        /// it is non-empty.
        /// </summary>
        public Dictionary<int, NPC> NPCDic()
        {
            if (mNPCDic.Count == 0) 
            {
                LoadNPC();
            }
            return mNPCDic;
        }

        /// <summary>
        /// The Office accessors below each hold their own dictionary, and none of them loads
        /// another.
        /// </summary>
        public Dictionary<int, Office> OfficeDic()
        {
            if (mOfficeDic.Count == 0) 
            {
                LoadOffice();
            }
            return mOfficeDic;
        }

        /// <summary>
        /// Trace: the first call finds Count 0 and runs LoadOfficeBase. With rows present, later
        /// calls skip straight to the return.
        /// </summary>
        public Dictionary<int, OfficeBase> OfficeBaseDic()
        {
            if (mOfficeBaseDic.Count == 0) 
            {
                LoadOfficeBase();
            }
            return mOfficeBaseDic;
        }

        /// <summary>
        /// An empty load result is retried on each call, because zero entries never stop the branch
        /// from being taken.
        /// </summary>
        public Dictionary<int, OfficePrestigeLevel> OfficePrestigeLevelDic()
        {
            if (mOfficePrestigeLevelDic.Count == 0) 
            {
                LoadOfficePrestigeLevel();
            }
            return mOfficePrestigeLevelDic;
        }

        /// <summary>
        /// This returns the shared dictionary, so edits made through it persist for all later
        /// readers.
        /// </summary>
        public Dictionary<int, OfficeType> OfficeTypeDic()
        {
            if (mOfficeTypeDic.Count == 0) 
            {
                LoadOfficeType();
            }
            return mOfficeTypeDic;
        }

        /// <summary>
        /// Code that needs Parameters pays the load cost on its first request, and every request
        /// after that only reads Count.
        /// </summary>
        public Dictionary<int, Parameters> ParametersDic()
        {
            if (mParametersDic.Count == 0) 
            {
                LoadParameters();
            }
            return mParametersDic;
        }

        /// <summary>
        /// Pay rows are keyed by int. Use TryGetValue where a key may be absent, to avoid
        /// KeyNotFoundException.
        /// </summary>
        public Dictionary<int, Pay> PayDic()
        {
            if (mPayDic.Count == 0) 
            {
                LoadPay();
            }
            return mPayDic;
        }

        /// <summary>
        /// The six PeakArena accessors are independent, and calling this one fills only
        /// mPeakArenaDic.
        /// </summary>
        public Dictionary<int, PeakArena> PeakArenaDic()
        {
            if (mPeakArenaDic.Count == 0) 
            {
                LoadPeakArena();
            }
            return mPeakArenaDic;
        }

        /// <summary>
        /// The loader runs only while mPeakArenaAddTimesCostDic is empty.
        /// </summary>
        public Dictionary<int, PeakArenaAddTimesCost> PeakArenaAddTimesCostDic()
        {
            if (mPeakArenaAddTimesCostDic.Count == 0) 
            {
                LoadPeakArenaAddTimesCost();
            }
            return mPeakArenaAddTimesCostDic;
        }

        /// <summary>
        /// This uses the same check-load-return path, with its own field and loader.
        /// </summary>
        public Dictionary<int, PeakArenaBase> PeakArenaBaseDic()
        {
            if (mPeakArenaBaseDic.Count == 0) 
            {
                LoadPeakArenaBase();
            }
            return mPeakArenaBaseDic;
        }

        /// <summary>
        /// If LoadPeakArenaFormat throws, the exception reaches the caller and the field may stay
        /// empty, so a later call tries again.
        /// </summary>
        public Dictionary<int, PeakArenaFormat> PeakArenaFormatDic()
        {
            if (mPeakArenaFormatDic.Count == 0) 
            {
                LoadPeakArenaFormat();
            }
            return mPeakArenaFormatDic;
        }

        /// <summary>
        /// A non-empty dictionary is returned as is, with no reload and no copy.
        /// </summary>
        public Dictionary<int, PeakArenaMatch> PeakArenaMatchDic()
        {
            if (mPeakArenaMatchDic.Count == 0) 
            {
                LoadPeakArenaMatch();
            }
            return mPeakArenaMatchDic;
        }

        /// <summary>
        /// This is the last PeakArena table here, and its loading is unaffected by the other five.
        /// </summary>
        public Dictionary<int, PeakArenaReward> PeakArenaRewardDic()
        {
            if (mPeakArenaRewardDic.Count == 0) 
            {
                LoadPeakArenaReward();
            }
            return mPeakArenaRewardDic;
        }

        /// <summary>
        /// The first PlotDic call loads Plot, while PlotRole stays unloaded until PlotRoleDic is
        /// called.
        /// </summary>
        public Dictionary<int, Plot> PlotDic()
        {
            if (mPlotDic.Count == 0) 
            {
                LoadPlot();
            }
            return mPlotDic;
        }

        /// <summary>
        /// A caller that empties this dictionary triggers LoadPlotRole again on the next request.
        /// </summary>
        public Dictionary<int, PlotRole> PlotRoleDic()
        {
            if (mPlotRoleDic.Count == 0) 
            {
                LoadPlotRole();
            }
            return mPlotRoleDic;
        }

        /// <summary>
        /// After the first successful load, each call is a single Count read followed by the
        /// return.
        /// </summary>
        public Dictionary<int, PowerSet> PowerSetDic()
        {
            if (mPowerSetDic.Count == 0) 
            {
                LoadPowerSet();
            }
            return mPowerSetDic;
        }

        /// <summary>
        /// This is int-keyed, and the one shared dictionary is returned to every caller.
        /// </summary>
        public Dictionary<int, PrologueSubtitle> PrologueSubtitleDic()
        {
            if (mPrologueSubtitleDic.Count == 0) 
            {
                LoadPrologueSubtitle();
            }
            return mPrologueSubtitleDic;
        }

        /// <summary>
        /// The load happens only when mPromotionsBaseDic has no entries.
        /// </summary>
        public Dictionary<int, PromotionsBase> PromotionsBaseDic()
        {
            if (mPromotionsBaseDic.Count == 0) 
            {
                LoadPromotionsBase();
            }
            return mPromotionsBaseDic;
        }

        /// <summary>
        /// This follows the same lazy pattern, and adding entries to the result keeps them for all
        /// later callers.
        /// </summary>
        public Dictionary<int, PropTransformation> PropTransformationDic()
        {
            if (mPropTransformationDic.Count == 0) 
            {
                LoadPropTransformation();
            }
            return mPropTransformationDic;
        }

        /// <summary>
        /// When the table has no rows, every call runs LoadPushMessages again.
        /// </summary>
        public Dictionary<int, PushMessages> PushMessagesDic()
        {
            if (mPushMessagesDic.Count == 0) 
            {
                LoadPushMessages();
            }
            return mPushMessagesDic;
        }

        /// <summary>
        /// This returns mQuenchPropDic after filling it on first need.
        /// </summary>
        public Dictionary<int, QuenchProp> QuenchPropDic()
        {
            if (mQuenchPropDic.Count == 0) 
            {
                LoadQuenchProp();
            }
            return mQuenchPropDic;
        }

        /// <summary>
        /// This is independent of every other accessor, so the call order between tables does not
        /// matter.
        /// </summary>
        public Dictionary<int, QuestionRank> QuestionRankDic()
        {
            if (mQuestionRankDic.Count == 0) 
            {
                LoadQuestionRank();
            }
            return mQuestionRankDic;
        }

        /// <summary>
        /// The Ranking table is loaded on the first call that finds its dictionary empty.
        /// </summary>
        public Dictionary<int, Ranking> RankingDic()
        {
            if (mRankingDic.Count == 0) 
            {
                LoadRanking();
            }
            return mRankingDic;
        }

        /// <summary>
        /// RecruitBase and RecruitShowList load separately, each only through its own accessor.
        /// </summary>
        public Dictionary<int, RecruitBase> RecruitBaseDic()
        {
            if (mRecruitBaseDic.Count == 0) 
            {
                LoadRecruitBase();
            }
            return mRecruitBaseDic;
        }

        /// <summary>
        /// This returns the live dictionary, so enumerating it while it is being modified throws
        /// InvalidOperationException.
        /// </summary>
        public Dictionary<int, RecruitShowList> RecruitShowListDic()
        {
            if (mRecruitShowListDic.Count == 0) 
            {
                LoadRecruitShowList();
            }
            return mRecruitShowListDic;
        }

        /// <summary>
        /// The three Relics accessors each guard only their own field.
        /// </summary>
        public Dictionary<int, RelicsStrength> RelicsStrengthDic()
        {
            if (mRelicsStrengthDic.Count == 0) 
            {
                LoadRelicsStrength();
            }
            return mRelicsStrengthDic;
        }

        /// <summary>
        /// Trace: the first call runs LoadRelicsTask, and with rows present a later call returns
        /// without loading.
        /// </summary>
        public Dictionary<int, RelicsTask> RelicsTaskDic()
        {
            if (mRelicsTaskDic.Count == 0) 
            {
                LoadRelicsTask();
            }
            return mRelicsTaskDic;
        }

        /// <summary>
        /// This is the last Relics table. A zero count after loading means the next call retries
        /// the load.
        /// </summary>
        public Dictionary<int, RelicsUpgrade> RelicsUpgradeDic()
        {
            if (mRelicsUpgradeDic.Count == 0) 
            {
                LoadRelicsUpgrade();
            }
            return mRelicsUpgradeDic;
        }

        /// <summary>
        /// The lookup key is an int, and a missing key throws through the indexer.
        /// </summary>
        public Dictionary<int, Rising> RisingDic()
        {
            if (mRisingDic.Count == 0) 
            {
                LoadRising();
            }
            return mRisingDic;
        }

        /// <summary>
        /// The five Role-prefixed accessors below do not share state, and each loads only what it
        /// returns.
        /// </summary>
        public Dictionary<int, RoleAvatar> RoleAvatarDic()
        {
            if (mRoleAvatarDic.Count == 0) 
            {
                LoadRoleAvatar();
            }
            return mRoleAvatarDic;
        }

        /// <summary>
        /// Once filled, this is returned unchanged on every call until a caller empties it.
        /// </summary>
        public Dictionary<int, RoleBase> RoleBaseDic()
        {
            if (mRoleBaseDic.Count == 0) 
            {
                LoadRoleBase();
            }
            return mRoleBaseDic;
        }

        /// <summary>
        /// Only the first call, or any call that finds the dictionary emptied, pays the load cost.
        /// </summary>
        public Dictionary<int, RoleExp> RoleExpDic()
        {
            if (mRoleExpDic.Count == 0) 
            {
                LoadRoleExp();
            }
            return mRoleExpDic;
        }

        /// <summary>
        /// This returns mRoleModelDic directly, so no copy is made.
        /// </summary>
        public Dictionary<int, RoleModel> RoleModelDic()
        {
            if (mRoleModelDic.Count == 0) 
            {
                LoadRoleModel();
            }
            return mRoleModelDic;
        }

        /// <summary>
        /// RoleNameBase is loaded apart from LastName and MaleFirstName, each through its own
        /// accessor.
        /// </summary>
        public Dictionary<int, RoleNameBase> RoleNameBaseDic()
        {
            if (mRoleNameBaseDic.Count == 0) 
            {
                LoadRoleNameBase();
            }
            return mRoleNameBaseDic;
        }

        /// <summary>
        /// Rules and RulesAward use separate fields, so loading one leaves the other empty.
        /// </summary>
        public Dictionary<int, Rules> RulesDic()
        {
            if (mRulesDic.Count == 0) 
            {
                LoadRules();
            }
            return mRulesDic;
        }

        /// <summary>
        /// This uses the same guard, and a RulesAward table with no rows is reloaded on every call.
        /// </summary>
        public Dictionary<int, RulesAward> RulesAwardDic()
        {
            if (mRulesAwardDic.Count == 0) 
            {
                LoadRulesAward();
            }
            return mRulesAwardDic;
        }

        /// <summary>
        /// Scene rows are reached by int key through the returned shared dictionary.
        /// </summary>
        public Dictionary<int, Scene> SceneDic()
        {
            if (mSceneDic.Count == 0) 
            {
                LoadScene();
            }
            return mSceneDic;
        }

        /// <summary>
        /// Because the check is Count == 0, clearing this dictionary anywhere schedules a reload.
        /// </summary>
        public Dictionary<int, SevenDayShop> SevenDayShopDic()
        {
            if (mSevenDayShopDic.Count == 0) 
            {
                LoadSevenDayShop();
            }
            return mSevenDayShopDic;
        }

        /// <summary>
        /// The SevenDay tables load independently of each other.
        /// </summary>
        public Dictionary<int, SevenDayTask> SevenDayTaskDic()
        {
            if (mSevenDayTaskDic.Count == 0) 
            {
                LoadSevenDayTask();
            }
            return mSevenDayTaskDic;
        }

        /// <summary>
        /// This is a single-field lazy load, with no effect on other tables.
        /// </summary>
        public Dictionary<int, ShareBase> ShareBaseDic()
        {
            if (mShareBaseDic.Count == 0) 
            {
                LoadShareBase();
            }
            return mShareBaseDic;
        }

        /// <summary>
        /// The first call loads ShieldWord, and subsequent calls reuse the same dictionary object.
        /// </summary>
        public Dictionary<int, ShieldWord> ShieldWordDic()
        {
            if (mShieldWordDic.Count == 0) 
            {
                LoadShieldWord();
            }
            return mShieldWordDic;
        }

        /// <summary>
        /// The three Shop-prefixed accessors each guard their own dictionary.
        /// </summary>
        public Dictionary<int, ShopReset> ShopResetDic()
        {
            if (mShopResetDic.Count == 0) 
            {
                LoadShopReset();
            }
            return mShopResetDic;
        }

        /// <summary>
        /// The load runs only when mShopitemDic is empty, and the field is returned either way.
        /// </summary>
        public Dictionary<int, Shopitem> ShopitemDic()
        {
            if (mShopitemDic.Count == 0) 
            {
                LoadShopitem();
            }
            return mShopitemDic;
        }

        /// <summary>
        /// This uses the same check-then-load path. Changes made through the result affect all
        /// callers.
        /// </summary>
        public Dictionary<int, Shopturn> ShopturnDic()
        {
            if (mShopturnDic.Count == 0) 
            {
                LoadShopturn();
            }
            return mShopturnDic;
        }

        /// <summary>
        /// SignPay and SignReward load separately on first use.
        /// </summary>
        public Dictionary<int, SignPay> SignPayDic()
        {
            if (mSignPayDic.Count == 0) 
            {
                LoadSignPay();
            }
            return mSignPayDic;
        }

        /// <summary>
        /// If LoadSignReward yields nothing, the load repeats on each call.
        /// </summary>
        public Dictionary<int, SignReward> SignRewardDic()
        {
            if (mSignRewardDic.Count == 0) 
            {
                LoadSignReward();
            }
            return mSignRewardDic;
        }

        /// <summary>
        /// Skill and the Skill-prefixed tables after it each load only through their own accessor.
        /// </summary>
        public Dictionary<int, Skill> SkillDic()
        {
            if (mSkillDic.Count == 0) 
            {
                LoadSkill();
            }
            return mSkillDic;
        }

        /// <summary>
        /// Example: calling SkillDic first leaves mSkillBaseDic empty, so the first call here still
        /// runs LoadSkillBase.
        /// </summary>
        public Dictionary<int, SkillBase> SkillBaseDic()
        {
            if (mSkillBaseDic.Count == 0) 
            {
                LoadSkillBase();
            }
            return mSkillBaseDic;
        }

        /// <summary>
        /// After loading, each call costs a single Count read.
        /// </summary>
        public Dictionary<int, SkillElement> SkillElementDic()
        {
            if (mSkillElementDic.Count == 0) 
            {
                LoadSkillElement();
            }
            return mSkillElementDic;
        }

        /// <summary>
        /// This returns the shared dictionary, never a new copy.
        /// </summary>
        public Dictionary<int, SkillGift> SkillGiftDic()
        {
            if (mSkillGiftDic.Count == 0) 
            {
                LoadSkillGift();
            }
            return mSkillGiftDic;
        }

        /// <summary>
        /// Entries are unique per int key, and a missing key throws through the indexer.
        /// </summary>
        public Dictionary<int, SkillPoint> SkillPointDic()
        {
            if (mSkillPointDic.Count == 0) 
            {
                LoadSkillPoint();
            }
            return mSkillPointDic;
        }

        /// <summary>
        /// This is keyed by string, like ModelSoundDic above, and unlike the int-keyed skill tables
        /// around it.
        /// </summary>
        public Dictionary<string, SkillSound> SkillSoundDic()
        {
            if (mSkillSoundDic.Count == 0) 
            {
                LoadSkillSound();
            }
            return mSkillSoundDic;
        }

        /// <summary>
        /// This is guarded by its own count, so it is independent of the other Skill tables.
        /// </summary>
        public Dictionary<int, SkillTree> SkillTreeDic()
        {
            if (mSkillTreeDic.Count == 0) 
            {
                LoadSkillTree();
            }
            return mSkillTreeDic;
        }

        /// <summary>
        /// The first call loads Skin, and later calls reuse the result until it is emptied.
        /// </summary>
        public Dictionary<int, Skin> SkinDic()
        {
            if (mSkinDic.Count == 0) 
            {
                LoadSkin();
            }
            return mSkinDic;
        }

        /// <summary>
        /// SnowmanBase and SnowmanQuestion load separately.
        /// </summary>
        public Dictionary<int, SnowmanBase> SnowmanBaseDic()
        {
            if (mSnowmanBaseDic.Count == 0) 
            {
                LoadSnowmanBase();
            }
            return mSnowmanBaseDic;
        }

        /// <summary>
        /// An empty result keeps the branch live, so the load runs on every call.
        /// </summary>
        public Dictionary<int, SnowmanQuestion> SnowmanQuestionDic()
        {
            if (mSnowmanQuestionDic.Count == 0) 
            {
                LoadSnowmanQuestion();
            }
            return mSnowmanQuestionDic;
        }

        /// <summary>
        /// SoulCost and SoulSkill each fill only their own field.
        /// </summary>
        public Dictionary<int, SoulCost> SoulCostDic()
        {
            if (mSoulCostDic.Count == 0) 
            {
                LoadSoulCost();
            }
            return mSoulCostDic;
        }

        /// <summary>
        /// This returns mSoulSkillDic itself, so edits persist for later callers.
        /// </summary>
        public Dictionary<int, SoulSkill> SoulSkillDic()
        {
            if (mSoulSkillDic.Count == 0) 
            {
                LoadSoulSkill();
            }
            return mSoulSkillDic;
        }

        /// <summary>
        /// Sound and SoundGroup are independent int-keyed tables, separate from the string-keyed
        /// sound tables.
        /// </summary>
        public Dictionary<int, Sound> SoundDic()
        {
            if (mSoundDic.Count == 0) 
            {
                LoadSound();
            }
            return mSoundDic;
        }

        /// <summary>
        /// The load runs once the first call finds mSoundGroupDic empty.
        /// </summary>
        public Dictionary<int, SoundGroup> SoundGroupDic()
        {
            if (mSoundGroupDic.Count == 0) 
            {
                LoadSoundGroup();
            }
            return mSoundGroupDic;
        }

        /// <summary>
        /// SpeBase and SpeRefCost load separately, each through its own accessor.
        /// </summary>
        public Dictionary<int, SpeBase> SpeBaseDic()
        {
            if (mSpeBaseDic.Count == 0) 
            {
                LoadSpeBase();
            }
            return mSpeBaseDic;
        }

        /// <summary>
        /// This uses the same lazy path, with the load cost paid on first use.
        /// </summary>
        public Dictionary<int, SpeRefCost> SpeRefCostDic()
        {
            if (mSpeRefCostDic.Count == 0) 
            {
                LoadSpeRefCost();
            }
            return mSpeRefCostDic;
        }

        /// <summary>
        /// SpiritPurchase is unrelated to StaminaPurchase as far as loading goes: each has its own
        /// field.
        /// </summary>
        public Dictionary<int, SpiritPurchase> SpiritPurchaseDic()
        {
            if (mSpiritPurchaseDic.Count == 0) 
            {
                LoadSpiritPurchase();
            }
            return mSpiritPurchaseDic;
        }

        /// <summary>
        /// Trace: the first call runs LoadStaminaPurchase, and the next call with rows present
        /// returns directly.
        /// </summary>
        public Dictionary<int, StaminaPurchase> StaminaPurchaseDic()
        {
            if (mStaminaPurchaseDic.Count == 0) 
            {
                LoadStaminaPurchase();
            }
            return mStaminaPurchaseDic;
        }

        /// <summary>
        /// Clearing the returned dictionary leads to a reload on the next call.
        /// </summary>
        public Dictionary<int, StaminaReward> StaminaRewardDic()
        {
            if (mStaminaRewardDic.Count == 0) 
            {
                LoadStaminaReward();
            }
            return mStaminaRewardDic;
        }

        /// <summary>
        /// The int-keyed rows are returned as one shared dictionary.
        /// </summary>
        public Dictionary<int, StarCondition> StarConditionDic()
        {
            if (mStarConditionDic.Count == 0) 
            {
                LoadStarCondition();
            }
            return mStarConditionDic;
        }

        /// <summary>
        /// This is loaded on first request, and every request after that returns the same object.
        /// </summary>
        public Dictionary<int, SysSwitch> SysSwitchDic()
        {
            if (mSysSwitchDic.Count == 0) 
            {
                LoadSysSwitch();
            }
            return mSysSwitchDic;
        }

        /// <summary>
        /// The Talent accessors below each check and load only their own dictionary.
        /// </summary>
        public Dictionary<int, Talent> TalentDic()
        {
            if (mTalentDic.Count == 0) 
            {
                LoadTalent();
            }
            return mTalentDic;
        }

        /// <summary>
        /// A TalentBase table with zero rows is reloaded on every call.
        /// </summary>
        public Dictionary<int, TalentBase> TalentBaseDic()
        {
            if (mTalentBaseDic.Count == 0) 
            {
                LoadTalentBase();
            }
            return mTalentBaseDic;
        }

        /// <summary>
        /// This is independent of TalentDrawFirstDic, so each loads only when asked.
        /// </summary>
        public Dictionary<int, TalentDrawChooseItem> TalentDrawChooseItemDic()
        {
            if (mTalentDrawChooseItemDic.Count == 0) 
            {
                LoadTalentDrawChooseItem();
            }
            return mTalentDrawChooseItemDic;
        }

        /// <summary>
        /// This returns the shared dictionary, so callers see each other's changes.
        /// </summary>
        public Dictionary<int, TalentDrawFirst> TalentDrawFirstDic()
        {
            if (mTalentDrawFirstDic.Count == 0) 
            {
                LoadTalentDrawFirst();
            }
            return mTalentDrawFirstDic;
        }

        /// <summary>
        /// This is the last Talent table, using the same check-load-return path.
        /// </summary>
        public Dictionary<int, TalentSkill> TalentSkillDic()
        {
            if (mTalentSkillDic.Count == 0) 
            {
                LoadTalentSkill();
            }
            return mTalentSkillDic;
        }

        /// <summary>
        /// Task here is the row type of this table as written, and the dictionary holds it by int
        /// key.
        /// </summary>
        public Dictionary<int, Task> TaskDic()
        {
            if (mTaskDic.Count == 0) 
            {
                LoadTask();
            }
            return mTaskDic;
        }

        /// <summary>
        /// TaskType loads apart from the Task table.
        /// </summary>
        public Dictionary<int, TaskType> TaskTypeDic()
        {
            if (mTaskTypeDic.Count == 0) 
            {
                LoadTaskType();
            }
            return mTaskTypeDic;
        }

        /// <summary>
        /// The five TeamChallenge accessors below share no state.
        /// </summary>
        public Dictionary<int, TeamChallengeLevel> TeamChallengeLevelDic()
        {
            if (mTeamChallengeLevelDic.Count == 0) 
            {
                LoadTeamChallengeLevel();
            }
            return mTeamChallengeLevelDic;
        }

        /// <summary>
        /// Loading happens only when mTeamChallengeLevelSearchDic is empty.
        /// </summary>
        public Dictionary<int, TeamChallengeLevelSearch> TeamChallengeLevelSearchDic()
        {
            if (mTeamChallengeLevelSearchDic.Count == 0) 
            {
                LoadTeamChallengeLevelSearch();
            }
            return mTeamChallengeLevelSearchDic;
        }

        /// <summary>
        /// This returns the same dictionary on every call once it is filled.
        /// </summary>
        public Dictionary<int, TeamChallengeMonster> TeamChallengeMonsterDic()
        {
            if (mTeamChallengeMonsterDic.Count == 0) 
            {
                LoadTeamChallengeMonster();
            }
            return mTeamChallengeMonsterDic;
        }

        /// <summary>
        /// If LoadTeamChallengePrecious throws, the exception reaches the caller and a later call
        /// retries.
        /// </summary>
        public Dictionary<int, TeamChallengePrecious> TeamChallengePreciousDic()
        {
            if (mTeamChallengePreciousDic.Count == 0) 
            {
                LoadTeamChallengePrecious();
            }
            return mTeamChallengePreciousDic;
        }

        /// <summary>
        /// This is the last TeamChallenge table, with its own field and loader.
        /// </summary>
        public Dictionary<int, TeamChallengeReward> TeamChallengeRewardDic()
        {
            if (mTeamChallengeRewardDic.Count == 0) 
            {
                LoadTeamChallengeReward();
            }
            return mTeamChallengeRewardDic;
        }

        /// <summary>
        /// ToolResult is loaded on first access, and later calls read only Count.
        /// </summary>
        public Dictionary<int, ToolResult> ToolResultDic()
        {
            if (mToolResultDic.Count == 0) 
            {
                LoadToolResult();
            }
            return mToolResultDic;
        }

        /// <summary>
        /// The int-keyed rows here are loaded once while non-empty.
        /// </summary>
        public Dictionary<int, TopCupReward> TopCupRewardDic()
        {
            if (mTopCupRewardDic.Count == 0) 
            {
                LoadTopCupReward();
            }
            return mTopCupRewardDic;
        }

        /// <summary>
        /// Tower, TowerAward and TowerNormalAward each load only through their own accessor.
        /// </summary>
        public Dictionary<int, Tower> TowerDic()
        {
            if (mTowerDic.Count == 0) 
            {
                LoadTower();
            }
            return mTowerDic;
        }

        /// <summary>
        /// Example: TowerDic being loaded does not help here. The first call still runs
        /// LoadTowerAward.
        /// </summary>
        public Dictionary<int, TowerAward> TowerAwardDic()
        {
            if (mTowerAwardDic.Count == 0) 
            {
                LoadTowerAward();
            }
            return mTowerAwardDic;
        }

        /// <summary>
        /// This uses the same lazy guard. Emptying the result triggers a reload.
        /// </summary>
        public Dictionary<int, TowerNormalAward> TowerNormalAwardDic()
        {
            if (mTowerNormalAwardDic.Count == 0) 
            {
                LoadTowerNormalAward();
            }
            return mTowerNormalAwardDic;
        }

        /// <summary>
        /// The seven Travel accessors below are independent, and each fills only its own field.
        /// </summary>
        public Dictionary<int, Travel> TravelDic()
        {
            if (mTravelDic.Count == 0) 
            {
                LoadTravel();
            }
            return mTravelDic;
        }

        /// <summary>
        /// This returns mTravelAwardDic itself after any needed load.
        /// </summary>
        public Dictionary<int, TravelAward> TravelAwardDic()
        {
            if (mTravelAwardDic.Count == 0) 
            {
                LoadTravelAward();
            }
            return mTravelAwardDic;
        }

        /// <summary>
        /// If LoadTravelBase leaves no rows, every call runs it again.
        /// </summary>
        public Dictionary<int, TravelBase> TravelBaseDic()
        {
            if (mTravelBaseDic.Count == 0) 
            {
                LoadTravelBase();
            }
            return mTravelBaseDic;
        }

        /// <summary>
        /// This uses the same check, and the first call pays the load cost.
        /// </summary>
        public Dictionary<int, TravelGroupQueue> TravelGroupQueueDic()
        {
            if (mTravelGroupQueueDic.Count == 0) 
            {
                LoadTravelGroupQueue();
            }
            return mTravelGroupQueueDic;
        }

        /// <summary>
        /// This returns the shared dictionary, so changes are visible to all later callers.
        /// </summary>
        public Dictionary<int, TravelGroupShow> TravelGroupShowDic()
        {
            if (mTravelGroupShowDic.Count == 0) 
            {
                LoadTravelGroupShow();
            }
            return mTravelGroupShowDic;
        }

        /// <summary>
        /// TravelMonster is loaded apart from the Monster tables above.
        /// </summary>
        public Dictionary<int, TravelMonster> TravelMonsterDic()
        {
            if (mTravelMonsterDic.Count == 0) 
            {
                LoadTravelMonster();
            }
            return mTravelMonsterDic;
        }

        /// <summary>
        /// This is the last Travel table, loaded when found empty.
        /// </summary>
        public Dictionary<int, TravelStageAward> TravelStageAwardDic()
        {
            if (mTravelStageAwardDic.Count == 0) 
            {
                LoadTravelStageAward();
            }
            return mTravelStageAwardDic;
        }

        /// <summary>
        /// Treasure and the Treasure-prefixed tables after it each guard their own dictionary.
        /// </summary>
        public Dictionary<int, Treasure> TreasureDic()
        {
            if (mTreasureDic.Count == 0) 
            {
                LoadTreasure();
            }
            return mTreasureDic;
        }

        /// <summary>
        /// Once filled, this is returned without further loading.
        /// </summary>
        public Dictionary<int, TreasureBase> TreasureBaseDic()
        {
            if (mTreasureBaseDic.Count == 0) 
            {
                LoadTreasureBase();
            }
            return mTreasureBaseDic;
        }

        /// <summary>
        /// This is int-keyed, and TryGetValue avoids an exception on an absent key.
        /// </summary>
        public Dictionary<int, TreasureLevel> TreasureLevelDic()
        {
            if (mTreasureLevelDic.Count == 0) 
            {
                LoadTreasureLevel();
            }
            return mTreasureLevelDic;
        }

        /// <summary>
        /// The load runs only while mTreasurePropertyDic has zero entries.
        /// </summary>
        public Dictionary<int, TreasureProperty> TreasurePropertyDic()
        {
            if (mTreasurePropertyDic.Count == 0) 
            {
                LoadTreasureProperty();
            }
            return mTreasurePropertyDic;
        }

        /// <summary>
        /// A caller that empties this dictionary schedules LoadTreasureRecycle for the next call.
        /// </summary>
        public Dictionary<int, TreasureRecycle> TreasureRecycleDic()
        {
            if (mTreasureRecycleDic.Count == 0) 
            {
                LoadTreasureRecycle();
            }
            return mTreasureRecycleDic;
        }

        /// <summary>
        /// This is the last Treasure table, with the same independent lazy load.
        /// </summary>
        public Dictionary<int, TreasureUpgradeReward> TreasureUpgradeRewardDic()
        {
            if (mTreasureUpgradeRewardDic.Count == 0) 
            {
                LoadTreasureUpgradeReward();
            }
            return mTreasureUpgradeRewardDic;
        }

        /// <summary>
        /// TrialBase, TrialRebornCost and Trialmove load separately.
        /// </summary>
        public Dictionary<int, TrialBase> TrialBaseDic()
        {
            if (mTrialBaseDic.Count == 0) 
            {
                LoadTrialBase();
            }
            return mTrialBaseDic;
        }

        /// <summary>
        /// This returns mTrialRebornCostDic after a first-use load.
        /// </summary>
        public Dictionary<int, TrialRebornCost> TrialRebornCostDic()
        {
            if (mTrialRebornCostDic.Count == 0) 
            {
                LoadTrialRebornCost();
            }
            return mTrialRebornCostDic;
        }

        /// <summary>
        /// The name Trialmove is used as it stands, and the accessor follows the same pattern.
        /// </summary>
        public Dictionary<int, Trialmove> TrialmoveDic()
        {
            if (mTrialmoveDic.Count == 0) 
            {
                LoadTrialmove();
            }
            return mTrialmoveDic;
        }

        /// <summary>
        /// Upgrade rows load on the first call that finds the dictionary empty.
        /// </summary>
        public Dictionary<int, Upgrade> UpgradeDic()
        {
            if (mUpgradeDic.Count == 0) 
            {
                LoadUpgrade();
            }
            return mUpgradeDic;
        }

        /// <summary>
        /// The six Vip accessors below each guard only their own field.
        /// </summary>
        public Dictionary<int, Vip> VipDic()
        {
            if (mVipDic.Count == 0) 
            {
                LoadVip();
            }
            return mVipDic;
        }

        /// <summary>
        /// Example: loading VipDic leaves this field empty, so its first call runs LoadVipBase.
        /// </summary>
        public Dictionary<int, VipBase> VipBaseDic()
        {
            if (mVipBaseDic.Count == 0) 
            {
                LoadVipBase();
            }
            return mVipBaseDic;
        }

        /// <summary>
        /// This returns the shared dictionary once it holds rows.
        /// </summary>
        public Dictionary<int, VipCount> VipCountDic()
        {
            if (mVipCountDic.Count == 0) 
            {
                LoadVipCount();
            }
            return mVipCountDic;
        }

        /// <summary>
        /// A VipGift table with zero rows is reloaded on every call.
        /// </summary>
        public Dictionary<int, VipGift> VipGiftDic()
        {
            if (mVipGiftDic.Count == 0) 
            {
                LoadVipGift();
            }
            return mVipGiftDic;
        }

        /// <summary>
        /// VipMounts loads apart from MountsDic and the other Mounts tables.
        /// </summary>
        public Dictionary<int, VipMounts> VipMountsDic()
        {
            if (mVipMountsDic.Count == 0) 
            {
                LoadVipMounts();
            }
            return mVipMountsDic;
        }

        /// <summary>
        /// This is the last Vip table, using the same check-load-return path.
        /// </summary>
        public Dictionary<int, VipShow> VipShowDic()
        {
            if (mVipShowDic.Count == 0) 
            {
                LoadVipShow();
            }
            return mVipShowDic;
        }

        /// <summary>
        /// Weather is loaded on first use, and later calls reuse the cached dictionary.
        /// </summary>
        public Dictionary<int, Weather> WeatherDic()
        {
            if (mWeatherDic.Count == 0) 
            {
                LoadWeather();
            }
            return mWeatherDic;
        }

        /// <summary>
        /// WorldBoss and the two WorldBoss tables after it load independently.
        /// </summary>
        public Dictionary<int, WorldBoss> WorldBossDic()
        {
            if (mWorldBossDic.Count == 0) 
            {
                LoadWorldBoss();
            }
            return mWorldBossDic;
        }

        /// <summary>
        /// This returns mWorldBossBaseDic itself. Edits made through it persist.
        /// </summary>
        public Dictionary<int, WorldBossBase> WorldBossBaseDic()
        {
            if (mWorldBossBaseDic.Count == 0) 
            {
                LoadWorldBossBase();
            }
            return mWorldBossBaseDic;
        }

        /// <summary>
        /// This is the final accessor: a load when mWorldBossCityDic is empty, then the field is
        /// returned.
        /// </summary>
        public Dictionary<int, WorldBossCity> WorldBossCityDic()
        {
            if (mWorldBossCityDic.Count == 0) 
            {
                LoadWorldBossCity();
            }
            return mWorldBossCityDic;
        }

    }
}
