/*
 * Builds and serves int-keyed lookup dictionaries for many configuration tables, with one
 * dictionary field and one list per table. The accessor methods return a shared m...Dic field and
 * call that table's Load method only while the dictionary is empty. Each Load method empties its
 * dictionary and then branches on loadFromXML. When it is true, the method hands dbPath plus the
 * table name, the dictionary and the matching dbStoreList list to LoadCommon. When it is false,
 * the method calls LoadXMLData only if the list is null or empty, then passes the dictionary and
 * list to GenDicFromList. The dbPath, loadFromXML and dbStoreList members are shared by every
 * table and read at load time, so changing them affects only loads that run afterwards.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace SanGuo.DB
{
    public partial class DBStore
    {
        /// <summary>
        /// Returns the shared mWorldBossLevelDic instance itself, not a copy, so entries a caller
        /// adds or removes are seen by every later caller. Emptiness is the only sign that the
        /// table is not loaded, so a table that yields zero rows is loaded again on every call.
        /// </summary>
        public Dictionary<int, WorldBossLevel> WorldBossLevelDic()
        {
            if (mWorldBossLevelDic.Count == 0)
            {
                // The bool returned by LoadWorldBossLevel is discarded, so this accessor returns
                // the dictionary whether or not that load succeeded.
                LoadWorldBossLevel();
            }
            return mWorldBossLevelDic;
        }

        /// <summary>
        /// Uses the same lazy rule for the reward-show table. The first call that finds
        /// mWorldBossLevelRewardShowDic empty runs LoadWorldBossLevelRewardShow, and later calls
        /// skip straight to the return.
        /// </summary>
        public Dictionary<int, WorldBossLevelRewardShow> WorldBossLevelRewardShowDic()
        {
            if (mWorldBossLevelRewardShowDic.Count == 0)
            {
                LoadWorldBossLevelRewardShow();
            }
            // Callers receive this same instance. Load methods call Clear() on their dictionary
            // before refilling it, so a reference a caller is holding is emptied and refilled in
            // place when the table is reloaded.
            return mWorldBossLevelRewardShowDic;
        }

        /// <summary>
        /// Loads the rank-reward dictionary on first use. Because the check is Count == 0 and not a
        /// separate loaded flag, this reload also happens after anything else empties
        /// mWorldBossRankRewardDic.
        /// </summary>
        public Dictionary<int, WorldBossRankReward> WorldBossRankRewardDic()
        {
            if (mWorldBossRankRewardDic.Count == 0)
            {
                LoadWorldBossRankReward();
            }
            return mWorldBossRankRewardDic;
        }

        /// <summary>
        /// Uses the lower-case relics type and mrelicsDic field as they stand, under the same rule:
        /// Loadrelics runs only when the dictionary has no entries.
        /// </summary>
        public Dictionary<int, relics> relicsDic()
        {
            if (mrelicsDic.Count == 0)
            {
                Loadrelics();
            }
            return mrelicsDic;
        }

        /// <summary>
        /// Rebuilds mASevenDayScoreAwardDic and returns the bool from whichever helper filled it.
        /// Every Load method below has this same shape and differs only in table name, record type,
        /// dictionary and list.
        /// </summary>
        public bool LoadASevenDayScoreAward()
        {
            // Only the loadFromXML branch uses this dbPath-prefixed name. The other branch passes
            // the bare table name to LoadXMLData.
            string path = dbPath + "ASevenDayScoreAward";
            // Clearing before the branch means records whose ids have left the table do not
            // survive a reload. It also means that when a helper fails, no earlier data remains to
            // fall back on.
            mASevenDayScoreAwardDic.Clear();
            // Both branches pass the same list and typeof argument. The flag only decides whether
            // LoadCommon does the work or the LoadXMLData and GenDicFromList pair does.
            if (loadFromXML)
            {
                return LoadCommon<int, ASevenDayScoreAward>(path, mASevenDayScoreAwardDic, dbStoreList.listASevenDayScoreAward, typeof(ASevenDayScoreAward));
            }
            else
            {
                // The list is refilled only when it is null or empty, so a list that already holds
                // records is reused as-is. Example: with 5 records already in
                // listASevenDayScoreAward, LoadXMLData is skipped and GenDicFromList receives
                // those 5.
                if (dbStoreList.listASevenDayScoreAward == null || dbStoreList.listASevenDayScoreAward.Count == 0)
                {
                    LoadXMLData<ASevenDayScoreAward>("ASevenDayScoreAward", dbStoreList.listASevenDayScoreAward);
                }
                // Returns GenDicFromList's bool directly. The result does not show whether the
                // list came from a fresh LoadXMLData call or was already filled.
                return GenDicFromList<int, ASevenDayScoreAward>(mASevenDayScoreAwardDic, dbStoreList.listASevenDayScoreAward, typeof(ASevenDayScoreAward));
            }
        }

        /// <summary>
        /// Rebuilds mASevenDayTaskDic from the ASevenDayTask table. The return value comes only
        /// from LoadCommon or GenDicFromList, since nothing else in the method produces a result.
        /// </summary>
        public bool LoadASevenDayTask()
        {
            string path = dbPath + "ASevenDayTask";
            mASevenDayTaskDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, ASevenDayTask>(path, mASevenDayTaskDic, dbStoreList.listASevenDayTask, typeof(ASevenDayTask));
            }
            else
            {
                // The null test comes first, and || short-circuits, so a null list never has its
                // Count read and goes straight to LoadXMLData.
                if (dbStoreList.listASevenDayTask == null || dbStoreList.listASevenDayTask.Count == 0)
                {
                    LoadXMLData<ASevenDayTask>("ASevenDayTask", dbStoreList.listASevenDayTask);
                }
                return GenDicFromList<int, ASevenDayTask>(mASevenDayTaskDic, dbStoreList.listASevenDayTask, typeof(ASevenDayTask));
            }
        }

        /// <summary>
        /// Follows the same flow for the finish-award table. If a first call leaves
        /// listASevenDayTaskFinishAward non-empty, a second call with the flag false skips
        /// LoadXMLData and rebuilds only the dictionary.
        /// </summary>
        public bool LoadASevenDayTaskFinishAward()
        {
            string path = dbPath + "ASevenDayTaskFinishAward";
            mASevenDayTaskFinishAwardDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, ASevenDayTaskFinishAward>(path, mASevenDayTaskFinishAwardDic, dbStoreList.listASevenDayTaskFinishAward, typeof(ASevenDayTaskFinishAward));
            }
            else
            {
                if (dbStoreList.listASevenDayTaskFinishAward == null || dbStoreList.listASevenDayTaskFinishAward.Count == 0)
                {
                    LoadXMLData<ASevenDayTaskFinishAward>("ASevenDayTaskFinishAward", dbStoreList.listASevenDayTaskFinishAward);
                }
                return GenDicFromList<int, ASevenDayTaskFinishAward>(mASevenDayTaskFinishAwardDic, dbStoreList.listASevenDayTaskFinishAward, typeof(ASevenDayTaskFinishAward));
            }
        }

        /// <summary>
        /// Loads the ActiveReward table into mActiveRewardDic. Example with the flag false: an
        /// empty listActiveReward triggers LoadXMLData("ActiveReward", ...) before GenDicFromList
        /// runs, while a list of 12 records goes straight to GenDicFromList.
        /// </summary>
        public bool LoadActiveReward()
        {
            string path = dbPath + "ActiveReward";
            mActiveRewardDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, ActiveReward>(path, mActiveRewardDic, dbStoreList.listActiveReward, typeof(ActiveReward));
            }
            else
            {
                if (dbStoreList.listActiveReward == null || dbStoreList.listActiveReward.Count == 0)
                {
                    LoadXMLData<ActiveReward>("ActiveReward", dbStoreList.listActiveReward);
                }
                return GenDicFromList<int, ActiveReward>(mActiveRewardDic, dbStoreList.listActiveReward, typeof(ActiveReward));
            }
        }

        /// <summary>
        /// Activity records are placed in mActivityDic under int keys. typeof(Activity) is passed
        /// alongside the generic type argument to whichever helper runs.
        /// </summary>
        public bool LoadActivity()
        {
            string path = dbPath + "Activity";
            mActivityDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, Activity>(path, mActivityDic, dbStoreList.listActivity, typeof(Activity));
            }
            else
            {
                if (dbStoreList.listActivity == null || dbStoreList.listActivity.Count == 0)
                {
                    // This literal and the suffix on dbPath above are separate strings that
                    // currently match. A rename has to change both.
                    LoadXMLData<Activity>("Activity", dbStoreList.listActivity);
                }
                return GenDicFromList<int, Activity>(mActivityDic, dbStoreList.listActivity, typeof(Activity));
            }
        }

        /// <summary>
        /// Rebuilds mActivityBaseDic from ActivityBase. The Clear() above runs whichever branch is
        /// taken, so a reload with either setting of loadFromXML starts from an empty dictionary.
        /// </summary>
        public bool LoadActivityBase()
        {
            string path = dbPath + "ActivityBase";
            mActivityBaseDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, ActivityBase>(path, mActivityBaseDic, dbStoreList.listActivityBase, typeof(ActivityBase));
            }
            else
            {
                if (dbStoreList.listActivityBase == null || dbStoreList.listActivityBase.Count == 0)
                {
                    LoadXMLData<ActivityBase>("ActivityBase", dbStoreList.listActivityBase);
                }
                return GenDicFromList<int, ActivityBase>(mActivityBaseDic, dbStoreList.listActivityBase, typeof(ActivityBase));
            }
        }

        /// <summary>
        /// Loads ActivityFight. By the time either helper runs, the previous records are already
        /// gone, so a failed load cannot leave the old contents in place.
        /// </summary>
        public bool LoadActivityFight()
        {
            string path = dbPath + "ActivityFight";
            mActivityFightDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, ActivityFight>(path, mActivityFightDic, dbStoreList.listActivityFight, typeof(ActivityFight));
            }
            else
            {
                if (dbStoreList.listActivityFight == null || dbStoreList.listActivityFight.Count == 0)
                {
                    LoadXMLData<ActivityFight>("ActivityFight", dbStoreList.listActivityFight);
                }
                return GenDicFromList<int, ActivityFight>(mActivityFightDic, dbStoreList.listActivityFight, typeof(ActivityFight));
            }
        }

        /// <summary>
        /// Rebuilds mActivityOpenDic. When loadFromXML is true, the listActivityOpen contents are
        /// not checked here; the list is simply passed to LoadCommon with the dbPath-based name.
        /// </summary>
        public bool LoadActivityOpen()
        {
            string path = dbPath + "ActivityOpen";
            mActivityOpenDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, ActivityOpen>(path, mActivityOpenDic, dbStoreList.listActivityOpen, typeof(ActivityOpen));
            }
            else
            {
                if (dbStoreList.listActivityOpen == null || dbStoreList.listActivityOpen.Count == 0)
                {
                    LoadXMLData<ActivityOpen>("ActivityOpen", dbStoreList.listActivityOpen);
                }
                return GenDicFromList<int, ActivityOpen>(mActivityOpenDic, dbStoreList.listActivityOpen, typeof(ActivityOpen));
            }
        }

        /// <summary>
        /// Loads AllRank into mAllRankDic, returning the helper's success flag to the caller
        /// unchanged.
        /// </summary>
        public bool LoadAllRank()
        {
            string path = dbPath + "AllRank";
            mAllRankDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, AllRank>(path, mAllRankDic, dbStoreList.listAllRank, typeof(AllRank));
            }
            else
            {
                if (dbStoreList.listAllRank == null || dbStoreList.listAllRank.Count == 0)
                {
                    LoadXMLData<AllRank>("AllRank", dbStoreList.listAllRank);
                }
                return GenDicFromList<int, AllRank>(mAllRankDic, dbStoreList.listAllRank, typeof(AllRank));
            }
        }

        /// <summary>
        /// Rebuilds mArenaDic from the Arena table. This method does not itself switch to the other
        /// branch when one branch fails.
        /// </summary>
        public bool LoadArena()
        {
            string path = dbPath + "Arena";
            mArenaDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, Arena>(path, mArenaDic, dbStoreList.listArena, typeof(Arena));
            }
            else
            {
                if (dbStoreList.listArena == null || dbStoreList.listArena.Count == 0)
                {
                    LoadXMLData<Arena>("Arena", dbStoreList.listArena);
                }
                return GenDicFromList<int, Arena>(mArenaDic, dbStoreList.listArena, typeof(Arena));
            }
        }

        /// <summary>
        /// Loads ArenaBase. With loadFromXML false and a null listArenaBase, the null check is
        /// true, so LoadXMLData is called with that null list before GenDicFromList.
        /// </summary>
        public bool LoadArenaBase()
        {
            string path = dbPath + "ArenaBase";
            mArenaBaseDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, ArenaBase>(path, mArenaBaseDic, dbStoreList.listArenaBase, typeof(ArenaBase));
            }
            else
            {
                if (dbStoreList.listArenaBase == null || dbStoreList.listArenaBase.Count == 0)
                {
                    LoadXMLData<ArenaBase>("ArenaBase", dbStoreList.listArenaBase);
                }
                return GenDicFromList<int, ArenaBase>(mArenaBaseDic, dbStoreList.listArenaBase, typeof(ArenaBase));
            }
        }

        /// <summary>
        /// Rebuilds mArenaRewardDic from ArenaReward and uses the same list-reuse rule: a non-empty
        /// listArenaReward is passed on without reloading.
        /// </summary>
        public bool LoadArenaReward()
        {
            string path = dbPath + "ArenaReward";
            mArenaRewardDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, ArenaReward>(path, mArenaRewardDic, dbStoreList.listArenaReward, typeof(ArenaReward));
            }
            else
            {
                if (dbStoreList.listArenaReward == null || dbStoreList.listArenaReward.Count == 0)
                {
                    LoadXMLData<ArenaReward>("ArenaReward", dbStoreList.listArenaReward);
                }
                return GenDicFromList<int, ArenaReward>(mArenaRewardDic, dbStoreList.listArenaReward, typeof(ArenaReward));
            }
        }

        /// <summary>
        /// Loads ArenaTopReward. The layout of the braces differs from the methods above, but the
        /// steps and their order are the same.
        /// </summary>
        public bool LoadArenaTopReward()
        {
            string path = dbPath + "ArenaTopReward";
            mArenaTopRewardDic.Clear();
            if (loadFromXML) {
                return LoadCommon<int, ArenaTopReward>(path, mArenaTopRewardDic, dbStoreList.listArenaTopReward, typeof(ArenaTopReward));
            }
            else {
                if (dbStoreList.listArenaTopReward == null || dbStoreList.listArenaTopReward.Count == 0) {
                    LoadXMLData<ArenaTopReward>("ArenaTopReward", dbStoreList.listArenaTopReward);
                }
                return GenDicFromList<int, ArenaTopReward>(mArenaTopRewardDic, dbStoreList.listArenaTopReward, typeof(ArenaTopReward));
            }
        }

        /// <summary>
        /// Rebuilds mArmsDic from the Arms table. Calling this repeatedly is allowed; each call
        /// clears the dictionary and builds it again.
        /// </summary>
        public bool LoadArms()
        {
            string path = dbPath + "Arms";
            mArmsDic.Clear();
            if (loadFromXML) {
                return LoadCommon<int, Arms>(path, mArmsDic, dbStoreList.listArms, typeof(Arms));
            }
            else {
                if (dbStoreList.listArms == null || dbStoreList.listArms.Count == 0) {
                    // Reached on the first load with an empty list and again on any later call if
                    // listArms is still empty at that point.
                    LoadXMLData<Arms>("Arms", dbStoreList.listArms);
                }
                return GenDicFromList<int, Arms>(mArmsDic, dbStoreList.listArms, typeof(Arms));
            }
        }

        /// <summary>
        /// Loads ArmsProp into mArmsPropDic. Because the dictionary type is Dictionary&lt;int,
        /// ArmsProp&gt;, keys are ints for every record.
        /// </summary>
        public bool LoadArmsProp()
        {
            string path = dbPath + "ArmsProp";
            mArmsPropDic.Clear();
            if (loadFromXML) {
                return LoadCommon<int, ArmsProp>(path, mArmsPropDic, dbStoreList.listArmsProp, typeof(ArmsProp));
            }
            else {
                if (dbStoreList.listArmsProp == null || dbStoreList.listArmsProp.Count == 0) {
                    LoadXMLData<ArmsProp>("ArmsProp", dbStoreList.listArmsProp);
                }
                return GenDicFromList<int, ArmsProp>(mArmsPropDic, dbStoreList.listArmsProp, typeof(ArmsProp));
            }
        }

        /// <summary>
        /// Rebuilds mArmsResDic from ArmsRes, following the same clear, branch, then build order as
        /// every other table.
        /// </summary>
        public bool LoadArmsRes()
        {
            string path = dbPath + "ArmsRes";
            mArmsResDic.Clear();
            if (loadFromXML) {
                return LoadCommon<int, ArmsRes>(path, mArmsResDic, dbStoreList.listArmsRes, typeof(ArmsRes));
            }
            else {
                if (dbStoreList.listArmsRes == null || dbStoreList.listArmsRes.Count == 0) {
                    LoadXMLData<ArmsRes>("ArmsRes", dbStoreList.listArmsRes);
                }
                return GenDicFromList<int, ArmsRes>(mArmsResDic, dbStoreList.listArmsRes, typeof(ArmsRes));
            }
        }

        /// <summary>
        /// Loads ArmsSkill. Example: with loadFromXML true, LoadCommon receives dbPath followed by
        /// "ArmsSkill", mArmsSkillDic and listArmsSkill, and its bool is returned.
        /// </summary>
        public bool LoadArmsSkill()
        {
            string path = dbPath + "ArmsSkill";
            mArmsSkillDic.Clear();
            if (loadFromXML) {
                return LoadCommon<int, ArmsSkill>(path, mArmsSkillDic, dbStoreList.listArmsSkill, typeof(ArmsSkill));
            }
            else {
                if (dbStoreList.listArmsSkill == null || dbStoreList.listArmsSkill.Count == 0) {
                    LoadXMLData<ArmsSkill>("ArmsSkill", dbStoreList.listArmsSkill);
                }
                return GenDicFromList<int, ArmsSkill>(mArmsSkillDic, dbStoreList.listArmsSkill, typeof(ArmsSkill));
            }
        }

        /// <summary>
        /// Rebuilds mArtifactDic from the Artifact table and reports success only through the
        /// returned bool.
        /// </summary>
        public bool LoadArtifact()
        {
            string path = dbPath + "Artifact";
            mArtifactDic.Clear();
            if (loadFromXML) {
                return LoadCommon<int, Artifact>(path, mArtifactDic, dbStoreList.listArtifact, typeof(Artifact));
            }
            else {
                if (dbStoreList.listArtifact == null || dbStoreList.listArtifact.Count == 0) {
                    LoadXMLData<Artifact>("Artifact", dbStoreList.listArtifact);
                }
                return GenDicFromList<int, Artifact>(mArtifactDic, dbStoreList.listArtifact, typeof(Artifact));
            }
        }

        /// <summary>
        /// Loads ArtifactSlot into mArtifactSlotDic. A caller already holding this dictionary sees
        /// it become empty at the Clear below until the helper refills it.
        /// </summary>
        public bool LoadArtifactSlot()
        {
            string path = dbPath + "ArtifactSlot";
            mArtifactSlotDic.Clear();
            if (loadFromXML) {
                return LoadCommon<int, ArtifactSlot>(path, mArtifactSlotDic, dbStoreList.listArtifactSlot, typeof(ArtifactSlot));
            }
            else {
                if (dbStoreList.listArtifactSlot == null || dbStoreList.listArtifactSlot.Count == 0) {
                    LoadXMLData<ArtifactSlot>("ArtifactSlot", dbStoreList.listArtifactSlot);
                }
                return GenDicFromList<int, ArtifactSlot>(mArtifactSlotDic, dbStoreList.listArtifactSlot, typeof(ArtifactSlot));
            }
        }

        /// <summary>
        /// Rebuilds mArtifactStarDic from ArtifactStar. The list is the data source shared by both
        /// branches for this table.
        /// </summary>
        public bool LoadArtifactStar()
        {
            string path = dbPath + "ArtifactStar";
            mArtifactStarDic.Clear();
            if (loadFromXML) {
                return LoadCommon<int, ArtifactStar>(path, mArtifactStarDic, dbStoreList.listArtifactStar, typeof(ArtifactStar));
            }
            else {
                if (dbStoreList.listArtifactStar == null || dbStoreList.listArtifactStar.Count == 0) {
                    LoadXMLData<ArtifactStar>("ArtifactStar", dbStoreList.listArtifactStar);
                }
                return GenDicFromList<int, ArtifactStar>(mArtifactStarDic, dbStoreList.listArtifactStar, typeof(ArtifactStar));
            }
        }

        /// <summary>
        /// Loads ArtifactStrengthen. With the flag false and listArtifactStrengthen already holding
        /// records, the only work is clearing and then calling GenDicFromList.
        /// </summary>
        public bool LoadArtifactStrengthen()
        {
            string path = dbPath + "ArtifactStrengthen";
            mArtifactStrengthenDic.Clear();
            if (loadFromXML) {
                return LoadCommon<int, ArtifactStrengthen>(path, mArtifactStrengthenDic, dbStoreList.listArtifactStrengthen, typeof(ArtifactStrengthen));
            }
            else {
                if (dbStoreList.listArtifactStrengthen == null || dbStoreList.listArtifactStrengthen.Count == 0) {
                    LoadXMLData<ArtifactStrengthen>("ArtifactStrengthen", dbStoreList.listArtifactStrengthen);
                }
                return GenDicFromList<int, ArtifactStrengthen>(mArtifactStrengthenDic, dbStoreList.listArtifactStrengthen, typeof(ArtifactStrengthen));
            }
        }

        /// <summary>
        /// Rebuilds mArtifactUpgradeDic from ArtifactUpgrade, and the caller receives the helper's
        /// bool.
        /// </summary>
        public bool LoadArtifactUpgrade()
        {
            string path = dbPath + "ArtifactUpgrade";
            mArtifactUpgradeDic.Clear();
            if (loadFromXML) {
                return LoadCommon<int, ArtifactUpgrade>(path, mArtifactUpgradeDic, dbStoreList.listArtifactUpgrade, typeof(ArtifactUpgrade));
            }
            else {
                if (dbStoreList.listArtifactUpgrade == null || dbStoreList.listArtifactUpgrade.Count == 0) {
                    LoadXMLData<ArtifactUpgrade>("ArtifactUpgrade", dbStoreList.listArtifactUpgrade);
                }
                return GenDicFromList<int, ArtifactUpgrade>(mArtifactUpgradeDic, dbStoreList.listArtifactUpgrade, typeof(ArtifactUpgrade));
            }
        }

        /// <summary>
        /// Loads ArtifactWash into mArtifactWashDic using the same conditional list refill as the
        /// other tables.
        /// </summary>
        public bool LoadArtifactWash()
        {
            string path = dbPath + "ArtifactWash";
            mArtifactWashDic.Clear();
            if (loadFromXML) {
                return LoadCommon<int, ArtifactWash>(path, mArtifactWashDic, dbStoreList.listArtifactWash, typeof(ArtifactWash));
            }
            else {
                if (dbStoreList.listArtifactWash == null || dbStoreList.listArtifactWash.Count == 0) {
                    LoadXMLData<ArtifactWash>("ArtifactWash", dbStoreList.listArtifactWash);
                }
                return GenDicFromList<int, ArtifactWash>(mArtifactWashDic, dbStoreList.listArtifactWash, typeof(ArtifactWash));
            }
        }

        /// <summary>
        /// Rebuilds mAwakeDic from the Awake table. The record type, field and list names all
        /// follow the same naming pattern as the other tables.
        /// </summary>
        public bool LoadAwake()
        {
            string path = dbPath + "Awake";
            mAwakeDic.Clear();
            if (loadFromXML) {
                return LoadCommon<int, Awake>(path, mAwakeDic, dbStoreList.listAwake, typeof(Awake));
            }
            else {
                if (dbStoreList.listAwake == null || dbStoreList.listAwake.Count == 0) {
                    LoadXMLData<Awake>("Awake", dbStoreList.listAwake);
                }
                return GenDicFromList<int, Awake>(mAwakeDic, dbStoreList.listAwake, typeof(Awake));
            }
        }

        /// <summary>
        /// Loads BackGift. Both branches start from an empty mBackGiftDic because of the Clear()
        /// that comes before the branch.
        /// </summary>
        public bool LoadBackGift()
        {
            string path = dbPath + "BackGift";
            mBackGiftDic.Clear();
            if (loadFromXML) {
                return LoadCommon<int, BackGift>(path, mBackGiftDic, dbStoreList.listBackGift, typeof(BackGift));
            }
            else {
                if (dbStoreList.listBackGift == null || dbStoreList.listBackGift.Count == 0) {
                    LoadXMLData<BackGift>("BackGift", dbStoreList.listBackGift);
                }
                return GenDicFromList<int, BackGift>(mBackGiftDic, dbStoreList.listBackGift, typeof(BackGift));
            }
        }

        /// <summary>
        /// Rebuilds mBackLoginDic from BackLogin. LoadXMLData is skipped whenever listBackLogin
        /// already has at least one element.
        /// </summary>
        public bool LoadBackLogin()
        {
            string path = dbPath + "BackLogin";
            mBackLoginDic.Clear();
            if (loadFromXML) {
                return LoadCommon<int, BackLogin>(path, mBackLoginDic, dbStoreList.listBackLogin, typeof(BackLogin));
            }
            else {
                if (dbStoreList.listBackLogin == null || dbStoreList.listBackLogin.Count == 0) {
                    LoadXMLData<BackLogin>("BackLogin", dbStoreList.listBackLogin);
                }
                return GenDicFromList<int, BackLogin>(mBackLoginDic, dbStoreList.listBackLogin, typeof(BackLogin));
            }
        }

        /// <summary>
        /// Loads BackPay into mBackPayDic and returns whether the chosen helper reported success.
        /// </summary>
        public bool LoadBackPay()
        {
            string path = dbPath + "BackPay";
            mBackPayDic.Clear();
            if (loadFromXML) {
                return LoadCommon<int, BackPay>(path, mBackPayDic, dbStoreList.listBackPay, typeof(BackPay));
            }
            else {
                if (dbStoreList.listBackPay == null || dbStoreList.listBackPay.Count == 0) {
                    LoadXMLData<BackPay>("BackPay", dbStoreList.listBackPay);
                }
                return GenDicFromList<int, BackPay>(mBackPayDic, dbStoreList.listBackPay, typeof(BackPay));
            }
        }

        /// <summary>
        /// Rebuilds mBarbarianDic from the Barbarian table. Each Barbarian-prefixed table below has
        /// its own list and dictionary, so loading one does not fill the others.
        /// </summary>
        public bool LoadBarbarian()
        {
            string path = dbPath + "Barbarian";
            mBarbarianDic.Clear();
            if (loadFromXML) {
                return LoadCommon<int, Barbarian>(path, mBarbarianDic, dbStoreList.listBarbarian, typeof(Barbarian));
            }
            else {
                if (dbStoreList.listBarbarian == null || dbStoreList.listBarbarian.Count == 0) {
                    LoadXMLData<Barbarian>("Barbarian", dbStoreList.listBarbarian);
                }
                return GenDicFromList<int, Barbarian>(mBarbarianDic, dbStoreList.listBarbarian, typeof(Barbarian));
            }
        }

        /// <summary>
        /// Loads BarbarianBase. Example: an empty listBarbarianBase with the flag false leads to
        /// LoadXMLData("BarbarianBase", ...) and then GenDicFromList.
        /// </summary>
        public bool LoadBarbarianBase()
        {
            string path = dbPath + "BarbarianBase";
            mBarbarianBaseDic.Clear();
            if (loadFromXML) {
                return LoadCommon<int, BarbarianBase>(path, mBarbarianBaseDic, dbStoreList.listBarbarianBase, typeof(BarbarianBase));
            }
            else {
                if (dbStoreList.listBarbarianBase == null || dbStoreList.listBarbarianBase.Count == 0) {
                    LoadXMLData<BarbarianBase>("BarbarianBase", dbStoreList.listBarbarianBase);
                }
                return GenDicFromList<int, BarbarianBase>(mBarbarianBaseDic, dbStoreList.listBarbarianBase, typeof(BarbarianBase));
            }
        }

        /// <summary>
        /// Rebuilds mBarbarianEventDic from BarbarianEvent under the same clear-then-fill order.
        /// </summary>
        public bool LoadBarbarianEvent()
        {
            string path = dbPath + "BarbarianEvent";
            mBarbarianEventDic.Clear();
            if (loadFromXML) {
                return LoadCommon<int, BarbarianEvent>(path, mBarbarianEventDic, dbStoreList.listBarbarianEvent, typeof(BarbarianEvent));
            }
            else {
                if (dbStoreList.listBarbarianEvent == null || dbStoreList.listBarbarianEvent.Count == 0) {
                    LoadXMLData<BarbarianEvent>("BarbarianEvent", dbStoreList.listBarbarianEvent);
                }
                return GenDicFromList<int, BarbarianEvent>(mBarbarianEventDic, dbStoreList.listBarbarianEvent, typeof(BarbarianEvent));
            }
        }

        /// <summary>
        /// Loads BarbarianMonster into mBarbarianMonsterDic. The returned bool is the only report
        /// of success or failure to the caller.
        /// </summary>
        public bool LoadBarbarianMonster()
        {
            string path = dbPath + "BarbarianMonster";
            mBarbarianMonsterDic.Clear();
            if (loadFromXML) {
                return LoadCommon<int, BarbarianMonster>(path, mBarbarianMonsterDic, dbStoreList.listBarbarianMonster, typeof(BarbarianMonster));
            }
            else {
                if (dbStoreList.listBarbarianMonster == null || dbStoreList.listBarbarianMonster.Count == 0) {
                    LoadXMLData<BarbarianMonster>("BarbarianMonster", dbStoreList.listBarbarianMonster);
                }
                return GenDicFromList<int, BarbarianMonster>(mBarbarianMonsterDic, dbStoreList.listBarbarianMonster, typeof(BarbarianMonster));
            }
        }

        /// <summary>
        /// Rebuilds mBarbarianRankDic from BarbarianRank. A second call reuses listBarbarianRank if
        /// it is no longer empty.
        /// </summary>
        public bool LoadBarbarianRank()
        {
            string path = dbPath + "BarbarianRank";
            mBarbarianRankDic.Clear();
            if (loadFromXML) {
                return LoadCommon<int, BarbarianRank>(path, mBarbarianRankDic, dbStoreList.listBarbarianRank, typeof(BarbarianRank));
            }
            else {
                if (dbStoreList.listBarbarianRank == null || dbStoreList.listBarbarianRank.Count == 0) {
                    LoadXMLData<BarbarianRank>("BarbarianRank", dbStoreList.listBarbarianRank);
                }
                return GenDicFromList<int, BarbarianRank>(mBarbarianRankDic, dbStoreList.listBarbarianRank, typeof(BarbarianRank));
            }
        }

        /// <summary>
        /// Loads BarbarianTimesAward, passing typeof(BarbarianTimesAward) alongside the generic
        /// argument, as every table here does.
        /// </summary>
        public bool LoadBarbarianTimesAward()
        {
            string path = dbPath + "BarbarianTimesAward";
            mBarbarianTimesAwardDic.Clear();
            if (loadFromXML) {
                return LoadCommon<int, BarbarianTimesAward>(path, mBarbarianTimesAwardDic, dbStoreList.listBarbarianTimesAward, typeof(BarbarianTimesAward));
            }
            else {
                if (dbStoreList.listBarbarianTimesAward == null || dbStoreList.listBarbarianTimesAward.Count == 0) {
                    LoadXMLData<BarbarianTimesAward>("BarbarianTimesAward", dbStoreList.listBarbarianTimesAward);
                }
                return GenDicFromList<int, BarbarianTimesAward>(mBarbarianTimesAwardDic, dbStoreList.listBarbarianTimesAward, typeof(BarbarianTimesAward));
            }
        }

        /// <summary>
        /// Rebuilds mBossDropDic from the BossDrop table, emptying it before either helper runs.
        /// </summary>
        public bool LoadBossDrop()
        {
            string path = dbPath + "BossDrop";
            mBossDropDic.Clear();
            if (loadFromXML) {
                return LoadCommon<int, BossDrop>(path, mBossDropDic, dbStoreList.listBossDrop, typeof(BossDrop));
            }
            else {
                if (dbStoreList.listBossDrop == null || dbStoreList.listBossDrop.Count == 0) {
                    LoadXMLData<BossDrop>("BossDrop", dbStoreList.listBossDrop);
                }
                return GenDicFromList<int, BossDrop>(mBossDropDic, dbStoreList.listBossDrop, typeof(BossDrop));
            }
        }

        /// <summary>
        /// Loads BoxN into mBoxNDic under its own name, with the same shape as the methods above.
        /// </summary>
        public bool LoadBoxN()
        {
            string path = dbPath + "BoxN";
            mBoxNDic.Clear();
            if (loadFromXML) {
                return LoadCommon<int, BoxN>(path, mBoxNDic, dbStoreList.listBoxN, typeof(BoxN));
            }
            else {
                if (dbStoreList.listBoxN == null || dbStoreList.listBoxN.Count == 0) {
                    LoadXMLData<BoxN>("BoxN", dbStoreList.listBoxN);
                }
                return GenDicFromList<int, BoxN>(mBoxNDic, dbStoreList.listBoxN, typeof(BoxN));
            }
        }

        /// <summary>
        /// Rebuilds mBuffListDic from BuffList. Here the word List is part of the table name, and
        /// the records are still held in listBuffList.
        /// </summary>
        public bool LoadBuffList()
        {
            string path = dbPath + "BuffList";
            mBuffListDic.Clear();
            if (loadFromXML) {
                return LoadCommon<int, BuffList>(path, mBuffListDic, dbStoreList.listBuffList, typeof(BuffList));
            }
            else {
                if (dbStoreList.listBuffList == null || dbStoreList.listBuffList.Count == 0) {
                    LoadXMLData<BuffList>("BuffList", dbStoreList.listBuffList);
                }
                return GenDicFromList<int, BuffList>(mBuffListDic, dbStoreList.listBuffList, typeof(BuffList));
            }
        }

        /// <summary>
        /// Loads CampActOpen. The Camp-prefixed tables that follow are each independent and are
        /// loaded only through their own method.
        /// </summary>
        public bool LoadCampActOpen()
        {
            string path = dbPath + "CampActOpen";
            mCampActOpenDic.Clear();
            if (loadFromXML) {
                return LoadCommon<int, CampActOpen>(path, mCampActOpenDic, dbStoreList.listCampActOpen, typeof(CampActOpen));
            }
            else {
                if (dbStoreList.listCampActOpen == null || dbStoreList.listCampActOpen.Count == 0) {
                    LoadXMLData<CampActOpen>("CampActOpen", dbStoreList.listCampActOpen);
                }
                return GenDicFromList<int, CampActOpen>(mCampActOpenDic, dbStoreList.listCampActOpen, typeof(CampActOpen));
            }
        }

        /// <summary>
        /// Rebuilds mCampBaseDic from CampBase and returns the bool from LoadCommon or
        /// GenDicFromList.
        /// </summary>
        public bool LoadCampBase()
        {
            string path = dbPath + "CampBase";
            mCampBaseDic.Clear();
            if (loadFromXML) {
                return LoadCommon<int, CampBase>(path, mCampBaseDic, dbStoreList.listCampBase, typeof(CampBase));
            }
            else {
                if (dbStoreList.listCampBase == null || dbStoreList.listCampBase.Count == 0) {
                    LoadXMLData<CampBase>("CampBase", dbStoreList.listCampBase);
                }
                return GenDicFromList<int, CampBase>(mCampBaseDic, dbStoreList.listCampBase, typeof(CampBase));
            }
        }

        /// <summary>
        /// Loads CampBattlePersonalTask into its dictionary. Only the names are longer; the control
        /// flow matches the other methods.
        /// </summary>
        public bool LoadCampBattlePersonalTask()
        {
            string path = dbPath + "CampBattlePersonalTask";
            mCampBattlePersonalTaskDic.Clear();
            if (loadFromXML) {
                return LoadCommon<int, CampBattlePersonalTask>(path, mCampBattlePersonalTaskDic, dbStoreList.listCampBattlePersonalTask, typeof(CampBattlePersonalTask));
            }
            else {
                if (dbStoreList.listCampBattlePersonalTask == null || dbStoreList.listCampBattlePersonalTask.Count == 0) {
                    LoadXMLData<CampBattlePersonalTask>("CampBattlePersonalTask", dbStoreList.listCampBattlePersonalTask);
                }
                return GenDicFromList<int, CampBattlePersonalTask>(mCampBattlePersonalTaskDic, dbStoreList.listCampBattlePersonalTask, typeof(CampBattlePersonalTask));
            }
        }

        /// <summary>
        /// Rebuilds mCampBattleSlotDic from CampBattleSlot, using the list as-is when it already
        /// has records.
        /// </summary>
        public bool LoadCampBattleSlot()
        {
            string path = dbPath + "CampBattleSlot";
            mCampBattleSlotDic.Clear();
            if (loadFromXML) {
                return LoadCommon<int, CampBattleSlot>(path, mCampBattleSlotDic, dbStoreList.listCampBattleSlot, typeof(CampBattleSlot));
            }
            else {
                if (dbStoreList.listCampBattleSlot == null || dbStoreList.listCampBattleSlot.Count == 0) {
                    LoadXMLData<CampBattleSlot>("CampBattleSlot", dbStoreList.listCampBattleSlot);
                }
                return GenDicFromList<int, CampBattleSlot>(mCampBattleSlotDic, dbStoreList.listCampBattleSlot, typeof(CampBattleSlot));
            }
        }

        /// <summary>
        /// Loads CampBattleSpot. Reloading clears mCampBattleSpotDic first, so ids that have left
        /// the table are dropped.
        /// </summary>
        public bool LoadCampBattleSpot()
        {
            string path = dbPath + "CampBattleSpot";
            mCampBattleSpotDic.Clear();
            if (loadFromXML) {
                return LoadCommon<int, CampBattleSpot>(path, mCampBattleSpotDic, dbStoreList.listCampBattleSpot, typeof(CampBattleSpot));
            }
            else {
                if (dbStoreList.listCampBattleSpot == null || dbStoreList.listCampBattleSpot.Count == 0) {
                    LoadXMLData<CampBattleSpot>("CampBattleSpot", dbStoreList.listCampBattleSpot);
                }
                return GenDicFromList<int, CampBattleSpot>(mCampBattleSpotDic, dbStoreList.listCampBattleSpot, typeof(CampBattleSpot));
            }
        }

        /// <summary>
        /// Rebuilds mCampBattleSpotLineDic from CampBattleSpotLine. Loading CampBattleSpot does not
        /// fill this dictionary, because each table uses its own list.
        /// </summary>
        public bool LoadCampBattleSpotLine()
        {
            string path = dbPath + "CampBattleSpotLine";
            mCampBattleSpotLineDic.Clear();
            if (loadFromXML) {
                return LoadCommon<int, CampBattleSpotLine>(path, mCampBattleSpotLineDic, dbStoreList.listCampBattleSpotLine, typeof(CampBattleSpotLine));
            }
            else {
                if (dbStoreList.listCampBattleSpotLine == null || dbStoreList.listCampBattleSpotLine.Count == 0) {
                    LoadXMLData<CampBattleSpotLine>("CampBattleSpotLine", dbStoreList.listCampBattleSpotLine);
                }
                return GenDicFromList<int, CampBattleSpotLine>(mCampBattleSpotLineDic, dbStoreList.listCampBattleSpotLine, typeof(CampBattleSpotLine));
            }
        }

        /// <summary>
        /// Loads CampBattleTask into mCampBattleTaskDic through the same two-branch flow.
        /// </summary>
        public bool LoadCampBattleTask()
        {
            string path = dbPath + "CampBattleTask";
            mCampBattleTaskDic.Clear();
            if (loadFromXML) {
                return LoadCommon<int, CampBattleTask>(path, mCampBattleTaskDic, dbStoreList.listCampBattleTask, typeof(CampBattleTask));
            }
            else {
                if (dbStoreList.listCampBattleTask == null || dbStoreList.listCampBattleTask.Count == 0) {
                    LoadXMLData<CampBattleTask>("CampBattleTask", dbStoreList.listCampBattleTask);
                }
                return GenDicFromList<int, CampBattleTask>(mCampBattleTaskDic, dbStoreList.listCampBattleTask, typeof(CampBattleTask));
            }
        }

        /// <summary>
        /// Rebuilds mCampBattleTaskOpenDic from CampBattleTaskOpen. LoadXMLData is called only for
        /// a null or empty list.
        /// </summary>
        public bool LoadCampBattleTaskOpen()
        {
            string path = dbPath + "CampBattleTaskOpen";
            mCampBattleTaskOpenDic.Clear();
            if (loadFromXML) {
                return LoadCommon<int, CampBattleTaskOpen>(path, mCampBattleTaskOpenDic, dbStoreList.listCampBattleTaskOpen, typeof(CampBattleTaskOpen));
            }
            else {
                if (dbStoreList.listCampBattleTaskOpen == null || dbStoreList.listCampBattleTaskOpen.Count == 0) {
                    LoadXMLData<CampBattleTaskOpen>("CampBattleTaskOpen", dbStoreList.listCampBattleTaskOpen);
                }
                return GenDicFromList<int, CampBattleTaskOpen>(mCampBattleTaskOpenDic, dbStoreList.listCampBattleTaskOpen, typeof(CampBattleTaskOpen));
            }
        }

        /// <summary>
        /// Loads CampGrain into mCampGrainDic, and its result, like every Load method's, comes from
        /// the helper the branch chose.
        /// </summary>
        public bool LoadCampGrain()
        {
            string path = dbPath + "CampGrain";
            mCampGrainDic.Clear();
            if (loadFromXML) {
                return LoadCommon<int, CampGrain>(path, mCampGrainDic, dbStoreList.listCampGrain, typeof(CampGrain));
            }
            else {
                if (dbStoreList.listCampGrain == null || dbStoreList.listCampGrain.Count == 0) {
                    LoadXMLData<CampGrain>("CampGrain", dbStoreList.listCampGrain);
                }
                return GenDicFromList<int, CampGrain>(mCampGrainDic, dbStoreList.listCampGrain, typeof(CampGrain));
            }
        }
    }
}
