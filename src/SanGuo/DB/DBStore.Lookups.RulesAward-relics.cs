using UnityEngine;

namespace SanGuo.DB
{
    public partial class DBStore
    {
        public RulesAward getRulesAward(int id)
        {
            RulesAward __entity = null;
            if (mRulesAwardDic.Count == 0)
            {
                LoadRulesAward();
            }
            mRulesAwardDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in RulesAward", id));
            }
            return __entity;
        }

        public Scene getScene(int id)
        {
            Scene __entity = null;
            if (mSceneDic.Count == 0)
            {
                LoadScene();
            }
            mSceneDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Scene", id));
            }
            return __entity;
        }

        public SevenDayShop getSevenDayShop(int id)
        {
            SevenDayShop __entity = null;
            if (mSevenDayShopDic.Count == 0)
            {
                LoadSevenDayShop();
            }
            mSevenDayShopDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in SevenDayShop", id));
            }
            return __entity;
        }

        public SevenDayTask getSevenDayTask(int id)
        {
            SevenDayTask __entity = null;
            if (mSevenDayTaskDic.Count == 0)
            {
                LoadSevenDayTask();
            }
            mSevenDayTaskDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in SevenDayTask", id));
            }
            return __entity;
        }

        public ShareBase getShareBase(int id)
        {
            ShareBase __entity = null;
            if (mShareBaseDic.Count == 0)
            {
                LoadShareBase();
            }
            mShareBaseDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in ShareBase", id));
            }
            return __entity;
        }

        public ShieldWord getShieldWord(int id)
        {
            ShieldWord __entity = null;
            if (mShieldWordDic.Count == 0)
            {
                LoadShieldWord();
            }
            mShieldWordDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in ShieldWord", id));
            }
            return __entity;
        }

        public ShopReset getShopReset(int id)
        {
            ShopReset __entity = null;
            if (mShopResetDic.Count == 0)
            {
                LoadShopReset();
            }
            mShopResetDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in ShopReset", id));
            }
            return __entity;
        }

        public Shopitem getShopitem(int id)
        {
            Shopitem __entity = null;
            if (mShopitemDic.Count == 0)
            {
                LoadShopitem();
            }
            mShopitemDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Shopitem", id));
            }
            return __entity;
        }

        public Shopturn getShopturn(int id)
        {
            Shopturn __entity = null;
            if (mShopturnDic.Count == 0)
            {
                LoadShopturn();
            }
            mShopturnDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Shopturn", id));
            }
            return __entity;
        }

        public SignPay getSignPay(int id)
        {
            SignPay __entity = null;
            if (mSignPayDic.Count == 0)
            {
                LoadSignPay();
            }
            mSignPayDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in SignPay", id));
            }
            return __entity;
        }

        public SignReward getSignReward(int id)
        {
            SignReward __entity = null;
            if (mSignRewardDic.Count == 0)
            {
                LoadSignReward();
            }
            mSignRewardDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in SignReward", id));
            }
            return __entity;
        }

        public Skill getSkill(int id)
        {
            Skill __entity = null;
            if (mSkillDic.Count == 0)
            {
                LoadSkill();
            }
            mSkillDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Skill", id));
            }
            return __entity;
        }

        public SkillBase getSkillBase(int id)
        {
            SkillBase __entity = null;
            if (mSkillBaseDic.Count == 0)
            {
                LoadSkillBase();
            }
            mSkillBaseDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in SkillBase", id));
            }
            return __entity;
        }

        public SkillElement getSkillElement(int id)
        {
            SkillElement __entity = null;
            if (mSkillElementDic.Count == 0)
            {
                LoadSkillElement();
            }
            mSkillElementDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in SkillElement", id));
            }
            return __entity;
        }

        public SkillGift getSkillGift(int id)
        {
            SkillGift __entity = null;
            if (mSkillGiftDic.Count == 0)
            {
                LoadSkillGift();
            }
            mSkillGiftDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in SkillGift", id));
            }
            return __entity;
        }

        public SkillPoint getSkillPoint(int id)
        {
            SkillPoint __entity = null;
            if (mSkillPointDic.Count == 0)
            {
                LoadSkillPoint();
            }
            mSkillPointDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in SkillPoint", id));
            }
            return __entity;
        }

        public SkillSound getSkillSound(string id)
        {
            SkillSound __entity = null;
            if (mSkillSoundDic.Count == 0)
            {
                LoadSkillSound();
            }
            mSkillSoundDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in SkillSound", id));
            }
            return __entity;
        }

        public SkillTree getSkillTree(int id)
        {
            SkillTree __entity = null;
            if (mSkillTreeDic.Count == 0)
            {
                LoadSkillTree();
            }
            mSkillTreeDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in SkillTree", id));
            }
            return __entity;
        }

        public Skin getSkin(int id)
        {
            Skin __entity = null;
            if (mSkinDic.Count == 0)
            {
                LoadSkin();
            }
            mSkinDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Skin", id));
            }
            return __entity;
        }

        public SnowmanBase getSnowmanBase(int id)
        {
            SnowmanBase __entity = null;
            if (mSnowmanBaseDic.Count == 0)
            {
                LoadSnowmanBase();
            }
            mSnowmanBaseDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in SnowmanBase", id));
            }
            return __entity;
        }

        public SnowmanQuestion getSnowmanQuestion(int id)
        {
            SnowmanQuestion __entity = null;
            if (mSnowmanQuestionDic.Count == 0)
            {
                LoadSnowmanQuestion();
            }
            mSnowmanQuestionDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in SnowmanQuestion", id));
            }
            return __entity;
        }

        public SoulCost getSoulCost(int id)
        {
            SoulCost __entity = null;
            if (mSoulCostDic.Count == 0)
            {
                LoadSoulCost();
            }
            mSoulCostDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in SoulCost", id));
            }
            return __entity;
        }

        public SoulSkill getSoulSkill(int id)
        {
            SoulSkill __entity = null;
            if (mSoulSkillDic.Count == 0)
            {
                LoadSoulSkill();
            }
            mSoulSkillDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in SoulSkill", id));
            }
            return __entity;
        }

        public Sound getSound(int id)
        {
            Sound __entity = null;
            if (mSoundDic.Count == 0)
            {
                LoadSound();
            }
            mSoundDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Sound", id));
            }
            return __entity;
        }

        public SoundGroup getSoundGroup(int id)
        {
            SoundGroup __entity = null;
            if (mSoundGroupDic.Count == 0)
            {
                LoadSoundGroup();
            }
            mSoundGroupDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in SoundGroup", id));
            }
            return __entity;
        }

        public SpeBase getSpeBase(int id)
        {
            SpeBase __entity = null;
            if (mSpeBaseDic.Count == 0)
            {
                LoadSpeBase();
            }
            mSpeBaseDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in SpeBase", id));
            }
            return __entity;
        }

        public SpeRefCost getSpeRefCost(int id)
        {
            SpeRefCost __entity = null;
            if (mSpeRefCostDic.Count == 0)
            {
                LoadSpeRefCost();
            }
            mSpeRefCostDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in SpeRefCost", id));
            }
            return __entity;
        }

        public SpiritPurchase getSpiritPurchase(int id)
        {
            SpiritPurchase __entity = null;
            if (mSpiritPurchaseDic.Count == 0)
            {
                LoadSpiritPurchase();
            }
            mSpiritPurchaseDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in SpiritPurchase", id));
            }
            return __entity;
        }

        public StaminaPurchase getStaminaPurchase(int id)
        {
            StaminaPurchase __entity = null;
            if (mStaminaPurchaseDic.Count == 0)
            {
                LoadStaminaPurchase();
            }
            mStaminaPurchaseDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in StaminaPurchase", id));
            }
            return __entity;
        }

        public StaminaReward getStaminaReward(int id)
        {
            StaminaReward __entity = null;
            if (mStaminaRewardDic.Count == 0)
            {
                LoadStaminaReward();
            }
            mStaminaRewardDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in StaminaReward", id));
            }
            return __entity;
        }

        public StarCondition getStarCondition(int id)
        {
            StarCondition __entity = null;
            if (mStarConditionDic.Count == 0)
            {
                LoadStarCondition();
            }
            mStarConditionDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in StarCondition", id));
            }
            return __entity;
        }

        public SysSwitch getSysSwitch(int id)
        {
            SysSwitch __entity = null;
            if (mSysSwitchDic.Count == 0)
            {
                LoadSysSwitch();
            }
            mSysSwitchDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in SysSwitch", id));
            }
            return __entity;
        }

        public Talent getTalent(int id)
        {
            Talent __entity = null;
            if (mTalentDic.Count == 0)
            {
                LoadTalent();
            }
            mTalentDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Talent", id));
            }
            return __entity;
        }

        public TalentBase getTalentBase(int id)
        {
            TalentBase __entity = null;
            if (mTalentBaseDic.Count == 0)
            {
                LoadTalentBase();
            }
            mTalentBaseDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in TalentBase", id));
            }
            return __entity;
        }

        public TalentDrawChooseItem getTalentDrawChooseItem(int id)
        {
            TalentDrawChooseItem __entity = null;
            if (mTalentDrawChooseItemDic.Count == 0)
            {
                LoadTalentDrawChooseItem();
            }
            mTalentDrawChooseItemDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in TalentDrawChooseItem", id));
            }
            return __entity;
        }

        public TalentDrawFirst getTalentDrawFirst(int id)
        {
            TalentDrawFirst __entity = null;
            if (mTalentDrawFirstDic.Count == 0)
            {
                LoadTalentDrawFirst();
            }
            mTalentDrawFirstDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in TalentDrawFirst", id));
            }
            return __entity;
        }

        public TalentSkill getTalentSkill(int id)
        {
            TalentSkill __entity = null;
            if (mTalentSkillDic.Count == 0)
            {
                LoadTalentSkill();
            }
            mTalentSkillDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in TalentSkill", id));
            }
            return __entity;
        }

        public Task getTask(int id)
        {
            Task __entity = null;
            if (mTaskDic.Count == 0)
            {
                LoadTask();
            }
            mTaskDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Task", id));
            }
            return __entity;
        }

        public TaskType getTaskType(int id)
        {
            TaskType __entity = null;
            if (mTaskTypeDic.Count == 0)
            {
                LoadTaskType();
            }
            mTaskTypeDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in TaskType", id));
            }
            return __entity;
        }

        public TeamChallengeLevel getTeamChallengeLevel(int id)
        {
            TeamChallengeLevel __entity = null;
            if (mTeamChallengeLevelDic.Count == 0)
            {
                LoadTeamChallengeLevel();
            }
            mTeamChallengeLevelDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in TeamChallengeLevel", id));
            }
            return __entity;
        }

        public TeamChallengeLevelSearch getTeamChallengeLevelSearch(int id)
        {
            TeamChallengeLevelSearch __entity = null;
            if (mTeamChallengeLevelSearchDic.Count == 0)
            {
                LoadTeamChallengeLevelSearch();
            }
            mTeamChallengeLevelSearchDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in TeamChallengeLevelSearch", id));
            }
            return __entity;
        }

        public TeamChallengeMonster getTeamChallengeMonster(int id)
        {
            TeamChallengeMonster __entity = null;
            if (mTeamChallengeMonsterDic.Count == 0)
            {
                LoadTeamChallengeMonster();
            }
            mTeamChallengeMonsterDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in TeamChallengeMonster", id));
            }
            return __entity;
        }

        public TeamChallengePrecious getTeamChallengePrecious(int id)
        {
            TeamChallengePrecious __entity = null;
            if (mTeamChallengePreciousDic.Count == 0)
            {
                LoadTeamChallengePrecious();
            }
            mTeamChallengePreciousDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in TeamChallengePrecious", id));
            }
            return __entity;
        }

        public TeamChallengeReward getTeamChallengeReward(int id)
        {
            TeamChallengeReward __entity = null;
            if (mTeamChallengeRewardDic.Count == 0)
            {
                LoadTeamChallengeReward();
            }
            mTeamChallengeRewardDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in TeamChallengeReward", id));
            }
            return __entity;
        }

        public ToolResult getToolResult(int id)
        {
            ToolResult __entity = null;
            if (mToolResultDic.Count == 0)
            {
                LoadToolResult();
            }
            mToolResultDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in ToolResult", id));
            }
            return __entity;
        }

        public TopCupReward getTopCupReward(int id)
        {
            TopCupReward __entity = null;
            if (mTopCupRewardDic.Count == 0)
            {
                LoadTopCupReward();
            }
            mTopCupRewardDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in TopCupReward", id));
            }
            return __entity;
        }

        public Tower getTower(int id)
        {
            Tower __entity = null;
            if (mTowerDic.Count == 0)
            {
                LoadTower();
            }
            mTowerDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Tower", id));
            }
            return __entity;
        }

        public TowerAward getTowerAward(int id)
        {
            TowerAward __entity = null;
            if (mTowerAwardDic.Count == 0)
            {
                LoadTowerAward();
            }
            mTowerAwardDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in TowerAward", id));
            }
            return __entity;
        }

        public TowerNormalAward getTowerNormalAward(int id)
        {
            TowerNormalAward __entity = null;
            if (mTowerNormalAwardDic.Count == 0)
            {
                LoadTowerNormalAward();
            }
            mTowerNormalAwardDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in TowerNormalAward", id));
            }
            return __entity;
        }

        public Travel getTravel(int id)
        {
            Travel __entity = null;
            if (mTravelDic.Count == 0)
            {
                LoadTravel();
            }
            mTravelDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Travel", id));
            }
            return __entity;
        }

        public TravelAward getTravelAward(int id)
        {
            TravelAward __entity = null;
            if (mTravelAwardDic.Count == 0)
            {
                LoadTravelAward();
            }
            mTravelAwardDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in TravelAward", id));
            }
            return __entity;
        }

        public TravelBase getTravelBase(int id)
        {
            TravelBase __entity = null;
            if (mTravelBaseDic.Count == 0)
            {
                LoadTravelBase();
            }
            mTravelBaseDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in TravelBase", id));
            }
            return __entity;
        }

        public TravelGroupQueue getTravelGroupQueue(int id)
        {
            TravelGroupQueue __entity = null;
            if (mTravelGroupQueueDic.Count == 0)
            {
                LoadTravelGroupQueue();
            }
            mTravelGroupQueueDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in TravelGroupQueue", id));
            }
            return __entity;
        }

        public TravelGroupShow getTravelGroupShow(int id)
        {
            TravelGroupShow __entity = null;
            if (mTravelGroupShowDic.Count == 0)
            {
                LoadTravelGroupShow();
            }
            mTravelGroupShowDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in TravelGroupShow", id));
            }
            return __entity;
        }

        public TravelMonster getTravelMonster(int id)
        {
            TravelMonster __entity = null;
            if (mTravelMonsterDic.Count == 0)
            {
                LoadTravelMonster();
            }
            mTravelMonsterDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in TravelMonster", id));
            }
            return __entity;
        }

        public TravelStageAward getTravelStageAward(int id)
        {
            TravelStageAward __entity = null;
            if (mTravelStageAwardDic.Count == 0)
            {
                LoadTravelStageAward();
            }
            mTravelStageAwardDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in TravelStageAward", id));
            }
            return __entity;
        }

        public Treasure getTreasure(int id)
        {
            Treasure __entity = null;
            if (mTreasureDic.Count == 0)
            {
                LoadTreasure();
            }
            mTreasureDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Treasure", id));
            }
            return __entity;
        }

        public TreasureBase getTreasureBase(int id)
        {
            TreasureBase __entity = null;
            if (mTreasureBaseDic.Count == 0)
            {
                LoadTreasureBase();
            }
            mTreasureBaseDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in TreasureBase", id));
            }
            return __entity;
        }

        public TreasureLevel getTreasureLevel(int id)
        {
            TreasureLevel __entity = null;
            if (mTreasureLevelDic.Count == 0)
            {
                LoadTreasureLevel();
            }
            mTreasureLevelDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in TreasureLevel", id));
            }
            return __entity;
        }

        public TreasureProperty getTreasureProperty(int id)
        {
            TreasureProperty __entity = null;
            if (mTreasurePropertyDic.Count == 0)
            {
                LoadTreasureProperty();
            }
            mTreasurePropertyDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in TreasureProperty", id));
            }
            return __entity;
        }

        public TreasureRecycle getTreasureRecycle(int id)
        {
            TreasureRecycle __entity = null;
            if (mTreasureRecycleDic.Count == 0)
            {
                LoadTreasureRecycle();
            }
            mTreasureRecycleDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in TreasureRecycle", id));
            }
            return __entity;
        }

        public TreasureUpgradeReward getTreasureUpgradeReward(int id)
        {
            TreasureUpgradeReward __entity = null;
            if (mTreasureUpgradeRewardDic.Count == 0)
            {
                LoadTreasureUpgradeReward();
            }
            mTreasureUpgradeRewardDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in TreasureUpgradeReward", id));
            }
            return __entity;
        }

        public TrialBase getTrialBase(int id)
        {
            TrialBase __entity = null;
            if (mTrialBaseDic.Count == 0)
            {
                LoadTrialBase();
            }
            mTrialBaseDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in TrialBase", id));
            }
            return __entity;
        }

        public TrialRebornCost getTrialRebornCost(int id)
        {
            TrialRebornCost __entity = null;
            if (mTrialRebornCostDic.Count == 0)
            {
                LoadTrialRebornCost();
            }
            mTrialRebornCostDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in TrialRebornCost", id));
            }
            return __entity;
        }

        public Trialmove getTrialmove(int id)
        {
            Trialmove __entity = null;
            if (mTrialmoveDic.Count == 0)
            {
                LoadTrialmove();
            }
            mTrialmoveDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Trialmove", id));
            }
            return __entity;
        }

        public Upgrade getUpgrade(int id)
        {
            Upgrade __entity = null;
            if (mUpgradeDic.Count == 0)
            {
                LoadUpgrade();
            }
            mUpgradeDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Upgrade", id));
            }
            return __entity;
        }

        public Vip getVip(int id)
        {
            Vip __entity = null;
            if (mVipDic.Count == 0)
            {
                LoadVip();
            }
            mVipDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Vip", id));
            }
            return __entity;
        }

        public VipBase getVipBase(int id)
        {
            VipBase __entity = null;
            if (mVipBaseDic.Count == 0)
            {
                LoadVipBase();
            }
            mVipBaseDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in VipBase", id));
            }
            return __entity;
        }

        public VipCount getVipCount(int id)
        {
            VipCount __entity = null;
            if (mVipCountDic.Count == 0)
            {
                LoadVipCount();
            }
            mVipCountDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in VipCount", id));
            }
            return __entity;
        }

        public VipGift getVipGift(int id)
        {
            VipGift __entity = null;
            if (mVipGiftDic.Count == 0)
            {
                LoadVipGift();
            }
            mVipGiftDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in VipGift", id));
            }
            return __entity;
        }

        public VipMounts getVipMounts(int id)
        {
            VipMounts __entity = null;
            if (mVipMountsDic.Count == 0)
            {
                LoadVipMounts();
            }
            mVipMountsDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in VipMounts", id));
            }
            return __entity;
        }

        public VipShow getVipShow(int id)
        {
            VipShow __entity = null;
            if (mVipShowDic.Count == 0)
            {
                LoadVipShow();
            }
            mVipShowDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in VipShow", id));
            }
            return __entity;
        }

        public Weather getWeather(int id)
        {
            Weather __entity = null;
            if (mWeatherDic.Count == 0)
            {
                LoadWeather();
            }
            mWeatherDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Weather", id));
            }
            return __entity;
        }

        public WorldBoss getWorldBoss(int id)
        {
            WorldBoss __entity = null;
            if (mWorldBossDic.Count == 0)
            {
                LoadWorldBoss();
            }
            mWorldBossDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in WorldBoss", id));
            }
            return __entity;
        }

        public WorldBossBase getWorldBossBase(int id)
        {
            WorldBossBase __entity = null;
            if (mWorldBossBaseDic.Count == 0)
            {
                LoadWorldBossBase();
            }
            mWorldBossBaseDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in WorldBossBase", id));
            }
            return __entity;
        }

        public WorldBossCity getWorldBossCity(int id)
        {
            WorldBossCity __entity = null;
            if (mWorldBossCityDic.Count == 0)
            {
                LoadWorldBossCity();
            }
            mWorldBossCityDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in WorldBossCity", id));
            }
            return __entity;
        }

        public WorldBossLevel getWorldBossLevel(int id)
        {
            WorldBossLevel __entity = null;
            if (mWorldBossLevelDic.Count == 0)
            {
                LoadWorldBossLevel();
            }
            mWorldBossLevelDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in WorldBossLevel", id));
            }
            return __entity;
        }

        public WorldBossLevelRewardShow getWorldBossLevelRewardShow(int id)
        {
            WorldBossLevelRewardShow __entity = null;
            if (mWorldBossLevelRewardShowDic.Count == 0)
            {
                LoadWorldBossLevelRewardShow();
            }
            mWorldBossLevelRewardShowDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in WorldBossLevelRewardShow", id));
            }
            return __entity;
        }

        public WorldBossRankReward getWorldBossRankReward(int id)
        {
            WorldBossRankReward __entity = null;
            if (mWorldBossRankRewardDic.Count == 0)
            {
                LoadWorldBossRankReward();
            }
            mWorldBossRankRewardDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in WorldBossRankReward", id));
            }
            return __entity;
        }

        public relics getrelics(int id)
        {
            relics __entity = null;
            if (mrelicsDic.Count == 0)
            {
                Loadrelics();
            }
            mrelicsDic.TryGetValue(id, out __entity);
            if (__entity == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in relics", id));
            }
            return __entity;
        }
    }
}
