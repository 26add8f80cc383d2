/*
 * Keeps the client's picture of limited-time promotions in step with the game server. HandleMSG
 * receives each reply, and a Handle method decodes it with CommonFunc.ReadMSGByStream, usually
 * drops reward rows whose item ids are all zero, sorts the rest, stores them in a field and posts
 * refresh notifications. The event-list reply drives everything else. HandleGetGMTActiveList
 * rebuilds the event lists, PromotionClose sets each event's open flag and arms a timed re-request
 * of the list, and ClientTopActive sends the data request that matches each event id.
 * SetPromotionHint then polls the Hint methods to set the main-screen prompt, and the static Send
 * methods issue requests, with claim variants parking the caller's ItemCoinCollect for the success
 * reply.
 */
using System;
using System.Collections.Generic;
using System.IO;
using CALNEREN.Interfaces;
using SanGuo.Protocol;
using UnityEngine;

/// <summary>
/// The per-event data fields read by the Hint methods start as empty records at their declaration,
/// so SetPromotionHint can walk through them in its fixed order before any event's reply is in.
/// </summary>
public class PromotionsProxy : NetProxy
{
    #region 变量

    // 活动类型
    public enum PromotionsType
    {
        /// <summary>
        /// Client-side category stored in TopActiveData.Type. ClientTopActive maps each server
        /// EnumKeys id onto one of these values, and ids without a case of their own fall back to
        /// common.
        /// </summary>
        common = 0,
        Daily = 1,
        Prepaid,
        PayRebate,
        CostSum,
        Recruit,
        SingleDayCostSum,
        DailyPaySum,
        Exchange,
        AddArtifact,
        ArtifactRank,
        ChargeRankInfo,
        ConsumeRankInfo,
        PlaySumDays,
        PraiseUrl,
        commentUrl
    }

    /// <summary>
    /// 是否评论所需的打开网页类型
    /// </summary>
    public enum SkipUrlEnum
    {
        /// <summary>
        /// Cast to uint and sent as reporttype. The reply handlers compare reporttype with 1 and 2
        /// to tell the praise record from the comment record, so these values must stay 1 and 2.
        /// </summary>
        praise = 1,
        comment,
    }

    /// <summary>
    /// 除了每日登录和累计登录的
    /// </summary>
    public class TopActiveData
    {
        /// <summary>
        /// Pairs the raw server event with the category ClientTopActive chose for it. m_topActive
        /// starts as an empty TopActive, so reading the property before any assignment gives an
        /// object rather than null.
        /// </summary>
        PromotionsType m_type;
        TopActive m_topActive = new TopActive();

        public TopActive m_TopActive 
        {
            get { return m_topActive; }
            set { m_topActive = value; }

        }

        public PromotionsType Type
        {
            get { return m_type; }
            set { m_type = value; }
        }

    }
    // 每日登陆
    public class AckGetDailyLogin
    {
        /// <summary>
        /// Client copy of the daily sign-in reply. HandleGetDailyLogin copies type and logindays
        /// into it and replaces dailyData with the filtered rows sorted by day, while the raw reply
        /// is kept separately in dailyLogin.
        /// </summary>
        public byte type;//获得方式
        public List<DailyData> dailyData = new List<DailyData>();//每日天数、物品、状态
        public ushort logindays;//已登录天数
    }

    // 增加获得物品信息
    public class AckGetAccLogin
    {
        /// <summary>
        /// One reward tier built from an NGAckActAccCharge reply by HandleGetAccLogin and
        /// HandleGetDailyPay. id and sum come from the reward row, amout from the reply-wide
        /// amount, and status from the gift with the same id, or WLQ when no gift matches.
        /// </summary>
        public uint id;
        public uint status;
        public List<IdCount> itemReward;
        public uint amout;
        public uint sum;
    }

    // 活动proxy名字
    new public static string NAME = "PromotionsProxy";

    private int dailyLoginID;
    // 活动列表信息
    private List<TopActive> topActive;
    // 活动数据
    private List<TopActiveData> topActieData = new List<TopActiveData>();
    // 每日登录
    private NGAckGetDailyLogin dailyLogin;

    // 花费总计信息
    public NGAckGetCostSum accDiamondUse = new NGAckGetCostSum();

    // 累计登录
    private List<AckGetAccLogin> accLogin = new List<AckGetAccLogin>();
    // 每日充值
    private List<AckGetAccLogin> dailyPay = new List<AckGetAccLogin>();
    // 每日登录
    AckGetDailyLogin mDailyLogin = new AckGetDailyLogin();

    // 单日花费
    private NGAckGetCostSum singleDay = new NGAckGetCostSum();

    private NGAckGetExChangeRecord exchangeRecord = new NGAckGetExChangeRecord();

    private NGAckLimitChargeList mChargeList = new NGAckLimitChargeList();

    private NGAckGetRecruit mRecruit = new NGAckGetRecruit();

    private NGAckEquipBuyBaseInfo mEquipBuyBaseInfo = new NGAckEquipBuyBaseInfo();

    private NGAckEquipBuyRankInfo mEquipBuyRankInfo = new NGAckEquipBuyRankInfo();

    private NGAckGetConsumeRankInfo mGetConsumeRankInfo;

    private NGAckGetChargeRankInfo mGetChargeRankInfo;

    private NGAckPaySumDaysInfo mPaySumDaysInfo;

    /// <summary>
    /// Holds the info reply with reporttype 1. Its status is later moved to 1 by a successful
    /// report reply and to 2 by a successful reward reply.
    /// </summary>
    private NGAckPraiseCommentInfo mPraiseInfo = new NGAckPraiseCommentInfo();

    /// <summary>
    /// Same role as mPraiseInfo for reporttype 2. PraiseUrlHint and CommentUrlHint read these two
    /// fields; before the info reply they hold empty records.
    /// </summary>
    private NGAckPraiseCommentInfo mCommentInfo = new NGAckPraiseCommentInfo();

    public NGAckPraiseCommentInfo GetPraiseInfo{get { return mPraiseInfo; }}

    public NGAckPraiseCommentInfo GetCommentInfo { get { return mCommentInfo; } }
    /// <summary>
    /// Shared by every claim request. Each reward or gift sender overwrites it, and the matching
    /// success case passes it to RecyclingProxy.SetFlyGift. It is never cleared, so a reply always
    /// sees whichever collector was stored last.
    /// </summary>
    private static ErrorCodeWnd.ItemCoinCollect itemCoinCollect1;

    /// <summary>
    /// Counts praise and comment events still waiting for their info reply. HandleGetGMTActiveList
    /// resets it to 0 and adds one for each listed PraiseUrl or CommentUrl event, and
    /// HandlePraiseCommentInfo subtracts one for each matching reply.
    /// </summary>
    private int urlBlList;

    /// <summary>
    /// Event ids that MessageMainPromotionState walks after each event-list refresh.
    /// </summary>
    private List<int> MianPromotion = new List<int>();

    /// <summary>
    /// Role display info keyed by roleId, filled by HandleEquipBuyRankUserInfo. Entries are only
    /// ever added, so the first info received for a roleId is the one kept.
    /// </summary>
    private Dictionary<uint, RoleShowInfo> mEquipBuyRankRoleInfo = new Dictionary<uint, RoleShowInfo>();

    /// <summary>
    /// Returned as-is by ListMSGInterests, so this list alone decides which notification ids reach
    /// HandleMSG.
    /// </summary>
    private List<int> mListMSGInitersts = new List<int>()
    {
        GlobalSendNotification.MsgReqGMTActiveList, GlobalSendNotification.MsgAckGetDailyLogin, GlobalSendNotification.MsgAckGetDailyLoginGift,
        GlobalSendNotification.MsgReqGetAccLogin, GlobalSendNotification.MsgReqActDailyRecharge, GlobalSendNotification.MsgReqActDailyRewardAward,
        GlobalSendNotification.MsgReqActAccGift, GlobalSendNotification.MsgReqGetPackageCharge, GlobalSendNotification.MsgReqGetChargeAward,
        GlobalSendNotification.MsgAckGetCostSum, GlobalSendNotification.MsgReqGetCostSumGift, GlobalSendNotification.MsgReqGetRecruit,
        GlobalSendNotification.MsgReqGetRecruitGift, GlobalSendNotification.MsgReqGetSingleRechargeData, GlobalSendNotification.MsgReqGetSingleRechargeAward,
        GlobalSendNotification.MsgReqExChangeRecord, GlobalSendNotification.MsgReqExChangeItem, GlobalSendNotification.MsgEquipBuyBaseInfo,
        GlobalSendNotification.MsgEquipAward, GlobalSendNotification.MsgEquipBuyRankInfo, GlobalSendNotification.MsgEquipBuyRankAward,
        GlobalSendNotification.MsgRoleFormsInfo, GlobalSendNotification.MsgCharRankInfo, GlobalSendNotification.MsgConsumeRankInfo,
        GlobalSendNotification.MsgAckPaySumDaysInfo, GlobalSendNotification.MsgAckGetPaySumDaysReward, GlobalSendNotification.MsgAckPraiseCommentInfo,
        GlobalSendNotification.MsgAckPraiseCommentReport, GlobalSendNotification.MsgAckPraiseCommentReward
    };

    /// <summary>
    /// Running spend total that ClientDiamondUse compares with the CostSum tiers. It is seeded from
    /// the cost-sum reply's costsum only while it is still 0, and SetServerDiffGold grows it
    /// afterwards.
    /// </summary>
    private int dayGold;
    /// <summary>
    /// Compared by ClickSingleDay with the SingleCharge tiers. It is seeded from the single-day
    /// reply only while it is still 0, and SetServerDiffGold grows it afterwards.
    /// </summary>
    private int gold;//累计金额
    /// <summary>
    /// When true, SetPromotionHint returns true before looking at any event's data.
    /// </summary>
    private bool isOrBl=false;
    public bool IsOrBL
    {
        set { isOrBl = value; }
        get { return isOrBl; }
    }

    public int Gold
    {
        set { gold = value; }
        get { return gold; }
    }

    /// <summary>
    /// Adds a positive spend delta to both totals and rechecks the two spend events; zero or
    /// negative deltas change nothing. Example: gold 100, dayGold 30 and a delta of 50 give 150 and
    /// 80. ClientDiamondUse then tests the CostSum tiers against 80, and ClickSingleDay tests the
    /// SingleCharge tiers against 150.
    /// </summary>
    public void SetServerDiffGold(int gold)
    {
        if (gold > 0)
        {
            this.gold += gold;
            dayGold += gold;
            ClientDiamondUse();
            ClickSingleDay();
        }
    }

    void ClientAccLogin()
    {

        // 累计登录
        if (mPromotionISOpenDic.ContainsKey((int)SanGuo.DB.ToolResult.EnumKeys.CostSum))
        {
         
        }
    }

    /// <summary>
    /// Raises the promotions prompt as soon as one CostSum tier is reached but not yet marked. Only
    /// the key's presence in mPromotionISOpenDic gates this, not its true or false value; before
    /// the cost-sum reply there are no tiers.
    /// </summary>
    void ClientDiamondUse()
    {
        // 累计花费
        if (mPromotionISOpenDic.ContainsKey((int)SanGuo.DB.ToolResult.EnumKeys.CostSum) && accDiamondUse!=null)
        {
            // A tier counts when its status is neither KLQ nor 2 and its costsum is at most this
            // value. Example: tiers 50, 100 and 200 with no status set and dayGold 80 raise the
            // prompt on the 50 tier.
            int item = dayGold;
            if (accDiamondUse.costSumInfo.Count > 0)
            {
                for (int i = 0; i < accDiamondUse.costSumInfo.Count; i++)
                {
                    // 领取状态
                    if (accDiamondUse.costSumInfo[i].status != (uint)GlobalSendNotification.TaskState.KLQ)
                    {
                        if (accDiamondUse.costSumInfo[i].status != 2)
                        {
                            if (accDiamondUse.costSumInfo[i].costsum <= item)
                            {
                                PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

                                playerProxy.ShowMainPrompt[UpdateSytemType.UP_PROMOTIONS] = true;

                                SendNotification(PlayerCommand.GetModulePrompt, UpdateSytemType.UP_PROMOTIONS);

                                // One qualifying tier is enough, so the method stops at the first
                                // one. It only ever sets the prompt to true and never clears it.
                                return;
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Raises the prompt and returns true if any entry of mNewPromotionDic is true. An empty
    /// dictionary or all-false values return false and leave the prompt as it was.
    /// </summary>
    public bool ShowNewPrompt()
    {
        foreach (var VARIABLE in this.mNewPromotionDic)
        {
            if (VARIABLE.Value)
            {
                PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                playerProxy.ShowMainPrompt[UpdateSytemType.UP_PROMOTIONS] = true;
                SendNotification(PlayerCommand.GetModulePrompt, UpdateSytemType.UP_PROMOTIONS);
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Same tier test as ClientDiamondUse, but for the SingleCharge event: it uses the singleDay
    /// tiers and compares them with gold instead of dayGold.
    /// </summary>
    void ClickSingleDay()
    {
        // 单日充值
        if (mPromotionISOpenDic.ContainsKey((int)SanGuo.DB.ToolResult.EnumKeys.SingleCharge) && singleDay != null)
        {
            int item = gold;
            if (singleDay.costSumInfo.Count > 0)
            {
                for (int i = 0; i < singleDay.costSumInfo.Count; i++)
                {
                    if (singleDay.costSumInfo[i].status != (uint)GlobalSendNotification.TaskState.KLQ)
                    {
                        if (singleDay.costSumInfo[i].status != 2)
                        {
                            if (singleDay.costSumInfo[i].costsum <= item)
                            {
                                PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

                                playerProxy.ShowMainPrompt[UpdateSytemType.UP_PROMOTIONS] = true;

                                SendNotification(PlayerCommand.GetModulePrompt, UpdateSytemType.UP_PROMOTIONS);

                                return;
                            }
                        }
                    }
                }
            }
        }
    }

    public NGAckGetExChangeRecord ExchangeRecord 
    {
        get { return exchangeRecord; }
    }

    // 单日花费
    public NGAckGetCostSum SingleDay
    {
        get { return singleDay; }
    }

    public NGAckLimitChargeList ChargeList
    {
        get { return mChargeList; }
    }

    // 累计登录
    public List<PromotionsProxy.AckGetAccLogin> AccLogin
    {
        get { return accLogin; }
    }

    // 每日充值
    public List<PromotionsProxy.AckGetAccLogin> DailyPay
    {
        get { return dailyPay; }
    }
    public NGAckGetRecruit RecruitList
    {
        get { return mRecruit; }
    }

    public NGAckEquipBuyBaseInfo EquipBuyBaseInfo
    {
        get { return mEquipBuyBaseInfo; }
    }

    public NGAckEquipBuyRankInfo EquipBuyRankInfo
    {
        get { return mEquipBuyRankInfo; }
    }

    public NGAckGetConsumeRankInfo GetConsumeRankInfo
    {
        get { return mGetConsumeRankInfo; }
    }

    public NGAckGetChargeRankInfo GetChargeRankInfo
    {
        get { return mGetChargeRankInfo; }
    }

    public NGAckPaySumDaysInfo GetPaySumDaysInfo
    {
        get { return mPaySumDaysInfo; }
    }

    public Dictionary<uint, RoleShowInfo> EquipBuyRankRoleInfo
    {
        get { return mEquipBuyRankRoleInfo; }
    }
    // 活动数据ID
    public List<TopActive> TopActive
    {
        get { return topActive; }
        set { topActive = value; }
    }

    // 除了每日登录和累计登录的
    public List<TopActiveData> TopAcTiveData
    {
        get { return topActieData; }
        set { topActieData = value; }
    }

    // 每日登录
    public AckGetDailyLogin DailyLogin
    {
        get { return mDailyLogin; }
        set { mDailyLogin = value; }
    }

    // 每日签到红色小红豆数量
    private int mDailyLoginNum;

    // 每日签到红色小红豆数量
    public int DailyLoginNum 
    {
        get { return mDailyLoginNum; }
    }

    // 每日登录红色小红豆数量 计算
    private void CalculatePromotion()
    {
        // Reset first so that calling this again recounts from scratch instead of adding to the
        // last count. It reads mDailyLogin.dailyData, so the sign-in copy must exist.
        mDailyLoginNum = 0;
        for (int i = 0; i < mDailyLogin.dailyData.Count; i++)
        {
            // 可领取
            if (mDailyLogin.dailyData[i].status == (uint)GlobalSendNotification.TaskState.KLQ)
            {
                mDailyLoginNum++;
            }
        }
    }

    /// <summary>
    /// Short-circuit form of the count: returns true at the first KLQ row and false for an empty
    /// list. SetPromotionHint calls it unconditionally; before the reply mDailyLogin is empty.
    /// </summary>
    public bool DailyLoginHint()
    {
        if (mDailyLogin.dailyData.Count > 0)
        {
            for (int i = 0; i < mDailyLogin.dailyData.Count; i++)
            {
                // 可领取
                if (mDailyLogin.dailyData[i].status == (uint)GlobalSendNotification.TaskState.KLQ)
                {
                    return true;
                }
            }
        }

        return false;
    }

    private int accNum;

    public int AccNum
    {
        get { return accNum; }
    }

    // 累计登录红色小红豆数量 计算
    private void CalculateAcc()
    {
        // Counts the KLQ tiers of accLogin, which only HandleGetAccLogin assigns.
        accNum = 0;
        for (int i = 0; i < accLogin.Count; i++)
        {
            // 可领取
            if (accLogin[i].status == (uint)GlobalSendNotification.TaskState.KLQ)
            {
                accNum++;
            }
        }
    }

    /// <summary>
    /// Reads accLogin, which is empty until the accumulated-login reply has been handled.
    /// </summary>
    public bool AccHint()
    {
        if (accLogin.Count > 0)
        {
            for (int i = 0; i < accLogin.Count; i++)
            {
                // 可领取
                if (accLogin[i].status == (uint)GlobalSendNotification.TaskState.KLQ)
                {
                    return true;
                }
            }
        }
        return false;
    }

    private int limitNum;

    public int LimitNum
    {
        get { return limitNum; }
    }

    /// <summary>
    /// Unlike the status-based counters, a charge package counts as claimable whenever its dwCount
    /// is above 0. For example, dwCount values 0, 2 and 1 give a count of 2.
    /// </summary>
    void CalculateLimit()
    {
        limitNum = 0;
        for (int i = 0; i < mChargeList.vecList.Count; i++)
        {
            // 可领取
            if (mChargeList.vecList[i].dwCount > 0)
            {

                limitNum++;
            }
        }
    }

    /// <summary>
    /// Uses the same dwCount &gt; 0 rule as CalculateLimit, but stops at the first match. It reads
    /// mChargeList, which HandleGetLimitCharge fills.
    /// </summary>
    public bool LimitHint()
    {
        if (mChargeList.vecList.Count > 0)
        {
            for (int i = 0; i < mChargeList.vecList.Count; i++)
            {
                // 可领取
                if (mChargeList.vecList[i].dwCount > 0)
                {
                    return true;
                }
            }
        }
        return false;
    }

    private int mCostSumNum;

    public int CostSumNum 
    {
        get { return mCostSumNum; }
    }

    /// <summary>
    /// Counts the tiers that the server already marked KLQ. This is separate from the dayGold
    /// comparison in ClientDiamondUse, which looks at unmarked tiers.
    /// </summary>
    void CalculateCostSum()
    {
        mCostSumNum = 0;
        for (int i = 0; i < accDiamondUse.costSumInfo.Count; i++)
        {
            if (accDiamondUse.costSumInfo[i].status == (uint)GlobalSendNotification.TaskState.KLQ)
            {
                mCostSumNum++;
            }
        }
    }

    /// <summary>
    /// Status-only check over the filtered, sorted cost-sum tiers. It needs accDiamondUse from the
    /// cost-sum reply.
    /// </summary>
    public bool CostSumHint()
    {
        if (accDiamondUse.costSumInfo.Count > 0)
        {
            for (int i = 0; i < accDiamondUse.costSumInfo.Count; i++)
            {
                // 可领取
                if (accDiamondUse.costSumInfo[i].status ==
                    (uint)GlobalSendNotification.TaskState.KLQ)
                {
                    return true;
                }
            }
        }
        return false;
    }

    private int mRecruitSumNum;
    public int RecruitSumNum
    {
        get { return mRecruitSumNum; }
    }

    /// <summary>
    /// Counts the recruit rows marked KLQ after HandleGetRecruit has dropped the rows with no real
    /// items.
    /// </summary>
    void CalculateRecruit()
    {
        mRecruitSumNum = 0;
        for (int i = 0; i < mRecruit.recruitData.Count; i++)
        {
            if (mRecruit.recruitData[i].status == (uint)GlobalSendNotification.TaskState.KLQ)
            {
                mRecruitSumNum++;
            }
        }
    }

    /// <summary>
    /// Reads mRecruit, which is empty until the recruit reply is in.
    /// </summary>
    public bool RecruitSumHint()
    {
        if (mRecruit.recruitData.Count > 0)
        {
            for (int i = 0; i < mRecruit.recruitData.Count; i++)
            {
                // 可领取
                if (mRecruit.recruitData[i].status == (uint)GlobalSendNotification.TaskState.KLQ)
                {
                    return true;
                }
            }
        }
        return false;
    }

    private int mExchange;

    public int ExchangeNum 
    { get { return mExchange; } }

    /// <summary>
    /// Counts the exchange entries the bag can pay for in full. An entry counts only if every cost
    /// item's GetItemCountByID is at least its count. Example: an entry costing 3 of item A and 2
    /// of item B, with 5 A and 1 B in the bag, is not counted because B falls short.
    /// </summary>
    void CalculateExchange()
    {
        PlayerBagProxy playerBagProxy = Facade.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;

        mExchange = 0;

        for (int i = 0; i < ExchangeRecord.items.Count; i++)
        {
            bool hasItem = true;
            // 消耗物品
            for (int j = 0; j < ExchangeRecord.items[i].CostItem.Count; j++)
            {
                if (playerBagProxy.GetItemCountByID((int)ExchangeRecord.items[i].CostItem[j].id) < ExchangeRecord.items[i].CostItem[j].count)
                {
                    hasItem = false;
                }
            }

            if (hasItem)
            {
                mExchange++;
            }
        }
    }

    /// <summary>
    /// Returns true as soon as the bag covers every cost item of one entry, as CalculateExchange
    /// counts them. With the example above, 5 A and 1 B give false. It reads ExchangeRecord, which
    /// is empty until the exchange-record reply is in.
    /// </summary>
    public bool ExchangeHint()
    {
        PlayerBagProxy playerBagProxy = Facade.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        
        if (ExchangeRecord.items.Count > 0)
        {
            for (int i = 0; i < ExchangeRecord.items.Count; i++)
            {
                bool hasItem = true;
                // 消耗物品
                for (int j = 0; j < ExchangeRecord.items[i].CostItem.Count; j++)
                {
                    if (playerBagProxy.GetItemCountByID((int)ExchangeRecord.items[i].CostItem[j].id) < ExchangeRecord.items[i].CostItem[j].count)
                    {
                        hasItem = false;
                    }
                }

                if (hasItem)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 活动开启状态
    /// </summary>
    private Dictionary<int, bool> mPromotionISOpenDic = new Dictionary<int, bool>();

    /// <summary>
    /// Per-event flags read by ShowNewPrompt and written through SetNewPromotionDic. Any true value
    /// is enough to turn the prompt on there.
    /// </summary>
    private Dictionary<int, bool> mNewPromotionDic = new Dictionary<int, bool>();

    /// <summary>
    /// True when at least one event id maps to true. Ids kept with false, such as events that have
    /// not started yet or that PromotionClose dropped, do not count.
    /// </summary>
    private bool PromotionBool()
    {
        List<bool> openStates = new List<bool>(mPromotionISOpenDic.Values);
        for (int i = 0; i < openStates.Count; i++)
        {
            if (openStates[i])
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// 是否有活动
    /// </summary>
    public bool SetPromotionBool
    {
        get { return PromotionBool(); }
    }

    /// <summary>
    /// 刷新主界面图表显示活动状态
    /// </summary>
    public void ShowPromotionHint()
    {
        // 检测活动状态
        PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

        // Overwrites the prompt with a full recomputation, so this path can also turn the prompt
        // off. ClientDiamondUse, ClickSingleDay and ShowNewPrompt only ever set it to true.
        playerProxy.ShowMainPrompt[UpdateSytemType.UP_PROMOTIONS] = SetPromotionHint();

        SendNotification(PlayerCommand.GetModulePrompt, UpdateSytemType.UP_PROMOTIONS);
    }

    /// <summary>
    /// 某个活动可领取奖励
    /// </summary>
    /// <returns></returns>
    public bool SetPromotionHint()
    {
        // 折扣购买入口
        if (IsOrBL)
        {
            // IsOrBL short-circuits every per-event check below.
            return true;
        }
        // The checks run in this fixed order and stop at the first true. Each one reads its own
        // event's data field, empty until that event's reply is in.
        if (ExchangeHint())
        {
            return true;
        }
        if (DailyLoginHint())
        {
            return true;
        }
        if (AccHint())
        {
            return true;
        }
        if (LimitHint())
        {
            return true;
        }
        if (CostSumHint())
        {
            return true;
        }
        if (RecruitSumHint())
        {
            return true;
        }
        if (SingleDayCostHint())
        {
            return true;
        }
        if (DailyPayHint())
        {
            return true;
        }
        if (EquipBuyRankHint())
        {
            return true;
        }
        if (EquipBuyBaseHint())
        {
            return true;
        }
        if (PaySumDaysHint())
        {
            return true;
        }
        if (CommentUrlHint())
        {
            return true;
        }

        if (PraiseUrlHint())
        {
            return true;
        }
        return false;
    }

    private bool mLotteryISOpen = false;
    public bool LotteryISOpen
    {
        get { return mLotteryISOpen; }
        set { mLotteryISOpen = value; }
    }

    /// <summary>
    /// 活动开启状态
    /// </summary>
    public Dictionary<int, bool> PromotionISOpenDic
    {
        get { return mPromotionISOpenDic; }
        set { mPromotionISOpenDic = value; }
    }

    public Dictionary<int, bool> NewPromotionDic
    {
        get { return mNewPromotionDic; }
        set { mNewPromotionDic = value; }
    }

    #endregion

    #region 计算红点
    private int mSingleDayCostNum;
    /// <summary>
    /// 单日充值红色小红豆数量
    /// </summary>
    private void CalculateSingleDayCost()
    {
        // Reset before counting the KLQ tiers of singleDay, which is the filtered single-day
        // reply.
        mSingleDayCostNum = 0;
        for (int i = 0; i < singleDay.costSumInfo.Count; i++)
        {
            if (singleDay.costSumInfo[i].status == (uint)GlobalSendNotification.TaskState.KLQ)
            {
                mSingleDayCostNum++;
            }
        }
    }
    /// <summary>
    /// 单日充值
    /// </summary>
    /// <returns></returns>
    public bool SingleDayCostHint()
    {
        // Reads singleDay, which is empty until the single-day reply is in.
        if (singleDay.costSumInfo.Count > 0)
        {
            for (int i = 0; i < singleDay.costSumInfo.Count; i++)
            {
                // 可领取
                if (singleDay.costSumInfo[i].status ==
                    (uint)GlobalSendNotification.TaskState.KLQ)
                {
                    return true;
                }
            }
        }
        return false;
    }
    /// <summary>
    /// 连续充值
    /// </summary>
    /// <returns></returns>
    public bool PaySumDaysHint()
    {
        // getPaySumDaysNum is recomputed by HandleAckPaySumDaysInfo from the rows marked KLQ that
        // still have rewards.
        if (getPaySumDaysNum > 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 好评上报
    /// </summary>
    /// <returns></returns>
    public bool PraiseUrlHint()
    {
        // Status 1 is also the value HandlePraiseCommentReport writes after a report, and
        // HandlePraiseCommentReward later sets 2. Between those two replies the hint stays on.
        if (mPraiseInfo.status == 1)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 评论上报
    /// </summary>
    /// <returns></returns>
    public bool CommentUrlHint()
    {
        // Same status rule as PraiseUrlHint, applied to the comment record with reporttype 2.
        if (mCommentInfo.status == 1)
        {
            return true;
        }
        return false;
    }


    /// <summary>
    /// 单日充值
    /// </summary>
    public int SingleDayCostNum
    {
        get { return mSingleDayCostNum; }
    }

    private int mdailyPayNum;

    private void CalculateDailyPayCost()
    {
        // Counts the KLQ tiers of dailyPay, which HandleGetDailyPay builds with the same tier
        // rules as accLogin.
        mdailyPayNum = 0;
        for (int i = 0; i < dailyPay.Count; i++)
        {
            // 可领取
            if (dailyPay[i].status == (uint)GlobalSendNotification.TaskState.KLQ)
            {
                mdailyPayNum++;
            }
        }
    }
    /// <summary>
    /// 每日充值
    /// </summary>
    /// <returns></returns>
    public bool DailyPayHint()
    {
        // Stops at the first KLQ tier and needs dailyPay from the daily-recharge reply.
        if (dailyPay.Count > 0)
        {
            for (int i = 0; i < dailyPay.Count; i++)
            {
                // 可领取
                if (dailyPay[i].status == (uint)GlobalSendNotification.TaskState.KLQ)
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// 每日充值
    /// </summary>
    public int DailyPayNum
    {
        get { return mdailyPayNum; }
    }
    #endregion 

    #region HandleMSG

    public override IList<int> ListMSGInterests()
    {
        // Returns the stored list itself rather than a copy.
        return mListMSGInitersts;
    }

    public override void HandleMSG(INotification notification)
    {
        // Nothing below runs when uMsgErrno is non-zero, so the errno checks inside the cases
        // always see 0. Data cases store the reply and recompute the prompt. Claim cases
        // re-request their event's data, fly the stored itemCoinCollect1 through RecyclingProxy,
        // and re-post the same id through the facade.
        base.HandleMSG(notification);

        NetEventData data = notification.Body as NetEventData;
        if (data.head.uMsgErrno == 0)
        {
            switch (notification.ID)
            {
                // 获得系统领取开放
                case GlobalSendNotification.MsgReqGMTActiveList:
                    if (data.head.uMsgErrno == 0)
                    {
                        // Rebuilding the list also sends each listed event's data request, so
                        // those replies arrive later and each runs ShowPromotionHint again.
                        HandleGetGMTActiveList(data);
                        ShowPromotionHint();
                    }
                    break;
                // 每日登录
                case GlobalSendNotification.MsgAckGetDailyLogin:
                    HandleGetDailyLogin(data);
                    ShowPromotionHint();

                    Facade.SendNotification(NotificationNames.NTF_PROMOTIONS_NGACKPROMOTIONINFO);
                    break;

                // 每日登录领取奖励返回
                case GlobalSendNotification.MsgAckGetDailyLoginGift:
                    if (data.head.uMsgErrno == 0)
                    {
                        // Re-requests the sign-in data with type 1, the same type ClientTopActive
                        // uses, so the claimed day's status is refreshed.
                        SendReqGetDailyLogin(1);

                        RecyclingProxy recyclingProxy = Facade.RetrieveProxy(RecyclingProxy.NAME) as RecyclingProxy;

                        // The fly-gift step runs only when both the recycling proxy and a stored
                        // collector exist. Without a collector the claim still triggers the data
                        // refresh and the re-posted notification.
                        if (recyclingProxy != null && itemCoinCollect1 != null)
                        {
                            recyclingProxy.SetFlyGift(itemCoinCollect1);
                        }

                        // 刷新回收
                        Facade.SendNotification(GlobalSendNotification.MsgAckGetDailyLoginGift);
                    }
                    break;

                // 累计登录
                case GlobalSendNotification.MsgReqGetAccLogin:
                    // The accumulated-login reply is stored and the prompt recomputed before the
                    // second notification goes out.
                    HandleGetAccLogin(data);
                    ShowPromotionHint();

                    Facade.SendNotification(NotificationNames.NTF_PROMOTIONS_NGACKPROMOTIONINFO);
                    break;

                // 每日充值
                case GlobalSendNotification.MsgReqActDailyRecharge:
                    HandleGetDailyPay(data);
                    ShowPromotionHint();

                    Facade.SendNotification(NotificationNames.NTF_PROMOTIONS_NGACKPROMOTIONINFO);
                    break;

                // 每日充值领取奖励返回
                case GlobalSendNotification.MsgReqActDailyRewardAward:
                    if (data.head.uMsgErrno == 0)
                    {
                        // A successful daily-recharge claim re-requests the daily-recharge list,
                        // and the refreshed statuses come back through the MsgReqActDailyRecharge
                        // case.
                        SendReqGetDailyPay();

                        RecyclingProxy recyclingProxy = Facade.RetrieveProxy(RecyclingProxy.NAME) as RecyclingProxy;

                        if (recyclingProxy != null && itemCoinCollect1 != null)
                        {
                            recyclingProxy.SetFlyGift(itemCoinCollect1);
                        }

                        // 刷新回收
                        Facade.SendNotification(GlobalSendNotification.MsgReqActDailyRewardAward);
                    }
                    break;

                // 累计登录领取奖励返回
                case GlobalSendNotification.MsgReqActAccGift:
                    // 刷新累计登录
                    if (data.head.uMsgErrno == 0)
                    {
                        // Re-requests the accumulated-login tiers so the claimed tier's status
                        // comes back from the server instead of being edited locally.
                        SendReqGetAccLogin();

                        RecyclingProxy recyclingProxy = Facade.RetrieveProxy(RecyclingProxy.NAME) as RecyclingProxy;

                        if (recyclingProxy != null && itemCoinCollect1 != null)
                        {
                            recyclingProxy.SetFlyGift(itemCoinCollect1);
                        }

                        // 刷新回收
                        Facade.SendNotification(GlobalSendNotification.MsgReqActAccGift);
                    }
                    break;

                // 获取活动限购充值列表
                case GlobalSendNotification.MsgReqGetPackageCharge:
                    if (data.head.uMsgErrno == 0)
                    {
                        // HandleGetLimitCharge filters and sorts the package list before the
                        // prompt is recomputed from dwCount.
                        HandleGetLimitCharge(data);
                        ShowPromotionHint();
                    }
                    break;


                // 限购领取
                case GlobalSendNotification.MsgReqGetChargeAward:
                    if (data.head.uMsgErrno == 0)
                    {
                        SendReqGetLimitCharge();

                        RecyclingProxy recyclingProxy = Facade.RetrieveProxy(RecyclingProxy.NAME) as RecyclingProxy;

                        if (recyclingProxy != null && itemCoinCollect1 != null)
                        {
                            recyclingProxy.SetFlyGift(itemCoinCollect1);
                        }

                        // 活动领取
                        Facade.SendNotification(GlobalSendNotification.MsgReqGetChargeAward);
                    }
                    break;

                // 花费总计
                case GlobalSendNotification.MsgAckGetCostSum:
                    HandleGetCostSum(data);
                    ShowPromotionHint();

                    Facade.SendNotification(NotificationNames.NTF_PROMOTIONS_NGACKPROMOTIONINFO);
                    break;

                // 花费总计领取
                case GlobalSendNotification.MsgReqGetCostSumGift:
                    if (data.head.uMsgErrno == 0)
                    {
                        // A successful cost-sum claim re-requests the tiers, and HandleGetCostSum
                        // then replaces accDiamondUse.
                        SendReqGetCostSum();

                        RecyclingProxy recyclingProxy = Facade.RetrieveProxy(RecyclingProxy.NAME) as RecyclingProxy;

                        if (recyclingProxy != null && itemCoinCollect1 != null)
                        {
                            recyclingProxy.SetFlyGift(itemCoinCollect1);
                        }

                        // 刷新回收
                        Facade.SendNotification(GlobalSendNotification.MsgReqGetCostSumGift);
                    }
                    break;

                // 招募活动
                case GlobalSendNotification.MsgReqGetRecruit:
                    // The recruit reply has no extra facade notification here, because
                    // HandleGetRecruit posts its own.
                    HandleGetRecruit(data);
                    ShowPromotionHint();

                    break;

                case GlobalSendNotification.MsgReqGetRecruitGift:
                    if (data.head.uMsgErrno == 0)
                    {
                        SendReqGetRecruit();

                        RecyclingProxy recyclingProxy = Facade.RetrieveProxy(RecyclingProxy.NAME) as RecyclingProxy;

                        if (recyclingProxy != null && itemCoinCollect1 != null)
                        {
                            recyclingProxy.SetFlyGift(itemCoinCollect1);
                        }
                        
                        Facade.SendNotification(GlobalSendNotification.MsgReqGetRecruitGift);
                    }
                    break;
                //单日充值数据领取（消耗元宝充值活动）
                case GlobalSendNotification.MsgReqGetSingleRechargeData:
                    // HandleSingleDayCostSum also seeds gold the first time it sees a non-zero
                    // total.
                    HandleSingleDayCostSum(data);
                    ShowPromotionHint();
                    break;

                //领取单日充值奖励（消耗元宝充值活动）
                case GlobalSendNotification.MsgReqGetSingleRechargeAward:
                    if (data.head.uMsgErrno == 0)
                    {
                        SendReqSingleDayCostSum();

                        RecyclingProxy recyclingProxy = Facade.RetrieveProxy(RecyclingProxy.NAME) as RecyclingProxy;

                        if (recyclingProxy != null && itemCoinCollect1 != null)
                        {
                            recyclingProxy.SetFlyGift(itemCoinCollect1);
                        }

                        Facade.SendNotification(GlobalSendNotification.MsgReqGetSingleRechargeAward);
                    }
                    break;
                //物品兑换记录
                case GlobalSendNotification.MsgReqExChangeRecord:
                    if (data.head.uMsgErrno == 0)
                    {
                        // HandleExchangeRecord stores the record that ExchangeHint and
                        // CalculateExchange check against the bag.
                        HandleExchangeRecord(data);
                        ShowPromotionHint();
                    }
                    break;

                //物品兑换
                case GlobalSendNotification.MsgReqExChangeItem:
                    if (data.head.uMsgErrno == 0)
                    {
                        SendReqGetExchangeRecord();

                        RecyclingProxy recyclingProxy = Facade.RetrieveProxy(RecyclingProxy.NAME) as RecyclingProxy;

                        if (recyclingProxy != null && itemCoinCollect1 != null)
                        {
                            recyclingProxy.SetFlyGift(itemCoinCollect1);
                        }

                        // 刷新回收
                        Facade.SendNotification(GlobalSendNotification.MsgReqExChangeItem);
                    }
                    break;
                // 购买神器基础信息
                case GlobalSendNotification.MsgEquipBuyBaseInfo:
                    if (data.head.uMsgErrno == 0)
                    {
                        HandleEquipBuyBaseInfo(data);
                        ShowPromotionHint();
                    }
                    break;

                // Equip-award and rank-award successes only refresh and re-post. SendReqEquipAward
                // and SendReqEquipBuyRankAward never store a collector, so no fly-gift step runs
                // for them.
                case GlobalSendNotification.MsgEquipAward:
                    if (data.head.uMsgErrno == 0)
                    {
                        SendReqEquipBuyBaseInfo();
                        Facade.SendNotification(GlobalSendNotification.MsgEquipAward);
                    }
                    break;

                case GlobalSendNotification.MsgEquipBuyRankInfo:
                    if (data.head.uMsgErrno == 0)
                    {
                        // Rank info does not recompute the prompt here. HandleEquipBuyRankInfo
                        // ends by asking for role info, or by posting the refresh notifications
                        // when no user ids are ranked.
                        HandleEquipBuyRankInfo(data);
                    }
                    break;
                case GlobalSendNotification.MsgEquipBuyRankAward:
                    if (data.head.uMsgErrno == 0)
                    {
                        SendReqEquipBuyRankInfo();
                        Facade.SendNotification(GlobalSendNotification.MsgEquipBuyRankAward);
                    }
                    break;
                // 购买神器榜玩家数据返回 
                case GlobalSendNotification.MsgRoleFormsInfo:
                    if (data.head.uMsgErrno == 0)
                    {
                        // The role info reply lands in mEquipBuyRankRoleInfo only when its session
                        // id matches one of the rank lists this proxy sent.
                        HandleEquipBuyRankUserInfo(data);
                    }
                    break;

                case GlobalSendNotification.MsgCharRankInfo:
                    if (data.head.uMsgErrno == 0)
                    {
                        // The charge and consume rank replies store their lists and ask for role
                        // info, without recomputing the prompt.
                        HandleGetChargeRankInfo(data);
                    }
                    break;
                case GlobalSendNotification.MsgConsumeRankInfo:
                    if (data.head.uMsgErrno == 0)
                    {
                        HandleGetConsumeRankInfo(data);
                    }
                    break;
                case GlobalSendNotification.MsgAckPaySumDaysInfo:
                    if (data.head.uMsgErrno == 0)
                    {
                        HandleAckPaySumDaysInfo(data);
                        ShowPromotionHint();
                    }
                    break;
                case GlobalSendNotification.MsgAckGetPaySumDaysReward:
                    if (data.head.uMsgErrno == 0)
                    {
                        // A successful pay-sum-days claim only re-requests the info. The prompt is
                        // recomputed when that info reply arrives.
                        SendReqPaySumDaysInfo();
                    }
                    break;
                case GlobalSendNotification.MsgAckPraiseCommentInfo:
                    HandlePraiseCommentInfo(data);
                    ShowPromotionHint();
                    Facade.SendNotification(PlayerCommand.CheckNotNavUpdate);
                    Facade.SendNotification(NotificationNames.NTF_PROMOTIONS_NGACKPROMOTIONINFO);

                    // Once urlBlList has dropped to 0 or below, every expected praise and comment
                    // info reply is in, and MsgReqGMTActiveList is posted through the facade.
                    if (urlBlList <= 0)
                    {
                        Facade.SendNotification(GlobalSendNotification.MsgReqGMTActiveList);
                    }
                    break;
                case GlobalSendNotification.MsgAckPraiseCommentReport:
                    HandlePraiseCommentReport(data);
                    ShowPromotionHint();
                    Facade.SendNotification(PlayerCommand.CheckNotNavUpdate);
                   
                    Facade.SendNotification(NotificationNames.NTF_PROMOTIONS_NGACKPROMOTIONINFO);
                    break;
                case GlobalSendNotification.MsgAckPraiseCommentReward:
                    HandlePraiseCommentReward(data);
                    ShowPromotionHint();
                    Facade.SendNotification(PlayerCommand.CheckNotNavUpdate);
                    Facade.SendNotification(NotificationNames.NTF_PROMOTIONS_NGACKPROMOTIONINFO);
                    break;
            }
        }
    }

    /// <summary>
    /// 好评返回
    /// </summary>
    /// <param name="data"></param>
    private void HandlePraiseCommentInfo(NetEventData data)
    {
        // Stores the reply by reporttype (1 praise, 2 comment) and counts it off urlBlList. A
        // reply with any other reporttype is decoded and then ignored.
        if (data.head.uMsgErrno == 0)
        {
            NGAckPraiseCommentInfo ack = new NGAckPraiseCommentInfo();
            CommonFunc.ReadMSGByStream(ack, data.buf);
            var playProxy=CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            if (ack.reporttype == 1)
            {
                mPraiseInfo = ack;
                urlBlList--;
                // When the player's level is below ack.level, the event is taken out of the list.
                // Example: level 10 against ack.level 15 removes the PraiseUrl entries, while
                // level 15 keeps them.
                if (playProxy.level < ack.level)
                {
                    if (TopAcTiveData.Count > 0)
                    {
                        // Walks backwards so that RemoveAt does not shift a not-yet-checked entry
                        // into the index just visited.
                        for (int i = topActieData.Count - 1; i >= 0; i--)
                        {
                            if (topActieData[i].m_TopActive.activeID == (uint)SanGuo.DB.ToolResult.EnumKeys.PraiseUrl)
                            {
                                topActieData.RemoveAt(i);
                            }
                        }
                    }
                }
            }
            
            if (ack.reporttype == 2)
            {
                mCommentInfo = ack;
                urlBlList--;
                // Same level gate as the praise branch, but it removes CommentUrl entries.
                if (playProxy.level < ack.level)
                {
                    if (TopAcTiveData.Count > 0)
                    {
                        for (int i = topActieData.Count - 1; i >= 0; i--)
                        {
                            if (topActieData[i].m_TopActive.activeID == (uint)SanGuo.DB.ToolResult.EnumKeys.CommentUrl)
                            {
                                topActieData.RemoveAt(i);
                            }
                        }
                    }
                }
            }
            
        }
    }
    /// <summary>
    /// 上报返回
    /// </summary>
    /// <param name="data"></param>
    private void HandlePraiseCommentReport(NetEventData data)
    {
        // Marks the stored record as reported (status 1).
        if (data.head.uMsgErrno == 0)
        {
            NGAckPraiseCommentReport ack = new NGAckPraiseCommentReport();
            CommonFunc.ReadMSGByStream(ack, data.buf);
            if (ack.reporttype == 1)
            {
                if (mPraiseInfo != null)
                {
                    mPraiseInfo.status = 1;
                }
            }
            if (ack.reporttype == 2)
            {
                if (mCommentInfo != null)
                {
                    mCommentInfo.status = 1;
                }
            }
        }
    }

    /// <summary>
    /// 领取返回
    /// </summary>
    /// <param name="data"></param>
    private void HandlePraiseCommentReward(NetEventData data)
    {
        // Marks the stored record as claimed (status 2), which turns its hint off, and then flies
        // the stored collector if there is one.
        if (data.head.uMsgErrno == 0)
        {
            NGAckPraiseCommentReward ack = new NGAckPraiseCommentReward();
            CommonFunc.ReadMSGByStream(ack, data.buf);

            if (ack.reporttype == 1)
            {
                if (mPraiseInfo != null)
                {
                    mPraiseInfo.status = 2;
                }
            }
            if (ack.reporttype == 2)
            {
                if (mCommentInfo != null)
                {
                    mCommentInfo.status = 2;
                }
            }
            RecyclingProxy recyclingProxy = Facade.RetrieveProxy(RecyclingProxy.NAME) as RecyclingProxy;

            if (recyclingProxy != null && itemCoinCollect1 != null)
            {
                recyclingProxy.SetFlyGift(itemCoinCollect1);
            }
        }
    }

    public int PromotionsNum
    {
        // Counts the events kept by the last list refresh. That excludes the ones PromotionClose
        // dropped and the praise or comment entries HandlePraiseCommentInfo removed afterwards.
        get { return TopAcTiveData.Count; }
    }
    // 获得系统领取开放
    private void HandleGetGMTActiveList(NetEventData data)
    {
       
            // Replaces topActieData and topActive wholesale instead of merging, and clears
            // mPromotionISOpenDic. Events missing from this reply therefore lose both their entry
            // and their open flag.
            if (data.head.uMsgErrno == 0)
            {
                NGAckGMTActiveList ack = new NGAckGMTActiveList();
                CommonFunc.ReadMSGByStream(ack, data.buf);

                topActieData = new List<TopActiveData>();

                topActive = new List<TopActive>(ack.Opactlist);
                // SortActive orders the events by their Turn value from the tool-result table.
                // That sets both the stored order and the order in which the per-event requests go
                // out below.
                topActive.Sort(SortActive);

                mPromotionISOpenDic.Clear();
                // Recounted from zero on every list reply, so leftovers from an earlier list do
                // not hold up the re-post below.
                urlBlList = 0;

                for (int i = 0; i < topActive.Count; i++)
                {
                    // PromotionClose records the open flag and may schedule the next list refresh.
                    // Events it rejects are left out of topActieData but keep a false entry in
                    // mPromotionISOpenDic.
                    if (PromotionClose(topActive[i]))
                    {
                        continue;
                    }
                    // Only praise and comment events that survive PromotionClose are counted,
                    // because each of them triggers exactly one info request through
                    // ClientTopActive.
                    if (topActive[i].activeID == (uint)SanGuo.DB.ToolResult.EnumKeys.PraiseUrl)
                    {
                        urlBlList++;
                    }
                    if (topActive[i].activeID == (uint)SanGuo.DB.ToolResult.EnumKeys.CommentUrl)
                    {
                        urlBlList++;
                    }

                // Building the entry also sends that event's data request as a side effect.
                TopActiveData activeData = ClientTopActive(topActive[i]);

                TopAcTiveData.Add(activeData);
                }

                //活动图标不匹配后 把踩的开启状态置为false
                MessageMainPromotionState();
            // When no praise or comment event was counted, no info reply is pending, so the
            // notification is posted right away. Otherwise the MsgAckPraiseCommentInfo case posts
            // it once the count reaches 0.
            if (urlBlList == 0)
            {
                Facade.SendNotification(GlobalSendNotification.MsgReqGMTActiveList);
            }
        }
    }

    /// <summary>
    /// Casts activeID to EnumKeys, records the matching PromotionsType and sends that event's data
    /// request, whose reply arrives later through HandleMSG. Ids without a case become common and
    /// send nothing.
    /// </summary>
    private TopActiveData ClientTopActive(TopActive data)
    {
        TopActiveData topActiveData = new TopActiveData();
        topActiveData.m_TopActive = data;

        // 转成枚举类型
        SanGuo.DB.ToolResult.EnumKeys activeType = (SanGuo.DB.ToolResult.EnumKeys)(int)data.activeID;

        switch (activeType)
        {
            // 日常登录
            case SanGuo.DB.ToolResult.EnumKeys.DayData:
                {
                        topActiveData.Type = PromotionsType.Daily;

                        // 请求每日登录数据
                        SendReqGetDailyLogin(1);
                    }
                    break;
            // 累计登录
            case SanGuo.DB.ToolResult.EnumKeys.AccChargeSum:
                    topActiveData.Type = PromotionsType.Prepaid;

                    // 请求累计登录数据
                    SendReqGetAccLogin();
                    break;
            // 每日充值
            case SanGuo.DB.ToolResult.EnumKeys.DailyCharge:
                    topActiveData.Type = PromotionsType.DailyPaySum;

                    SendReqGetDailyPay();
                    break;
            // 超级返利
            case SanGuo.DB.ToolResult.EnumKeys.PayRebate:
                    topActiveData.Type = PromotionsType.PayRebate;
                    SendReqGetLimitCharge();
                    break;
            // 消耗元宝充值
            case SanGuo.DB.ToolResult.EnumKeys.CostSum:
                    topActiveData.Type = PromotionsType.CostSum;
                    SendReqGetCostSum();
                    break;
            // 招募翻倍
            case SanGuo.DB.ToolResult.EnumKeys.Recruit:
                    topActiveData.Type = PromotionsType.Recruit;
                    SendReqGetRecruit();
                    break;
            // 单日充值
            case SanGuo.DB.ToolResult.EnumKeys.SingleCharge:
                    topActiveData.Type = PromotionsType.SingleDayCostSum;
                    SendReqSingleDayCostSum();
                    break;
            // 神器上阵
            case SanGuo.DB.ToolResult.EnumKeys.AddArtifact:
                    topActiveData.Type = PromotionsType.AddArtifact;
                    SendReqEquipBuyBaseInfo();
                    break;
            // 神器冲榜
            case SanGuo.DB.ToolResult.EnumKeys.ArtifactRank:
                topActiveData.Type = PromotionsType.ArtifactRank;
                SendReqEquipBuyRankInfo();
                break;
            // 连续充值
            case SanGuo.DB.ToolResult.EnumKeys.continuousCharge:
                topActiveData.Type = PromotionsType.PlaySumDays;
                SendReqPaySumDaysInfo();
                break;
            // 限时优惠
            case SanGuo.DB.ToolResult.EnumKeys.TimeBuyDaiBi:
                    topActiveData.Type = PromotionsType.common;
                    // Indexes mPromotionISOpenDic directly. PromotionClose has just written this
                    // key for the same event, so the lookup finds it, and the task request and
                    // notification go out only when the flag is true.
                    if (mPromotionISOpenDic[(int)SanGuo.DB.ToolResult.EnumKeys.TimeBuyDaiBi])
                    {
                        TaskProxy taskProxy = Facade.RetrieveProxy("TaskProxy") as TaskProxy;

                        if (taskProxy != null)
                        {
                            taskProxy.SendReqASevenDayTasks();
                        }
                        Facade.SendNotification(2097223);
                    }
                    break;
            // These numeric ids have no named key. They are typed common and only post a facade
            // notification.
            case (SanGuo.DB.ToolResult.EnumKeys)6001:
                topActiveData.Type = PromotionsType.common;
                Facade.SendNotification(2097174);
                break;
            case (SanGuo.DB.ToolResult.EnumKeys)7001:
                topActiveData.Type = PromotionsType.common;
                Facade.SendNotification(2097176);
                break;
            case (SanGuo.DB.ToolResult.EnumKeys)10001:
                topActiveData.Type = PromotionsType.common;
                Facade.SendNotification(2097177);
                break;
            // 物品兑换
            case SanGuo.DB.ToolResult.EnumKeys.ExChangeItem:
                    topActiveData.Type = PromotionsType.Exchange;

                    // 发送兑换记录协议
                    SendReqGetExchangeRecord();
                    break;
            case SanGuo.DB.ToolResult.EnumKeys.ChargeRankInfo:
                topActiveData.Type = PromotionsType.ChargeRankInfo;
                SendReqGetChargeRankInfo();
                break;
            case SanGuo.DB.ToolResult.EnumKeys.ConsumeRankInfo:
                topActiveData.Type = PromotionsType.ConsumeRankInfo;
                SendReqGetConsumeRankInfo();
                break;
            case SanGuo.DB.ToolResult.EnumKeys.PraiseUrl:
                topActiveData.Type = PromotionsType.PraiseUrl;
                // The enum value becomes reporttype 1, which HandlePraiseCommentInfo stores as
                // mPraiseInfo.
                SendReqPraiseCommentInfo((uint)SkipUrlEnum.praise);
                break;
            case SanGuo.DB.ToolResult.EnumKeys.CommentUrl:
                topActiveData.Type = PromotionsType.commentUrl;
                // reporttype 2 is routed to mCommentInfo when the reply comes back.
                SendReqPraiseCommentInfo((uint)SkipUrlEnum.comment);
                break;
            // 默认不打开
            default:
                    topActiveData.Type = PromotionsType.common;
                    break;
            }

        return topActiveData;
    }

    private void SetNewPromotionDic(int type, bool bl)
    {
        // The indexer adds a missing key or overwrites an existing one, so both branches end in
        // the same state.
        if (mNewPromotionDic.ContainsKey(type))
        {
            mNewPromotionDic[type] = bl;
        }
        else
        {
            mNewPromotionDic[type] = bl;
        }
    }
    /// <summary>
    /// Decides from passday, timetag, state and timesec whether an event is listed (returns false)
    /// or dropped (returns true). It writes the event's open flag into mPromotionISOpenDic and can
    /// arm a timed SendReqGMTActiveList so the list is fetched again when the event opens or
    /// closes.
    /// </summary>
    private bool PromotionClose(TopActive topActive)
    {

        //服务器下发的最新的活动是否OPen的状态-如果时间戳 定时任务
        if (mPromotionISOpenDic.ContainsKey((int)topActive.activeID))
        {
            // Every event starts out closed, and only the branches below turn the flag on.
            mPromotionISOpenDic[(int)topActive.activeID] = false;
        }
        else
        {
            mPromotionISOpenDic.Add((int)topActive.activeID, false);
        }

        //活动是否近期开启
        if (topActive.passday == 0)
        {
            // passday 0 with state 1 keeps the event listed but closed and schedules a refresh at
            // its start time. Any other state drops it.
            if (topActive.state == 1)
            {
                // The refresh is re-armed only when the stored value exceeds serverTime plus the
                // new offset, so the earliest pending refresh wins. Example: stored 1000,
                // serverTime 700 and offset 200 give 1000 > 900, so the callback moves to 200 out.
                // With offset 400, 1000 > 1100 fails and the old one stays.
                if (Game.GetTimeManager().Dicinterval.ContainsKey(SendReqGMTActiveList))
                {
                    if (Game.GetTimeManager().Dicinterval[SendReqGMTActiveList] >
                        CommonDefine.TimeIntTypeTo((int)topActive.startTime) + Game.GetTimeManager().serverTime)
                    {
                        Game.GetTimeManager().AddCallback(SendReqGMTActiveList,
                            CommonDefine.TimeIntTypeTo((int)topActive.startTime));
                    }
                }
                else
                {
                    // With no entry stored for SendReqGMTActiveList yet, the callback is armed at
                    // once.
                    Game.GetTimeManager().AddCallback(SendReqGMTActiveList,
                        CommonDefine.TimeIntTypeTo((int)topActive.startTime));
                }
                mPromotionISOpenDic[(int)topActive.activeID] = false;
            }
            else
            {
                return true;
            }
        }
        else
        {
            if (topActive.passday == 1) //活动按天开启
            {
                // passday 1 and timetag 1: when timesec is above 0 the event is listed closed with
                // a refresh after timesec. Otherwise it is listed open with a refresh at endTime.
                if (topActive.timetag == 1)
                {
                    if (topActive.timesec > 0)
                    {
                    // Re-sets the closed state already written at the top, before the timesec
                    // refresh is scheduled with the same earliest-wins check.
                    mPromotionISOpenDic[(int)topActive.activeID] = false;
                    if (Game.GetTimeManager().Dicinterval.ContainsKey(SendReqGMTActiveList))
                    {
                        if (Game.GetTimeManager().Dicinterval[SendReqGMTActiveList] > topActive.timesec + Game.GetTimeManager().serverTime)
                        {
                            Game.GetTimeManager().AddCallback(SendReqGMTActiveList, topActive.timesec);
                        }
                    }
                    else
                    {
                        Game.GetTimeManager().AddCallback(SendReqGMTActiveList, topActive.timesec);
                    }
                    }
                    else
                    {
                        if (Game.GetTimeManager().Dicinterval.ContainsKey(SendReqGMTActiveList))
                        {
                            if (Game.GetTimeManager().Dicinterval[SendReqGMTActiveList] >
                                CommonDefine.TimeIntTypeTo((int)topActive.endTime) + Game.GetTimeManager().serverTime)
                            {
                                Game.GetTimeManager().AddCallback(SendReqGMTActiveList,CommonDefine.TimeIntTypeTo((int)topActive.endTime));
                            }
                        }
                        else
                        {
                            Game.GetTimeManager().AddCallback(SendReqGMTActiveList, CommonDefine.TimeIntTypeTo((int)topActive.endTime));
                        }
                        // Opened only after the endTime refresh is arranged, so the flag turns
                        // false again when the list is fetched at that time.
                        mPromotionISOpenDic[(int)topActive.activeID] = true;
                    }

                }
                // timetag 2: timesec above 0 opens the event and refreshes after timesec; 0 or
                // less drops it. The same rule appears again for passday 2. For passday 1, a
                // timetag other than 1 or 2 leaves the event listed and closed.
                if (topActive.timetag == 2)
                {
                    if (topActive.timesec > 0)
                    {
                    mPromotionISOpenDic[(int)topActive.activeID] = true;
                    if (Game.GetTimeManager().Dicinterval.ContainsKey(SendReqGMTActiveList))
                    {
                        if (Game.GetTimeManager().Dicinterval[SendReqGMTActiveList] > topActive.timesec + Game.GetTimeManager().serverTime)
                        {
                            Game.GetTimeManager().AddCallback(SendReqGMTActiveList, topActive.timesec);
                        }
                    }
                    else
                    {
                        Game.GetTimeManager().AddCallback(SendReqGMTActiveList, topActive.timesec);
                    }

                    }
                    else
                    {
                        mPromotionISOpenDic[(int)topActive.activeID] = false;
                        return true;
                    }

                }
            }
            // passday 2 and timetag 0 opens the event with a refresh at endTime, and timetag 2
            // follows the timesec rule. Any other timetag leaves it listed and closed.
            if (topActive.passday == 2)
            {
                if (topActive.timetag == 0)
                {
                    mPromotionISOpenDic[(int)topActive.activeID] = true;
                    if (Game.GetTimeManager().Dicinterval.ContainsKey(SendReqGMTActiveList))
                    {
                        if (Game.GetTimeManager().Dicinterval[SendReqGMTActiveList] >
                            CommonDefine.TimeIntTypeTo((int)topActive.endTime) + Game.GetTimeManager().serverTime)
                        {
                            Game.GetTimeManager().AddCallback(SendReqGMTActiveList,CommonDefine.TimeIntTypeTo((int) topActive.endTime));
                        }
                    }
                    else
                    {
                        Game.GetTimeManager().AddCallback(SendReqGMTActiveList, CommonDefine.TimeIntTypeTo((int)topActive.endTime));
                    }
                }

                if (topActive.timetag == 2)
                {
                    if (topActive.timesec > 0)
                    {
                    mPromotionISOpenDic[(int)topActive.activeID] = true;
                    if (Game.GetTimeManager().Dicinterval.ContainsKey(SendReqGMTActiveList))
                    {
                        if (Game.GetTimeManager().Dicinterval[SendReqGMTActiveList] > topActive.timesec + Game.GetTimeManager().serverTime)
                        {
                            Game.GetTimeManager().AddCallback(SendReqGMTActiveList, topActive.timesec);
                        }
                    }
                    else
                    {
                        Game.GetTimeManager().AddCallback(SendReqGMTActiveList, topActive.timesec);
                    }

                    }
                    else
                    {
                        // A zero or negative timesec under timetag 2 drops the event, and its
                        // false flag stays in mPromotionISOpenDic.
                        mPromotionISOpenDic[(int)topActive.activeID] = false;
                        return true;
                    }
                }
            }
        }
          
        // This is the fall-through result for every listed event, whether open or closed.
        return false;

    }

    //活动图标不匹配后 把踩的开启状态置为false
    private void MessageMainPromotionState()
    {
        for (int i = 0; i < MianPromotion.Count; i++)
        {
            bool ISOpen = false;
            if (mPromotionISOpenDic.ContainsKey(MianPromotion[i]))
            {
                ISOpen = true;
            }
            if (!ISOpen)
            {
                if (mPromotionISOpenDic.ContainsKey(MianPromotion[i]))
                {
                    mPromotionISOpenDic[MianPromotion[i]] = false;
                }
            }
        }
        // Refreshes the main scene with the player's base info only when the mediator, its root
        // object and the component all exist. If the main scene is not loaded, the refresh is
        // skipped.
        PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

        MainSceneWnd mainSceneWnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
        if (mainSceneWnd != null)
        {
            if (mainSceneWnd.WndRootGameobject != null)
            {
                MainSceneWndComponent mWndComponent = mainSceneWnd.WndRootGameobject.GetComponent<MainSceneWndComponent>();
                if (mWndComponent != null)
                {
                    mWndComponent.ReFresh(playerProxy.playerBaseInfo);
                }
            }
        }
    }

    // 花费总计
    private void HandleGetCostSum(NetEventData data)
    {
        // Keeps only the tiers with at least one non-zero item id and then sorts them by costsum
        // ascending. The break adds a tier once, even when several of its items qualify.
        if (data.head.uMsgErrno == 0)
        {
            NGAckGetCostSum ack = new NGAckGetCostSum();
            CommonFunc.ReadMSGByStream(ack, data.buf);

            accDiamondUse = ack;

            // dayGold is seeded from the server total only while it is 0. After that,
            // SetServerDiffGold owns it and later replies leave it alone.
            if (dayGold == 0)
            {
                dayGold = (int)ack.costsum;
            }

            List<NGTCostSumData> costSumData = new List<NGTCostSumData>();

            for (int i = 0; i < ack.costSumInfo.Count; i++)
            {
                for (int j = 0; j < ack.costSumInfo[i].itemarray.Count; j++)
                {
                    if (ack.costSumInfo[i].itemarray[j].id != 0)
                    {
                        costSumData.Add(ack.costSumInfo[i]);
                        break;
                    }
                }
            }
            // accDiamondUse is the same object as ack, so the kept tiers are collected first and
            // copied back after Clear. Clearing first would empty the list being filtered.
            accDiamondUse.costSumInfo.Clear();
            accDiamondUse.costSumInfo.AddRange(costSumData);
            accDiamondUse.costSumInfo.Sort(SortByCostSum);

            Facade.SendNotification(PlayerCommand.CheckNotNavUpdate);
        }
    }
    // 单日花费
    private void HandleSingleDayCostSum(NetEventData data)
    {
        // Single-day reply: seeds gold, drops the tiers with no non-zero item id and sorts the
        // rest by costsum.
        if (data.head.uMsgErrno == 0)
        {
            NGAckGetCostSum ack = new NGAckGetCostSum();
            CommonFunc.ReadMSGByStream(ack, data.buf);

            // Like dayGold, gold is taken from the server only while it is still 0.
            if (gold == 0)
            {
                gold = (int)ack.costsum;
            }

            singleDay = ack;

            // Walks from the end so that removing a row leaves the rows not yet visited at their
            // indexes.
            for (int i = singleDay.costSumInfo.Count - 1; i >= 0; i--)
            {
                bool _tag = false;
                for (int j = 0; j < singleDay.costSumInfo[i].itemarray.Count; j++)
                {
                    if (singleDay.costSumInfo[i].itemarray[j].id != 0)
                    {
                        _tag = true;
                    }
                }

                if (!_tag)
                {
                    singleDay.costSumInfo.Remove(singleDay.costSumInfo[i]);
                }
            }

            singleDay.costSumInfo.Sort(SortByCostSum);
            Facade.SendNotification(PlayerCommand.CheckNotNavUpdate);
            Facade.SendNotification(NotificationNames.NTF_PROMOTIONS_NGACKPROMOTIONINFO);
        }
    }

    /// <summary>
    /// 根据服务器下发返利玩家的角色id拉取玩家的角色信息协议
    /// </summary>
    /// <param name="dwSessionId"></param>
    /// <param name="forms"></param>
    /// <param name="byShowInfoOnly"></param>
    public static void SendReqFormsInfoList(uint dwSessionId, List<RoleFormReqForms> forms, byte byShowInfoOnly = (byte)0)
    {
        // Sends a single role-info request for all the given users. dwSessionId travels with it
        // and comes back in the reply, where it decides which list the role info belongs to.
        NGReqRoleFormsInfo msg = new NGReqRoleFormsInfo();

        msg.dwSessionId = dwSessionId;
        msg.byShowInfoOnly = byShowInfoOnly;

        for (int i = 0; i < forms.Count; i++)
        {
            msg.vecUserId.Add(forms[i]);
        }

        MemoryStream stream = CommonFunc.GetMSGStream(msg);

        Game.GetNetManager().SendProtocolToGS(stream, GlobalSendNotification.MsgReqRoleFormsInfo, ToGameServerEnum.COMMON);
        msg = null;
        stream = null;
    }

    /// <summary>
    /// 购买神器排行榜玩家的信息
    /// </summary>
    /// <param name="data"></param>
    private void HandleEquipBuyRankUserInfo(NetEventData data)
    {
        if (data.head.uMsgErrno == 0)
        {
            NGAckRoleFormsInfo ack = new NGAckRoleFormsInfo();
            CommonFunc.ReadMSGByStream(ack, data.buf);
            // Accepts replies tagged with MsgEquipBuyRankInfo or 55069u, the two session ids this
            // proxy sends. The charge and consume rank lists both use 55069u, so their role info
            // shares one dictionary with the equip rank.
            if (ack.dwSessionId == GlobalSendNotification.MsgEquipBuyRankInfo || ack.dwSessionId == 55069u)
            {
                foreach (var VARIABLE in ack.vecShowInfoWithForms)
                {
                    if (!mEquipBuyRankRoleInfo.ContainsKey(VARIABLE.showInfo.roleId))
                    {
                        mEquipBuyRankRoleInfo.Add(VARIABLE.showInfo.roleId,VARIABLE.showInfo);
                    }
                }

                // The view refresh waits for role info, so ranked names can be shown when the rank
                // lists are redrawn.
                Facade.SendNotification(PlayerCommand.CheckNotNavUpdate);
                Facade.SendNotification(NotificationNames.NTF_PROMOTIONS_NGACKPROMOTIONINFO);
            }
        }
    }

    /// <summary>
    /// 购买神器排行榜红色小点
    /// </summary>
    /// <returns></returns>
    public bool EquipBuyRankHint()
    {
        // True when the player appears in the rank list, awardFlag is 0 and endRankSeconds is 0 or
        // less. The same test sets equipBuyRankNum in HandleEquipBuyRankInfo.
        PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        if (mEquipBuyRankInfo.rankInfos.Count > 0)
        {
            for (int i = 0; i < mEquipBuyRankInfo.rankInfos.Count; i++)
            {

                // 是玩家本身
                if (mEquipBuyRankInfo.rankInfos[i].userID == playerProxy.playerBaseInfo.userID)
                {
                    if (mEquipBuyRankInfo.awardFlag == 0)
                    {
                        if (mEquipBuyRankInfo.endRankSeconds <= 0)
                        {
                            return true;
                        }
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// 消费第一排行榜
    /// </summary>
    /// <param name="data"></param>
    private void HandleGetConsumeRankInfo(NetEventData data)
    {
        if (data.head.uMsgErrno == 0)
        {
            NGAckGetConsumeRankInfo ack = new NGAckGetConsumeRankInfo();
            CommonFunc.ReadMSGByStream(ack, data.buf);

            // Sorts the awards and rank entries by rank ascending, then asks for role info for
            // every uid above 0 under session 55069u.
            mGetConsumeRankInfo = ack;
            mGetConsumeRankInfo.awards.Sort
                (
                    delegate(ActiveChargeRankAward a, ActiveChargeRankAward b)
                    {
                        if (a.rank >= b.rank)
                        {
                            return 1;
                        }
                        return -1;
                    });
            mGetConsumeRankInfo.rank.Sort
                (
                    delegate(ActiveRankScore a, ActiveRankScore b)
                    {
                        if (a.rank >= b.rank)
                        {
                            return 1;
                        }
                        return -1;
                    });
            bool _tag = false;
            PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            List<RoleFormReqForms> info = new List<RoleFormReqForms>();
            for (int i = 0; i < mGetConsumeRankInfo.rank.Count; i++)
            {
                    if (mGetConsumeRankInfo.rank[i].uid > 0)
                    {
                        RoleFormReqForms rloeInfo = new RoleFormReqForms();
                        rloeInfo.dwUserId = mGetConsumeRankInfo.rank[i].uid;
                        rloeInfo.vecForms.Clear();
                        info.Add(rloeInfo);
                    }
            }

            // With no uids ranked, no role-info reply will follow, so the refresh notifications go
            // out here instead.
            if (info.Count > 0)
            {
                SendReqFormsInfoList(55069u, info, 1);
            }
            else
            {
                Facade.SendNotification(PlayerCommand.CheckNotNavUpdate);
                Facade.SendNotification(NotificationNames.NTF_PROMOTIONS_NGACKPROMOTIONINFO);
            }
        }
    }


    /// <summary>
    /// 连续充值排名
    /// </summary>
    /// <param name="data"></param>
    private void HandleAckPaySumDaysInfo(NetEventData data)
    {
        // Has no errno check of its own, because HandleMSG only calls it with uMsgErrno 0. One
        // backward pass drops days whose reward lists are empty and counts the KLQ days, and the
        // list is then sorted by days.
        NGAckPaySumDaysInfo ack = new NGAckPaySumDaysInfo();
        CommonFunc.ReadMSGByStream(ack, data.buf);
        mPaySumDaysInfo = ack;
        // Reset before the count so PaySumDaysHint reflects only this reply. Example: days with
        // statuses KLQ, KLQ and another value, where the second has no rewards, give 1.
        getPaySumDaysNum = 0;
        bool _tag = false;

        if (mPaySumDaysInfo.rewardlist.Count > 0)
        {
            for (int i = mPaySumDaysInfo.rewardlist.Count - 1; i >= 0; i--)
            {
                if(mPaySumDaysInfo.rewardlist[i].rewardlist.Count == 0)
                {
                    mPaySumDaysInfo.rewardlist.RemoveAt(i);
                }
                else
                {
                    if (mPaySumDaysInfo.rewardlist[i].status == (uint)GlobalSendNotification.TaskState.KLQ)
                    {
                        getPaySumDaysNum++;
                    }
                }
            }
        }
		       
        mPaySumDaysInfo.rewardlist.Sort
            (
              delegate (TPaySumDaySta a, TPaySumDaySta b)
              {
                  if (a.days >= b.days)
                  {
                      return 1;
                  }
                  return -1;
              });

        Facade.SendNotification(PlayerCommand.CheckNotNavUpdate);
        Facade.SendNotification(NotificationNames.NTF_PROMOTIONS_NGACKPROMOTIONINFO);
    }


    /// <summary>
    /// 充值第一排行榜
    /// </summary>
    /// <param name="data"></param>
    private void HandleGetChargeRankInfo(NetEventData data)
    {
        if (data.head.uMsgErrno == 0)
        {
            NGAckGetChargeRankInfo ack = new NGAckGetChargeRankInfo();
            CommonFunc.ReadMSGByStream(ack, data.buf);

            // Same flow as HandleGetConsumeRankInfo, applied to the charge rank reply and using
            // the same 55069u session id.
            mGetChargeRankInfo = ack;
            mGetChargeRankInfo.awards.Sort
                (
                    delegate (ActiveChargeRankAward a, ActiveChargeRankAward b)
                    {
                        if (a.rank >= b.rank)
                        {
                            return 1;
                        }
                        return -1;
                    });
            mGetChargeRankInfo.rank.Sort
               (
                   delegate (ActiveRankScore a, ActiveRankScore b)
                   {
                       if (a.rank >= b.rank)
                       {
                           return 1;
                       }
                       return -1;
                   });
            bool _tag = false;
            PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            List<RoleFormReqForms> info = new List<RoleFormReqForms>();
            for (int i = 0; i < mGetChargeRankInfo.rank.Count; i++)
            {
                    if (mGetChargeRankInfo.rank[i].uid > 0)
                    {
                        RoleFormReqForms rloeInfo = new RoleFormReqForms();
                        rloeInfo.dwUserId = mGetChargeRankInfo.rank[i].uid;
                        rloeInfo.vecForms.Clear();
                        info.Add(rloeInfo);
                    }
            }

            if (info.Count > 0)
            {
                SendReqFormsInfoList(55069u, info, 1);
            }
            else
            {
                Facade.SendNotification(PlayerCommand.CheckNotNavUpdate);
                Facade.SendNotification(NotificationNames.NTF_PROMOTIONS_NGACKPROMOTIONINFO);
            }

        }
    }
    /// <summary>
    /// 购买神器排行榜
    /// </summary>
    /// <param name="data"></param>
    private void HandleEquipBuyRankInfo(NetEventData data)
    {
        if (data.head.uMsgErrno == 0)
        {
            NGAckEquipBuyRankInfo ack = new NGAckEquipBuyRankInfo();
            CommonFunc.ReadMSGByStream(ack, data.buf);

            // Sorts by rank, collects uids for role info under the MsgEquipBuyRankInfo session id,
            // and notes whether the player is among the ranked users.
            mEquipBuyRankInfo = ack;
            mEquipBuyRankInfo.rankInfos.Sort
                (
                    delegate(NGTEquipBuyRankInfo a, NGTEquipBuyRankInfo b)
                    {
                        if (a.rank >= b.rank)
                        {
                            return 1;
                        }
                        return -1;
                    });

            bool _tag = false;
            PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            List<RoleFormReqForms> info = new List<RoleFormReqForms>();
            for (int i = 0; i < mEquipBuyRankInfo.rankInfos.Count; i++)
            {
                if (mEquipBuyRankInfo.rankInfos[i].userID > 0)
                {
                    RoleFormReqForms rloeInfo = new RoleFormReqForms();
                    rloeInfo.dwUserId = mEquipBuyRankInfo.rankInfos[i].userID;
                    rloeInfo.vecForms.Clear();
                    info.Add(rloeInfo);
                }
                if (mEquipBuyRankInfo.rankInfos[i].userID == playerProxy.playerBaseInfo.userID)
                {
                    _tag = true;
                }
            }

            // Set to 1 only when the player is ranked, awardFlag is 0 and endRankSeconds is 0 or
            // less. This is the same test EquipBuyRankHint makes.
            equipBuyRankNum = 0;
            if (_tag)
            {

                if (mEquipBuyRankInfo.awardFlag == 0)
                {
                    if (mEquipBuyRankInfo.endRankSeconds <= 0)
                    {
                        equipBuyRankNum = 1;
                    }
                }
            }

            if (info.Count > 0)
            {
                SendReqFormsInfoList(GlobalSendNotification.MsgEquipBuyRankInfo, info, 1);
            }
            else
            {
                Facade.SendNotification(PlayerCommand.CheckNotNavUpdate);
                Facade.SendNotification(NotificationNames.NTF_PROMOTIONS_NGACKPROMOTIONINFO);
            }
        }
    }

    /// <summary>
    /// 购买神器基础奖励领取提醒
    /// </summary>
    /// <returns></returns>
    public bool EquipBuyBaseHint()
    {
        // A tier is claimable when buyTimes has reached needCounts and awardFlag is 0. Example:
        // buyTimes 5 with tiers needing 3, 5 and 10 and flags 1, 0, 0 returns true from the 5
        // tier.
        if (mEquipBuyBaseInfo.awards.Count > 0)
        {
            for (int i = 0; i < mEquipBuyBaseInfo.awards.Count; i++)
            {
                if (mEquipBuyBaseInfo.awards[i].needCounts <= mEquipBuyBaseInfo.buyTimes)
                {
                    if (mEquipBuyBaseInfo.awards[i].awardFlag == 0)
                    {
                        return true;
                    }

                }
            }
        }

        return false;
    }

    /// <summary>
    /// Counters written by the handlers: equipBuyRankNum by HandleEquipBuyRankInfo,
    /// getPaySumDaysNum by HandleAckPaySumDaysInfo (read by PaySumDaysHint), and equipBuyBaseNum by
    /// HandleEquipBuyBaseInfo.
    /// </summary>
    public int equipBuyRankNum;
    public int getChargeRankNum;
    public int getPaySumDaysNum;
    public int equipBuyBaseNum;
    /// <summary>
    /// 神器基础信息
    /// </summary>
    /// <param name="data"></param>
    private void HandleEquipBuyBaseInfo(NetEventData data)
    {
        if (data.head.uMsgErrno == 0)
        {
            NGAckEquipBuyBaseInfo ack = new NGAckEquipBuyBaseInfo();
            CommonFunc.ReadMSGByStream(ack, data.buf);
            // Builds a new object rather than keeping ack, copying buyTimes and only the tiers
            // that carry a non-zero item id.
            mEquipBuyBaseInfo = new NGAckEquipBuyBaseInfo();
            mEquipBuyBaseInfo.buyTimes = ack.buyTimes;

            for (int i = 0; i < ack.awards.Count; i++)
            {
                if (ack.awards[i].awardItems.Count > 0)
                {
                    for (int j = 0; j < ack.awards[i].awardItems.Count; j++)
                    {
                        if (ack.awards[i].awardItems[j].id != 0)
                        {
                            mEquipBuyBaseInfo.awards.Add(ack.awards[i]);
                            break;
                        }
                    }
                }
            }

            // Sorted by needCounts ascending, so the tiers run from cheapest to most expensive.
            mEquipBuyBaseInfo.awards.Sort
                (
                    delegate(NGTEquipBuyAwardInfo a, NGTEquipBuyAwardInfo b)
                    {
                        if (a.needCounts >= b.needCounts)
                        {
                            return 1;
                        }
                        return -1;
                    });

            // Counts claimable tiers with the same rule as EquipBuyBaseHint. With the example
            // there, the count is 2, because the 5 and 10 tiers both have flag 0 but only the 5
            // tier is reached.
            equipBuyBaseNum = 0;
            for (int i = 0; i < mEquipBuyBaseInfo.awards.Count; i++)
            {
                if (mEquipBuyBaseInfo.awards[i].needCounts <= mEquipBuyBaseInfo.buyTimes)
                {
                    if (mEquipBuyBaseInfo.awards[i].awardFlag == 0)
                    {
                        equipBuyBaseNum += 1;
                    }
                }
            }

            Facade.SendNotification(PlayerCommand.CheckNotNavUpdate);
            Facade.SendNotification(NotificationNames.NTF_PROMOTIONS_NGACKPROMOTIONINFO);
        }
    }

    // 每日签到
    void HandleGetDailyLogin(NetEventData data)
    {
        if (data.head.uMsgErrno == 0)
        {
            NGAckGetDailyLogin ack = new NGAckGetDailyLogin();
            CommonFunc.ReadMSGByStream(ack, data.buf);

            // The raw reply is kept in dailyLogin, while the filtered copy goes into mDailyLogin.
            dailyLogin = ack;

            // Writes into the existing mDailyLogin object instead of creating one, so mDailyLogin
            // must already exist when this reply arrives.
            mDailyLogin.type = ack.type;
            mDailyLogin.logindays = ack.logindays;

            List<DailyData> dailyDatas = new List<DailyData>();

            for (int i = 0; i < ack.dailyData.Count; i++)
            {
                for (int j = 0; j < ack.dailyData[i].itemarray.Count; j++)
                {
                    if (ack.dailyData[i].itemarray[j].id != 0)
                    {
                        dailyDatas.Add(ack.dailyData[i]);
                        break;
                    }
                }
            }

            // Days whose items are all id 0 are left out, and the rest are sorted by days
            // ascending.
            mDailyLogin.dailyData = new List<DailyData>(dailyDatas);
            mDailyLogin.dailyData.Sort(SortDaily);

            Facade.SendNotification(PlayerCommand.CheckNotNavUpdate);
        }
    }

    // 累计登录
    void HandleGetAccLogin(NetEventData data)
    {
        if (data.head.uMsgErrno == 0)
        {
            NGAckActAccCharge ack = new NGAckActAccCharge();
            CommonFunc.ReadMSGByStream(ack, data.buf);

            // Builds a fresh tier list so that tiers missing from this reply disappear.
            accLogin = new List<AckGetAccLogin>();

            for (int i = 0; i < ack.rewards.Count; i++)
            {
                bool _tag = false;
                // 物品ID不为0
                for (int j = 0; j < ack.rewards[i].ItemReward.Count; j++)
                {
                    if (ack.rewards[i].ItemReward[j].id != 0)
                    {
                        _tag = true;
                        break;
                    }
                }

                if (_tag)
                {
                    AckGetAccLogin tier = new AckGetAccLogin();
                    tier.id = ack.rewards[i].id;
                    tier.amout = ack.amount;
                    tier.itemReward = new List<IdCount>(ack.rewards[i].ItemReward);
                    bool right = false;
                    // Takes the status of the last gift whose id matches the reward, because the
                    // loop does not stop at the first match. Example: rewards with ids 1 and 2 and
                    // a single gift for id 1 give tier 1 that gift's status and tier 2 WLQ.
                    for (int j = 0; j < ack.gifts.Count; j++)
                    {
                        if (ack.gifts[j].id == ack.rewards[i].id)
                        {
                            right = true;
                            tier.status = ack.gifts[j].status;
                        }
                    }

                    if(!right)
                    {
                        tier.status=(int)ErrorCodeWnd.GoldCoinStatus.WLQ;
                    }

                    tier.sum = ack.rewards[i].sum;
                    accLogin.Add(tier);

                }
                
            }

            // Sorted by sum ascending with SortAcc.
            accLogin.Sort(SortAcc);

            Facade.SendNotification(PlayerCommand.CheckNotNavUpdate);
        }
    }

    // 每日充值
    void HandleGetDailyPay(NetEventData data)
    {
        if (data.head.uMsgErrno == 0)
        {
            // Reads the same NGAckActAccCharge shape as the accumulated-login reply and applies
            // identical tier rules, storing the result in dailyPay.
            NGAckActAccCharge ack = new NGAckActAccCharge();
            CommonFunc.ReadMSGByStream(ack, data.buf);

            dailyPay = new List<AckGetAccLogin>();

            for (int i = 0; i < ack.rewards.Count; i++)
            {
                bool _tag = false;
                // 物品ID不为0
                for (int j = 0; j < ack.rewards[i].ItemReward.Count; j++)
                {
                    if (ack.rewards[i].ItemReward[j].id != 0)
                    {
                        _tag = true;
                        break;
                    }
                }

                if (_tag)
                {
                    AckGetAccLogin tier = new AckGetAccLogin();
                    tier.id = ack.rewards[i].id;
                    tier.amout = ack.amount;
                    tier.itemReward = new List<IdCount>(ack.rewards[i].ItemReward);
                    bool right = false;
                    for (int j = 0; j < ack.gifts.Count; j++)
                    {
                        if (ack.gifts[j].id == ack.rewards[i].id)
                        {
                            right = true;
                            tier.status = ack.gifts[j].status;
                        }
                    }

                    if (!right)
                    {
                        tier.status = (int)ErrorCodeWnd.GoldCoinStatus.WLQ;
                    }

                    tier.sum = ack.rewards[i].sum;
                    dailyPay.Add(tier);
                }

            }
            dailyPay.Sort(SortAcc);

            Facade.SendNotification(PlayerCommand.CheckNotNavUpdate);
        }
    }

    // 获取活动限购充值列表
    void HandleGetLimitCharge(NetEventData data)
    {
        if (data.head.uMsgErrno == 0)
        {
            NGAckLimitChargeList ack = new NGAckLimitChargeList();
            CommonFunc.ReadMSGByStream(ack, data.buf);

            // Keeps only the packages whose dwID is a key of Address.HRXmlVip.GetAllProvinceName()
            // and that carry at least one non-zero package item id, then sorts them by dwID.
            mChargeList = ack;

            // Walks backwards so that removing a package does not skip the next one.
            for (int i = mChargeList.vecList.Count - 1; i >= 0; i--)
            {
                bool _tag = false;
                if (Address.HRXmlVip.GetAllProvinceName().ContainsKey((int)mChargeList.vecList[i].dwID))
                {
                    for (int j = 0; j < mChargeList.vecList[i].PkgIdCount.Count; j++)
                    {
                        if (mChargeList.vecList[i].PkgIdCount[j].id != 0)
                        {
                            _tag = true;
                        }
                    }
                }

                if (!_tag)
                {
                    mChargeList.vecList.Remove(mChargeList.vecList[i]);
                }
            }

            mChargeList.vecList.Sort(SortCharge);

            Facade.SendNotification(PlayerCommand.CheckNotNavUpdate);
            Facade.SendNotification(NotificationNames.NTF_PROMOTIONS_NGACKPROMOTIONINFO);
        }
    }

    // 推荐武将
    void HandleGetRecruit(NetEventData data)
    {
        if (data.head.uMsgErrno == 0)
        {
            NGAckGetRecruit ack = new NGAckGetRecruit();
            CommonFunc.ReadMSGByStream(ack, data.buf);

            // Keeps the recruit rows that have at least one non-zero item id and sorts them by
            // unRecruitCount.
            mRecruit = ack;

            for (int i = mRecruit.recruitData.Count - 1; i >= 0; i--)
            {
                bool _tag = false;
                for (int j = 0; j < mRecruit.recruitData[i].itemarray.Count; j++)
                {
                    if (mRecruit.recruitData[i].itemarray[j].id != 0)
                    {
                        _tag = true;
                    }
                }

                if (!_tag)
                {
                    mRecruit.recruitData.Remove(mRecruit.recruitData[i]);
                }
            }
            mRecruit.recruitData.Sort(SortRecruit);

            Facade.SendNotification(PlayerCommand.CheckNotNavUpdate);
            Facade.SendNotification(NotificationNames.NTF_PROMOTIONS_NGACKPROMOTIONINFO);
        }
    }

    // 兑换记录
    void HandleExchangeRecord(NetEventData data)
    {
        // Stores the record unfiltered apart from the sort by ID. There is no errno check here,
        // since HandleMSG already filters on it.
        NGAckGetExChangeRecord ack = new NGAckGetExChangeRecord();
        CommonFunc.ReadMSGByStream(ack, data.buf);

        exchangeRecord = ack;
        exchangeRecord.items.Sort(SortExchange);

        Facade.SendNotification(PlayerCommand.CheckNotNavUpdate);
        Facade.SendNotification(NotificationNames.NTF_PROMOTIONS_NGACKPROMOTIONINFO);
    }

    private int SortCharge(PkgLimitCharge a, PkgLimitCharge b)
    {
        return (int)(a.dwID - b.dwID);
    }

    /// <summary>
    /// Subtracting the uint sums and casting to int gives the order. 300 against 100 gives 200, so
    /// 300 sorts after 100. 100 against 300 wraps to 4294967096 as a uint, which becomes -200 as an
    /// int, so 100 sorts first.
    /// </summary>
    private int SortAcc(AckGetAccLogin a, AckGetAccLogin b)
    {
        return (int)(a.sum - b.sum);
    }

    private int SortDaily(DailyData a, DailyData b)
    {
        return a.days - b.days;
    }

    private int SortByCostSum(NGTCostSumData a, NGTCostSumData b)
    {
        return a.costsum - b.costsum;
    }

    private int SortRecruit(RecruitData a, RecruitData b)
    {
        return (int)(a.unRecruitCount - b.unRecruitCount);
    }

    private int SortExchange(STExchange a, STExchange b)
    {
        return (int)(a.ID - b.ID);
    }

    // 每日登录领取奖励返回
    void HandleGetDailyLoginGift(NetEventData data)
    {
        if (data.head.uMsgErrno == 0)
        {
            SendReqGMTActiveList();
        }
    }

    private int SortActive(TopActive a, TopActive b)
    {
        // Orders events by Turn from the tool-result table. If either id has no entry, the pair
        // compares equal.
        SanGuo.DB.ToolResult _resulta = ((SanGuo.DB.DBStore)SanGuo.DB.DBStore.instance).getToolResult((int)a.activeID);
        SanGuo.DB.ToolResult _resultb = ((SanGuo.DB.DBStore)SanGuo.DB.DBStore.instance).getToolResult((int)b.activeID);

        if (_resulta != null && _resultb != null)
        {
            return _resulta.Turn - _resultb.Turn;
        }
        return 0;
    }

    // 获取活动列表
    public static void SendReqGMTActiveList()
    {
        // Sent with no body. This is also the callback PromotionClose registers with the time
        // manager and looks up in Dicinterval.
        Game.GetNetManager().SendProtocolToGS(null, GlobalSendNotification.ReqGMTActiveList, ToGameServerEnum.COMMON);
    }

    // 累计消费
    public static void SendReqGetCostSum()
    {
        NGReqGetCostSum msg = new NGReqGetCostSum();

        // Cost-sum data is requested with type 1, and SendReqSingleDayCostSum sends the same body
        // under a different message id.
        msg.type = 1;

        MemoryStream stream = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(stream, GlobalSendNotification.ReqGetCostSum, ToGameServerEnum.COMMON);
        stream = null;
        msg = null;
    }

    // 花费总计领取协议
    public static void SendReqGetCostSumReward(uint costNum, ErrorCodeWnd.ItemCoinCollect itemCoinCollect)
    {
        // Stores the collector so the MsgReqGetCostSumGift success case can fly it after the claim
        // goes through.
        itemCoinCollect1 = itemCoinCollect;

        NGReqGetCostSumGift msg = new NGReqGetCostSumGift();

        msg.type = 1;
        msg.costnum = costNum;

        MemoryStream stream = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(stream, GlobalSendNotification.ReqGetCostSumGift, ToGameServerEnum.COMMON);
        stream = null;
        msg = null;
    }

    // 每日登录
    public static void SendReqGetDailyLogin(byte type)
    {
        NGreqGetDailyLogin msg = new NGreqGetDailyLogin();
        // Both HandleMSG and ClientTopActive send type 1.
        msg.type = type;

        MemoryStream stream = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(stream, GlobalSendNotification.ReqGetDailyLogin, ToGameServerEnum.COMMON);
        stream = null;
        msg = null;
    }

    // 累计登录
    public static void SendReqGetAccLogin()
    {
        Game.GetNetManager().SendProtocolToGS(null, GlobalSendNotification.ReqGetAccLogin, ToGameServerEnum.COMMON);
    }

    // 每日充值
    public static void SendReqGetDailyPay()
    {
        Game.GetNetManager().SendProtocolToGS(null, GlobalSendNotification.ReqActDailyRecharge, ToGameServerEnum.COMMON);
    }

    // 超级返利
    public static void SendReqGetLimitCharge()
    {
        Game.GetNetManager().SendProtocolToGS(null, GlobalSendNotification.ReqGetPackageCharge, ToGameServerEnum.COMMON);
    }

    // 消费充值第一这一套
    public static void SendReqGetChargeRankInfo()
    {
        Game.GetNetManager().SendProtocolToGS(null, GlobalSendNotification.ReqCharRankInfo, ToGameServerEnum.COMMON);
    }

    public static void SendReqGetConsumeRankInfo()
    {
        Game.GetNetManager().SendProtocolToGS(null, GlobalSendNotification.ReqConsumeRankInfo, ToGameServerEnum.COMMON);
    }

    // 超级招募翻倍
    public static void SendReqGetRecruit()
    {
        Game.GetNetManager().SendProtocolToGS(null, GlobalSendNotification.ReqGetRecruit, ToGameServerEnum.COMMON);
    }

    // 物品兑换记录
    public static void SendReqGetExchangeRecord()
    {
        Game.GetNetManager().SendProtocolToGS(null, GlobalSendNotification.ReqExChangeRecord, ToGameServerEnum.COMMON);
    }

    // 请求单日花费信息
    public static void SendReqSingleDayCostSum()
    {
        // Uses the cost-sum request body with type 1, but sends it as ReqGetSingleRechargeData, so
        // the reply goes to HandleSingleDayCostSum.
        NGReqGetCostSum msg = new NGReqGetCostSum();

        msg.type = 1;

        MemoryStream stream = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(stream, GlobalSendNotification.ReqGetSingleRechargeData, ToGameServerEnum.COMMON);
        stream = null;
        msg = null;
    }

    // 超级返利领取协议
    public static void SendReqLimitChargeAward(uint dwId, ErrorCodeWnd.ItemCoinCollect itemCoinCollect)
    {
        // The package dwID sent here is the same key HandleGetLimitCharge filtered and sorted by.
        itemCoinCollect1 = itemCoinCollect;

        NGReqLimitChargeAward msg = new NGReqLimitChargeAward();

        msg.dwID = dwId;

        MemoryStream stream = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(stream, GlobalSendNotification.ReqGetChargeAward, ToGameServerEnum.COMMON);
        stream = null;
        msg = null;
    }

    // 累计登录领取协议
    public static void SendReqAccGift(uint id, ErrorCodeWnd.ItemCoinCollect itemCoinCollect)
    {
        itemCoinCollect1 = itemCoinCollect;

        NGReqActAccGift msg = new NGReqActAccGift();

        msg.id = id;

        MemoryStream stream = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(stream, GlobalSendNotification.ReqActAccGift, ToGameServerEnum.COMMON);
        stream = null;
        msg = null;
    }

    // 每日充值领取协议
    public static void SendReqDailyPayGift(uint id, ErrorCodeWnd.ItemCoinCollect itemCoinCollect)
    {
        itemCoinCollect1 = itemCoinCollect;

        // Reuses the accumulated-gift body with the tier id, but sends it as
        // ReqActDailyRewardAward, so the daily-recharge claim case handles the reply.
        NGReqActAccGift msg = new NGReqActAccGift();

        msg.id = id;

        MemoryStream stream = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(stream, GlobalSendNotification.ReqActDailyRewardAward, ToGameServerEnum.COMMON);
        stream = null;
        msg = null;
    }

    // 每日登录领取协议
    public static void SendReqGetDailyLoginGift(byte type, ushort days, ErrorCodeWnd.ItemCoinCollect itemCoinCollect)
    {
        // type and days together name the sign-in day being claimed, and the success reply
        // re-requests the sign-in data.
        itemCoinCollect1 = itemCoinCollect;

        NGReqGetDailyLoginGift msg = new NGReqGetDailyLoginGift();

        msg.type = type;
        msg.days = days;

        MemoryStream stream = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(stream, GlobalSendNotification.ReqGetDailyLoginGift, ToGameServerEnum.COMMON);
        stream = null;
        msg = null;
    }

    // 单日花费领取
    public static void SendReqSingleDayCostSumGift(uint costNum, ErrorCodeWnd.ItemCoinCollect itemCoinCollect)
    {
        itemCoinCollect1 = itemCoinCollect;

        // Same body and type as the cost-sum claim, but the SingleRecharge message id routes the
        // reply to the single-day claim case.
        NGReqGetCostSumGift msg = new NGReqGetCostSumGift();

        msg.type = 1;
        msg.costnum = costNum;

        MemoryStream stream = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(stream, GlobalSendNotification.ReqGetSingleRechargeAward, ToGameServerEnum.COMMON);
        stream = null;
        msg = null;
    }

    // 招募奖励领取
    public static void SendReqRecruitGift(uint unRecruitCount, ErrorCodeWnd.ItemCoinCollect itemCoinCollect)
    {
        itemCoinCollect1 = itemCoinCollect;

        NGReqGetRecruitGift msg = new NGReqGetRecruitGift();

        // The tier is identified by its unRecruitCount, the same value SortRecruit orders by.
        msg.unRecruitCount = unRecruitCount;

        MemoryStream stream = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(stream, GlobalSendNotification.ReqGetRecruitGift, ToGameServerEnum.COMMON);
        stream = null;
        msg = null;
    }

    // 物品兑换
    public static void SendReqExchangeItem(uint id, ErrorCodeWnd.ItemCoinCollect itemCoinCollect)
    {
        itemCoinCollect1 = itemCoinCollect;

        NGReqExchangeItem msg = new NGReqExchangeItem();

        msg.id = id;

        MemoryStream stream = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(stream, GlobalSendNotification.ReqExChangeItem, ToGameServerEnum.COMMON);
        stream = null;
        msg = null;
    }

    // 神器基础信息
    public static void SendReqEquipBuyBaseInfo()
    {
        Game.GetNetManager().SendProtocolToGS(null, GlobalSendNotification.ReqEquipBuyBaseInfo, ToGameServerEnum.COMMON);
    }

    // 神器奖励领取
    public static void SendReqEquipAward(uint indexID)
    {
        // No collector is stored here, so the MsgEquipAward success case has nothing of its own to
        // fly.
        NGReqEquipAward msg = new NGReqEquipAward();

        msg.indexID = indexID;

        MemoryStream stream = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(stream, GlobalSendNotification.ReqEquipAward, ToGameServerEnum.COMMON);
        stream = null;
        msg = null;
    }

    // 神器排行榜信息
    public static void SendReqEquipBuyRankInfo()
    {
        Game.GetNetManager().SendProtocolToGS(null, GlobalSendNotification.ReqEquipBuyRankInfo, ToGameServerEnum.COMMON);
    }

    // 神器排行榜奖励
    public static void SendReqEquipBuyRankAward()
    {
        Game.GetNetManager().SendProtocolToGS(null, GlobalSendNotification.ReqEquipBuyRankAward, ToGameServerEnum.COMMON);
    }

    /// <summary>
    /// 连续充值
    /// </summary>
    /// <param name="type"></param>
    public static void SendReqPaySumDaysInfo(uint type = 1)
    {
        // Defaults to type 1, which is the value ClientTopActive and the claim success case both
        // use.
        NGReqPaySumDaysInfo msg = new NGReqPaySumDaysInfo();

        msg.type = type;

        MemoryStream stream = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(stream, GlobalSendNotification.ReqPaySumDaysInfo, ToGameServerEnum.COMMON);
        stream = null;
        msg = null;
    }

    public static void SendReqGetPaySumDaysReward(uint day, ErrorCodeWnd.ItemCoinCollect itemCoinCollect)
    {
        // Stores the collector, although the MsgAckGetPaySumDaysReward success case only
        // re-requests the info and does not fly it.
        itemCoinCollect1 = itemCoinCollect;
        NGReqGetPaySumDaysReward msg = new NGReqGetPaySumDaysReward();

        msg.days = day;

        MemoryStream stream = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(stream, GlobalSendNotification.ReqGetPaySumDaysReward, ToGameServerEnum.COMMON);
        stream = null;
        msg = null;
    }

    /// <summary>
    /// 好评活动信息请求
    /// </summary>
    /// <param name="type">1：好评 2：评论</param>
    public static void SendReqPraiseCommentInfo(uint type)
    {
        NGReqPraiseCommentInfo msg = new NGReqPraiseCommentInfo();

        // The type is echoed back as reporttype in the info reply, which decides whether
        // mPraiseInfo or mCommentInfo is filled.
        msg.reporttype = type;

        MemoryStream stream = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(stream, GlobalSendNotification.ReqPraiseCommentInfo, ToGameServerEnum.COMMON);
        stream = null;
        msg = null;
    }
    /// <summary>
    /// 好评上报
    /// </summary>
    /// <param name="type">1：好评 2：评论</param>
    public static void SendReqPraiseCommentReport(uint type)
    {
        NGReqPraiseCommentReport msg = new NGReqPraiseCommentReport();

        // A successful report reply sets the stored record's status to 1, which turns its URL hint
        // on.
        msg.reporttype = type;

        MemoryStream stream = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(stream, GlobalSendNotification.ReqPraiseCommentReport, ToGameServerEnum.COMMON);
        stream = null;
        msg = null;
    }
    /// <summary>
    /// 请求领取
    /// </summary>
    /// <param name="type">1：好评 2：评论</param>
    /// <param name="itemCoinCollect"></param>
    public static void SendReqPraiseCommentReward(uint type, ErrorCodeWnd.ItemCoinCollect itemCoinCollect)
    {
        // Stores the collector for HandlePraiseCommentReward, which flies it and sets the record's
        // status to 2.
        itemCoinCollect1 = itemCoinCollect;
        NGReqPraiseCommentReward msg = new NGReqPraiseCommentReward();

        msg.reporttype = type;

        MemoryStream stream = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(stream, GlobalSendNotification.ReqPraiseCommentReward, ToGameServerEnum.COMMON);
        stream = null;
        msg = null;
    }
    #endregion
}
