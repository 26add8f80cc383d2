/*
 * Loads the legion main-panel data, sends legion notice updates and reports whether the player can
 * open or has already joined a legion. HandleMSG sends 52021 replies to be decoded into MainInfo
 * and re-broadcast as 52021. It checks 52019 replies only for an error. SendReqLeagueMainInfo
 * (52020) and SendReqLeagueSetBroad (52018) are the matching requests. IsOpen reads PlayerProxy
 * state and a function-open table entry, so PlayerProxy must already be registered with the
 * facade.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SanGuo.Protocol;
using CALNEREN.Interfaces;
using System.IO;
using CALNEREN.Patterns;
using ProtoBuf;
using SanGuo.DB;
/// <summary>
/// 军团主界面Proxy
/// </summary>
public class ArmyMainProxy : NetProxy {
    /// <summary>
    /// 是否已从服务器拉取军团数据
    /// </summary>
    public bool isRecvData = false;
    public static string NAME = "ArmyMainProxy";
    private List<int> mListMSGInterests = new List<int> { (int)NET_ID_DEFINE.ID.AckLeagueMainInfo, (int)NET_ID_DEFINE.ID.AckLeagueSetBroad };
    /// <summary>
    /// Returns 2 if the player already has a legion (leagueID is not 0). Otherwise it returns 1 at
    /// or above the OpenLevel of function-open entry 7, and 0 below it. For example, with OpenLevel
    /// 20 and leagueID 0, a level-20 player gets 1 and a level-19 player gets 0.
    /// </summary>
    public int IsOpen()
    {

        int openable = 0;
        //判断是否有公会
        PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        if (playerProxy.playerBaseInfo.leagueID == 0)
        {
            FunctionOpen data = DBStore.instance.getFunctionOpen(7);
            
            // The comparison includes the boundary, so reaching exactly OpenLevel is enough.
            if (playerProxy.level >= data.OpenLevel)
            {
                openable = 1;    //可以开启
               
            }
            else
            {
                openable = 0;
            }
        }
        else
        {
            openable = 2;       //已加入军团
        }

        return openable;
    }
    /// <summary>
    /// Null until the first successful 52021 reply, and then it holds the whole decoded message.
    /// </summary>
    private SanGuo.Protocol.NGAckLeagueMainInfo mainInfo;

    public override IList<int> ListMSGInterests()
    {
        return mListMSGInterests;
    }

    public SanGuo.Protocol.NGAckLeagueMainInfo MainInfo
    {
        get { return mainInfo; }
    }

    /// <summary>
    /// 处理应该收到的消息
    /// </summary>
    /// <param name="notification"></param>
    public override void HandleMSG(INotification notification)
    {

        switch (notification.ID)
        {
            case (int)NET_ID_DEFINE.ID.AckLeagueMainInfo:
                HandleAckLeagueMainInfo(notification);
                break;
            case (int)NET_ID_DEFINE.ID.AckLeagueSetBroad:
                HandleAckLeagueSetBroad(notification);
                break;
        }
    }

    /// <summary>
    /// 收到主面板数据
    /// </summary>
    /// <param name="notification"></param>
    private void HandleAckLeagueMainInfo(INotification notification)
    {
        NetEventData data = notification.Body as NetEventData;
        // A failed reply leaves MainInfo unchanged and sends no notification.
        if (data.head.uMsgErrno != 0u)
        {
            return;
        }

        NGAckLeagueMainInfo tMsg = new NGAckLeagueMainInfo();
        CommonFunc.ReadMSGByStream<NGAckLeagueMainInfo>(tMsg, data.buf);

        mainInfo = tMsg;

        // Sent after MainInfo is assigned, so listeners read the new data.
        this.SendNotification((int)NET_ID_DEFINE.ID.AckLeagueMainInfo);
    }
    /// <summary>
    /// 公会操作
    /// </summary>
    /// <param name="notification"></param>
    private void HandleAckLeagueSetBroad(INotification notification)
    {
        NetEventData data = notification.Body as NetEventData;
        // Nothing from this reply is decoded or stored, whether it succeeds or fails.
        if (data.head.uMsgErrno != 0u)
        {
            return;
        }
    }
    /// <summary>
    /// 请求 军团主面板数据
    /// </summary>
    public static void SendReqLeagueMainInfo()
    {
        // The request has no body, and its reply arrives as 52021.
        Game.GetNetManager().SendProtocolToGS(null, (ushort)NET_ID_DEFINE.ID.ReqLeagueMainInfo, 4);
        return;
    }

    /// <summary>
    /// 发送 请求更新军团信息 
    /// </summary>
    /// <param name="notice"></param>
    public static void SendReqLeagueSetBroad(string notice)
    {
        NGReqLeagueSetBroad tMsg = new NGReqLeagueSetBroad();
        // The text is sent as the new notice just as given, and the reply arrives as 52019.
        tMsg.broad = notice;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqLeagueSetBroad>(tMsg);
        Game.GetNetManager().SendProtocolToGS(stream, (ushort)NET_ID_DEFINE.ID.ReqLeagueSetBroad, 4);

        stream = null;
        tMsg = null;
    }

}
