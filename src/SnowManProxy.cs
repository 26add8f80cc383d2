/*
 * Drives the client side of a timed quiz event by handling server replies and sending its
 * requests. HandleMSG routes each reply by message id. A base-info reply derives the player's
 * status from where the current question sits in the sorted list. If the server holds no questions
 * yet, the client instead draws a fresh set and reports it. Question and answer replies are
 * accepted only for the id in curAnsQuesID. A rank reply fills a uid-keyed dictionary and triggers
 * a line-up request, and that reply completes each entry before the views are told. Results are
 * stored in fields and announced by sending the same message id as a notification.
 */
using System.Collections.Generic;
using System.IO;
using CALNEREN.Interfaces;
using ProtoBuf;
using SanGuo.DB;
using SanGuo.Protocol;
using UnityEngine;

/// <summary>
/// 雪人活动
/// </summary>
public class SnowManProxy : NetProxy
{
    public static string NAME = "SnowManProxy";

    /// <summary>
    /// 活动状态: not joined, joined but not started, answering, all answered
    /// </summary>
    public enum snowStatus : uint
    {
        UNJOINED = 0,
        NOTSTART = 1,
        ONGOING = 2,
        FINISH = 3,
    }

    /// <summary>
    /// Last decoded base info. HandleMSG overwrites its status after deriving it, and the start
    /// reply replaces its question list, so a base-info reply must have set it before a start reply
    /// arrives.
    /// </summary>
    private NGAckSnowBaseInfo m_snowBaseInfo;

    public NGAckSnowBaseInfo SnowBaseInfo
    {
        get { return m_snowBaseInfo; }
    }

    //要回答的题目
    List<uint> msnowQuesList = new List<uint>();
    //是否开启
    public bool IsOpen()
    {
        // Row 1 of the snowman table holds the minimum player level as text; e.g. a value of "30"
        // opens the event at level 30 and above, and level 29 gets false.
        SnowmanBase snowman = DBStore.instance.getSnowmanBase(1);
        PlayerProxy player = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        if (snowman != null && player != null)
        {
            return player.level >= int.Parse(snowman.Value);
        }
        // A missing table row or a missing player proxy both count as closed.
        return false;
    }

    /// <summary>
    /// Result of the latest answer reply whose question id matched curAnsQuesID; replies for other
    /// ids leave it unchanged.
    /// </summary>
    private NGAckSnowAwsQuestion m_curAnsResult;

    public NGAckSnowAwsQuestion CurAnsResult
    {
        get { return m_curAnsResult; }
    }

    //当前的答题ID
    public uint curAnsQuesID = 0;

    //排名
    public NGAckGetStarRank m_SnowRank;//雪人排名
    /// <summary>
    /// Pairs one rank entry with the line-up reply for the same player; both fields start as empty
    /// objects, so a player whose line-up never arrives still has a roleform to read.
    /// </summary>
    public class GetStarRankInfo
    {
        public TGetStarRank roleRank = new TGetStarRank();

        public ShowInfoWithFormsList roleform = new ShowInfoWithFormsList();
    }
    /// <summary>
    /// Rebuilt from the dictionary only when the line-up reply arrives, so it lags behind
    /// m_SnowRank until then.
    /// </summary>
    public List<GetStarRankInfo> m_SnowRankinfoList = new List<GetStarRankInfo>();//雪人排名
    /// <summary>
    /// Holds one entry per uid from the latest rank page; a repeated uid keeps the last entry.
    /// </summary>
    private Dictionary<uint, GetStarRankInfo> mSnowRankinfoDic = new Dictionary<uint, GetStarRankInfo>();//雪人排名的信息 key为uid
    private NGAckExpShopInfo m_expShopInfo;//雪人兑换商店

    public NGAckGetStarRank SnowRank
    {
        get { return m_SnowRank; }
    }

    public List<GetStarRankInfo> SnowRankinfoList
    {
        get { return m_SnowRankinfoList; }
    }

    public NGAckExpShopInfo ExpShopInfo
    {
        get { return m_expShopInfo; }
    }

    /// <summary>
    /// Per-row copies of the exchange table, with Count reduced by what the server says has been
    /// bought.
    /// </summary>
    public List<Exchange> m_expShopList = new List<Exchange>();//兑换商店显示

    #region 网络事件

    /// <summary>
    /// 消息监听
    /// </summary>
    private List<int> mListMSGInterests = new List<int>()
    {
        (ushort)GMsgID.NG_ACK_SNOW_BASE_INFO, (ushort)GMsgID.NG_ACK_SNOW_START, (ushort)GMsgID.NG_ACK_SNOW_START_QUESTION,
        (ushort)GMsgID.NG_ACK_SNOW_ANW_QUESTION, (ushort)GMsgID.NG_ACK_SNOW_GET_RANK, (ushort)GMsgID.NG_ACK_REQ_FORMS_INFO,
        (ushort)GMsgID.NG_ACK_SNOW_EXPSHOP_INFO, (ushort)GMsgID.NG_ACK_EXPSHOPING
    };

    /// <summary>
    /// 消息监听列表
    /// </summary>
    public override IList<int> ListMSGInterests()
    {
        return mListMSGInterests;
    }

    //是否有题没答
    public static bool haveAnsMainScene = true;

    /// <summary>
    /// True once the derived status is ongoing or finished, or after any successful answer; it is
    /// compared with haveAnsMainScene to decide whether the main scene must refresh.
    /// </summary>
    public static bool haveAns = true;

    /// <summary>
    /// The body is cast once, and every branch checks it for null before use. Replies with a
    /// nonzero error number are dropped, except for answers.
    /// </summary>
    public override void HandleMSG(INotification notification)
    {
        NetEventData data = new NetEventData();
        data = notification.Body as NetEventData;
        //查询活动信息
        if (notification.ID == (ushort)GMsgID.NG_ACK_SNOW_BASE_INFO)
        {
            if (data != null && data.head.uMsgErrno == 0)
            {
                NGAckSnowBaseInfo ackInfo = new NGAckSnowBaseInfo();
                CommonFunc.ReadMSGByStream(ackInfo, data.buf);
                m_snowBaseInfo = ackInfo;
                int sendNum = 10;
                // No questions on the server means this player hasn't joined yet. The client picks
                // the set itself and reports it, and the views are not notified here.
                if (ackInfo.ques == null || ackInfo.ques.Count == 0)
                {
                    m_snowBaseInfo.status = (uint)snowStatus.UNJOINED;
                    haveAns = false;
                    msnowQuesList.Clear();
                    // Row 5 of the snowman table gives how many questions to draw. If its value
                    // doesn't parse, TryParse writes 0 over the default 10, so nothing is drawn.
                    SnowmanBase snowman = DBStore.instance.getSnowmanBase(5);
                    int.TryParse(snowman.Value, out sendNum);

                    for (int i = 0; i < sendNum && i < DBStore.instance.SnowmanQuestionDic().Count; i++)
                    {
                        // Unity's integer Random.Range excludes its upper bound, so with 40
                        // entries in the question table an upper bound of Count + 1 gives an
                        // offset from 1 to 40 and an id from 11000001 to 11000040.
                        uint ques = (uint) (Random.Range(1, DBStore.instance.SnowmanQuestionDic().Count + 1) + 11000000);

                        // An id already drawn is drawn again until it is new, so the list never
                        // holds duplicates and ends up with sendNum entries, or with every question
                        // when the table holds fewer.
                        while (msnowQuesList.Contains(ques))
                        {
                            ques = (uint) (Random.Range(1, DBStore.instance.SnowmanQuestionDic().Count + 1) + 11000000);
                        }
                        msnowQuesList.Add(ques);
                    }
                    // The start reply later copies this same list into the base info, so the list
                    // must stay unchanged until then.
                    SendReqSnowReportQues((ushort) sendNum, msnowQuesList);
                }
                else
                {
                    // Sorting puts the questions in answer order, so the 1-based position of
                    // curquestid shows how far the player has come.
                    m_snowBaseInfo.ques.Sort();

                    // Stays 0 when curquestid is not in the list.
                    int index = 0;
                    for (int i = 0; i < m_snowBaseInfo.ques.Count; i++)
                    {
                        if (m_snowBaseInfo.ques[i] == m_snowBaseInfo.curquestid)
                        {
                            index = i + 1;
                            break;
                        }
                    }
                    // Example: with ten sorted ids and curquestid equal to the fourth, index is 4
                    // and the status becomes ONGOING. Index 1 counts as started only if the server
                    // already said ONGOING. Index 10 with ONGOING becomes FINISH. An id that is
                    // not found means NOTSTART.
                    if (index == 0)
                    {
                        m_snowBaseInfo.status = (uint)snowStatus.NOTSTART;
                    }
                    else if (index == 1 && m_snowBaseInfo.status != (uint)snowStatus.ONGOING)
                    {
                        m_snowBaseInfo.status = (uint)snowStatus.NOTSTART;
                    }
                    else if (index == 10 && m_snowBaseInfo.status == (uint)snowStatus.ONGOING)
                    {
                        m_snowBaseInfo.status = (uint) snowStatus.FINISH;
                    }
                    else
                    {
                        m_snowBaseInfo.status = (uint)snowStatus.ONGOING;
                    }
                    if (m_snowBaseInfo.status == (uint)snowStatus.ONGOING || m_snowBaseInfo.status == (uint)snowStatus.FINISH)
                    {
                        haveAns = true;
                    }
                    else
                    {
                        haveAns = false;
                    }
                    // The main scene is refreshed only when its flag differs from the newly
                    // derived one.
                    if (haveAnsMainScene != haveAns)
                    {

                        SendNotification(GMsgID.REFRESH_MAINSCENE_ACTIVE_IMFORMATION);
                    }

                    // The views are told only after the status and the flags are final.
                    SendNotification(GMsgID.NG_ACK_SNOW_BASE_INFO);
                }


            }
        }//开始活动
        else if (notification.ID == (ushort)GMsgID.NG_ACK_SNOW_START)
        {
            if (data != null && data.head.uMsgErrno == 0)
            {
                // The reported question list becomes the base info's list, sorted as in a
                // base-info reply, and the status is reset to not started.
                m_snowBaseInfo.status = (uint) snowStatus.NOTSTART;
                m_snowBaseInfo.ques.Clear();
                m_snowBaseInfo.ques.AddRange(msnowQuesList);
                m_snowBaseInfo.ques.Sort();
                SendNotification(GMsgID.NG_ACK_SNOW_BASE_INFO);
            }

        }
        //开始答题
        else if (notification.ID == (ushort)GMsgID.NG_ACK_SNOW_START_QUESTION)
        {
            if (data != null && data.head.uMsgErrno == 0)
            {
                NGTAckSnowStartQuestion ackInfo = new NGTAckSnowStartQuestion();
                CommonFunc.ReadMSGByStream(ackInfo, data.buf);
                // curAnsQuesID must be set before the request is sent; a reply for any other id is
                // only logged.
                if (ackInfo.questionid == curAnsQuesID)
                {
                    SendNotification(GMsgID.NG_ACK_SNOW_START_QUESTION);
                }
                else
                {
                    Debug.Log("-----题目ID不匹配-------");
                }
            }
        }
        //提交答案
        else if (notification.ID == (ushort)GMsgID.NG_ACK_SNOW_ANW_QUESTION)
        {
            if (data != null)
            {
                if (data.head.uMsgErrno == 0)
                {
                    NGAckSnowAwsQuestion ackInfo = new NGAckSnowAwsQuestion();
                    CommonFunc.ReadMSGByStream(ackInfo, data.buf);
                    // The first successful answer marks the player as having answered and
                    // refreshes the main scene if its flag differs.
                    if (!haveAns)
                    {
                    
                        haveAns = true;
                        if (haveAnsMainScene != haveAns)
                        {
                            SendNotification(GMsgID.REFRESH_MAINSCENE_ACTIVE_IMFORMATION);
                        }
                    }
                    if (ackInfo.questionid == curAnsQuesID)
                    {
                        m_curAnsResult = ackInfo;
                        SendNotification(GMsgID.NG_ACK_SNOW_ANW_QUESTION);
                    }

                }
                else
                {
                    // Error replies are still decoded, and the result is kept only for the
                    // matching id. The views are notified in every case, so they learn of the
                    // failure.
                    NGAckSnowAwsQuestion ackInfo = new NGAckSnowAwsQuestion();
                    CommonFunc.ReadMSGByStream(ackInfo, data.buf);
                    if (ackInfo.questionid == curAnsQuesID)
                    {
                        m_curAnsResult = ackInfo;
                    }
                    SendNotification(GMsgID.NG_ACK_SNOW_ANW_QUESTION);
                }
            }
        }
        //排名信息
        else if (notification.ID == (ushort)GMsgID.NG_ACK_SNOW_GET_RANK)
        {
            if (data != null && data.head.uMsgErrno == 0)
            {
                NGAckGetStarRank ackInfo = new NGAckGetStarRank();
                CommonFunc.ReadMSGByStream(ackInfo, data.buf);
                m_SnowRank = ackInfo;
                // The previous page's entries are dropped before this page fills the dictionary.
                mSnowRankinfoDic.Clear();
                foreach (var item in ackInfo.starrankList)
                {
                    GetStarRankInfo info = new GetStarRankInfo();
                    info.roleRank = item;
                    mSnowRankinfoDic[item.uid] = info;
                }
              

                //请求玩家阵容信息
                List<RoleFormReqForms> getFormdata = new List<RoleFormReqForms>();
                for (int i = 0; i < ackInfo.starrankList.Count; i++)
                {
                    RoleFormReqForms role = new RoleFormReqForms();
                    role.dwUserId = ackInfo.starrankList[i].uid;
                    // Entries with uid 0 stay in the dictionary but are not asked for a line-up,
                    // so their roleform stays empty.
                    if (role.dwUserId != 0)
                    {
                        getFormdata.Add(role);
                    }
                }
                // The event's PVP type goes out as the session id so the shared line-up reply can
                // be told apart; the final 1 sets byShowInfoOnly.
                SendReqFormsInfoList((uint)PVPType.PVPTYPE_SNOW, getFormdata, 1);






            }
        }
        //玩家阵容信息返回
        else if (notification.ID == (ushort)GMsgID.NG_ACK_REQ_FORMS_INFO)
        {
            if (data != null && data.head.uMsgErrno == 0)
            {
                NGAckRoleFormsInfo ackInfo = new NGAckRoleFormsInfo();
                CommonFunc.ReadMSGByStream(ackInfo, data.buf);
                // Other features share this line-up reply, so only replies tagged with this
                // event's session id are taken.
                if (ackInfo.dwSessionId == (uint)PVPType.PVPTYPE_SNOW)//知道是哪个活动的
                {
                    foreach (var item in ackInfo.vecShowInfoWithForms)
                    {
                        // Players who are not on the current rank page are ignored.
                        if (mSnowRankinfoDic.ContainsKey(item.showInfo.roleId))
                        {
                            for (int i = 0; i < item.vecFormDetial.Count; i++)
                            {
                                for (int j = 0; j < item.vecFormDetial[i].heros.Count; j++)
                                {
                                    // A hero with no fashion id gets its tid instead, so every
                                    // hero carries an id the views can show.
                                    if (item.vecFormDetial[i].heros[j].dwFashionId == 0)
                                    {
                                        item.vecFormDetial[i].heros[j].dwFashionId = item.vecFormDetial[i].heros[j].tid;
                                    }
                                }
                            }
                            mSnowRankinfoDic[item.showInfo.roleId].roleform = item;
                        }
                    }




                    // Clearing first also empties the old list for anyone still holding it. The
                    // new list follows dictionary enumeration order.
                    m_SnowRankinfoList.Clear();
                    m_SnowRankinfoList = new List<GetStarRankInfo>(mSnowRankinfoDic.Values);

                    // The rank views are told only now, after both the rank reply and the line-up
                    // reply.
                    SendNotification(GMsgID.NG_ACK_SNOW_GET_RANK);
                }
            }
        }
        //雪人兑换商店
        else if (notification.ID == (ushort)GMsgID.NG_ACK_SNOW_EXPSHOP_INFO)
        {
            if (data != null && data.head.uMsgErrno == 0)
            {
                NGAckExpShopInfo ackInfo = new NGAckExpShopInfo();
                CommonFunc.ReadMSGByStream(ackInfo, data.buf);
                m_expShopInfo = ackInfo;
                m_expShopList.Clear();
                // Each table row is copied, so the shared table entries keep their original
                // counts.
                Dictionary<int, Exchange> dic = DBStore.instance.ExchangeDic();
                foreach (var item in dic.Values)
                {
                    Exchange info = new Exchange();
                    info.ID = item.ID;
                    info.CostValue = item.CostValue;
                    info.Count = item.Count;
                    info.ShopID = item.ShopID;
                    info.ShopItemID = item.ShopItemID;

                
                    // Every purchase record for the same shop item is subtracted, and the count
                    // floors at 0; e.g. Count 5 with 3 bought leaves 2, and with 7 bought leaves
                    // 0.
                    for (int i = 0; i < m_expShopInfo.itemList.Count; i++)
                    {
                        if (info.ShopItemID == m_expShopInfo.itemList[i].shopitemid)
                        {
                            info.Count -= (int)m_expShopInfo.itemList[i].hadbuycount;
                            if (info.Count <= 0)
                            {
                                info.Count = 0;
                            }
                        }
                    }
                    m_expShopList.Add(info);
                }

                SendNotification(GMsgID.NG_ACK_SNOW_EXPSHOP_INFO);
            }
        }
        //兑换
        else if (notification.ID == (ushort)GMsgID.NG_ACK_EXPSHOPING)
        {
            if (data != null && data.head.uMsgErrno == 0)
            {
                // The reply body is not decoded; only the success is passed on.
                SendNotification(GMsgID.NG_ACK_EXPSHOPING);
            }
        }
    }

    #endregion

    #region 发送消息
    /// <summary>
    /// 请求基础信息
    /// </summary>
    public static void SendReqSnowBaseInfo()
    {
        // Sends no body; the reply arrives as NG_ACK_SNOW_BASE_INFO.
        Game.GetNetManager().SendProtocolToGS(null, GMsgID.NG_REQ_SNOW_BASE_INFO, GmsgType.GMSG);
    }
    /// <summary>
    /// 提交答题列表
    /// </summary>
    private static void SendReqSnowReportQues(ushort listSize, List<uint> ques)
    {
        NGReqSnowReportQues ackInfo = new NGReqSnowReportQues();
        // The ids are sent in the order they were drawn, unsorted.
        ackInfo.ques.AddRange(ques);
        MemoryStream ms = CommonFunc.GetMSGStream(ackInfo);

        Game.GetNetManager().SendProtocolToGS(ms, GMsgID.NG_REQ_SNOW_REPORT_QUES, GmsgType.GMSG);
        ms = null;
        ackInfo = null;
    }
    //请求答题题目
    public static void SendReqSnowStartQuestion(uint quesionId)
    {
        NGReqSnowStartQuestion ackInfo = new NGReqSnowStartQuestion();
        ackInfo.questionid = quesionId;

        MemoryStream ms = CommonFunc.GetMSGStream(ackInfo);

        Game.GetNetManager().SendProtocolToGS(ms, GMsgID.NG_REQ_SNOW_START_QUESTION, GmsgType.GMSG);
        ms = null;
        ackInfo = null;
    }
    //提交答案
    public static void SendReqSnowAwsQuestion(uint quesionId, uint answerId)
    {
        NGReqSnowAwsQuestion ackInfo = new NGReqSnowAwsQuestion();
        ackInfo.questionid = quesionId;
        ackInfo.anwsid = answerId;
        MemoryStream ms = CommonFunc.GetMSGStream(ackInfo);

        Game.GetNetManager().SendProtocolToGS(ms, GMsgID.NG_REQ_SNOW_ANW_QUESTION, GmsgType.GMSG);
        ms = null;
        ackInfo = null;
    }
    //排名信息
    public static void SendReqSnowRank(uint pageIndex)
    {
        NGReqGetStarRank ackInfo = new NGReqGetStarRank();
        ackInfo.pageindex = pageIndex;
        MemoryStream ms = CommonFunc.GetMSGStream(ackInfo);

        Game.GetNetManager().SendProtocolToGS(ms, GMsgID.NG_REQ_SNOW_GET_RANK, GmsgType.GMSG);
        ms = null;
        ackInfo = null;
    }

    /// <summary>
    /// byShowInfoOnly defaults to 0; the rank branch passes 1.
    /// </summary>
    private static void SendReqFormsInfoList(uint dwSessionId, List<RoleFormReqForms> forms, byte byShowInfoOnly = 0)
    {
        NGReqRoleFormsInfo ackInfo = new NGReqRoleFormsInfo();
        ackInfo.dwSessionId = dwSessionId;
        ackInfo.byShowInfoOnly = byShowInfoOnly;
        for (int i = 0; i < forms.Count; i++)
        {
            ackInfo.vecUserId.Add(forms[i]);
        }
        MemoryStream ms = CommonFunc.GetMSGStream(ackInfo);

        Game.GetNetManager().SendProtocolToGS(ms, GMsgID.NG_REQ_FORMS_INFO, GmsgType.GMSG);
        ackInfo = null;
        ms = null;
    }
    //兑换商店
    public static void SendReqExpShopInfo()
    {
        Game.GetNetManager().SendProtocolToGS(null, GMsgID.NG_REQ_SNOW_EXPSHOP_INFO, GmsgType.GMSG);
    }
    //兑换
    public static void SendReqExpShoping(uint id,uint count)
    {
        NGReqExpShoping ackInfo = new NGReqExpShoping();
        ackInfo.unItemID = id;
        ackInfo.count = count;
        MemoryStream ms = CommonFunc.GetMSGStream(ackInfo);

        Game.GetNetManager().SendProtocolToGS(ms, GMsgID.NG_REQ_EXPSHOPING, GmsgType.GMSG);
        ms = null;
        ackInfo = null;
    }

    #endregion
}
