/*
 * Stores the server's legion war-flag data and flag-operation replies, then re-broadcasts each
 * under its own ID so views can read FlagInfo or FlagUpInfo afterwards. The static senders make
 * the matching requests: 52014 asks for flag data, which comes back as 52015, and 51994 sends an
 * operation, which comes back as 51995. HandleMSG picks the handler by notification ID. A reply
 * with a nonzero error number is dropped, so the stored data stays as it was and no notification
 * is sent.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using CALNEREN.Patterns;
using ProtoBuf;
using CALNEREN.Interfaces;
using SanGuo.DB;
using SanGuo.Protocol;

/// <summary>
/// 军团战玩家信息Proxy
/// </summary>
public class ArmyFlagProxy : NetProxy
{
    /// <summary>
    /// 是否已从服务器拉取军团数据
    /// </summary>
    public bool isRecvData = false;

    
    public static string NAME = "ArmyFlagProxy";

    /// <summary>
    /// Null until the first successful 52015 reply, and replaced whole by each later one.
    /// </summary>
    private NGTLeagueFlagInfo flagInfo;
    /// <summary>
    /// Keeps the whole last operation reply, including its nOpType, so listeners of 51995 can tell
    /// which operation went through.
    /// </summary>
    private NGAckUpLeagueFlag flagUpInfo;
    private List<int> mListMSGInterests = new List<int> { (int)NET_ID_DEFINE.ID.AckLeagueFlagInfo, (int)NET_ID_DEFINE.ID.AckUpLeagueFlag };
    /// <summary>
    /// 军团战玩家信息结构体
    /// </summary>
    public NGTLeagueFlagInfo FlagInfo
    {
        get { return flagInfo; }
    }

    /// <summary>
    /// 更新军团旗帜信息
    /// </summary>
    public NGAckUpLeagueFlag FlagUpInfo
    {
        get { return flagUpInfo; }
    }


    /// <summary>
    /// 显示应该收到的消息
    /// </summary>
    public override IList<int> ListMSGInterests()
    {
        return mListMSGInterests;
    }

    /// <summary>
    /// 处理应该收到的消息
    /// </summary>
    /// <param name="notification"></param>
    public override void HandleMSG(INotification notification)
    {
        // Any other ID is ignored.
        switch (notification.ID)
        {
            case (int)NET_ID_DEFINE.ID.AckLeagueFlagInfo:               //军团战旗帜信息结构体返回
                HandleAckLeagueFlagInfo(notification);
                break;
            case (int)NET_ID_DEFINE.ID.AckUpLeagueFlag:                //旗帜 操作返回
                HandleAckUpLeagueFlag(notification);
                break;
        }
    }

    /// <summary>
    /// 收到FlagInfo
    /// </summary>
    /// <param name="notification"></param>
    private void HandleAckLeagueFlagInfo(INotification notification)
    {
        NetEventData data = notification.Body as NetEventData;
        // A failed reply returns before decoding, so FlagInfo keeps its old value.
        if (data.head.uMsgErrno != 0u)
        {
            return;
        }

        NGAckLeagueFlagInfo tMsg = new NGAckLeagueFlagInfo();
        CommonFunc.ReadMSGByStream<NGAckLeagueFlagInfo>(tMsg, data.buf);

        // Only the nested flag structure is kept, and the rest of the reply is discarded.
        flagInfo = tMsg.flag;

        // Sent after the field is set, so listeners that read FlagInfo see the new data.
        this.SendNotification((int)NET_ID_DEFINE.ID.AckLeagueFlagInfo);
    }

    /// <summary>
    /// 上阵旗帜
    /// </summary>
    /// <param name="notification"></param>
    private void HandleAckUpLeagueFlag(INotification notification)
    {
        NetEventData data = notification.Body as NetEventData;
        if (data.head.uMsgErrno != 0u)
        {
            return;
        }

        NGAckUpLeagueFlag tMsg = new NGAckUpLeagueFlag();
        CommonFunc.ReadMSGByStream<NGAckUpLeagueFlag>(tMsg, data.buf);

        flagUpInfo = tMsg;
        this.SendNotification((int)NET_ID_DEFINE.ID.AckUpLeagueFlag);

        // 0 is the deploy operation, as the documentation of SendReqUpLeagueFlag describes.
        if (tMsg.nOpType == 0)                              //上阵
        {
            HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        }
    }

   

    /// <summary>
    /// 请求旗帜数据
    /// </summary>
    public static void SendReqLeagueFlagInfo()
    {
        // The request has no body, and its reply is handled as 52015 above.
        Game.GetNetManager().SendProtocolToGS(null, (ushort)NET_ID_DEFINE.ID.ReqLeagueFlagInfo, 4);
    }

    /// <summary>
    /// 请求 开始 结束 召回
    /// </summary>
    /// <param name="type">0 上阵旗帜  1开始出征 2召回</param>
    public static void SendReqUpLeagueFlag(int type)
    {
        NGReqUpLeagueFlag tMsg = new NGReqUpLeagueFlag();
        // The cast to byte is unchecked, so a value above 255 wraps (256 becomes 0).
        tMsg.nOpType = (byte)type;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqUpLeagueFlag>(tMsg);
        Game.GetNetManager().SendProtocolToGS(stream, (ushort)NET_ID_DEFINE.ID.ReqUpLeagueFlag, 4);

        stream = null;
        tMsg = null;
    }
}
