/*
 * Keeps the client's state for a seasonal tournament: static Send methods serialize requests and
 * push them to the game server, and HandleMSG routes each reply by protocol id into a handler that
 * deserializes it into the nested PeakednessLobby store. Most handlers then re-broadcast the same
 * protocol id so screens redraw from fresh lobby data. The lobby turns progress replies into a
 * stage, a countdown and a scheduled follow-up progress request. It also builds per-group knockout
 * brackets and keeps fight logs, bets and last season's ranking. Whenever a reply names players
 * the lobby has no show data for, it requests their role info under the NOTIFY_RACE1_RANK_INIT
 * session id, and that reply returns through HandleFormInfo to fill the shared player table.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;
using SanGuo.Protocol;
using SanGuo.DB;

/// <summary>
/// 巅峰论剑
/// </summary>
public class PeakednessArenaProxy : NetProxy
{
    /// <summary>
    /// Registry key; other code fetches proxies through Facade.Instance.RetrieveProxy with such a
    /// NAME, as this file does for PVEProxy and PlayerProxy.
    /// </summary>
    public static string NAME = "PeakednessArenaProxy";
    private List<int> mListMSGInitersts = new List<int>()
    {
        ProtocolVar.PROTOCOL_ID_CLT2PK_REQ_FORMS_INIT, ProtocolVar.PROTOCOL_ID_W2S_CLT2PK_ACK_PROGRESS, ProtocolVar.PROTOCOL_ID_W2S_CLT2PK_ACK_SIGNUP,
        ProtocolVar.PROTOCOL_ID_W2S_CLT2PK_ACK_RACE1_SUMMARY, ProtocolVar.PROTOCOL_ID_W2S_CLT2PK_ACK_RACE1_RANK, ProtocolVar.PROTOCOL_ID_W2S_CLT2PK_ACK_GROUP_INFO,
        ProtocolVar.PROTOCOL_ID_W2S_CLT2PK_ACK_GROUP_USER_LOG, ProtocolVar.PROTOCOL_ID_W2S_CLT2PK_ACK_FIGHT_REPORT, ProtocolVar.PROTOCOL_ID_W2S_CLT2PK_ACK_HEROBET,
        ProtocolVar.PROTOCOL_ID_W2S_CLT2PK_ACK_BETINFO, ProtocolVar.PROTOCOL_ID_W2S_CLT2PK_ACK_BETCHANGE, ProtocolVar.PROTOCOL_ID_W2S_CLT2PK_ACK_LASTINFO
    };
    public override IList<int> ListMSGInterests() { return mListMSGInitersts; }

    /// <summary>
    /// Last role-forms reply whose session id was PEAKEDNESS_FROM_INIT, stored whole and replaced
    /// by the next such reply; read through PeakenessForms.
    /// </summary>
    private NGAckRoleFormsInfo peakednessForm;

	/// <summary>
	/// Single lobby store that every reply handler below writes into; screens read it through
	/// PeakednessLobbyData.
	/// </summary>
	private PeakednessArenaProxy.PeakednessLobby peakednessLobby = new PeakednessArenaProxy.PeakednessLobby();

	public PeakednessArenaProxy.PeakednessLobby PeakednessLobbyData { get { return peakednessLobby; } }

    public NGAckRoleFormsInfo PeakenessForms { get { return  peakednessForm ; } }

    /// <summary>
    /// Every case first checks the reply's error number and returns on any nonzero value, so a
    /// failed reply changes neither the lobby nor sends a notification. The fight-report and
    /// form-info cases are the only ones that do not re-broadcast their protocol id.
    /// </summary>
    public override void HandleMSG(INotification notification)
	{

        base.HandleMSG(notification);
		// Cast with as, but data.head is read right after, so every routed notification must carry
		// a NetEventData body.
		NetEventData data = notification.Body as NetEventData;

		switch (notification.ID) {
		// Role-forms replies serve several callers; HandleFormInfo tells them apart by the session
		// id echoed back from SendReqFormsInfoList.
		case ProtocolVar.PROTOCOL_ID_CLT2PK_REQ_FORMS_INIT://请求部队简要信息
			{
                if (data.head.uMsgErrno != 0)
                {
                    return;
                }
                HandleFormInfo(data);
            }
            break;
        case ProtocolVar.PROTOCOL_ID_W2S_CLT2PK_ACK_PROGRESS://巅峰论剑进度
            {
                if (data.head.uMsgErrno != 0)
                {
                    return;
                }
                HandleAckProgress(data);
                // The notification goes out only after the lobby has been updated, so listeners
                // see the new stage and countdown.
                SendNotification (ProtocolVar.PROTOCOL_ID_W2S_CLT2PK_ACK_PROGRESS);
            }
            break;
        case ProtocolVar.PROTOCOL_ID_W2S_CLT2PK_ACK_SIGNUP://报名结果
            {
				if (data.head.uMsgErrno != 0)
				{
					return;
				}
                // A successful sign-up reply only flips the join flag; its body is never read.
                HandleAckSingUp(data);
                SendNotification (ProtocolVar.PROTOCOL_ID_W2S_CLT2PK_ACK_SIGNUP);
            }
            break;
        case ProtocolVar.PROTOCOL_ID_W2S_CLT2PK_ACK_RACE1_SUMMARY://战报接口
            {
				if (data.head.uMsgErrno != 0)
				{
					return;
				}
                HandleAckRace1Summary(data);
                SendNotification (ProtocolVar.PROTOCOL_ID_W2S_CLT2PK_ACK_RACE1_SUMMARY);
            }
            break;
        case ProtocolVar.PROTOCOL_ID_W2S_CLT2PK_ACK_RACE1_RANK://大乱斗分组
            {
				if (data.head.uMsgErrno != 0)
				{
					return;
				}
                HandleRace1Rank(data);
                SendNotification (ProtocolVar.PROTOCOL_ID_W2S_CLT2PK_ACK_RACE1_RANK);
            }
            break;
        case ProtocolVar.PROTOCOL_ID_W2S_CLT2PK_ACK_GROUP_INFO://血战分组数据
            {
				if (data.head.uMsgErrno != 0)
				{
					return;
				}
                HandleAckGroupInfo(data);
                SendNotification (ProtocolVar.PROTOCOL_ID_W2S_CLT2PK_ACK_GROUP_INFO);
            }
            break;
        case ProtocolVar.PROTOCOL_ID_W2S_CLT2PK_ACK_GROUP_USER_LOG://大乱斗记录/血战记录
            {
				if (data.head.uMsgErrno != 0)
				{
					return;
				}
                HandleAckUserLog(data);
                SendNotification (ProtocolVar.PROTOCOL_ID_W2S_CLT2PK_ACK_GROUP_USER_LOG);
            }
            break;
        case ProtocolVar.PROTOCOL_ID_W2S_CLT2PK_ACK_FIGHT_REPORT://战报
            {
                if (data.head.uMsgErrno != 0)
                {
                    return;
                }
                // No notification here: the handler either enters the battle scene or shows a
                // message box itself.
                HandleAckFightReport(data);
            }
            break;
        case ProtocolVar.PROTOCOL_ID_W2S_CLT2PK_ACK_HEROBET:   //下注
            {
                if (data.head.uMsgErrno != 0)
                {
                    return;
                }
                // The bet result patches one entry of the bet list rather than replacing the list,
                // unlike the bet-info reply below.
                HandleAckBetDo(data);
                SendNotification(ProtocolVar.PROTOCOL_ID_W2S_CLT2PK_ACK_HEROBET);
            }
            break;
        case ProtocolVar.PROTOCOL_ID_W2S_CLT2PK_ACK_BETINFO://下注冠军
            {
                if (data.head.uMsgErrno != 0)
                {
                    return;
                }
                HandleAckBetInfo(data);
                SendNotification(ProtocolVar.PROTOCOL_ID_W2S_CLT2PK_ACK_BETINFO);
            }
            break;
        case ProtocolVar.PROTOCOL_ID_W2S_CLT2PK_ACK_BETCHANGE://替换英雄
            {
                if (data.head.uMsgErrno != 0)
                {
                    return;
                }
                HandleAckBetChange(data);
                SendNotification(ProtocolVar.PROTOCOL_ID_W2S_CLT2PK_ACK_BETCHANGE);
            }
            break;
        case ProtocolVar.PROTOCOL_ID_W2S_CLT2PK_ACK_LASTINFO://80强巅峰论剑最终排行
			{
				if (data.head.uMsgErrno != 0)
				{
					return;
				}
				HandleAckLastInfo(data);
				SendNotification (ProtocolVar.PROTOCOL_ID_W2S_CLT2PK_ACK_LASTINFO);
			}
            break;
		}


	}

    /// <summary>
    /// 处理报名返回数据
    /// </summary>
    /// <param name="data"></param>
    void HandleAckSingUp(NetEventData data)
    {
        // The next progress reply overwrites this flag from the server's join field, so it only
        // bridges the gap until then.
        peakednessLobby.SetIsJoin(true);
    }
    /// <summary>
    /// 处理上届
    /// </summary>
    /// <param name="data"></param>
    void HandleAckLastInfo(NetEventData data)
    {
		// Same pattern as the other handlers: create an empty message, fill it from the reply
		// buffer, then pass it to the lobby.
		NGAckLastInfo  msg =new NGAckLastInfo();
		CommonFunc.ReadMSGByStream<NGAckLastInfo>(msg,data.buf );
        // The lobby clears the previous ranking, takes the first uid as champion and requests show
        // info for every listed player.
        peakednessLobby.SetLastRankList(msg);
    }

    /// <summary>
    /// 处理替换英雄
    /// </summary>
    /// <param name="data"></param>
    void HandleAckBetChange(NetEventData data)
    {
        NGAckBetChange msg = new NGAckBetChange();
        CommonFunc.ReadMSGByStream<NGAckBetChange>(msg, data.buf);
        // Only the first bet entry matching the reply's type and source uid is retargeted; with no
        // match nothing changes.
        peakednessLobby.SetBetChange(msg);
    }
    /// <summary>
    /// 处理下注信息
    /// </summary>
    /// <param name="data"></param>
    void HandleAckBetInfo(NetEventData data)
    {
        NGAckBetInfo msg = new NGAckBetInfo();
        CommonFunc.ReadMSGByStream<NGAckBetInfo>(msg, data.buf);
        // Replaces the whole bet list with the server's copy.
        peakednessLobby.SetBetInfo(msg);
    }
    /// <summary>
    /// 下注结果
    /// </summary>
    /// <param name="data"></param>
    void HandleAckBetDo(NetEventData data)
    {
        NGAckBetDo msg = new NGAckBetDo();
        CommonFunc.ReadMSGByStream<NGAckBetDo>(msg, data.buf);
        peakednessLobby.SetBetInfo(msg);
    }

    /// <summary>
    /// 处理战报信息
    /// </summary>
    /// <param name="data"></param>
    void HandleAckFightReport(NetEventData data)
    {
        NGAckPeakednessFightReport msg = new NGAckPeakednessFightReport();
        CommonFunc.ReadMSGByStream<NGAckPeakednessFightReport>(msg, data.buf);
        // An empty report has nothing to replay, so the player gets a localized message box
        // instead of a battle.
        if (msg.report.Length>0)
        {
            BattleScene battleScene = Game.GetScenesManager().GetBattleScene();
            PVEProxy pveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
            PlayerProxy playerPorxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME)as PlayerProxy;
            // The fight module is set before entering the battle so that PVEProxy knows the battle
            // belongs to the tournament.
            pveProxy.openFightModule = SERVER_MODULE_ID.ID_MODULE_TOP_MATCH;
            // EnterPVP gets false as its second argument when the local player is the defender of
            // the report, and true otherwise.
            if (playerPorxy.playerBaseInfo.userID == msg.defuid)
            {
                battleScene.EnterPVP(msg.report, false, true);
            }
            else
            {
                battleScene.EnterPVP(msg.report, true, true);
            }
        }
        else
        {
            SendNotification(GameConst.NOTIFY_COMMON_MSGBOX, Game.GetLanguageByKey("TopCup00061"));
        }
    }

    /// <summary>
    /// 处理个人战报
    /// </summary>
    /// <param name="data"></param>
    void HandleAckUserLog(NetEventData data)
    {
        NGAckUserGroupLog msg = new NGAckUserGroupLog();
        CommonFunc.ReadMSGByStream<NGAckUserGroupLog>(msg, data.buf);
        // Rebuilds the player's brawl and bloodbath fight logs and win counts, and may request
        // show info for unknown fighters.
        peakednessLobby.SetPeakednessFightLog(msg);
    }

    /// <summary>
    /// 处理血战分组信息
    /// </summary>
    /// <param name="data"></param>
    void HandleAckGroupInfo(NetEventData data)
    {
        NGAckGroupInfo msg = new NGAckGroupInfo();
        CommonFunc.ReadMSGByStream<NGAckGroupInfo>(msg, data.buf);
        // Rebuilds every group bracket from scratch and finds the local player's group.
        peakednessLobby.SetGroupDataDic(msg);
    }

    /// <summary>
    /// 处理条战报
    /// </summary>
    /// <param name="data"></param>
    void HandleAckRace1Summary(NetEventData data)
    {
        NGAckRace1Summary msg = new NGAckRace1Summary();
        CommonFunc.ReadMSGByStream<NGAckRace1Summary>(msg, data.buf);
        // Appends generated text lines for each summary item to the rolling battle log.
        peakednessLobby.SetPeakednessLogbuch(msg);
    }
    /// <summary>
    /// 处理进度信息
    /// </summary>
    /// <param name="data"></param>
    void HandleAckProgress(NetEventData data)
    {
		NGAckProgress  msg =new NGAckProgress();
		CommonFunc.ReadMSGByStream<NGAckProgress>(msg,data.buf );
        // Updates stage, countdown, join flag and mode, and schedules the next progress request.
        peakednessLobby.SetPeakednessProgress(msg);
    }
    /// <summary>
    /// 处理前端查看部队信息的接口
    /// </summary>
    /// <param name="data"></param>
    void HandleFormInfo(NetEventData data)
    {
        NGAckRoleFormsInfo ack = new NGAckRoleFormsInfo();
        CommonFunc.ReadMSGByStream<NGAckRoleFormsInfo>(ack, data.buf);

        // The echoed session id chooses what to do with the reply; one id may trigger more than
        // one block below.
        if (ack.dwSessionId == GameConst.PEAKEDNESS_FROM_INIT)
        {
            // Kept whole rather than merged, so a later reply with this session id fully replaces
            // the earlier one.
            peakednessForm = ack;

            SendNotification(GameConst.PEAKEDNESS_FROM_INIT); 
        }

        if (ack.dwSessionId == GameConst.NOTIFY_RACE1_RANK_INIT)
        {
            // NOTIFY_RACE1_RANK_INIT is the session id every lobby show-info request uses, so this
            // fills the shared player table that bracket, ranking, log and bet screens read.
            peakednessLobby.SetRaceRankPlayer(ack);
            SendNotification(GameConst.NOTIFY_RACE1_RANK_INIT);
        }
        if (ack.dwSessionId == GameConst.NOTIFY_RACE1_RANK_INIT)
        {
            peakednessLobby.SetRaceRankPlayer(ack);
            peakednessLobby.SetChampionPlayer(ack);
            SendNotification(GameConst.NOTIFY_RACE1_RANK_INIT);
            SendNotification(GameConst.PEAKEDNESS_ALTAR_PLAYERINFO);
        }
    }
    /// <summary>
    /// 处理大乱斗分组完毕的信息
    /// </summary>
    /// <param name="data"></param>
    void HandleRace1Rank(NetEventData data)
    {
        //请求30名玩家的显示数据
        NGAckRace1Rank msg = new NGAckRace1Rank();
        CommonFunc.ReadMSGByStream<NGAckRace1Rank>(msg, data.buf);
        // Stores the ranking and asks for show info of ranked players not yet cached.
        peakednessLobby.SetRace1Rank(msg);
    }

    /// <summary>
    /// 战报接口
    /// </summary>
    /// <param name="reportID"></param>
    public static void SendReqReport(uint reportID)
    {
        // The report id selects one recorded fight; the reply arrives as ACK_FIGHT_REPORT and is
        // replayed by HandleAckFightReport.
        NGReqPeakednessFightReport req = new NGReqPeakednessFightReport() { reportid = reportID };

        MemoryStream stream = CommonFunc.GetMSGStream<NGReqPeakednessFightReport>(req);
        // All requests in this class go to the game server with CMD_TYPE_SEQSVR as command type.
        Game.GetNetManager().SendProtocolToGS(stream, ProtocolVar.PROTOCOL_ID_CLT2PK_REQ_FIGHT_REPORT, (ushort)CommandType.CMD_TYPE_SEQSVR);
        req = null;
        stream = null;
    }
    /// <summary>
    /// 血战分组信息请求接口及返回结果
    /// </summary>
    /// <param name="groupID"></param>
    public static void SendReqGroupInfo(List<uint> groupID)
    {
        // An empty id list still sends a request, just with no group ids in it.
        NGReqGroupInfo info = new NGReqGroupInfo();
        if (groupID.Count > 0)
        {
            for (int i = 0; i < groupID.Count; i++)
            {
                info.groupid.Add(groupID[i]);
            }

        }
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqGroupInfo>(info);
        Game.GetNetManager().SendProtocolToGS(stream, ProtocolVar.PROTOCOL_ID_CLT2PK_REQ_GROUP_INFO, (ushort)CommandType.CMD_TYPE_SEQSVR);
        info = null;
        stream = null;
    }

    /// <summary>
    /// Time of the last progress request; shared by every caller since
    /// it is static.
    /// </summary>
    private static double sendTime;

    /// <summary>
    /// 请求进度接口及返回结果
    /// </summary>
    public static void SendReqProgress()
    {
        // Calls less than 5 after the last send are deferred: a retry is scheduled 5 later.
        // Example: a send at serverTime 100 and a call at 102 give 2 < 5, so a retry is
        // queued; the retry at 107 sees 7, which is not below 5, and
        // sends.
        if (Game.GetTimeManager().serverTime - sendTime < 5)
        {
            Game.GetTimeManager().AddCallback(SendReqProgress, 5);
            return;
        }
        sendTime = Game.GetTimeManager().serverTime;
        // The progress request has no body, so a null stream is passed.
        Game.GetNetManager().SendProtocolToGS(null, ProtocolVar.PROTOCOL_ID_CLT2PK_REQ_PROGRESS, (ushort)CommandType.CMD_TYPE_SEQSVR);
    }
    /// <summary>
    /// 报名及返回结果
    /// </summary>
    /// <param name="heros"></param>
    /// <param name="auto"></param>
    /// <param name="mode"></param>
    public static void SendSingUp(List<EmbattleHeros> heros, byte auto,uint mode)
    {
        // The auto argument is not copied into the request; only the listed formations and the
        // mode are sent.
        NGReqSignUp info = new NGReqSignUp();
        if (heros.Count > 0)
        {
            for (int i = 0; i < heros.Count; i++)
            {
                info.forms.Add(heros[i]);
            }
        }
        // The mode is sent as given; the server's progress reply reports it back, and
        // SetPeakednessProgress casts it to PeakednessMode.
        info.mode = mode;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqSignUp>(info);
        Game.GetNetManager().SendProtocolToGS(stream, ProtocolVar.PROTOCOL_ID_CLT2PK_REQ_SIGNUP, (ushort)CommandType.CMD_TYPE_SEQSVR);
        info = null;
        stream = null;
    }
    /// <summary>
    /// 获取多人部队信息请求接口及返回结果
    /// </summary>
    /// <param name="dwSessionId"></param>
    /// <param name="forms"></param>
    /// <param name="byShowInfoOnly"></param>
    public static void SendReqFormsInfoList(uint dwSessionId,List<RoleFormReqForms> forms, byte byShowInfoOnly = 0)
    {
        // The session id is echoed in the reply and decides in HandleFormInfo where the data goes;
        // the lobby always passes NOTIFY_RACE1_RANK_INIT with a show-only flag of 1.
        NGReqRoleFormsInfo Req = new NGReqRoleFormsInfo();
        Req.dwSessionId = dwSessionId;
        Req.byShowInfoOnly = byShowInfoOnly;

        // Each entry names one user whose show data is wanted; forms must not be null since Count
        // is read.
        for (int i = 0; i < forms.Count; i++)
            Req.vecUserId.Add(forms[i]);

        MemoryStream stream = CommonFunc.GetMSGStream<NGReqRoleFormsInfo>(Req);
        Game.GetNetManager().SendProtocolToGS(stream, ProtocolVar.PROTOCOL_ID_GET_ROLE_FORMS_INFO_INIT, (ushort)CommandType.CMD_TYPE_SEQSVR);
        Req = null;
        stream = null;
    }
    /// <summary>
    /// 大乱斗战报及返回结果
    /// </summary>
    /// <param name="index"></param>
    public static void SendReqRace1Summary(uint index)
    {
        // The index is echoed in the reply and kept as LogbuchIndex.
        NGReqRace1Summary info = new NGReqRace1Summary()
        {
            index = index
        };
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqRace1Summary>(info);
        Game.GetNetManager().SendProtocolToGS(stream, ProtocolVar.PROTOCOL_ID_CLT2PK_REQ_RACE1_SUMMARY, (ushort)CommandType.CMD_TYPE_SEQSVR);
        info = null;
        stream = null;
    }
    /// <summary>
    /// 大乱斗报名排行及返回结果
    /// </summary>
    public static void SendReqRace1Rank()
    {
        // No body; the reply lists the brawl ranking.
        Game.GetNetManager().SendProtocolToGS(null, ProtocolVar.PROTOCOL_ID_CLT2PK_REQ_RACE1_RANK, (ushort)CommandType.CMD_TYPE_SEQSVR);
    }

    /// <summary>
    /// 个人战报及返回结果
    /// </summary>
    /// <param name="atkID"></param>
    /// <param name="defID"></param>
    /// <param name="type"></param>
    public static void SendReqUserGroupLog(uint atkID,uint defID = 0, byte  type = 0)
    {
        // defID and type default to 0 when a caller only knows the attacker.
        NGReqUserGroupLog info = new NGReqUserGroupLog()
        {
           atkuid = atkID,
           defuid = defID,
           select = type,
        };
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqUserGroupLog>(info);
        Game.GetNetManager().SendProtocolToGS(stream, ProtocolVar.PROTOCOL_ID_CLT2PK_REQ_GROUP_USER_LOG, (ushort)CommandType.CMD_TYPE_SEQSVR);
        info = null;
        stream = null;
    }
    /// <summary>
    /// 获取神将乱斗冠军竞猜信息
    /// </summary>
    public static void SendReqBetInfo()
    {
        // No body; the reply replaces the whole bet list.
        Game.GetNetManager().SendProtocolToGS(null, ProtocolVar.PROTOCOL_ID_CLT2PK_REQ_BETINFO, (ushort)CommandType.CMD_TYPE_SEQSVR);
    }
    /// <summary>
    /// 下注
    /// </summary>
    public static void SendReqBetDo(uint type,uint level,uint uid)
    {
        // The reply echoes type, level and uid, and SetBetInfo(NGAckBetDo) uses type plus uid to
        // find the entry to update.
        NGReqBetDo info = new NGReqBetDo()
        {
            betlevel = level,
            bettype = type,
            uid = uid
        };
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqBetDo>(info);
        Game.GetNetManager().SendProtocolToGS(stream, ProtocolVar.PROTOCOL_ID_CLT2PK_REQ_DOBET, (ushort)CommandType.CMD_TYPE_SEQSVR);
        info = null;
        stream = null;
    }

    /// <summary>
    /// 更换英雄
    /// </summary>
    public static void SendBetChange(uint src,uint dst,uint type)
    {
        // Asks to move a bet of the given type from uid src to uid dst; SetBetChange applies the
        // reply.
        NGReqBetChange info = new NGReqBetChange()
        {
            bettype = type,
            uidsrc = src,
            uiddst = dst
        };
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqBetChange>(info);
        Game.GetNetManager().SendProtocolToGS(stream, ProtocolVar.PROTOCOL_ID_CLT2PK_REQ_BETCHANGE, (ushort)CommandType.CMD_TYPE_SEQSVR);
        info = null;
        stream = null;
    }

    /// <summary>
    /// 请求上届排行榜
    /// </summary>
    public static void SendLastInfo()
    {
        // No body; also sent automatically by SetUiState whenever the progress state is 0.
        Game.GetNetManager().SendProtocolToGS(null, ProtocolVar.PROTOCOL_ID_CLT2PK_REQ_LASTINFO, (ushort)CommandType.CMD_TYPE_SEQSVR);
    }
/// <summary>
/// 巅峰论剑LOBBY数据
/// </summary>
     public class PeakednessLobby
    {
        /// <summary>
        /// Static, so every lobby instance shares this value; only GetSendTime and SetSendTime
        /// touch it.
        /// </summary>
        private static int sendTime = 0;

        public static int GetSendTime { get { return sendTime; } }

        public void SetSendTime(int value)
        {
            sendTime = value;
        }

        /// <summary>
        /// 当前阶段
        /// </summary>
        public class PeakednessPlayerData
        {
            /// <summary>
            /// Progress state numbers from the server are cast straight into this enum, so member
            /// order is the wire value: none 0, Less 1, apply 2 and so on up to close 10.
            /// </summary>
            public enum EmbattleType
            {
                none,
                /// <summary>
                ///  休息
                /// </summary>
                Less,
                /// <summary>
                /// 报名提示
                /// </summary>
                apply,
                /// <summary>
                /// 大乱斗提示
                /// </summary>
                weed,
                /// <summary>
                /// 血战提示
                /// </summary>
                weed_final,
                /// <summary>
                /// 下注提示
                /// </summary>
                bet,
                /// <summary>
                /// 血战8强提示
                /// </summary>
                trenu,
                /// <summary>
                /// 血战4强提示
                /// </summary>
                eighth,
                /// <summary>
                /// 血战总决赛提示
                /// </summary>
                fourth,
                /// <summary>
                /// 前三甲
                /// </summary>
                final,
                /// <summary>
                /// 闭幕典礼
                /// </summary>
                close,
            }
            /// <summary>
            /// These fields are private with no accessors in this class.
            /// </summary>
            bool isOpen;
            bool isApply;
            int winSum;
            int maxSum;
        }

        /// <summary>
        /// 史诗赛前三甲
        /// </summary>
        SanGuo.Protocol.RoleShowInfo championInfo;
        /// <summary>
        /// Filled by SetChampionPlayer once show info for championUid arrives; SetLastRankList
        /// resets it to null first.
        /// </summary>
        public SanGuo.Protocol.RoleShowInfo GetChampionInfo { get { return championInfo; } }


        /// <summary>
        /// Set to the first uid of the last-season ranking, or 0 when that ranking is empty.
        /// </summary>
        uint championUid;

        /// <summary>
        /// 阵容数据
        /// </summary>
        public enum GruopEmbattleType
        {
            /// <summary>
            /// Keys the matches of one group's bracket; SelectEmbattleEmbattle numbers them from 1
            /// upward across rounds, so zero is never written by that code.
            /// </summary>
            zero,
            one,
            two,
            three,
            four,
            five,
            six,
            seven,
            eight,
            nine,
        }
        /// <summary>
        /// 阵型数据
        /// </summary>
        public class GruopEmbattleData
        {

            /// <summary>
            /// Attacker and defender ids as placed by the bracket builder, not necessarily the
            /// order stored in the server's fight record.
            /// </summary>
            int ackID;
            int difID;

            /// <summary>
            /// Set only when both sides are known and no fight record exists yet, marking a match
            /// that is still to be played.
            /// </summary>
            bool battleBl;

            bool win;
            /// <summary>
            /// Defaults to 1, which the bracket builder reads as "no winner yet" and which stops
            /// the next round from being built.
            /// </summary>
            int winID = 1;


            public int GetAckID { get { return ackID; } }
            public void SetAckID(int ID)
            {
                ackID = ID;
            }
            public void SetDifID(int ID)
            {
                difID = ID;
            }
            public void SetWin(bool w)
            {
                win = w;
            }
            public void SetWinID(int w)
            {
                winID = w;
            }
            public int GetDifID { get { return difID; } }
            public bool GetWin { get { return win; } }
            public int GetWinID { get { return winID; } }

            public bool GetBattleBl { get { return battleBl; } }

            public void SetBattleBl(bool bl)
            {
                battleBl = bl;
            }
        }
        /// <summary>
        /// 小组分组
        /// </summary>
        public enum GroupType
        {
            /// <summary>
            /// Cast from the server's group id, so GROUP1 is 0 and GROUPF1 is 4; only GROUPF1
            /// groups get a third bracket round.
            /// </summary>
            GROUP1,
            GROUP2,
            GROUP3,
            GROUP4,
            GROUPF1,
            GROUPF2,
        }

        /// <summary>
        /// Group id of the local player, or 0 when not found; 0 is also GROUP1's value, so read it
        /// together with GetUp.
        /// </summary>
        int grouping;

        /// <summary>
        /// True when the local player appears in any group of the last group-info reply.
        /// </summary>
        bool up;

        /// <summary>
        /// Group id to match number to match data; rebuilt whole on each group-info reply.
        /// </summary>
        Dictionary<GroupType, Dictionary<GruopEmbattleType, GruopEmbattleData>>  gruopEmbattleDic = new Dictionary<GroupType, Dictionary<GruopEmbattleType, GruopEmbattleData>>();

        public Dictionary<GroupType, Dictionary<GruopEmbattleType, GruopEmbattleData>> GroupEmbattleDic { get { return gruopEmbattleDic; } }
        public void SetGroupDataDic(NGAckGroupInfo info)
        {
            // Both fields are reset so a reply that no longer lists the player clears the old
            // result.
            grouping = 0;
            up = false;
            PlayerProxy player = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            gruopEmbattleDic.Clear();
            List<RoleFormReqForms> formList = new List<RoleFormReqForms>();
            if (info.groups.Count > 0)
            {
                for (int i = 0; i < info.groups.Count; i++)
                {
                    // Dictionary.Add throws on a repeated key, so each group id may appear only
                    // once per reply.
                    gruopEmbattleDic.Add((GroupType)info.groups[i].groupid, SetGroupData(info.groups[i]));
                    if (info.groups[i].members.Count > 0)
                    {
                        for (int j = 0; j < info.groups[i].members.Count; j++)
                        {
                            // When the player is in several groups, the last one scanned wins.
                            if (info.groups[i].members[j] == player.playerBaseInfo.userID)
                            {
                                grouping = (int)info.groups[i].groupid;
                                up = true;
                            }
                            // Only members with no cached show info are requested; a member in two
                            // groups can be listed twice.
                            if (!raceRankPlayer.ContainsKey(info.groups[i].members[j]))
                            {
                                RoleFormReqForms showID = new RoleFormReqForms();
                                showID.dwUserId = info.groups[i].members[j];
                                formList.Add(showID);
                            }
                        }
                    }
                }
            }
            if (formList.Count > 0)
            {
                // The reply comes back through HandleFormInfo into SetRaceRankPlayer.
                SendReqFormsInfoList(GameConst.NOTIFY_RACE1_RANK_INIT, formList, (byte)1);
            }
        }
		/// <summary>
		/// Rounds the last built bracket reached; it is shared, so after SetGroupDataDic it
		/// reflects the last group in the reply.
		/// </summary>
		PeakednessArenaProxy.PeakednessLobby.GameType gameRounds = GameType.one;
		public GameType GamRouds { get { return gameRounds; } }
        /// <summary>
        /// 设置分组对战数据
        /// </summary>
        /// <param name="group"></param>
        Dictionary<GruopEmbattleType, GruopEmbattleData> SetGroupData(PeakednessGroup group)
        {
            // Builds up to three knockout rounds from the member order. Round one pairs member i
            // with member i + N/2; each later round pairs neighbouring winners. A round is built
            // only when every match before it has a winner. Example with 8 members: matches 1 to 4
            // are (0,4), (1,5), (2,6) and (3,7); if all four are decided, matches 5 and 6 pair
            // winners 1-2 and 3-4; only a GROUPF1 group with both decided gets match 7.
            Dictionary<GruopEmbattleType, GruopEmbattleData> dic = new Dictionary<GruopEmbattleType, GruopEmbattleData>();
            // A copy, so reassigning roundMembers below never touches the message's member list.
            List<uint> roundMembers = new List<uint>(group.members);
            List<uint> groupList = new List<uint>();
            if (group.members.Count > 0)
            {
				// Reset per group before the rounds are tried, so a group with no finished
				// round-one matches reports one round.
				gameRounds = PeakednessArenaProxy.PeakednessLobby.GameType.one;
                int i = 0;
                int j = 0;
                // For an odd count N, the last member is not paired, because the loop runs N/2
                // times.
                for (i = 0; i < roundMembers.Count/2  ; i++)
                {
                    j++;
                    uint atkID = roundMembers[i];
                    int index = i + roundMembers.Count/2;
                    uint difID = 0;
                    if (index < roundMembers.Count)
                    {
                        difID = roundMembers[index];
                    }
                    // Each match result adds its winner id, or 1 for an undecided match, to the
                    // next round's list.
                    groupList.Add((uint)SelectEmbattleEmbattle(group,atkID,difID,j,dic));
                }
                // Cloned so clearing groupList for the next round keeps this round's winners.
                roundMembers = PublicFunction.Clone<List<uint>>(groupList);
                groupList.Clear();
                // Round two needs no undecided match (no 1 in the list), at least half the member
                // count of winners, and more than one winner to pair.
                if (!roundMembers.Contains((uint)1) && roundMembers.Count >= group.members.Count / 2 && roundMembers.Count != 1)
                {
                    for (i = 0; i < roundMembers.Count; i += 2)
                    {
                        j++;
                        uint atkID = roundMembers[i];
                        uint difID = i + 1 < roundMembers.Count ? roundMembers[i + 1] : 0;
                        groupList.Add((uint)SelectEmbattleEmbattle(group, atkID, difID, j, dic));
                    }
                    // Set only after the round is built, so GamRouds shows how far the bracket
                    // got.
                    gameRounds = PeakednessArenaProxy.PeakednessLobby.GameType.two;
                }
                roundMembers = PublicFunction.Clone<List<uint>>(groupList);
                groupList.Clear();
                // The third round needs at least a quarter of the members as winners and is only
                // built for GROUPF1.
                if (group.groupid == (uint)GroupType.GROUPF1 && !roundMembers.Contains((uint)1) && roundMembers.Count >= group.members.Count / 4 && roundMembers.Count > 1)
                {
                    for (i = 0; i < roundMembers.Count; i += 2)
                    {
                        j++;
                        uint atkID = roundMembers[i];
                        uint difID = roundMembers[i + 1];
                        groupList.Add((uint)SelectEmbattleEmbattle(group, atkID, difID, j, dic));
                    }
					gameRounds = PeakednessArenaProxy.PeakednessLobby.GameType.three;
                }


            }
            return dic;
        }
        /// <summary>
        /// Fills match number i in d with the result between atk and dif and returns the winner id,
        /// or 1 while no winner is known; 0 on either side stands for an empty slot.
        /// </summary>
        int SelectEmbattleEmbattle(PeakednessGroup group, uint atk, uint dif, int i, Dictionary<GruopEmbattleType, GruopEmbattleData> d)
        {
            bool recordFound = false;
            int winID = 0;
            GruopEmbattleData data = new GruopEmbattleData();
            if (group.groups.Count > 0)
            {
                // A fight record matches in either orientation; if several records match, the last
                // one found wins.
                for (int j = 0; j < group.groups.Count; j++)
                {
                    if (group.groups[j].atk == atk && group.groups[j].def == dif)
                    {
                        recordFound = true;
                        data = GroupWin(group.groups[j],atk,dif);
                    }
                    if (group.groups[j].atk == dif && group.groups[j].def == atk)
                    {
                        recordFound = true;
                        data = GroupWin(group.groups[j], atk, dif);
                    }
                }
            }
            // Without a fight record the result is inferred from empty slots only.
            if (!recordFound)
            {
                data.SetAckID((int)atk);
                data.SetDifID((int)dif);
                if (atk == 0 || dif == 0)
                {
                    // Two empty slots keep the default winner 1, so the bracket stops advancing
                    // after this match.
                    if (atk == 0 && dif == 0)
                    {
                        data.SetWin(true);
                    }
                    else
                    {
                        if (atk == 0)
                        {
                            // One empty slot gives a bye: the present player is winner without a
                            // fight. Example: atk 0 and dif 57 makes 57 the winner with win false.
                            data.SetWinID((int)dif);
                            data.SetWin(false);
                        }
                        if (dif == 0)
                        {
                            data.SetWinID((int)atk);
                            data.SetWin(true);
                        }
                    }
                }
                else
                {
                    // Both players present but no record: the match is pending and the winner
                    // stays 1.
                    data.SetBattleBl(true);
                }
            }
            // Replaces an earlier entry for the same match number.
            if (d.ContainsKey((GruopEmbattleType)i))
            {
                d[(GruopEmbattleType)i] = data;
            }
            else
            {
                d.Add((GruopEmbattleType)i, data);
            }
            return data.GetWinID;
        }
        /// <summary>
        /// Converts a server fight record into match data, keeping the bracket's atk and def order
        /// for display. Any nonzero winCount means the record's attacker won; zero means its
        /// defender won. Example: a record with atk 9, def 4 and winCount 0 gives winner 4 and win
        /// false.
        /// </summary>
        GruopEmbattleData GroupWin(GroupInfoFight fight,uint atk, uint def)
        {
            int winID= 0;
            GruopEmbattleData data = new GruopEmbattleData();
            data.SetAckID((int)atk);
            data.SetDifID((int)def);
            data.SetWin(fight.winCount  == 0 ? false : true);
            if (fight.winCount > 0)
            {
                winID = (int)fight.atk;
                data.SetWinID((int)fight.atk);
            }
            else
            {
                winID = (int)fight.def;
                data.SetWinID((int)fight.def);
            }
            return data;
        }

        /// <summary>
        /// Index echoed by the last summary reply, so callers can ask for the next batch.
        /// </summary>
        uint logbuchIndex;

        public  uint LogbuchIndex { get { return logbuchIndex; } }

        /// <summary>
        /// 我所属的分组
        /// </summary>
        public int GetGrouping { get { return grouping; } }

        public bool GetUp { get { return up; } }


        /// <summary>
        /// Raw openTime from the last progress reply, without serverTime added.
        /// </summary>
        uint openTime;
        /// <summary>
        /// 开启时间
        /// </summary>
        public uint OpenTime { get { return openTime; } }

        /// <summary>
        /// Stage cast from the progress state number, using the EmbattleType order.
        /// </summary>
        PeakednessPlayerData.EmbattleType type;
        /// <summary>
        /// 当前类型
        /// </summary>
        public PeakednessPlayerData.EmbattleType CurrentType { get { return type; } }

        /// <summary>
        /// Cast from the progress reply's mode; a mode of 0 would give a value that matches neither
        /// member.
        /// </summary>
        public enum PeakednessMode
        {
            one = 1,
            three = 2,
        }
        PeakednessMode modeType = PeakednessMode.one;
        public PeakednessMode GetModeType { get { return modeType; } }
        bool isJoin;
        /// <summary>
        /// 是否参加
        /// </summary>
        public bool IsJoin { get { return isJoin; } }

        /// <summary>
        /// Screen state picked by SetUiState; states 7 and 8 both map to eighth.
        /// </summary>
        public enum UIProgressType
        {
            idle,
            signup,
            race1,
            trenuidle,
            trenu,
            eighth,
            eighthidle,
            Less,
            final,
            close,
			race1_final
        }
        /// <summary>
        /// 界面状态数据
        /// </summary>
        public class UIStateData
        {
            /// <summary>
            /// Stage shown on screen. It keeps its last value when a progress reply for some states
            /// arrives with openTime 0.
            /// </summary>
            UIProgressType type;
            public void SetType(UIProgressType value)
            {
                type = value;
            }
            public UIProgressType GetStateType
            {
                get { return type; }
            }
            /// <summary>
            /// For most states a deadline, serverTime plus openTime; for state 1 and state 10 the
            /// raw value from the reply instead.
            /// </summary>
            double time;
            public void SetTime(double value)
            {
                time = value;
            }
            public double GetTime { get { return time; } }

            public void Setloop(int value)
            {
                loop = value;
            }
            /// <summary>
            /// Round counter copied from the reply for states 3, 6, 7 and 8; other states leave the
            /// old value.
            /// </summary>
            int loop;
            public int GetLoop { get { return loop; } }
        }
        /// <summary>
        /// Single instance that is updated in place, so screens holding it see changes.
        /// </summary>
        UIStateData uistate = new UIStateData();

        public UIStateData GetUIState { get { return uistate; } }

        /// <summary>
        /// 大乱斗排名
        /// </summary>
        List<Race1Rank> race1Rank = new List<Race1Rank>();
        /// <summary>
        /// 大乱斗排名
        /// </summary>
        public List<Race1Rank> Race1Rank { get { return race1Rank; } }
        /// <summary>
        /// 玩家数据
        /// </summary>
        Dictionary<uint, SanGuo.Protocol.RoleShowInfo> raceRankPlayer = new Dictionary<uint, SanGuo.Protocol.RoleShowInfo>();
        /// <summary>
        /// Shared cache of player show info by user id, filled by role-forms replies and checked
        /// before every new show-info request.
        /// </summary>
        public Dictionary<uint, SanGuo.Protocol.RoleShowInfo> RaceRankPlayer { get { return raceRankPlayer; } }

        /// <summary>
        /// An empty ranking keeps the previous list; otherwise the list is replaced by a copy.
        /// </summary>
        public void SetRace1Rank(NGAckRace1Rank msg)
        {
            if (msg.ranks.Count > 0)
            {
                // Copied so later changes to the message do not reach the stored ranking.
                race1Rank = new List<Race1Rank>(msg.ranks);
                List<RoleFormReqForms> form = new List<RoleFormReqForms>();
                for (int i = 0; i < msg.ranks.Count; i++)
                {
                    if (!raceRankPlayer.ContainsKey(msg.ranks[i].uid))
                    {
                        RoleFormReqForms f = new RoleFormReqForms();
                        f.dwUserId = msg.ranks[i].uid;
                        form.Add(f);
                    }
                }
                if (form.Count > 0)
                {
                    // Only players missing from the cache are requested, with the show-only flag
                    // set to 1.
                    SendReqFormsInfoList(GameConst.NOTIFY_RACE1_RANK_INIT, form, (byte)1);
                }
            }
        }
        /// <summary>
        /// Upserts each returned player: an existing entry is overwritten, a new one is added.
        /// </summary>
        public void SetRaceRankPlayer(NGAckRoleFormsInfo msg)
        {
            if (msg.vecShowInfoWithForms.Count > 0)
            {
                for (int i = 0; i < msg.vecShowInfoWithForms.Count; i++)
                {
                    if (raceRankPlayer.ContainsKey(msg.vecShowInfoWithForms[i].dwUserId))
                        raceRankPlayer[msg.vecShowInfoWithForms[i].dwUserId] = msg.vecShowInfoWithForms[i].showInfo;
                    else
                        raceRankPlayer.Add(msg.vecShowInfoWithForms[i].dwUserId, msg.vecShowInfoWithForms[i].showInfo);
                }
            }
        }

        /// <summary>
        /// Picks the show info for championUid out of any role-forms reply; other players are
        /// ignored here.
        /// </summary>
        public void SetChampionPlayer(NGAckRoleFormsInfo msg)
        {
            if (msg.vecShowInfoWithForms.Count > 0)
            {
                for (int i = 0; i < msg.vecShowInfoWithForms.Count; i++)
                {
                    if (championUid == msg.vecShowInfoWithForms[i].dwUserId)
                    {
                        championInfo = msg.vecShowInfoWithForms[i].showInfo;
                    }
                }
            }
        }
        /// <summary>
        /// Copies stage, countdown, join flag and mode straight from the reply, then derives the
        /// screen state and the next refresh.
        /// </summary>
        public void SetPeakednessProgress(NGAckProgress msg)
        {
            type = (PeakednessPlayerData.EmbattleType)msg.state;
            openTime = msg.openTime;
            // Any nonzero join value counts as joined.
            isJoin = msg.join == 0 ? false : true;
            modeType = (PeakednessMode)msg.mode;
            SetUiState(msg);
        }
        public void SetIsJoin(bool bl)
        {
            isJoin = bl;
        }
        /// <summary>
        /// 战报条数
        /// </summary>
        int logCount;

        /// <summary>
        /// Size of the rolling battle-log text buffer.
        /// </summary>
        int maxCount = 50;
        /// <summary>
        /// 设置界面数据 
        /// </summary>
        /// <param name="msg"></param>
        void SetUiState(NGAckProgress msg)
        {
            // For most stages openTime is the time left in the stage: the deadline is serverTime
            // plus openTime, and SendReqProgress is scheduled with openTime as delay so the client
            // re-asks when the stage should end. Example: openTime 300 at serverTime 10000 gives a
            // deadline of 10300 and a refresh 300 later. A zero openTime in states 2 to 6 or 9
            // leaves the screen state untouched.
            switch (msg.state)
            {
                case 0:
                    uistate.SetType(UIProgressType.idle);
                    // The idle state always re-requests last season's ranking so the idle screen
                    // can show it.
                    SendLastInfo();
                    if (msg.openTime != 0)
                    {
                        // In idle only the refresh is scheduled; the shown time is not updated.
                        Game.GetTimeManager().AddCallback(() =>
                        {
                            SendReqProgress();
                        }, (float)msg.openTime);
                    }
                    break;
                case 2://报名时间
                    if (msg.openTime != 0)
                    {
                        uistate.SetType(UIProgressType.signup);
                        uistate.SetTime(msg.openTime + Game.GetTimeManager().serverTime);
                        Game.GetTimeManager().AddCallback(() =>
                         {
                             SendReqProgress();
                         }, (float)msg.openTime);
                    }

                    break;
                case 3://大乱斗;
                    if (msg.openTime != 0)
                    {

                        uistate.SetType(UIProgressType.race1);
                        uistate.SetTime(msg.openTime + Game.GetTimeManager().serverTime);
                        // The race1 screen also takes the reply's round counter.
                        uistate.Setloop((int)msg.loop);
                        Game.GetTimeManager().AddCallback(() =>
                        {
                            SendReqProgress();
                        }, (float)msg.openTime);
                    }
                    break;
                case 4://前七十二大乱斗
                    if (msg.openTime != 0)
                    {
                        // State 4 shows the race1_final screen.
                        uistate.SetType(UIProgressType.race1_final);
                        uistate.SetTime(msg.openTime + Game.GetTimeManager().serverTime);
                        Game.GetTimeManager().AddCallback(() =>
                        {
                            SendReqProgress();
                        }, (float)msg.openTime);
                    }
                    break;
                case 5:
                    if (msg.openTime != 0)
                    {
                        // State 5 is the pause before the bloodbath stage.
                        uistate.SetType(UIProgressType.trenuidle);
                        uistate.SetTime(msg.openTime + Game.GetTimeManager().serverTime);
                        Game.GetTimeManager().AddCallback(() =>
                        {
                            SendReqProgress();
                        }, (float)msg.openTime);
                    }
                    break;
                case 6://血战
                    if (msg.openTime != 0)
                    {

                        uistate.SetType(UIProgressType.trenu);
                        uistate.SetTime(msg.openTime + Game.GetTimeManager().serverTime);
                        uistate.Setloop((int)msg.loop);
                        Game.GetTimeManager().AddCallback(() =>
                        {
                            SendReqProgress();
                        }, (float)msg.openTime);
                    }
                    break;
                case 8:
                    // State 8 shares the eighth screen type with state 7 and also takes the round
                    // counter.
                    uistate.SetType(UIProgressType.eighth);
                    uistate.SetTime(msg.openTime + Game.GetTimeManager().serverTime);
                    uistate.Setloop((int)msg.loop);
                    if (msg.openTime != 0)
                    {
                        Game.GetTimeManager().AddCallback(() =>
                        {
                            SendReqProgress();
                        }, (float)msg.openTime);
                        uistate.SetTime(msg.openTime + Game.GetTimeManager().serverTime);
                    }
                    break;
                case 7:
                    // State 7 sets the type and loop even when openTime is 0; the time and refresh
                    // need a nonzero openTime.
                    uistate.SetType(UIProgressType.eighth);
                    uistate.Setloop((int)msg.loop);
                    if (msg.openTime != 0)
                    {
                        Game.GetTimeManager().AddCallback(() =>
                        {
                            SendReqProgress();
                        }, (float)msg.openTime);
                        uistate.SetTime(msg.openTime + Game.GetTimeManager().serverTime);
                    }
                    break;
                case 1://间隔时间
                    if (msg.openTime != 0)
                    {
                        uistate.SetType(UIProgressType.Less);
                        // In the interval state a nonzero openTime is stored raw, not added to
                        // serverTime, unlike most other stages.
                        uistate.SetTime(msg.openTime);
                        Game.GetTimeManager().AddCallback(() =>
                        {
                            SendReqProgress();
                        }, (float)msg.openTime);
                    }
                    else
                    {
                        uistate.SetType(UIProgressType.Less);
                        // With openTime 0 the reply's loop value is shown as the time instead.
                        uistate.SetTime((double)msg.loop);
                    }
                    break;
                case 9:
                    if (msg.openTime != 0)
                    {
                        uistate.SetType(UIProgressType.eighthidle);
                        uistate.SetTime(msg.openTime + Game.GetTimeManager().serverTime);
                        Game.GetTimeManager().AddCallback(() =>
                        {
                            SendReqProgress();
                        }, (float)msg.openTime);
                    }
                    break;
                case 10:
                    // Closing stage: no refresh is scheduled, so progress polling stops here until
                    // something else calls SendReqProgress.
                    uistate.SetType(UIProgressType.close);
                    uistate.SetTime(msg.openTime);
                    break;

            }
        }
        /// <summary>
        /// 大乱斗战报
        /// </summary>
        List<Race1Summary> logbuch = new List<Race1Summary>();

        /// <summary>
        ///  战报文字
        /// </summary>
        List<string> logbuchText = new List<string>();



        /// <summary>
        /// 设置战报
        /// </summary>
        /// <param name="msg"></param>
        public void SetPeakednessLogbuch(NGAckRace1Summary msg)
        {
            // Each item becomes one localized line built from a key chosen at random among four:
            // "TopCup000" plus 20 to 23 when win is 0, or 16 to 19 otherwise, formatted with the
            // attacker and defender.
            logbuchIndex = msg.index;
            // A new Random per call; the pick only varies the wording of the line.
            System.Random rad = new System.Random();
            if (msg.items.Count > 0)
            {
                for (int i = 0; i < msg.items.Count; i++)
                {
                    // logCount keeps growing across calls and decides whether a line is appended
                    // or overwrites a slot.
                    logCount++;
                    string logLine = string.Empty;
                    string body = "TopCup000";
                    if (msg.items[i].win == 0)
                    {
                        body += rad.Next(20, 24).ToString();
                        logLine = string.Format("{0}\n", Game.GetLanguageByKey(body, msg.items[i].atk,msg.items[i].def));
                    }
                    else
                    {
                        body += rad.Next(16, 20).ToString();
                        logLine = string.Format("{0}\n", Game.GetLanguageByKey(body, msg.items[i].atk, msg.items[i].def));
                    }
                    if (logCount > maxCount)
                    {


                        int index = logCount % maxCount;
                        logbuchText[index] = logLine;
                    }
                    else
                    {
                        logbuchText.Add(logLine);
                    }
                       

                }
            }
        }

        /// <summary>
        /// Returns a new list holding the buffer slots in reverse order; the stored buffer is not
        /// changed.
        /// </summary>
        public List<string> LogBuchList()
        {
            List<string> lines = new List<string>();
            if (logbuchText.Count > 0)
            {
                for (int i = logbuchText.Count - 1; i >= 0; i--)
                {
                    lines.Add(logbuchText[i]);
                }
               
            }
            return lines;
        }

        /// <summary>
        /// 上一届排行榜
        /// </summary>
        List<uint> lastRankList = new List<uint>();
        /// <summary>
        /// Last season's ranking in server order; the first entry is also taken as champion.
        /// </summary>
        public List<uint> GetLastRankList { get { return lastRankList; } }
        /// <summary>
        /// 设置上届排行版信息
        /// </summary>
        /// <param name="info"></param>
        public void SetLastRankList(NGAckLastInfo info)
        {
            // Clearing first means an empty reply leaves an empty ranking and no champion.
            lastRankList.Clear();
            championUid = 0;
            championInfo = null; ;
            List<RoleFormReqForms> forms = new List<RoleFormReqForms>();
            if (info.uids.Count >0)
            {
                championUid = info.uids[0];
                for (int i = 0;i < info.uids.Count;i++)
                {
                    lastRankList.Add( info.uids[i]);
                    RoleFormReqForms form = new RoleFormReqForms();
                    form.dwUserId = info.uids[i];
                    forms.Add(form);
                }
            }
            if (forms.Count > 0)
            {
                // Every ranked player is requested, even those already cached, so the champion's
                // info is set again when the reply arrives.
                SendReqFormsInfoList(GameConst.NOTIFY_RACE1_RANK_INIT, forms, (byte)1);
            }
        }

        /// <summary>
        /// This field is not read or written by the code in this class.
        /// </summary>
        Dictionary<uint, FightLog> peakednessFigheLog = new Dictionary<uint, FightLog>();
        /// <summary>
        /// Brawl fights the local player attacked in, keyed "atk_def" and then by fight id; not
        /// cleared between replies, so entries build up and the same fight id is overwritten.
        /// </summary>
        Dictionary<string, Dictionary<uint,FightLog>> myRace1ReportDic = new Dictionary<string, Dictionary<uint, FightLog>>();
        /// <summary>
        /// Bloodbath fights with the local player on either side, under an extended key; cleared on
        /// each reply, and a repeated fight is appended again rather than replaced.
        /// </summary>
        Dictionary<string, List<FightLog>> myRace2ReportDic = new Dictionary<string, List<FightLog>>();
        /// <summary>
        /// All bloodbath fights in the reply, keyed then by fight id; cleared on each reply.
        /// </summary>
        Dictionary<string, Dictionary<uint, FightLog>> reportDic = new Dictionary<string, Dictionary<uint, FightLog>>();
        /// <summary>
        /// 大乱斗阵容表
        /// </summary>
        public Dictionary<string, Dictionary<uint,FightLog>> GetMyRace1ReportDic { get { return myRace1ReportDic; } }
        /// <summary>
        /// 血战阵容表
        /// </summary>
        public Dictionary<string, List<FightLog>> GetMyRace2ReportDic { get { return myRace2ReportDic; } }

        public Dictionary<string, Dictionary<uint, FightLog>> GetReportDic { get { return reportDic; } }

        /// <summary>
        /// Client copy of one fight-log entry, plus the formations of both sides when the reply
        /// includes them.
        /// </summary>
        public class FightLog
        {
            public FightLog()
            { }
            /// <summary>
            /// Only a win value of exactly 1 counts as a win for the attacker.
            /// </summary>
            public FightLog(GroupLog log)
            {
                SetID(log.id);
                SetAtkID(log.atkuid);
                SetDefID(log.defuid);
                SetAtkpower(log.atkpower);
                SetDefpower(log.defpower);
                SetGroupid(log.groupid);
                SetGroupsize(log.groupsize);
                SetWin(log.win == 1);
            }
            /// <summary>
            /// id
            /// </summary>
            uint id;
            public uint GetID { get { return id; } }
            public void SetID(uint id)
            {
                this.id = id;
            }
            /// <summary>
            /// 攻击id
            /// </summary>
            uint atkID;
            public uint GetAtkID { get { return atkID; } }
            public void SetAtkID(uint id)
            {
                atkID = id;
            }

            /// <summary>
            /// 防守id
            /// </summary>
            uint defID;
            public uint GetDefID { get { return defID; } }
            public void SetDefID(uint id)
            {
                defID = id;
            }
            /// <summary>
            /// 攻击
            /// </summary>
            uint atkpower;
            public uint GetAtkpower { get { return atkpower; } }
            public void SetAtkpower(uint id)
            {
                atkpower = id;
            }

            /// <summary>
            /// 防守
            /// </summary>
            uint defpower;
            public uint GetDefpower { get { return defpower; } }
            public void SetDefpower(uint id)
            {
                defpower = id;
            }
            uint groupid;
            public uint GetGroupid { get { return groupid; } }
            public void SetGroupid(uint id)
            {
                groupid = id;
            }
            uint groupsize;
            public uint GetGroupsize { get { return groupsize; } }
            public void SetGroupsize(uint id)
            {
                groupsize = id;
            }
            bool win;
            public bool GetWin { get { return win; } }
            public void SetWin(bool win)
            {
                this.win = win;
            }

            /// <summary>
            /// Stays null when the reply has no formation matching the attacker's uid and form id.
            /// </summary>
            FormInfo atkInfo;
            public FormInfo GetAtkInfo { get { return atkInfo; } }

            public void SetAtkInfo(FormInfo info)
            {
                atkInfo = info;
            }

            FormInfo defInfo;

            public FormInfo GetDefInfo { get { return defInfo; } }

            public void SetDefInfo(FormInfo info)
            {
                defInfo = info;
            }
        }
        /// <summary>
        /// 血战对手数据
        /// </summary>
        public class OpponentPlayer
        {
            int uid;
            List<IDCount> win;
        }

        /// <summary>
        /// 血战下注需要的数据
        /// </summary>
        public enum GameType
        {
            /// <summary>
            /// Rounds built by SetGroupData: one, two or three.
            /// </summary>
            one = 1,
            two = 2,
            three = 3,
        }
        /// <summary>
        /// Bet entries identified by bet type plus uid; replaced by bet-info replies and patched by
        /// bet and change replies.
        /// </summary>
        List<BetInfo> betInfoList = new List<BetInfo>();

        public List<BetInfo> GetBetInfoList { get { return betInfoList; } }


        /// <summary>
        /// Rebuilds the player's fight logs and win counts from one reply. The brawl pass stores
        /// only fights the local player attacked; the bloodbath pass counts fights on either side.
        /// Both passes collect fighters with no cached show info into one deduplicated list and
        /// request them once at the end.
        /// </summary>
        public void SetPeakednessFightLog(NGAckUserGroupLog log)
        {
            // The counters are reset here, so they reflect only this reply, even though the brawl
            // dictionary keeps older entries.
            maxBattle = 0;
            battleWin = 0;
            List<RoleFormReqForms> form = new List<RoleFormReqForms>();
            List<uint > id = new List<uint>();
            PlayerProxy player = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            if (log.race1logs.Count > 0)
            {
                for (int i = 0; i < log.race1logs.Count; i++)
                {
                    if (!raceRankPlayer.ContainsKey(log.race1logs[i].atkuid) && !id.Contains(log.race1logs[i].atkuid))
                    {
                        id.Add(log.race1logs[i].atkuid);
                    }
                    if (!raceRankPlayer.ContainsKey(log.race1logs[i].defuid)&&!id.Contains(log.race1logs[i].defuid))
                    {
                        id.Add(log.race1logs[i].defuid);
                    }
                    // Key "atk_def", so repeated meetings of the same pair share a key and are
                    // told apart by fight id.
                    string key = string.Format("{0}_{1}", log.race1logs[i].atkuid, log.race1logs[i].defuid);
					FightLog value = new FightLog (log.race1logs[i]);                  
                    if (log.race1form.Count > 0)
                    {
                        // The formation must match both uid and form id, so a player using several
                        // formations gets the right one for each fight.
                        for (int j = 0;j < log.race1form.Count;j++)
                        {
                            if (log.race1form[j].uid == log.race1logs[i].atkuid&&log.race1form[j].formid==log.race1logs[i].atkform)
                            {
                                value.SetAtkInfo(log.race1form[j]);
                            }
                            if (log.race1form[j].uid == log.race1logs[i].defuid && log.race1form[j].formid == log.race1logs[i].defform)
                            {
                                value.SetDefInfo(log.race1form[j]);
                            }
                        }
                    }
                    // Brawl fights count only when the local player attacked.
                    if (log.race1logs[i].atkuid == player.playerBaseInfo.userID)
                    {
                        maxBattle++;
                        if (log.race1logs[i].win == 1)
                        {
                            battleWin++;
                        }
                        if (myRace1ReportDic.ContainsKey(key))
                        {
                            Dictionary<uint, FightLog> logsById = myRace1ReportDic[key];
                            if (logsById.ContainsKey(log.race1logs[i].id))
                            {
                                logsById[log.race1logs[i].id] = value;
                            }
                            else
                            {
                                logsById.Add(log.race1logs[i].id, value);
                            }
                        }
                        else
                        {
                            Dictionary<uint, FightLog> logsById = new Dictionary<uint, FightLog>();
                            if (logsById.ContainsKey(log.race1logs[i].id))
                            {
                                logsById[log.race1logs[i].id] = value;
                            }
                            else
                            {
                                logsById.Add(log.race1logs[i].id, value);
                            }
                            myRace1ReportDic.Add(key, logsById);
                        }
                    }
                }
            }


            // Unlike the brawl dictionary, the bloodbath dictionaries are rebuilt from this reply
            // alone.
            myRace2ReportDic.Clear();
            reportDic.Clear();

            if (log.race2logs.Count > 0)
            {
                for (int i = 0; i < log.race2logs.Count; i++)
                {
                    if (!raceRankPlayer.ContainsKey(log.race2logs[i].atkuid) && !id.Contains(log.race2logs[i].atkuid))
                    {
                        id.Add(log.race2logs[i].atkuid);
                    }
                    if (!raceRankPlayer.ContainsKey(log.race2logs[i].defuid) && !id.Contains(log.race2logs[i].defuid))
                    {
                        id.Add(log.race2logs[i].defuid);
                    }
                    string key = string.Format("{0}_{1}", log.race2logs[i].atkuid, log.race2logs[i].defuid);
                    FightLog value = new FightLog(log.race2logs[i]);
                    if (log.race2form.Count > 0)
                    {
                        for (int j = 0; j < log.race2form.Count; j++)
                        {
                            if (log.race2form[j].uid == log.race2logs[i].atkuid && log.race2form[j].formid == log.race2logs[i].atkform)
                            {
                                value.SetAtkInfo(log.race2form[j]);
                            }
                            if (log.race2form[j].uid == log.race2logs[i].defuid && log.race2form[j].formid == log.race2logs[i].defform)
                            {
                                value.SetDefInfo(log.race2form[j]);
                            }
                        }
                    }
                    // Bloodbath fights count when the local player is on either side.
                    if (log.race2logs[i].atkuid == player.playerBaseInfo.userID || log.race2logs[i].defuid == player.playerBaseInfo.userID)
                    {
                        maxBattle++;
                        if (log.race2logs[i].atkuid == player.playerBaseInfo.userID && log.race2logs[i].win == 1)
                        {
                            battleWin++;
                        }
                        // As defender the player wins when the attacker's win value is anything
                        // but 1.
                        if (log.race2logs[i].defuid == player.playerBaseInfo.userID && log.race2logs[i].win != 1)
                        {
                            battleWin++;
                        }

                        // The key gains "_", the group id and 100 minus the group size, with no
                        // separator. Example: atk 11, def 22, group 3, size 8 gives "11_22_392".
                        // The subtraction mixes int and uint and is done as long, so a size above
                        // 100 gives a negative number. Only the player's own fights get this
                        // longer key.
                        key = key + "_" + log.race2logs[i].groupid.ToString() + (100 - log.race2logs[i].groupsize).ToString();
                        if (myRace2ReportDic.ContainsKey(key))
                        {
                            myRace2ReportDic[key].Add(value);
                        }
                        else
                        {
                            List<FightLog> logs = new List<FightLog>();
                            logs.Add(value);
                            myRace2ReportDic.Add(key, logs);
                        }
                    }


                    // Fights without the local player stay under the short "atk_def" key here; the
                    // player's own fights use the extended key from above.
                    if (reportDic.ContainsKey(key))
                    {
                        Dictionary<uint, FightLog> logsById = reportDic[key];
                        if (logsById.ContainsKey(log.race2logs[i].id))
                        {
                            logsById[log.race2logs[i].id] = value;
                        }
                        else
                        {
                            logsById.Add(log.race2logs[i].id, value);
                        }
                    }
                    else
                    {
                        Dictionary<uint, FightLog> logsById = new Dictionary<uint, FightLog>();
                        if (logsById.ContainsKey(log.race2logs[i].id))
                        {
                            logsById[log.race2logs[i].id] = value;
                        }
                        else
                        {
                            logsById.Add(log.race2logs[i].id, value);
                        }
                        reportDic.Add(key, logsById);
                    }
                }
            }
            if (id.Count > 0)
            {
                for (int n = 0; n < id.Count; n++)
                {
                    RoleFormReqForms f = new RoleFormReqForms();
                    f.dwUserId = id[n];
                    form.Add(f);
                }
            }
            if (form.Count > 0)
            {
                // One request covers every unknown fighter from both passes.
                SendReqFormsInfoList(GameConst.NOTIFY_RACE1_RANK_INIT, form, (byte)1);
            }
        }

        
        /// <summary>
        /// Replaces the whole list with a copy of the server's list, then asks for show info of bet
        /// targets not yet cached.
        /// </summary>
        public void SetBetInfo(NGAckBetInfo info)
        {
            betInfoList = new List<BetInfo>(info.info);
            if (betInfoList.Count > 0)
            {
                List<RoleFormReqForms> forms = new List<RoleFormReqForms>();
                for (int i = 0; i < betInfoList.Count; i++)
                {
                    if (!raceRankPlayer.ContainsKey(betInfoList[i].uid))
                    {
                        RoleFormReqForms form = new RoleFormReqForms();
                        form.dwUserId = betInfoList[i].uid;
                        forms.Add(form);
                    }
                }
                if (forms.Count > 0)
                {
                    SendReqFormsInfoList(GameConst.NOTIFY_RACE1_RANK_INIT, forms, (byte)1);
                }
            }
        }

        /// <summary>
        /// Updates the level of the first entry with the same bet type and uid and returns; with no
        /// match a new entry is appended. Example: an entry of type 1 for uid 42 at level 1 and a
        /// reply with type 1, uid 42, level 3 become level 3; a reply for uid 43 adds a new entry.
        /// </summary>
        public void SetBetInfo(NGAckBetDo info)
        {
            if (betInfoList.Count > 0)
            {
                for (int i = 0; i < betInfoList.Count; i++)
                {
                    if (info.bettype == betInfoList[i].bettype && info.uid == betInfoList[i].uid)
                    {
                        betInfoList[i].level = info.betlevel;
                        return;
                    }
                }
            }
            BetInfo it = new BetInfo();
            it.level = info.betlevel;
            it.uid = info.uid;
            it.bettype = info.bettype;
            betInfoList.Add(it);
        }
        /// <summary>
        /// Retargets the first entry matching type and source uid; a reply with no match is
        /// ignored.
        /// </summary>
        public void SetBetChange(NGAckBetChange info)
        {
            if (betInfoList.Count >0)
            {
                for (int i = 0; i < betInfoList.Count; i++)
                {
                    if (info.bettype == betInfoList[i].bettype && info.uidsrc == betInfoList[i].uid)
                    {
                        betInfoList[i].uid = info.uiddst;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Number of the local player's fights in the last fight-log reply: brawl fights as
        /// attacker plus bloodbath fights on either side.
        /// </summary>
        int maxBattle = 0;
        public int MaxBattle { get { return maxBattle; } }

        /// <summary>
        /// Wins among those fights, counting a defended bloodbath fight as won when the attacker
        /// did not win.
        /// </summary>
        int battleWin = 0;
        public int BattleWin { get { return battleWin;} }
    }



   

  
   
}
