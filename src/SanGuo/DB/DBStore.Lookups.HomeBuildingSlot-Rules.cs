using UnityEngine;

namespace SanGuo.DB
{
    public partial class DBStore
    {
        public HomeBuildingSlot getHomeBuildingSlot(int id)
        {
            HomeBuildingSlot v = null;

            if (mHomeBuildingSlotDic.Count == 0)
            {
                LoadHomeBuildingSlot();
            }

            mHomeBuildingSlotDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in HomeBuildingSlot", id));
            }

            return v;
        }

        public HomeBuildingType getHomeBuildingType(int id)
        {
            HomeBuildingType v = null;

            if (mHomeBuildingTypeDic.Count == 0)
            {
                LoadHomeBuildingType();
            }

            mHomeBuildingTypeDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in HomeBuildingType", id));
            }

            return v;
        }

        public HomeChallenge getHomeChallenge(int id)
        {
            HomeChallenge v = null;

            if (mHomeChallengeDic.Count == 0)
            {
                LoadHomeChallenge();
            }

            mHomeChallengeDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in HomeChallenge", id));
            }

            return v;
        }

        public HomeFightEffect getHomeFightEffect(string id)
        {
            HomeFightEffect v = null;

            if (mHomeFightEffectDic.Count == 0)
            {
                LoadHomeFightEffect();
            }

            mHomeFightEffectDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in HomeFightEffect", id));
            }

            return v;
        }

        public HomeWorkingSlot getHomeWorkingSlot(int id)
        {
            HomeWorkingSlot v = null;

            if (mHomeWorkingSlotDic.Count == 0)
            {
                LoadHomeWorkingSlot();
            }

            mHomeWorkingSlotDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in HomeWorkingSlot", id));
            }

            return v;
        }

        public Introduce getIntroduce(int id)
        {
            Introduce v = null;

            if (mIntroduceDic.Count == 0)
            {
                LoadIntroduce();
            }

            mIntroduceDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Introduce", id));
            }

            return v;
        }

        public Item getItem(int id)
        {
            Item v = null;

            if (mItemDic.Count == 0)
            {
                LoadItem();
            }

            mItemDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Item", id));
            }

            return v;
        }

        public KickOutReason getKickOutReason(int id)
        {
            KickOutReason v = null;

            if (mKickOutReasonDic.Count == 0)
            {
                LoadKickOutReason();
            }

            mKickOutReasonDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in KickOutReason", id));
            }

            return v;
        }

        public Language getLanguage(string id)
        {
            Language v = null;

            if (mLanguageDic.Count == 0)
            {
                LoadLanguage();
            }

            mLanguageDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Language", id));
            }

            return v;
        }

        public LanguageCN getLanguageCN(string id)
        {
            LanguageCN v = null;

            if (mLanguageCNDic.Count == 0)
            {
                LoadLanguageCN();
            }

            mLanguageCNDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in LanguageCN", id));
            }

            return v;
        }

        public LanguageEN getLanguageEN(string id)
        {
            LanguageEN v = null;

            if (mLanguageENDic.Count == 0)
            {
                LoadLanguageEN();
            }

            mLanguageENDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in LanguageEN", id));
            }

            return v;
        }

        public LanguageKR getLanguageKR(string id)
        {
            LanguageKR v = null;

            if (mLanguageKRDic.Count == 0)
            {
                LoadLanguageKR();
            }

            mLanguageKRDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in LanguageKR", id));
            }

            return v;
        }

        public LanguageTA getLanguageTA(string id)
        {
            LanguageTA v = null;

            if (mLanguageTADic.Count == 0)
            {
                LoadLanguageTA();
            }

            mLanguageTADic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in LanguageTA", id));
            }

            return v;
        }

        public LanguageTW getLanguageTW(string id)
        {
            LanguageTW v = null;

            if (mLanguageTWDic.Count == 0)
            {
                LoadLanguageTW();
            }

            mLanguageTWDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in LanguageTW", id));
            }

            return v;
        }

        public LanguageVT getLanguageVT(string id)
        {
            LanguageVT v = null;

            if (mLanguageVTDic.Count == 0)
            {
                LoadLanguageVT();
            }

            mLanguageVTDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in LanguageVT", id));
            }

            return v;
        }

        public LastName getLastName(int id)
        {
            LastName v = null;

            if (mLastNameDic.Count == 0)
            {
                LoadLastName();
            }

            mLastNameDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in LastName", id));
            }

            return v;
        }

        public LegendRecruitRank getLegendRecruitRank(int id)
        {
            LegendRecruitRank v = null;

            if (mLegendRecruitRankDic.Count == 0)
            {
                LoadLegendRecruitRank();
            }

            mLegendRecruitRankDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in LegendRecruitRank", id));
            }

            return v;
        }

        public LegendRecruitTimes getLegendRecruitTimes(int id)
        {
            LegendRecruitTimes v = null;

            if (mLegendRecruitTimesDic.Count == 0)
            {
                LoadLegendRecruitTimes();
            }

            mLegendRecruitTimesDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in LegendRecruitTimes", id));
            }

            return v;
        }

        public LevelUpReward getLevelUpReward(int id)
        {
            LevelUpReward v = null;

            if (mLevelUpRewardDic.Count == 0)
            {
                LoadLevelUpReward();
            }

            mLevelUpRewardDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in LevelUpReward", id));
            }

            return v;
        }

        public LoadingHero getLoadingHero(int id)
        {
            LoadingHero v = null;

            if (mLoadingHeroDic.Count == 0)
            {
                LoadLoadingHero();
            }

            mLoadingHeroDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in LoadingHero", id));
            }

            return v;
        }

        public LoadingTips getLoadingTips(int id)
        {
            LoadingTips v = null;

            if (mLoadingTipsDic.Count == 0)
            {
                LoadLoadingTips();
            }

            mLoadingTipsDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in LoadingTips", id));
            }

            return v;
        }

        public LoginActReward getLoginActReward(int id)
        {
            LoginActReward v = null;

            if (mLoginActRewardDic.Count == 0)
            {
                LoadLoginActReward();
            }

            mLoginActRewardDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in LoginActReward", id));
            }

            return v;
        }

        public LoginLottery getLoginLottery(int id)
        {
            LoginLottery v = null;

            if (mLoginLotteryDic.Count == 0)
            {
                LoadLoginLottery();
            }

            mLoginLotteryDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in LoginLottery", id));
            }

            return v;
        }

        public LoginLotteryBase getLoginLotteryBase(int id)
        {
            LoginLotteryBase v = null;

            if (mLoginLotteryBaseDic.Count == 0)
            {
                LoadLoginLotteryBase();
            }

            mLoginLotteryBaseDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in LoginLotteryBase", id));
            }

            return v;
        }

        public Lottery getLottery(int id)
        {
            Lottery v = null;

            if (mLotteryDic.Count == 0)
            {
                LoadLottery();
            }

            mLotteryDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Lottery", id));
            }

            return v;
        }

        public LotteryBase getLotteryBase(int id)
        {
            LotteryBase v = null;

            if (mLotteryBaseDic.Count == 0)
            {
                LoadLotteryBase();
            }

            mLotteryBaseDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in LotteryBase", id));
            }

            return v;
        }

        public LuckyTurntable getLuckyTurntable(int id)
        {
            LuckyTurntable v = null;

            if (mLuckyTurntableDic.Count == 0)
            {
                LoadLuckyTurntable();
            }

            mLuckyTurntableDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in LuckyTurntable", id));
            }

            return v;
        }

        public LuckyTurntableBase getLuckyTurntableBase(int id)
        {
            LuckyTurntableBase v = null;

            if (mLuckyTurntableBaseDic.Count == 0)
            {
                LoadLuckyTurntableBase();
            }

            mLuckyTurntableBaseDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in LuckyTurntableBase", id));
            }

            return v;
        }

        public MaleFirstName getMaleFirstName(int id)
        {
            MaleFirstName v = null;

            if (mMaleFirstNameDic.Count == 0)
            {
                LoadMaleFirstName();
            }

            mMaleFirstNameDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in MaleFirstName", id));
            }

            return v;
        }

        public MineBase getMineBase(int id)
        {
            MineBase v = null;

            if (mMineBaseDic.Count == 0)
            {
                LoadMineBase();
            }

            mMineBaseDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in MineBase", id));
            }

            return v;
        }

        public MineProduction getMineProduction(int id)
        {
            MineProduction v = null;

            if (mMineProductionDic.Count == 0)
            {
                LoadMineProduction();
            }

            mMineProductionDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in MineProduction", id));
            }

            return v;
        }

        public MineSpeed getMineSpeed(int id)
        {
            MineSpeed v = null;

            if (mMineSpeedDic.Count == 0)
            {
                LoadMineSpeed();
            }

            mMineSpeedDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in MineSpeed", id));
            }

            return v;
        }

        public MineUnlock getMineUnlock(int id)
        {
            MineUnlock v = null;

            if (mMineUnlockDic.Count == 0)
            {
                LoadMineUnlock();
            }

            mMineUnlockDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in MineUnlock", id));
            }

            return v;
        }

        public ModelSound getModelSound(string id)
        {
            ModelSound v = null;

            if (mModelSoundDic.Count == 0)
            {
                LoadModelSound();
            }

            mModelSoundDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in ModelSound", id));
            }

            return v;
        }

        public MonsterBase getMonsterBase(int id)
        {
            MonsterBase v = null;

            if (mMonsterBaseDic.Count == 0)
            {
                LoadMonsterBase();
            }

            mMonsterBaseDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in MonsterBase", id));
            }

            return v;
        }

        public MonsterProperty getMonsterProperty(int id)
        {
            MonsterProperty v = null;

            if (mMonsterPropertyDic.Count == 0)
            {
                LoadMonsterProperty();
            }

            mMonsterPropertyDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in MonsterProperty", id));
            }

            return v;
        }

        public MonsterStrength getMonsterStrength(int id)
        {
            MonsterStrength v = null;

            if (mMonsterStrengthDic.Count == 0)
            {
                LoadMonsterStrength();
            }

            mMonsterStrengthDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in MonsterStrength", id));
            }

            return v;
        }

        public Mounts getMounts(int id)
        {
            Mounts v = null;

            if (mMountsDic.Count == 0)
            {
                LoadMounts();
            }

            mMountsDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Mounts", id));
            }

            return v;
        }

        public MountsEquip getMountsEquip(int id)
        {
            MountsEquip v = null;

            if (mMountsEquipDic.Count == 0)
            {
                LoadMountsEquip();
            }

            mMountsEquipDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in MountsEquip", id));
            }

            return v;
        }

        public MountsEquipment getMountsEquipment(int id)
        {
            MountsEquipment v = null;

            if (mMountsEquipmentDic.Count == 0)
            {
                LoadMountsEquipment();
            }

            mMountsEquipmentDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in MountsEquipment", id));
            }

            return v;
        }

        public MountsStar getMountsStar(int id)
        {
            MountsStar v = null;

            if (mMountsStarDic.Count == 0)
            {
                LoadMountsStar();
            }

            mMountsStarDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in MountsStar", id));
            }

            return v;
        }

        public MountsTrain getMountsTrain(int id)
        {
            MountsTrain v = null;

            if (mMountsTrainDic.Count == 0)
            {
                LoadMountsTrain();
            }

            mMountsTrainDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in MountsTrain", id));
            }

            return v;
        }

        public Mysticshop getMysticshop(int id)
        {
            Mysticshop v = null;

            if (mMysticshopDic.Count == 0)
            {
                LoadMysticshop();
            }

            mMysticshopDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Mysticshop", id));
            }

            return v;
        }

        public MysticshopRefreshCost getMysticshopRefreshCost(int id)
        {
            MysticshopRefreshCost v = null;

            if (mMysticshopRefreshCostDic.Count == 0)
            {
                LoadMysticshopRefreshCost();
            }

            mMysticshopRefreshCostDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in MysticshopRefreshCost", id));
            }

            return v;
        }

        public NPC getNPC(int id)
        {
            NPC v = null;

            if (mNPCDic.Count == 0)
            {
                LoadNPC();
            }

            mNPCDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in NPC", id));
            }

            return v;
        }

        public Office getOffice(int id)
        {
            Office v = null;

            if (mOfficeDic.Count == 0)
            {
                LoadOffice();
            }

            mOfficeDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Office", id));
            }

            return v;
        }

        public OfficeBase getOfficeBase(int id)
        {
            OfficeBase v = null;

            if (mOfficeBaseDic.Count == 0)
            {
                LoadOfficeBase();
            }

            mOfficeBaseDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in OfficeBase", id));
            }

            return v;
        }

        public OfficePrestigeLevel getOfficePrestigeLevel(int id)
        {
            OfficePrestigeLevel v = null;

            if (mOfficePrestigeLevelDic.Count == 0)
            {
                LoadOfficePrestigeLevel();
            }

            mOfficePrestigeLevelDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in OfficePrestigeLevel", id));
            }

            return v;
        }

        public OfficeType getOfficeType(int id)
        {
            OfficeType v = null;

            if (mOfficeTypeDic.Count == 0)
            {
                LoadOfficeType();
            }

            mOfficeTypeDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in OfficeType", id));
            }

            return v;
        }

        public Parameters getParameters(int id)
        {
            Parameters v = null;

            if (mParametersDic.Count == 0)
            {
                LoadParameters();
            }

            mParametersDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Parameters", id));
            }

            return v;
        }

        public Pay getPay(int id)
        {
            Pay v = null;

            if (mPayDic.Count == 0)
            {
                LoadPay();
            }

            mPayDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Pay", id));
            }

            return v;
        }

        public PeakArena getPeakArena(int id)
        {
            PeakArena v = null;

            if (mPeakArenaDic.Count == 0)
            {
                LoadPeakArena();
            }

            mPeakArenaDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in PeakArena", id));
            }

            return v;
        }

        public PeakArenaAddTimesCost getPeakArenaAddTimesCost(int id)
        {
            PeakArenaAddTimesCost v = null;

            if (mPeakArenaAddTimesCostDic.Count == 0)
            {
                LoadPeakArenaAddTimesCost();
            }

            mPeakArenaAddTimesCostDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in PeakArenaAddTimesCost", id));
            }

            return v;
        }

        public PeakArenaBase getPeakArenaBase(int id)
        {
            PeakArenaBase v = null;

            if (mPeakArenaBaseDic.Count == 0)
            {
                LoadPeakArenaBase();
            }

            mPeakArenaBaseDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in PeakArenaBase", id));
            }

            return v;
        }

        public PeakArenaFormat getPeakArenaFormat(int id)
        {
            PeakArenaFormat v = null;

            if (mPeakArenaFormatDic.Count == 0)
            {
                LoadPeakArenaFormat();
            }

            mPeakArenaFormatDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in PeakArenaFormat", id));
            }

            return v;
        }

        public PeakArenaMatch getPeakArenaMatch(int id)
        {
            PeakArenaMatch v = null;

            if (mPeakArenaMatchDic.Count == 0)
            {
                LoadPeakArenaMatch();
            }

            mPeakArenaMatchDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in PeakArenaMatch", id));
            }

            return v;
        }

        public PeakArenaReward getPeakArenaReward(int id)
        {
            PeakArenaReward v = null;

            if (mPeakArenaRewardDic.Count == 0)
            {
                LoadPeakArenaReward();
            }

            mPeakArenaRewardDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in PeakArenaReward", id));
            }

            return v;
        }

        public Plot getPlot(int id)
        {
            Plot v = null;

            if (mPlotDic.Count == 0)
            {
                LoadPlot();
            }

            mPlotDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Plot", id));
            }

            return v;
        }

        public PlotRole getPlotRole(int id)
        {
            PlotRole v = null;

            if (mPlotRoleDic.Count == 0)
            {
                LoadPlotRole();
            }

            mPlotRoleDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in PlotRole", id));
            }

            return v;
        }

        public PowerSet getPowerSet(int id)
        {
            PowerSet v = null;

            if (mPowerSetDic.Count == 0)
            {
                LoadPowerSet();
            }

            mPowerSetDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in PowerSet", id));
            }

            return v;
        }

        public PrologueSubtitle getPrologueSubtitle(int id)
        {
            PrologueSubtitle v = null;

            if (mPrologueSubtitleDic.Count == 0)
            {
                LoadPrologueSubtitle();
            }

            mPrologueSubtitleDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in PrologueSubtitle", id));
            }

            return v;
        }

        public PromotionsBase getPromotionsBase(int id)
        {
            PromotionsBase v = null;

            if (mPromotionsBaseDic.Count == 0)
            {
                LoadPromotionsBase();
            }

            mPromotionsBaseDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in PromotionsBase", id));
            }

            return v;
        }

        public PropTransformation getPropTransformation(int id)
        {
            PropTransformation v = null;

            if (mPropTransformationDic.Count == 0)
            {
                LoadPropTransformation();
            }

            mPropTransformationDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in PropTransformation", id));
            }

            return v;
        }

        public PushMessages getPushMessages(int id)
        {
            PushMessages v = null;

            if (mPushMessagesDic.Count == 0)
            {
                LoadPushMessages();
            }

            mPushMessagesDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in PushMessages", id));
            }

            return v;
        }

        public QuenchProp getQuenchProp(int id)
        {
            QuenchProp v = null;

            if (mQuenchPropDic.Count == 0)
            {
                LoadQuenchProp();
            }

            mQuenchPropDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in QuenchProp", id));
            }

            return v;
        }

        public QuestionRank getQuestionRank(int id)
        {
            QuestionRank v = null;

            if (mQuestionRankDic.Count == 0)
            {
                LoadQuestionRank();
            }

            mQuestionRankDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in QuestionRank", id));
            }

            return v;
        }

        public Ranking getRanking(int id)
        {
            Ranking v = null;

            if (mRankingDic.Count == 0)
            {
                LoadRanking();
            }

            mRankingDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Ranking", id));
            }

            return v;
        }

        public RecruitBase getRecruitBase(int id)
        {
            RecruitBase v = null;

            if (mRecruitBaseDic.Count == 0)
            {
                LoadRecruitBase();
            }

            mRecruitBaseDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in RecruitBase", id));
            }

            return v;
        }

        public RecruitShowList getRecruitShowList(int id)
        {
            RecruitShowList v = null;

            if (mRecruitShowListDic.Count == 0)
            {
                LoadRecruitShowList();
            }

            mRecruitShowListDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in RecruitShowList", id));
            }

            return v;
        }

        public RelicsStrength getRelicsStrength(int id)
        {
            RelicsStrength v = null;

            if (mRelicsStrengthDic.Count == 0)
            {
                LoadRelicsStrength();
            }

            mRelicsStrengthDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in RelicsStrength", id));
            }

            return v;
        }

        public RelicsTask getRelicsTask(int id)
        {
            RelicsTask v = null;

            if (mRelicsTaskDic.Count == 0)
            {
                LoadRelicsTask();
            }

            mRelicsTaskDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in RelicsTask", id));
            }

            return v;
        }

        public RelicsUpgrade getRelicsUpgrade(int id)
        {
            RelicsUpgrade v = null;

            if (mRelicsUpgradeDic.Count == 0)
            {
                LoadRelicsUpgrade();
            }

            mRelicsUpgradeDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in RelicsUpgrade", id));
            }

            return v;
        }

        public Rising getRising(int id)
        {
            Rising v = null;

            if (mRisingDic.Count == 0)
            {
                LoadRising();
            }

            mRisingDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Rising", id));
            }

            return v;
        }

        public RoleAvatar getRoleAvatar(int id)
        {
            RoleAvatar v = null;

            if (mRoleAvatarDic.Count == 0)
            {
                LoadRoleAvatar();
            }

            mRoleAvatarDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in RoleAvatar", id));
            }

            return v;
        }

        public RoleBase getRoleBase(int id)
        {
            RoleBase v = null;

            if (mRoleBaseDic.Count == 0)
            {
                LoadRoleBase();
            }

            mRoleBaseDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in RoleBase", id));
            }

            return v;
        }

        public RoleExp getRoleExp(int id)
        {
            RoleExp v = null;

            if (mRoleExpDic.Count == 0)
            {
                LoadRoleExp();
            }

            mRoleExpDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in RoleExp", id));
            }

            return v;
        }

        public RoleModel getRoleModel(int id)
        {
            RoleModel v = null;

            if (mRoleModelDic.Count == 0)
            {
                LoadRoleModel();
            }

            mRoleModelDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in RoleModel", id));
            }

            return v;
        }

        public RoleNameBase getRoleNameBase(int id)
        {
            RoleNameBase v = null;

            if (mRoleNameBaseDic.Count == 0)
            {
                LoadRoleNameBase();
            }

            mRoleNameBaseDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in RoleNameBase", id));
            }

            return v;
        }

        public Rules getRules(int id)
        {
            Rules v = null;

            if (mRulesDic.Count == 0)
            {
                LoadRules();
            }

            mRulesDic.TryGetValue(id, out v);

            if (v == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Rules", id));
            }

            return v;
        }
    }
}
