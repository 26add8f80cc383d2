/*
 * Caches leaderboard pages for each rank type, then fetches the ranked players' profiles in a
 * second round trip. A list reply (RetrunAckRankList) or an arena reply (handleAckArenaRanks)
 * fills mRankDatas with rank-to-role entries. Each then calls SendRolesShowInfo with the rank type
 * as session id, and RetrunRolesShowInfo uses that session id to find the board and attach each
 * profile. Guild rankings take a separate path into guildPages, and the interface is told through
 * SendNotification after each reply; an arena reply only lands in a rank type that a list reply
 * has already created.
 */
#region using

using System.Collections.Generic;
using System.Collections;
using System.IO;
using CALNEREN.Interfaces;
using SanGuo.Protocol;
using SanGuo.DB;

#endregion

/// <summary>
/// 类说明:竞技场排行
/// </summary>
public class RankProxy : NetProxy
{
    #region fields

    public bool isRecvData = false;
    /// <summary>
    /// Keyed by rank type; RetrunAckRankList creates the entries, while the arena handler only
    /// updates types already present. Each inner Dic is keyed by rank position.
    /// </summary>
    public Dictionary<int, MainRankDatas> mRankDatas = new Dictionary<int, MainRankDatas>();
    /// <summary>
    /// Keyed by league rank; each guild list reply overwrites the ranks it carries and nothing here
    /// removes entries, so pages stay cached across requests.
    /// </summary>
    public Dictionary<uint, NGTLeagueSummary> guildPages = new Dictionary<uint, NGTLeagueSummary>();
    /// <summary>
    /// Set from the latest successful guild list reply.
    /// </summary>
    public uint mypower = 0;
    /// <summary>
    /// versi holds the version from the last arena ranks reply and is sent back plus one;
    /// SendReqGuildList reads versi1 the same way.
    /// </summary>
    private uint versi1 = 0, versi = 0;
    public class MainRankDatas
    {
        public uint actid;
        /// <summary>
        /// Total entries for the board: the server total from a list reply, or the role count of
        /// the last arena reply.
        /// </summary>
        public uint maxnum;
        /// <summary>
        /// Only overwritten by a non-zero score, so a zero in a reply keeps the previous value.
        /// </summary>
        public uint mSelfScore;
        public Dictionary<uint,RankDatas> Dic =new Dictionary<uint, RankDatas>();
    }
    public class RankDatas
    {
        /// <summary>
        /// Role id of the player at this rank; SetShowInfo matches it against roleId in profile
        /// replies.
        /// </summary>
        public uint rankid;
        public uint ranknum;
        public uint rankscord;
        /// <summary>
        /// Null until the profile reply for this board arrives; RetrunAckRankList re-requests ranks
        /// whose profile is still null.
        /// </summary>
        public RoleShowInfo data;
        public uint ud;
    }
    /// <summary>
    /// Requires actid to be cached already, since the outer indexer throws KeyNotFoundException for
    /// an unknown type; an uncached rank inside a known board returns null.
    /// </summary>
    public RankDatas GetRankDatas(int actid,uint ranknum)
    {
        RankDatas mRankdata = null;
        if (mRankDatas[actid].Dic.ContainsKey(ranknum))
        {
            mRankdata = mRankDatas[actid].Dic[ranknum];
        }
        return mRankdata;
    }
    #endregion
    #region constructor

    public static string NAME = "RankProxy";
    public RoleShowInfo mChatRoleShowInfo = null; // 较场聊天中要显示查看详情的对象
    #endregion

    #region Core

    private List<int> mListMSGInitersts = new List<int>()
    {
        ProtoIDs.SC_RANK_LIST, ProtoIDs.SC_RANK_USER, ProtoIDs.SC_ARENA_RANKS,
        ProtoIDs.SC_REAP_LIST
    };

    public override IList<int> ListMSGInterests()
    {
        return mListMSGInitersts;
    }

    /// <summary>
    /// Arena replies get the whole notification, the other handlers only its NetEventData body.
    /// </summary>
    public override void HandleMSG(INotification notification)
    {
        NetEventData data = notification.Body as NetEventData;
        switch (notification.ID)
        {
            case ProtoIDs.SC_RANK_LIST:        //返回排行
                RetrunAckRankList(data);
                break;
            case ProtoIDs.SC_RANK_USER:        //返回上榜玩家
                RetrunRolesShowInfo(data);
                break;
            case ProtoIDs.SC_ARENA_RANKS:      //返回竞技场排行
                handleAckArenaRanks(notification);
                break;
            case ProtoIDs.SC_REAP_LIST:    //返回军团排行
                HandleGuildList(data);
                break;
        }
    }
    /// <summary>
    /// Requests one page of the guild ranking; the reply arrives as SC_REAP_LIST and is handled by
    /// HandleGuildList.
    /// </summary>
    public void SendReqGuildList(uint page)
    {
        NGReqLeagueList msg = new NGReqLeagueList
        {
            page = page,
            version = versi1+1
        };
        System.IO.MemoryStream mem = CommonFunc.GetMSGStream<NGReqLeagueList>(msg);
        Game.GetNetManager().SendProtocolToGS(mem, ProtoIDs.CS_REAP_LIST, ClientConnector.MSG_DEFAULT_ZONEID);
        mem = null; msg = null;
    }
    /// <summary>
    /// Replies with a non-zero error code are dropped without notifying the interface.
    /// </summary>
    private void HandleGuildList(NetEventData data)
    {
        if (data.head.uMsgErrno == 0)
        {
            NGAckLeagueList msg = new NGAckLeagueList();
            CommonFunc.ReadMSGByStream<NGAckLeagueList>(msg, data.buf);
            mypower = msg.mypower;
            versi1 = msg.version;
            // Upserts by rank, so a refresh replaces the entry at the same rank instead of adding
            // a duplicate.
            for (int i = 0; i < msg.leagueList.Count; i++)
            {
                if (guildPages.ContainsKey(msg.leagueList[i].rank))
                {
                    guildPages[msg.leagueList[i].rank] = msg.leagueList[i];
                }
                else
                {
                    guildPages.Add(msg.leagueList[i].rank, msg.leagueList[i]);
                }
            }
            // Both notifications go out only after guildPages is updated, so listeners read the
            // new data.
            SendNotification(ProtoIDs.SC_REAP_LIST);
            SendNotification(NotifyID.RANK_ROOT_ADD);
        }
    }
    /// <summary>
    /// 发送请求竞技场排行
    /// </summary>
    /// <param name="id"></param>
    public void SendReqArenaZoneRanking(uint id)
    {
        // version is one more than the version stored from the last arena reply.
        NGReqNewArenaZoneRanks msg = new NGReqNewArenaZoneRanks
        {
            zoneId = id,
            version = versi + 1
        };
        System.IO.MemoryStream mem = CommonFunc.GetMSGStream<NGReqNewArenaZoneRanks>(msg);
        Game.GetNetManager().SendProtocolToGS(mem, ProtoIDs.CS_ARENA_RANKS, ClientConnector.MSG_DEFAULT_ZONEID);
        msg = null;
        mem = null;
    }

    /// <summary>
    /// Maps an arena zone to a cached rank type by comparing zoneId with values from the arena base
    /// table parsed as uint; uint.Parse throws if a table value is not a plain unsigned number.
    /// </summary>
    private void handleAckArenaRanks(INotification notification)
    {
        NetEventData data = notification.Body as NetEventData;
        if (data.head.uMsgErrno != 0)
            return;
        NGAckNewZoneRanks msg = new NGAckNewZoneRanks();
        CommonFunc.ReadMSGByStream<NGAckNewZoneRanks>(msg, data.buf);
        // Stored before roles is checked, so the next request carries this version even when the
        // list is empty.
        versi = msg.version;
        // An empty role list only sends SC_ARENA_RANKS; a non-empty one sends no notification
        // here, and the interface is told later through SC_RANK_USER once profiles arrive.
        if (msg.roles.Count > 0)
        {
            if (msg.zoneId == uint.Parse(DBStore.instance.getArenaBase(ArenaID.Arena.RESOURCE).Value))
            {
                // The reply's role order gives the rank: roles [A, B, C] become Dic[1] = A, Dic[2]
                // = B, Dic[3] = C. Each entry is a new RankDatas, so any profile cached at that
                // rank is dropped until the profile reply refills it.
                for (int i = 0; i < msg.roles.Count; i++)
                {
                    RankDatas data1 = new RankDatas();
                    data1.ranknum = (uint)(i + 1);
                    data1.rankid = msg.roles[i];
                    // Nothing is stored when this rank type has no cache yet, though profiles are
                    // still requested below.
                    if (mRankDatas.ContainsKey(NGReqRankList.Ranktype_ARENA))
                    {
                        if (mRankDatas[NGReqRankList.Ranktype_ARENA].Dic.ContainsKey(data1.ranknum))
                        {
                            mRankDatas[NGReqRankList.Ranktype_ARENA].Dic[data1.ranknum] = data1;
                        }
                        else
                        {
                            mRankDatas[NGReqRankList.Ranktype_ARENA].Dic.Add(data1.ranknum, data1);
                        }
                    }
                }
                if (mRankDatas.ContainsKey(NGReqRankList.Ranktype_ARENA))
                {
                    // maxnum becomes the number of roles in this reply, replacing any server
                    // total.
                    mRankDatas[NGReqRankList.Ranktype_ARENA].maxnum = (uint)msg.roles.Count;
                }
                // The rank type doubles as session id, which RetrunRolesShowInfo uses to route the
                // profiles back into this board.
                SendRolesShowInfo(msg.roles, NGReqRankList.Ranktype_ARENA);
            }
            else if (msg.zoneId == uint.Parse(DBStore.instance.getArenaBase(ArenaID.Arena.CHALLENGE).Value))
            {
                // Same steps as the branch above, for the challenge board.
                for (int i = 0; i < msg.roles.Count; i++)
                {
                    RankDatas data1 = new RankDatas();
                    data1.ranknum = (uint)(i + 1);
                    data1.rankid = msg.roles[i];
                    if (mRankDatas.ContainsKey(NGReqRankList.Ranktype_ARENACdChallenge))
                    {
                        if (mRankDatas[NGReqRankList.Ranktype_ARENACdChallenge].Dic.ContainsKey(data1.ranknum))
                        {
                            mRankDatas[NGReqRankList.Ranktype_ARENACdChallenge].Dic[data1.ranknum] = data1;
                        }
                        else
                        {
                            mRankDatas[NGReqRankList.Ranktype_ARENACdChallenge].Dic.Add(data1.ranknum, data1);
                        }
                    }
                }
                if (mRankDatas.ContainsKey(NGReqRankList.Ranktype_ARENACdChallenge))
                {
                    mRankDatas[NGReqRankList.Ranktype_ARENACdChallenge].maxnum = (uint)msg.roles.Count;
                }
                SendRolesShowInfo(msg.roles, NGReqRankList.Ranktype_ARENACdChallenge);
            }
            else if (msg.zoneId == uint.Parse(DBStore.instance.getArenaBase(ArenaID.Arena.LEADERCITY).Value))
            {
                // Same steps, for the current leader city board.
                for (int i = 0; i < msg.roles.Count; i++)
                {
                    RankDatas data1 = new RankDatas();
                    data1.ranknum = (uint)(i + 1);
                    data1.rankid = msg.roles[i];
                    if (mRankDatas.ContainsKey(NGReqRankList.Ranktype_ARENALeaderCityNow))
                    {
                        if (mRankDatas[NGReqRankList.Ranktype_ARENALeaderCityNow].Dic.ContainsKey(data1.ranknum))
                        {
                            mRankDatas[NGReqRankList.Ranktype_ARENALeaderCityNow].Dic[data1.ranknum] = data1;
                        }
                        else
                        {
                            mRankDatas[NGReqRankList.Ranktype_ARENALeaderCityNow].Dic.Add(data1.ranknum, data1);
                        }
                    }
                }
                if (mRankDatas.ContainsKey(NGReqRankList.Ranktype_ARENALeaderCityNow))
                {
                    mRankDatas[NGReqRankList.Ranktype_ARENALeaderCityNow].maxnum = (uint)msg.roles.Count;
                }
                SendRolesShowInfo(msg.roles, NGReqRankList.Ranktype_ARENALeaderCityNow);
            }
            else if (msg.zoneId == uint.Parse(DBStore.instance.getArenaBase(ArenaID.Arena.LEADERCITYPREVIOUS).Value))
            { 
                // Same steps, stored under rank type key 7.
                for (int i = 0; i < msg.roles.Count; i++)
                {
                    RankDatas data1 = new RankDatas();
                    data1.ranknum = (uint)(i + 1);
                    data1.rankid = msg.roles[i];
                    if (mRankDatas.ContainsKey(7))
                    {
                        if (mRankDatas[7].Dic.ContainsKey(data1.ranknum))
                        {
                            mRankDatas[7].Dic[data1.ranknum] = data1;
                        }
                        else
                        {
                            mRankDatas[7].Dic.Add(data1.ranknum, data1);
                        }
                    }
                }
                if (mRankDatas.ContainsKey(7))
                {
                    mRankDatas[7].maxnum = (uint)msg.roles.Count;
                }
                SendRolesShowInfo(msg.roles, 7);
            }
            else if (msg.zoneId == uint.Parse(DBStore.instance.getArenaBase(ArenaID.Arena.CHALLENGE_RECORD).Value))
            {
                // Same steps, stored under rank type key 8.
                for (int i = 0; i < msg.roles.Count; i++)
                {
                    RankDatas data1 = new RankDatas();
                    data1.ranknum = (uint)(i + 1);
                    data1.rankid = msg.roles[i];
                    if (mRankDatas.ContainsKey(8))
                    {
                        if (mRankDatas[8].Dic.ContainsKey(data1.ranknum))
                        {
                            mRankDatas[8].Dic[data1.ranknum] = data1;
                        }
                        else
                        {
                            mRankDatas[8].Dic.Add(data1.ranknum, data1);
                        }
                    }
                }
                if (mRankDatas.ContainsKey(8))
                {
                    mRankDatas[8].maxnum = (uint)msg.roles.Count;
                }
                SendRolesShowInfo(msg.roles, 8);
            }
        }
        else
        {
            SendNotification(ProtoIDs.SC_ARENA_RANKS);
        }
    }
    #region 请求角色展示信息

    /// <summary>
    /// Sends the role ids in list order; the callers in this class pass the rank type as sessionId
    /// so the reply can be matched to its board.
    /// </summary>
    public static void SendRolesShowInfo(List<uint> list,uint sessionId)
    {
        NGReqRolesShowInfo msg = new NGReqRolesShowInfo();
        for (int i = 0; i < list.Count; i++)
        {
            msg.roleIds.Add(list[i]);
        }
        msg.sessionId = sessionId;
        System.IO.MemoryStream mem = CommonFunc.GetMSGStream<NGReqRolesShowInfo>(msg);
        Game.GetNetManager().SendProtocolToGS(mem, ProtoIDs.CS_RANK_USER, ClientConnector.MSG_DEFAULT_ZONEID);
        mem = null; msg = null;
    }
    /// <summary>
    /// Null data or a non-zero error code is ignored, with no notification.
    /// </summary>
    private void RetrunRolesShowInfo(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                NGAckRolesShowInfo msg = new NGAckRolesShowInfo();
                CommonFunc.ReadMSGByStream<NGAckRolesShowInfo>(msg, data.buf);
                // SetShowInfo returns false once it has filled the board whose type equals the
                // reply's session id, so the && chain stops there and later boards are not
                // visited; the empty body means the chain runs only for these side effects.
                if (SetShowInfo(msg, ModuleJumpManager.MODULE.ID_MODULE_RANK1,NGReqRankList.Ranktype_summaryCOMBAT) &&
                    SetShowInfo(msg, ModuleJumpManager.MODULE.ID_MODULE_RANK2, NGReqRankList.Ranktype_summaryLEVEL) &&
                    SetShowInfo(msg, ModuleJumpManager.MODULE.ID_MODULE_RANK3, NGReqRankList.Ranktype_summaryWINCUR) &&
                    SetShowInfo(msg, ModuleJumpManager.MODULE.ID_MODULE_RANK4, NGReqRankList.Ranktype_summaryWINMAX) &&
                    SetShowInfo(msg, ModuleJumpManager.MODULE.ID_MODULE_RANK5, NGReqRankList.Ranktype_ARENA) &&
                    SetShowInfo(msg, ModuleJumpManager.MODULE.ID_MODULE_RANK6, NGReqRankList.Ranktype_ARENACdChallenge) &&
                    SetShowInfo(msg, ModuleJumpManager.MODULE.ID_MODULE_RANK7, NGReqRankList.Ranktype_ARENALeaderCity) &&
                    SetShowInfo(msg, ModuleJumpManager.MODULE.ID_MODULE_RANK8, NGReqRankList.Ranktype_ARENALeaderCityPrevious) &&
                    SetShowInfo(msg, ModuleJumpManager.MODULE.ID_MODULE_RANK9, NGReqRankList.Ranktype_ARENALeaderCityNow) &&
                    SetShowInfo(msg, ModuleJumpManager.MODULE.ID_MODULE_RANK10, NGReqRankList.Ranktype_RANKS2_ALL) &&
                    SetShowInfo(msg, ModuleJumpManager.MODULE.ID_MODULE_RANK11, NGReqRankList.Ranktype_RANKS2_RES) &&
                    SetShowInfo(msg, ModuleJumpManager.MODULE.ID_MODULE_RANK12, NGReqRankList.Ranktype_RANKS2_CAMP_ADM) &&
                    SetShowInfo(msg, ModuleJumpManager.MODULE.ID_MODULE_RANK13, NGReqRankList.Ranktype_RANKS2_CURR_ADM) &&
                    SetShowInfo(msg, ModuleJumpManager.MODULE.ID_MODULE_RANK14, NGReqRankList.Ranktype_RANKS2_PAST_ADM) &&
                    SetShowInfo(msg, ModuleJumpManager.MODULE.ID_MODULE_RANK14, 15) && 
                    SetShowInfo(msg, ModuleJumpManager.MODULE.ID_MODULE_RANK14, 16))
                { }
                // The chat profile is reset to null first, so a reply with no roles clears any
                // earlier profile; otherwise the first role is kept.
                if (msg.sessionId == MyColorData.CHATRANKROLE_SESSIONID)
                {
                    mChatRoleShowInfo = null;
                    if (msg.roles.Count > 0)
                    {
                        mChatRoleShowInfo = msg.roles[0];
                    }
                }
                // Sent for every successful reply, whether or not a board or the chat profile
                // matched.
                SendNotification(ProtoIDs.SC_RANK_USER);
            }
        }
    }

    /// <summary>
    /// For each role in the reply, scans every entry of the board and assigns the profile to all
    /// entries whose rankid equals the roleId, so a role listed at two ranks gets it at both; the
    /// cost is roles times entries. Setting a field through Dic[value.ranknum] does not change the
    /// dictionary itself, so the foreach over Values stays valid.
    /// </summary>
    private bool SetShowInfo(NGAckRolesShowInfo msg, ModuleJumpManager.MODULE type,int act)
    {
        if (msg.sessionId == act && mRankDatas.ContainsKey(act))
        {
            for (int i = 0; i < msg.roles.Count; i++)
            {
                foreach (RankDatas value in mRankDatas[act].Dic.Values)
                {
                    if (msg.roles[i].roleId == value.rankid)
                    {
                        mRankDatas[act].Dic[value.ranknum].data = msg.roles[i];
                    }
                }
            }
            // false signals a handled session, which stops the caller's chain; true means this
            // board is not the target.
            return false;
        }
        return true;
    }
    #endregion
    #region 请求排行列表

    /// <summary>
    /// Camp is cast to byte and both bounds to uint without checks, so Camp 300 is sent as 44 and a
    /// negative bound wraps to a large unsigned value.
    /// </summary>
    public void SendReqRankList(int Camp, int star, int end)
    {
        NGReqRankList msg = new NGReqRankList
        {
            type = (byte)Camp,
            from = (uint)star,
            to= (uint)end
        };
        System.IO.MemoryStream mem = CommonFunc.GetMSGStream<NGReqRankList>(msg);
        Game.GetNetManager().SendProtocolToGS(mem, ProtoIDs.CS_RANK_LIST, ClientConnector.MSG_DEFAULT_ZONEID);
        mem = null; msg = null;
    }
    /// <summary>
    /// Merges one page of a board into mRankDatas and requests profiles only for ranks that lack
    /// one.
    /// </summary>
    private void RetrunAckRankList(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                NGAckRankList msg = new NGAckRankList();
                CommonFunc.ReadMSGByStream<NGAckRankList>(msg, data.buf);
                 List<uint>rolelist=new List<uint>();
                if (!mRankDatas.ContainsKey((int)msg.type))
                {
                    MainRankDatas mmaindata = new MainRankDatas();
                    // A zero total or self score never overwrites a stored value; a new board
                    // keeps the default 0.
                    if (msg.total != 0)
                    {
                        mmaindata.maxnum = msg.total;
                    }
                    if (msg.selfscore != 0)
                    {
                        mmaindata.mSelfScore = msg.selfscore;
                    }
                    mRankDatas.Add((int)msg.type, mmaindata);
                }
                else
                {
                    if (msg.total != 0)
                    {
                        mRankDatas[(int)msg.type].maxnum = msg.total;
                    }
                    if (msg.selfscore != 0)
                    {
                        mRankDatas[(int)msg.type].mSelfScore = msg.selfscore;
                    }
                }
                // New ranks are added; a cached rank is replaced only while its profile is still
                // null, and one that already has a profile keeps its old role, score and profile.
                // Example: ranks 3 (with profile) and 4 (without) are cached and the reply carries
                // 3, 4 and 5; rank 3 is left as is, and only the uids of ranks 4 and 5 go into
                // rolelist.
                for (int i = 0; i < msg.listdata.Count; i++)
                {
                  
                    if (!mRankDatas[(int)msg.type].Dic.ContainsKey(msg.listdata[i].rank))
                    {
                        RankDatas infodata = new RankDatas();
                        infodata.data = null;
                        infodata.rankid = msg.listdata[i].uid;
                        infodata.ud = msg.listdata[i].ud;
                        infodata.ranknum = msg.listdata[i].rank;
                        infodata.rankscord = msg.listdata[i].score;
                        rolelist.Add(msg.listdata[i].uid);
                        mRankDatas[(int)msg.type].Dic.Add(infodata.ranknum, infodata);
                    }
                    else
                    {
                        if (mRankDatas[(int)msg.type].Dic[msg.listdata[i].rank].data == null)
                        {
                            RankDatas infodata = new RankDatas();
                            infodata.data = null;
                            infodata.rankid = msg.listdata[i].uid;
                            infodata.ud = msg.listdata[i].ud;
                            infodata.ranknum = msg.listdata[i].rank;
                            infodata.rankscord = msg.listdata[i].score;
                            rolelist.Add(msg.listdata[i].uid);
                            mRankDatas[(int)msg.type].Dic[msg.listdata[i].rank] = infodata;
                        }
                    }
                }
                // No profile request is sent when every rank in the page already had a profile;
                // SC_RANK_LIST is sent either way, before any profiles arrive.
                if (rolelist.Count > 0)
                {
                    SendRolesShowInfo(rolelist,msg.type);
                }
                SendNotification(ProtoIDs.SC_RANK_LIST);
            }
            else
            {
                UnityEngine.Debug.LogWarning("失败：" + data.head.uMsgErrno);
            }
        }
    }
    #endregion

    #endregion

}
