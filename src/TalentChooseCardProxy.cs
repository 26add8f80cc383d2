/*
 * Handles the card-draw feature: base info, choosing a card and resetting. Each is a request sent
 * to the game server and a reply decoded in HandleMSG. The base-info reply updates the player's
 * talent coin and merges draw items into a dictionary keyed by item id. The choose reply replaces
 * the reward list and remembers the drawn type. Views learn of each result through a notification
 * carrying the reply's message id.
 */
using CALNEREN.Interfaces;
using ProtoBuf;
using SanGuo.Protocol;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// 天赋挑选卡片协议
/// </summary>
public class TalentChooseCardProxy : NetProxy
{
    public static string NAME = "TalentChooseCardProxy";

    /// <summary>
    /// The whole last base-info reply, kept alongside the merged item dictionary.
    /// </summary>
    public GSTAckExtractGiftBaseInfo mNGAckTalentChooseCardBaseInfo;
    /// <summary>
    /// Merged across replies by id: entries are overwritten, never removed.
    /// </summary>
    public Dictionary<uint, TExtractGiftItem> mTalentChooseCardBaseList = new Dictionary<uint, TExtractGiftItem>();
    public List<TExtGiftRwd> mChooseCardAwardList = new List<TExtGiftRwd>();

    /// <summary>
    /// Draw type echoed by the last successful choose reply.
    /// </summary>
    public int curType;

    #region 网络事件

    /// <summary>
    /// 消息监听
    /// </summary>
    private List<int> mListMSGInterests = new List<int>()
    {
        (ushort)GMsgID.GMSG_SA_EXTGiftINFO, (ushort)GMsgID.GMSG_SA_REQEXTGIFTSEL, (ushort)GMsgID.GMSG_SA_REQEXTGIFTRESET
    };

    /// <summary>
    ///消息监听列表
    /// </summary>
    public override IList<int> ListMSGInterests()
    {
        return mListMSGInterests;
    }

    public override void HandleMSG(INotification notification)
    {
        NetEventData data = notification.Body as NetEventData;
        if (notification.ID == (ushort)GMsgID.GMSG_SA_EXTGiftINFO)
        {
            ReturnAckTalentChooseCardBaseInfo(data);
        }
        else if (notification.ID == (ushort)GMsgID.GMSG_SA_REQEXTGIFTSEL)
        {
            ReturnAckChooseCard(data);
        }
        else if (notification.ID == (ushort)GMsgID.GMSG_SA_REQEXTGIFTRESET)
        {
            ReturnAckReset(data);
        }
    }
    /// <summary>
    /// 发送请求 基础信息
    /// </summary>
    public void SendReqTalentChooseCardBaseInfo(bool isReqTalentCoin = false)
    {
        // Sets the window's static flag first, then asks the bag proxy for its lucky request if
        // that proxy is registered, and only then requests the base info.
        TalentChooseCardWnd.isReqTalentCoin = isReqTalentCoin;
        PlayerBagProxy mPlayerBagProxy = Facade.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        if (mPlayerBagProxy != null)
        {
            mPlayerBagProxy.SendReqLucky();
        }
        Game.GetNetManager().SendProtocolToGS(null, GMsgID.GMSG_AS_EXTGiftINFO, GmsgType.GMSG);
    }
    /// <summary>
    /// 返回 基础信息
    /// </summary>
    /// <param name="data"></param>
    void ReturnAckTalentChooseCardBaseInfo(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                GSTAckExtractGiftBaseInfo ackInfo = new GSTAckExtractGiftBaseInfo();
                CommonFunc.ReadMSGByStream(ackInfo, data.buf);
                mNGAckTalentChooseCardBaseInfo = ackInfo;
                PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                // The player's talent coin is taken from this reply's exgiftscore.
                playerProxy.playerBaseInfo.talentCoin = ackInfo.exgiftscore;
                ackInfo.extractlist.ForEach(x =>
                {
                    // Items are merged without clearing the dictionary, so ids missing from this
                    // reply keep their older values.
                    mTalentChooseCardBaseList[x.id] = x;
                });
                SendNotification((ushort)GMsgID.GMSG_SA_EXTGiftINFO);
            }
        }
    }
    /// <summary>
    /// 发送请求 选择 卡片
    /// </summary>
    /// <param name="type"></param>
    /// <param name="specialitem"></param>
    public void SendReqChooseCard(byte type, int specialitem)
    {
        // Type and specialitem go out in one request; the reply arrives as GMSG_SA_REQEXTGIFTSEL.
        var sendMsg = new GSTReqExtractGift { type = type, specialitem = (uint)specialitem };
        MemoryStream ms = CommonFunc.GetMSGStream(sendMsg);
        Game.GetNetManager().SendProtocolToGS(ms, GMsgID.GMSG_AS_REQEXTGIFTSEL, GmsgType.GMSG);
        ms = null;
        sendMsg = null;
    }
    /// <summary>
    /// 返回 选择 卡片
    /// </summary>
    /// <param name="data"></param>
    void ReturnAckChooseCard(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                GSTAckExtractGift ackInfo = new GSTAckExtractGift();
                CommonFunc.ReadMSGByStream(ackInfo, data.buf);
                curType = ackInfo.type;
                // The old list is emptied, then the field points at the decoded reply's own reward
                // list.
                mChooseCardAwardList.Clear();
                mChooseCardAwardList = ackInfo.rewardlist;
                SendNotification((ushort)GMsgID.GMSG_SA_REQEXTGIFTSEL);
            }
            else
            {
                // On an error the list is emptied and the views are still notified, so they see no
                // rewards rather than stale ones.
                mChooseCardAwardList.Clear();
                SendNotification((ushort)GMsgID.GMSG_SA_REQEXTGIFTSEL);
            }
        }
        else
        {
            // A missing body is handled the same way as an error.
            mChooseCardAwardList.Clear();
            SendNotification((ushort)GMsgID.GMSG_SA_REQEXTGIFTSEL);
        }
    }
    /// <summary>
    /// 发送请求 重置
    /// </summary>
    public void SendReqReset()
    {
        Game.GetNetManager().SendProtocolToGS(null, GMsgID.GMSG_AS_REQEXTGIFTRESET, GmsgType.GMSG);
    }
    /// <summary>
    /// 返回 重置
    /// </summary>
    /// <param name="data"></param>
    void ReturnAckReset(NetEventData data)
    {
        // The reply body is never decoded; the views are notified only on success.
        if (data != null && data.head.uMsgErrno == 0)
        {
            SendNotification((ushort)GMsgID.GMSG_SA_REQEXTGIFTRESET);
        }
    }
    #endregion
}
