/*
 * Tracks a share-for-reward flow with the game server. The three Send methods post requests with
 * no body. HandleMSG stores the info ack in ackShareInfo. On successful report and reward acks it
 * moves shareStatus to 1 and then 2, and then re-broadcasts the same message ID for the view.
 */
using System;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using SanGuo.Protocol;
using UnityEngine;
using Random = UnityEngine.Random;

public class FBShareProxy : NetProxy
{
    public static string NAME = "FBShareProxy";

    /// <summary>
    /// Null until the first successful info ack. The report and reward branches write into it, so
    /// the info request must be answered before either of them.
    /// </summary>
    public NGAckShareInfo ackShareInfo;

    private List<int> mListMSGInterests = new List<int> { MsgID.MsgIDReqShareInfoSC, MsgID.MsgIDReqShareReportSC, MsgID.MsgIDReqShareRewardSC };

    public override IList<int> ListMSGInterests()
    {
        return mListMSGInterests;
    }

    public override void HandleMSG(INotification notification)
    {
        //请求分享信息
        if (notification.ID == MsgID.MsgIDReqShareInfoSC)
        {
            var data = notification.Body as NetEventData;
            // Failed acks are ignored in all three branches: the stored state stays unchanged and
            // no notification is sent.
            if (data.head.uMsgErrno == 0)
            {
                ackShareInfo = new NGAckShareInfo();
                CommonFunc.ReadMSGByStream<NGAckShareInfo>(ackShareInfo, data.buf);
                SendNotification(MsgID.MsgIDReqShareInfoSC);
            }
        }

        //请求分享状态
        if (notification.ID == MsgID.MsgIDReqShareReportSC)
        {
            var data = notification.Body as NetEventData;
            if (data.head.uMsgErrno == 0)
            {
                ackShareInfo.shareStatus = 1;
                SendNotification(MsgID.MsgIDReqShareReportSC);
            }
        }

        //请求分享领取
        //转运号角强化奖励领取-简要流程
        //1、客户端：当玩家强化转运号角达到3次(此时才会有强化的奖励)，则显示“免费分享领取”文本；否则显示“优惠购买”文本。
        //2、客户端：玩家点击“免费分享领取”；客户端发起Fackbook分享URL请求
        //3、客户端：玩家返回游戏;客户端发送“转运号角分享百科URL状态”协议
        //4、服务端：收到协议后，设置为已发送，并向玩家发送邮件
        if (notification.ID == MsgID.MsgIDReqShareRewardSC)
        {
            var data = notification.Body as NetEventData;
            if (data.head.uMsgErrno == 0)
            {
                ackShareInfo.shareStatus = 2;
                SendNotification(MsgID.MsgIDReqShareRewardSC);
            }
        }
    }

    public void SendReqShareInfo()
    {
        Game.GetNetManager().SendProtocolToGS(null, MsgID.MsgIDReqShareInfoCS, SendNetPackgeFrom.NetPanelLoginGame);
    }

    public void SendReqShareReport()
    {
        Game.GetNetManager().SendProtocolToGS(null, MsgID.MsgIDReqShareReportCS, SendNetPackgeFrom.NetPanelLoginGame);
    }

    public void SendShareReward()
    {
        Game.GetNetManager().SendProtocolToGS(null, MsgID.MsgIDReqShareRewardCS, SendNetPackgeFrom.NetPanelLoginGame);
    }
}
