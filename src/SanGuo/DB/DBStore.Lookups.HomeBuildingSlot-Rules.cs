/*
 * Each public getter lazily loads one table and returns a single row from it by id. When that
 * table's dictionary holds no entries, the getter first calls the matching Load method, then looks
 * the id up with TryGetValue. If the result is null, it logs a Unity warning naming the table and
 * the id. Every getter follows this path, so a miss hands the caller null instead of raising an
 * exception. No getter here touches another getter's dictionary or loader. Most ids are int.
 * HomeFightEffect, ModelSound and the seven Language getters take string ids.
 */
using UnityEngine;

namespace SanGuo.DB
{
    public partial class DBStore
    {
        /// <summary>
        /// Template for every getter below: check for an empty dictionary, load on demand, fetch by
        /// id, warn on a null result, and return the row or null.
        /// </summary>
        public HomeBuildingSlot getHomeBuildingSlot(int id)
        {
            // Starts at null so both the warning check and the return see null whenever nothing is
            // found.
            HomeBuildingSlot tbData = null;

            // Emptiness is the only load trigger, and it is rechecked on every call. If
            // LoadHomeBuildingSlot leaves the dictionary empty, the next call runs it again. Once
            // any entry exists, no later call reloads, even for ids that are missing.
            if (mHomeBuildingSlotDic.Count == 0)
            {
                LoadHomeBuildingSlot();
            }

            // TryGetValue reports a miss by setting the out value to its default, so a missing id
            // gives null rather than an exception. Its bool result is ignored, and the null check
            // below stands in for it.
            mHomeBuildingSlotDic.TryGetValue(id, out tbData);

            // The test is on the value, not on whether the key existed. An id stored with a null
            // row therefore logs the same warning as an absent id.
            if (tbData == null)
            {
                // Example: getHomeBuildingSlot(42) with no row 42 logs "Not find id = 42  in
                // HomeBuildingSlot" and carries on. Misses are not remembered, so the warning
                // repeats on every call with that id.
                Debug.LogWarning(string.Format("Not find id = {0}  in HomeBuildingSlot", id));
            }

            // On a miss the caller receives null and must check for it before reading the row.
            return tbData;
        }

        /// <summary>
        /// Same int-keyed pattern. The first call finds mHomeBuildingTypeDic empty and runs
        /// LoadHomeBuildingType before the lookup. Later calls go straight to TryGetValue once the
        /// dictionary has entries.
        /// </summary>
        public HomeBuildingType getHomeBuildingType(int id)
        {
            HomeBuildingType tbData = null;

            if (mHomeBuildingTypeDic.Count == 0)
            {
                LoadHomeBuildingType();
            }

            mHomeBuildingTypeDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in HomeBuildingType", id));
            }

            return tbData;
        }

        /// <summary>
        /// No range check is made on id. An id of 0 or a negative id goes through the same lookup
        /// and, when absent, returns null after a warning.
        /// </summary>
        public HomeChallenge getHomeChallenge(int id)
        {
            HomeChallenge tbData = null;

            if (mHomeChallengeDic.Count == 0)
            {
                LoadHomeChallenge();
            }

            mHomeChallengeDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in HomeChallenge", id));
            }

            return tbData;
        }

        /// <summary>
        /// Keyed by string, so the id must match a stored key exactly. Example:
        /// getHomeFightEffect("abc") with no such key logs "Not find id = abc  in HomeFightEffect"
        /// and returns null.
        /// </summary>
        public HomeFightEffect getHomeFightEffect(string id)
        {
            HomeFightEffect tbData = null;

            if (mHomeFightEffectDic.Count == 0)
            {
                LoadHomeFightEffect();
            }

            mHomeFightEffectDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in HomeFightEffect", id));
            }

            return tbData;
        }

        /// <summary>
        /// Only LoadHomeWorkingSlot is called here, so using this getter never triggers a load of
        /// any other table.
        /// </summary>
        public HomeWorkingSlot getHomeWorkingSlot(int id)
        {
            HomeWorkingSlot tbData = null;

            if (mHomeWorkingSlotDic.Count == 0)
            {
                LoadHomeWorkingSlot();
            }

            mHomeWorkingSlotDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in HomeWorkingSlot", id));
            }

            return tbData;
        }

        /// <summary>
        /// Trace: the first getIntroduce(3), with mIntroduceDic empty, calls LoadIntroduce and then
        /// looks up 3. A second getIntroduce(3) skips the load as long as Count is above zero.
        /// </summary>
        public Introduce getIntroduce(int id)
        {
            Introduce tbData = null;

            if (mIntroduceDic.Count == 0)
            {
                LoadIntroduce();
            }

            mIntroduceDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Introduce", id));
            }

            return tbData;
        }

        /// <summary>
        /// Item is a reference type, since the local starts at null, so a hit hands back the object
        /// held in mItemDic itself. Any change a caller makes to it is seen by every later getItem
        /// with that id.
        /// </summary>
        public Item getItem(int id)
        {
            Item tbData = null;

            if (mItemDic.Count == 0)
            {
                LoadItem();
            }

            mItemDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Item", id));
            }

            return tbData;
        }

        /// <summary>
        /// Once mKickOutReasonDic has entries, each call does only the Count check and one
        /// TryGetValue, plus a warning when the result is null.
        /// </summary>
        public KickOutReason getKickOutReason(int id)
        {
            KickOutReason tbData = null;

            if (mKickOutReasonDic.Count == 0)
            {
                LoadKickOutReason();
            }

            mKickOutReasonDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in KickOutReason", id));
            }

            return tbData;
        }

        /// <summary>
        /// Text rows are fetched by string id. A miss logs the id text and returns null, so code
        /// that displays the result has to handle null itself.
        /// </summary>
        public Language getLanguage(string id)
        {
            Language tbData = null;

            if (mLanguageDic.Count == 0)
            {
                LoadLanguage();
            }

            mLanguageDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Language", id));
            }

            return tbData;
        }

        /// <summary>
        /// LanguageCN has its own dictionary and loader. A lookup here neither loads nor consults
        /// mLanguageDic or any other language dictionary.
        /// </summary>
        public LanguageCN getLanguageCN(string id)
        {
            LanguageCN tbData = null;

            if (mLanguageCNDic.Count == 0)
            {
                LoadLanguageCN();
            }

            mLanguageCNDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in LanguageCN", id));
            }

            return tbData;
        }

        /// <summary>
        /// An id present in another language dictionary but absent from mLanguageENDic still
        /// returns null here, with a warning naming LanguageEN.
        /// </summary>
        public LanguageEN getLanguageEN(string id)
        {
            LanguageEN tbData = null;

            if (mLanguageENDic.Count == 0)
            {
                LoadLanguageEN();
            }

            mLanguageENDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in LanguageEN", id));
            }

            return tbData;
        }

        /// <summary>
        /// The id is passed to TryGetValue as given. The code does no trimming or case change
        /// before matching it against mLanguageKRDic keys.
        /// </summary>
        public LanguageKR getLanguageKR(string id)
        {
            LanguageKR tbData = null;

            if (mLanguageKRDic.Count == 0)
            {
                LoadLanguageKR();
            }

            mLanguageKRDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in LanguageKR", id));
            }

            return tbData;
        }

        /// <summary>
        /// When the id is absent from mLanguageTADic, the getter returns null rather than a value
        /// borrowed from another language table.
        /// </summary>
        public LanguageTA getLanguageTA(string id)
        {
            LanguageTA tbData = null;

            if (mLanguageTADic.Count == 0)
            {
                LoadLanguageTA();
            }

            mLanguageTADic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in LanguageTA", id));
            }

            return tbData;
        }

        /// <summary>
        /// Example: getLanguageTW("abc") with no such key logs "Not find id = abc  in LanguageTW"
        /// and returns null. Calling it again logs again.
        /// </summary>
        public LanguageTW getLanguageTW(string id)
        {
            LanguageTW tbData = null;

            if (mLanguageTWDic.Count == 0)
            {
                LoadLanguageTW();
            }

            mLanguageTWDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in LanguageTW", id));
            }

            return tbData;
        }

        /// <summary>
        /// Loading mLanguageVTDic is tied to this getter alone. Nothing in these getters loads it
        /// ahead of the first getLanguageVT call.
        /// </summary>
        public LanguageVT getLanguageVT(string id)
        {
            LanguageVT tbData = null;

            if (mLanguageVTDic.Count == 0)
            {
                LoadLanguageVT();
            }

            mLanguageVTDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in LanguageVT", id));
            }

            return tbData;
        }

        /// <summary>
        /// Once mLastNameDic holds any entry, a miss does not cause a reload. The check is on
        /// Count, not on the requested id.
        /// </summary>
        public LastName getLastName(int id)
        {
            LastName tbData = null;

            if (mLastNameDic.Count == 0)
            {
                LoadLastName();
            }

            mLastNameDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in LastName", id));
            }

            return tbData;
        }

        /// <summary>
        /// The warning text names the table, so a miss here logs "in LegendRecruitRank" and shows
        /// which getter was asked for the missing id.
        /// </summary>
        public LegendRecruitRank getLegendRecruitRank(int id)
        {
            LegendRecruitRank tbData = null;

            if (mLegendRecruitRankDic.Count == 0)
            {
                LoadLegendRecruitRank();
            }

            mLegendRecruitRankDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in LegendRecruitRank", id));
            }

            return tbData;
        }

        /// <summary>
        /// Example: with rows 1 to 10 stored, getLegendRecruitTimes(11) logs a warning and returns
        /// null. Nothing clamps the id to the last stored row.
        /// </summary>
        public LegendRecruitTimes getLegendRecruitTimes(int id)
        {
            LegendRecruitTimes tbData = null;

            if (mLegendRecruitTimesDic.Count == 0)
            {
                LoadLegendRecruitTimes();
            }

            mLegendRecruitTimesDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in LegendRecruitTimes", id));
            }

            return tbData;
        }

        /// <summary>
        /// Ids are matched exactly. There is no nearest-row or lower-id fallback, so each id a
        /// caller asks for needs its own entry.
        /// </summary>
        public LevelUpReward getLevelUpReward(int id)
        {
            LevelUpReward tbData = null;

            if (mLevelUpRewardDic.Count == 0)
            {
                LoadLevelUpReward();
            }

            mLevelUpRewardDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in LevelUpReward", id));
            }

            return tbData;
        }

        /// <summary>
        /// The getter only reads mLoadingHeroDic, after LoadLoadingHero may have run. It never adds
        /// or removes entries itself.
        /// </summary>
        public LoadingHero getLoadingHero(int id)
        {
            LoadingHero tbData = null;

            if (mLoadingHeroDic.Count == 0)
            {
                LoadLoadingHero();
            }

            mLoadingHeroDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in LoadingHero", id));
            }

            return tbData;
        }

        /// <summary>
        /// Returns null on a miss after logging. A caller that chooses an id must be ready for null
        /// when that id is not stored.
        /// </summary>
        public LoadingTips getLoadingTips(int id)
        {
            LoadingTips tbData = null;

            if (mLoadingTipsDic.Count == 0)
            {
                LoadLoadingTips();
            }

            mLoadingTipsDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in LoadingTips", id));
            }

            return tbData;
        }

        /// <summary>
        /// Trace: with mLoginActRewardDic empty, getLoginActReward(1) calls LoadLoginActReward and
        /// then TryGetValue(1). If a row is found it is returned and no warning is logged.
        /// </summary>
        public LoginActReward getLoginActReward(int id)
        {
            LoginActReward tbData = null;

            if (mLoginActRewardDic.Count == 0)
            {
                LoadLoginActReward();
            }

            mLoginActRewardDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in LoginActReward", id));
            }

            return tbData;
        }

        /// <summary>
        /// LoginLottery and LoginLotteryBase use separate dictionaries and loaders, so this getter
        /// loads only mLoginLotteryDic's table.
        /// </summary>
        public LoginLottery getLoginLottery(int id)
        {
            LoginLottery tbData = null;

            if (mLoginLotteryDic.Count == 0)
            {
                LoadLoginLottery();
            }

            mLoginLotteryDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in LoginLottery", id));
            }

            return tbData;
        }

        /// <summary>
        /// An id found in mLoginLotteryDic is not looked up here. The two getters can therefore
        /// disagree on whether an id exists.
        /// </summary>
        public LoginLotteryBase getLoginLotteryBase(int id)
        {
            LoginLotteryBase tbData = null;

            if (mLoginLotteryBaseDic.Count == 0)
            {
                LoadLoginLotteryBase();
            }

            mLoginLotteryBaseDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in LoginLotteryBase", id));
            }

            return tbData;
        }

        /// <summary>
        /// Count is tested before every lookup, so LoadLottery is called again on each request for
        /// as long as mLotteryDic has no entries.
        /// </summary>
        public Lottery getLottery(int id)
        {
            Lottery tbData = null;

            if (mLotteryDic.Count == 0)
            {
                LoadLottery();
            }

            mLotteryDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Lottery", id));
            }

            return tbData;
        }

        /// <summary>
        /// A hit returns the stored LotteryBase object itself, shared with every other caller that
        /// asks for the same id.
        /// </summary>
        public LotteryBase getLotteryBase(int id)
        {
            LotteryBase tbData = null;

            if (mLotteryBaseDic.Count == 0)
            {
                LoadLotteryBase();
            }

            mLotteryBaseDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in LotteryBase", id));
            }

            return tbData;
        }

        /// <summary>
        /// Nothing is logged on a hit. The only side effects are the possible first load and the
        /// warning on a null result.
        /// </summary>
        public LuckyTurntable getLuckyTurntable(int id)
        {
            LuckyTurntable tbData = null;

            if (mLuckyTurntableDic.Count == 0)
            {
                LoadLuckyTurntable();
            }

            mLuckyTurntableDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in LuckyTurntable", id));
            }

            return tbData;
        }

        /// <summary>
        /// Example: getLuckyTurntableBase(-1) with no row -1 reaches the warning branch and returns
        /// null. The id is not validated first.
        /// </summary>
        public LuckyTurntableBase getLuckyTurntableBase(int id)
        {
            LuckyTurntableBase tbData = null;

            if (mLuckyTurntableBaseDic.Count == 0)
            {
                LoadLuckyTurntableBase();
            }

            mLuckyTurntableBaseDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in LuckyTurntableBase", id));
            }

            return tbData;
        }

        /// <summary>
        /// Returns null whenever TryGetValue finds no entry for the id in mMaleFirstNameDic, or
        /// finds one that holds null.
        /// </summary>
        public MaleFirstName getMaleFirstName(int id)
        {
            MaleFirstName tbData = null;

            if (mMaleFirstNameDic.Count == 0)
            {
                LoadMaleFirstName();
            }

            mMaleFirstNameDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in MaleFirstName", id));
            }

            return tbData;
        }

        /// <summary>
        /// With mMineBaseDic empty, LoadMineBase runs inside this call. The load happens in
        /// whichever call to this getter comes first.
        /// </summary>
        public MineBase getMineBase(int id)
        {
            MineBase tbData = null;

            if (mMineBaseDic.Count == 0)
            {
                LoadMineBase();
            }

            mMineBaseDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in MineBase", id));
            }

            return tbData;
        }

        /// <summary>
        /// The warning passes the id to string.Format as its only argument, so the id is printed
        /// through its ToString.
        /// </summary>
        public MineProduction getMineProduction(int id)
        {
            MineProduction tbData = null;

            if (mMineProductionDic.Count == 0)
            {
                LoadMineProduction();
            }

            mMineProductionDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in MineProduction", id));
            }

            return tbData;
        }

        /// <summary>
        /// Each call does at most one load and one lookup. There is no retry after a miss.
        /// </summary>
        public MineSpeed getMineSpeed(int id)
        {
            MineSpeed tbData = null;

            if (mMineSpeedDic.Count == 0)
            {
                LoadMineSpeed();
            }

            mMineSpeedDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in MineSpeed", id));
            }

            return tbData;
        }

        /// <summary>
        /// A miss logs a warning instead of throwing, and leaves the handling of null to the
        /// caller.
        /// </summary>
        public MineUnlock getMineUnlock(int id)
        {
            MineUnlock tbData = null;

            if (mMineUnlockDic.Count == 0)
            {
                LoadMineUnlock();
            }

            mMineUnlockDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in MineUnlock", id));
            }

            return tbData;
        }

        /// <summary>
        /// String-keyed like the language getters. A miss logs the id into the ModelSound warning
        /// and returns null.
        /// </summary>
        public ModelSound getModelSound(string id)
        {
            ModelSound tbData = null;

            if (mModelSoundDic.Count == 0)
            {
                LoadModelSound();
            }

            mModelSoundDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in ModelSound", id));
            }

            return tbData;
        }

        /// <summary>
        /// Example: getMonsterBase(0) with no row 0 logs "Not find id = 0  in MonsterBase" and
        /// returns null. Zero gets no special handling.
        /// </summary>
        public MonsterBase getMonsterBase(int id)
        {
            MonsterBase tbData = null;

            if (mMonsterBaseDic.Count == 0)
            {
                LoadMonsterBase();
            }

            mMonsterBaseDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in MonsterBase", id));
            }

            return tbData;
        }

        /// <summary>
        /// MonsterProperty rows live in mMonsterPropertyDic, separate from mMonsterBaseDic, so an
        /// id valid in one getter may be missing in the other.
        /// </summary>
        public MonsterProperty getMonsterProperty(int id)
        {
            MonsterProperty tbData = null;

            if (mMonsterPropertyDic.Count == 0)
            {
                LoadMonsterProperty();
            }

            mMonsterPropertyDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in MonsterProperty", id));
            }

            return tbData;
        }

        /// <summary>
        /// A hit returns the stored MonsterStrength object, not a copy, so changes to it persist
        /// across later lookups of the same id.
        /// </summary>
        public MonsterStrength getMonsterStrength(int id)
        {
            MonsterStrength tbData = null;

            if (mMonsterStrengthDic.Count == 0)
            {
                LoadMonsterStrength();
            }

            mMonsterStrengthDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in MonsterStrength", id));
            }

            return tbData;
        }

        /// <summary>
        /// The first call runs LoadMounts only when mMountsDic has zero entries. After that, this
        /// getter never calls it again.
        /// </summary>
        public Mounts getMounts(int id)
        {
            Mounts tbData = null;

            if (mMountsDic.Count == 0)
            {
                LoadMounts();
            }

            mMountsDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Mounts", id));
            }

            return tbData;
        }

        /// <summary>
        /// Same lazy lookup over mMountsEquipDic. A null result always produces exactly one warning
        /// per call.
        /// </summary>
        public MountsEquip getMountsEquip(int id)
        {
            MountsEquip tbData = null;

            if (mMountsEquipDic.Count == 0)
            {
                LoadMountsEquip();
            }

            mMountsEquipDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in MountsEquip", id));
            }

            return tbData;
        }

        /// <summary>
        /// Separate from getMountsEquip: each reads its own dictionary, so an id that works in one
        /// can return null in the other.
        /// </summary>
        public MountsEquipment getMountsEquipment(int id)
        {
            MountsEquipment tbData = null;

            if (mMountsEquipmentDic.Count == 0)
            {
                LoadMountsEquipment();
            }

            mMountsEquipmentDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in MountsEquipment", id));
            }

            return tbData;
        }

        /// <summary>
        /// The id is used as given. Nothing here checks it against any other table before looking
        /// it up in mMountsStarDic.
        /// </summary>
        public MountsStar getMountsStar(int id)
        {
            MountsStar tbData = null;

            if (mMountsStarDic.Count == 0)
            {
                LoadMountsStar();
            }

            mMountsStarDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in MountsStar", id));
            }

            return tbData;
        }

        /// <summary>
        /// Trace: getMountsTrain(5) twice with the dictionary empty at first runs LoadMountsTrain
        /// once, provided the load leaves entries. The second call only does the lookup.
        /// </summary>
        public MountsTrain getMountsTrain(int id)
        {
            MountsTrain tbData = null;

            if (mMountsTrainDic.Count == 0)
            {
                LoadMountsTrain();
            }

            mMountsTrainDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in MountsTrain", id));
            }

            return tbData;
        }

        /// <summary>
        /// A missing id gives null plus a warning naming Mysticshop. No exception reaches the
        /// caller from the lookup.
        /// </summary>
        public Mysticshop getMysticshop(int id)
        {
            Mysticshop tbData = null;

            if (mMysticshopDic.Count == 0)
            {
                LoadMysticshop();
            }

            mMysticshopDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Mysticshop", id));
            }

            return tbData;
        }

        /// <summary>
        /// Looked up independently of getMysticshop. The two dictionaries are loaded by their own
        /// getters at their own first use.
        /// </summary>
        public MysticshopRefreshCost getMysticshopRefreshCost(int id)
        {
            MysticshopRefreshCost tbData = null;

            if (mMysticshopRefreshCostDic.Count == 0)
            {
                LoadMysticshopRefreshCost();
            }

            mMysticshopRefreshCostDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in MysticshopRefreshCost", id));
            }

            return tbData;
        }

        /// <summary>
        /// Int-keyed lookup into mNPCDic. A null result is returned to the caller after the warning
        /// is logged.
        /// </summary>
        public NPC getNPC(int id)
        {
            NPC tbData = null;

            if (mNPCDic.Count == 0)
            {
                LoadNPC();
            }

            mNPCDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in NPC", id));
            }

            return tbData;
        }

        /// <summary>
        /// Office, OfficeBase, OfficePrestigeLevel and OfficeType each have their own dictionary
        /// and loader. Calling one loads none of the others.
        /// </summary>
        public Office getOffice(int id)
        {
            Office tbData = null;

            if (mOfficeDic.Count == 0)
            {
                LoadOffice();
            }

            mOfficeDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Office", id));
            }

            return tbData;
        }

        /// <summary>
        /// Example: getOfficeBase(7) with no row 7 logs "Not find id = 7  in OfficeBase" and
        /// returns null.
        /// </summary>
        public OfficeBase getOfficeBase(int id)
        {
            OfficeBase tbData = null;

            if (mOfficeBaseDic.Count == 0)
            {
                LoadOfficeBase();
            }

            mOfficeBaseDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in OfficeBase", id));
            }

            return tbData;
        }

        /// <summary>
        /// Ids are matched exactly. There is no rounding down to the nearest stored id when the
        /// requested one is absent.
        /// </summary>
        public OfficePrestigeLevel getOfficePrestigeLevel(int id)
        {
            OfficePrestigeLevel tbData = null;

            if (mOfficePrestigeLevelDic.Count == 0)
            {
                LoadOfficePrestigeLevel();
            }

            mOfficePrestigeLevelDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in OfficePrestigeLevel", id));
            }

            return tbData;
        }

        /// <summary>
        /// After the first non-empty load, repeated calls with the same id return the same stored
        /// object each time.
        /// </summary>
        public OfficeType getOfficeType(int id)
        {
            OfficeType tbData = null;

            if (mOfficeTypeDic.Count == 0)
            {
                LoadOfficeType();
            }

            mOfficeTypeDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in OfficeType", id));
            }

            return tbData;
        }

        /// <summary>
        /// The Count check runs before every lookup, so a first call with any id, found or not,
        /// triggers LoadParameters while the dictionary is empty.
        /// </summary>
        public Parameters getParameters(int id)
        {
            Parameters tbData = null;

            if (mParametersDic.Count == 0)
            {
                LoadParameters();
            }

            mParametersDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Parameters", id));
            }

            return tbData;
        }

        /// <summary>
        /// A miss returns null with a warning naming Pay. The caller decides what to do when no row
        /// exists.
        /// </summary>
        public Pay getPay(int id)
        {
            Pay tbData = null;

            if (mPayDic.Count == 0)
            {
                LoadPay();
            }

            mPayDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Pay", id));
            }

            return tbData;
        }

        /// <summary>
        /// Lookup into mPeakArenaDic only. The other PeakArena getters below keep and load their
        /// own dictionaries.
        /// </summary>
        public PeakArena getPeakArena(int id)
        {
            PeakArena tbData = null;

            if (mPeakArenaDic.Count == 0)
            {
                LoadPeakArena();
            }

            mPeakArenaDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in PeakArena", id));
            }

            return tbData;
        }

        /// <summary>
        /// Example: with ids 1 to 5 stored, getPeakArenaAddTimesCost(6) returns null after a
        /// warning. No last-row fallback is applied.
        /// </summary>
        public PeakArenaAddTimesCost getPeakArenaAddTimesCost(int id)
        {
            PeakArenaAddTimesCost tbData = null;

            if (mPeakArenaAddTimesCostDic.Count == 0)
            {
                LoadPeakArenaAddTimesCost();
            }

            mPeakArenaAddTimesCostDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in PeakArenaAddTimesCost", id));
            }

            return tbData;
        }

        /// <summary>
        /// LoadPeakArenaBase is called only from here and only while mPeakArenaBaseDic has no
        /// entries.
        /// </summary>
        public PeakArenaBase getPeakArenaBase(int id)
        {
            PeakArenaBase tbData = null;

            if (mPeakArenaBaseDic.Count == 0)
            {
                LoadPeakArenaBase();
            }

            mPeakArenaBaseDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in PeakArenaBase", id));
            }

            return tbData;
        }

        /// <summary>
        /// A hit returns the PeakArenaFormat object held in the dictionary, shared with every other
        /// caller of the same id.
        /// </summary>
        public PeakArenaFormat getPeakArenaFormat(int id)
        {
            PeakArenaFormat tbData = null;

            if (mPeakArenaFormatDic.Count == 0)
            {
                LoadPeakArenaFormat();
            }

            mPeakArenaFormatDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in PeakArenaFormat", id));
            }

            return tbData;
        }

        /// <summary>
        /// There is no range check. Negative or zero ids go straight to TryGetValue and, when
        /// absent, produce a warning and null.
        /// </summary>
        public PeakArenaMatch getPeakArenaMatch(int id)
        {
            PeakArenaMatch tbData = null;

            if (mPeakArenaMatchDic.Count == 0)
            {
                LoadPeakArenaMatch();
            }

            mPeakArenaMatchDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in PeakArenaMatch", id));
            }

            return tbData;
        }

        /// <summary>
        /// Each miss logs again. Repeated calls with an absent id fill the log with one warning per
        /// call.
        /// </summary>
        public PeakArenaReward getPeakArenaReward(int id)
        {
            PeakArenaReward tbData = null;

            if (mPeakArenaRewardDic.Count == 0)
            {
                LoadPeakArenaReward();
            }

            mPeakArenaRewardDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in PeakArenaReward", id));
            }

            return tbData;
        }

        /// <summary>
        /// Trace: the first getPlot(1) with mPlotDic empty calls LoadPlot, then looks up 1. A later
        /// getPlot(2) skips the load if any entry exists.
        /// </summary>
        public Plot getPlot(int id)
        {
            Plot tbData = null;

            if (mPlotDic.Count == 0)
            {
                LoadPlot();
            }

            mPlotDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Plot", id));
            }

            return tbData;
        }

        /// <summary>
        /// Separate from getPlot: a PlotRole id is looked up only in mPlotRoleDic, never in
        /// mPlotDic.
        /// </summary>
        public PlotRole getPlotRole(int id)
        {
            PlotRole tbData = null;

            if (mPlotRoleDic.Count == 0)
            {
                LoadPlotRole();
            }

            mPlotRoleDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in PlotRole", id));
            }

            return tbData;
        }

        /// <summary>
        /// The warning branch tests only for null, so an id stored with a null row is reported the
        /// same way as a missing id.
        /// </summary>
        public PowerSet getPowerSet(int id)
        {
            PowerSet tbData = null;

            if (mPowerSetDic.Count == 0)
            {
                LoadPowerSet();
            }

            mPowerSetDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in PowerSet", id));
            }

            return tbData;
        }

        /// <summary>
        /// Returns null on a miss. A caller stepping through ids should expect null wherever no row
        /// is stored for an id.
        /// </summary>
        public PrologueSubtitle getPrologueSubtitle(int id)
        {
            PrologueSubtitle tbData = null;

            if (mPrologueSubtitleDic.Count == 0)
            {
                LoadPrologueSubtitle();
            }

            mPrologueSubtitleDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in PrologueSubtitle", id));
            }

            return tbData;
        }

        /// <summary>
        /// Emptiness of mPromotionsBaseDic, not the id, decides whether LoadPromotionsBase runs on
        /// this call.
        /// </summary>
        public PromotionsBase getPromotionsBase(int id)
        {
            PromotionsBase tbData = null;

            if (mPromotionsBaseDic.Count == 0)
            {
                LoadPromotionsBase();
            }

            mPromotionsBaseDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in PromotionsBase", id));
            }

            return tbData;
        }

        /// <summary>
        /// Example: getPropTransformation(-3) with no row -3 logs the warning with -3 in its text
        /// and returns null.
        /// </summary>
        public PropTransformation getPropTransformation(int id)
        {
            PropTransformation tbData = null;

            if (mPropTransformationDic.Count == 0)
            {
                LoadPropTransformation();
            }

            mPropTransformationDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in PropTransformation", id));
            }

            return tbData;
        }

        /// <summary>
        /// One dictionary, one loader, one lookup. This getter triggers no work on any other table.
        /// </summary>
        public PushMessages getPushMessages(int id)
        {
            PushMessages tbData = null;

            if (mPushMessagesDic.Count == 0)
            {
                LoadPushMessages();
            }

            mPushMessagesDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in PushMessages", id));
            }

            return tbData;
        }

        /// <summary>
        /// A found row is returned as stored. A null result is logged and passed back for the
        /// caller to check.
        /// </summary>
        public QuenchProp getQuenchProp(int id)
        {
            QuenchProp tbData = null;

            if (mQuenchPropDic.Count == 0)
            {
                LoadQuenchProp();
            }

            mQuenchPropDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in QuenchProp", id));
            }

            return tbData;
        }

        /// <summary>
        /// Ids are looked up exactly as given, with no offset or mapping applied before
        /// TryGetValue.
        /// </summary>
        public QuestionRank getQuestionRank(int id)
        {
            QuestionRank tbData = null;

            if (mQuestionRankDic.Count == 0)
            {
                LoadQuestionRank();
            }

            mQuestionRankDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in QuestionRank", id));
            }

            return tbData;
        }

        /// <summary>
        /// While mRankingDic is empty, every call runs LoadRanking before its lookup, whatever id
        /// is passed.
        /// </summary>
        public Ranking getRanking(int id)
        {
            Ranking tbData = null;

            if (mRankingDic.Count == 0)
            {
                LoadRanking();
            }

            mRankingDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Ranking", id));
            }

            return tbData;
        }

        /// <summary>
        /// Example: getRecruitBase(100) with no row 100 logs "Not find id = 100  in RecruitBase"
        /// and returns null.
        /// </summary>
        public RecruitBase getRecruitBase(int id)
        {
            RecruitBase tbData = null;

            if (mRecruitBaseDic.Count == 0)
            {
                LoadRecruitBase();
            }

            mRecruitBaseDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in RecruitBase", id));
            }

            return tbData;
        }

        /// <summary>
        /// Looked up in its own dictionary, separate from mRecruitBaseDic, so the two getters can
        /// differ on whether an id exists.
        /// </summary>
        public RecruitShowList getRecruitShowList(int id)
        {
            RecruitShowList tbData = null;

            if (mRecruitShowListDic.Count == 0)
            {
                LoadRecruitShowList();
            }

            mRecruitShowListDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in RecruitShowList", id));
            }

            return tbData;
        }

        /// <summary>
        /// RelicsStrength, RelicsTask and RelicsUpgrade each load only their own table on first
        /// use.
        /// </summary>
        public RelicsStrength getRelicsStrength(int id)
        {
            RelicsStrength tbData = null;

            if (mRelicsStrengthDic.Count == 0)
            {
                LoadRelicsStrength();
            }

            mRelicsStrengthDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in RelicsStrength", id));
            }

            return tbData;
        }

        /// <summary>
        /// A hit hands back the shared RelicsTask object, so a change made by one caller is seen by
        /// every later call with that id.
        /// </summary>
        public RelicsTask getRelicsTask(int id)
        {
            RelicsTask tbData = null;

            if (mRelicsTaskDic.Count == 0)
            {
                LoadRelicsTask();
            }

            mRelicsTaskDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in RelicsTask", id));
            }

            return tbData;
        }

        /// <summary>
        /// No fallback row is used on a miss. The method returns null after logging the id and the
        /// table name.
        /// </summary>
        public RelicsUpgrade getRelicsUpgrade(int id)
        {
            RelicsUpgrade tbData = null;

            if (mRelicsUpgradeDic.Count == 0)
            {
                LoadRelicsUpgrade();
            }

            mRelicsUpgradeDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in RelicsUpgrade", id));
            }

            return tbData;
        }

        /// <summary>
        /// Trace: with mRisingDic empty, getRising(2) calls LoadRising and then TryGetValue(2). If
        /// 2 is absent, a warning follows and null is returned.
        /// </summary>
        public Rising getRising(int id)
        {
            Rising tbData = null;

            if (mRisingDic.Count == 0)
            {
                LoadRising();
            }

            mRisingDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Rising", id));
            }

            return tbData;
        }

        /// <summary>
        /// The id goes to TryGetValue unchanged. No validation happens before the lookup or after
        /// it beyond the null check.
        /// </summary>
        public RoleAvatar getRoleAvatar(int id)
        {
            RoleAvatar tbData = null;

            if (mRoleAvatarDic.Count == 0)
            {
                LoadRoleAvatar();
            }

            mRoleAvatarDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in RoleAvatar", id));
            }

            return tbData;
        }

        /// <summary>
        /// The Count check rather than a loaded flag decides loading, so an empty mRoleBaseDic is
        /// loaded again on the next call.
        /// </summary>
        public RoleBase getRoleBase(int id)
        {
            RoleBase tbData = null;

            if (mRoleBaseDic.Count == 0)
            {
                LoadRoleBase();
            }

            mRoleBaseDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in RoleBase", id));
            }

            return tbData;
        }

        /// <summary>
        /// Example: with ids 1 to 50 stored, getRoleExp(51) logs a warning and returns null. The id
        /// is not clamped to 50.
        /// </summary>
        public RoleExp getRoleExp(int id)
        {
            RoleExp tbData = null;

            if (mRoleExpDic.Count == 0)
            {
                LoadRoleExp();
            }

            mRoleExpDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in RoleExp", id));
            }

            return tbData;
        }

        /// <summary>
        /// A stored RoleModel is returned by reference. Callers share one object per id for as long
        /// as the dictionary keeps it.
        /// </summary>
        public RoleModel getRoleModel(int id)
        {
            RoleModel tbData = null;

            if (mRoleModelDic.Count == 0)
            {
                LoadRoleModel();
            }

            mRoleModelDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in RoleModel", id));
            }

            return tbData;
        }

        /// <summary>
        /// One lookup per call. A missing id costs a warning each time it is requested.
        /// </summary>
        public RoleNameBase getRoleNameBase(int id)
        {
            RoleNameBase tbData = null;

            if (mRoleNameBaseDic.Count == 0)
            {
                LoadRoleNameBase();
            }

            mRoleNameBaseDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in RoleNameBase", id));
            }

            return tbData;
        }

        /// <summary>
        /// Like every getter here, this ends with either the stored Rules row or null, after at
        /// most one load and one warning.
        /// </summary>
        public Rules getRules(int id)
        {
            Rules tbData = null;

            if (mRulesDic.Count == 0)
            {
                LoadRules();
            }

            mRulesDic.TryGetValue(id, out tbData);

            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Rules", id));
            }

            return tbData;
        }
    }
}
