/*
 * Tracks the team PVE challenge for the client, with one proxy object that handles server replies
 * and static methods that send requests. HandleMSG takes each subscribed reply, checks the error
 * number in its header, decodes the body from data.buf, and passes the result to the single
 * PlayerTeamChallenge held by the proxy. Many handlers then send a notification so that other
 * listeners can refresh. The static Send methods serialize a request, or send a null stream when
 * there is no body, to the game server. The static FightMonsterID links SendGetGround to a later
 * SendReqTeamBattleSubmit, so the get-ground request must be sent before the battle record is
 * submitted.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using System.IO;

public class TeamPVEProxy : NetProxy
{
    public static string NAME = "TeamPVEProxy";
    /// <summary>
    /// The only challenge model this proxy updates. It is created once with the proxy and never
    /// replaced, so readers of TeamChallenge always get the same instance and see every change the
    /// handlers make.
    /// </summary>
    private PlayerTeamChallenge teamChallenge = new PlayerTeamChallenge();
    public PlayerTeamChallenge TeamChallenge
    {
        get{ return teamChallenge; }
    }
    //抓取服务器向客户端发送的服务号
    private List<int> mListMSGInitersts = new List<int>()
    {
        RES.RES_GS_PVE_ROOM_CREATE, RES.RES_GS_PVE_ROOM_LIST, RES.RES_GS_PVE_ROOM_JOIN,
        RES.RES_GS_PVE_ROOM_READY, RES.RES_GS_PVE_ROOM_KICK, RES.RES_GS_PVE_ROOM_INFO,
        RES.RES_GS_PVE_ROOM_LEAVE, RES.RES_GS_PVE_BASEINFO_INFO, RES.RES_GS_PVE_GET_GROUND,
        RES.RES_GS_PVE_COMMIT_GROUND, RES.RES_GS_PVE_MATCH_INFO, RES.RES_GS_PVE_RESET,
        RES.RES_GS_PVE_LOCK_TARGET, RES.RES_GS_PVE_RELEASE_TARGET, RES.RES_GS_PVE_ROOM_SUMMARY,
        RES.RES_GS_PVE_MONSTER_DETAIL, RES.RES_GS_PVE_AWARD, RES.RES_GS_PVE_POSS_BOSS,
        RES.RES_GS_PVE_FIRST_AWARD, RES.RES_GS_PVE_GIVEUP_AWARD, RES.RES_GS_PVE_CHALLENGE_DEL
    };
    /// <summary>
    /// Returns the live list, not a copy. Each ID in it has a case in HandleMSG, so an ID added to
    /// the list also needs a case there, or its replies are silently ignored.
    /// </summary>
    public override IList<int> ListMSGInterests()
    {
        return mListMSGInitersts;
    }

    //监听消息
    public override void HandleMSG(INotification notification)
    {
        // The base handler runs first, before any reply is decoded or the model is changed here.
        base.HandleMSG(notification);
        NetEventData MNEData;
        // The same body object is later forwarded unchanged for the get-ground and commit-ground
        // replies, so listeners receive the raw NetEventData.
        MNEData = notification.Body as NetEventData;
        switch (notification.ID)
        {
            case RES.RES_GS_PVE_ROOM_CREATE:
                HandleRoomCreate(MNEData);
                break;

            case RES.RES_GS_PVE_ROOM_LIST:
                HandleRoomList(MNEData);
                break;

            case RES.RES_GS_PVE_ROOM_JOIN:
                HandleRoomJoin(MNEData);
                break;

            case RES.RES_GS_PVE_ROOM_READY:
                HandleRoomReady(MNEData);
                break;

            case RES.RES_GS_PVE_ROOM_KICK:
                HandleRoomKick(MNEData);
                break;

            case RES.RES_GS_PVE_ROOM_INFO:
                HandleRoomInfo(MNEData);
                break;

            case RES.RES_GS_PVE_ROOM_LEAVE:
                HandleRoomLeave(MNEData);
                break;

            case RES.RES_GS_PVE_BASEINFO_INFO:
                HandleBasicInfo(MNEData);
                break;

            case RES.RES_GS_PVE_GET_GROUND:
                // Get-ground is forwarded only on success, after the battle flag is set, so
                // listeners see the flag already true. A failed reply is dropped here.
                if (MNEData.head.uMsgErrno == 0)
                {
                    HandleGetGround();
                    this.SendNotification(RES.RES_GS_PVE_GET_GROUND, notification.Body);
                }
                break;

            case RES.RES_GS_PVE_COMMIT_GROUND:
                // The reverse of get-ground: commit-ground is forwarded only when the server
                // reports an error. A successful commit produces no notification from this proxy.
                if (MNEData.head.uMsgErrno != 0)
                {
                    this.SendNotification(RES.RES_GS_PVE_COMMIT_GROUND, notification.Body);
                }
                break;

            case RES.RES_GS_PVE_MATCH_INFO:
                HandleMatchInfo(MNEData);
                break;

            case RES.RES_GS_PVE_RESET:
                HandleReset(MNEData);
                break;

            case RES.RES_GS_PVE_LOCK_TARGET:
                HandleLockTarget(MNEData);
                break;

            case RES.RES_GS_PVE_RELEASE_TARGET:
                HandleReleaseTarget(MNEData);
                break;

            case RES.RES_GS_PVE_ROOM_SUMMARY:
                HandleRoomSummary(MNEData);
                break;

            case RES.RES_GS_PVE_MONSTER_DETAIL:
                HandleRoomMonsterDetail(MNEData);
                break;

            case RES.RES_GS_PVE_AWARD:
                HandleGetAward(MNEData);
                break;

            case RES.RES_GS_PVE_POSS_BOSS:
                HandlePassBoss(MNEData);
                break;
            case RES.RES_GS_PVE_FIRST_AWARD:
                HandleFirstAward(MNEData);
                break;

            case RES.RES_GS_PVE_GIVEUP_AWARD:
                HandleGiveUpAward(MNEData);
                break;

            case RES.RES_GS_PVE_CHALLENGE_DEL:
                HandleAdvanceRoomDel(MNEData);
                break;
        }
    }

    /// <summary>
    /// Each handler below returns before touching the model when uMsgErrno is nonzero, so a failed
    /// reply leaves the model as it was.
    /// </summary>
    private void HandleAdvanceRoomDel(NetEventData data)
    {
        if (data.head.uMsgErrno != 0)
            return;
        teamChallenge.AckRoomDel();

        // Sent with no body, so listeners must read the new state from TeamChallenge.
        this.SendNotification(RES.RES_GS_PVE_CHALLENGE_DEL);
    }

    private void HandleGiveUpAward(NetEventData data)
    {
        if (data.head.uMsgErrno != 0)
            return;
        teamChallenge.GiveUpAward();

        this.SendNotification(RES.RES_GS_PVE_GIVEUP_AWARD);
    }

    void HandleGetAward(NetEventData data)
    {
        if (data.head.uMsgErrno != 0)
            return;
       
        // Only clears the reward held on the client. The reply body is never read.
        teamChallenge.ClearTeamReward();

        this.SendNotification(RES.RES_GS_PVE_AWARD);
    }

    void HandleRoomCreate(NetEventData data)
    {
        if (data.head.uMsgErrno != 0)
            return;
        NGAckRoomCreate msgdata = new NGAckRoomCreate();
        CommonFunc.ReadMSGByStream<NGAckRoomCreate>(msgdata, data.buf);

        // The server sends the room id as a different numeric type, and it is cast to int here
        // before being stored.
        teamChallenge.AckRoomCreate((int)msgdata.roomId);

        // The create-room window is closed only on success. After an error it stays open.
        Game.GetUIManager().CloseWnd(TeamEstablishRoomWnd.NAME, false);

        this.SendNotification(RES.RES_GS_PVE_ROOM_CREATE);
    }

    void HandleRoomList(NetEventData data)
    {
        if (data.head.uMsgErrno != 0)
            return;
        NGAckRoomList msgdata = new NGAckRoomList();
        CommonFunc.ReadMSGByStream<NGAckRoomList>(msgdata, data.buf);

        teamChallenge.AckRoomList(msgdata.roomlist);

        this.SendNotification(RES.RES_GS_PVE_ROOM_LIST);
    }


    void HandleRoomJoin(NetEventData data)
    {
        if (data.head.uMsgErrno != 0)
        {
            // A failed join asks for the room list again. The lobby type is passed as the bossid
            // field of the list request (see SendRoomList), so the list is reloaded for the same
            // lobby.
            SendRoomList((uint)teamChallenge.getRoomLobby.GetLobbyType);
            return;
        }
        NGAckRoomJoin msgdata = new NGAckRoomJoin();
        CommonFunc.ReadMSGByStream<NGAckRoomJoin>(msgdata, data.buf);

        // A successful join sends no notification of its own. It stores the member and then sends
        // another proxy's sign-change request.
        teamChallenge.AckRoomJoin(msgdata.member);
        PlayerCampNewBattleProxy.SendReqCampNewBattleChangeSign();
    }


    void HandleRoomReady(NetEventData data)
    {
        if (data.head.uMsgErrno != 0)
            return;
        NGAckRoomReady msgdata = new NGAckRoomReady();
        CommonFunc.ReadMSGByStream<NGAckRoomReady>(msgdata, data.buf);

        // The whole decoded message is passed on and no notification follows. Ready, info, reset,
        // lock, release, monster-detail, boss and first-award replies likewise change only the
        // model.
        teamChallenge.AckRoomReady(msgdata);
    }

    void HandleRoomKick(NetEventData data)
    {
        if (data.head.uMsgErrno != 0)
            return;
        NGAckRoomKick msgdata = new NGAckRoomKick();
        CommonFunc.ReadMSGByStream<NGAckRoomKick>(msgdata, data.buf);

        teamChallenge.AckRoomKick(msgdata.uid);

        // Kick, leave and basic-info replies all reuse the ROOM_CREATE notification ID. A listener
        // on that ID therefore refreshes after any of the four.
        this.SendNotification(RES.RES_GS_PVE_ROOM_CREATE);

    }

    void HandleRoomInfo(NetEventData data)
    {
        if (data.head.uMsgErrno != 0)
            return;
        NGAckRoomInfo msgdata = new NGAckRoomInfo();
        CommonFunc.ReadMSGByStream<NGAckRoomInfo>(msgdata, data.buf);

        teamChallenge.AckRoomInfo(msgdata);

    }

    void HandleRoomLeave(NetEventData data)
    {
        if (data.head.uMsgErrno != 0)
            return;
        NGAckRoomLeave msgdata = new NGAckRoomLeave();
        CommonFunc.ReadMSGByStream<NGAckRoomLeave>(msgdata, data.buf);

        teamChallenge.AckRoomLeave(msgdata);


        this.SendNotification(RES.RES_GS_PVE_ROOM_CREATE);
    }

    void HandleBasicInfo(NetEventData data)
    {
        if (data.head.uMsgErrno != 0)
            return;
        NGAckBasicInfo msgdata = new NGAckBasicInfo();
        CommonFunc.ReadMSGByStream<NGAckBasicInfo>(msgdata, data.buf);

        teamChallenge.AckBasicInfo(msgdata);

        this.SendNotification(RES.RES_GS_PVE_ROOM_CREATE);
    }

    void HandleMatchInfo(NetEventData data)
    {
        if (data.head.uMsgErrno != 0)
            return;
        NGAckMatchInfo msgdata = new NGAckMatchInfo();
        CommonFunc.ReadMSGByStream<NGAckMatchInfo>(msgdata, data.buf);

        teamChallenge.AckMatchInfo(msgdata);

        this.SendNotification(RES.RES_GS_PVE_MATCH_INFO);
    }

    void HandleReset(NetEventData data)
    {
        if (data.head.uMsgErrno != 0)
            return;

        // Reset has no body to decode. Only the error number is checked.
        teamChallenge.AckRest();

    }

    void HandleLockTarget(NetEventData data)
    {
        if (data.head.uMsgErrno != 0)
            return;
        NGAckLockTarget msgdata = new NGAckLockTarget();
        CommonFunc.ReadMSGByStream<NGAckLockTarget>(msgdata, data.buf);

        teamChallenge.AckLockTarget(msgdata);
    }

    void HandleReleaseTarget(NetEventData data)
    {
        if (data.head.uMsgErrno != 0)
            return;
        NGAckReleaseTarget msgdata = new NGAckReleaseTarget();
        CommonFunc.ReadMSGByStream<NGAckReleaseTarget>(msgdata, data.buf);

        teamChallenge.AckReleaseTarget(msgdata);

    }

    void HandleRoomSummary(NetEventData data)
    {
        if (data.head.uMsgErrno != 0)
            return;
        NGAckRoomSummary msgdata = new NGAckRoomSummary();
        CommonFunc.ReadMSGByStream<NGAckRoomSummary>(msgdata, data.buf);

        teamChallenge.AckRoomSummary(msgdata.roomlist);

        this.SendNotification(RES.RES_GS_PVE_ROOM_SUMMARY);
    }

    void HandleRoomMonsterDetail(NetEventData data)
    {

        if (data.head.uMsgErrno != 0)
            return;
        NGAckMonsterDetail msgdata = new NGAckMonsterDetail();
        CommonFunc.ReadMSGByStream<NGAckMonsterDetail>(msgdata, data.buf);

        teamChallenge.AckMonsterHp(msgdata);
    }

    void HandlePassBoss(NetEventData data)
    {
        if (data.head.uMsgErrno != 0)
            return;
        NGAckPassBoss msgdata = new NGAckPassBoss();
        CommonFunc.ReadMSGByStream<NGAckPassBoss>(msgdata, data.buf);

        teamChallenge.AckPossBoss(msgdata);
    }

    void HandleFirstAward(NetEventData data)
    {
        if (data.head.uMsgErrno != 0)
            return;
        NGAckFirstAward msgdata = new NGAckFirstAward();
        // The hex-text call gets the same buffer before it is decoded, and its return value is not
        // used here.
        Game.GetNetManager().Buff2HexText(data.buf);
        CommonFunc.ReadMSGByStream<NGAckFirstAward>(msgdata, data.buf);

        teamChallenge.AckFirstAward(msgdata.awards);

    }

    void HandleGetGround()
    {
        // Only sets the battle flag to true. No path in this proxy sets it back to false.
        teamChallenge.SetBattleBl(true);
    }


    /// <summary>
    /// Static, so it is shared by all callers. It holds the monster id from the latest
    /// SendGetGround and stays 0 until that is first called.
    /// </summary>
    public static uint FightMonsterID = 0;
    /// <summary>
    /// 创建房间
    /// </summary>
    /// <param name="data">创建房间请求.</param>
    public static void SendRoomCreate(NGReqRoomCreate data)
    {
        // The new object is replaced at once by the caller's instance, so the caller's own object
        // is what gets serialized.
        NGReqRoomCreate msg = new NGReqRoomCreate();
        msg = data;
        
        MemoryStream memStream = CommonFunc.GetMSGStream<NGReqRoomCreate>(msg);
        // Every request in this proxy goes out with the same final argument of 4.
        Game.GetNetManager().SendProtocolToGS(memStream, REQ.REQ_GS_PVE_ROOM_CREATE, 4);
        msg = null;
        memStream = null;
    }

    public static void SendRoomList(uint type, byte refresh = 0)
    {
        // The type argument goes into the bossid field. refresh defaults to 0 when the caller
        // leaves it out.
        NGReqRoomList dataBuf = new NGReqRoomList { bossid = type, refresh = refresh };
        MemoryStream memStream = CommonFunc.GetMSGStream<NGReqRoomList>(dataBuf);

        Game.GetNetManager().SendProtocolToGS(memStream, REQ.REQ_GS_PVE_ROOM_LIST, 4);

        memStream = null;
    }

    public static void SendRoomJoin(uint roomID, uint bossid)
    {
        // bossid is sent with the room id so the server knows which boss lobby the room belongs
        // to.
        NGReqRoomJoin dataBuf = new NGReqRoomJoin { roomId = roomID, bossid = bossid };
        MemoryStream memStream = CommonFunc.GetMSGStream<NGReqRoomJoin>(dataBuf);
        Game.GetNetManager().SendProtocolToGS(memStream, REQ.REQ_GS_PVE_ROOM_JOIN, 4);

        memStream = null;
    }

    /// <param name="type">准备状态</param>
    public static void SendRoomReady(byte type)
    {

	    // The status byte is passed through as given. Its meaning is set by the caller and the
	    // server.
	    NGReqRoomReady dataBuf = new NGReqRoomReady { status = type };
	    MemoryStream memStream = CommonFunc.GetMSGStream<NGReqRoomReady>(dataBuf);

        Game.GetNetManager().SendProtocolToGS(memStream, REQ.REQ_GS_PVE_ROOM_READY, 4);

        memStream = null;
    }

    /// <param name="uid">The user identifier.</param>
    /// <param name="forbbiden">Forbbiden.</param>
    public static void SendKickMember(uint uid, byte forbbiden)
    {
        // The forbbiden byte travels with the kicked uid in the same request.
        NGReqRoomKick dataBuf = new NGReqRoomKick { uid = uid, forbbiden = forbbiden };
	    MemoryStream memStream = CommonFunc.GetMSGStream<NGReqRoomKick>(dataBuf);

        Game.GetNetManager().SendProtocolToGS(memStream, REQ.REQ_GS_PVE_ROOM_KICK, 4);

        memStream = null;
    }

    public static void SendRoomInfo()
    {
        // Requests with no parameters pass a null stream, so only the protocol ID is sent.
        Game.GetNetManager().SendProtocolToGS(null, REQ.REQ_GS_PVE_ROOM_INFO, 4);
    }

    public static void SendRoomLeave()
    {
        Game.GetNetManager().SendProtocolToGS(null, REQ.REQ_GS_PVE_ROOM_LEAVE, 4);
    }


    public static void SendReset()
    {
        Game.GetNetManager().SendProtocolToGS(null, REQ.REQ_GS_PVE_RESET, 4);
    }

    public static void SendBasicInfo()
    {
        Game.GetNetManager().SendProtocolToGS(null, REQ.REQ_GS_PVE_BASEINFO_INFO, 4);
    }

    public static void SendMatchInfo()
    {
        Game.GetNetManager().SendProtocolToGS(null, REQ.REQ_GS_PVE_MATCH_INFO, 4);
    }

    public static void SendRoomSummary(List<uint> roomID)
    {
        NGReqRoomSummary dataBuf = new NGReqRoomSummary();

        // A null list throws at Count. An empty list skips the loop, and a request with no room
        // ids is still sent.
        if (roomID.Count > 0)
        {
            for (int i = 0; i < roomID.Count; i++)
            {
                // Ids are copied one by one in the caller's order, so the order and any duplicates
                // reach the server unchanged.
                dataBuf.roomids.Add(roomID[i]);
            }
        }
        MemoryStream memStream = CommonFunc.GetMSGStream<NGReqRoomSummary>(dataBuf);
        Game.GetNetManager().SendProtocolToGS(memStream, REQ.REQ_GS_PVE_ROOM_SUMMARY, 4);

        dataBuf = null;
        memStream = null;
    }

    public static void SendRoomMonsterDetail(uint monsterID)
    {
        NGReqMonsterDetail dataBuf = new NGReqMonsterDetail { monsterID = monsterID };
        MemoryStream memStream = CommonFunc.GetMSGStream<NGReqMonsterDetail>(dataBuf);

        Game.GetNetManager().SendProtocolToGS(memStream, REQ.REQ_GS_PVE_MONSTER_DETAIL, 4);

        memStream = null;
    }
  
    public static void SendGetGround(NGReqGetGround info)
    {
        NGReqGetGround dataBuf = new NGReqGetGround();
        dataBuf = info;
        // Stores the monster id for SendReqTeamBattleSubmit to read later. A second get-ground
        // before submitting overwrites it, so the submission carries the latest id.
        FightMonsterID = dataBuf.monsterID;

        MemoryStream memStream = CommonFunc.GetMSGStream<NGReqGetGround>(dataBuf);
        Game.GetNetManager().SendProtocolToGS(memStream, REQ.REQ_GS_PVE_GET_GROUND, 4);

        dataBuf = null;
        memStream = null;
    }

    public static void SendReqTeamBattleSubmit(byte[] buff)
    {
        // The record length is cast to ushort. A record of 70000 bytes is sent with buffLen 4464
        // (70000 minus 65536), and a null buff throws at buff.Length.
        NGReqCommitGround dataBuf = new NGReqCommitGround
        {
            record = buff,
            buffLen=(ushort)buff.Length,
            monsterID = FightMonsterID
        };

        MemoryStream memStream = CommonFunc.GetMSGStream<NGReqCommitGround>(dataBuf);

        Game.GetNetManager().SendProtocolToGS(memStream, REQ.REQ_GS_PVE_COMMIT_GROUND, 4);
        memStream = null;
        dataBuf = null;
    }

    public static void SendReqGetAward()
    {
        // The award reply handled above clears the client-side reward only after the server
        // succeeds.
        Game.GetNetManager().SendProtocolToGS(null, REQ.REQ_GS_PVE_AWARD, 4);
    }
    public static void SendReqGiveUpAward()
    {
        // The give-up reply is handled by HandleGiveUpAward, which updates the model only when the
        // error number is 0.
        Game.GetNetManager().SendProtocolToGS(null, REQ.REQ_GS_PVE_GIVEUP_AWARD, 4);
    }

}
