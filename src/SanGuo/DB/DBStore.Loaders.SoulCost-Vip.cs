/*
 * Each public Load method rebuilds one int-keyed lookup dictionary for a single configuration
 * table, and every one follows the same order of steps. The method first empties its dictionary,
 * so rows from an earlier load are never mixed with new ones. When the shared loadFromXML flag is
 * set, LoadCommon gets the path built from dbPath and the table name, the dictionary, the matching
 * list in dbStoreList and the row type, and its bool is returned unchanged. Otherwise the list in
 * dbStoreList is the source: LoadXMLData fills it from the bare table name only when it is null or
 * empty, and GenDicFromList then builds the dictionary from it.
 */
using ProtoBuf;
using UnityEngine;

namespace SanGuo.DB
{
    public partial class DBStore
    {
        /// <summary>
        /// Builds mSoulCostDic from the SoulCost table and returns the bool of whichever helper did
        /// the final work, so the result reports on this one table only.
        /// </summary>
        public bool LoadSoulCost()
        {
            // No separator is added between dbPath and the table name, so any separator the
            // loaders need must already end dbPath; filePath is used only by the loadFromXML
            // branch below.
            string filePath = dbPath + "SoulCost";
            // Clearing happens before the branch, so both LoadCommon and GenDicFromList always
            // receive an empty dictionary, and a reload replaces the old rows instead of adding to
            // them.
            mSoulCostDic.Clear();
            if (loadFromXML)
            {
                // The generic arguments fix the key as int and the row as SoulCost; the list from
                // dbStoreList is handed over as well, so this branch gets both the dictionary and
                // the stored list.
                return LoadCommon<int, SoulCost>(filePath, mSoulCostDic, dbStoreList.listSoulCost, typeof(SoulCost));
            }
            // The null test comes first, so Count is never read on a null list; a list that
            // already holds rows is reused and no XML is read on this path.
            if (dbStoreList.listSoulCost == null || dbStoreList.listSoulCost.Count == 0)
            {
                // Only the bare table name goes to LoadXMLData, not filePath, so dbPath plays no
                // part in this read.
                LoadXMLData<SoulCost>("SoulCost", dbStoreList.listSoulCost);
            }
            // Runs whether or not LoadXMLData ran, so the dictionary always reflects the current
            // contents of listSoulCost.
            return GenDicFromList(mSoulCostDic, dbStoreList.listSoulCost, typeof(SoulCost));
        }

        /// <summary>
        /// Same order for the SoulSkill table: clear mSoulSkillDic, then either hand everything to
        /// LoadCommon or take the list path through listSoulSkill.
        /// </summary>
        public bool LoadSoulSkill()
        {
            string filePath = dbPath + "SoulSkill";
            mSoulSkillDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, SoulSkill>(filePath, mSoulSkillDic, dbStoreList.listSoulSkill, typeof(SoulSkill));
            }
            // Example: with loadFromXML false and listSoulSkill holding 20 rows, this test fails,
            // LoadXMLData is skipped and GenDicFromList works from those 20 rows; with 0 rows the
            // list is read from XML first.
            if (dbStoreList.listSoulSkill == null || dbStoreList.listSoulSkill.Count == 0)
            {
                LoadXMLData<SoulSkill>("SoulSkill", dbStoreList.listSoulSkill);
            }
            return GenDicFromList(mSoulSkillDic, dbStoreList.listSoulSkill, typeof(SoulSkill));
        }

        /// <summary>
        /// Loads the Sound table into mSoundDic; typeof(Sound) is passed alongside the generic
        /// Sound argument to both LoadCommon and GenDicFromList.
        /// </summary>
        public bool LoadSound()
        {
            string filePath = dbPath + "Sound";
            mSoundDic.Clear();
            if (loadFromXML)
            {
                // When loadFromXML is true this return ends the method, so the dbStoreList check
                // below is never reached for Sound.
                return LoadCommon<int, Sound>(filePath, mSoundDic, dbStoreList.listSound, typeof(Sound));
            }
            if (dbStoreList.listSound == null || dbStoreList.listSound.Count == 0)
            {
                LoadXMLData<Sound>("Sound", dbStoreList.listSound);
            }
            return GenDicFromList(mSoundDic, dbStoreList.listSound, typeof(Sound));
        }

        /// <summary>
        /// Loads SoundGroup into mSoundGroupDic; the method itself names only its own dictionary
        /// and list, and does not touch the Sound data loaded by LoadSound.
        /// </summary>
        public bool LoadSoundGroup()
        {
            string filePath = dbPath + "SoundGroup";
            mSoundGroupDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, SoundGroup>(filePath, mSoundGroupDic, dbStoreList.listSoundGroup, typeof(SoundGroup));
            }
            // A list that exists but has no rows counts the same as a missing one, so an empty
            // SoundGroup entry in the store causes an XML read.
            if (dbStoreList.listSoundGroup == null || dbStoreList.listSoundGroup.Count == 0)
            {
                LoadXMLData<SoundGroup>("SoundGroup", dbStoreList.listSoundGroup);
            }
            return GenDicFromList(mSoundGroupDic, dbStoreList.listSoundGroup, typeof(SoundGroup));
        }

        /// <summary>
        /// Loads SpeBase into mSpeBaseDic; the result is true or false exactly as LoadCommon or
        /// GenDicFromList reports it, with nothing added here.
        /// </summary>
        public bool LoadSpeBase()
        {
            string filePath = dbPath + "SpeBase";
            mSpeBaseDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, SpeBase>(filePath, mSpeBaseDic, dbStoreList.listSpeBase, typeof(SpeBase));
            }
            if (dbStoreList.listSpeBase == null || dbStoreList.listSpeBase.Count == 0)
            {
                LoadXMLData<SpeBase>("SpeBase", dbStoreList.listSpeBase);
            }
            return GenDicFromList(mSpeBaseDic, dbStoreList.listSpeBase, typeof(SpeBase));
        }

        /// <summary>
        /// Loads SpeRefCost into mSpeRefCostDic using the same clear, branch and build order as the
        /// other loaders.
        /// </summary>
        public bool LoadSpeRefCost()
        {
            string filePath = dbPath + "SpeRefCost";
            mSpeRefCostDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, SpeRefCost>(filePath, mSpeRefCostDic, dbStoreList.listSpeRefCost, typeof(SpeRefCost));
            }
            if (dbStoreList.listSpeRefCost == null || dbStoreList.listSpeRefCost.Count == 0)
            {
                // LoadXMLData is given the list object from dbStoreList, so rows it adds stay
                // there, and a later call on this path finds the list filled and skips the read.
                LoadXMLData<SpeRefCost>("SpeRefCost", dbStoreList.listSpeRefCost);
            }
            return GenDicFromList(mSpeRefCostDic, dbStoreList.listSpeRefCost, typeof(SpeRefCost));
        }

        /// <summary>
        /// Loads SpiritPurchase into mSpiritPurchaseDic; repeated calls on the list path read XML
        /// at most once, provided the first read leaves rows in listSpiritPurchase.
        /// </summary>
        public bool LoadSpiritPurchase()
        {
            string filePath = dbPath + "SpiritPurchase";
            mSpiritPurchaseDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, SpiritPurchase>(filePath, mSpiritPurchaseDic, dbStoreList.listSpiritPurchase, typeof(SpiritPurchase));
            }
            if (dbStoreList.listSpiritPurchase == null || dbStoreList.listSpiritPurchase.Count == 0)
            {
                LoadXMLData<SpiritPurchase>("SpiritPurchase", dbStoreList.listSpiritPurchase);
            }
            return GenDicFromList(mSpiritPurchaseDic, dbStoreList.listSpiritPurchase, typeof(SpiritPurchase));
        }

        /// <summary>
        /// Loads StaminaPurchase into mStaminaPurchaseDic; the string "StaminaPurchase" appears in
        /// both branches and must match in both for the two sources to load the same table.
        /// </summary>
        public bool LoadStaminaPurchase()
        {
            string filePath = dbPath + "StaminaPurchase";
            mStaminaPurchaseDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, StaminaPurchase>(filePath, mStaminaPurchaseDic, dbStoreList.listStaminaPurchase, typeof(StaminaPurchase));
            }
            if (dbStoreList.listStaminaPurchase == null || dbStoreList.listStaminaPurchase.Count == 0)
            {
                LoadXMLData<StaminaPurchase>("StaminaPurchase", dbStoreList.listStaminaPurchase);
            }
            return GenDicFromList(mStaminaPurchaseDic, dbStoreList.listStaminaPurchase, typeof(StaminaPurchase));
        }

        /// <summary>
        /// Loads StaminaReward into mStaminaRewardDic through the shared three-step order.
        /// </summary>
        public bool LoadStaminaReward()
        {
            string filePath = dbPath + "StaminaReward";
            mStaminaRewardDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, StaminaReward>(filePath, mStaminaRewardDic, dbStoreList.listStaminaReward, typeof(StaminaReward));
            }
            // Example: if listStaminaReward is null, the first operand is true, Count is not
            // evaluated, and LoadXMLData is called for "StaminaReward".
            if (dbStoreList.listStaminaReward == null || dbStoreList.listStaminaReward.Count == 0)
            {
                LoadXMLData<StaminaReward>("StaminaReward", dbStoreList.listStaminaReward);
            }
            return GenDicFromList(mStaminaRewardDic, dbStoreList.listStaminaReward, typeof(StaminaReward));
        }

        /// <summary>
        /// Loads StarCondition into mStarConditionDic; the dictionary is emptied even when the
        /// later load step reports false.
        /// </summary>
        public bool LoadStarCondition()
        {
            string filePath = dbPath + "StarCondition";
            mStarConditionDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, StarCondition>(filePath, mStarConditionDic, dbStoreList.listStarCondition, typeof(StarCondition));
            }
            if (dbStoreList.listStarCondition == null || dbStoreList.listStarCondition.Count == 0)
            {
                LoadXMLData<StarCondition>("StarCondition", dbStoreList.listStarCondition);
            }
            return GenDicFromList(mStarConditionDic, dbStoreList.listStarCondition, typeof(StarCondition));
        }

        /// <summary>
        /// Loads SysSwitch into mSysSwitchDic with int keys, the same key type as every other table
        /// in this class.
        /// </summary>
        public bool LoadSysSwitch()
        {
            string filePath = dbPath + "SysSwitch";
            mSysSwitchDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, SysSwitch>(filePath, mSysSwitchDic, dbStoreList.listSysSwitch, typeof(SysSwitch));
            }
            if (dbStoreList.listSysSwitch == null || dbStoreList.listSysSwitch.Count == 0)
            {
                LoadXMLData<SysSwitch>("SysSwitch", dbStoreList.listSysSwitch);
            }
            return GenDicFromList(mSysSwitchDic, dbStoreList.listSysSwitch, typeof(SysSwitch));
        }

        /// <summary>
        /// Loads Talent into mTalentDic; which source is used depends only on loadFromXML and on
        /// whether listTalent already has rows.
        /// </summary>
        public bool LoadTalent()
        {
            string filePath = dbPath + "Talent";
            mTalentDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, Talent>(filePath, mTalentDic, dbStoreList.listTalent, typeof(Talent));
            }
            // Example: a store with 12 Talent rows and loadFromXML false leads straight to
            // GenDicFromList over those 12 rows, with no XML read.
            if (dbStoreList.listTalent == null || dbStoreList.listTalent.Count == 0)
            {
                LoadXMLData<Talent>("Talent", dbStoreList.listTalent);
            }
            return GenDicFromList(mTalentDic, dbStoreList.listTalent, typeof(Talent));
        }

        /// <summary>
        /// Loads TalentBase into mTalentBaseDic; it is kept separate from mTalentDic, and neither
        /// loader clears the other's dictionary.
        /// </summary>
        public bool LoadTalentBase()
        {
            string filePath = dbPath + "TalentBase";
            mTalentBaseDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, TalentBase>(filePath, mTalentBaseDic, dbStoreList.listTalentBase, typeof(TalentBase));
            }
            if (dbStoreList.listTalentBase == null || dbStoreList.listTalentBase.Count == 0)
            {
                LoadXMLData<TalentBase>("TalentBase", dbStoreList.listTalentBase);
            }
            return GenDicFromList(mTalentBaseDic, dbStoreList.listTalentBase, typeof(TalentBase));
        }

        /// <summary>
        /// Loads TalentDrawChooseItem into mTalentDrawChooseItemDic through the same clear, branch
        /// and build order.
        /// </summary>
        public bool LoadTalentDrawChooseItem()
        {
            string filePath = dbPath + "TalentDrawChooseItem";
            mTalentDrawChooseItemDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, TalentDrawChooseItem>(filePath, mTalentDrawChooseItemDic, dbStoreList.listTalentDrawChooseItem, typeof(TalentDrawChooseItem));
            }
            if (dbStoreList.listTalentDrawChooseItem == null || dbStoreList.listTalentDrawChooseItem.Count == 0)
            {
                LoadXMLData<TalentDrawChooseItem>("TalentDrawChooseItem", dbStoreList.listTalentDrawChooseItem);
            }
            return GenDicFromList(mTalentDrawChooseItemDic, dbStoreList.listTalentDrawChooseItem, typeof(TalentDrawChooseItem));
        }

        /// <summary>
        /// Loads TalentDrawFirst into mTalentDrawFirstDic; on the list path a store that already
        /// holds these rows is used as it stands.
        /// </summary>
        public bool LoadTalentDrawFirst()
        {
            string filePath = dbPath + "TalentDrawFirst";
            mTalentDrawFirstDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, TalentDrawFirst>(filePath, mTalentDrawFirstDic, dbStoreList.listTalentDrawFirst, typeof(TalentDrawFirst));
            }
            if (dbStoreList.listTalentDrawFirst == null || dbStoreList.listTalentDrawFirst.Count == 0)
            {
                LoadXMLData<TalentDrawFirst>("TalentDrawFirst", dbStoreList.listTalentDrawFirst);
            }
            return GenDicFromList(mTalentDrawFirstDic, dbStoreList.listTalentDrawFirst, typeof(TalentDrawFirst));
        }

        /// <summary>
        /// Loads TalentSkill into mTalentSkillDic; the string, list field, dictionary field and row
        /// type must all name the same table for the pieces to line up.
        /// </summary>
        public bool LoadTalentSkill()
        {
            string filePath = dbPath + "TalentSkill";
            mTalentSkillDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, TalentSkill>(filePath, mTalentSkillDic, dbStoreList.listTalentSkill, typeof(TalentSkill));
            }
            if (dbStoreList.listTalentSkill == null || dbStoreList.listTalentSkill.Count == 0)
            {
                LoadXMLData<TalentSkill>("TalentSkill", dbStoreList.listTalentSkill);
            }
            return GenDicFromList(mTalentSkillDic, dbStoreList.listTalentSkill, typeof(TalentSkill));
        }

        /// <summary>
        /// Loads Task into mTaskDic; the Task used in the generic and typeof arguments is whatever
        /// type that name resolves to in this namespace.
        /// </summary>
        public bool LoadTask()
        {
            string filePath = dbPath + "Task";
            mTaskDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, Task>(filePath, mTaskDic, dbStoreList.listTask, typeof(Task));
            }
            if (dbStoreList.listTask == null || dbStoreList.listTask.Count == 0)
            {
                LoadXMLData<Task>("Task", dbStoreList.listTask);
            }
            return GenDicFromList(mTaskDic, dbStoreList.listTask, typeof(Task));
        }

        /// <summary>
        /// Loads TaskType into mTaskTypeDic; the result comes from one helper call, never from
        /// both.
        /// </summary>
        public bool LoadTaskType()
        {
            string filePath = dbPath + "TaskType";
            mTaskTypeDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, TaskType>(filePath, mTaskTypeDic, dbStoreList.listTaskType, typeof(TaskType));
            }
            if (dbStoreList.listTaskType == null || dbStoreList.listTaskType.Count == 0)
            {
                LoadXMLData<TaskType>("TaskType", dbStoreList.listTaskType);
            }
            return GenDicFromList(mTaskTypeDic, dbStoreList.listTaskType, typeof(TaskType));
        }

        /// <summary>
        /// Loads TeamChallengeLevel into mTeamChallengeLevelDic through the shared three-step
        /// order.
        /// </summary>
        public bool LoadTeamChallengeLevel()
        {
            string filePath = dbPath + "TeamChallengeLevel";
            mTeamChallengeLevelDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, TeamChallengeLevel>(filePath, mTeamChallengeLevelDic, dbStoreList.listTeamChallengeLevel, typeof(TeamChallengeLevel));
            }
            if (dbStoreList.listTeamChallengeLevel == null || dbStoreList.listTeamChallengeLevel.Count == 0)
            {
                LoadXMLData<TeamChallengeLevel>("TeamChallengeLevel", dbStoreList.listTeamChallengeLevel);
            }
            return GenDicFromList(mTeamChallengeLevelDic, dbStoreList.listTeamChallengeLevel, typeof(TeamChallengeLevel));
        }

        /// <summary>
        /// Loads TeamChallengeLevelSearch into mTeamChallengeLevelSearchDic; this table gets its
        /// own list and dictionary, apart from TeamChallengeLevel's.
        /// </summary>
        public bool LoadTeamChallengeLevelSearch()
        {
            string filePath = dbPath + "TeamChallengeLevelSearch";
            mTeamChallengeLevelSearchDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, TeamChallengeLevelSearch>(filePath, mTeamChallengeLevelSearchDic, dbStoreList.listTeamChallengeLevelSearch, typeof(TeamChallengeLevelSearch));
            }
            if (dbStoreList.listTeamChallengeLevelSearch == null || dbStoreList.listTeamChallengeLevelSearch.Count == 0)
            {
                LoadXMLData<TeamChallengeLevelSearch>("TeamChallengeLevelSearch", dbStoreList.listTeamChallengeLevelSearch);
            }
            return GenDicFromList(mTeamChallengeLevelSearchDic, dbStoreList.listTeamChallengeLevelSearch, typeof(TeamChallengeLevelSearch));
        }

        /// <summary>
        /// Loads TeamChallengeMonster into mTeamChallengeMonsterDic; calling it again clears the
        /// dictionary and rebuilds it from the chosen source.
        /// </summary>
        public bool LoadTeamChallengeMonster()
        {
            string filePath = dbPath + "TeamChallengeMonster";
            mTeamChallengeMonsterDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, TeamChallengeMonster>(filePath, mTeamChallengeMonsterDic, dbStoreList.listTeamChallengeMonster, typeof(TeamChallengeMonster));
            }
            if (dbStoreList.listTeamChallengeMonster == null || dbStoreList.listTeamChallengeMonster.Count == 0)
            {
                LoadXMLData<TeamChallengeMonster>("TeamChallengeMonster", dbStoreList.listTeamChallengeMonster);
            }
            return GenDicFromList(mTeamChallengeMonsterDic, dbStoreList.listTeamChallengeMonster, typeof(TeamChallengeMonster));
        }

        /// <summary>
        /// Loads TeamChallengePrecious into mTeamChallengePreciousDic through the same clear,
        /// branch and build order.
        /// </summary>
        public bool LoadTeamChallengePrecious()
        {
            string filePath = dbPath + "TeamChallengePrecious";
            mTeamChallengePreciousDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, TeamChallengePrecious>(filePath, mTeamChallengePreciousDic, dbStoreList.listTeamChallengePrecious, typeof(TeamChallengePrecious));
            }
            if (dbStoreList.listTeamChallengePrecious == null || dbStoreList.listTeamChallengePrecious.Count == 0)
            {
                LoadXMLData<TeamChallengePrecious>("TeamChallengePrecious", dbStoreList.listTeamChallengePrecious);
            }
            return GenDicFromList(mTeamChallengePreciousDic, dbStoreList.listTeamChallengePrecious, typeof(TeamChallengePrecious));
        }

        /// <summary>
        /// Loads TeamChallengeReward into mTeamChallengeRewardDic; on the list path the XML read
        /// happens only when listTeamChallengeReward has no rows.
        /// </summary>
        public bool LoadTeamChallengeReward()
        {
            string filePath = dbPath + "TeamChallengeReward";
            mTeamChallengeRewardDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, TeamChallengeReward>(filePath, mTeamChallengeRewardDic, dbStoreList.listTeamChallengeReward, typeof(TeamChallengeReward));
            }
            if (dbStoreList.listTeamChallengeReward == null || dbStoreList.listTeamChallengeReward.Count == 0)
            {
                LoadXMLData<TeamChallengeReward>("TeamChallengeReward", dbStoreList.listTeamChallengeReward);
            }
            return GenDicFromList(mTeamChallengeRewardDic, dbStoreList.listTeamChallengeReward, typeof(TeamChallengeReward));
        }

        /// <summary>
        /// Loads ToolResult into mToolResultDic; filePath is built even on the list path, where
        /// nothing uses it.
        /// </summary>
        public bool LoadToolResult()
        {
            string filePath = dbPath + "ToolResult";
            mToolResultDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, ToolResult>(filePath, mToolResultDic, dbStoreList.listToolResult, typeof(ToolResult));
            }
            if (dbStoreList.listToolResult == null || dbStoreList.listToolResult.Count == 0)
            {
                LoadXMLData<ToolResult>("ToolResult", dbStoreList.listToolResult);
            }
            return GenDicFromList(mToolResultDic, dbStoreList.listToolResult, typeof(ToolResult));
        }

        /// <summary>
        /// Loads TopCupReward into mTopCupRewardDic through the shared three-step order.
        /// </summary>
        public bool LoadTopCupReward()
        {
            string filePath = dbPath + "TopCupReward";
            mTopCupRewardDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, TopCupReward>(filePath, mTopCupRewardDic, dbStoreList.listTopCupReward, typeof(TopCupReward));
            }
            if (dbStoreList.listTopCupReward == null || dbStoreList.listTopCupReward.Count == 0)
            {
                LoadXMLData<TopCupReward>("TopCupReward", dbStoreList.listTopCupReward);
            }
            return GenDicFromList(mTopCupRewardDic, dbStoreList.listTopCupReward, typeof(TopCupReward));
        }

        /// <summary>
        /// Loads Tower into mTowerDic; TowerAward and TowerNormalAward are loaded by their own
        /// methods and are untouched here.
        /// </summary>
        public bool LoadTower()
        {
            string filePath = dbPath + "Tower";
            mTowerDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, Tower>(filePath, mTowerDic, dbStoreList.listTower, typeof(Tower));
            }
            if (dbStoreList.listTower == null || dbStoreList.listTower.Count == 0)
            {
                LoadXMLData<Tower>("Tower", dbStoreList.listTower);
            }
            return GenDicFromList(mTowerDic, dbStoreList.listTower, typeof(Tower));
        }

        /// <summary>
        /// Loads TowerAward into mTowerAwardDic through the same clear, branch and build order.
        /// </summary>
        public bool LoadTowerAward()
        {
            string filePath = dbPath + "TowerAward";
            mTowerAwardDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, TowerAward>(filePath, mTowerAwardDic, dbStoreList.listTowerAward, typeof(TowerAward));
            }
            if (dbStoreList.listTowerAward == null || dbStoreList.listTowerAward.Count == 0)
            {
                LoadXMLData<TowerAward>("TowerAward", dbStoreList.listTowerAward);
            }
            return GenDicFromList(mTowerAwardDic, dbStoreList.listTowerAward, typeof(TowerAward));
        }

        /// <summary>
        /// Loads TowerNormalAward into mTowerNormalAwardDic; the returned bool covers only this
        /// table.
        /// </summary>
        public bool LoadTowerNormalAward()
        {
            string filePath = dbPath + "TowerNormalAward";
            mTowerNormalAwardDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, TowerNormalAward>(filePath, mTowerNormalAwardDic, dbStoreList.listTowerNormalAward, typeof(TowerNormalAward));
            }
            if (dbStoreList.listTowerNormalAward == null || dbStoreList.listTowerNormalAward.Count == 0)
            {
                LoadXMLData<TowerNormalAward>("TowerNormalAward", dbStoreList.listTowerNormalAward);
            }
            return GenDicFromList(mTowerNormalAwardDic, dbStoreList.listTowerNormalAward, typeof(TowerNormalAward));
        }

        /// <summary>
        /// Loads Travel into mTravelDic; each of the Travel tables that follow has its own list in
        /// dbStoreList and its own dictionary.
        /// </summary>
        public bool LoadTravel()
        {
            string filePath = dbPath + "Travel";
            mTravelDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, Travel>(filePath, mTravelDic, dbStoreList.listTravel, typeof(Travel));
            }
            if (dbStoreList.listTravel == null || dbStoreList.listTravel.Count == 0)
            {
                LoadXMLData<Travel>("Travel", dbStoreList.listTravel);
            }
            return GenDicFromList(mTravelDic, dbStoreList.listTravel, typeof(Travel));
        }

        /// <summary>
        /// Loads TravelAward into mTravelAwardDic through the shared three-step order.
        /// </summary>
        public bool LoadTravelAward()
        {
            string filePath = dbPath + "TravelAward";
            mTravelAwardDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, TravelAward>(filePath, mTravelAwardDic, dbStoreList.listTravelAward, typeof(TravelAward));
            }
            if (dbStoreList.listTravelAward == null || dbStoreList.listTravelAward.Count == 0)
            {
                LoadXMLData<TravelAward>("TravelAward", dbStoreList.listTravelAward);
            }
            return GenDicFromList(mTravelAwardDic, dbStoreList.listTravelAward, typeof(TravelAward));
        }

        /// <summary>
        /// Loads TravelBase into mTravelBaseDic; with loadFromXML set, the list is handed to
        /// LoadCommon instead of being checked here.
        /// </summary>
        public bool LoadTravelBase()
        {
            string filePath = dbPath + "TravelBase";
            mTravelBaseDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, TravelBase>(filePath, mTravelBaseDic, dbStoreList.listTravelBase, typeof(TravelBase));
            }
            if (dbStoreList.listTravelBase == null || dbStoreList.listTravelBase.Count == 0)
            {
                LoadXMLData<TravelBase>("TravelBase", dbStoreList.listTravelBase);
            }
            return GenDicFromList(mTravelBaseDic, dbStoreList.listTravelBase, typeof(TravelBase));
        }

        /// <summary>
        /// Loads TravelGroupQueue into mTravelGroupQueueDic through the same clear, branch and
        /// build order.
        /// </summary>
        public bool LoadTravelGroupQueue()
        {
            string filePath = dbPath + "TravelGroupQueue";
            mTravelGroupQueueDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, TravelGroupQueue>(filePath, mTravelGroupQueueDic, dbStoreList.listTravelGroupQueue, typeof(TravelGroupQueue));
            }
            if (dbStoreList.listTravelGroupQueue == null || dbStoreList.listTravelGroupQueue.Count == 0)
            {
                LoadXMLData<TravelGroupQueue>("TravelGroupQueue", dbStoreList.listTravelGroupQueue);
            }
            return GenDicFromList(mTravelGroupQueueDic, dbStoreList.listTravelGroupQueue, typeof(TravelGroupQueue));
        }

        /// <summary>
        /// Loads TravelGroupShow into mTravelGroupShowDic; an empty or null listTravelGroupShow
        /// leads to an XML read before the dictionary is built.
        /// </summary>
        public bool LoadTravelGroupShow()
        {
            string filePath = dbPath + "TravelGroupShow";
            mTravelGroupShowDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, TravelGroupShow>(filePath, mTravelGroupShowDic, dbStoreList.listTravelGroupShow, typeof(TravelGroupShow));
            }
            if (dbStoreList.listTravelGroupShow == null || dbStoreList.listTravelGroupShow.Count == 0)
            {
                LoadXMLData<TravelGroupShow>("TravelGroupShow", dbStoreList.listTravelGroupShow);
            }
            return GenDicFromList(mTravelGroupShowDic, dbStoreList.listTravelGroupShow, typeof(TravelGroupShow));
        }

        /// <summary>
        /// Loads TravelMonster into mTravelMonsterDic through the shared three-step order.
        /// </summary>
        public bool LoadTravelMonster()
        {
            string filePath = dbPath + "TravelMonster";
            mTravelMonsterDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, TravelMonster>(filePath, mTravelMonsterDic, dbStoreList.listTravelMonster, typeof(TravelMonster));
            }
            if (dbStoreList.listTravelMonster == null || dbStoreList.listTravelMonster.Count == 0)
            {
                LoadXMLData<TravelMonster>("TravelMonster", dbStoreList.listTravelMonster);
            }
            return GenDicFromList(mTravelMonsterDic, dbStoreList.listTravelMonster, typeof(TravelMonster));
        }

        /// <summary>
        /// Loads TravelStageAward into mTravelStageAwardDic; the dictionary is cleared first, so no
        /// stage rows from a previous load remain.
        /// </summary>
        public bool LoadTravelStageAward()
        {
            string filePath = dbPath + "TravelStageAward";
            mTravelStageAwardDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, TravelStageAward>(filePath, mTravelStageAwardDic, dbStoreList.listTravelStageAward, typeof(TravelStageAward));
            }
            if (dbStoreList.listTravelStageAward == null || dbStoreList.listTravelStageAward.Count == 0)
            {
                LoadXMLData<TravelStageAward>("TravelStageAward", dbStoreList.listTravelStageAward);
            }
            return GenDicFromList(mTravelStageAwardDic, dbStoreList.listTravelStageAward, typeof(TravelStageAward));
        }

        /// <summary>
        /// Loads Treasure into mTreasureDic; the related Treasure tables below each keep their own
        /// dictionary and list.
        /// </summary>
        public bool LoadTreasure()
        {
            string filePath = dbPath + "Treasure";
            mTreasureDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, Treasure>(filePath, mTreasureDic, dbStoreList.listTreasure, typeof(Treasure));
            }
            if (dbStoreList.listTreasure == null || dbStoreList.listTreasure.Count == 0)
            {
                LoadXMLData<Treasure>("Treasure", dbStoreList.listTreasure);
            }
            return GenDicFromList(mTreasureDic, dbStoreList.listTreasure, typeof(Treasure));
        }

        /// <summary>
        /// Loads TreasureBase into mTreasureBaseDic through the same clear, branch and build order.
        /// </summary>
        public bool LoadTreasureBase()
        {
            string filePath = dbPath + "TreasureBase";
            mTreasureBaseDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, TreasureBase>(filePath, mTreasureBaseDic, dbStoreList.listTreasureBase, typeof(TreasureBase));
            }
            if (dbStoreList.listTreasureBase == null || dbStoreList.listTreasureBase.Count == 0)
            {
                LoadXMLData<TreasureBase>("TreasureBase", dbStoreList.listTreasureBase);
            }
            return GenDicFromList(mTreasureBaseDic, dbStoreList.listTreasureBase, typeof(TreasureBase));
        }

        /// <summary>
        /// Loads TreasureLevel into mTreasureLevelDic; a store that already holds level rows is
        /// used without rereading XML.
        /// </summary>
        public bool LoadTreasureLevel()
        {
            string filePath = dbPath + "TreasureLevel";
            mTreasureLevelDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, TreasureLevel>(filePath, mTreasureLevelDic, dbStoreList.listTreasureLevel, typeof(TreasureLevel));
            }
            if (dbStoreList.listTreasureLevel == null || dbStoreList.listTreasureLevel.Count == 0)
            {
                LoadXMLData<TreasureLevel>("TreasureLevel", dbStoreList.listTreasureLevel);
            }
            return GenDicFromList(mTreasureLevelDic, dbStoreList.listTreasureLevel, typeof(TreasureLevel));
        }

        /// <summary>
        /// Loads TreasureProperty into mTreasurePropertyDic through the shared three-step order.
        /// </summary>
        public bool LoadTreasureProperty()
        {
            string filePath = dbPath + "TreasureProperty";
            mTreasurePropertyDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, TreasureProperty>(filePath, mTreasurePropertyDic, dbStoreList.listTreasureProperty, typeof(TreasureProperty));
            }
            if (dbStoreList.listTreasureProperty == null || dbStoreList.listTreasureProperty.Count == 0)
            {
                LoadXMLData<TreasureProperty>("TreasureProperty", dbStoreList.listTreasureProperty);
            }
            return GenDicFromList(mTreasurePropertyDic, dbStoreList.listTreasureProperty, typeof(TreasureProperty));
        }

        /// <summary>
        /// Loads TreasureRecycle into mTreasureRecycleDic; the bool returned is that of LoadCommon
        /// or GenDicFromList.
        /// </summary>
        public bool LoadTreasureRecycle()
        {
            string filePath = dbPath + "TreasureRecycle";
            mTreasureRecycleDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, TreasureRecycle>(filePath, mTreasureRecycleDic, dbStoreList.listTreasureRecycle, typeof(TreasureRecycle));
            }
            if (dbStoreList.listTreasureRecycle == null || dbStoreList.listTreasureRecycle.Count == 0)
            {
                LoadXMLData<TreasureRecycle>("TreasureRecycle", dbStoreList.listTreasureRecycle);
            }
            return GenDicFromList(mTreasureRecycleDic, dbStoreList.listTreasureRecycle, typeof(TreasureRecycle));
        }

        /// <summary>
        /// Loads TreasureUpgradeReward into mTreasureUpgradeRewardDic through the same clear,
        /// branch and build order.
        /// </summary>
        public bool LoadTreasureUpgradeReward()
        {
            string filePath = dbPath + "TreasureUpgradeReward";
            mTreasureUpgradeRewardDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, TreasureUpgradeReward>(filePath, mTreasureUpgradeRewardDic, dbStoreList.listTreasureUpgradeReward, typeof(TreasureUpgradeReward));
            }
            if (dbStoreList.listTreasureUpgradeReward == null || dbStoreList.listTreasureUpgradeReward.Count == 0)
            {
                LoadXMLData<TreasureUpgradeReward>("TreasureUpgradeReward", dbStoreList.listTreasureUpgradeReward);
            }
            return GenDicFromList(mTreasureUpgradeRewardDic, dbStoreList.listTreasureUpgradeReward, typeof(TreasureUpgradeReward));
        }

        /// <summary>
        /// Loads TrialBase into mTrialBaseDic; TrialRebornCost and Trialmove have separate loaders
        /// and dictionaries.
        /// </summary>
        public bool LoadTrialBase()
        {
            string filePath = dbPath + "TrialBase";
            mTrialBaseDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, TrialBase>(filePath, mTrialBaseDic, dbStoreList.listTrialBase, typeof(TrialBase));
            }
            if (dbStoreList.listTrialBase == null || dbStoreList.listTrialBase.Count == 0)
            {
                LoadXMLData<TrialBase>("TrialBase", dbStoreList.listTrialBase);
            }
            return GenDicFromList(mTrialBaseDic, dbStoreList.listTrialBase, typeof(TrialBase));
        }

        /// <summary>
        /// Loads TrialRebornCost into mTrialRebornCostDic through the shared three-step order.
        /// </summary>
        public bool LoadTrialRebornCost()
        {
            string filePath = dbPath + "TrialRebornCost";
            mTrialRebornCostDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, TrialRebornCost>(filePath, mTrialRebornCostDic, dbStoreList.listTrialRebornCost, typeof(TrialRebornCost));
            }
            if (dbStoreList.listTrialRebornCost == null || dbStoreList.listTrialRebornCost.Count == 0)
            {
                LoadXMLData<TrialRebornCost>("TrialRebornCost", dbStoreList.listTrialRebornCost);
            }
            return GenDicFromList(mTrialRebornCostDic, dbStoreList.listTrialRebornCost, typeof(TrialRebornCost));
        }

        /// <summary>
        /// Loads Trialmove into mTrialmoveDic; the table string keeps the lower-case m of the type
        /// name, and both branches use that same spelling.
        /// </summary>
        public bool LoadTrialmove()
        {
            string filePath = dbPath + "Trialmove";
            mTrialmoveDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, Trialmove>(filePath, mTrialmoveDic, dbStoreList.listTrialmove, typeof(Trialmove));
            }
            if (dbStoreList.listTrialmove == null || dbStoreList.listTrialmove.Count == 0)
            {
                LoadXMLData<Trialmove>("Trialmove", dbStoreList.listTrialmove);
            }
            return GenDicFromList(mTrialmoveDic, dbStoreList.listTrialmove, typeof(Trialmove));
        }

        /// <summary>
        /// Loads Upgrade into mUpgradeDic; on the list path, an empty listUpgrade is filled from
        /// XML before the dictionary is built.
        /// </summary>
        public bool LoadUpgrade()
        {
            string filePath = dbPath + "Upgrade";
            mUpgradeDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, Upgrade>(filePath, mUpgradeDic, dbStoreList.listUpgrade, typeof(Upgrade));
            }
            if (dbStoreList.listUpgrade == null || dbStoreList.listUpgrade.Count == 0)
            {
                LoadXMLData<Upgrade>("Upgrade", dbStoreList.listUpgrade);
            }
            return GenDicFromList(mUpgradeDic, dbStoreList.listUpgrade, typeof(Upgrade));
        }

        /// <summary>
        /// Loads Vip into mVipDic with int keys, using the same clear, branch and build order as
        /// every loader above.
        /// </summary>
        public bool LoadVip()
        {
            string filePath = dbPath + "Vip";
            mVipDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, Vip>(filePath, mVipDic, dbStoreList.listVip, typeof(Vip));
            }
            if (dbStoreList.listVip == null || dbStoreList.listVip.Count == 0)
            {
                LoadXMLData<Vip>("Vip", dbStoreList.listVip);
            }
            // Reached only when loadFromXML is false; it builds mVipDic from listVip whether that
            // list came from the store or from the XML read just above.
            return GenDicFromList(mVipDic, dbStoreList.listVip, typeof(Vip));
        }
    }
}
