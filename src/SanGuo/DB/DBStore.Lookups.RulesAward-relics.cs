/*
 * Lazy, cached lookups by key into game data tables, one public getter per record type. Each
 * getter checks its dictionary field of DBStore, calls the matching Load method the first time it
 * finds that dictionary empty, then reads the entry with TryGetValue. A miss logs a Unity warning
 * naming the key and the table, and returns null, so every caller has to handle a null result. No
 * getter here clears or refills a dictionary; the Load methods are what fill them. All getters
 * share this one pattern, and getSkillSound is the only one keyed by string rather than int.
 */
using UnityEngine;

namespace SanGuo.DB
{
    public partial class DBStore
    {
        /// <summary>
        /// Looks up one RulesAward row by id and loads the table on first use. For example, the
        /// first getRulesAward(5) finds mRulesAwardDic empty, runs LoadRulesAward, and then reads
        /// key 5 from the filled dictionary.
        /// </summary>
        public RulesAward getRulesAward(int id)
        {
            // Starts as null so that a failed lookup returns null, whatever TryGetValue leaves in
            // it.
            RulesAward tbData = null;
            // An empty dictionary is the only test for "not yet loaded". If LoadRulesAward leaves
            // it empty, every later call runs the load again.
            if (mRulesAwardDic.Count == 0)
            {
                // Nothing here catches errors, so an exception thrown by the load reaches the
                // caller of getRulesAward.
                LoadRulesAward();
            }
            // The boolean result is ignored. Whether the id was found is decided by the null check
            // below.
            mRulesAwardDic.TryGetValue(id, out tbData);
            // Treats both a missing id and an id stored with a null value as not found. Either way
            // a warning is logged and null is returned.
            if (tbData == null)
            {
                // Logs on every miss, not once per id, so repeated lookups of a bad id repeat the
                // warning.
                Debug.LogWarning(string.Format("Not find id = {0}  in RulesAward", id));
            }
            return tbData;
        }

        /// <summary>
        /// Returns the Scene row for id, filling mSceneDic through LoadScene the first time it is
        /// empty. An unknown id gives null plus a warning.
        /// </summary>
        public Scene getScene(int id)
        {
            Scene tbData = null;
            if (mSceneDic.Count == 0)
            {
                LoadScene();
            }
            mSceneDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Scene", id));
            }
            return tbData;
        }

        /// <summary>
        /// Reads a SevenDayShop row. On a cold cache LoadSevenDayShop runs before the lookup, so
        /// the first call costs more than the later ones.
        /// </summary>
        public SevenDayShop getSevenDayShop(int id)
        {
            SevenDayShop tbData = null;
            if (mSevenDayShopDic.Count == 0)
            {
                LoadSevenDayShop();
            }
            mSevenDayShopDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in SevenDayShop", id));
            }
            return tbData;
        }

        /// <summary>
        /// SevenDayTask lookup by int key. The id is not range-checked: zero or a negative value is
        /// simply looked up and, if absent, logged and returned as null.
        /// </summary>
        public SevenDayTask getSevenDayTask(int id)
        {
            SevenDayTask tbData = null;
            if (mSevenDayTaskDic.Count == 0)
            {
                LoadSevenDayTask();
            }
            mSevenDayTaskDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in SevenDayTask", id));
            }
            return tbData;
        }

        /// <summary>
        /// Returns the ShareBase entry or null. LoadShareBase is called only while mShareBaseDic
        /// holds no entries.
        /// </summary>
        public ShareBase getShareBase(int id)
        {
            ShareBase tbData = null;
            if (mShareBaseDic.Count == 0)
            {
                LoadShareBase();
            }
            mShareBaseDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in ShareBase", id));
            }
            return tbData;
        }

        /// <summary>
        /// Fetches a ShieldWord row by id. Lookup is by exact key only, so callers wanting all rows
        /// must go through some other path than this getter.
        /// </summary>
        public ShieldWord getShieldWord(int id)
        {
            ShieldWord tbData = null;
            if (mShieldWordDic.Count == 0)
            {
                LoadShieldWord();
            }
            mShieldWordDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in ShieldWord", id));
            }
            return tbData;
        }

        /// <summary>
        /// ShopReset getter. For example, getShopReset(2) on an empty cache calls LoadShopReset,
        /// then returns entry 2 or logs "Not find id = 2  in ShopReset" and returns null.
        /// </summary>
        public ShopReset getShopReset(int id)
        {
            ShopReset tbData = null;
            if (mShopResetDic.Count == 0)
            {
                LoadShopReset();
            }
            mShopResetDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in ShopReset", id));
            }
            return tbData;
        }

        /// <summary>
        /// Looks up Shopitem by id with the same load-on-empty rule. A null result means the id was
        /// absent or mapped to null.
        /// </summary>
        public Shopitem getShopitem(int id)
        {
            Shopitem tbData = null;
            if (mShopitemDic.Count == 0)
            {
                LoadShopitem();
            }
            mShopitemDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Shopitem", id));
            }
            return tbData;
        }

        /// <summary>
        /// Returns the Shopturn record for id. The first call triggers LoadShopturn, and later
        /// calls read the cached dictionary directly.
        /// </summary>
        public Shopturn getShopturn(int id)
        {
            Shopturn tbData = null;
            if (mShopturnDic.Count == 0)
            {
                LoadShopturn();
            }
            mShopturnDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Shopturn", id));
            }
            return tbData;
        }

        /// <summary>
        /// SignPay lookup. The warning text uses the table name, which lets a log line be traced
        /// back to this getter.
        /// </summary>
        public SignPay getSignPay(int id)
        {
            SignPay tbData = null;
            if (mSignPayDic.Count == 0)
            {
                LoadSignPay();
            }
            mSignPayDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in SignPay", id));
            }
            return tbData;
        }

        /// <summary>
        /// Fetches SignReward by id, loading mSignRewardDic first if it is empty. Callers must
        /// check the result for null before use.
        /// </summary>
        public SignReward getSignReward(int id)
        {
            SignReward tbData = null;
            if (mSignRewardDic.Count == 0)
            {
                LoadSignReward();
            }
            mSignRewardDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in SignReward", id));
            }
            return tbData;
        }

        /// <summary>
        /// Skill lookup. For example, getSkill(1001) loads the table only when mSkillDic.Count is
        /// 0, and otherwise goes straight to TryGetValue for 1001.
        /// </summary>
        public Skill getSkill(int id)
        {
            Skill tbData = null;
            if (mSkillDic.Count == 0)
            {
                LoadSkill();
            }
            mSkillDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Skill", id));
            }
            return tbData;
        }

        /// <summary>
        /// Returns a SkillBase row. A failure inside LoadSkillBase is not handled here and passes
        /// up to the caller.
        /// </summary>
        public SkillBase getSkillBase(int id)
        {
            SkillBase tbData = null;
            if (mSkillBaseDic.Count == 0)
            {
                LoadSkillBase();
            }
            mSkillBaseDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in SkillBase", id));
            }
            return tbData;
        }

        /// <summary>
        /// SkillElement getter with lazy load. Any int is accepted as a key, and an unknown one
        /// yields null and one warning per call.
        /// </summary>
        public SkillElement getSkillElement(int id)
        {
            SkillElement tbData = null;
            if (mSkillElementDic.Count == 0)
            {
                LoadSkillElement();
            }
            mSkillElementDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in SkillElement", id));
            }
            return tbData;
        }

        /// <summary>
        /// Looks up SkillGift by id. Loading happens inside this call, so the first request for any
        /// SkillGift pays the load cost.
        /// </summary>
        public SkillGift getSkillGift(int id)
        {
            SkillGift tbData = null;
            if (mSkillGiftDic.Count == 0)
            {
                LoadSkillGift();
            }
            mSkillGiftDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in SkillGift", id));
            }
            return tbData;
        }

        /// <summary>
        /// SkillPoint lookup. If LoadSkillPoint adds no rows, the empty check stays true and the
        /// load is attempted again on each call.
        /// </summary>
        public SkillPoint getSkillPoint(int id)
        {
            SkillPoint tbData = null;
            if (mSkillPointDic.Count == 0)
            {
                LoadSkillPoint();
            }
            mSkillPointDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in SkillPoint", id));
            }
            return tbData;
        }

        /// <summary>
        /// The only getter keyed by a string. The id is passed unchanged to TryGetValue and
        /// formatted into the warning, so key matching follows whatever comparer mSkillSoundDic was
        /// built with.
        /// </summary>
        public SkillSound getSkillSound(string id)
        {
            SkillSound tbData = null;
            if (mSkillSoundDic.Count == 0)
            {
                LoadSkillSound();
            }
            mSkillSoundDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in SkillSound", id));
            }
            return tbData;
        }

        /// <summary>
        /// Returns the SkillTree row for id, or null with a warning when the key is absent after
        /// the table is loaded.
        /// </summary>
        public SkillTree getSkillTree(int id)
        {
            SkillTree tbData = null;
            if (mSkillTreeDic.Count == 0)
            {
                LoadSkillTree();
            }
            mSkillTreeDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in SkillTree", id));
            }
            return tbData;
        }

        /// <summary>
        /// Skin lookup by id. LoadSkin runs once the first time mSkinDic is seen empty, and later
        /// calls only read.
        /// </summary>
        public Skin getSkin(int id)
        {
            Skin tbData = null;
            if (mSkinDic.Count == 0)
            {
                LoadSkin();
            }
            mSkinDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Skin", id));
            }
            return tbData;
        }

        /// <summary>
        /// Fetches SnowmanBase by id. The method never writes to mSnowmanBaseDic itself; only
        /// LoadSnowmanBase does, before the read.
        /// </summary>
        public SnowmanBase getSnowmanBase(int id)
        {
            SnowmanBase tbData = null;
            if (mSnowmanBaseDic.Count == 0)
            {
                LoadSnowmanBase();
            }
            mSnowmanBaseDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in SnowmanBase", id));
            }
            return tbData;
        }

        /// <summary>
        /// SnowmanQuestion getter. Example: getSnowmanQuestion(7) on a loaded table that lacks key
        /// 7 logs "Not find id = 7  in SnowmanQuestion" and returns null.
        /// </summary>
        public SnowmanQuestion getSnowmanQuestion(int id)
        {
            SnowmanQuestion tbData = null;
            if (mSnowmanQuestionDic.Count == 0)
            {
                LoadSnowmanQuestion();
            }
            mSnowmanQuestionDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in SnowmanQuestion", id));
            }
            return tbData;
        }

        /// <summary>
        /// Returns a SoulCost row, triggering LoadSoulCost when the dictionary is empty. Missing
        /// ids come back as null.
        /// </summary>
        public SoulCost getSoulCost(int id)
        {
            SoulCost tbData = null;
            if (mSoulCostDic.Count == 0)
            {
                LoadSoulCost();
            }
            mSoulCostDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in SoulCost", id));
            }
            return tbData;
        }

        /// <summary>
        /// SoulSkill lookup. The null test after TryGetValue is what decides the warning, not the
        /// boolean TryGetValue returns.
        /// </summary>
        public SoulSkill getSoulSkill(int id)
        {
            SoulSkill tbData = null;
            if (mSoulSkillDic.Count == 0)
            {
                LoadSoulSkill();
            }
            mSoulSkillDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in SoulSkill", id));
            }
            return tbData;
        }

        /// <summary>
        /// Looks up Sound by an int id, unlike getSkillSound, which takes a string key. It follows
        /// the same lazy load and null-on-miss rules.
        /// </summary>
        public Sound getSound(int id)
        {
            Sound tbData = null;
            if (mSoundDic.Count == 0)
            {
                LoadSound();
            }
            mSoundDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Sound", id));
            }
            return tbData;
        }

        /// <summary>
        /// SoundGroup getter. The first call populates mSoundGroupDic through LoadSoundGroup, then
        /// reads the requested id.
        /// </summary>
        public SoundGroup getSoundGroup(int id)
        {
            SoundGroup tbData = null;
            if (mSoundGroupDic.Count == 0)
            {
                LoadSoundGroup();
            }
            mSoundGroupDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in SoundGroup", id));
            }
            return tbData;
        }

        /// <summary>
        /// Returns the SpeBase row for id. Callers get null, not an exception, when the id is not
        /// present.
        /// </summary>
        public SpeBase getSpeBase(int id)
        {
            SpeBase tbData = null;
            if (mSpeBaseDic.Count == 0)
            {
                LoadSpeBase();
            }
            mSpeBaseDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in SpeBase", id));
            }
            return tbData;
        }

        /// <summary>
        /// SpeRefCost lookup with load-on-empty. A load exception is not caught here and reaches
        /// the caller.
        /// </summary>
        public SpeRefCost getSpeRefCost(int id)
        {
            SpeRefCost tbData = null;
            if (mSpeRefCostDic.Count == 0)
            {
                LoadSpeRefCost();
            }
            mSpeRefCostDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in SpeRefCost", id));
            }
            return tbData;
        }

        /// <summary>
        /// Fetches SpiritPurchase by id. Example: with three rows loaded, any id outside their keys
        /// returns null and writes a warning.
        /// </summary>
        public SpiritPurchase getSpiritPurchase(int id)
        {
            SpiritPurchase tbData = null;
            if (mSpiritPurchaseDic.Count == 0)
            {
                LoadSpiritPurchase();
            }
            mSpiritPurchaseDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in SpiritPurchase", id));
            }
            return tbData;
        }

        /// <summary>
        /// StaminaPurchase getter. The table is read only after the Count check guarantees
        /// LoadStaminaPurchase has run at least once.
        /// </summary>
        public StaminaPurchase getStaminaPurchase(int id)
        {
            StaminaPurchase tbData = null;
            if (mStaminaPurchaseDic.Count == 0)
            {
                LoadStaminaPurchase();
            }
            mStaminaPurchaseDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in StaminaPurchase", id));
            }
            return tbData;
        }

        /// <summary>
        /// Returns StaminaReward for id, loading the table on first use. Each miss logs its own
        /// warning.
        /// </summary>
        public StaminaReward getStaminaReward(int id)
        {
            StaminaReward tbData = null;
            if (mStaminaRewardDic.Count == 0)
            {
                LoadStaminaReward();
            }
            mStaminaRewardDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in StaminaReward", id));
            }
            return tbData;
        }

        /// <summary>
        /// StarCondition lookup. An id of 0 is treated like any other key and only succeeds if the
        /// table stores it.
        /// </summary>
        public StarCondition getStarCondition(int id)
        {
            StarCondition tbData = null;
            if (mStarConditionDic.Count == 0)
            {
                LoadStarCondition();
            }
            mStarConditionDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in StarCondition", id));
            }
            return tbData;
        }

        /// <summary>
        /// SysSwitch getter. It returns null for an unlisted id, so callers that branch on the
        /// result must decide what null means for them.
        /// </summary>
        public SysSwitch getSysSwitch(int id)
        {
            SysSwitch tbData = null;
            if (mSysSwitchDic.Count == 0)
            {
                LoadSysSwitch();
            }
            mSysSwitchDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in SysSwitch", id));
            }
            return tbData;
        }

        /// <summary>
        /// Looks up Talent by id. LoadTalent runs whenever mTalentDic is empty at call time, not
        /// just on the very first call.
        /// </summary>
        public Talent getTalent(int id)
        {
            Talent tbData = null;
            if (mTalentDic.Count == 0)
            {
                LoadTalent();
            }
            mTalentDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Talent", id));
            }
            return tbData;
        }

        /// <summary>
        /// TalentBase lookup with the shared lazy pattern. A null result always comes with a logged
        /// warning.
        /// </summary>
        public TalentBase getTalentBase(int id)
        {
            TalentBase tbData = null;
            if (mTalentBaseDic.Count == 0)
            {
                LoadTalentBase();
            }
            mTalentBaseDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in TalentBase", id));
            }
            return tbData;
        }

        /// <summary>
        /// Returns the TalentDrawChooseItem row. The first call fills mTalentDrawChooseItemDic, and
        /// later calls are plain dictionary reads.
        /// </summary>
        public TalentDrawChooseItem getTalentDrawChooseItem(int id)
        {
            TalentDrawChooseItem tbData = null;
            if (mTalentDrawChooseItemDic.Count == 0)
            {
                LoadTalentDrawChooseItem();
            }
            mTalentDrawChooseItemDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in TalentDrawChooseItem", id));
            }
            return tbData;
        }

        /// <summary>
        /// TalentDrawFirst getter. Example: getTalentDrawFirst(1) on a cold cache runs
        /// LoadTalentDrawFirst, then returns entry 1 or null.
        /// </summary>
        public TalentDrawFirst getTalentDrawFirst(int id)
        {
            TalentDrawFirst tbData = null;
            if (mTalentDrawFirstDic.Count == 0)
            {
                LoadTalentDrawFirst();
            }
            mTalentDrawFirstDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in TalentDrawFirst", id));
            }
            return tbData;
        }

        /// <summary>
        /// Fetches TalentSkill by id. Missing entries are reported through Debug.LogWarning rather
        /// than by throwing.
        /// </summary>
        public TalentSkill getTalentSkill(int id)
        {
            TalentSkill tbData = null;
            if (mTalentSkillDic.Count == 0)
            {
                LoadTalentSkill();
            }
            mTalentSkillDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in TalentSkill", id));
            }
            return tbData;
        }

        /// <summary>
        /// Task lookup returns the row type named Task as it resolves in this namespace. It uses
        /// the same load-on-empty and null-on-miss rules.
        /// </summary>
        public Task getTask(int id)
        {
            Task tbData = null;
            if (mTaskDic.Count == 0)
            {
                LoadTask();
            }
            mTaskDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Task", id));
            }
            return tbData;
        }

        /// <summary>
        /// TaskType getter. When LoadTaskType yields an empty table, each call reloads and still
        /// returns null with a warning.
        /// </summary>
        public TaskType getTaskType(int id)
        {
            TaskType tbData = null;
            if (mTaskTypeDic.Count == 0)
            {
                LoadTaskType();
            }
            mTaskTypeDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in TaskType", id));
            }
            return tbData;
        }

        /// <summary>
        /// Returns TeamChallengeLevel for id, loading mTeamChallengeLevelDic when empty. Unknown
        /// ids give null.
        /// </summary>
        public TeamChallengeLevel getTeamChallengeLevel(int id)
        {
            TeamChallengeLevel tbData = null;
            if (mTeamChallengeLevelDic.Count == 0)
            {
                LoadTeamChallengeLevel();
            }
            mTeamChallengeLevelDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in TeamChallengeLevel", id));
            }
            return tbData;
        }

        /// <summary>
        /// TeamChallengeLevelSearch lookup. The key goes unchanged into TryGetValue; no mapping or
        /// offset is applied.
        /// </summary>
        public TeamChallengeLevelSearch getTeamChallengeLevelSearch(int id)
        {
            TeamChallengeLevelSearch tbData = null;
            if (mTeamChallengeLevelSearchDic.Count == 0)
            {
                LoadTeamChallengeLevelSearch();
            }
            mTeamChallengeLevelSearchDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in TeamChallengeLevelSearch", id));
            }
            return tbData;
        }

        /// <summary>
        /// Fetches TeamChallengeMonster by id. The warning names the table so that misses in
        /// related TeamChallenge tables can be told apart in the log.
        /// </summary>
        public TeamChallengeMonster getTeamChallengeMonster(int id)
        {
            TeamChallengeMonster tbData = null;
            if (mTeamChallengeMonsterDic.Count == 0)
            {
                LoadTeamChallengeMonster();
            }
            mTeamChallengeMonsterDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in TeamChallengeMonster", id));
            }
            return tbData;
        }

        /// <summary>
        /// TeamChallengePrecious getter with lazy loading. Callers must null-check the result
        /// before reading its fields.
        /// </summary>
        public TeamChallengePrecious getTeamChallengePrecious(int id)
        {
            TeamChallengePrecious tbData = null;
            if (mTeamChallengePreciousDic.Count == 0)
            {
                LoadTeamChallengePrecious();
            }
            mTeamChallengePreciousDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in TeamChallengePrecious", id));
            }
            return tbData;
        }

        /// <summary>
        /// Returns the TeamChallengeReward row. Example: a second call for the same id skips
        /// LoadTeamChallengeReward because the dictionary now has entries.
        /// </summary>
        public TeamChallengeReward getTeamChallengeReward(int id)
        {
            TeamChallengeReward tbData = null;
            if (mTeamChallengeRewardDic.Count == 0)
            {
                LoadTeamChallengeReward();
            }
            mTeamChallengeRewardDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in TeamChallengeReward", id));
            }
            return tbData;
        }

        /// <summary>
        /// ToolResult lookup. A stored null value is reported exactly like a missing key, with a
        /// warning and a null return.
        /// </summary>
        public ToolResult getToolResult(int id)
        {
            ToolResult tbData = null;
            if (mToolResultDic.Count == 0)
            {
                LoadToolResult();
            }
            mToolResultDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in ToolResult", id));
            }
            return tbData;
        }

        /// <summary>
        /// TopCupReward getter. Loading and lookup both happen synchronously inside this call.
        /// </summary>
        public TopCupReward getTopCupReward(int id)
        {
            TopCupReward tbData = null;
            if (mTopCupRewardDic.Count == 0)
            {
                LoadTopCupReward();
            }
            mTopCupRewardDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in TopCupReward", id));
            }
            return tbData;
        }

        /// <summary>
        /// Looks up Tower by id. The first call fills mTowerDic through LoadTower, and the later
        /// ones only read it.
        /// </summary>
        public Tower getTower(int id)
        {
            Tower tbData = null;
            if (mTowerDic.Count == 0)
            {
                LoadTower();
            }
            mTowerDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Tower", id));
            }
            return tbData;
        }

        /// <summary>
        /// TowerAward lookup. Any int id is accepted, and one absent from the loaded table returns
        /// null.
        /// </summary>
        public TowerAward getTowerAward(int id)
        {
            TowerAward tbData = null;
            if (mTowerAwardDic.Count == 0)
            {
                LoadTowerAward();
            }
            mTowerAwardDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in TowerAward", id));
            }
            return tbData;
        }

        /// <summary>
        /// Returns TowerNormalAward for id. The table loads only while mTowerNormalAwardDic is
        /// empty.
        /// </summary>
        public TowerNormalAward getTowerNormalAward(int id)
        {
            TowerNormalAward tbData = null;
            if (mTowerNormalAwardDic.Count == 0)
            {
                LoadTowerNormalAward();
            }
            mTowerNormalAwardDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in TowerNormalAward", id));
            }
            return tbData;
        }

        /// <summary>
        /// Travel getter. Example: getTravel(12) returns the cached row for 12, or logs "Not find
        /// id = 12  in Travel" and returns null.
        /// </summary>
        public Travel getTravel(int id)
        {
            Travel tbData = null;
            if (mTravelDic.Count == 0)
            {
                LoadTravel();
            }
            mTravelDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Travel", id));
            }
            return tbData;
        }

        /// <summary>
        /// Fetches TravelAward by id, with load-on-empty and a warning on each miss.
        /// </summary>
        public TravelAward getTravelAward(int id)
        {
            TravelAward tbData = null;
            if (mTravelAwardDic.Count == 0)
            {
                LoadTravelAward();
            }
            mTravelAwardDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in TravelAward", id));
            }
            return tbData;
        }

        /// <summary>
        /// TravelBase lookup. Errors from LoadTravelBase are not handled here and reach the caller.
        /// </summary>
        public TravelBase getTravelBase(int id)
        {
            TravelBase tbData = null;
            if (mTravelBaseDic.Count == 0)
            {
                LoadTravelBase();
            }
            mTravelBaseDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in TravelBase", id));
            }
            return tbData;
        }

        /// <summary>
        /// TravelGroupQueue getter. The result is null whenever the id has no non-null entry after
        /// loading.
        /// </summary>
        public TravelGroupQueue getTravelGroupQueue(int id)
        {
            TravelGroupQueue tbData = null;
            if (mTravelGroupQueueDic.Count == 0)
            {
                LoadTravelGroupQueue();
            }
            mTravelGroupQueueDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in TravelGroupQueue", id));
            }
            return tbData;
        }

        /// <summary>
        /// Returns a TravelGroupShow row, running LoadTravelGroupShow first if its dictionary holds
        /// nothing.
        /// </summary>
        public TravelGroupShow getTravelGroupShow(int id)
        {
            TravelGroupShow tbData = null;
            if (mTravelGroupShowDic.Count == 0)
            {
                LoadTravelGroupShow();
            }
            mTravelGroupShowDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in TravelGroupShow", id));
            }
            return tbData;
        }

        /// <summary>
        /// TravelMonster lookup by id. The same id always reads the same dictionary, so repeated
        /// calls return whatever that dictionary currently holds for it.
        /// </summary>
        public TravelMonster getTravelMonster(int id)
        {
            TravelMonster tbData = null;
            if (mTravelMonsterDic.Count == 0)
            {
                LoadTravelMonster();
            }
            mTravelMonsterDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in TravelMonster", id));
            }
            return tbData;
        }

        /// <summary>
        /// TravelStageAward getter. A miss produces both a log line and a null, so callers cannot
        /// get a default row from it.
        /// </summary>
        public TravelStageAward getTravelStageAward(int id)
        {
            TravelStageAward tbData = null;
            if (mTravelStageAwardDic.Count == 0)
            {
                LoadTravelStageAward();
            }
            mTravelStageAwardDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in TravelStageAward", id));
            }
            return tbData;
        }

        /// <summary>
        /// Looks up Treasure by id, loading mTreasureDic on first use.
        /// </summary>
        public Treasure getTreasure(int id)
        {
            Treasure tbData = null;
            if (mTreasureDic.Count == 0)
            {
                LoadTreasure();
            }
            mTreasureDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Treasure", id));
            }
            return tbData;
        }

        /// <summary>
        /// TreasureBase lookup. The Count check runs on every call, and the load only runs while
        /// the count is 0.
        /// </summary>
        public TreasureBase getTreasureBase(int id)
        {
            TreasureBase tbData = null;
            if (mTreasureBaseDic.Count == 0)
            {
                LoadTreasureBase();
            }
            mTreasureBaseDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in TreasureBase", id));
            }
            return tbData;
        }

        /// <summary>
        /// Returns TreasureLevel for id. Example: on an empty cache LoadTreasureLevel runs once,
        /// then the id is looked up.
        /// </summary>
        public TreasureLevel getTreasureLevel(int id)
        {
            TreasureLevel tbData = null;
            if (mTreasureLevelDic.Count == 0)
            {
                LoadTreasureLevel();
            }
            mTreasureLevelDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in TreasureLevel", id));
            }
            return tbData;
        }

        /// <summary>
        /// TreasureProperty getter with the shared null-and-warn behavior for unknown ids.
        /// </summary>
        public TreasureProperty getTreasureProperty(int id)
        {
            TreasureProperty tbData = null;
            if (mTreasurePropertyDic.Count == 0)
            {
                LoadTreasureProperty();
            }
            mTreasurePropertyDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in TreasureProperty", id));
            }
            return tbData;
        }

        /// <summary>
        /// Fetches TreasureRecycle by id. Nothing here guards against calling before the table data
        /// is available; the load is simply attempted.
        /// </summary>
        public TreasureRecycle getTreasureRecycle(int id)
        {
            TreasureRecycle tbData = null;
            if (mTreasureRecycleDic.Count == 0)
            {
                LoadTreasureRecycle();
            }
            mTreasureRecycleDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in TreasureRecycle", id));
            }
            return tbData;
        }

        /// <summary>
        /// TreasureUpgradeReward lookup. It returns null for missing ids, and each such call logs
        /// again.
        /// </summary>
        public TreasureUpgradeReward getTreasureUpgradeReward(int id)
        {
            TreasureUpgradeReward tbData = null;
            if (mTreasureUpgradeRewardDic.Count == 0)
            {
                LoadTreasureUpgradeReward();
            }
            mTreasureUpgradeRewardDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in TreasureUpgradeReward", id));
            }
            return tbData;
        }

        /// <summary>
        /// TrialBase getter, loading mTrialBaseDic when it is empty before reading the id.
        /// </summary>
        public TrialBase getTrialBase(int id)
        {
            TrialBase tbData = null;
            if (mTrialBaseDic.Count == 0)
            {
                LoadTrialBase();
            }
            mTrialBaseDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in TrialBase", id));
            }
            return tbData;
        }

        /// <summary>
        /// Returns TrialRebornCost for id. An id of zero or below is looked up like any other key.
        /// </summary>
        public TrialRebornCost getTrialRebornCost(int id)
        {
            TrialRebornCost tbData = null;
            if (mTrialRebornCostDic.Count == 0)
            {
                LoadTrialRebornCost();
            }
            mTrialRebornCostDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in TrialRebornCost", id));
            }
            return tbData;
        }

        /// <summary>
        /// Trialmove lookup. The name keeps its own casing in both the Load call and the warning
        /// text.
        /// </summary>
        public Trialmove getTrialmove(int id)
        {
            Trialmove tbData = null;
            if (mTrialmoveDic.Count == 0)
            {
                LoadTrialmove();
            }
            mTrialmoveDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Trialmove", id));
            }
            return tbData;
        }

        /// <summary>
        /// Upgrade getter. Example: getUpgrade(40) reads key 40 after a lazy load and returns null
        /// with a warning if the key is absent.
        /// </summary>
        public Upgrade getUpgrade(int id)
        {
            Upgrade tbData = null;
            if (mUpgradeDic.Count == 0)
            {
                LoadUpgrade();
            }
            mUpgradeDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Upgrade", id));
            }
            return tbData;
        }

        /// <summary>
        /// Looks up Vip by id, with load-on-empty and null on a miss.
        /// </summary>
        public Vip getVip(int id)
        {
            Vip tbData = null;
            if (mVipDic.Count == 0)
            {
                LoadVip();
            }
            mVipDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Vip", id));
            }
            return tbData;
        }

        /// <summary>
        /// VipBase lookup. It reads mVipBaseDic only after LoadVipBase has had a chance to fill it.
        /// </summary>
        public VipBase getVipBase(int id)
        {
            VipBase tbData = null;
            if (mVipBaseDic.Count == 0)
            {
                LoadVipBase();
            }
            mVipBaseDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in VipBase", id));
            }
            return tbData;
        }

        /// <summary>
        /// Returns VipCount for id. Callers receive null rather than an exception when the id is
        /// not in the table.
        /// </summary>
        public VipCount getVipCount(int id)
        {
            VipCount tbData = null;
            if (mVipCountDic.Count == 0)
            {
                LoadVipCount();
            }
            mVipCountDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in VipCount", id));
            }
            return tbData;
        }

        /// <summary>
        /// VipGift getter. The first call triggers LoadVipGift, and later calls use the filled
        /// dictionary.
        /// </summary>
        public VipGift getVipGift(int id)
        {
            VipGift tbData = null;
            if (mVipGiftDic.Count == 0)
            {
                LoadVipGift();
            }
            mVipGiftDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in VipGift", id));
            }
            return tbData;
        }

        /// <summary>
        /// Fetches VipMounts by id. A stored null value and a missing key both give null and a
        /// warning.
        /// </summary>
        public VipMounts getVipMounts(int id)
        {
            VipMounts tbData = null;
            if (mVipMountsDic.Count == 0)
            {
                LoadVipMounts();
            }
            mVipMountsDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in VipMounts", id));
            }
            return tbData;
        }

        /// <summary>
        /// VipShow lookup with the shared lazy-load rule. The warning repeats on every failed call.
        /// </summary>
        public VipShow getVipShow(int id)
        {
            VipShow tbData = null;
            if (mVipShowDic.Count == 0)
            {
                LoadVipShow();
            }
            mVipShowDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in VipShow", id));
            }
            return tbData;
        }

        /// <summary>
        /// Weather getter. Example: getWeather(3) on a loaded table without key 3 returns null
        /// after logging the miss.
        /// </summary>
        public Weather getWeather(int id)
        {
            Weather tbData = null;
            if (mWeatherDic.Count == 0)
            {
                LoadWeather();
            }
            mWeatherDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Weather", id));
            }
            return tbData;
        }

        /// <summary>
        /// Looks up WorldBoss by id, calling LoadWorldBoss first while mWorldBossDic is empty.
        /// </summary>
        public WorldBoss getWorldBoss(int id)
        {
            WorldBoss tbData = null;
            if (mWorldBossDic.Count == 0)
            {
                LoadWorldBoss();
            }
            mWorldBossDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in WorldBoss", id));
            }
            return tbData;
        }

        /// <summary>
        /// WorldBossBase lookup. Load errors are not caught and reach the caller.
        /// </summary>
        public WorldBossBase getWorldBossBase(int id)
        {
            WorldBossBase tbData = null;
            if (mWorldBossBaseDic.Count == 0)
            {
                LoadWorldBossBase();
            }
            mWorldBossBaseDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in WorldBossBase", id));
            }
            return tbData;
        }

        /// <summary>
        /// Returns WorldBossCity for id, or null with a warning when absent.
        /// </summary>
        public WorldBossCity getWorldBossCity(int id)
        {
            WorldBossCity tbData = null;
            if (mWorldBossCityDic.Count == 0)
            {
                LoadWorldBossCity();
            }
            mWorldBossCityDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in WorldBossCity", id));
            }
            return tbData;
        }

        /// <summary>
        /// WorldBossLevel getter. If the load adds no rows, every call repeats the load.
        /// </summary>
        public WorldBossLevel getWorldBossLevel(int id)
        {
            WorldBossLevel tbData = null;
            if (mWorldBossLevelDic.Count == 0)
            {
                LoadWorldBossLevel();
            }
            mWorldBossLevelDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in WorldBossLevel", id));
            }
            return tbData;
        }

        /// <summary>
        /// Fetches WorldBossLevelRewardShow by id with lazy loading. Callers must null-check the
        /// result.
        /// </summary>
        public WorldBossLevelRewardShow getWorldBossLevelRewardShow(int id)
        {
            WorldBossLevelRewardShow tbData = null;
            if (mWorldBossLevelRewardShowDic.Count == 0)
            {
                LoadWorldBossLevelRewardShow();
            }
            mWorldBossLevelRewardShowDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in WorldBossLevelRewardShow", id));
            }
            return tbData;
        }

        /// <summary>
        /// WorldBossRankReward lookup. Each id is an exact key; no nearest-rank search is done
        /// here.
        /// </summary>
        public WorldBossRankReward getWorldBossRankReward(int id)
        {
            WorldBossRankReward tbData = null;
            if (mWorldBossRankRewardDic.Count == 0)
            {
                LoadWorldBossRankReward();
            }
            mWorldBossRankRewardDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in WorldBossRankReward", id));
            }
            return tbData;
        }

        /// <summary>
        /// Looks up a relics row by id, using the lowercase type, field and Load names as they
        /// stand. It follows the same load-on-empty and null-on-miss rules.
        /// </summary>
        public relics getrelics(int id)
        {
            relics tbData = null;
            if (mrelicsDic.Count == 0)
            {
                Loadrelics();
            }
            mrelicsDic.TryGetValue(id, out tbData);
            if (tbData == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in relics", id));
            }
            return tbData;
        }
    }
}
