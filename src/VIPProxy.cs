/*
 * Client-side proxy that keeps the player's VIP gift, sign-in, level gift, fund, online reward,
 * daily first-charge and payment state. It sends requests to the game server and updates that
 * state when the matching acknowledgement arrives. Each Send… method serializes a protocol object
 * through CommonFunc.GetMSGStream and posts it with SendProtocolToGS under a numeric message id.
 * Replies come back through HandleMSG, which routes by notification id to a Retrun… handler; that
 * handler checks uMsgErrno, parses the buffer, stores the result in fields and re-broadcasts the
 * same id so views can refresh. Several claim requests change local records before the server
 * answers, and the itemCoinCollect field carries reward animation data from a claim request to its
 * ack. Payment orders are kept in a JSON file under persistentDataPath and re-checked over HTTP,
 * and static fields hold the texts and callbacks for confirmation windows.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using SanGuo;
using SanGuo.Protocol;
using DB = SanGuo.DB;

/// <summary>
/// 玩家 VIP 数据管理代理 
/// </summary>
public class VIPProxy : NetProxy
{
    /// <summary>
    /// Hides the base NetProxy.NAME; it is the key other code uses with Facade.RetrieveProxy, the
    /// same way this class looks up PlayerProxy.NAME.
    /// </summary>
    public new static string NAME = "VIPProxy";

    /// <summary>
    /// Notification ids returned by ListMSGInterests. Each id in this list has its own branch in
    /// HandleMSG, so adding an id means adding a branch there too. The two ENUM_STD_ACTION_ID
    /// entries are the success and fail ids that VerificationPayBill hands to the HTTP request,
    /// which is how that reply reaches this proxy.
    /// </summary>
    private List<int> mListMSGInitersts = new List<int>()
    {
        NotifyDefine.GET_VIP_GIT, NotifyDefine.GET_VIP_DAYGIT, NotifyDefine.GET_VIP_DATA_LIST,
        NotifyDefine.VIP_SHOP_ITEM_BUY, NotifyDefine.NG_ACK_ACT_GETGIFT, NotifyDefine.NG_ACK_ACT_GIFTRECORD,
        NotifyDefine.NG_ACK_PAY_OPEN, NotifyDefine.NG_ACK_PAY_STATUS, NotifyDefine.NG_ACK_ACT_PRESIGN,
        NotifyDefine.SDK_CONCLUSIONPROCESSORDER_SUCCESS, NotifyDefine.SDK_CONCLUSIONPROCESSORDER_FAIL, (int)ENUM_STD_ACTION_ID.STD_ACTION_ID_QUERY_ORDER_SUCCESS,
        (int)ENUM_STD_ACTION_ID.STD_ACTION_ID_QUERY_ORDER_FAIL, NotifyDefine.NG_ACK_ACT_LevelGiftRecord, NotifyDefine.NG_ACK_ACT_GET_LEVEL_GIF,
        NotifyDefine.NG_ACK_ACT_LOGIN_PAY_SUM, NotifyDefine.NG_ACK_GET_LOGIN_PAY_SUM_REWARD, NotifyDefine.NG_ACK_ACT_FUND_STATUS,
        NotifyDefine.NG_ACK_ACT_BUY_FUND, NotifyDefine.NG_ACK_ACT_FUND_REWARD, NotifyDefine.NG_ACK_ACT_ONLINE_REWARD_BASE_INFO,
        NotifyDefine.NG_ACK_GET_ONLINE_REWARD, NotifyDefine.NG_ACK_WARFAREBUYITEM
    };

    public override IList<int> ListMSGInterests()
    {
        return mListMSGInitersts;
    }
    public override void HandleMSG(CALNEREN.Interfaces.INotification notification)
    {
        // The as-cast leaves eData null when the body is not NetEventData. The SDK and order-query
        // branches below read the body as a string instead, and every handler that takes eData
        // skips its work when it is null.
        NetEventData eData = notification.Body as NetEventData;
        //通知收到VIP领取消息
        if (notification.ID == NotifyDefine.GET_VIP_GIT)
        {
            RetrunAckGetVipGift(eData);
        }
        //通知收到VIP 每日VIP礼包领取消息
        else if (notification.ID == NotifyDefine.GET_VIP_DAYGIT)
        {
            RetrunAckGetVipDayGift(eData);
        }
        //通知收到VIP 礼包列表消息
        else if (notification.ID == NotifyDefine.GET_VIP_DATA_LIST)
        {
            RetrunAckVipGiftList(eData);
        }
        //通知收到VIP 购买物品消息
        else if (notification.ID == NotifyDefine.VIP_SHOP_ITEM_BUY)
        {
            RetrunAckVIPShopBuyGet(eData);
        }
        //领取签到 返回
        else if (notification.ID == NotifyDefine.NG_ACK_ACT_GETGIFT)
        {
            RetrunAckActGetGift(eData);
        }

        //记录 返回
        else if (notification.ID == NotifyDefine.NG_ACK_ACT_GIFTRECORD)
        {
            RetrunAckActGiftRecord(eData);
        }
        //充值功能是否开启返回
        else if (notification.ID == NotifyDefine.NG_ACK_PAY_OPEN)
        {
            RetrunAckPayOpen(eData);
        }
        //充值列表 返回
        else if (notification.ID == NotifyDefine.NG_ACK_PAY_STATUS)
        {
            RetrunAckPayStatus(eData);
        }
        //预签返回
        else if (notification.ID == NotifyDefine.NG_ACK_ACT_PRESIGN)
        {
            RetrunAckActPreSign(eData);
        }
        else if (notification.ID == NotifyDefine.SDK_CONCLUSIONPROCESSORDER_SUCCESS)
        {
            // For the SDK order ids the body is a string, decoded as JSON by the handler.
            RetrunPayBillIdSuccess((string)notification.Body);
        }
        else if (notification.ID == NotifyDefine.SDK_CONCLUSIONPROCESSORDER_FAIL)
        {
            RetrunPayBillIdFail((string)notification.Body);
        }
        else if (notification.ID == (int)ENUM_STD_ACTION_ID.STD_ACTION_ID_QUERY_ORDER_SUCCESS)
        {
            // These two ids are the ones VerificationPayBill passes to ReqPostHttpURL, so the body
            // is the HTTP reply text.
            RetrunVerificationBillIdSuccess((string)notification.Body);
        }
        else if (notification.ID == (int)ENUM_STD_ACTION_ID.STD_ACTION_ID_QUERY_ORDER_FAIL)
        {
            RetrunVerificationBillIdFail((string)notification.Body);
        }
        //等级礼包列表
        else if (notification.ID == NotifyDefine.NG_ACK_ACT_LevelGiftRecord)
        {
            RetrunAckLevelGiftRecord(eData);

        }
        //领取等级礼包
        else if (notification.ID == NotifyDefine.NG_ACK_ACT_GET_LEVEL_GIF)
        {
            RetrunAckGetLevelGift(eData);
        }
        //每日首冲
        else if (notification.ID == NotifyDefine.NG_ACK_ACT_LOGIN_PAY_SUM)
        {
            RetrunAckLoginPaySum(eData);
        }
        //领取每日首冲
        else if (notification.ID == NotifyDefine.NG_ACK_GET_LOGIN_PAY_SUM_REWARD)
        {
            RetrunAckGetLoginPaySumReward(eData);
        }
        //基金信息返回
        else if (notification.ID == NotifyDefine.NG_ACK_ACT_FUND_STATUS)
        {
            RetrunAckFundStatus(eData);
        }
        //购买基金返回
        else if (notification.ID == NotifyDefine.NG_ACK_ACT_BUY_FUND)
        {
            RetrunAckBuyFund(eData);
        }
        //领取基金奖励返回
        else if (notification.ID == NotifyDefine.NG_ACK_ACT_FUND_REWARD)
        {
            RetrunAckFundReward(eData);
        }
        //领取在线奖励基础信息 
        else if (notification.ID == NotifyDefine.NG_ACK_ACT_ONLINE_REWARD_BASE_INFO)
        {
            RetrunAckOnlineRewardBaseInfo(eData);
        }
        //领取在线奖励 
        else if (notification.ID == NotifyDefine.NG_ACK_GET_ONLINE_REWARD)
        {
            RetrunAckGetOnlineReward(eData);
        }
        //充值信息返回
        else if (notification.ID == NotifyDefine.NG_ACK_WARFAREBUYITEM)
        {
            // Only a successful charge notice refreshes warfare purchase status on PlayerProxy and
            // reports the order; a failed or null payload does nothing.
            if (eData != null && eData.head.uMsgErrno == 0)
            {
                PlayerProxy mPlayerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                mPlayerProxy.SendReqWareFareStatus();

                NGNtyChargeSuccess m_NGNtyChargeSuccess = new NGNtyChargeSuccess();
                // The buffer carries an NGNtyChargeSuccess with the purchased itemID and orderID.
                CommonFunc.ReadMSGByStream<NGNtyChargeSuccess>(m_NGNtyChargeSuccess, eData.buf);
                // Reporting happens only when itemID is a key of the Pay table reached through
                // Address.HRXmlVip.allProvinceName; an unknown item id skips the SDK call without
                // any message.
                if (Address.HRXmlVip.allProvinceName.ContainsKey((int)m_NGNtyChargeSuccess.itemID))
                {
                    DB.Pay mTid = Address.HRXmlVip.allProvinceName[(int)m_NGNtyChargeSuccess.itemID];

                    // Passes the Pay row's Paynull value, the order id and the item id, all as
                    // strings, to TJUserInfo_Pay.
                    Game.GetSDKProxy().TJUserInfo_Pay(mTid.Paynull.ToString(), m_NGNtyChargeSuccess.orderID, m_NGNtyChargeSuccess.itemID.ToString());
                }
            }
        }
    }

    #region 每日签到
    /// <summary>
    /// 领取签到
    /// </summary>
    public void SendReqActGetGift(byte day)
    {
        // Uses the static mRewardRecordType, so the claim targets whichever sign-in kind was last
        // requested or last returned by RetrunAckActGiftRecord.
        NGReqActGetGift m_NGReqActGetGift = new NGReqActGetGift { type = mRewardRecordType, day = day };
        MemoryStream msgStream = CommonFunc.GetMSGStream(m_NGReqActGetGift);
        // Clearing itemCoinCollect means RetrunAckActGetGift plays no reward animation for this
        // claim, even if an earlier claim left data in the field.
        itemCoinCollect = null;
        TRewardRecord mitem = new TRewardRecord(); mitem.day = day;
        // The day is appended before the server answers, so Act1CanGet already treats it as
        // claimed. The next RetrunAckActGiftRecord replaces the list with the server's copy.
        mListRewardRecord.Add(mitem);
        Game.GetNetManager().SendProtocolToGS(msgStream, 53765, 4);
        msgStream = null;
        m_NGReqActGetGift = null;
    }

    /// <summary>
    /// Reward animation data for the most recent claim request. It is shared by sign-in, level
    /// gift, fund, online reward and first-charge claims. Each of their ack handlers passes it to
    /// RecyclingProxy.SetFlyGift on success, so only one claim's data is held at a time and a newer
    /// request overwrites one still pending.
    /// </summary>
    ErrorCodeWnd.ItemCoinCollect itemCoinCollect = null;
    /// <summary>
    /// Same message as the overload above, but it keeps the animation data and may update an
    /// existing record instead of always appending one.
    /// </summary>
    public void SendReqActGetGift(byte day, ErrorCodeWnd.ItemCoinCollect itemCoinCollect1)
    {
        itemCoinCollect = itemCoinCollect1;
        NGReqActGetGift m_NGReqActGetGift = new NGReqActGetGift();
        m_NGReqActGetGift.type = mRewardRecordType;
        m_NGReqActGetGift.day = day;
        MemoryStream msgStream = CommonFunc.GetMSGStream(m_NGReqActGetGift);
        TRewardRecord mitem = new TRewardRecord(); mitem.day = day;
        // A newly added record starts at status 1.
        mitem.status = 1;
        // For type 0, a record for the same day has its status raised by one instead of a second
        // entry being added. For other types, or when no day matches, the new record is appended.
        // Both paths send the same message. Example: type 0 with a day-5 record at status 1;
        // claiming day 5 again leaves one record at status 2.
        for (int i = 0; i < mListRewardRecord.Count; i++)
        {
            //如果这个领取日志已经存在了就不再领取了
            if (mListRewardRecord[i].day == mitem.day && mRewardRecordType == 0)
            {
                mListRewardRecord[i].status++;
                Game.GetNetManager().SendProtocolToGS(msgStream, 53765, 4);
                msgStream = null;
                m_NGReqActGetGift = null;
                return;
            }
        }
        //加到领取日志中
        mListRewardRecord.Add(mitem);
        Game.GetNetManager().SendProtocolToGS(msgStream, 53765, 4);
        msgStream = null;
        m_NGReqActGetGift = null;
    }

    /// <summary>
    /// 返回领取签到消息
    /// </summary>
    void RetrunAckActGetGift(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                // The ack id is re-broadcast first, then the animation starts only if the claim
                // left itemCoinCollect data; the one-argument claim overload leaves it null.
                this.SendNotification(NotifyDefine.NG_ACK_ACT_GETGIFT);
                //自动派发奖励 
                RecyclingProxy mRecyclingProxy = Facade.RetrieveProxy(RecyclingProxy.NAME) as RecyclingProxy;
                if (mRecyclingProxy != null && itemCoinCollect != null)
                {
                    mRecyclingProxy.SetFlyGift(itemCoinCollect);
                }
            }
            else
            {
                Debug.LogWarning("失败：" + data.head.uMsgErrno);
            }
        }
    }

    /// <summary>
    /// 向服务器发送领取签到记录
    /// </summary>
    public static void SendReqActGiftRecord(byte sign)
    {
        // The kind is stored in the static field before sending, so later claims and ack handling
        // use it. For kind 1, the level gift records of types 2 and 3 are requested before the
        // record request itself goes out.
        mRewardRecordType = sign;  //0 vip签到 1 每日签到
        NGReqActGiftRecord m_NGReqActGiftRecord = new NGReqActGiftRecord { type = mRewardRecordType };
        MemoryStream msgStream;
        msgStream = CommonFunc.GetMSGStream(m_NGReqActGiftRecord);
        if (sign == 1)
        {

            SendReqLevelGiftRecord(2);
            SendReqLevelGiftRecord(3);
        }

        Game.GetNetManager().SendProtocolToGS(msgStream, 53763, 4);

        msgStream = null;
        m_NGReqActGiftRecord = null;
    }

    /// <summary>
    /// Reuses the stored mRewardRecordType instead of taking one. For kind 1 it also requests fund
    /// status, which the static overload does not.
    /// </summary>
    public void SendReqActGiftRecord()
    {
        NGReqActGiftRecord m_NGReqActGiftRecord = new NGReqActGiftRecord { type = mRewardRecordType };
        MemoryStream msgStream = CommonFunc.GetMSGStream(m_NGReqActGiftRecord);
        if (mRewardRecordType == 1)//每日签到
        {
            SendReqLevelGiftRecord(2);
            SendReqLevelGiftRecord(3);
            SendReqFundStatus();//每日资金计划
        }
        Game.GetNetManager().SendProtocolToGS(msgStream, 53763, 4);
        m_NGReqActGiftRecord = null;
    }

    /// <summary>
    /// Reports whether any configured sign-in day is already reachable but still unclaimed. Records
    /// are indexed by day, and a duplicate day keeps the last record. A LoginActReward row
    /// qualifies when its Days is at most mRewardRecordNum and that day has no record. Example:
    /// mRewardRecordNum 3, records for days 1 and 2, rows for days 1 to 7; day 3 qualifies, so the
    /// result is true.
    /// </summary>
    public bool Act1CanGet()
    {
        Dictionary<int, TRewardRecord> mListRecord = new Dictionary<int, TRewardRecord>();

        for (int j = 0; j < mListRewardRecord.Count; j++)
        {
            mListRecord[mListRewardRecord[j].day] = mListRewardRecord[j];
        }
        foreach (DB.LoginActReward ID1 in DB.DBStore.instance.LoginActRewardDic().Values)
        {
            if (ID1.Days <= mRewardRecordNum && !mListRecord.ContainsKey((int)ID1.Days))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// 返回领取签到记录记录消息
    /// </summary>
    void RetrunAckActGiftRecord(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {


                NGAckActGiftRecord m_NGAckActGiftRecord = new NGAckActGiftRecord();
                CommonFunc.ReadMSGByStream<NGAckActGiftRecord>(m_NGAckActGiftRecord, data.buf);
                // The ack's type overwrites the static type, so later claims follow what the
                // server returned.
                mRewardRecordType = m_NGAckActGiftRecord.type;
                mRewardRecordNum = m_NGAckActGiftRecord.sign_times;
                mListRewardRecord.Clear();
                // From here the field refers to the ack's own sign list.
                mListRewardRecord = m_NGAckActGiftRecord.sign;

                // mDay is taken for every kind; the month fields further down are taken only for
                // kinds other than 1.
                mDay = (int)m_NGAckActGiftRecord.Day;
                if (mRewardRecordType == 1)
                {

                    List<DB.LoginActReward> mlist1 = new List<DB.LoginActReward>();

                    foreach (DB.LoginActReward ID1 in DB.DBStore.instance.LoginActRewardDic().Values)
                    {
                        mlist1.Add(ID1);
                    }
                    // act1 stays true while there are fewer records than configured rows, or while
                    // the sign count has not passed the row count. Example: 7 rows, 7 records and
                    // sign_times 8 gives false; sign_times 7 gives true.
                    if (mListRewardRecord.Count < mlist1.Count || mRewardRecordNum <= mlist1.Count)
                    {
                        act1 = true;
                    }
                    else
                    {
                        act1 = false;
                    }

                    // Recomputes mHaveOpenAct so it reflects the new act1 together with the other
                    // three flags.
                    SetActShow();
                }
                else
                {
                    mMon = (int)m_NGAckActGiftRecord.Mon;
                    mMonDays = (int)m_NGAckActGiftRecord.Days;
                    mQian = (int)m_NGAckActGiftRecord.qian;
                }


                // Broadcast only after every field is set, so listeners read the updated values.
                this.SendNotification(NotifyDefine.NG_ACK_ACT_GIFTRECORD);
            }
            else
            {
                Debug.LogWarning("失败：" + data.head.uMsgErrno);
            }
        }
    }
    #endregion
    /// <summary>
    /// True when any of act1 to act4 is set; it changes only through SetActShow, which runs after
    /// the sign-in record, level gift record and fund status acks.
    /// </summary>
    public bool mHaveOpenAct = false;
    /// <summary>
    /// act1 comes from the kind-1 sign-in record ack, act2 and act3 from the level gift record ack,
    /// and act4 from the fund status ack.
    /// </summary>
    public bool act1 = false;
    public bool act2 = false;
    public bool act3 = false;
    public bool act4 = false;
    public static byte mRewardRecordType = 0;//领取类型
    public bool isRecvData = false;      //数据已返回，防止打开关闭界面的时候重复打开
    public static int mMon = 0;    //月卡天数
    public static int mDay = 0;    //月签天数 
    public static int mOpenAct = 1;    //是否开启
    public static int mMonDays;    //月签天数 
    public int mQian = 0;   //预签次数
    /// <summary>
    /// ORs the four flags. Call it after changing any of them, or mHaveOpenAct keeps its old value.
    /// </summary>
    void SetActShow()
    {
        if (!act1 && !act2 && !act3 && !act4)
        {
            mHaveOpenAct = false;

        }
        else
        {
            mHaveOpenAct = true;
        }
    }
    /// <summary>
    /// 领取记录
    /// </summary>
    public List<TRewardRecord> mListRewardRecord = new List<TRewardRecord>();

    /// <summary>
    /// 领取记录
    /// </summary>
    public uint mRewardRecordNum = 0;
    public static bool mPanelRechargeSign = false;    //玩家是否开启充值界面
    #region VIP特权 TIP 
    /// <summary>
    /// Subject of the tip window, set by the OpenTip methods just before they open one.
    /// </summary>
    public int mMainShowId;
    /// <summary>
    /// Set only by the two-argument OpenTipById; the one-argument overload leaves the previous
    /// count in place.
    /// </summary>
    public int mMainShowIdNum;
    /// <summary>
    /// Ids found in the Artifact table open PlayerTIPEQWnd; all other ids open PlayerTIPWnd. Both
    /// open on the top UI layer.
    /// </summary>
    public void OpenTipById(int id)
    {
        mMainShowId = id;
        if (DB.DBStore.instance.ArtifactDic().ContainsKey(id))
        {
            Game.GetUIManager().OpenWnd(PlayerTIPEQWnd.NAME, true, true, null, EUILayer.MaxLayer);
        }
        else
        {
            Game.GetUIManager().OpenWnd(PlayerTIPWnd.NAME, true, true, null, EUILayer.MaxLayer);

        }
    }
    public void OpenTipById(int id, int num)
    {
        mMainShowId = id;
        mMainShowIdNum = num;
        if (DB.DBStore.instance.ArtifactDic().ContainsKey(id))
        {
            Game.GetUIManager().OpenWnd(PlayerTIPEQWnd.NAME, true, true, null, EUILayer.MaxLayer);
        }
        else
        {
            Game.GetUIManager().OpenWnd(PlayerTIPWnd.NAME, true, true, null, EUILayer.MaxLayer);

        }
    }
    /// <summary>
    /// Opens PlayerTIPTRWnd only when TreasureProxy returns data for the uid. Otherwise no window
    /// opens, although mMainShowId already holds the uid.
    /// </summary>
    public void OpenTreasureTipById(int uid)
    {
        mMainShowId = uid;
        TreasureProxy mTreasureProxy = this.Facade.RetrieveProxy(TreasureProxy.NAME) as TreasureProxy;
        TreasureProxy.TreasureData mdata = mTreasureProxy.GetTreasureDataInUID((uint)mMainShowId);
        if (mdata != null)
        {
            Game.GetUIManager().OpenWnd(PlayerTIPTRWnd.NAME, true, true, null, EUILayer.MaxLayer);
        }
    }
    #endregion

    #region  二次确认
    /// <summary>
    /// Callbacks are stored statically because the confirmation window is opened by name with no
    /// data. The chosen action runs later through WhenClickYes and WhenClickNo.
    /// </summary>
    public static ErrorCodeWnd.Callback updateItemCallback1;
    public static ErrorCodeWnd.Callback updateItemCallback2;
    /// <summary>
    /// The hook variants take a bool argument; pIsHook records which overload filled the fields.
    /// </summary>
    public static ErrorCodeWnd.Callbackhook updateItemCallbackhook1;
    public static ErrorCodeWnd.Callbackhook updateItemCallbackhook2;
    public static bool BolCallBackClose = true;  //点击确认效验 关闭
    public static bool pIsHook = false;
    public static string mConfirmationtip = null;
    public static string mConfirmationtext = null;
    public static string mYesText = null;
    public static string mNoText = null;
    public static int mConfirmationLessTime;
    /// <summary>
    ///二次验证 无特殊需求可以调用 
    /// </summary>
    /// <param name="tip">标题</param>
    /// <param name="text">二次验证的内容</param>
    /// <param name="yesClick">点击确认按钮后需要进行的操作</param>
    /// <param name="NoClick">点击取消按钮后需要进行的操作</param>
    public static void OpenSecondaryConfirmation(string tip, string text,
        ErrorCodeWnd.Callback yesClick,
        ErrorCodeWnd.Callback NoClick, bool bol, int lesstime, string yesText = null, string noText = null)
    {
        // For a null button text, the localized keys TrialUI00000006 and TrialUI00000007 are
        // substituted; every confirmation method here uses the same defaults.
        if (yesText == null)
        {
            yesText = Game.GetLanguageByKey("TrialUI00000006");
        }
        if (noText == null)
        {
            noText = Game.GetLanguageByKey("TrialUI00000007");
        }
        // Every shared field is filled before OpenWnd, so the window sees this call's values.
        VIPProxy.mYesText = yesText;
        VIPProxy.mNoText = noText;
        VIPProxy.mConfirmationtip = tip;
        VIPProxy.mConfirmationtext = text;
        updateItemCallback1 = yesClick;
        updateItemCallback2 = NoClick;
        VIPProxy.BolCallBackClose = bol;
        VIPProxy.mConfirmationLessTime = lesstime;
        // Resetting pIsHook marks this window as using the plain callbacks, even if a hook call
        // ran earlier.
        pIsHook = false;
        Game.GetUIManager().OpenWnd(PlayerTIPConfirmationWnd.NAME, true, true, null, EUILayer.MaxLayer);
    }
    /// <summary>
    /// Hook overload: stores Callbackhook delegates and the given hook flag instead of the plain
    /// callbacks.
    /// </summary>
    public static void OpenSecondaryConfirmation(string tip, string text,
    ErrorCodeWnd.Callbackhook yesClick,
    ErrorCodeWnd.Callbackhook NoClick, bool bol, int lesstime, bool hook = false,string yesText = null, string noText = null)
    {
        if (yesText == null)
        {
            yesText = Game.GetLanguageByKey("TrialUI00000006");
        }
        if (noText == null)
        {
            noText = Game.GetLanguageByKey("TrialUI00000007");
        }
        VIPProxy.mYesText = yesText;
        VIPProxy.mNoText = noText;
        VIPProxy.mConfirmationtip = tip;
        VIPProxy.mConfirmationtext = text;
        updateItemCallbackhook1 = yesClick;
        updateItemCallbackhook2 = NoClick;
        VIPProxy.BolCallBackClose = bol;
        VIPProxy.mConfirmationLessTime = lesstime;
        pIsHook = hook;
        Game.GetUIManager().OpenWnd(PlayerTIPConfirmationWnd.NAME, true, true, null, EUILayer.MaxLayer);
    }
    /// <summary>
    /// Overload without a countdown. It resolves the default texts and forwards with lesstime 0 to
    /// the first overload, which sets the text fields again.
    /// </summary>
    public static void OpenSecondaryConfirmation(string tip, string text,
        ErrorCodeWnd.Callback yesClick,
        ErrorCodeWnd.Callback NoClick, bool bol, string yesText = null, string noText = null)
    {
        if (yesText == null)
        {
            yesText = Game.GetLanguageByKey("TrialUI00000006");
        }
        if (noText == null)
        {
            noText = Game.GetLanguageByKey("TrialUI00000007");
        }
        VIPProxy.mYesText = yesText;
        VIPProxy.mNoText = noText;
        OpenSecondaryConfirmation(tip, text, yesClick, NoClick, bol, 0, yesText, noText);
    }

    /// <summary>
    /// Passes the TipsConsumData as the window's data; tip, text, countdown and close flag are left
    /// as an earlier call set them.
    /// </summary>
    public static void OpenConsumConfirmation(TipsConsumWnd.TipsConsumData data,
        ErrorCodeWnd.Callback yesClick,
        ErrorCodeWnd.Callback NoClick, string yesText = null, string noText = null)
    {
        if (yesText == null)
        {
            yesText = Game.GetLanguageByKey("TrialUI00000006");
        }
        if (noText == null)
        {
            noText = Game.GetLanguageByKey("TrialUI00000007");
        }
        VIPProxy.mYesText = yesText;
        VIPProxy.mNoText = noText;
        updateItemCallback1 = yesClick;
        updateItemCallback2 = NoClick;
        Game.GetUIManager().OpenWnd(TipsConsumWnd.NAME, true, true, data, EUILayer.MaxLayer);
    }
    /// <summary>
    /// Single-button variant that stores only the yes callback; updateItemCallback2 keeps whatever
    /// an earlier call stored.
    /// </summary>
    public static void OpenOneConsumConfirmation(TipsConsumWnd.TipsConsumData data,
        ErrorCodeWnd.Callback yesClick, string yesText = null, string noText = null)
    {
        if (yesText == null)
        {
            yesText = Game.GetLanguageByKey("TrialUI00000006");
        }
        if (noText == null)
        {
            noText = Game.GetLanguageByKey("TrialUI00000007");
        }
        VIPProxy.mYesText = yesText;
        VIPProxy.mNoText = noText;
        updateItemCallback1 = yesClick;
        Game.GetUIManager().OpenWnd(TipsConsumWnd.NAME, true, true, data, EUILayer.MaxLayer);
    }

    //根据点击确认按钮后需要进行的操作
    public void WhenClickYes()
    {
        // The null check lets the window call this even when no callback was supplied.
        if (updateItemCallback1 != null)
        {
            updateItemCallback1();
        }
    }
    //根据点击取消按钮后需要进行的操作
    public void WhenClickNo()
    {
        if (updateItemCallback2 != null)
        {
            updateItemCallback2();
        }
    }
    //根据点击确认按钮后需要进行的操作
    public void WhenClickYes(bool bol)
    {
        // The bool is forwarded unchanged to the hook callback.
        if (updateItemCallbackhook1 != null)
        {
            updateItemCallbackhook1(bol);
        }
    }
    //根据点击取消按钮后需要进行的操作
    public void WhenClickNo(bool bol)
    {
        if (updateItemCallbackhook2 != null)
        {
            updateItemCallbackhook2(bol);
        }
    }

    #endregion
    /// <summary>
    /// 通知收到VIP领取消息
    /// </summary>
    /// <param name="data"></param>
    public void RetrunAckGetVipGift(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                // mSendGetVIPDatas is the level stored by the last SendGetVIPDatas or
                // SendShopingFrag call. The first list entry with that level moves from status 0
                // to 1; any other status becomes 2.
                for (int i = 0; i < mVIPDataList.Count; i++)
                {
                    if (mVIPDataList[i].level == mSendGetVIPDatas)
                    {
                        if (mVIPDataList[i].status == 0)
                        {
                            mVIPDataList[i].status = 1;

                        }
                        else
                        {
                            mVIPDataList[i].status = 2;

                        }
                        break;

                    }
                }
                // VipGiftHaveSign is rebuilt from scratch. It is true when any entry at or below
                // PlayerVIPWnd.mVIPType has status 0 or 3. Example: mVIPType 2 with entries level
                // 1 status 2 and level 2 status 0 gives true; a level-3 entry with status 0 would
                // not count.
                VipGiftHaveSign = false;
                for (int i = 0; i < mVIPDataList.Count; i++)
                {
                    if (PlayerVIPWnd.mVIPType >= mVIPDataList[i].level)
                    {
                        if (mVIPDataList[i].status == 3 || mVIPDataList[i].status == 0)
                        {
                            VipGiftHaveSign = true;
                        }
                    }
                }

                // The tip is the localized VipError10000001 text formatted with the claimed level.
                Facade.SendNotification(CALNEREN.NotifierID.SHOW_DISCONNECT_TIPS, string.Format(Game.GetLanguageByKey("VipError10000001"), mSendGetVIPDatas));
                this.SendNotification(NotifyDefine.GET_VIP_GIT);

            }
            else
            {
                Debug.LogWarning("失败：" + data.head.uMsgErrno);
            }
        }
    }
    /// <summary>
    /// 通知收到VIP 每日VIP礼包领取消息
    /// </summary>
    /// <param name="data"></param>
    public void RetrunAckGetVipDayGift(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                Facade.SendNotification(CALNEREN.NotifierID.SHOW_DISCONNECT_TIPS, string.Format(Game.GetLanguageByKey("VipError10000003"), PlayerVIPWnd.mVIPType));
                // Zeroing mDayGift marks the daily gift as taken until the next list ack reloads
                // it from daygift.
                mDayGift = 0;

                this.SendNotification(NotifyDefine.GET_VIP_DAYGIT);
            }
            else
            {
                Debug.LogWarning("失败：" + data.head.uMsgErrno);
            }
        }
    }
    /// <summary>
    /// Static so it can be read without the proxy; recomputed by both the gift claim ack and the
    /// gift list ack.
    /// </summary>
    public static bool VipGiftHaveSign = false; //领取vip礼包
    /// <summary>
    /// Level of the last shop purchase request, matched in RetrunAckVIPShopBuyGet.
    /// </summary>
    private int mSendGetVIPShopDatas;
    public byte mDayGift;
    /// <summary>
    /// Server gift entries, each with a level and a status; the whole list is replaced by every
    /// list ack.
    /// </summary>
    public List<NGTGift> mVIPDataList = new List<NGTGift>();
    public int mSendGetVIPDatas;
    public GameObject mSendGetVIPObj;
    /// <summary>
    /// 通知收到VIP 礼包列表消息
    /// </summary>
    /// <param name="data"></param>
    void RetrunAckVipGiftList(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                NGAckGetVitGiftListAck m_NGAckGetVitGiftListAck = new NGAckGetVitGiftListAck();
                CommonFunc.ReadMSGByStream<NGAckGetVitGiftListAck>(m_NGAckGetVitGiftListAck, data.buf);
                mVIPDataList.Clear();
                // From here the field refers to the ack's own len list.
                mVIPDataList = m_NGAckGetVitGiftListAck.len;
                mDayGift = m_NGAckGetVitGiftListAck.daygift;

                InitMsgData();

                // Same rule as in RetrunAckGetVipGift, applied once the new list is in place.
                VipGiftHaveSign = false;
                for (int i = 0; i < mVIPDataList.Count; i++)
                {
                    if (PlayerVIPWnd.mVIPType >= mVIPDataList[i].level)
                    {
                        if (mVIPDataList[i].status == 3 || mVIPDataList[i].status == 0)
                        {
                            VipGiftHaveSign = true;
                        }
                    }
                }
                this.SendNotification(NotifyDefine.GET_VIP_DATA_LIST);
            }
            else
            {
                Debug.LogWarning("失败：" + data.head.uMsgErrno);
            }
        }
    }
    /// <summary>
    /// 通知收到VIP 购买物品消息
    /// </summary>
    /// <param name="data"></param>
    public void RetrunAckVIPShopBuyGet(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                // Unlike the gift ack, every entry matching mSendGetVIPShopDatas is updated, not
                // just the first. Status 0 becomes 3 and any other status becomes 2. An error
                // reply is not logged.
                for (int i = 0; i < mVIPDataList.Count; i++)
                {
                    if (mVIPDataList[i].level == mSendGetVIPShopDatas)
                    {
                        if (mVIPDataList[i].status == 0)
                        {
                            mVIPDataList[i].status = 3;
                        }
                        else
                        {
                            mVIPDataList[i].status = 2;
                        }

                    }
                }

                this.SendNotification(NotifyDefine.VIP_SHOP_ITEM_BUY);
            }
        }
    }
    /// <summary>
    /// Buys the VIP gift for level lv through shop type 1. The level is stored both as the gift
    /// level and as the shop level, so either ack can find the entry.
    /// </summary>
    public void SendShopingFrag(int lv, GameObject obj)
    {
        mSendGetVIPDatas = lv;
        mSendGetVIPObj = obj;
        NGReqShoping m_NGReqShoping = new NGReqShoping();
        mSendGetVIPShopDatas = lv;
        m_NGReqShoping.nShopType = 1;

        Dictionary<int, DB.Shopitem> mShopitemDic = DB.DBStore.instance.ShopitemDic();
        List<DB.Shopitem> mshopitemList = new List<DB.Shopitem>();
        mshopitemList.Clear();

        List<DB.VipGift> mVipGift = new List<DB.VipGift>();
        // The VipGift rows are copied into a list so each shop item can be tested against all of
        // them.
        foreach (DB.VipGift ID1 in DB.DBStore.instance.VipGiftDic().Values)
        {
            mVipGift.Add(ID1);
        }
        foreach (DB.Shopitem ID1 in mShopitemDic.Values)
        {
            for (int i = 0; i < mVipGift.Count; i++)
            {
                // A shop item is kept only when its ShopID is 1 and some VipGift row's ShopID
                // equals the item's ID. The break stops the same item being added twice.
                if (ID1.ShopID == 1 && mVipGift[i].ShopID == ID1.ID)
                {

                    mshopitemList.Add(ID1);
                    break;
                }
            }
        }

        for (int j = 0; j < mshopitemList.Count; j++)
        {
            // The first kept item whose Limit[1] equals lv supplies the item id, with a count of
            // 1. If none matches, the request goes out with unItemID and nBuyCount at their
            // defaults.
            if (mshopitemList[j].Limit[1] == lv)
            {
                m_NGReqShoping.unItemID = (uint)mshopitemList[j].ShopItemID;
                m_NGReqShoping.nBuyCount = 1;
                break;
            }
        }
        MemoryStream msgStream = CommonFunc.GetMSGStream(m_NGReqShoping);
        Game.GetNetManager().SendProtocolToGS(msgStream, 48385, 4);
        msgStream = null;
        m_NGReqShoping = null;
    }

    private void InitMsgData()
    {
    }

    public void SetFlyGift(ErrorCodeWnd.ItemCoinCollect dat)
    {
        // Plays UI audio 700009, then broadcasts SET_FLY_GIFT with the animation data.
        Game.GetAudioManager().PlayUIAudio(700009, 0f);
        this.SendNotification(NotifyDefine.SET_FLY_GIFT, dat);
    }

    /// <summary>
    /// 领取VIP礼包 
    /// </summary>
    /// <param name="lv"></param>
    /// <param name="obj"></param>
    public void SendGetVIPDatas(int lv, GameObject obj)
    {
        // The stored lv is what RetrunAckGetVipGift uses to match the reply to a list entry.
        mSendGetVIPDatas = lv;
        mSendGetVIPObj = obj;
        NGReqGetVipGift m_NGReqGetVipGift = new NGReqGetVipGift { level = (uint)lv };
        MemoryStream msgStream = CommonFunc.GetMSGStream(m_NGReqGetVipGift);

        Game.GetNetManager().SendProtocolToGS(msgStream, 49665, 4);
        msgStream = null;
        m_NGReqGetVipGift = null;
    }
    /// <summary>
    /// 领取VIP每日VIP礼包 
    /// </summary>
    /// <param name="lv"></param>
    /// <param name="obj"></param>
    public void SendGetDayVIPDatas(int lv, GameObject obj)
    {
        mSendGetVIPDatas = lv;
        mSendGetVIPObj = obj;
        // Message 49667 carries an empty NGAckGetVipDayGiftAck body; lv and obj are only stored,
        // not sent.
        NGAckGetVipDayGiftAck m_NGAckGetVipDayGiftAck = new NGAckGetVipDayGiftAck();
        MemoryStream msgStream = CommonFunc.GetMSGStream(m_NGAckGetVipDayGiftAck);
        Game.GetNetManager().SendProtocolToGS(msgStream, 49667, 4);//每日VIP礼包领取
        msgStream = null;
        m_NGAckGetVipDayGiftAck = null;
    }
    /// <summary>
    /// 刷新玩家VIP礼包数据
    /// </summary>
    public void SendVIPDatas()
    {
        PlayerProxy mPlayerProxy = this.Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        PlayerBaseInfo mPlayer = mPlayerProxy.playerBaseInfo;
        // The VIP level is copied into PlayerVIPWnd.mVIPType before the list is requested, so the
        // list ack computes VipGiftHaveSign against the current level. Message 49669 has no body.
        PlayerVIPWnd.mVIPType = mPlayer.vipLevel;
        Game.GetNetManager().SendProtocolToGS(null, 49669, 4);//刷新玩家VIP礼包数据
    }

    #region SDK 支付充值
    /// <summary>
    /// 向服务器发送充值功能是否开启记录
    /// </summary>
    public static void SendReqPayOpen()
    {
        // Pending local orders are re-checked over HTTP before the pay-open query goes to the game
        // server; the two replies arrive independently.
        VerificationPayBill();
        Game.GetNetManager().SendProtocolToGS(null, 55376, 4);
    }

    /// <summary>
    /// 返回充值功能是否开启记录消息
    /// </summary>
    void RetrunAckPayOpen(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                NGAckPayOpen m_NGAckPayOpen = new NGAckPayOpen();
                CommonFunc.ReadMSGByStream<NGAckPayOpen>(m_NGAckPayOpen, data.buf);
                // Only status 1 turns payment on, and only cdkystatus 1 turns CDKey on; any other
                // value turns the flag off.
                if (m_NGAckPayOpen.status == 1)
                {
                    //记录充值是否开启
                    IsOpenPay = true;
                }
                else
                {
                    IsOpenPay = false;
                }
                if (m_NGAckPayOpen.cdkystatus == 1)
                {
                    //记录cdkey是否开启
                    IsOpenCDKey = true;
                }
                else
                {
                    IsOpenCDKey = false;
                }
                this.SendNotification(NotifyDefine.NG_ACK_PAY_OPEN);
            }
            else
            {
                Debug.LogWarning("失败：" + data.head.uMsgErrno);
            }
        }
    }
    public static bool IsOpenPay;  //充值是否开启
    public static bool IsOpenCDKey;  //cdkey是否开启
    /// <summary>
    /// 获取充值列表
    /// </summary>
    public void SendReqPayStatus()
    {
        Game.GetNetManager().SendProtocolToGS(null, 55378, 4);
    }
    /// <summary>
    /// 玩家充值信息
    /// </summary>
    void RetrunAckPayStatus(NetEventData data)
    {

        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                NGAckPayStatus m_NGAckPayStatus = new NGAckPayStatus();
                CommonFunc.ReadMSGByStream<NGAckPayStatus>(m_NGAckPayStatus, data.buf);
                // The dictionary is emptied and refilled keyed by tid. If two entries share a tid,
                // the later one wins.
                PayStatusDic.Clear();
                for (int i = 0; i < m_NGAckPayStatus.data.Count; i++)
                {

                    PayStatusDic[m_NGAckPayStatus.data[i].tid] = m_NGAckPayStatus.data[i];
                }
                this.SendNotification(NotifyDefine.NG_ACK_PAY_STATUS);
            }
            else
            {
                Debug.LogWarning("失败：" + data.head.uMsgErrno);
            }
        }
    }

    public Dictionary<uint, TChargeStatus> PayStatusDic = new Dictionary<uint, TChargeStatus>();    //玩家充值信息
    #endregion

    #region 预签
    /// <summary>
    /// 获取预签特权数量
    /// </summary>
    /// <returns></returns>
    public int mGetActPreSign()
    {
        // Reads the VipCount row for the player's level and returns the count of its privilege
        // with id 18. When the row lacks that privilege, it logs a warning and returns 0.
        PlayerProxy mPlayerProxy = this.Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        PlayerBaseInfo mPlayer = mPlayerProxy.playerBaseInfo;
        int vipLevel = mPlayer.vipLevel;
        List<DB.IDCount> mListIDcount = DB.DBStore.instance.VipCountDic()[vipLevel].Privilege;
        for (int i = 0; i < mListIDcount.Count; i++)
        {
            if (mListIDcount[i].id == 18)
            {
                return mListIDcount[i].count;
            }
        }
        Debug.LogWarning("配表异常！");
        return 0;
    }
    /// <summary>
    /// 向服务器发送预签记录
    /// </summary>
    public void SendReqActPreSign()
    {
        // The counter is raised when the request is sent. The ack handler changes nothing, so
        // mQian is reloaded only by a gift record ack of a kind other than 1.
        mQian++;
        Game.GetNetManager().SendProtocolToGS(null, 53767, 4);
    }
    /// <summary>
    /// 返回预签记录消息
    /// </summary> 
    void RetrunAckActPreSign(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
            }
        }
    }
    #endregion

    #region 等级礼包
    /// <summary>
    /// mIsFirst1, mIsFirst2 and mIsFirst3 hold the server status of the special level entries 1025,
    /// 1026 and 1028, with status 2 stored as -1.
    /// </summary>
    public int mIsFirst1 = 0;//0未领取 1 领取 2 为开启或没有
    public int mIsFirst2 = 0;//0未领取 1 领取 2 为开启或没有
    public int mIsFirst3 = 0;//0未领取 1 领取 2 为开启或没有
    /// <summary>
    /// Raw status of entry 1027; it is compared with a configured threshold to decide whether
    /// mIsFirst3 becomes claimable.
    /// </summary>
    public int mIsFirst3Data = 0;
    /// <summary>
    /// Returns mIsFirst1 unless it is -1, in which case it returns mIsFirst2. Example: mIsFirst1 -1
    /// and mIsFirst2 0 gives 0; mIsFirst1 1 gives 1 whatever mIsFirst2 is.
    /// </summary>
    public int mIsFirst
    {
        get
        {
            int giftState = mIsFirst1;
            if (mIsFirst1 == -1) giftState = mIsFirst2;
            return giftState;
        }
    }
    /// <summary>
    /// Both fields end up pointing at the same last record ack; mlevelgift and mlevelgift1 hold its
    /// lgrecord and lgrecord1 lists.
    /// </summary>
    public NGAckActLevelGiftRecord mNGAckActLevelGiftRecord = null;
    public NGAckActLevelGiftRecord mNGAckActLevelGiftRecord1 = null;
    /// <summary>
    /// 向服务器发送等级礼包记录
    /// </summary>
    public static void SendReqLevelGiftRecord(int type)
    {
        // The type is narrowed to a byte for the message.
        NGReqActLevelGiftRecord m_NGReqActLevelGiftRecord = new NGReqActLevelGiftRecord() { type = (byte)type };
        MemoryStream msgStream;
        msgStream = CommonFunc.GetMSGStream(m_NGReqActLevelGiftRecord);
        Game.GetNetManager().SendProtocolToGS(msgStream, 53769, 4);
        msgStream = null;
        m_NGReqActLevelGiftRecord = null;
    }

    /// <summary>
    /// 返回等级礼包记录消息
    /// </summary>
    void RetrunAckLevelGiftRecord(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                NGAckActLevelGiftRecord m_NGAckActGiftRecord = new NGAckActLevelGiftRecord();
                CommonFunc.ReadMSGByStream<NGAckActLevelGiftRecord>(m_NGAckActGiftRecord, data.buf);

                mNGAckActLevelGiftRecord = m_NGAckActGiftRecord;
                // mlevelgift is the ack's own list, so the removals below also change the stored
                // ack.
                mlevelgift = m_NGAckActGiftRecord.lgrecord;
                // Only mIsFirst1 is reset before the scan. mIsFirst2, mIsFirst3Data and mIsFirst3
                // keep their old values when their entry is absent.
                mIsFirst1 = 0;
                // Walking backwards lets entries be removed without skipping the next index.
                // Entries 1025, 1026 and 1027 are taken out, so only ordinary level gifts remain
                // in the list.
                for (int i = mlevelgift.Count - 1; i >= 0; i--)
                {
                    if (mlevelgift[i].level == 1025)
                    {
                        mIsFirst1 = (int)mlevelgift[i].status;
                        if (mIsFirst1 == 2)
                        {
                            mIsFirst1 = -1;
                        }
                        mlevelgift.Remove(mlevelgift[i]);
                    }
                    else if (mlevelgift[i].level == 1026)
                    {
                        mIsFirst2 = (int)mlevelgift[i].status;
                        if (mIsFirst2 == 2)
                        {
                            mIsFirst2 = -1;
                        }
                        mlevelgift.Remove(mlevelgift[i]);
                    }
                    else if (mlevelgift[i].level == 1027)
                    {
                        mIsFirst3Data = (int)mlevelgift[i].status;
                        mlevelgift.Remove(mlevelgift[i]);
                    }
                }
                // Entry 1028 is handled in a second pass because its state depends on
                // mIsFirst3Data. The first pass must have read that value from 1027 first,
                // wherever 1027 sits in the list.
                for (int i = mlevelgift.Count - 1; i >= 0; i--)
                {
                    if (mlevelgift[i].level == 1028)
                    {
                        // Status 2 becomes -1. Otherwise, when the 1027 value reaches the integer
                        // in RoleBase entry 234, the state is forced to 1. Example: threshold 5,
                        // 1027 status 6 and 1028 status 0 gives mIsFirst3 1.
                        mIsFirst3 = (int)mlevelgift[i].status;
                        if (mIsFirst3 == 2)
                        {
                            mIsFirst3 = -1;
                        }
                        else if (mIsFirst3Data >= int.Parse(DB.DBStore.instance.getRoleBase(234).Value))
                        {//可以领取
                            mIsFirst3 = 1;
                        }
                        mlevelgift.Remove(mlevelgift[i]);
                    }
                }
                mNGAckActLevelGiftRecord1 = m_NGAckActGiftRecord;
                mlevelgift1 = m_NGAckActGiftRecord.lgrecord1;
                // act2 and act3 are set when nowday is within the Value of ActivityBaseDic entries
                // 5 and 6 respectively; these lines only ever set them to true.
                if (m_NGAckActGiftRecord.nowday <= DB.DBStore.instance.ActivityBaseDic()[5].Value)
                {
                    act2 = true;

                }
                if (m_NGAckActGiftRecord.nowday <= DB.DBStore.instance.ActivityBaseDic()[6].Value)
                {
                    act3 = true;

                }
                SetActShow();
                // Two notifications go out: the specific ack id and the aggregate
                // LevelGiftRecordAll.
                this.SendNotification(NotifyDefine.NG_ACK_ACT_LevelGiftRecord);
                this.SendNotification(NotifyDefine.NG_ACK_ACT_LevelGiftRecordAll);

            }
            else
            {
                Debug.LogWarning("失败：" + data.head.uMsgErrno);
            }
        }
    }

    /// <summary>
    /// 领取等级礼包
    /// </summary>
    public void SendReqGetLevelGift(int type, int lv, ErrorCodeWnd.ItemCoinCollect itemCoinCollect1)
    {
        // Local records are changed before sending, and the ack handler does not re-read records,
        // so these changes stand until the next record ack.
        itemCoinCollect = itemCoinCollect1;
        NGReqActGetLevelGift m_NGReqActGetLevelGift = new NGReqActGetLevelGift { type = (ushort)type, Index = (ushort)lv };
        // Types 3 and 4 raise by one the status of every entry at level lv in mlevelgift or
        // mlevelgift1. Type 2 marks special entries as status 2 in the list, sets -1 in the field
        // for lv (1027 sets mIsFirst3), and broadcasts LevelGiftRecordAll at once. Other types
        // send without local changes.
        if (type == 3)
        {
            for (int i = 0; i < mlevelgift.Count; i++)
            {
                if (mlevelgift[i].level == lv)
                {
                    mlevelgift[i].status++;
                }
            }
        }
        else if (type == 4)
        {
            for (int i = 0; i < mlevelgift1.Count; i++)
            {
                if (mlevelgift1[i].level == lv)
                {
                    mlevelgift1[i].status++;
                }
            }
        }
        else if (type == 2)
        {

            for (int i = 0; i < mlevelgift.Count; i++)
            {
                if (mlevelgift[i].level == 1025)
                {
                    mlevelgift[i].status = 2;
                }
                if (mlevelgift[i].level == 1026)
                {
                    mlevelgift[i].status = 2;
                }
                if (mlevelgift[i].level == 1027)
                {
                    mlevelgift[i].status = 2;
                }
            }
            if (lv == 1025)
            {
                mIsFirst1 = -1;
            }
            else if (lv == 1026)
            {

                mIsFirst2 = -1;
            }
            else if (lv == 1027)
            {

                mIsFirst3 = -1;
            }
            Facade.SendNotification(NotifyDefine.NG_ACK_ACT_LevelGiftRecordAll);

        } 
        MemoryStream msgStream = CommonFunc.GetMSGStream(m_NGReqActGetLevelGift);
        Game.GetNetManager().SendProtocolToGS(msgStream, 53771, 4);
        msgStream = null;
        m_NGReqActGetLevelGift = null;
    }

    /// <summary>
    /// 返回领取等级礼包消息
    /// </summary>
    void RetrunAckGetLevelGift(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                // Same sequence as the sign-in ack; on failure only the errno is logged.
                this.SendNotification(NotifyDefine.NG_ACK_ACT_GET_LEVEL_GIF);
                //自动派发奖励
                RecyclingProxy mRecyclingProxy = Facade.RetrieveProxy(RecyclingProxy.NAME) as RecyclingProxy;
                if (mRecyclingProxy != null && itemCoinCollect != null)
                {
                    mRecyclingProxy.SetFlyGift(itemCoinCollect);
                }
            }
            else
            {
                Debug.LogWarning(data.head.uMsgErrno);
            }
        }
        else
        {
            Debug.LogWarning("Error");
        }
    }
    #endregion
    /// <summary>
    /// 记录
    /// </summary>
    public List<levelgift> mlevelgift = null;
    /// <summary>
    /// 记录1
    /// </summary>
    public List<levelgift> mlevelgift1 = null;
    #region 每日资金计划
    public bool isBuyFund = false;//是否购买基金 默认没有
    /// <summary>
    /// Orders fund rewards by ascending level.
    /// </summary>
    private int CompareList(STFundReward b, STFundReward a)
    {
        return b.level.CompareTo(a.level);
    }

    /// <summary>
    /// 获取基金信息
    /// </summary>
    public static void SendReqFundStatus()
    {

        Game.GetNetManager().SendProtocolToGS(null, 53781, 4);
    }
    /// <summary>
    /// 基金信息返回
    /// </summary>
    /// <param name="data"></param>
    void RetrunAckFundStatus(NetEventData data)
    {


        if (data != null)
        {

            if (data.head.uMsgErrno == 0)
            {
                NGAckFundStatus m_NGAckFundStatus = new NGAckFundStatus();
                CommonFunc.ReadMSGByStream<NGAckFundStatus>(m_NGAckFundStatus, data.buf);
                // isBuyFund is true only for status 1.
                if (m_NGAckFundStatus.status == 1)
                {
                    isBuyFund = true;
                }
                else
                {
                    isBuyFund = false;
                }
                mListFundStatus = m_NGAckFundStatus.rewards;
                // act4 is true while any reward has status 0 or 1; it is false for an empty list.
                act4 = false;
                for (int i = 0; i < m_NGAckFundStatus.rewards.Count; i++)
                {
                    if (m_NGAckFundStatus.rewards[i].status == 0 || m_NGAckFundStatus.rewards[i].status == 1)
                    {
                        act4 = true;
                    }
                }
                // The sort runs after act4 is computed, and order does not affect that flag.
                mListFundStatus.Sort(CompareList);
                SetActShow();
                this.SendNotification(NotifyDefine.NG_ACK_ACT_FUND_STATUS);

            }
            else
            {
                Debug.LogWarning("失败：" + data.head.uMsgErrno);
            }
        }
    }

    /// <summary>
    /// 购买基金
    /// </summary>
    public static void SendReqBuyFund()
    {
        Game.GetNetManager().SendProtocolToGS(null, 53783, 4);
    }
    /// <summary>
    /// 购买基金返回
    /// </summary>
    /// <param name="data"></param>
    void RetrunAckBuyFund(NetEventData data)
    {

        if (data != null)
        {

            if (data.head.uMsgErrno == 0)
            {
                // Success re-requests fund status, so isBuyFund and the reward list come from the
                // server, and it shows the localized Code1000004 tip. A failure reply does
                // nothing.
                SendReqFundStatus();//请求成功后调取信息
                Facade.SendNotification(CALNEREN.NotifierID.SHOW_DISCONNECT_TIPS, Game.GetLanguageByKey("Code1000004"));
            }
        }
    }

    /// <summary>
    /// 领取基金奖励
    /// </summary>
    public void SendReqFundReward(int level, ErrorCodeWnd.ItemCoinCollect itemCoinCollect1)
    {
        itemCoinCollect = itemCoinCollect1;
        NGReqGetFundReward m_NGReqGetFundReward = new NGReqGetFundReward { level = (byte)level };
        MemoryStream msgStream = CommonFunc.GetMSGStream(m_NGReqGetFundReward);
        // The reply handler refreshes fund status and then plays the animation stored here.
        Game.GetNetManager().SendProtocolToGS(msgStream, 53785, 4);
        msgStream = null;
        m_NGReqGetFundReward = null;
    }
    /// <summary>
    /// 领取基金奖励返回
    /// </summary>
    /// <param name="data"></param>
    void RetrunAckFundReward(NetEventData data)
    {

        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {

                SendReqFundStatus();//请求成功后调取信息
                //自动派发奖励
                RecyclingProxy mRecyclingProxy = Facade.RetrieveProxy(RecyclingProxy.NAME) as RecyclingProxy;
                if (mRecyclingProxy != null && itemCoinCollect != null)
                {
                    mRecyclingProxy.SetFlyGift(itemCoinCollect);
                }

            }
        }
    }
    //每日资金计划
    public List<STFundReward> mListFundStatus = null;
    #endregion

    #region 在线奖励
    public int nowOnlineRewardD;
    /// <summary>
    /// Orders online reward records by ascending unTimeSecondsGear.
    /// </summary>
    private int CompareList(TOnlineRewardRecord b, TOnlineRewardRecord a)
    {
        return b.unTimeSecondsGear.CompareTo(a.unTimeSecondsGear);
    }
    /// <summary>
    /// 领取在线奖励基础信息 
    /// </summary>
    public static void SendReqOnlineRewardBaseInfo()
    {

        Game.GetNetManager().SendProtocolToGS(null, 62209, 4);
    }
    /// <summary>
    /// 在线奖励基础信息返回
    /// </summary>
    /// <param name="data"></param>
    void RetrunAckOnlineRewardBaseInfo(NetEventData data)
    {

        if (data != null)
        {

            if (data.head.uMsgErrno == 0)
            {
                NGAckOnlineRewardBaseInfo m_NGAckOnlineRewardBaseInfo = new NGAckOnlineRewardBaseInfo();
                CommonFunc.ReadMSGByStream<NGAckOnlineRewardBaseInfo>(m_NGAckOnlineRewardBaseInfo, data.buf);
                // Stored before isOverActGift runs below, because that method reads this field.
                mNGAckOnlineRewardBaseInfo = m_NGAckOnlineRewardBaseInfo;
                // The list is rebuilt from the ActiveReward table with status 0 for each Time.
                // Each server record then overwrites the status of entries with the same gear
                // time. Server records with no matching row are dropped.
                mListOnlineRewardBaseInfo.Clear();
                foreach (DB.ActiveReward ID1 in DB.DBStore.instance.ActiveRewardDic().Values)
                {
                    TOnlineRewardRecord mtor = new TOnlineRewardRecord();
                    mtor.unTimeSecondsGear = (uint)ID1.Time;
                    mtor.unStatus = 0;
                    mListOnlineRewardBaseInfo.Add(mtor);
                }
                m_NGAckOnlineRewardBaseInfo.RecordList.ForEach(x => {
                    mListOnlineRewardBaseInfo.ForEach(y => {
                        if (y.unTimeSecondsGear == x.unTimeSecondsGear) { y.unStatus = x.unStatus; } });
                });
                nowOnlineRewardD = 0;




                mListOnlineRewardBaseInfo.Sort(CompareList);
                // nowOnlineRewardD is the 1-based position, in ascending gear order, of the first
                // entry whose status is not 2, or 0 when every entry is 2. Example: statuses 2, 2,
                // 1, 0 give 3.
                for (int i = 0; i < mListOnlineRewardBaseInfo.Count; i++)
                {
                    if (mListOnlineRewardBaseInfo[i].unStatus != 2)
                    {
                        nowOnlineRewardD = i + 1;
                        break;
                    }
                }
                // Outside the claim window the position is forced to 0.
                if (isOverActGift())//在线领取礼包 时间是否到达 = 0 没到时间，!=0 判断是否过时
                {
                    nowOnlineRewardD = 0;
                }
                this.SendNotification(NotifyDefine.NG_ACK_ACT_ONLINE_REWARD_BASE_INFO);
            }
            else
            {
                Debug.LogWarning("失败：" + data.head.uMsgErrno);
            }
        }
    }
    /// <summary>
    /// 请求是否过时
    /// </summary>
    /// <returns></returns>
    public bool isOverActGift()
    {
        // Server time formatted as yyyyMMdd and read as an integer is compared with
        // unRemianTimeOutSec as the last open day. A zero value means the window is over. A day
        // number at or below the limit means it is still open, and a later day means it is over.
        System.DateTime mTimeDown = CommonDefine.SeverTimeCDate((long)Game.GetTimeManager().serverTime);
        if (mNGAckOnlineRewardBaseInfo.unRemianTimeOutSec == 0)
        {
            return true; //没领取时间以外
        }   //年月日时分  //都是今日           //结算时间
        else if (int.Parse(mTimeDown.ToString("yyyyMMdd")) <= mNGAckOnlineRewardBaseInfo.unRemianTimeOutSec)
        {
            return false; //还在领取时间以内
        }
        return true;//没领取时间以外
    }
    /// <summary>
    /// 领取在線奖励
    /// </summary>
    public void SendReqGetOnlineReward(uint unGearID, ErrorCodeWnd.ItemCoinCollect itemCoinCollect1)
    {
        itemCoinCollect = itemCoinCollect1;
        NGReqGetOnlineReward m_NGReqGetOnlineReward = new NGReqGetOnlineReward { unGearID = unGearID };
        MemoryStream msgStream = CommonFunc.GetMSGStream(m_NGReqGetOnlineReward);
        Game.GetNetManager().SendProtocolToGS(msgStream, 62211, 4);
        msgStream = null;
        m_NGReqGetOnlineReward = null;
    }
    /// <summary>
    /// 领取在線奖励返回
    /// </summary>
    /// <param name="data"></param>
    void RetrunAckGetOnlineReward(NetEventData data)
    {

        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {

                // Success refreshes the base info, plays the stored animation and closes
                // PlayerActiveGiftWnd. A failure reply does nothing.
                SendReqOnlineRewardBaseInfo();//请求成功后调取信息
                //自动派发奖励
                RecyclingProxy mRecyclingProxy = Facade.RetrieveProxy(RecyclingProxy.NAME) as RecyclingProxy;
                if (mRecyclingProxy != null && itemCoinCollect != null)
                {
                    mRecyclingProxy.SetFlyGift(itemCoinCollect);
                }
                Game.GetUIManager().CloseWnd(PlayerActiveGiftWnd.NAME, false);
            }
        }
    }
    //在线奖励基础信息
    public NGAckOnlineRewardBaseInfo mNGAckOnlineRewardBaseInfo = null;
    //在线奖励基础信息
    public List<TOnlineRewardRecord> mListOnlineRewardBaseInfo = new List<TOnlineRewardRecord>();
    #endregion
    #region 新增每日首冲
    public NGAckLoginPaySum mListTPPaySum = null;
    /// <summary>
    /// Orders first-charge entries by ascending id.
    /// </summary>
    private int CompareList(TPPaySum a, TPPaySum b)
    {
        return a.id.CompareTo(b.id);
    }
    /// <summary>
    /// 获取每日首冲
    /// </summary>
    public void SendReqLoginPaySum()
    {
        Game.GetNetManager().SendProtocolToGS(null, 53270, 4);
    }



    /// <summary>
    /// 返回每日首冲
    /// </summary>
    /// <param name="data"></param>
    void RetrunAckLoginPaySum(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                NGAckLoginPaySum m_NGAckLoginPaySum = new NGAckLoginPaySum();
                CommonFunc.ReadMSGByStream<NGAckLoginPaySum>(m_NGAckLoginPaySum, data.buf);

                mListTPPaySum = m_NGAckLoginPaySum;
                mListTPPaySum.listpaysumstate.Sort(CompareList);
                // The list is sorted first, then the stored value is dropped when the game's
                // OpenDayCharge switch is off, so listeners see null. The notification is sent in
                // both cases.
                if (!Game.Instance().OpenDayCharge)
                {
                    mListTPPaySum = null;
                }
                this.SendNotification(NotifyDefine.NG_ACK_ACT_LOGIN_PAY_SUM);
            }
        }
    }

    /// <summary>
    /// 请求领取每日首冲
    /// </summary>
    public void SendReqGetLoginPaySumReward(uint unGearID, ErrorCodeWnd.ItemCoinCollect itemCoinCollect1)
    {
        itemCoinCollect = itemCoinCollect1;
        NGReqGetLoginPaySumReward m_NGReqGetLoginPaySumReward = new NGReqGetLoginPaySumReward { id = unGearID };
        MemoryStream msgStream = CommonFunc.GetMSGStream(m_NGReqGetLoginPaySumReward);
        Game.GetNetManager().SendProtocolToGS(msgStream, 53272, 4);
        msgStream = null;
        m_NGReqGetLoginPaySumReward = null;
    }
    /// <summary>
    /// 领取每日首冲返回
    /// </summary>
    /// <param name="data"></param>
    void RetrunAckGetLoginPaySumReward(NetEventData data)
    {

        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                NGAckGetLoginPaySumReward m_NGAckGetLoginPaySumReward = new NGAckGetLoginPaySumReward();
                CommonFunc.ReadMSGByStream<NGAckGetLoginPaySumReward>(m_NGAckGetLoginPaySumReward, data.buf);

                //自动派发奖励
                RecyclingProxy mRecyclingProxy = Facade.RetrieveProxy(RecyclingProxy.NAME) as RecyclingProxy;
                if (mRecyclingProxy != null && itemCoinCollect != null)
                {
                    mRecyclingProxy.SetFlyGift(itemCoinCollect);
                }
                // Marks each entry whose id equals the ack's id as status 2. It reads
                // mListTPPaySum as stored by the last RetrunAckLoginPaySum.
                for (int i = 0; i < mListTPPaySum.listpaysumstate.Count; i++)
                {
                    if (mListTPPaySum.listpaysumstate[i].id == m_NGAckGetLoginPaySumReward.id)
                    {
                        mListTPPaySum.listpaysumstate[i].status = 2;
                    }
                }
                this.SendNotification(NotifyDefine.NG_ACK_GET_LOGIN_PAY_SUM_REWARD);
            }
        }
    }
    #endregion

    #region 充值：后台验证
    private void RetrunPayBillIdSuccess(string str)
    {
        // The body is decoded as a JSON object. ret defaults to 0 when absent, so only a present
        // non-zero ret stops the payment.
        Hashtable ht = (Hashtable)MiniJSON.jsonDecode(str);
        int ret = 0;
        string orderid = null;
        string amount = null;
        if (ht == null)
        {
            return;
        }
        if (ht.ContainsKey("ret"))
        {
            ret = int.Parse(ht["ret"].ToString());
        }
        if (ht.ContainsKey("orderid"))
        {
            orderid = (string)ht["orderid"];
        }
        if (ht.ContainsKey("amount"))
        {
            amount = (string)ht["amount"];
        }
        // Both orderid and amount must be present and non-empty; otherwise the localized
        // TelmeLio1015034 tip shows and nothing is paid.
        if (string.IsNullOrEmpty(orderid) || string.IsNullOrEmpty(amount))
        {
            Facade.SendNotification(CALNEREN.NotifierID.SHOW_DISCONNECT_TIPS, Game.GetLanguageByKey("TelmeLio1015034"));
            return;
        }
        PlayerProxy mPlayerProxy = this.Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        PlayerBaseInfo mPlayer = mPlayerProxy.playerBaseInfo;
        // On ret 0 the SDK payment starts with the amount, the order id, PayBillIdSuccessName and
        // PayBillIdSuccessId, the player's user id, the selected server and the raw reply text.
        if (ret == 0)
        {
            //进行SDK 充值
            Game.GetSDKProxy().PayWithAmount(amount, orderid, PayBillIdSuccessName, mPlayer.userID.ToString(), LoginWnd.selectedServer.ToString(), PayBillIdSuccessId, str);
        }
        else
        {
            Facade.SendNotification(CALNEREN.NotifierID.SHOW_DISCONNECT_TIPS, Game.GetLanguageByKey("TelmeLio1015034"));
        }
    }

    private void RetrunPayBillIdFail(string str)
    {
        if (PublicFunction.ShowLogSign)
        {
            Debug.Log("LKTest Fail = " + str);
        }


        // A failed order request always shows the same tip as a rejected one; the raw reply is
        // logged only when ShowLogSign is set.
        Facade.SendNotification(CALNEREN.NotifierID.SHOW_DISCONNECT_TIPS, Game.GetLanguageByKey("TelmeLio1015034"));
    }

    /// <summary>
    /// Name and id passed to PayWithAmount; this proxy only reads them, so they must be set before
    /// the order reply arrives.
    /// </summary>
    public string PayBillIdSuccessName = null;
    public string PayBillIdSuccessId = null;//鉴定

    #endregion

    #region 充值：主动向服务器查询订单
    /// <summary>
    /// 验证订单号
    /// </summary>
    public static void VerificationPayBill()
    {
        // GetLocalPayBill returns null when the file does not exist, and a null or empty table
        // skips the request. Otherwise the whole table is sent as JSON in the orderid field
        // together with the SDK channel, and the reply comes back as one of the two STD_ACTION_ID
        // notifications.
        Hashtable input = GetLocalPayBill();
        if (input != null && input.Count > 0)
        {
            if (PublicFunction.ShowLogSign)
            {
                Debug.Log("发现未完成订单 开始验证 ");
            }
            WWWForm form = new WWWForm();
            form.AddField("channel", SDKProxy.GetSDKChannel());
            form.AddField("orderid", MiniJSON.jsonEncode(input));
            Game.GetNetManager().ReqPostHttpURL(ClientConfig.instance.checkNoIDAddress, form.data, (int)ENUM_STD_ACTION_ID.STD_ACTION_ID_QUERY_ORDER_SUCCESS, (int)ENUM_STD_ACTION_ID.STD_ACTION_ID_QUERY_ORDER_FAIL);
        }
        else
        {
            if (PublicFunction.ShowLogSign)
            {
                Debug.Log("验证完成，无订单");
            }
        }
    }

    private void RetrunVerificationBillIdSuccess(string str)
    {
        Hashtable ht = (Hashtable)MiniJSON.jsonDecode(str);
        if (PublicFunction.ShowLogSign)
        {
            Debug.Log("LKTest Success = " + str);
        }
        int ret = 0;


        if (ht == null)
        {
            return;
        }
        if (ht.ContainsKey("ret"))
        {
            ret = int.Parse(ht["ret"].ToString());
        }

        // Each order in the reply maps to a state. State 0 removes the order from the local file;
        // any other state keeps the key but blanks its stored data. Example: orders A at 0 and B
        // at -1 leave only B in the file, with an empty value.
        if (ret == 0)
        {
            if (ht.ContainsKey("orders"))
            {
                Hashtable itemlist = (Hashtable)ht["orders"];
                foreach (string key in itemlist.Keys)
                {
                    int state = int.Parse(itemlist[key].ToString());//0订单有效，-1订单无效
                    if (state == 0)
                    {
                        DeleteLocalPayBillKey(key);//删除本地验证消耗
                    }
                    else
                    {
                        DeleteLocalPayBillKeyData(key);
                    }
                }
            }
            // After a successful check, the type 2 level gift record is requested again.
            SendReqLevelGiftRecord(2);
            if (PublicFunction.ShowLogSign)
            {
                Debug.Log("充值成功");
            }
        }
        else
        {
            if (PublicFunction.ShowLogSign)
            {
                Debug.Log("正在验证订单");
            }
        }
    }

    private void RetrunVerificationBillIdFail(string str)
    {
        Hashtable ht = (Hashtable)MiniJSON.jsonDecode(str);
        if (PublicFunction.ShowLogSign)
        {
            Debug.Log("LKTest Fail = " + str);
        }
        int ret = 0;
        if (ht == null)
        {
            return;
        }
        if (ht.ContainsKey("ret"))
        {
            ret = int.Parse(ht["ret"].ToString());
        }
    }
    #endregion

    #region 充值：本地订单管理
    //保存订单号和订单详情
    public static void SavePayBillToLocal(string orderID, string orderData)
    {
        // The order file is one JSON object mapping order id to detail text. Saving reads the
        // existing file, sets or overwrites the key and writes the whole object back.
        string path = Application.persistentDataPath + "/PayListData";
        Hashtable items = new Hashtable();
        if (File.Exists(path))
        {
            items = MiniJsonExtensions.hashtableFromJson(File.ReadAllText(path));
        }
        items[orderID] = orderData;
        string itemTable = MiniJsonExtensions.toJson(items);
        File.WriteAllText(path, itemTable);
    }
    //获取所有的订单
    public static Hashtable GetLocalPayBill()
    {
        // Returns null when no file exists yet, which VerificationPayBill treats as no pending
        // orders.
        string path = Application.persistentDataPath + "/PayListData";
        Hashtable items = null;
        if (File.Exists(path))
        {
            string data = File.ReadAllText(path);
            items = MiniJsonExtensions.hashtableFromJson(data);
        }
        return items;
    }
    public static void ClearLocalPayBill() //清空Hashtable中的 key-value
    {
        string path = Application.persistentDataPath + "/PayListData";
        // Writes an empty JSON object instead of deleting the file, so GetLocalPayBill afterwards
        // returns an empty table rather than null.
        Hashtable items = new Hashtable();
        string itemTable = MiniJsonExtensions.toJson(items);
        File.WriteAllText(path, itemTable);
        Debug.LogWarning("订单清空");
    }

    //删除订单 比如在一些合适的时候验证订单之后确实了订单完成 可以删除这笔订单
    public static void DeleteLocalPayBillKey()
    {
    }
    /// <summary>
    /// Removes the key and rewrites the file only when the id is present; a missing id leaves the
    /// file unchanged.
    /// </summary>
    public static void DeleteLocalPayBillKey(string id)
    {
        string path = Application.persistentDataPath + "/PayListData";
        Hashtable items = MiniJsonExtensions.hashtableFromJson(File.ReadAllText(path));
        if (items != null)
        {
            if (items.ContainsKey(id))
            {
                items.Remove(id);
                string itemTable = MiniJsonExtensions.toJson(items);
                File.WriteAllText(path, itemTable);
                Debug.Log("订单 " + id + "Path" + path + " 验证完成");
            }
        }
    }
    /// <summary>
    /// Keeps the key but stores an empty string as its data, so VerificationPayBill still counts
    /// the order and sends it again on the next check.
    /// </summary>
    public static void DeleteLocalPayBillKeyData(string id)
    {
        string path = Application.persistentDataPath + "/PayListData";
        Hashtable items = MiniJsonExtensions.hashtableFromJson(File.ReadAllText(path));
        if (items != null)
        {
            if (items.ContainsKey(id))
            {
                items[id] = string.Empty;
                string itemTable = MiniJsonExtensions.toJson(items);
                File.WriteAllText(path, itemTable);
                Debug.Log("订单 " + id + "Path" + path + " 验证完成");
            }
        }
    }
    #endregion

    #region VIP特权开启代码
    /// <summary>
    /// Reads the player's current VIP level and forwards it to the overload below.
    /// </summary>
    public int GetFunctionNumByVIPLv(DB.VipBase.EnumKeys id)
    {
        PlayerProxy mPlayerProxy = this.Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        PlayerBaseInfo mPlayer = mPlayerProxy.playerBaseInfo;
        return GetFunctionNumByVIPLv(mPlayer.vipLevel, id);
    }
    /// <summary>
    /// Finds the privilege whose id equals the enum's integer value in the VipCount row for vip and
    /// returns its count. When the privilege is missing, a warning is logged and 0 returned.
    /// Example: a key of value 18 at a level whose privileges include id 18 with count 3 returns 3.
    /// </summary>
    public int GetFunctionNumByVIPLv(int vip, DB.VipBase.EnumKeys privilegeKey)
    {
        int id = (int)privilegeKey;
        DB.VipCount vipCount = DB.DBStore.instance.VipCountDic()[vip];
        if (vipCount.Privilege.Find(x => x.id == id) == null)
        {
            Debug.LogWarning(string.Format("未找到该特权,id = {0}", id));
            return 0;
        }
        return vipCount.Privilege.Find(x => x.id == id).count;
    }
    #endregion
}
