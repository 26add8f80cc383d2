/*
 * Keeps the client side of a timed camp battle event. Every request goes to the game server
 * through `Game.GetNetManager()`. Each reply comes back through `HandleMSG`, which hands it to a
 * matching `RetrunAck…` handler. A handler either fills the shared caches and sends a UI
 * notification, or chains further requests: a finished route asks for fresh team data, and a
 * ranking reply asks for role show info before the UI hears anything. The lower region works out
 * from server time and config rows whether the event is open, and how far a team has moved along
 * the spot-line table.
 */
using System;
using UnityEngine;
using System.IO;
using System.Collections;
using System.Xml.Serialization;
using System.Collections.Generic;
using SanGuo.Protocol;
using SanGuo.DB;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;

/// <summary>
/// Proxy whose dictionaries are shared state. They are rebuilt or patched only by the reply
/// handlers below, and read by the UI after the matching notification.
/// </summary>
public class PlayerCampNewBattleProxy : NetProxy {
    public static new String NAME = "PlayerCampNewBattleProxy";
    /// <summary>
    /// Tags the show-info request sent for the ranking. `RetrunAckGetStarRankInfo` ignores replies
    /// that carry any other session id, because the same reply protocol can answer other requests.
    /// </summary>
    private const uint RankSessionId = 51456;
    public bool isRecvData = false;
    /// <summary>
    /// Last full init reply. Its `ghostnr` is later overwritten by put-phantom replies and read by
    /// `GetGhostPrice`, so the two must see the same object.
    /// </summary>
    public NGAckCampNewBattleInitData mNGAckCampNewBattleInitData = null;
    /// <summary>
    /// Team status keyed by `formid`, filled wholesale from init data. Route and group replies then
    /// replace single entries, and they index it directly, so the entry must already exist.
    /// </summary>
    public Dictionary<UInt32, Teamstatus> mTeamstatusDic = new Dictionary<uint, Teamstatus>();
    /// <summary>
    /// City status keyed by city id; it is cleared and refilled only on an init reply.
    /// </summary>
    public Dictionary<UInt32, CityStatus> mMapPoinDic = new Dictionary<UInt32, CityStatus>();
    /// <summary>
    ///新建移动信息用
    /// </summary>
    bool hassend = false;
    /// <summary>
    /// `hassend` and `hassenddat` hold the first half of the two-step route request. While
    /// `hassend` is true, a group-data reply is routed back into `SendReqCampNewBattleStartFind`
    /// instead of to the UI.
    /// </summary>
    NGReqCampNewBattleStartFind hassenddat = null;

    /// <summary>
    /// 排行
    /// </summary>
    public List<CampNewBattleRankData> mCampNewBattleRankData = null;
    /// <summary>
    /// Show info keyed by role id. It is merged into on each ranking round and never cleared here,
    /// so entries from earlier rounds stay.
    /// </summary>
    public Dictionary<UInt32, RoleShowInfo> mRankRoleShowInfo = new Dictionary<uint, RoleShowInfo>();

    /// <summary>
    /// Form id from the last successful full-HP reply.
    /// </summary>
    public uint fullHpformid = 0;
    /// <summary>
    /// Ghost entries keyed by team id. They are rebuilt on ghost info and removed one by one on
    /// delete.
    /// </summary>
    protected Dictionary<UInt32, CampNewBattleGhostData> mCampNewBattleGhostDataDic = new Dictionary<uint, CampNewBattleGhostData>();

    /// <summary>
    /// Status value from the last task-over notice; it holds 1 until the first notice arrives.
    /// </summary>
    public byte TaskOverstatus = 1;

    /// <summary>
    /// `sign1`/`sign2` and `mnow`/`mnext` let `SetPos` collect its two transforms over separate
    /// calls before it computes anything.
    /// </summary>
    bool sign1 = false;
    bool sign2 = false;
    Transform mnow = null;
    Transform mnext = null;

    /// <summary>
    /// Result of the open check. The defaults mean closed, with 999 remaining time and no early
    /// countdown, and every early return hands back these values.
    /// </summary>
    public class NewBattleIsOpen
    {
        public bool isopen = false;
        public int lesstime = 999;
        public int earlyopentime = 0;
    }
    public PlayerCampNewBattleProxy()
    {

    }

    #region 成功处理
    private List<int> mListMSGInterests = new List<int>()
    {
        PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_INIT_DATA_RESULT, PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_STARTFIND_RESULT, PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_ONE_GROUP_DATA_RESULT,
        PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_HIT_RESULT, PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_ONE_POINT_DATA_RESULT, PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_NATIONAL_TASK_RESULT,
        PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_NATIONAL_TASK_GET_GIFT_RESULT, PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_PUTPHANTOM_RESULT, PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_PROVOCATION_RESULT,
        PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_RANK_RESULT, PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_SELF_TASK_GET_RESULT, PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_SELF_TASK_DATA_RESULT,
        PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_SELF_TASK_GET_GIFT_RESULT, PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_FULL_HP_RESULT, PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_GHOST_INFO_RESULT,
        PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_DELETE_GHOST_RESULT, PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_TASK_OVER_RESULT, PRO_GSPROTOCAL.NTY_GET_STAR_RICH_RANKING_RESULT,
        PRO_GSPROTOCAL.NGSaveForm
    };

    public override IList<int> ListMSGInterests()
    {
        return mListMSGInterests;
    }

    /// <summary>
    /// Each reply ID is tested by a separate `if`, so exactly the handler for that ID runs.
    /// Handlers return early on a nonzero error number and only log it.
    /// </summary>
    public override void HandleMSG(INotification notification)
    {
        NetEventData mEventData = notification.Body as NetEventData;

        if (notification.ID == PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_INIT_DATA_RESULT)
        {
            RetrunAckCampNewBattleInitData(mEventData);
        }
        if (notification.ID == PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_STARTFIND_RESULT)
        {
            RetrunAckCampNewBattleStartFind(mEventData);
        }
        if (notification.ID == PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_ONE_GROUP_DATA_RESULT)
        {
            RetrunAckCampNewBattleOneGroupData(mEventData);
        }
        if (notification.ID == PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_HIT_RESULT)
        {
            RetrunAckCampNewBattleHit(mEventData);
        }
        if (notification.ID == PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_ONE_POINT_DATA_RESULT)
        {
            RetrunAckCampNewBattleOnePointData(mEventData);
        }
        if (notification.ID == PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_NATIONAL_TASK_RESULT)
        {
            RetrunAckCampNewBattleNationalTask(mEventData);
        }
        if (notification.ID == PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_NATIONAL_TASK_GET_GIFT_RESULT)
        {
            RetrunAckCampNewBattleNationalTaskGetGift(mEventData);
        }
        if (notification.ID == PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_PUTPHANTOM_RESULT)
        {
            RetrunAckCampNewBattlePutPhantom(mEventData);
        }
        if (notification.ID == PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_PROVOCATION_RESULT)
        {
            RetrunAckCampNewBattleProvocation(mEventData);
        }
        if (notification.ID == PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_RANK_RESULT)
        {
            RetrunAckCampNewBattleRank(mEventData);
        }
        if (notification.ID == PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_SELF_TASK_GET_RESULT)
        {
            RetrunAckCampNewBattleSelfTaskGet(mEventData);
        }
        if (notification.ID == PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_SELF_TASK_DATA_RESULT)
        {
            RetrunAckCampNewBattleSelfTaskData(mEventData);
        }
        if (notification.ID == PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_SELF_TASK_GET_GIFT_RESULT)
        {
            RetrunAckCampNewBattleSelfTaskGetGift(mEventData);
        }
        if (notification.ID == PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_FULL_HP_RESULT)
        {
            RetrunAckCampNewBattleFullHp(mEventData);
        }
        if (notification.ID == PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_GHOST_INFO_RESULT)
        {
            RetrunAckCampNewBattleGhostInfo(mEventData);
        }
        if (notification.ID == PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_DELETE_GHOST_RESULT)
        {
            RetrunAckCampNewBattleDeleteGhost(mEventData);
        }
        if (notification.ID == PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_TASK_OVER_RESULT)
        {
            NtyCampNewBattleTaskOver(mEventData);
        }
        if (notification.ID == PRO_GSPROTOCAL.NTY_GET_STAR_RICH_RANKING_RESULT)
        {
            RetrunAckGetStarRankInfo(mEventData);
        }

        // A save-form reply is read twice from the same buffer: once as `NGAckSaveForm`, then
        // inside `HandMatrixFrom` as `NGAckMatrixFrom`.
        if (notification.ID == PRO_GSPROTOCAL.NGSaveForm)
        {
            NetEventData data = notification.Body as NetEventData;
            if (data.head.uMsgErrno == 0)
            {
                NGAckSaveForm ackSaveForm = new NGAckSaveForm();
                CommonFunc.ReadMSGByStream<NGAckSaveForm>(ackSaveForm, mEventData.buf);
                HandMatrixFrom(data);
            }
            else
            {
                Debug.LogWarning("AckHeroSaveCamp 异常");
            }
        }
    }
    /// <summary>
    /// Refreshes a team only when the saved form type is 60, 61 or 62. For these three values the
    /// type itself is sent as the form id of the group-data request.
    /// </summary>
    void HandMatrixFrom(NetEventData data)
    {
        if (data.head.uMsgErrno == 0)
        {
            NGAckMatrixFrom NGAckMatrixFrom = new NGAckMatrixFrom();
            CommonFunc.ReadMSGByStream<NGAckMatrixFrom>(NGAckMatrixFrom, data.buf);

            if (NGAckMatrixFrom.dwType == 60 || NGAckMatrixFrom.dwType == 61 || NGAckMatrixFrom.dwType == 62)
            {
                SendReqCampNewBattleOneGroupData(NGAckMatrixFrom.dwType);
            }
        }
    }
    /// <summary>
    /// 请求点数据
    /// </summary>
    /// <param name="dat"></param>
    public static void SendReqCampNewBattleInitData(NGReqCampNewBattleInitData dat)
    {
        // A null argument sends an empty request; `NtyCampNewBattleTaskOver` relies on this to
        // re-request everything after a task ends.
        NGReqCampNewBattleInitData send = new NGReqCampNewBattleInitData();

        if (dat != null)
        {
            send = dat;
        }
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqCampNewBattleInitData>(send);
        Game.GetNetManager().SendProtocolToGS(stream, PRO_GSPROTOCAL.NGG_CAMP_NEW_BATTLE_INIT_DATA, GSRT.CAMP_NEW_BATTLE);
        stream = null;
        send = null;
    }
    /// <summary>
    /// Replaces all cached map state from one reply. Both dictionaries are cleared first, so teams
    /// or cities missing from the reply disappear, and a duplicate id keeps the later entry.
    /// </summary>
    void RetrunAckCampNewBattleInitData(NetEventData data)
    {
        if (data == null) { return; }
        if (data.head.uMsgErrno != 0)
        {
            Debug.LogWarning("失败：" + data.head.uMsgErrno);
            return;
        }
        NGAckCampNewBattleInitData back = new NGAckCampNewBattleInitData();
        CommonFunc.ReadMSGByStream<NGAckCampNewBattleInitData>(back, data.buf);
        mNGAckCampNewBattleInitData = back;


        mTeamstatusDic.Clear();
        mMapPoinDic.Clear();
        back.team.ForEach(delegate(Teamstatus x)
        {
            mTeamstatusDic[x.formid] = x;
        });
        back.city.ForEach(delegate(CityStatus x)
        {
            mMapPoinDic[x.id] = x;
        });
        // The notification carries no body; listeners read `mTeamstatusDic`, `mMapPoinDic` and
        // `mNGAckCampNewBattleInitData` directly.
        this.SendNotification(PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_INIT_DATA_RESULT);
    }
    /// <summary>
    /// 请求点之间的路线
    /// </summary>
    /// <param name="dat"></param>
    public void SendReqCampNewBattleStartFind(NGReqCampNewBattleStartFind dat)
    {
        // First call: it only stores the route and asks for the team's current group data. The
        // real send happens when `RetrunAckCampNewBattleOneGroupData` calls back in with `hassend`
        // still true.
        if (!hassend)
        {
            hassend = true;
            hassenddat = dat;
            SendReqCampNewBattleOneGroupData(dat.formid);
            return;
        }
        // Second call: the flag is cleared first, so the group-data reply this send later triggers
        // goes to the UI instead of looping back here.
        hassend = false;
        // The duplicate trailing node is stripped twice, because the step in the group-data
        // handler can add a node equal to the route's end. Example: [4,6,6,6] becomes [4,6,6],
        // then [4,6].
        if ((dat.path.Count <= 1))
        {
            Debug.LogWarning("路线异常");
        }
        else if
         (
            dat.path[dat.path.Count - 1] == dat.path[dat.path.Count - 2]
        )
        {
            dat.path.RemoveAt(dat.path.Count - 1);
        }
        if ((dat.path.Count <= 1))
        {
            Debug.LogWarning("路线异常");
        }
        else if
         (
            dat.path[dat.path.Count - 1] == dat.path[dat.path.Count - 2]
        )
        {
            dat.path.RemoveAt(dat.path.Count - 1);
        }
        // Drops a tail that returns to the node two steps back. Example: [4,6,9,6] becomes [4,6],
        // because the last element equals the element at Count-3.
        if (dat.path.Count>=3 &&
            dat.path[dat.path.Count - 1] == dat.path[dat.path.Count - 3]
            )
        {
            dat.path.RemoveAt(dat.path.Count - 1);
            dat.path.RemoveAt(dat.path.Count - 1);
        }
        // A one-node route is doubled into [n,n], so the server always receives at least two
        // nodes.
        if (dat.path.Count == 1)
        {
            dat.path.Add(dat.path[0]);
        }

        bool linkedToLast = false;
        int lastSpot=0;
        int firstSpot = 0;
        // Looks up the first node's links in the spot-line table. If the last node is directly
        // linked to it, the route is cut down to [first, last]. Example: [5,7,9] with 5 linked to
        // 9 becomes [5,9].
        DBStore.instance.CampBattleSpotLineDic()[(int)dat.path[0]].LineSpot.ForEach(delegate(IDCount x)
        {
            if (x.id == (int)dat.path[dat.path.Count - 1])
            {
                lastSpot = (int)dat.path[dat.path.Count - 1];
                firstSpot = (int)dat.path[0];
                linkedToLast = true;

            }
        });
        if (linkedToLast)
        {
            dat.path.Clear();
            dat.path.Add((uint)firstSpot);
            dat.path.Add((uint)lastSpot);
        }

        NGReqCampNewBattleStartFind sendReq = new NGReqCampNewBattleStartFind();
        sendReq = dat;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqCampNewBattleStartFind>(sendReq);
        Game.GetNetManager().SendProtocolToGS(stream, PRO_GSPROTOCAL.NGG_CAMP_NEW_BATTLE_STARTFIND, GSRT.CAMP_NEW_BATTLE);
        stream = null;
        sendReq = null;
    }
    /// <summary>
    /// Copies the server's route into the cached team, then requests that team's group data.
    /// Because `hassend` is already false at this point, that reply reaches the UI as a group-data
    /// notification.
    /// </summary>
    void RetrunAckCampNewBattleStartFind(NetEventData data)
    {
        if (data == null) { return; }
        if (data.head.uMsgErrno != 0)
        {
            Debug.LogWarning("失败：" + data.head.uMsgErrno);
            return;
        }
        NGAckCampNewBattleStartFind back = new NGAckCampNewBattleStartFind();
        CommonFunc.ReadMSGByStream<NGAckCampNewBattleStartFind>(back, data.buf);

        mTeamstatusDic[back.formid].path.Clear();
        back.path.ForEach(delegate(UInt32 x)
        {
            mTeamstatusDic[back.formid].path.Add(x);
        });

        SendReqCampNewBattleOneGroupData(back.formid);
    }
    /// <summary>
    /// Shared by route finding, form saving, full-HP and route replies as the way to refresh one
    /// team's cached status.
    /// </summary>
    public static void SendReqCampNewBattleOneGroupData(UInt32 id)
    {
        NGReqCampNewBattleOneGroupData NGReqCampNewBattle = new NGReqCampNewBattleOneGroupData();
        NGReqCampNewBattle.formid = id;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqCampNewBattleOneGroupData>(NGReqCampNewBattle);
        Game.GetNetManager().SendProtocolToGS(stream, PRO_GSPROTOCAL.NGG_CAMP_NEW_BATTLE_ONE_GROUP_DATA, GSRT.CAMP_NEW_BATTLE);
        stream = null;
        NGReqCampNewBattle = null;
    }
    void RetrunAckCampNewBattleOneGroupData(NetEventData data)
    {
        if (data == null) { return; }
        if (data.head.uMsgErrno != 0)
        {
            Debug.LogWarning("失败：" + data.head.uMsgErrno);
            hassend = false;
            return;
        }
        NGAckCampNewBattleOneGroupData back = new NGAckCampNewBattleOneGroupData();
        CommonFunc.ReadMSGByStream<NGAckCampNewBattleOneGroupData>(back, data.buf);
        // The whole team entry is replaced, which replaces the path that was copied in by the
        // route reply.
        mTeamstatusDic[back.team.formid] = back.team;
        if (hassend)
        {
            // During a pending route request, the team's current path end is appended when it
            // differs from the requested end. Example: pending [4,6] and team path ending at 9
            // gives [4,6,9], which is then trimmed in the second call.
            if (hassenddat.path[hassenddat.path.Count - 1] != back.team.path[back.team.path.Count - 1])
            {
                hassenddat.path.Add(back.team.path[back.team.path.Count - 1]);
            }
            SendReqCampNewBattleStartFind(hassenddat);
        }
        else
        {
            this.SendNotification(PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_ONE_GROUP_DATA_RESULT, back.team.formid);
        }
    }
    public static void SendReqCampNewBattleChangeSign()
    {
        NGReqCampNewBattleChangeSign NGReqCampNewBattle = new NGReqCampNewBattleChangeSign();
        // `on` is always sent as 0.
        NGReqCampNewBattle.on = 0;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqCampNewBattleChangeSign>(NGReqCampNewBattle);
        Game.GetNetManager().SendProtocolToGS(stream, PRO_GSPROTOCAL.NGG_CAMP_NEW_BATTLE_CHANGE_SIGN, GSRT.CAMP_NEW_BATTLE);
        stream = null;
        NGReqCampNewBattle = null;
    }
    public static void SendReqCampNewBattleHit(uint cityid)
    {
        NGReqCampNewBattleHit NGReqCampNewBattle = new NGReqCampNewBattleHit();
        NGReqCampNewBattle.cityid = cityid;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqCampNewBattleHit>(NGReqCampNewBattle);
        Game.GetNetManager().SendProtocolToGS(stream, PRO_GSPROTOCAL.NGG_CAMP_NEW_BATTLE_HIT, GSRT.CAMP_NEW_BATTLE);
        stream = null;
        NGReqCampNewBattle = null;
    }
    void RetrunAckCampNewBattleHit(NetEventData data)
    {
        if (data == null) { return; }
        if (data.head.uMsgErrno != 0)
        {
            Debug.LogWarning("失败：" + data.head.uMsgErrno);
            return;
        }
        NGAckCampNewBattleHit back = new NGAckCampNewBattleHit();
        CommonFunc.ReadMSGByStream<NGAckCampNewBattleHit>(back, data.buf);

        this.SendNotification(PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_HIT_RESULT, back);
    }
    public static void SendReqCampNewBattleOnePointData(uint cityid)
    {
        // For city ids 32, 2, 11 and 21 nothing is sent, so no point-data reply or notification
        // follows for them, including after a phantom is placed on one.
        switch (cityid)
        {
            case 32:
                return;
            case 2:
                return;
            case 11:
                return;
            case 21:
                return;
            default:
                NGReqCampNewBattleOnePointData NGReqCampNewBattle = new NGReqCampNewBattleOnePointData();
                NGReqCampNewBattle.cityid = cityid;
                MemoryStream stream = CommonFunc.GetMSGStream<NGReqCampNewBattleOnePointData>(NGReqCampNewBattle);
                Game.GetNetManager().SendProtocolToGS(stream, PRO_GSPROTOCAL.NGG_CAMP_NEW_BATTLE_ONE_POINT_DATA, GSRT.CAMP_NEW_BATTLE);
                stream = null;
                NGReqCampNewBattle = null;
                break;
        }
    }
    void RetrunAckCampNewBattleOnePointData(NetEventData data)
    {
        if (data == null) { return; }
        if (data.head.uMsgErrno != 0)
        {
            Debug.LogWarning("失败：" + data.head.uMsgErrno);
            return;
        }
        NGAckCampNewBattleOnePointData back = new NGAckCampNewBattleOnePointData();
        CommonFunc.ReadMSGByStream<NGAckCampNewBattleOnePointData>(back, data.buf);

        this.SendNotification(PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_ONE_POINT_DATA_RESULT, back);
    }
    /// <summary>
    /// Request with no body; the reply handler forwards the parsed task data as the notification
    /// body.
    /// </summary>
    public static void SendReqCampNewBattleNationalTask()
    {
        Game.GetNetManager().SendProtocolToGS(null, PRO_GSPROTOCAL.NGG_CAMP_NEW_BATTLE_NATIONAL_TASK, GSRT.CAMP_NEW_BATTLE);
    }
    void RetrunAckCampNewBattleNationalTask(NetEventData data)
    {
        if (data == null) { return; }
        if (data.head.uMsgErrno != 0)
        {
            Debug.LogWarning("失败：" + data.head.uMsgErrno);
            return;
        }
        NGAckCampNewBattleNationalTask back = new NGAckCampNewBattleNationalTask();
        CommonFunc.ReadMSGByStream<NGAckCampNewBattleNationalTask>(back, data.buf);


        this.SendNotification(PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_NATIONAL_TASK_RESULT, back);
    }
    public static void SendReqCampNewBattleNationalTaskGetGift()
    {
        Game.GetNetManager().SendProtocolToGS(null, PRO_GSPROTOCAL.NGG_CAMP_NEW_BATTLE_NATIONAL_TASK_GET_GIFT, GSRT.CAMP_NEW_BATTLE);
    }
    void RetrunAckCampNewBattleNationalTaskGetGift(NetEventData data)
    {
        if (data == null) { return; }
        if (data.head.uMsgErrno != 0)
        {
            Debug.LogWarning("失败：" + data.head.uMsgErrno);
        }
        else
        {
            // After a successful gift claim, national task data is re-requested so the following
            // task reply carries the updated state.
            SendReqCampNewBattleNationalTask();
            this.SendNotification(PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_NATIONAL_TASK_GET_GIFT_RESULT);
        }
    }
    /// <summary>
    /// Parses the `id:count` pairs from config row 228 in order; entries that don't split into
    /// exactly two parts are skipped. The price is taken by position, and the id is ignored.
    /// </summary>
    public int GetGhostPrice()
    {
        List<IDCount> listprice = new List<IDCount>();
        CampBase cb = DBStore.instance.getCampBase(228);
        if (cb != null)
        {
            string[] sArray = cb.Value.Split(',');
            listprice.Clear();
            for (int i = 0; i < sArray.Length; i++)
            {

               string[] sArrayline = sArray[i].Split(':');
               if (sArrayline.Length == 2)
               {
                   IDCount t_IDCount = new IDCount();
                   int id = 0;
                   int count=0;
                   int.TryParse(sArrayline[0],out id);
                   int.TryParse(sArrayline[1], out count);
                   t_IDCount.id = id;
                   t_IDCount.count = count;
                   listprice.Add(t_IDCount);
               }
            }
        }
        // A `ghostnr` at or beyond the number of entries takes the last price. Example:
        // "1:10,2:20,3:50" gives 50 for ghostnr 3 or 7.
        if (mNGAckCampNewBattleInitData.ghostnr >= listprice.Count)
        {
            return listprice[listprice.Count - 1].count;
        }
        else
        {
            // Otherwise the price at index ghostnr-1 is returned; for the same list, ghostnr 2
            // gives 20.
            for (int i = 0; i < listprice.Count; i++)
            {

                if (i+1 == mNGAckCampNewBattleInitData.ghostnr)
                {
                    return listprice[i].count;
                }
            }
            // Reached only when `ghostnr` is 0, since every value from 1 to Count-1 is matched by
            // the loop.
            Debug.LogWarning("Error ghostnr = " + mNGAckCampNewBattleInitData.ghostnr);
            return 0;
        }

       

    }
    public static void SendReqCampNewBattlePutPhantom(uint formid, uint cityid)
    {
        NGReqCampNewBattlePutPhantom send = new NGReqCampNewBattlePutPhantom();
        send.cityid = cityid;
        send.formid = formid;

        MemoryStream stream = CommonFunc.GetMSGStream<NGReqCampNewBattlePutPhantom>(send);
        Game.GetNetManager().SendProtocolToGS(stream, PRO_GSPROTOCAL.NGG_CAMP_NEW_BATTLE_PUTPHANTOM, GSRT.CAMP_NEW_BATTLE);
        stream = null;
        send = null;
    }
    void RetrunAckCampNewBattlePutPhantom(NetEventData data)
    {
        if (data == null) { return; }
        if (data.head.uMsgErrno != 0)
        {
            Debug.LogWarning("失败：" + data.head.uMsgErrno);
            return;
        }
        NGAckCampNewBattlePutPhantom back = new NGAckCampNewBattlePutPhantom();
        CommonFunc.ReadMSGByStream<NGAckCampNewBattlePutPhantom>(back, data.buf);
        // The new phantom count is written into the cached init data so that the next
        // `GetGhostPrice` call uses it.
        mNGAckCampNewBattleInitData.ghostnr = back.ghostnr;
        // The city is re-queried so the UI can show the phantom placed there.
        SendReqCampNewBattleOnePointData(back.cityid);
        this.SendNotification(PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_PUTPHANTOM_RESULT);
    }
    public static void SendReqCampNewBattleProvocation(byte acktype, uint ackformid, uint targetuid, uint targetformid)
    {
        NGReqCampNewBattleProvocation send = new NGReqCampNewBattleProvocation();
        send.acktype = acktype;
        send.ackformid = ackformid;
        send.targetuid = targetuid;
        send.targetteamid = targetformid;


        MemoryStream stream = CommonFunc.GetMSGStream<NGReqCampNewBattleProvocation>(send);
        Game.GetNetManager().SendProtocolToGS(stream, PRO_GSPROTOCAL.NGG_CAMP_NEW_BATTLE_PROVOCATION, GSRT.CAMP_NEW_BATTLE);
        stream = null;
        send = null;
    }
    /// <summary>
    /// Only the report part of the reply is passed on to listeners.
    /// </summary>
    void RetrunAckCampNewBattleProvocation(NetEventData data)
    {
        if (data == null) { return; }
        if (data.head.uMsgErrno != 0)
        {
            Debug.LogWarning("失败：" + data.head.uMsgErrno);
            return;
        }
        NGAckCampNewBattleProvocation back = new NGAckCampNewBattleProvocation();
        CommonFunc.ReadMSGByStream<NGAckCampNewBattleProvocation>(back, data.buf);

        this.SendNotification(PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_PROVOCATION_RESULT, back.report);
    }
    public static void SendReqCampNewBattleRank()
    {
        Game.GetNetManager().SendProtocolToGS(null, PRO_GSPROTOCAL.NGG_CAMP_NEW_BATTLE_RANK, GSRT.CAMP_NEW_BATTLE);
    }
    /// <summary>
    /// The ranking notification is not sent here. It goes out only after the show-info reply for
    /// `RankSessionId` arrives.
    /// </summary>
    void RetrunAckCampNewBattleRank(NetEventData data)
    {
        if (data == null) { return; }
        if (data.head.uMsgErrno != 0)
        {
            Debug.LogWarning("失败：" + data.head.uMsgErrno);
            return;
        }
        NGAckCampNewBattleRank back = new NGAckCampNewBattleRank();
        CommonFunc.ReadMSGByStream<NGAckCampNewBattleRank>(back, data.buf);
        // The ranking list is replaced outright, while the show info collected for it is merged in
        // later.
        mCampNewBattleRankData = back.list;
        List<RoleFormReqForms> forms = new List<RoleFormReqForms>();
        for (int i = 0; i < back.list.Count; i++)
        {
            RoleFormReqForms form = new RoleFormReqForms();
            form.dwUserId = back.list[i].id;
            // Rank rows whose id is 0 are left out of the show-info request.
            if (form.dwUserId != 0)
            {
                forms.Add(form);
            }
        }
        PlayerProxy mPlayerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        RoleFormReqForms myform = new RoleFormReqForms();
        myform.dwUserId = mPlayerProxy.playerBaseInfo.userID;
        // The player's own id is always added, even when it is already in the list, so their own
        // show info is fetched too.
        forms.Add(myform);

        // The last argument 1 sets `byShowInfoOnly`, so only show info is requested.
        SendReqFormsInfoList(RankSessionId, forms, 1);
    }
    /// <summary>
    /// 请求英雄形象
    /// </summary>
    /// <param name="dwSessionId"></param>
    /// <param name="forms"></param>
    static void SendReqFormsInfoList(UInt32 dwSessionId, List<RoleFormReqForms> forms, Byte byShowInfoOnly = 0)
    {
        // Every entry in `forms` is copied into the request in order, including duplicates.
        NGReqRoleFormsInfo send = new NGReqRoleFormsInfo();
        send.dwSessionId = dwSessionId;
        send.byShowInfoOnly = byShowInfoOnly;
        for (int i = 0; i < forms.Count; i++)
        {
            send.vecUserId.Add(forms[i]);
        }

        MemoryStream stream = CommonFunc.GetMSGStream<NGReqRoleFormsInfo>(send);
        // This uses the same protocol id whose reply `HandleMSG` routes to
        // `RetrunAckGetStarRankInfo`.
        Game.GetNetManager().SendProtocolToGS(stream, PRO_GSPROTOCAL.NGG_GET_STAR_RICH_RANKING, GSRT.CAMP_NEW_BATTLE);
        send = null;
        stream = null;
    }
    void RetrunAckGetStarRankInfo(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                NGAckRoleFormsInfo back = new NGAckRoleFormsInfo();
                CommonFunc.ReadMSGByStream<NGAckRoleFormsInfo>(back, data.buf);

                // Replies with another session id are dropped without notifying anyone.
                if (back.dwSessionId == RankSessionId)
                {
                    foreach (var item in back.vecShowInfoWithForms)
                    {
                        // Entries are keyed by role id, so a repeated role keeps the last show
                        // info in the reply.
                        mRankRoleShowInfo[item.showInfo.roleId] = item.showInfo;
                    }
                    this.SendNotification(PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_RANK_RESULT);
                }
            }
        }
    }
    /// <summary>
    /// 领取太守任务
    /// </summary>
    public static void SendReqCampNewBattleSelfTaskGet()
    {
        Game.GetNetManager().SendProtocolToGS(null, PRO_GSPROTOCAL.NGG_CAMP_NEW_BATTLE_SELF_TASK_GET, GSRT.CAMP_NEW_BATTLE);
    }
    /// <summary>
    /// A successful task pickup sends no notification itself; it only triggers a task-data request,
    /// and that reply notifies the UI.
    /// </summary>
    void RetrunAckCampNewBattleSelfTaskGet(NetEventData data)
    {
        if (data == null) { return; }
        if (data.head.uMsgErrno != 0)
        {
            Debug.LogWarning("失败：" + data.head.uMsgErrno);
        }
        else
        {
            SendReqCampNewBattleSelfTaskData();
        }
    }
    public static void SendReqCampNewBattleSelfTaskData()
    {
        Game.GetNetManager().SendProtocolToGS(null, PRO_GSPROTOCAL.NGG_CAMP_NEW_BATTLE_SELF_TASK_DATA, GSRT.CAMP_NEW_BATTLE);
    }
    void RetrunAckCampNewBattleSelfTaskData(NetEventData data)
    {
        if (data == null) { return; }
        if (data.head.uMsgErrno != 0)
        {
            Debug.LogWarning("失败：" + data.head.uMsgErrno);
            return;
        }
        NGAckCampNewBattleSelfTaskData back = new NGAckCampNewBattleSelfTaskData();
        CommonFunc.ReadMSGByStream<NGAckCampNewBattleSelfTaskData>(back, data.buf);
        // A task id of 0 is logged but still forwarded to listeners.
        if (back.taskid == 0)
        {
            Debug.LogWarning("服务器返回任务id = 0");
        }
        this.SendNotification(PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_SELF_TASK_DATA_RESULT, back);
    }
    /// <summary>
    /// 完成后领取太守奖励
    /// </summary>
    public static void SendReqCampNewBattleSelfTaskGetGift()
    {
        Game.GetNetManager().SendProtocolToGS(null, PRO_GSPROTOCAL.NGG_CAMP_NEW_BATTLE_SELF_TASK_GET_GIFT, GSRT.CAMP_NEW_BATTLE);
    }
    void RetrunAckCampNewBattleSelfTaskGetGift(NetEventData data)
    {
        if (data == null) { return; }
        if (data.head.uMsgErrno != 0)
        {
            Debug.LogWarning("失败：" + data.head.uMsgErrno);
        }
        else
        {
            // After a reward claim, task data is re-requested before the claim itself is
            // announced.
            SendReqCampNewBattleSelfTaskData();
            this.SendNotification(PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_SELF_TASK_GET_GIFT_RESULT);
        }
    }
    /// <summary>
    /// Builds the request from the `NGAckCampNewBattleFullHp` type, filling only `formid`.
    /// </summary>
    public static void SendReqCampNewBattleFullHp(UInt32 formid)
    {
        NGAckCampNewBattleFullHp send = new NGAckCampNewBattleFullHp();
        send.formid = formid;
        MemoryStream stream = CommonFunc.GetMSGStream<NGAckCampNewBattleFullHp>(send);
        Game.GetNetManager().SendProtocolToGS(stream, PRO_GSPROTOCAL.NGG_CAMP_NEW_BATTLE_FULL_HP, GSRT.CAMP_NEW_BATTLE);
        send = null;
        stream = null;
    }
    void RetrunAckCampNewBattleFullHp(NetEventData data)
    {
        if (data == null) { return; }
        if (data.head.uMsgErrno != 0)
        {
            Debug.LogWarning("失败：" + data.head.uMsgErrno);
        }
        else
        { 
            NGAckCampNewBattleFullHp back = new NGAckCampNewBattleFullHp();
            CommonFunc.ReadMSGByStream<NGAckCampNewBattleFullHp>(back, data.buf);
            // The restored team is stored in `fullHpformid` and refreshed, so its cached HP comes
            // from the follow-up group-data reply.
            fullHpformid = back.formid;
            SendReqCampNewBattleOneGroupData(back.formid);
            this.SendNotification(PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_FULL_HP_RESULT);
        }
    }
    /// <summary>
    /// Returns a new list each time, so callers may change it without touching the dictionary.
    /// </summary>
    public List<CampNewBattleGhostData> mCampNewBattleGhostDataList()
    {
        return new List<CampNewBattleGhostData> (mCampNewBattleGhostDataDic.Values);
    }
    public static void SendReqCampNewBattleGhostInfo()
    {
        Game.GetNetManager().SendProtocolToGS(null, PRO_GSPROTOCAL.NGG_CAMP_NEW_BATTLE_GHOST_INFO, GSRT.CAMP_NEW_BATTLE);
    }
    void RetrunAckCampNewBattleGhostInfo(NetEventData data)
    {
        if (data == null) { return; }
        if (data.head.uMsgErrno != 0)
        {
            Debug.LogWarning("失败：" + data.head.uMsgErrno);
            return;
        }
        NGAckCampNewBattleGhostInfo back = new NGAckCampNewBattleGhostInfo();
        CommonFunc.ReadMSGByStream<NGAckCampNewBattleGhostInfo>(back, data.buf);

        // Clearing before refilling makes the cache match the reply exactly, and a repeated team
        // id keeps its last entry.
        mCampNewBattleGhostDataDic.Clear();
        back.GhostList.ForEach(delegate(CampNewBattleGhostData x)
        {
            mCampNewBattleGhostDataDic[x.teamid] = x;
        });
        this.SendNotification(PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_GHOST_INFO_RESULT);
    }
    public static void SendReqCampNewBattleDeleteGhost(uint teamid)
    {
        NGReqCampNewBattleDeleteGhost send = new NGReqCampNewBattleDeleteGhost();
        send.teamid = teamid;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqCampNewBattleDeleteGhost>(send);
        Game.GetNetManager().SendProtocolToGS(stream, PRO_GSPROTOCAL.NGG_CAMP_NEW_BATTLE_DELETE_GHOST, GSRT.CAMP_NEW_BATTLE);
        send = null;
        stream = null;
    }
    void RetrunAckCampNewBattleDeleteGhost(NetEventData data)
    {
        if (data == null) { return; }
        if (data.head.uMsgErrno != 0)
        {
            Debug.LogWarning("失败：" + data.head.uMsgErrno);
            return;
        }
        NGAckCampNewBattleDeleteGhost back = new NGAckCampNewBattleDeleteGhost();
        CommonFunc.ReadMSGByStream<NGAckCampNewBattleDeleteGhost>(back, data.buf);

        // Only the deleted team's entry is removed; removing an id that isn't there does nothing.
        mCampNewBattleGhostDataDic.Remove(back.teamid);
        this.SendNotification(PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_DELETE_GHOST_RESULT);
    }
    /// <summary>
    /// 结束战斗
    /// </summary>
    void NtyCampNewBattleTaskOver(NetEventData data)
    {
        // When a task ends, the status is stored, and then the full init data and national task
        // data are both re-requested, so the caches are rebuilt from their own replies after this
        // notification.
        if (data == null) { return; }
        if (data.head.uMsgErrno != 0)
        {
            Debug.LogWarning("失败：" + data.head.uMsgErrno);
            return;
        }
        NtyCampNewBattleTaskOver mNtyCampNewBattleTaskOver = new NtyCampNewBattleTaskOver();
        CommonFunc.ReadMSGByStream<NtyCampNewBattleTaskOver>(mNtyCampNewBattleTaskOver, data.buf);
        TaskOverstatus = mNtyCampNewBattleTaskOver.status;
        SendReqCampNewBattleInitData(null);
        SendReqCampNewBattleNationalTask();
        this.SendNotification(PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_TASK_OVER_RESULT);
    }

    #endregion

    #region 值
    //活动开启时间
    public NewBattleIsOpen GetActIsOpenPublic(int openlv, string openStateValue, int opentime, int closetime, int earlytime = 0)
    {
        // Every exit before the final branch hands back the closed defaults.
        NewBattleIsOpen mNewBattleIsOpen = new NewBattleIsOpen();
        mNewBattleIsOpen.isopen = false;
        mNewBattleIsOpen.lesstime = 999;
        mNewBattleIsOpen.earlyopentime = 0;
        // `openStateValue` is a comma list indexed by `DayOfWeek`, Sunday being 0. A value of 1
        // marks the event as held on that weekday.
        string[] sArray = openStateValue.Split(',');
        PlayerProxy mPlayerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

        // Below the required level, the event counts as closed whatever the time.
        if (mPlayerProxy.playerBaseInfo.level < openlv) { return mNewBattleIsOpen; }
        DateTime serverStartTime = Game.GetTimeManager().serverDataTime();
        int isopen = 0;
        int.TryParse(sArray[(int)serverStartTime.DayOfWeek], out isopen);
        if (isopen == 1)
        {
            // The time of day is `serverRemainTime() % 86400`, in seconds since midnight. Before
            // the opening second the result stays closed.
            if (Game.GetTimeManager().serverRemainTime() % 86400 < opentime)
            {
                // Inside the early window just before opening, a countdown is filled in. Example:
                // opentime 72000 and earlytime 600 give a window where the time of day is above
                // 71400.
                if (earlytime != 0 && Game.GetTimeManager().serverRemainTime() % 86400 > (opentime - earlytime))
                {
                    mNewBattleIsOpen.earlyopentime = opentime - Game.GetTimeManager().serverRemainTime() % 86400;
                }
                return mNewBattleIsOpen;
            }
            // Past the closing second the event is closed again, so the event is open from
            // `opentime` through `closetime` inclusive.
            if (Game.GetTimeManager().serverRemainTime() % 86400 > closetime) { return mNewBattleIsOpen; }
            mNewBattleIsOpen.isopen = true;
            // Seconds left until closing. Example: closetime 79200 at time of day 75000 gives
            // 4200.
            mNewBattleIsOpen.lesstime = (closetime - Game.GetTimeManager().serverRemainTime() % 86400);
            return mNewBattleIsOpen;
        }
        else
        {
            return mNewBattleIsOpen;
        }
    }
    /// <summary>
    /// Players with camp id 0 always get the closed defaults. Otherwise config rows 74, 238, 204,
    /// 205 and 243 supply the level, weekday list, open time, close time and early time, in that
    /// order.
    /// </summary>
    public NewBattleIsOpen GetNewBattleIsOpen()
    {
        PlayerProxy mPlayerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        NewBattleIsOpen mNewBattleIsOpen = new NewBattleIsOpen();
        mNewBattleIsOpen.isopen = false;
        mNewBattleIsOpen.lesstime = 999;
        if (mPlayerProxy.playerBaseInfo.campID == 0) { return mNewBattleIsOpen; }
        CampBase cb = DBStore.instance.getCampBase(238);
        return GetActIsOpenPublic(int.Parse(DBStore.instance.getCampBase(74).Value), cb.Value, int.Parse(DBStore.instance.getCampBase(204).Value), int.Parse(DBStore.instance.getCampBase(205).Value), int.Parse(DBStore.instance.getCampBase(243).Value));
    }
    #endregion
    #region 方法
    /// <summary>
    /// Works as a two-call handshake. `sign` 1 stores the current node, `sign` 2 stores the next
    /// node, and only the call that completes the pair computes the position. Each node's name must
    /// parse as its spot id.
    /// </summary>
    public Vector3 SetPos(Transform tran, int hasgo, int sign)
    {
        // Returned unchanged when the pair isn't complete yet or when the two nodes aren't linked
        // in the table.
        Vector3 back = new Vector3(999, 999, 999);
        if (sign == 1)
        {
            sign1 = true;
            mnow = tran;
        }
        if (sign == 2)
        {
            sign2 = true;
            mnext = tran;
        }
        // Both flags are reset before computing, so the next pair must again supply both
        // transforms.
        if (sign1 && sign2)
        {
            sign1 = false;
            sign2 = false;
            Dictionary<int, CampBattleSpotLine> campBattleSpotLineDic = DBStore.instance.CampBattleSpotLineDic();
            campBattleSpotLineDic[int.Parse(mnow.name)].LineSpot.ForEach(delegate(IDCount x)
            {
                if (x.id == int.Parse(mnext.name))
                {
                    // A negative `hasgo` counts back from the end of the line. Example: line count
                    // 40 and hasgo -10 give 30.
                    if (hasgo < 0)
                    {
                        hasgo = x.count + hasgo;
                    }
                    // Fraction of the line already covered. Example: hasgo 10 on a line of count
                    // 40 gives 0.25.
                    float precent = (float)hasgo / (float)x.count;
                    // Each axis moves by `precent` times the difference between the two nodes. The
                    // 10000 from `addpos` is added to both sides, so it cancels:
                    // (x2+10000)-(x1+10000) = x2-x1.
                    back = mnow.transform.position + new Vector3(precent * (addpos(mnext.position.x) - addpos(mnow.position.x)), precent * (addpos(mnext.position.y) - addpos(mnow.position.y)), precent * (addpos(mnext.position.z) - addpos(mnow.position.z)));
                    if (hasgo == 0)
                    {
                        back = mnow.position;
                    }
                }
            });
        }
        return back;
    }
    /// <summary>
    /// Adds a fixed 10000 to a coordinate; it is only used inside differences in `SetPos`.
    /// </summary>
    float addpos(float coordinate)
    {
        return coordinate + 10000;
    }
    /// <summary>
    /// Remaining travel along a multi-node path: the counts of each consecutive linked pair are
    /// summed, then `hasgo` is subtracted.
    /// </summary>
    public int Alllong(List<UInt32> list, int hasgo)
    {
        

        // A path with zero or one node has no distance.
        if (list.Count <= 1)
        {
            return 0;
        }
        UInt32 allpath = 0;
        Dictionary<int, CampBattleSpotLine> campBattleSpotLineDic = DBStore.instance.CampBattleSpotLineDic();
        int LineStatus = 0;
        // Each pair stops at its first matching link and adds that link's count once to the total.
        for (int i = 0; i < list.Count-1; i++)
        {
            for (int j = 0; j < campBattleSpotLineDic[(int)list[i]].LineSpot.Count; j++)
            {
                if (list[i + 1] == campBattleSpotLineDic[(int)list[i]].LineSpot[j].id)
                {
                    LineStatus++;
                    allpath += (UInt32)campBattleSpotLineDic[(int)list[i]].LineSpot[j].count;
                    break;
                }
            }
        }
        // Every pair must have been found. Example: [1,2,3] with links 1→2 of 30 and 2→3 of 20 and
        // hasgo 12 gives 38; one missing link gives 0.
        if (LineStatus == list.Count - 1)
        {
            return (int)allpath - hasgo;
        }
        else
        {
            Debug.LogWarning("此路线不同，请检查CampBattleSpotLine表");
            return 0;
        }
    }
    /// <summary>
    /// Remaining distance on a single line from `Now` to `to`. Unlinked nodes give 0.
    /// </summary>
    public int Alllong(UInt32 Now, UInt32 to, int hasgo)
    {
        Dictionary<int, CampBattleSpotLine> campBattleSpotLineDic = DBStore.instance.CampBattleSpotLineDic();
        for (int j = 0; j < campBattleSpotLineDic[(int)Now].LineSpot.Count; j++)
        {
            if (to == campBattleSpotLineDic[(int)Now].LineSpot[j].id)
            {
                // A `hasgo` larger than the line's count is only logged, and the negative
                // difference is still returned.
                if (campBattleSpotLineDic[(int)Now].LineSpot[j].count - hasgo < 0)
                {
                    Debug.LogWarning("count = " + campBattleSpotLineDic[(int)Now].LineSpot[j].count + "//hasgo = " + hasgo);
                }
                return campBattleSpotLineDic[(int)Now].LineSpot[j].count - hasgo;
            }
        }
        Debug.LogWarning("Now and to 不通，请检查配表");
        return 0;
    }
    #endregion

}
