/*
 * Holds the client's view of the arena and exchanges messages with the game server about it.
 * Public Send methods build protocol requests, passing back the version from the last matching
 * reply. HandleMSG routes each reply to a handler that decodes it, updates the cached state and
 * raises a notification for views. Opponent and leaderboard lists take two round trips: the match
 * list or zone ranks reply carries only role IDs, which go out in a formation request tagged with
 * a session ID. The formation reply fills the cached lists before the original notification is
 * raised.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using SanGuo.Protocol;
using SanGuo.DB;
using CALNEREN.Interfaces;

/// <summary>
/// Plain fields filled from the match list reply; remainderCount and payTimes also each rise by one
/// after a successful challenge purchase.
/// </summary>
public class ArenaBaseInfo
{
    /// <summary>
    /// 所属竞技场分区
    /// </summary>
    public uint zone;
    /// <summary>
    /// 自身排名
    /// </summary>
    public uint rank;
    /// <summary>
    /// 剩余挑战次数
    /// </summary>
    public uint remainderCount;
    /// <summary>
    /// 已经花钱购买挑战的次数
    /// </summary>
    public uint payTimes;
    /// <summary>
    /// 被超越的排名
    /// </summary>
    public uint byRankDown;
}

public class ArenaProxy : NetProxy
{
    public static string NAME = "ArenaProxy";

    /// <summary>
    /// Base value for formation request session IDs: plus 13 tags opponent requests and plus 11
    /// tags zone leaderboard requests, so handleAckRolesFormInfo can tell the replies apart.
    /// </summary>
    public enum FormInfoType
    {
        ID_MODULE_ARENA = 48640,
    }
    /// <summary>
    /// Last version returned by the server for each list, sent back on the next request; zone
    /// ranking versions are kept per zone ID.
    /// </summary>
    uint m_sendReqMatchList_version;
    uint m_sendReqArenaResultList_version;
    Dictionary<uint, uint> m_sendReqArenaZoneRanking_versions = new Dictionary<uint, uint>();

    List<NGTArenaRankUid> m_targets = new List<NGTArenaRankUid>();
    List<NGTRoleFormInfo> m_arenaApponents = new List<NGTRoleFormInfo>();
    Dictionary<uint, List<NGTRoleFormInfo>> m_arenaZoneRanks = new Dictionary<uint, List<NGTRoleFormInfo>>();
    List<NGTArenaResult> m_arenaResults = new List<NGTArenaResult>();

    ArenaBaseInfo m_arenaBaseInfo = new ArenaBaseInfo();
    NGAckArenaBattle m_arenaBattleInfo;
    NGAckSingleRecordReport m_arenaSingleRecordReport;
    /// <summary>
    /// -1 marks that the report limit has not yet been read from the table; SaveArenaReportNum
    /// loads it on first access.
    /// </summary>
    int m_arenaReportNum = -1;

    /// <summary>
    /// Set together with TopRankRewardProp when the top-rank reward notification arrives.
    /// </summary>
    public static bool isHaveTopRankReward = false;
    public NtyTopRankReward TopRankRewardProp; 

    /// <summary>
    /// Blocks a second battle or fight-higher request while one is pending; it is set on send and
    /// cleared by the battle, fight-higher and pay replies, whether they succeed or fail.
    /// </summary>
    private bool isInFightReq = false;
 

    /// <summary>
    /// Open when the player's level reaches the level stored as text in arena table entry 3; a
    /// missing entry or player proxy counts as closed. For example, a stored "15" opens the arena
    /// at level 15 and above.
    /// </summary>
    public bool IsOpen()
    {
        ArenaBase ab = DBStore.instance.getArenaBase(3);
        PlayerProxy pp = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        if (ab != null && pp != null)
        {
            return pp.level >= int.Parse(ab.Value);
        }

        return false;
    }

    /// <summary>
    /// Stores the alert state in the PVP slot of the player's main-screen prompt table, then tells
    /// listeners which slot changed.
    /// </summary>
    public void ShowArenaPrompt()
    {
        PlayerProxy pp = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        pp.ShowMainPrompt[UpdateSytemType.UP_PVP] = ArenaProxyPrompt();
        SendNotification(PlayerCommand.GetModulePrompt, UpdateSytemType.UP_PVP);
    }

    /// <summary>
    /// The alert shows when the arena formation has a vacancy, or otherwise when any challenges
    /// remain.
    /// </summary>
    public bool ArenaProxyPrompt()
    {

        EmbattleProxy emProxy = Facade.RetrieveProxy(EmbattleProxy.NAME) as EmbattleProxy;

        if (emProxy.ArenaEmbattleVacancy())
        {
            return true;
        }
        if (AttackPrompt())
        {
            return true;
        }
        return false;
    }

    public bool AttackPrompt()
    {
        return m_arenaBaseInfo.remainderCount == 0 ? false : true;
    }

    /// <summary>
    /// Reads the same table value as IsOpen as the opening level; returns 0 when the entry is
    /// absent.
    /// </summary>
    public int ArenaOpenLevel()
    {
        ArenaBase ab = DBStore.instance.getArenaBase(3);
        if (ab != null)
        {
            return int.Parse(ab.Value);
        }
        return 0;
    }
    #region Access
    public List<NGTArenaRankUid> Targets
    {
        get
        {
            return m_targets;
        }
    }

    public List<NGTRoleFormInfo> ArenaApponents
    {
        get { return m_arenaApponents; }
    }

    public Dictionary<uint, List<NGTRoleFormInfo>> RankInfos
    {
        get
        {
            return m_arenaZoneRanks;
        }
    }

    public ArenaBaseInfo PropArenaBaseInfo
    {
        get
        {
            return m_arenaBaseInfo;
        }
    }

    public NGAckArenaBattle PropArenaBattleInfo
    {
        get
        {
            return m_arenaBattleInfo;
        }
    }

    public bool IsClientHaveZoneRankInfos(uint zoneId)
    {
        return m_arenaZoneRanks.ContainsKey(zoneId);
    }

    /// <summary>
    /// The indexer throws KeyNotFoundException for a zone not yet loaded, so check
    /// IsClientHaveZoneRankInfos first.
    /// </summary>
    public List<NGTRoleFormInfo> GetRankInfosByZoneId(uint zoneId)
    {
        return m_arenaZoneRanks[zoneId];
    }

    public List<NGTArenaResult> arenaResultInfos
    {
        get
        {
            return m_arenaResults;
        }
    }

    public NGAckSingleRecordReport ArenaSingleRecordReport
    {
        get { return m_arenaSingleRecordReport; }
    }

    public int SaveArenaReportNum
    {
        get
        {
            // The maximum number of battle reports kept is read once from arena table entry 5 and
            // then cached.
            if (m_arenaReportNum < 0)
            {
                m_arenaReportNum = int.Parse(DBStore.instance.ArenaBaseDic()[5].Value);
            }
            return m_arenaReportNum;
        }
        
    }
    #endregion

    List<int> mListMSGInitersts = new List<int> { GSCmdDefine.ACK_ARENA_INFO, GSCmdDefine.ACK_ARENA_REPORTS, GSCmdDefine.ACK_ARENA_RANKS, GSCmdDefine.ACK_ARENA_BATTLE, GSCmdDefine.ACK_ARENA_SIGLE_RECORD_REPORT, GSCmdDefine.ACK_ROLES_FORM_INFO, GSCmdDefine.Nty_TopRank_Reward, GSCmdDefine.ACK_ARENA_FIGHT_HIGHER, GSCmdDefine.ACK_REQ_PAY_FIGHT };

    public override IList<int> ListMSGInterests()
    {
        return mListMSGInitersts;
    }

    /// <summary>
    /// Dispatches a server message by its command ID; IDs not listed here are ignored.
    /// </summary>
    public override void HandleMSG(INotification notification)
    {
        if (notification.ID == GSCmdDefine.ACK_ARENA_INFO)
        {
            handleAckArenaInfo(notification);
        }
        // 竞技场播报
        else if (notification.ID == GSCmdDefine.ACK_ARENA_REPORTS)
        {
            handleAckArenaReports(notification);
        }
        // 分区竞技场排行榜
        else if (notification.ID == GSCmdDefine.ACK_ARENA_RANKS)
        {
            handleAckArenaRanks(notification);
        }
        //进入比武场
        else if (notification.ID == GSCmdDefine.ACK_ARENA_BATTLE)
        {
            handleAckArenaBattle(notification);
        }
        //获取你竞技场回放录像
        else if (notification.ID == GSCmdDefine.ACK_ARENA_SIGLE_RECORD_REPORT)
        {
            handleArenaSingleRecordReport(notification);
        }
        //请求玩家阵型信息   
        else if (notification.ID == GSCmdDefine.ACK_ROLES_FORM_INFO)
        {
            handleAckRolesFormInfo(notification);
        }
        else if (notification.ID == GSCmdDefine.Nty_TopRank_Reward)
        {
            handleNtyArenaTopRankReward(notification);
        }
        else if (notification.ID == GSCmdDefine.ACK_ARENA_FIGHT_HIGHER)
        {
            handleAckArenaFightHigh(notification);
        }
        else if (notification.ID == GSCmdDefine.ACK_REQ_PAY_FIGHT)
        {
            handleAckPayFighttimes(notification);
        }
    }

    /// <summary>
    /// On an error the reply is dropped and no notification is raised. Otherwise the base info is
    /// overwritten. If opponents came back, their IDs go into a formation request tagged plus 13,
    /// so ACK_ARENA_INFO is raised only once the formations arrive. With no opponents it is raised
    /// at once, and the earlier targets and opponents are kept. The alert is refreshed in both
    /// cases.
    /// </summary>
    void handleAckArenaInfo(INotification notification)
    {
        NetEventData ned = notification.Body as NetEventData;
        if (ned.head.uMsgErrno != ERR_NO.ErrSuccess)
        {
            return;
        }

        NGAckNewArenaMatchList sc = new NGAckNewArenaMatchList();
        CommonFunc.ReadMSGByStream<NGAckNewArenaMatchList>(sc, ned.buf);
        m_sendReqMatchList_version = sc.version;

        m_arenaBaseInfo.rank = sc.rank;
        m_arenaBaseInfo.zone = sc.zone;
        m_arenaBaseInfo.remainderCount = sc.leftFightTimes;
        m_arenaBaseInfo.payTimes = sc.payTimes;
        m_arenaBaseInfo.byRankDown = sc.byRankDown;


        if (sc.targets.Count > 0)
        {
            m_targets = sc.targets;

            List<uint> idList = new List<uint>();
            for (int i = 0; i < sc.targets.Count; ++i)
            {
                idList.Add(sc.targets[i].roleId);
            }

            ArenaProxy.SendRolesFormInfo(idList, (uint)ArenaProxy.FormInfoType.ID_MODULE_ARENA + 13,11);
        }
        else
        {
            SendNotification(GSCmdDefine.ACK_ARENA_INFO);
        }
        ShowArenaPrompt();
    }

    /// <summary>
    /// New reports are appended to the cache, which is sorted newest first by timeStamp, then
    /// trimmed by removing entries from the end until it fits SaveArenaReportNum. For example, with
    /// a limit of 10, 8 cached and 5 new, the three oldest of the 13 entries are removed after
    /// sorting.
    /// </summary>
    void handleAckArenaReports(INotification notification)
    {
        NetEventData ned = notification.Body as NetEventData;
        if (ned.head.uMsgErrno != ERR_NO.ErrSuccess)
        {
            return;
        }

        NGAckArenaResult sc = new NGAckArenaResult();
        CommonFunc.ReadMSGByStream<NGAckArenaResult>(sc, ned.buf);
        m_sendReqArenaResultList_version = sc.version;

        if (sc.arenaResults.Count > 0)
        {
            for (int i = 0; i < sc.arenaResults.Count; ++i)
            {
                NGTArenaResult btResult = sc.arenaResults[i];
                m_arenaResults.Add(btResult);
            }
            if (m_arenaResults.Count > 1)
                m_arenaResults.Sort((NGTArenaResult v1, NGTArenaResult v2) => { return (int)(v2.timeStamp - v1.timeStamp); });

            while (m_arenaResults.Count > SaveArenaReportNum)
            {
                m_arenaResults.RemoveAt(m_arenaResults.Count - 1);
            }
        }
        // Raised even when the reply held no new reports, so views still refresh.
        SendNotification(GSCmdDefine.ACK_ARENA_REPORTS);
    }

    /// <summary>
    /// Records the zone's version, remembers the zone in lastZoneId and asks for the listed roles'
    /// formations tagged plus 11. The requested role IDs are kept per zone, so the formation reply
    /// is filed under the zone whose roles it holds. With no roles the zone's cache is left as it
    /// is.
    /// </summary>
    void handleAckArenaRanks(INotification notification)
    {
        NetEventData ned = notification.Body as NetEventData;
        if (ned.head.uMsgErrno != ERR_NO.ErrSuccess)
        {
            return;
        }

        NGAckNewZoneRanks sc = new NGAckNewZoneRanks();
        CommonFunc.ReadMSGByStream<NGAckNewZoneRanks>(sc, ned.buf);
        m_sendReqArenaZoneRanking_versions[sc.zoneId] = sc.version;
        if (sc.roles.Count > 0)
        {
            lastZoneId = sc.zoneId;
            m_pendingZoneRoles[sc.zoneId] = sc.roles;
            SendRolesFormInfo(sc.roles, (uint)FormInfoType.ID_MODULE_ARENA + 11,11);
        }
        else
        {
            SendNotification(GSCmdDefine.ACK_ARENA_RANKS);
        }
    }
    
    /// <summary>
    /// Clears the pending flag before checking the error, so a failed battle does not block the
    /// next request. An expired match list error starts a fresh match list request. A missing
    /// battle list error plays a UI sound and opens the gold confirm view. On success the decoded
    /// battle replaces m_arenaBattleInfo.
    /// </summary>
    void handleAckArenaBattle(INotification notification)
    {
        NetEventData ned = notification.Body as NetEventData;
        isInFightReq = false;

        if (ned.head.uMsgErrno != ERR_NO.ErrSuccess)
        {
            if (ned.head.uMsgErrno == ERR_NO.ErrArenaMatchListExpired)
            {
                SendReqMatchList();
            }
            else if (ned.head.uMsgErrno == ERR_NO.ErrBattleListMiss)
            {
                Game.GetAudioManager().PlayUIAudio(1002);
                SendNotification(ViewConst.ConfirmView, CurrencyType.GOLD);
            }
            return;
        }

        NGAckArenaBattle sc = new NGAckArenaBattle();
        CommonFunc.ReadMSGByStream(sc, ned.buf);

        m_arenaBattleInfo = sc;
        SendNotification(GSCmdDefine.ACK_ARENA_BATTLE);
    }
    /// <summary>
    /// 进入飞升高手擂台
    /// </summary>
    /// <param name="notification"></param>
    void handleAckArenaFightHigh(INotification notification)
    {
        NetEventData ned = notification.Body as NetEventData;
        isInFightReq = false;
        if (ned.head.uMsgErrno != ERR_NO.ErrSuccess)
        {
            if (ned.head.uMsgErrno == ERR_NO.ErrBattleListMiss)
            {
                Game.GetAudioManager().PlayUIAudio(1002);
                SendNotification(ViewConst.ConfirmView, CurrencyType.GOLD);
            }
            return;
        }

        // Only the result and reports of the stored battle are replaced, so m_arenaBattleInfo must
        // already hold a battle from handleAckArenaBattle.
        NGAckFightHigherTarget sc = new NGAckFightHigherTarget();
        CommonFunc.ReadMSGByStream(sc, ned.buf);
        m_arenaBattleInfo.result = sc.result;
        m_arenaBattleInfo.reports.Clear();
        m_arenaBattleInfo.reports.AddRange(sc.reports);
        SendNotification(GSCmdDefine.ACK_ARENA_FIGHT_HIGHER);
    }
    void handleArenaSingleRecordReport(INotification notification)
    {
        NetEventData ned = notification.Body as NetEventData;
        if (ned.head.uMsgErrno != ERR_NO.ErrSuccess)
        {
            return;
        }

        NGAckSingleRecordReport sc = new NGAckSingleRecordReport();
        CommonFunc.ReadMSGByStream<NGAckSingleRecordReport>(sc, ned.buf);
        m_arenaSingleRecordReport = sc;
        SendNotification(GSCmdDefine.ACK_ARENA_SIGLE_RECORD_REPORT);
    }

    /// <summary>
    /// The reply's sessionId tells which request it answers, and other session IDs are ignored
    /// here. For opponents (plus 13) the list is rebuilt in m_targets order: the first matching
    /// role is kept for each target, targets with no reply are skipped, and the result is sorted by
    /// zone rank. For rankings (plus 11) the reply becomes the cache for lastZoneId.
    /// </summary>
    void handleAckRolesFormInfo(INotification notification)
    {
        NetEventData ned = notification.Body as NetEventData;
        if (ned.head.uMsgErrno != ERR_NO.ErrSuccess)
        {
            return;
        }

        NGAckRolesFormInfo sc = new NGAckRolesFormInfo();
        CommonFunc.ReadMSGByStream<NGAckRolesFormInfo>(sc, ned.buf);
        if (sc.sessionId == (uint)ArenaProxy.FormInfoType.ID_MODULE_ARENA + 13)
        {
            if (sc.roles.Count > 0)
            {
                m_arenaApponents.Clear();
                for (int j = 0; j < m_targets.Count; ++j)
                {
                    for (int i = 0; i < sc.roles.Count; ++i)
                    {
                        if(sc.roles[i].showInfo.roleId == m_targets[j].roleId)
                        {
                            for(int hh = 0; hh < sc.roles[i].heros.Count;++hh)
                            {
                                // Where dwFashionId is 0, it is filled with the hero's tid,
                                // changing the reply objects that get cached.
                                if(sc.roles[i].heros[hh].dwFashionId == 0)
                                {
                                    sc.roles[i].heros[hh].dwFashionId = sc.roles[i].heros[hh].tid;
                                }
                              
                            }
                            
                            m_arenaApponents.Add(sc.roles[i]);
                            break;
                        }
                    }
                }

            }
            // Runs even when the reply had no roles, so the earlier opponent list stays in rank
            // order.
            m_arenaApponents.Sort(SortList);

            SendNotification(GSCmdDefine.ACK_ARENA_INFO);
        }
        else if (sc.sessionId == (uint)ArenaProxy.FormInfoType.ID_MODULE_ARENA + 11)
        {
            lastZoneId = FindRanksZone(sc.roles);
            if (!m_arenaZoneRanks.ContainsKey(lastZoneId))
            {
                m_arenaZoneRanks[lastZoneId] = new List<NGTRoleFormInfo>();
            }
            m_arenaZoneRanks[lastZoneId].Clear();

            // The reply's list replaces the cached one; the hero loop below then patches it in
            // place, which also changes the cache because both refer to the same list.
            m_arenaZoneRanks[lastZoneId] = sc.roles;

            for (int j = 0; j < sc.roles.Count; ++j)
            {
                for (int i = 0; i < sc.roles[j].heros.Count;++i)
                {
                    if (sc.roles[j].heros[i].dwFashionId == 0)
                    {
                        sc.roles[j].heros[i].dwFashionId = sc.roles[j].heros[i].tid;
                    }
                }
            }

            
            
            SendNotification(GSCmdDefine.ACK_ARENA_RANKS);
        }
    }

    void handleNtyArenaTopRankReward(INotification notification)
    {
        NetEventData ned = notification.Body as NetEventData;

        if (ned.head.uMsgErrno != ERR_NO.ErrSuccess)
        {
            return;
        }

        // Stores the reward and raises the static flag; no notification is sent.
        NtyTopRankReward sc = new NtyTopRankReward();
        CommonFunc.ReadMSGByStream<NtyTopRankReward>(sc, ned.buf);

          TopRankRewardProp = sc;
          isHaveTopRankReward = true;

    }

    void handleAckPayFighttimes(INotification notification)
    {
        NetEventData ned = notification.Body as NetEventData;
        isInFightReq = false;
        // On success one remaining challenge and one purchase are added locally, not read from the
        // reply, then views are notified and the alert is refreshed. On failure only the pending
        // flag is cleared.
        if (ned.head.uMsgErrno == ERR_NO.ErrSuccess)
        {
            NGReqAckPayFighttimes sc = new NGReqAckPayFighttimes();
            CommonFunc.ReadMSGByStream<NGReqAckPayFighttimes>(sc, ned.buf);
            m_arenaBaseInfo.remainderCount += 1;
            m_arenaBaseInfo.payTimes += 1;
            SendNotification(GSCmdDefine.ACK_REQ_PAY_FIGHT);
            ShowArenaPrompt();
        }
    }

    /// <summary>
    /// Sorts ascending by arenaZoneRank, so the lowest rank number comes first; for example, ranks
    /// 12, 3 and 7 sort to 3, 7, 12.
    /// </summary>
    int SortList(NGTRoleFormInfo a, NGTRoleFormInfo b)
    {
        if (a.showInfo.arenaZoneRank == b.showInfo.arenaZoneRank)
        {
            return 0;
        }
        return a.showInfo.arenaZoneRank.CompareTo(b.showInfo.arenaZoneRank);
    }

    public void SendReqMatchList()
    {
        NGReqNewArenaMatchList sc = new NGReqNewArenaMatchList();
        // Passes back the version from the last match list reply, which is 0 before any reply
        // arrives.
        sc.version = m_sendReqMatchList_version;

        MemoryStream ms = CommonFunc.GetMSGStream(sc);
        Game.GetNetManager().SendProtocolToGS(ms, (ushort)NET_ID_DEFINE.ID.ReqArenaInfo, 4);
    }

    public void SendArenaFightHigh()
    {

        // Sends no message body, and is ignored while another fight request is pending.
        if (isInFightReq == false)
        {
            isInFightReq = true;
            Game.GetNetManager().SendProtocolToGS(null, GSCmdDefine.REQ_ARENA_FIGHT_HIGHER, 4);
      
        }
    }

    /// <summary>
    /// Static, so it can be called without an instance; the reply's sessionId is matched against
    /// this value in handleAckRolesFormInfo.
    /// </summary>
    public static void SendRolesFormInfo(List<uint> list,uint sessionId, uint dwModuleId = 0)
    {
        NGReqRolesFormInfo sc = new NGReqRolesFormInfo();
        sc.roleIds.Clear();
        for (int i = 0; i < list.Count; ++i)
        {
            sc.roleIds.Add(list[i]);
        }
        sc.dwModuleId = dwModuleId;
        sc.sessionId = sessionId;
      
        MemoryStream ms = CommonFunc.GetMSGStream(sc);
        Game.GetNetManager().SendProtocolToGS(ms, GSCmdDefine.REQ_ROLES_FORM_INFO, 4);
    }
        
    public void SendReqArenaZoneRanking(uint id)
    {
        NGReqNewArenaZoneRanks sc = new NGReqNewArenaZoneRanks();
        sc.zoneId = id;

        // A zone that has never been answered is requested with version 0.
        if (m_sendReqArenaZoneRanking_versions.ContainsKey(id))
        {
            sc.version = m_sendReqArenaZoneRanking_versions[id];
        }
        else
        {
            sc.version = 0;
        }

        MemoryStream ms = CommonFunc.GetMSGStream(sc);
        Game.GetNetManager().SendProtocolToGS(ms, (ushort)NET_ID_DEFINE.ID.ReqZoneRanks, 4);
    }

    public void SendReqArenaResultList()
    {
        NGReqArenaResult sc = new NGReqArenaResult();
        // Passes back the version of the last reports reply, which is 0 before any reply arrives.
        sc.version = m_sendReqArenaResultList_version;

        MemoryStream ms = CommonFunc.GetMSGStream(sc);
        Game.GetNetManager().SendProtocolToGS(ms, (ushort)NET_ID_DEFINE.ID.ReqArenaReports, 4);
    }

    public void SendReqArenaBattle(uint rank, uint opponentId, byte type)
    {
        // Only one battle request runs at a time: further calls are dropped until a battle,
        // fight-higher or pay reply clears isInFightReq.
        if (isInFightReq == false)
        {
            isInFightReq = true;
            NGReqArenaBattle sc = new NGReqArenaBattle();
            sc.rank = rank;
            sc.userID = opponentId;
            sc.costType = type;

            MemoryStream ms = CommonFunc.GetMSGStream(sc);
            Game.GetNetManager().SendProtocolToGS(ms, (ushort)NET_ID_DEFINE.ID.ReqArenaBattle, 4);
        }
        
    }

    public void SendReqArenaSingleRecordReport(ulong reportId)
    {
        NGReqSingleRecordReport sc = new NGReqSingleRecordReport();
        // Asks for one replay by report ID; the reply replaces ArenaSingleRecordReport.
        sc.reportID = reportId;

        MemoryStream ms = CommonFunc.GetMSGStream(sc);
        Game.GetNetManager().SendProtocolToGS(ms, (ushort)NET_ID_DEFINE.ID.ReqArenaSingleRecordReport, 4);
    }
    /// <summary>
    /// Zone whose leaderboard formations are awaited; set by handleAckArenaRanks and read by the
    /// plus 11 branch of handleAckRolesFormInfo.
    /// </summary>
    uint lastZoneId;

    Dictionary<uint, List<uint>> m_pendingZoneRoles = new Dictionary<uint, List<uint>>();

    private uint FindRanksZone(List<NGTRoleFormInfo> roles)
    {
        if (roles.Count > 0)
        {
            foreach (KeyValuePair<uint, List<uint>> kv in m_pendingZoneRoles)
            {
                if (kv.Value.Contains(roles[0].showInfo.roleId))
                {
                    uint zoneId = kv.Key;
                    m_pendingZoneRoles.Remove(zoneId);
                    return zoneId;
                }
            }
        }
        return lastZoneId;
    }

    public void SendReqPayFighttimes()
    {
        NGReqAckPayFighttimes sc = new NGReqAckPayFighttimes();
        // Always requests a single purchase, which matches the one-step increments in
        // handleAckPayFighttimes.
        sc.times = 1;

        MemoryStream ms = CommonFunc.GetMSGStream(sc);
        Game.GetNetManager().SendProtocolToGS(ms, (ushort)NET_ID_DEFINE.ID.ReqPayFighttimes, 4);
    }

    /// <summary>
    /// Orders results by ascending rank: comparing rank 2 with rank 5 gives -3, so rank 2 comes
    /// first.
    /// </summary>
    private static Comparison<NGTArenaResult> pm = (NGTArenaResult msgA, NGTArenaResult msgB) => { return msgA.rank - msgB.rank; };
}
