/*
 * Each public Load method rebuilds one lookup dictionary for a single table. It first clears that
 * dictionary, then picks a route from the loadFromXML flag. When the flag is true, it hands
 * LoadCommon a path made of dbPath plus the table name, along with the dictionary, the matching
 * dbStoreList list and the row type. When the flag is false, it works only from the dbStoreList
 * list: if the list is null or empty it calls LoadXMLData with the bare table name and that list,
 * then builds the dictionary from the list with GenDicFromList. Each method returns the helper's
 * bool unchanged, and none of them reads another table's dictionary.
 */
using SanGuo.DB;
using UnityEngine;
namespace SanGuo.DB
{
    public partial class DBStore
    {
        /// <summary>
        /// Rebuilds the int-keyed mIntroduceDic from the Introduce table and returns the bool of
        /// whichever helper built it. The same clear, branch and build steps are repeated for every
        /// table below.
        /// </summary>
        public bool LoadIntroduce()
        {
            // This is plain string concatenation with no separator added. If dbPath held "Data/",
            // the result would be "Data/Introduce", so any separator has to be part of dbPath
            // itself. The path is only passed on in the loadFromXML branch.
            string path = dbPath + "Introduce";
            // The dictionary is cleared before either branch runs, so a repeated call never merges
            // new rows with rows left over from an earlier load, whatever the helper then returns.
            mIntroduceDic.Clear();
            // This flag decides the route for every table in this class: true goes through
            // LoadCommon, false works from the lists held in dbStoreList.
            if (loadFromXML)
            {
                // The generic Introduce argument and typeof(Introduce) name the same row type
                // twice, once at compile time and once as a runtime Type. Changing the table's row
                // class means changing both places.
                return LoadCommon<int, Introduce>(path, mIntroduceDic, dbStoreList.listIntroduce, typeof(Introduce));
            }
            else
            {
                // The || short-circuits, so Count is only read when the list is not null. For
                // example, a list with 0 entries triggers LoadXMLData, while a list already
                // holding 40 rows skips it and those 40 go straight to GenDicFromList.
                if (dbStoreList.listIntroduce == null || dbStoreList.listIntroduce.Count == 0)
                {
                    // LoadXMLData receives only the bare table name, not the dbPath-based path
                    // built above, together with the same list that GenDicFromList reads next.
                    LoadXMLData<Introduce>("Introduce", dbStoreList.listIntroduce);
                }
                // This runs whether or not LoadXMLData was called, so the dictionary is always
                // built from whatever dbStoreList.listIntroduce holds at this point.
                return GenDicFromList<int, Introduce>(mIntroduceDic, dbStoreList.listIntroduce, typeof(Introduce));
            }
        }
        /// <summary>
        /// Rebuilds the int-keyed mItemDic from the Item table. Rows come either through LoadCommon
        /// or from dbStoreList.listItem.
        /// </summary>
        public bool LoadItem()
        {
            string path = dbPath + "Item";
            mItemDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, Item>(path, mItemDic, dbStoreList.listItem, typeof(Item));
            }
            else
            {
                // When listItem already has rows, LoadXMLData is skipped entirely. A list filled
                // earlier is therefore reused as it stands on every later call.
                if (dbStoreList.listItem == null || dbStoreList.listItem.Count == 0)
                {
                    LoadXMLData<Item>("Item", dbStoreList.listItem);
                }
                return GenDicFromList<int, Item>(mItemDic, dbStoreList.listItem, typeof(Item));
            }
        }
        /// <summary>
        /// Rebuilds the int-keyed mKickOutReasonDic from the KickOutReason table, using the same
        /// two routes as the other loaders.
        /// </summary>
        public bool LoadKickOutReason()
        {
            string path = dbPath + "KickOutReason";
            mKickOutReasonDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, KickOutReason>(path, mKickOutReasonDic, dbStoreList.listKickOutReason, typeof(KickOutReason));
            }
            else
            {
                if (dbStoreList.listKickOutReason == null || dbStoreList.listKickOutReason.Count == 0)
                {
                    LoadXMLData<KickOutReason>("KickOutReason", dbStoreList.listKickOutReason);
                }
                return GenDicFromList<int, KickOutReason>(mKickOutReasonDic, dbStoreList.listKickOutReason, typeof(KickOutReason));
            }
        }
        /// <summary>
        /// This is the only virtual loader here, so a derived class can replace how mLanguageDic is
        /// filled, and a call through a base reference reaches that override. Its keys are strings
        /// rather than ints.
        /// </summary>
        public virtual bool LoadLanguage()
        {
            string path = dbPath + "Language";
            mLanguageDic.Clear();
            if (loadFromXML)
            {
                // Unlike the int-keyed tables, both helpers are instantiated with string as the
                // key type here, matching mLanguageDic.
                return LoadCommon<string, Language>(path, mLanguageDic, dbStoreList.listLanguage, typeof(Language));
            }
            else
            {
                if (dbStoreList.listLanguage == null || dbStoreList.listLanguage.Count == 0)
                {
                    LoadXMLData<Language>("Language", dbStoreList.listLanguage);
                }
                // GenDicFromList gets the string key type as well, so both routes produce a
                // dictionary of the same shape.
                return GenDicFromList<string, Language>(mLanguageDic, dbStoreList.listLanguage, typeof(Language));
            }
        }
        /// <summary>
        /// Fills only mLanguageCNDic from dbStoreList.listLanguageCN. LoadLanguage and each
        /// suffixed language loader own a separate dictionary and list, so loading one leaves the
        /// others untouched.
        /// </summary>
        public bool LoadLanguageCN()
        {
            string path = dbPath + "LanguageCN";
            mLanguageCNDic.Clear();
            if (loadFromXML)
            {
                // String-keyed, like LoadLanguage, with LanguageCN as the row type in both the
                // generic argument and the typeof value.
                return LoadCommon<string, LanguageCN>(path, mLanguageCNDic, dbStoreList.listLanguageCN, typeof(LanguageCN));
            }
            else
            {
                if (dbStoreList.listLanguageCN == null || dbStoreList.listLanguageCN.Count == 0)
                {
                    LoadXMLData<LanguageCN>("LanguageCN", dbStoreList.listLanguageCN);
                }
                return GenDicFromList<string, LanguageCN>(mLanguageCNDic, dbStoreList.listLanguageCN, typeof(LanguageCN));
            }
        }
        /// <summary>
        /// Fills only mLanguageENDic, keyed by string, from the LanguageEN table. It must be called
        /// on its own, because LoadLanguage does not call it.
        /// </summary>
        public bool LoadLanguageEN()
        {
            string path = dbPath + "LanguageEN";
            mLanguageENDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<string, LanguageEN>(path, mLanguageENDic, dbStoreList.listLanguageEN, typeof(LanguageEN));
            }
            else
            {
                if (dbStoreList.listLanguageEN == null || dbStoreList.listLanguageEN.Count == 0)
                {
                    LoadXMLData<LanguageEN>("LanguageEN", dbStoreList.listLanguageEN);
                }
                return GenDicFromList<string, LanguageEN>(mLanguageENDic, dbStoreList.listLanguageEN, typeof(LanguageEN));
            }
        }
        /// <summary>
        /// Fills only mLanguageKRDic, keyed by string, from the LanguageKR table. It is independent
        /// of the other language dictionaries.
        /// </summary>
        public bool LoadLanguageKR()
        {
            string path = dbPath + "LanguageKR";
            mLanguageKRDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<string, LanguageKR>(path, mLanguageKRDic, dbStoreList.listLanguageKR, typeof(LanguageKR));
            }
            else
            {
                if (dbStoreList.listLanguageKR == null || dbStoreList.listLanguageKR.Count == 0)
                {
                    LoadXMLData<LanguageKR>("LanguageKR", dbStoreList.listLanguageKR);
                }
                return GenDicFromList<string, LanguageKR>(mLanguageKRDic, dbStoreList.listLanguageKR, typeof(LanguageKR));
            }
        }
        /// <summary>
        /// Fills only mLanguageTADic, keyed by string, from the LanguageTA table, following the
        /// same clear, branch and build order.
        /// </summary>
        public bool LoadLanguageTA()
        {
            string path = dbPath + "LanguageTA";
            mLanguageTADic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<string, LanguageTA>(path, mLanguageTADic, dbStoreList.listLanguageTA, typeof(LanguageTA));
            }
            else
            {
                if (dbStoreList.listLanguageTA == null || dbStoreList.listLanguageTA.Count == 0)
                {
                    LoadXMLData<LanguageTA>("LanguageTA", dbStoreList.listLanguageTA);
                }
                return GenDicFromList<string, LanguageTA>(mLanguageTADic, dbStoreList.listLanguageTA, typeof(LanguageTA));
            }
        }
        /// <summary>
        /// Fills only mLanguageTWDic, keyed by string, from the LanguageTW table. None of the
        /// language loaders copies rows from another.
        /// </summary>
        public bool LoadLanguageTW()
        {
            string path = dbPath + "LanguageTW";
            mLanguageTWDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<string, LanguageTW>(path, mLanguageTWDic, dbStoreList.listLanguageTW, typeof(LanguageTW));
            }
            else
            {
                if (dbStoreList.listLanguageTW == null || dbStoreList.listLanguageTW.Count == 0)
                {
                    LoadXMLData<LanguageTW>("LanguageTW", dbStoreList.listLanguageTW);
                }
                return GenDicFromList<string, LanguageTW>(mLanguageTWDic, dbStoreList.listLanguageTW, typeof(LanguageTW));
            }
        }
        /// <summary>
        /// Fills only mLanguageVTDic, keyed by string, from the LanguageVT table. It is the last of
        /// the suffixed language loaders.
        /// </summary>
        public bool LoadLanguageVT()
        {
            string path = dbPath + "LanguageVT";
            mLanguageVTDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<string, LanguageVT>(path, mLanguageVTDic, dbStoreList.listLanguageVT, typeof(LanguageVT));
            }
            else
            {
                if (dbStoreList.listLanguageVT == null || dbStoreList.listLanguageVT.Count == 0)
                {
                    LoadXMLData<LanguageVT>("LanguageVT", dbStoreList.listLanguageVT);
                }
                return GenDicFromList<string, LanguageVT>(mLanguageVTDic, dbStoreList.listLanguageVT, typeof(LanguageVT));
            }
        }
        /// <summary>
        /// Rebuilds the int-keyed mLastNameDic from the LastName table. Whether the list route runs
        /// depends only on the shared loadFromXML flag.
        /// </summary>
        public bool LoadLastName()
        {
            string path = dbPath + "LastName";
            mLastNameDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, LastName>(path, mLastNameDic, dbStoreList.listLastName, typeof(LastName));
            }
            else
            {
                if (dbStoreList.listLastName == null || dbStoreList.listLastName.Count == 0)
                {
                    LoadXMLData<LastName>("LastName", dbStoreList.listLastName);
                }
                return GenDicFromList<int, LastName>(mLastNameDic, dbStoreList.listLastName, typeof(LastName));
            }
        }
        /// <summary>
        /// Rebuilds the int-keyed mLegendRecruitRankDic. It does not touch mLegendRecruitTimesDic,
        /// which LoadLegendRecruitTimes fills separately.
        /// </summary>
        public bool LoadLegendRecruitRank()
        {
            string path = dbPath + "LegendRecruitRank";
            mLegendRecruitRankDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, LegendRecruitRank>(path, mLegendRecruitRankDic, dbStoreList.listLegendRecruitRank, typeof(LegendRecruitRank));
            }
            else
            {
                if (dbStoreList.listLegendRecruitRank == null || dbStoreList.listLegendRecruitRank.Count == 0)
                {
                    LoadXMLData<LegendRecruitRank>("LegendRecruitRank", dbStoreList.listLegendRecruitRank);
                }
                return GenDicFromList<int, LegendRecruitRank>(mLegendRecruitRankDic, dbStoreList.listLegendRecruitRank, typeof(LegendRecruitRank));
            }
        }
        /// <summary>
        /// Rebuilds the int-keyed mLegendRecruitTimesDic from its own list. Calling it does not
        /// refresh the LegendRecruitRank data.
        /// </summary>
        public bool LoadLegendRecruitTimes()
        {
            string path = dbPath + "LegendRecruitTimes";
            mLegendRecruitTimesDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, LegendRecruitTimes>(path, mLegendRecruitTimesDic, dbStoreList.listLegendRecruitTimes, typeof(LegendRecruitTimes));
            }
            else
            {
                if (dbStoreList.listLegendRecruitTimes == null || dbStoreList.listLegendRecruitTimes.Count == 0)
                {
                    LoadXMLData<LegendRecruitTimes>("LegendRecruitTimes", dbStoreList.listLegendRecruitTimes);
                }
                return GenDicFromList<int, LegendRecruitTimes>(mLegendRecruitTimesDic, dbStoreList.listLegendRecruitTimes, typeof(LegendRecruitTimes));
            }
        }
        /// <summary>
        /// Rebuilds the int-keyed mLevelUpRewardDic from the LevelUpReward table.
        /// </summary>
        public bool LoadLevelUpReward()
        {
            string path = dbPath + "LevelUpReward";
            mLevelUpRewardDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, LevelUpReward>(path, mLevelUpRewardDic, dbStoreList.listLevelUpReward, typeof(LevelUpReward));
            }
            else
            {
                if (dbStoreList.listLevelUpReward == null || dbStoreList.listLevelUpReward.Count == 0)
                {
                    LoadXMLData<LevelUpReward>("LevelUpReward", dbStoreList.listLevelUpReward);
                }
                return GenDicFromList<int, LevelUpReward>(mLevelUpRewardDic, dbStoreList.listLevelUpReward, typeof(LevelUpReward));
            }
        }
        /// <summary>
        /// Rebuilds the int-keyed mLoadingHeroDic from the LoadingHero table.
        /// </summary>
        public bool LoadLoadingHero()
        {
            string path = dbPath + "LoadingHero";
            mLoadingHeroDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, LoadingHero>(path, mLoadingHeroDic, dbStoreList.listLoadingHero, typeof(LoadingHero));
            }
            else
            {
                if (dbStoreList.listLoadingHero == null || dbStoreList.listLoadingHero.Count == 0)
                {
                    LoadXMLData<LoadingHero>("LoadingHero", dbStoreList.listLoadingHero);
                }
                return GenDicFromList<int, LoadingHero>(mLoadingHeroDic, dbStoreList.listLoadingHero, typeof(LoadingHero));
            }
        }
        /// <summary>
        /// Rebuilds the int-keyed mLoadingTipsDic from the LoadingTips table.
        /// </summary>
        public bool LoadLoadingTips()
        {
            string path = dbPath + "LoadingTips";
            mLoadingTipsDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, LoadingTips>(path, mLoadingTipsDic, dbStoreList.listLoadingTips, typeof(LoadingTips));
            }
            else
            {
                if (dbStoreList.listLoadingTips == null || dbStoreList.listLoadingTips.Count == 0)
                {
                    LoadXMLData<LoadingTips>("LoadingTips", dbStoreList.listLoadingTips);
                }
                return GenDicFromList<int, LoadingTips>(mLoadingTipsDic, dbStoreList.listLoadingTips, typeof(LoadingTips));
            }
        }
        /// <summary>
        /// Rebuilds the int-keyed mLoginActRewardDic from the LoginActReward table, using the same
        /// two routes as the other loaders.
        /// </summary>
        public bool LoadLoginActReward()
        {
            string path = dbPath + "LoginActReward";
            mLoginActRewardDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, LoginActReward>(path, mLoginActRewardDic, dbStoreList.listLoginActReward, typeof(LoginActReward));
            }
            else
            {
                if (dbStoreList.listLoginActReward == null || dbStoreList.listLoginActReward.Count == 0)
                {
                    LoadXMLData<LoginActReward>("LoginActReward", dbStoreList.listLoginActReward);
                }
                return GenDicFromList<int, LoginActReward>(mLoginActRewardDic, dbStoreList.listLoginActReward, typeof(LoginActReward));
            }
        }
        /// <summary>
        /// Rebuilds the int-keyed mLoginLotteryDic. It does not call LoadLoginLotteryBase, so each
        /// of the pair must be invoked for both dictionaries to be filled.
        /// </summary>
        public bool LoadLoginLottery()
        {
            string path = dbPath + "LoginLottery";
            mLoginLotteryDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, LoginLottery>(path, mLoginLotteryDic, dbStoreList.listLoginLottery, typeof(LoginLottery));
            }
            else
            {
                if (dbStoreList.listLoginLottery == null || dbStoreList.listLoginLottery.Count == 0)
                {
                    LoadXMLData<LoginLottery>("LoginLottery", dbStoreList.listLoginLottery);
                }
                return GenDicFromList<int, LoginLottery>(mLoginLotteryDic, dbStoreList.listLoginLottery, typeof(LoginLottery));
            }
        }
        /// <summary>
        /// Rebuilds the int-keyed mLoginLotteryBaseDic from its own list. It is independent of the
        /// LoginLottery dictionary.
        /// </summary>
        public bool LoadLoginLotteryBase()
        {
            string path = dbPath + "LoginLotteryBase";
            mLoginLotteryBaseDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, LoginLotteryBase>(path, mLoginLotteryBaseDic, dbStoreList.listLoginLotteryBase, typeof(LoginLotteryBase));
            }
            else
            {
                if (dbStoreList.listLoginLotteryBase == null || dbStoreList.listLoginLotteryBase.Count == 0)
                {
                    LoadXMLData<LoginLotteryBase>("LoginLotteryBase", dbStoreList.listLoginLotteryBase);
                }
                return GenDicFromList<int, LoginLotteryBase>(mLoginLotteryBaseDic, dbStoreList.listLoginLotteryBase, typeof(LoginLotteryBase));
            }
        }
        /// <summary>
        /// Rebuilds the int-keyed mLotteryDic from the Lottery table. mLotteryBaseDic is left alone
        /// and is filled only by LoadLotteryBase.
        /// </summary>
        public bool LoadLottery()
        {
            string path = dbPath + "Lottery";
            mLotteryDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, Lottery>(path, mLotteryDic, dbStoreList.listLottery, typeof(Lottery));
            }
            else
            {
                if (dbStoreList.listLottery == null || dbStoreList.listLottery.Count == 0)
                {
                    LoadXMLData<Lottery>("Lottery", dbStoreList.listLottery);
                }
                return GenDicFromList<int, Lottery>(mLotteryDic, dbStoreList.listLottery, typeof(Lottery));
            }
        }
        /// <summary>
        /// Rebuilds the int-keyed mLotteryBaseDic from the LotteryBase table, without touching
        /// mLotteryDic.
        /// </summary>
        public bool LoadLotteryBase()
        {
            string path = dbPath + "LotteryBase";
            mLotteryBaseDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, LotteryBase>(path, mLotteryBaseDic, dbStoreList.listLotteryBase, typeof(LotteryBase));
            }
            else
            {
                if (dbStoreList.listLotteryBase == null || dbStoreList.listLotteryBase.Count == 0)
                {
                    LoadXMLData<LotteryBase>("LotteryBase", dbStoreList.listLotteryBase);
                }
                return GenDicFromList<int, LotteryBase>(mLotteryBaseDic, dbStoreList.listLotteryBase, typeof(LotteryBase));
            }
        }
        /// <summary>
        /// Rebuilds the int-keyed mLuckyTurntableDic. The LuckyTurntableBase table needs its own
        /// call to LoadLuckyTurntableBase.
        /// </summary>
        public bool LoadLuckyTurntable()
        {
            string path = dbPath + "LuckyTurntable";
            mLuckyTurntableDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, LuckyTurntable>(path, mLuckyTurntableDic, dbStoreList.listLuckyTurntable, typeof(LuckyTurntable));
            }
            else
            {
                if (dbStoreList.listLuckyTurntable == null || dbStoreList.listLuckyTurntable.Count == 0)
                {
                    LoadXMLData<LuckyTurntable>("LuckyTurntable", dbStoreList.listLuckyTurntable);
                }
                return GenDicFromList<int, LuckyTurntable>(mLuckyTurntableDic, dbStoreList.listLuckyTurntable, typeof(LuckyTurntable));
            }
        }
        /// <summary>
        /// Rebuilds the int-keyed mLuckyTurntableBaseDic from dbStoreList.listLuckyTurntableBase,
        /// separately from mLuckyTurntableDic.
        /// </summary>
        public bool LoadLuckyTurntableBase()
        {
            string path = dbPath + "LuckyTurntableBase";
            mLuckyTurntableBaseDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, LuckyTurntableBase>(path, mLuckyTurntableBaseDic, dbStoreList.listLuckyTurntableBase, typeof(LuckyTurntableBase));
            }
            else
            {
                if (dbStoreList.listLuckyTurntableBase == null || dbStoreList.listLuckyTurntableBase.Count == 0)
                {
                    LoadXMLData<LuckyTurntableBase>("LuckyTurntableBase", dbStoreList.listLuckyTurntableBase);
                }
                return GenDicFromList<int, LuckyTurntableBase>(mLuckyTurntableBaseDic, dbStoreList.listLuckyTurntableBase, typeof(LuckyTurntableBase));
            }
        }
        /// <summary>
        /// Rebuilds the int-keyed mMaleFirstNameDic from the MaleFirstName table.
        /// </summary>
        public bool LoadMaleFirstName()
        {
            string path = dbPath + "MaleFirstName";
            mMaleFirstNameDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, MaleFirstName>(path, mMaleFirstNameDic, dbStoreList.listMaleFirstName, typeof(MaleFirstName));
            }
            else
            {
                if (dbStoreList.listMaleFirstName == null || dbStoreList.listMaleFirstName.Count == 0)
                {
                    LoadXMLData<MaleFirstName>("MaleFirstName", dbStoreList.listMaleFirstName);
                }
                return GenDicFromList<int, MaleFirstName>(mMaleFirstNameDic, dbStoreList.listMaleFirstName, typeof(MaleFirstName));
            }
        }
        /// <summary>
        /// Rebuilds the int-keyed mMineBaseDic. Each of the four Mine tables (Base, Production,
        /// Speed, Unlock) is loaded by its own method, and none calls another.
        /// </summary>
        public bool LoadMineBase()
        {
            string path = dbPath + "MineBase";
            mMineBaseDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, MineBase>(path, mMineBaseDic, dbStoreList.listMineBase, typeof(MineBase));
            }
            else
            {
                if (dbStoreList.listMineBase == null || dbStoreList.listMineBase.Count == 0)
                {
                    LoadXMLData<MineBase>("MineBase", dbStoreList.listMineBase);
                }
                return GenDicFromList<int, MineBase>(mMineBaseDic, dbStoreList.listMineBase, typeof(MineBase));
            }
        }
        /// <summary>
        /// Rebuilds the int-keyed mMineProductionDic from the MineProduction table.
        /// </summary>
        public bool LoadMineProduction()
        {
            string path = dbPath + "MineProduction";
            mMineProductionDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, MineProduction>(path, mMineProductionDic, dbStoreList.listMineProduction, typeof(MineProduction));
            }
            else
            {
                if (dbStoreList.listMineProduction == null || dbStoreList.listMineProduction.Count == 0)
                {
                    LoadXMLData<MineProduction>("MineProduction", dbStoreList.listMineProduction);
                }
                return GenDicFromList<int, MineProduction>(mMineProductionDic, dbStoreList.listMineProduction, typeof(MineProduction));
            }
        }
        /// <summary>
        /// Rebuilds the int-keyed mMineSpeedDic from the MineSpeed table.
        /// </summary>
        public bool LoadMineSpeed()
        {
            string path = dbPath + "MineSpeed";
            mMineSpeedDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, MineSpeed>(path, mMineSpeedDic, dbStoreList.listMineSpeed, typeof(MineSpeed));
            }
            else
            {
                if (dbStoreList.listMineSpeed == null || dbStoreList.listMineSpeed.Count == 0)
                {
                    LoadXMLData<MineSpeed>("MineSpeed", dbStoreList.listMineSpeed);
                }
                return GenDicFromList<int, MineSpeed>(mMineSpeedDic, dbStoreList.listMineSpeed, typeof(MineSpeed));
            }
        }
        /// <summary>
        /// Rebuilds the int-keyed mMineUnlockDic from the MineUnlock table.
        /// </summary>
        public bool LoadMineUnlock()
        {
            string path = dbPath + "MineUnlock";
            mMineUnlockDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, MineUnlock>(path, mMineUnlockDic, dbStoreList.listMineUnlock, typeof(MineUnlock));
            }
            else
            {
                if (dbStoreList.listMineUnlock == null || dbStoreList.listMineUnlock.Count == 0)
                {
                    LoadXMLData<MineUnlock>("MineUnlock", dbStoreList.listMineUnlock);
                }
                return GenDicFromList<int, MineUnlock>(mMineUnlockDic, dbStoreList.listMineUnlock, typeof(MineUnlock));
            }
        }
        /// <summary>
        /// Rebuilds mModelSoundDic, the only table outside the language group whose dictionary is
        /// keyed by string.
        /// </summary>
        public bool LoadModelSound()
        {
            string path = dbPath + "ModelSound";
            mModelSoundDic.Clear();
            if (loadFromXML)
            {
                // string is the key type on this route too, matching mModelSoundDic, rather than
                // the int used by neighbouring tables.
                return LoadCommon<string, ModelSound>(path, mModelSoundDic, dbStoreList.listModelSound, typeof(ModelSound));
            }
            else
            {
                if (dbStoreList.listModelSound == null || dbStoreList.listModelSound.Count == 0)
                {
                    LoadXMLData<ModelSound>("ModelSound", dbStoreList.listModelSound);
                }
                return GenDicFromList<string, ModelSound>(mModelSoundDic, dbStoreList.listModelSound, typeof(ModelSound));
            }
        }
        /// <summary>
        /// Rebuilds the int-keyed mMonsterBaseDic. The MonsterProperty and MonsterStrength tables
        /// are loaded by their own methods.
        /// </summary>
        public bool LoadMonsterBase()
        {
            string path = dbPath + "MonsterBase";
            mMonsterBaseDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, MonsterBase>(path, mMonsterBaseDic, dbStoreList.listMonsterBase, typeof(MonsterBase));
            }
            else
            {
                if (dbStoreList.listMonsterBase == null || dbStoreList.listMonsterBase.Count == 0)
                {
                    LoadXMLData<MonsterBase>("MonsterBase", dbStoreList.listMonsterBase);
                }
                return GenDicFromList<int, MonsterBase>(mMonsterBaseDic, dbStoreList.listMonsterBase, typeof(MonsterBase));
            }
        }
        /// <summary>
        /// Rebuilds the int-keyed mMonsterPropertyDic from the MonsterProperty table.
        /// </summary>
        public bool LoadMonsterProperty()
        {
            string path = dbPath + "MonsterProperty";
            mMonsterPropertyDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, MonsterProperty>(path, mMonsterPropertyDic, dbStoreList.listMonsterProperty, typeof(MonsterProperty));
            }
            else
            {
                if (dbStoreList.listMonsterProperty == null || dbStoreList.listMonsterProperty.Count == 0)
                {
                    LoadXMLData<MonsterProperty>("MonsterProperty", dbStoreList.listMonsterProperty);
                }
                return GenDicFromList<int, MonsterProperty>(mMonsterPropertyDic, dbStoreList.listMonsterProperty, typeof(MonsterProperty));
            }
        }
        /// <summary>
        /// Rebuilds the int-keyed mMonsterStrengthDic from the MonsterStrength table.
        /// </summary>
        public bool LoadMonsterStrength()
        {
            string path = dbPath + "MonsterStrength";
            mMonsterStrengthDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, MonsterStrength>(path, mMonsterStrengthDic, dbStoreList.listMonsterStrength, typeof(MonsterStrength));
            }
            else
            {
                if (dbStoreList.listMonsterStrength == null || dbStoreList.listMonsterStrength.Count == 0)
                {
                    LoadXMLData<MonsterStrength>("MonsterStrength", dbStoreList.listMonsterStrength);
                }
                return GenDicFromList<int, MonsterStrength>(mMonsterStrengthDic, dbStoreList.listMonsterStrength, typeof(MonsterStrength));
            }
        }
        /// <summary>
        /// Rebuilds the int-keyed mMountsDic. The four MountsEquip, MountsEquipment, MountsStar and
        /// MountsTrain tables each need their own call.
        /// </summary>
        public bool LoadMounts()
        {
            string path = dbPath + "Mounts";
            mMountsDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, Mounts>(path, mMountsDic, dbStoreList.listMounts, typeof(Mounts));
            }
            else
            {
                if (dbStoreList.listMounts == null || dbStoreList.listMounts.Count == 0)
                {
                    LoadXMLData<Mounts>("Mounts", dbStoreList.listMounts);
                }
                return GenDicFromList<int, Mounts>(mMountsDic, dbStoreList.listMounts, typeof(Mounts));
            }
        }
        /// <summary>
        /// Rebuilds the int-keyed mMountsEquipDic from dbStoreList.listMountsEquip. It is distinct
        /// from mMountsEquipmentDic, which the next method fills.
        /// </summary>
        public bool LoadMountsEquip()
        {
            string path = dbPath + "MountsEquip";
            mMountsEquipDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, MountsEquip>(path, mMountsEquipDic, dbStoreList.listMountsEquip, typeof(MountsEquip));
            }
            else
            {
                if (dbStoreList.listMountsEquip == null || dbStoreList.listMountsEquip.Count == 0)
                {
                    LoadXMLData<MountsEquip>("MountsEquip", dbStoreList.listMountsEquip);
                }
                return GenDicFromList<int, MountsEquip>(mMountsEquipDic, dbStoreList.listMountsEquip, typeof(MountsEquip));
            }
        }
        /// <summary>
        /// Rebuilds the int-keyed mMountsEquipmentDic from dbStoreList.listMountsEquipment. It is a
        /// separate table and list from MountsEquip.
        /// </summary>
        public bool LoadMountsEquipment()
        {
            string path = dbPath + "MountsEquipment";
            mMountsEquipmentDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, MountsEquipment>(path, mMountsEquipmentDic, dbStoreList.listMountsEquipment, typeof(MountsEquipment));
            }
            else
            {
                if (dbStoreList.listMountsEquipment == null || dbStoreList.listMountsEquipment.Count == 0)
                {
                    LoadXMLData<MountsEquipment>("MountsEquipment", dbStoreList.listMountsEquipment);
                }
                return GenDicFromList<int, MountsEquipment>(mMountsEquipmentDic, dbStoreList.listMountsEquipment, typeof(MountsEquipment));
            }
        }
        /// <summary>
        /// Rebuilds the int-keyed mMountsStarDic from the MountsStar table.
        /// </summary>
        public bool LoadMountsStar()
        {
            string path = dbPath + "MountsStar";
            mMountsStarDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, MountsStar>(path, mMountsStarDic, dbStoreList.listMountsStar, typeof(MountsStar));
            }
            else
            {
                if (dbStoreList.listMountsStar == null || dbStoreList.listMountsStar.Count == 0)
                {
                    LoadXMLData<MountsStar>("MountsStar", dbStoreList.listMountsStar);
                }
                return GenDicFromList<int, MountsStar>(mMountsStarDic, dbStoreList.listMountsStar, typeof(MountsStar));
            }
        }
        /// <summary>
        /// Rebuilds the int-keyed mMountsTrainDic from the MountsTrain table.
        /// </summary>
        public bool LoadMountsTrain()
        {
            string path = dbPath + "MountsTrain";
            mMountsTrainDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, MountsTrain>(path, mMountsTrainDic, dbStoreList.listMountsTrain, typeof(MountsTrain));
            }
            else
            {
                if (dbStoreList.listMountsTrain == null || dbStoreList.listMountsTrain.Count == 0)
                {
                    LoadXMLData<MountsTrain>("MountsTrain", dbStoreList.listMountsTrain);
                }
                return GenDicFromList<int, MountsTrain>(mMountsTrainDic, dbStoreList.listMountsTrain, typeof(MountsTrain));
            }
        }
        /// <summary>
        /// Rebuilds the int-keyed mMysticshopDic. Refresh costs live in a separate dictionary
        /// filled by LoadMysticshopRefreshCost.
        /// </summary>
        public bool LoadMysticshop()
        {
            string path = dbPath + "Mysticshop";
            mMysticshopDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, Mysticshop>(path, mMysticshopDic, dbStoreList.listMysticshop, typeof(Mysticshop));
            }
            else
            {
                if (dbStoreList.listMysticshop == null || dbStoreList.listMysticshop.Count == 0)
                {
                    LoadXMLData<Mysticshop>("Mysticshop", dbStoreList.listMysticshop);
                }
                return GenDicFromList<int, Mysticshop>(mMysticshopDic, dbStoreList.listMysticshop, typeof(Mysticshop));
            }
        }
        /// <summary>
        /// Rebuilds the int-keyed mMysticshopRefreshCostDic from its own list, independently of
        /// mMysticshopDic.
        /// </summary>
        public bool LoadMysticshopRefreshCost()
        {
            string path = dbPath + "MysticshopRefreshCost";
            mMysticshopRefreshCostDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, MysticshopRefreshCost>(path, mMysticshopRefreshCostDic, dbStoreList.listMysticshopRefreshCost, typeof(MysticshopRefreshCost));
            }
            else
            {
                if (dbStoreList.listMysticshopRefreshCost == null || dbStoreList.listMysticshopRefreshCost.Count == 0)
                {
                    LoadXMLData<MysticshopRefreshCost>("MysticshopRefreshCost", dbStoreList.listMysticshopRefreshCost);
                }
                return GenDicFromList<int, MysticshopRefreshCost>(mMysticshopRefreshCostDic, dbStoreList.listMysticshopRefreshCost, typeof(MysticshopRefreshCost));
            }
        }
        /// <summary>
        /// Rebuilds the int-keyed mNPCDic from the NPC table.
        /// </summary>
        public bool LoadNPC()
        {
            string path = dbPath + "NPC";
            mNPCDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, NPC>(path, mNPCDic, dbStoreList.listNPC, typeof(NPC));
            }
            else
            {
                if (dbStoreList.listNPC == null || dbStoreList.listNPC.Count == 0)
                {
                    LoadXMLData<NPC>("NPC", dbStoreList.listNPC);
                }
                return GenDicFromList<int, NPC>(mNPCDic, dbStoreList.listNPC, typeof(NPC));
            }
        }
        /// <summary>
        /// Rebuilds the int-keyed mOfficeDic. The OfficeBase, OfficePrestigeLevel and OfficeType
        /// tables are each loaded by their own method.
        /// </summary>
        public bool LoadOffice()
        {
            string path = dbPath + "Office";
            mOfficeDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, Office>(path, mOfficeDic, dbStoreList.listOffice, typeof(Office));
            }
            else
            {
                if (dbStoreList.listOffice == null || dbStoreList.listOffice.Count == 0)
                {
                    LoadXMLData<Office>("Office", dbStoreList.listOffice);
                }
                return GenDicFromList<int, Office>(mOfficeDic, dbStoreList.listOffice, typeof(Office));
            }
        }
        /// <summary>
        /// Rebuilds the int-keyed mOfficeBaseDic from the OfficeBase table.
        /// </summary>
        public bool LoadOfficeBase()
        {
            string path = dbPath + "OfficeBase";
            mOfficeBaseDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, OfficeBase>(path, mOfficeBaseDic, dbStoreList.listOfficeBase, typeof(OfficeBase));
            }
            else
            {
                if (dbStoreList.listOfficeBase == null || dbStoreList.listOfficeBase.Count == 0)
                {
                    LoadXMLData<OfficeBase>("OfficeBase", dbStoreList.listOfficeBase);
                }
                return GenDicFromList<int, OfficeBase>(mOfficeBaseDic, dbStoreList.listOfficeBase, typeof(OfficeBase));
            }
        }
        /// <summary>
        /// Rebuilds the int-keyed mOfficePrestigeLevelDic from the OfficePrestigeLevel table.
        /// </summary>
        public bool LoadOfficePrestigeLevel()
        {
            string path = dbPath + "OfficePrestigeLevel";
            mOfficePrestigeLevelDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, OfficePrestigeLevel>(path, mOfficePrestigeLevelDic, dbStoreList.listOfficePrestigeLevel, typeof(OfficePrestigeLevel));
            }
            else
            {
                if (dbStoreList.listOfficePrestigeLevel == null || dbStoreList.listOfficePrestigeLevel.Count == 0)
                {
                    LoadXMLData<OfficePrestigeLevel>("OfficePrestigeLevel", dbStoreList.listOfficePrestigeLevel);
                }
                return GenDicFromList<int, OfficePrestigeLevel>(mOfficePrestigeLevelDic, dbStoreList.listOfficePrestigeLevel, typeof(OfficePrestigeLevel));
            }
        }
        /// <summary>
        /// Rebuilds the int-keyed mOfficeTypeDic from the OfficeType table.
        /// </summary>
        public bool LoadOfficeType()
        {
            string path = dbPath + "OfficeType";
            mOfficeTypeDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, OfficeType>(path, mOfficeTypeDic, dbStoreList.listOfficeType, typeof(OfficeType));
            }
            else
            {
                if (dbStoreList.listOfficeType == null || dbStoreList.listOfficeType.Count == 0)
                {
                    LoadXMLData<OfficeType>("OfficeType", dbStoreList.listOfficeType);
                }
                return GenDicFromList<int, OfficeType>(mOfficeTypeDic, dbStoreList.listOfficeType, typeof(OfficeType));
            }
        }
        /// <summary>
        /// Rebuilds the int-keyed mParametersDic from the Parameters table, using the same two
        /// routes as the other loaders.
        /// </summary>
        public bool LoadParameters()
        {
            string path = dbPath + "Parameters";
            mParametersDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, Parameters>(path, mParametersDic, dbStoreList.listParameters, typeof(Parameters));
            }
            else
            {
                if (dbStoreList.listParameters == null || dbStoreList.listParameters.Count == 0)
                {
                    LoadXMLData<Parameters>("Parameters", dbStoreList.listParameters);
                }
                return GenDicFromList<int, Parameters>(mParametersDic, dbStoreList.listParameters, typeof(Parameters));
            }
        }
        /// <summary>
        /// Rebuilds the int-keyed mPayDic from the Pay table.
        /// </summary>
        public bool LoadPay()
        {
            string path = dbPath + "Pay";
            mPayDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, Pay>(path, mPayDic, dbStoreList.listPay, typeof(Pay));
            }
            else
            {
                // As in every loader, a null listPay and an empty one take the same path here.
                // Only a list with at least one row skips LoadXMLData.
                if (dbStoreList.listPay == null || dbStoreList.listPay.Count == 0)
                {
                    LoadXMLData<Pay>("Pay", dbStoreList.listPay);
                }
                return GenDicFromList<int, Pay>(mPayDic, dbStoreList.listPay, typeof(Pay));
            }
        }
        /// <summary>
        /// Rebuilds the int-keyed mPeakArenaDic from the PeakArena table. It ends the same clear,
        /// branch and build sequence used throughout the class.
        /// </summary>
        public bool LoadPeakArena()
        {
            string path = dbPath + "PeakArena";
            mPeakArenaDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, PeakArena>(path, mPeakArenaDic, dbStoreList.listPeakArena, typeof(PeakArena));
            }
            else
            {
                if (dbStoreList.listPeakArena == null || dbStoreList.listPeakArena.Count == 0)
                {
                    LoadXMLData<PeakArena>("PeakArena", dbStoreList.listPeakArena);
                }
                // The bool returned here is GenDicFromList's result for the PeakArena list, passed
                // back without any further check.
                return GenDicFromList<int, PeakArena>(mPeakArenaDic, dbStoreList.listPeakArena, typeof(PeakArena));
            }
        }
    }
}
