/*
 * Provides lazy, id-keyed lookups over the game data tables held by DBStore, with one getter per
 * table from CampThrough through HomeBuildingLevel. Each getter checks its own per-table map and
 * calls the matching Load method when that map is empty, then looks the id up. A miss logs a Unity
 * warning naming the id and the table, and returns null, so callers must handle null. The maps are
 * shared state of the partial class. No call order is required, because every getter loads its own
 * table on demand. getCommitLike is the only getter keyed by a string rather than an int.
 */
using ProtoBuf;
using UnityEngine;

namespace SanGuo.DB
{
    public partial class DBStore
    {
        /// <summary>
        /// Returns the CampThrough row for id, or null when the loaded table has no usable entry
        /// for it.
        /// </summary>
        public CampThrough getCampThrough(int id)
        {
            // Holds the result. Null here stands for "not found" and is what the caller receives
            // on a miss.
            CampThrough tbData = null;
            // A count of zero is the only load trigger. A table whose load yields no rows is
            // reloaded on every call, and a map that already has some entries is never topped up.
            if (mCampThroughDic.Count == 0)
            { LoadCampThrough(); }
            // The bool result of TryGetValue is ignored. The null check below covers both a
            // missing key and a key stored with a null row.
            mCampThroughDic.TryGetValue(id, out tbData);
            // Example: getCampThrough(7) with no key 7 logs "Not find id = 7  in CampThrough",
            // with two spaces before "in", and then returns null.
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in CampThrough", id)); }
            return tbData;
        }
        /// <summary>
        /// CampThroughItem has its own map and loader. Loading CampThrough does not fill it, so
        /// each table's first access pays its own load.
        /// </summary>
        public CampThroughItem getCampThroughItem(int id)
        {
            CampThroughItem tbData = null;
            if (mCampThroughItemDic.Count == 0)
            { LoadCampThroughItem(); }
            mCampThroughItemDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in CampThroughItem", id)); }
            return tbData;
        }
        /// <summary>
        /// On the first call with an empty map this runs LoadCampTurntable. Later calls go straight
        /// to the lookup.
        /// </summary>
        public CampTurntable getCampTurntable(int id)
        {
            CampTurntable tbData = null;
            if (mCampTurntableDic.Count == 0)
            { LoadCampTurntable(); }
            mCampTurntableDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in CampTurntable", id)); }
            return tbData;
        }
        /// <summary>
        /// Id 0 is not special. getChannelBase(0) returns a row only if the ChannelBase data holds
        /// a key of 0; otherwise it warns and returns null.
        /// </summary>
        public ChannelBase getChannelBase(int id)
        {
            ChannelBase tbData = null;
            if (mChannelBaseDic.Count == 0)
            { LoadChannelBase(); }
            mChannelBaseDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in ChannelBase", id)); }
            return tbData;
        }
        /// <summary>
        /// Trace: with an empty map, getChapter(3) calls LoadChapter, finds key 3 and returns that
        /// row without logging. The next call skips loading.
        /// </summary>
        public Chapter getChapter(int id)
        {
            Chapter tbData = null;
            if (mChapterDic.Count == 0)
            { LoadChapter(); }
            mChapterDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in Chapter", id)); }
            return tbData;
        }
        /// <summary>
        /// Negative ids are looked up like any other key. They miss only if the ChatBase map has no
        /// such entry.
        /// </summary>
        public ChatBase getChatBase(int id)
        {
            ChatBase tbData = null;
            if (mChatBaseDic.Count == 0)
            { LoadChatBase(); }
            mChatBaseDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in ChatBase", id)); }
            return tbData;
        }
        /// <summary>
        /// The result may be null. Using it without a check throws NullReferenceException in the
        /// caller, not in this method.
        /// </summary>
        public ChatNotice getChatNotice(int id)
        {
            ChatNotice tbData = null;
            if (mChatNoticeDic.Count == 0)
            { LoadChatNotice(); }
            mChatNoticeDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in ChatNotice", id)); }
            return tbData;
        }
        /// <summary>
        /// The warning goes through Debug.LogWarning, so it shows in the Unity console and log but
        /// does not stop execution or throw.
        /// </summary>
        public Coin getCoin(int id)
        {
            Coin tbData = null;
            if (mCoinDic.Count == 0)
            { LoadCoin(); }
            mCoinDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in Coin", id)); }
            return tbData;
        }
        /// <summary>
        /// If LoadCoinLevel leaves the map empty, each getCoinLevel call repeats the load and still
        /// misses.
        /// </summary>
        public CoinLevel getCoinLevel(int id)
        {
            CoinLevel tbData = null;
            if (mCoinLevelDic.Count == 0)
            { LoadCoinLevel(); }
            mCoinLevelDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in CoinLevel", id)); }
            return tbData;
        }
        /// <summary>
        /// The match is an exact key match on the int id. No range or nearest-row search is done,
        /// so an id between two rows misses.
        /// </summary>
        public CoinPurchase getCoinPurchase(int id)
        {
            CoinPurchase tbData = null;
            if (mCoinPurchaseDic.Count == 0)
            { LoadCoinPurchase(); }
            mCoinPurchaseDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in CoinPurchase", id)); }
            return tbData;
        }
        /// <summary>
        /// This is the only string-keyed getter. On a miss the string id is inserted into the
        /// warning as given: "abc" logs "Not find id = abc  in CommitLike".
        /// </summary>
        public CommitLike getCommitLike(string id)
        {
            CommitLike tbData = null;
            if (mCommitLikeDic.Count == 0)
            { LoadCommitLike(); }
            mCommitLikeDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in CommitLike", id)); }
            return tbData;
        }
        /// <summary>
        /// The empty check comes before the lookup, so the first caller pays the cost of loading
        /// DailySumPayReward and later callers do not.
        /// </summary>
        public DailySumPayReward getDailySumPayReward(int id)
        {
            DailySumPayReward tbData = null;
            if (mDailySumPayRewardDic.Count == 0)
            { LoadDailySumPayReward(); }
            mDailySumPayRewardDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in DailySumPayReward", id)); }
            return tbData;
        }
        /// <summary>
        /// Two misses for the same id log two warnings. Nothing records which ids were already
        /// reported.
        /// </summary>
        public DailyTask getDailyTask(int id)
        {
            DailyTask tbData = null;
            if (mDailyTaskDic.Count == 0)
            { LoadDailyTask(); }
            mDailyTaskDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in DailyTask", id)); }
            return tbData;
        }
        /// <summary>
        /// getDepreFactor(12) on a filled map that holds 12 returns at once, with no load and no
        /// log.
        /// </summary>
        public DepreFactor getDepreFactor(int id)
        {
            DepreFactor tbData = null;
            if (mDepreFactorDic.Count == 0)
            { LoadDepreFactor(); }
            mDepreFactorDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in DepreFactor", id)); }
            return tbData;
        }
        /// <summary>
        /// LoadDrawing runs only when mDrawingDic has no entries at the moment of the call.
        /// </summary>
        public Drawing getDrawing(int id)
        {
            Drawing tbData = null;
            if (mDrawingDic.Count == 0)
            { LoadDrawing(); }
            mDrawingDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in Drawing", id)); }
            return tbData;
        }
        /// <summary>
        /// A Dropbox id missing from the data is reported on each call and answered with null. The
        /// caller decides whether that is fatal.
        /// </summary>
        public Dropbox getDropbox(int id)
        {
            Dropbox tbData = null;
            if (mDropboxDic.Count == 0)
            { LoadDropbox(); }
            mDropboxDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in Dropbox", id)); }
            return tbData;
        }
        /// <summary>
        /// Once any Email row is in the map, this getter never calls LoadEmail again.
        /// </summary>
        public Email getEmail(int id)
        {
            Email tbData = null;
            if (mEmailDic.Count == 0)
            { LoadEmail(); }
            mEmailDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in Email", id)); }
            return tbData;
        }
        /// <summary>
        /// Equip and EquipBase keep separate maps, so an id found in one may miss in the other.
        /// </summary>
        public Equip getEquip(int id)
        {
            Equip tbData = null;
            if (mEquipDic.Count == 0)
            { LoadEquip(); }
            mEquipDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in Equip", id)); }
            return tbData;
        }
        /// <summary>
        /// The warning text names EquipBase, which tells misses here apart from misses in the Equip
        /// lookup.
        /// </summary>
        public EquipBase getEquipBase(int id)
        {
            EquipBase tbData = null;
            if (mEquipBaseDic.Count == 0)
            { LoadEquipBase(); }
            mEquipBaseDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in EquipBase", id)); }
            return tbData;
        }
        /// <summary>
        /// Example: if id 40 is missing, this logs "Not find id = 40  in EquipCoinCost" and returns
        /// null.
        /// </summary>
        public EquipCoinCost getEquipCoinCost(int id)
        {
            EquipCoinCost tbData = null;
            if (mEquipCoinCostDic.Count == 0)
            { LoadEquipCoinCost(); }
            mEquipCoinCostDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in EquipCoinCost", id)); }
            return tbData;
        }
        /// <summary>
        /// The table name in the warning is a fixed string literal. Renaming the type leaves the
        /// log text unchanged until that literal is edited too.
        /// </summary>
        public EquipMaterialGroup getEquipMaterialGroup(int id)
        {
            EquipMaterialGroup tbData = null;
            if (mEquipMaterialGroupDic.Count == 0)
            { LoadEquipMaterialGroup(); }
            mEquipMaterialGroupDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in EquipMaterialGroup", id)); }
            return tbData;
        }
        /// <summary>
        /// No id-level cache exists outside the map. Every call repeats the Count check and does
        /// one TryGetValue.
        /// </summary>
        public EquipRecycle getEquipRecycle(int id)
        {
            EquipRecycle tbData = null;
            if (mEquipRecycleDic.Count == 0)
            { LoadEquipRecycle(); }
            mEquipRecycleDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in EquipRecycle", id)); }
            return tbData;
        }
        /// <summary>
        /// A miss here yields null, not a default Errorcode row. Code that shows an error entry
        /// must handle the absent case itself.
        /// </summary>
        public Errorcode getErrorcode(int id)
        {
            Errorcode tbData = null;
            if (mErrorcodeDic.Count == 0)
            { LoadErrorcode(); }
            mErrorcodeDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in Errorcode", id)); }
            return tbData;
        }
        /// <summary>
        /// The id is looked up only after LoadEventRecruit returns, so a first call sees the
        /// freshly filled map.
        /// </summary>
        public EventRecruit getEventRecruit(int id)
        {
            EventRecruit tbData = null;
            if (mEventRecruitDic.Count == 0)
            { LoadEventRecruit(); }
            mEventRecruitDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in EventRecruit", id)); }
            return tbData;
        }
        /// <summary>
        /// Exchange and ExchangeBase use different maps and loaders. Filling one does not fill the
        /// other.
        /// </summary>
        public Exchange getExchange(int id)
        {
            Exchange tbData = null;
            if (mExchangeDic.Count == 0)
            { LoadExchange(); }
            mExchangeDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in Exchange", id)); }
            return tbData;
        }
        /// <summary>
        /// A null return covers both an absent id and an id stored with a null value. Both cases
        /// log the same warning.
        /// </summary>
        public ExchangeBase getExchangeBase(int id)
        {
            ExchangeBase tbData = null;
            if (mExchangeBaseDic.Count == 0)
            { LoadExchangeBase(); }
            mExchangeBaseDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in ExchangeBase", id)); }
            return tbData;
        }
        /// <summary>
        /// Rows are reached by int id only. A caller choosing an entry must already hold an id
        /// present in the table.
        /// </summary>
        public FemaleFirstName getFemaleFirstName(int id)
        {
            FemaleFirstName tbData = null;
            if (mFemaleFirstNameDic.Count == 0)
            { LoadFemaleFirstName(); }
            mFemaleFirstNameDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in FemaleFirstName", id)); }
            return tbData;
        }
        /// <summary>
        /// Trace: the map is empty, LoadFightBorn fills it, and id 1 is present, so the row is
        /// returned with no warning. If id 1 were absent, the method would warn and return null.
        /// </summary>
        public FightBorn getFightBorn(int id)
        {
            FightBorn tbData = null;
            if (mFightBornDic.Count == 0)
            { LoadFightBorn(); }
            mFightBornDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in FightBorn", id)); }
            return tbData;
        }
        /// <summary>
        /// A missing FightGuide id does not throw from this method. It logs and returns null.
        /// </summary>
        public FightGuide getFightGuide(int id)
        {
            FightGuide tbData = null;
            if (mFightGuideDic.Count == 0)
            { LoadFightGuide(); }
            mFightGuideDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in FightGuide", id)); }
            return tbData;
        }
        /// <summary>
        /// The Count test, not a loaded flag, decides loading. If mFightSetDic is emptied
        /// elsewhere, the next call loads it again.
        /// </summary>
        public FightSet getFightSet(int id)
        {
            FightSet tbData = null;
            if (mFightSetDic.Count == 0)
            { LoadFightSet(); }
            mFightSetDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in FightSet", id)); }
            return tbData;
        }
        /// <summary>
        /// string.Format builds the warning only on a miss, so a successful lookup does no string
        /// work.
        /// </summary>
        public Forge getForge(int id)
        {
            Forge tbData = null;
            if (mForgeDic.Count == 0)
            { LoadForge(); }
            mForgeDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in Forge", id)); }
            return tbData;
        }
        /// <summary>
        /// Form and FormRestrict are distinct tables. This getter loads and reads only mFormDic.
        /// </summary>
        public Form getForm(int id)
        {
            Form tbData = null;
            if (mFormDic.Count == 0)
            { LoadForm(); }
            mFormDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in Form", id)); }
            return tbData;
        }
        /// <summary>
        /// After the on-demand load, an id with no FormRestrict entry gives null plus a warning
        /// naming FormRestrict.
        /// </summary>
        public FormRestrict getFormRestrict(int id)
        {
            FormRestrict tbData = null;
            if (mFormRestrictDic.Count == 0)
            { LoadFormRestrict(); }
            mFormRestrictDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in FormRestrict", id)); }
            return tbData;
        }
        /// <summary>
        /// This fills the FragConvert map if it is empty, then does one keyed lookup and returns
        /// whatever the map stores for that id.
        /// </summary>
        public FragConvert getFragConvert(int id)
        {
            FragConvert tbData = null;
            if (mFragConvertDic.Count == 0)
            { LoadFragConvert(); }
            mFragConvertDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in FragConvert", id)); }
            return tbData;
        }
        /// <summary>
        /// Zero and negative ids are treated as ordinary keys in the Function map.
        /// </summary>
        public Function getFunction(int id)
        {
            Function tbData = null;
            if (mFunctionDic.Count == 0)
            { LoadFunction(); }
            mFunctionDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in Function", id)); }
            return tbData;
        }
        /// <summary>
        /// After the first load, each call costs one Count read and one lookup.
        /// </summary>
        public FunctionOpen getFunctionOpen(int id)
        {
            FunctionOpen tbData = null;
            if (mFunctionOpenDic.Count == 0)
            { LoadFunctionOpen(); }
            mFunctionOpenDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in FunctionOpen", id)); }
            return tbData;
        }
        /// <summary>
        /// The id is formatted in decimal in the warning: id 1001 gives "Not find id = 1001  in
        /// Fund".
        /// </summary>
        public Fund getFund(int id)
        {
            Fund tbData = null;
            if (mFundDic.Count == 0)
            { LoadFund(); }
            mFundDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in Fund", id)); }
            return tbData;
        }
        /// <summary>
        /// getGem does not prepare GemCellType data. Each of the two maps fills only through its
        /// own getter.
        /// </summary>
        public Gem getGem(int id)
        {
            Gem tbData = null;
            if (mGemDic.Count == 0)
            { LoadGem(); }
            mGemDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in Gem", id)); }
            return tbData;
        }
        /// <summary>
        /// Null from here means no GemCellType entry exists for the id once the map has been
        /// loaded.
        /// </summary>
        public GemCellType getGemCellType(int id)
        {
            GemCellType tbData = null;
            if (mGemCellTypeDic.Count == 0)
            { LoadGemCellType(); }
            mGemCellTypeDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in GemCellType", id)); }
            return tbData;
        }
        /// <summary>
        /// The first call carries the work of LoadGrowing. Later calls do only the dictionary
        /// lookup.
        /// </summary>
        public Growing getGrowing(int id)
        {
            Growing tbData = null;
            if (mGrowingDic.Count == 0)
            { LoadGrowing(); }
            mGrowingDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in Growing", id)); }
            return tbData;
        }
        /// <summary>
        /// GuideStep ids are looked up only in mGuideStepDic. Sub-step data lives in a separate
        /// map.
        /// </summary>
        public GuideStep getGuideStep(int id)
        {
            GuideStep tbData = null;
            if (mGuideStepDic.Count == 0)
            { LoadGuideStep(); }
            mGuideStepDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in GuideStep", id)); }
            return tbData;
        }
        /// <summary>
        /// A sub-step id is checked only against mGuideSubStepDic, which loads on its own the first
        /// time it is found empty.
        /// </summary>
        public GuideSubStep getGuideSubStep(int id)
        {
            GuideSubStep tbData = null;
            if (mGuideSubStepDic.Count == 0)
            { LoadGuideSubStep(); }
            mGuideSubStepDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in GuideSubStep", id)); }
            return tbData;
        }
        /// <summary>
        /// On a miss this logs a warning naming GuildBase and returns null. Existing rows come back
        /// as stored.
        /// </summary>
        public GuildBase getGuildBase(int id)
        {
            GuildBase tbData = null;
            if (mGuildBaseDic.Count == 0)
            { LoadGuildBase(); }
            mGuildBaseDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in GuildBase", id)); }
            return tbData;
        }
        /// <summary>
        /// While mGuildBattleChatDic stays empty, every call runs LoadGuildBattleChat again before
        /// the lookup.
        /// </summary>
        public GuildBattleChat getGuildBattleChat(int id)
        {
            GuildBattleChat tbData = null;
            if (mGuildBattleChatDic.Count == 0)
            { LoadGuildBattleChat(); }
            mGuildBattleChatDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in GuildBattleChat", id)); }
            return tbData;
        }
        /// <summary>
        /// Example: once the map is filled, getGuildBattleCity(5) returns the row if key 5 exists.
        /// Otherwise it warns and returns null without reloading.
        /// </summary>
        public GuildBattleCity getGuildBattleCity(int id)
        {
            GuildBattleCity tbData = null;
            if (mGuildBattleCityDic.Count == 0)
            { LoadGuildBattleCity(); }
            mGuildBattleCityDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in GuildBattleCity", id)); }
            return tbData;
        }
        /// <summary>
        /// Ids are not clamped to a valid range. An unknown id simply returns null after the
        /// warning.
        /// </summary>
        public GuildBattlePersonRank getGuildBattlePersonRank(int id)
        {
            GuildBattlePersonRank tbData = null;
            if (mGuildBattlePersonRankDic.Count == 0)
            { LoadGuildBattlePersonRank(); }
            mGuildBattlePersonRankDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in GuildBattlePersonRank", id)); }
            return tbData;
        }
        /// <summary>
        /// GuildBattleRank and GuildBattlePersonRank are separate tables, each filled only by its
        /// own loader.
        /// </summary>
        public GuildBattleRank getGuildBattleRank(int id)
        {
            GuildBattleRank tbData = null;
            if (mGuildBattleRankDic.Count == 0)
            { LoadGuildBattleRank(); }
            mGuildBattleRankDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in GuildBattleRank", id)); }
            return tbData;
        }
        /// <summary>
        /// This reads mGuildBattleSeverPersonRankDic through LoadGuildBattleSeverPersonRank, and
        /// the warning carries the same type name.
        /// </summary>
        public GuildBattleSeverPersonRank getGuildBattleSeverPersonRank(int id)
        {
            GuildBattleSeverPersonRank tbData = null;
            if (mGuildBattleSeverPersonRankDic.Count == 0)
            { LoadGuildBattleSeverPersonRank(); }
            mGuildBattleSeverPersonRankDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in GuildBattleSeverPersonRank", id)); }
            return tbData;
        }
        /// <summary>
        /// A GuildChapter id is found only in this table. Ids for chapter fights are looked up
        /// through getGuildChapterFight.
        /// </summary>
        public GuildChapter getGuildChapter(int id)
        {
            GuildChapter tbData = null;
            if (mGuildChapterDic.Count == 0)
            { LoadGuildChapter(); }
            mGuildChapterDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in GuildChapter", id)); }
            return tbData;
        }
        /// <summary>
        /// The first call with an empty map runs LoadGuildChapterFight. A miss afterwards does not
        /// trigger another load.
        /// </summary>
        public GuildChapterFight getGuildChapterFight(int id)
        {
            GuildChapterFight tbData = null;
            if (mGuildChapterFightDic.Count == 0)
            { LoadGuildChapterFight(); }
            mGuildChapterFightDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in GuildChapterFight", id)); }
            return tbData;
        }
        /// <summary>
        /// On a miss the caller receives null and a GuildDungeon warning is logged. No default
        /// dungeon row is substituted.
        /// </summary>
        public GuildDungeon getGuildDungeon(int id)
        {
            GuildDungeon tbData = null;
            if (mGuildDungeonDic.Count == 0)
            { LoadGuildDungeon(); }
            mGuildDungeonDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in GuildDungeon", id)); }
            return tbData;
        }
        /// <summary>
        /// Reward rows are keyed by int id in their own map and loaded on the first empty access.
        /// </summary>
        public GuildDungeonAward getGuildDungeonAward(int id)
        {
            GuildDungeonAward tbData = null;
            if (mGuildDungeonAwardDic.Count == 0)
            { LoadGuildDungeonAward(); }
            mGuildDungeonAwardDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in GuildDungeonAward", id)); }
            return tbData;
        }
        /// <summary>
        /// Boss data has its own map. Loading the GuildDungeon table does not populate it.
        /// </summary>
        public GuildDungeonBoss getGuildDungeonBoss(int id)
        {
            GuildDungeonBoss tbData = null;
            if (mGuildDungeonBossDic.Count == 0)
            { LoadGuildDungeonBoss(); }
            mGuildDungeonBossDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in GuildDungeonBoss", id)); }
            return tbData;
        }
        /// <summary>
        /// Example: if id 9 is missing, this logs "Not find id = 9  in GuildDungeonSpot" and
        /// returns null.
        /// </summary>
        public GuildDungeonSpot getGuildDungeonSpot(int id)
        {
            GuildDungeonSpot tbData = null;
            if (mGuildDungeonSpotDic.Count == 0)
            { LoadGuildDungeonSpot(); }
            mGuildDungeonSpotDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in GuildDungeonSpot", id)); }
            return tbData;
        }
        /// <summary>
        /// GuildFlag and GuildFlagLv are independent tables. A flag id valid here may not exist
        /// among the level rows.
        /// </summary>
        public GuildFlag getGuildFlag(int id)
        {
            GuildFlag tbData = null;
            if (mGuildFlagDic.Count == 0)
            { LoadGuildFlag(); }
            mGuildFlagDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in GuildFlag", id)); }
            return tbData;
        }
        /// <summary>
        /// Each call checks mGuildFlagLvDic.Count first, so the level data loads exactly when this
        /// map is found empty.
        /// </summary>
        public GuildFlagLv getGuildFlagLv(int id)
        {
            GuildFlagLv tbData = null;
            if (mGuildFlagLvDic.Count == 0)
            { LoadGuildFlagLv(); }
            mGuildFlagLvDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in GuildFlagLv", id)); }
            return tbData;
        }
        /// <summary>
        /// A GuildLog id absent from the data yields null. Callers that build log text must skip or
        /// handle that case.
        /// </summary>
        public GuildLog getGuildLog(int id)
        {
            GuildLog tbData = null;
            if (mGuildLogDic.Count == 0)
            { LoadGuildLog(); }
            mGuildLogDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in GuildLog", id)); }
            return tbData;
        }
        /// <summary>
        /// Level rows are fetched by exact int key, so a level number with no row returns null
        /// rather than the nearest level.
        /// </summary>
        public GuildLv getGuildLv(int id)
        {
            GuildLv tbData = null;
            if (mGuildLvDic.Count == 0)
            { LoadGuildLv(); }
            mGuildLvDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in GuildLv", id)); }
            return tbData;
        }
        /// <summary>
        /// The GuildMember map is separate from the other guild tables and fills only through
        /// LoadGuildMember.
        /// </summary>
        public GuildMember getGuildMember(int id)
        {
            GuildMember tbData = null;
            if (mGuildMemberDic.Count == 0)
            { LoadGuildMember(); }
            mGuildMemberDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in GuildMember", id)); }
            return tbData;
        }
        /// <summary>
        /// Uses mGuildQualifictionDic and LoadGuildQualifiction, and logs the GuildQualifiction
        /// name on a miss.
        /// </summary>
        public GuildQualifiction getGuildQualifiction(int id)
        {
            GuildQualifiction tbData = null;
            if (mGuildQualifictionDic.Count == 0)
            { LoadGuildQualifiction(); }
            mGuildQualifictionDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in GuildQualifiction", id)); }
            return tbData;
        }
        /// <summary>
        /// Hero and HeroBase are looked up in different maps, so the same number can resolve in one
        /// and miss in the other.
        /// </summary>
        public Hero getHero(int id)
        {
            Hero tbData = null;
            if (mHeroDic.Count == 0)
            { LoadHero(); }
            mHeroDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in Hero", id)); }
            return tbData;
        }
        /// <summary>
        /// On first use with an empty map this calls LoadHeroBase, then returns the row for id or
        /// null with a warning.
        /// </summary>
        public HeroBase getHeroBase(int id)
        {
            HeroBase tbData = null;
            if (mHeroBaseDic.Count == 0)
            { LoadHeroBase(); }
            mHeroBaseDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in HeroBase", id)); }
            return tbData;
        }
        /// <summary>
        /// The evolution row for id, or null. Evolution colour data is a separate table reached
        /// through getHeroEvolutionColor.
        /// </summary>
        public HeroEvolution getHeroEvolution(int id)
        {
            HeroEvolution tbData = null;
            if (mHeroEvolutionDic.Count == 0)
            { LoadHeroEvolution(); }
            mHeroEvolutionDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in HeroEvolution", id)); }
            return tbData;
        }
        /// <summary>
        /// Loads the HeroEvolutionColor map only when it is empty, so later calls cost one lookup.
        /// </summary>
        public HeroEvolutionColor getHeroEvolutionColor(int id)
        {
            HeroEvolutionColor tbData = null;
            if (mHeroEvolutionColorDic.Count == 0)
            { LoadHeroEvolutionColor(); }
            mHeroEvolutionColorDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in HeroEvolutionColor", id)); }
            return tbData;
        }
        /// <summary>
        /// An experience level with no row gives null, not zero. Code doing arithmetic on the
        /// result must check for null first.
        /// </summary>
        public HeroExp getHeroExp(int id)
        {
            HeroExp tbData = null;
            if (mHeroExpDic.Count == 0)
            { LoadHeroExp(); }
            mHeroExpDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in HeroExp", id)); }
            return tbData;
        }
        /// <summary>
        /// Fetter rows are keyed by int id. A missing id logs "Not find id = &lt;id&gt;  in
        /// HeroFetters" and returns null.
        /// </summary>
        public HeroFetters getHeroFetters(int id)
        {
            HeroFetters tbData = null;
            if (mHeroFettersDic.Count == 0)
            { LoadHeroFetters(); }
            mHeroFettersDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in HeroFetters", id)); }
            return tbData;
        }
        /// <summary>
        /// HeroGift is separate from HeroGiftCost, HeroGiftProp and HeroGiftSkill. Each of those
        /// has its own map and loader.
        /// </summary>
        public HeroGift getHeroGift(int id)
        {
            HeroGift tbData = null;
            if (mHeroGiftDic.Count == 0)
            { LoadHeroGift(); }
            mHeroGiftDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in HeroGift", id)); }
            return tbData;
        }
        /// <summary>
        /// Cost rows load on demand. A miss returns null, so a caller pricing an action must treat
        /// null as "no cost row".
        /// </summary>
        public HeroGiftCost getHeroGiftCost(int id)
        {
            HeroGiftCost tbData = null;
            if (mHeroGiftCostDic.Count == 0)
            { LoadHeroGiftCost(); }
            mHeroGiftCostDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in HeroGiftCost", id)); }
            return tbData;
        }
        /// <summary>
        /// The HeroGiftProp map fills on the first empty access. The id is then matched exactly
        /// against its keys.
        /// </summary>
        public HeroGiftProp getHeroGiftProp(int id)
        {
            HeroGiftProp tbData = null;
            if (mHeroGiftPropDic.Count == 0)
            { LoadHeroGiftProp(); }
            mHeroGiftPropDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in HeroGiftProp", id)); }
            return tbData;
        }
        /// <summary>
        /// A skill id absent from HeroGiftSkill returns null after a warning that names this table.
        /// </summary>
        public HeroGiftSkill getHeroGiftSkill(int id)
        {
            HeroGiftSkill tbData = null;
            if (mHeroGiftSkillDic.Count == 0)
            { LoadHeroGiftSkill(); }
            mHeroGiftSkillDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in HeroGiftSkill", id)); }
            return tbData;
        }
        /// <summary>
        /// Label rows are looked up by exact id. Both zero and negative ids are ordinary keys here.
        /// </summary>
        public HeroLabel getHeroLabel(int id)
        {
            HeroLabel tbData = null;
            if (mHeroLabelDic.Count == 0)
            { LoadHeroLabel(); }
            mHeroLabelDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in HeroLabel", id)); }
            return tbData;
        }
        /// <summary>
        /// HeroRecycle and HeroStarRecycle are different tables. A recycle id is checked only in
        /// mHeroRecycleDic.
        /// </summary>
        public HeroRecycle getHeroRecycle(int id)
        {
            HeroRecycle tbData = null;
            if (mHeroRecycleDic.Count == 0)
            { LoadHeroRecycle(); }
            mHeroRecycleDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in HeroRecycle", id)); }
            return tbData;
        }
        /// <summary>
        /// If LoadHeroSkin leaves the map empty, every getHeroSkin call loads again and then
        /// misses.
        /// </summary>
        public HeroSkin getHeroSkin(int id)
        {
            HeroSkin tbData = null;
            if (mHeroSkinDic.Count == 0)
            { LoadHeroSkin(); }
            mHeroSkinDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in HeroSkin", id)); }
            return tbData;
        }
        /// <summary>
        /// HeroSoul rows load on the first empty access. A second-stage table is read through
        /// getHeroSoulSec.
        /// </summary>
        public HeroSoul getHeroSoul(int id)
        {
            HeroSoul tbData = null;
            if (mHeroSoulDic.Count == 0)
            { LoadHeroSoul(); }
            mHeroSoulDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in HeroSoul", id)); }
            return tbData;
        }
        /// <summary>
        /// This reads only mHeroSoulSecDic. The id is not mapped to or checked against HeroSoul.
        /// </summary>
        public HeroSoulSec getHeroSoulSec(int id)
        {
            HeroSoulSec tbData = null;
            if (mHeroSoulSecDic.Count == 0)
            { LoadHeroSoulSec(); }
            mHeroSoulSecDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in HeroSoulSec", id)); }
            return tbData;
        }
        /// <summary>
        /// Example: after loading, getHeroStar(6) returns the row stored under 6, or warns and
        /// returns null if there is none.
        /// </summary>
        public HeroStar getHeroStar(int id)
        {
            HeroStar tbData = null;
            if (mHeroStarDic.Count == 0)
            { LoadHeroStar(); }
            mHeroStarDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in HeroStar", id)); }
            return tbData;
        }
        /// <summary>
        /// Recycle data per star has its own map, filled through LoadHeroStarRecycle when it is
        /// found empty.
        /// </summary>
        public HeroStarRecycle getHeroStarRecycle(int id)
        {
            HeroStarRecycle tbData = null;
            if (mHeroStarRecycleDic.Count == 0)
            { LoadHeroStarRecycle(); }
            mHeroStarRecycleDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in HeroStarRecycle", id)); }
            return tbData;
        }
        /// <summary>
        /// A missing army cost id returns null. Callers adding up costs must check for null before
        /// reading fields.
        /// </summary>
        public HomeArmyCost getHomeArmyCost(int id)
        {
            HomeArmyCost tbData = null;
            if (mHomeArmyCostDic.Count == 0)
            { LoadHomeArmyCost(); }
            mHomeArmyCostDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in HomeArmyCost", id)); }
            return tbData;
        }
        /// <summary>
        /// HomeBase rows are loaded on demand and returned by exact id. On a miss the warning names
        /// HomeBase.
        /// </summary>
        public HomeBase getHomeBase(int id)
        {
            HomeBase tbData = null;
            if (mHomeBaseDic.Count == 0)
            { LoadHomeBase(); }
            mHomeBaseDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in HomeBase", id)); }
            return tbData;
        }
        /// <summary>
        /// Building level rows come from mHomeBuildingLevelDic. As with every getter above, a
        /// missing key logs once per call and yields null.
        /// </summary>
        public HomeBuildingLevel getHomeBuildingLevel(int id)
        {
            HomeBuildingLevel tbData = null;
            if (mHomeBuildingLevelDic.Count == 0)
            { LoadHomeBuildingLevel(); }
            mHomeBuildingLevelDic.TryGetValue(id, out tbData);
            if (tbData == null) { Debug.LogWarning(string.Format("Not find id = {0}  in HomeBuildingLevel", id)); }
            return tbData;
        }
    }
}
