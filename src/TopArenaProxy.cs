/*
 * Keeps the client-side state of the top arena mode and exchanges its request and reply messages
 * with the game server. Public static SendReq methods serialize requests, and several of them
 * first save the value they send in a static field. HandleMSG dispatches each subscribed reply to
 * a private handler, and that handler reads the saved value back. Target, rank and fight-log
 * replies come in two rounds: the first reply fills the local lists, then a forms request under a
 * session id leads HandleFormInfo to fill in the player display data and send the notification the
 * UI waits for. Views read the results through the public properties and the mode's notification
 * ids.
 */
using UnityEngine;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.DB;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Random = System.Random;
using SanGuo.Protocol;
using UnityEngine.SocialPlatforms;

public class TopArenaProxy : NetProxy 
{
    public static string NAME = "TopArenaProxy";
    #region 成员属性
    /// <summary>
    /// Values are the fight-type codes the server sends in byFightType. The 1v1 mode is 3, which is
    /// also why the code compares byFightType with the literal 3.
    /// </summary>
    public enum FightType : int
    {
        one = 3,    // 1v1
        three = 1,  // 3v3
        six = 2, // 5v5
    }
    public enum UpgradeFight : int
    {
        NoPromotion = 1, //否
        Promotion = 2, //是

    }
    /// <summary>
    /// Formation ids asked for per fight type. HandleTopArenaTarget adds the same numbers as
    /// literals: 31 to 35 for fight type 3, 36 to 38 for type 1, and 39 to 41 for type 2.
    /// </summary>
    public enum TopArenaHero : int
    {
        one = 31, two = 32, three = 33, four = 34, five = 35, // 1v1 form ids
        six = 36, seven = 37, eight = 38, // 3v3
        nine = 39, ten = 40, eleven = 41, // 5v5
    }
    public enum DivisionType : int
    {
        DJ = 1, //段
        JY = 2, //级
        PT = 3, //普通
    }
    /// <summary>
    /// Static, so it is shared by every instance and can be read by the static TopArenaTroopsHide.
    /// It stays null until the first successful self-info reply, and later handlers read and change
    /// it in place.
    /// </summary>
    private static NGTopArenaAckSelfInfo m_TopArenaSelfInfo;                   // 自己的信息
    /// <summary>
    /// Keyed by fight type. Entries are inserted or overwritten by team-info replies and by save
    /// acks, and no code here removes them.
    /// </summary>
    private Dictionary<FightType, SanGuo.Protocol.TopArenaType> m_TopArenateamInfoDic = new Dictionary<FightType, SanGuo.Protocol.TopArenaType>();        // 自己的布阵信息
    /// <summary>
    /// Keyed by target user id and rebuilt from scratch on every candidate-target reply, so it is
    /// null before the first one. The form replies for sessions 56323, 56324, 56326 and 56327 fill
    /// in the entries that already exist.
    /// </summary>
    private Dictionary<uint, TopArenaTargetData> m_TargetInfoDic;   // 候选目标 
    uint currentPlayerUid;                                         //    当前战斗玩家uid
    /// <summary>
    /// Result of the last fight: 0 before any fight, 1 after a win, 2 after a loss. It is set in
    /// HandleTopArenaFightTarget.
    /// </summary>
    private static uint isWin = 0;
    TopArenaTargetData m_currentPlayerData;                        //     当前战斗玩家
    private FightType byFightType;
    private UpgradeFight byUpgradeFight;
    private NGTopArenaAckRank m_TopArenaRank;         //排行榜数据
    private ClientTopArenaRankInfo m_TopArenaRankInfo;       //排行榜处理数据
    private NGTopArenaAckFightLog m_TopArenaFightLog;
    private List<FightLogData> m_FightLogData;              //战报数据
    private NGAckRoleFormsInfo m_TopArenaForms;
    /// <summary>
    /// Remaining fight count. It is set from the self-info reply, and each purchase ack adds the
    /// bought amount to it.
    /// </summary>
    private uint canCount;
    public uint CanCount { get { return canCount; } }
    /// <summary>
    /// Number of fight purchases. It is set from the self-info reply and grows with each purchase
    /// ack.
    /// </summary>
    private uint buyCount;
    public uint BuyCount { get { return buyCount; } }

    //data
    public class TopArenaTargetData
    {
        /// <summary>
        /// These three fields are filled at different times. targetInfo comes from the candidate
        /// reply, and the formation list and showInfo come from a later form reply, so a view can
        /// briefly see the default empty values.
        /// </summary>
        public TopArenaTargetInfo targetInfo = new TopArenaTargetInfo();
        public List<RoleFormInfoWithPowerStar> targetEmbattleList = new List<RoleFormInfoWithPowerStar>();
        public RoleShowInfo showInfo = new RoleShowInfo();
    }
    public class FightLogData
    {
        public TopArenaFightLog fightLog = new TopArenaFightLog();
        public RoleShowInfo showInfo = new RoleShowInfo();
    }

    public class TopArenaHeroBase
    {
        public int pos = 0;                      //   站位
        public uint embattleType = 0;                  //            阵营类型
        public RecruitHero heroBase = new RecruitHero();
    }
    /// <summary>
    /// Page numbers are copied as received from the rank reply. arenaRankList gets one entry per
    /// ranked player, and each entry's showInfo is filled later by the form or show-info reply.
    /// </summary>
    public class ClientTopArenaRankInfo
    {
        public uint dwCurrentPage; //            当前页码(从1开始)
        public uint dwMaxPage;       //            最大页码(从1开始)
        public byte byZoneId;        //          区间
        public List<CTopArenaRankData> arenaRankList = new List<CTopArenaRankData>();
    }
    public class CTopArenaRankData
    {
        public TopArenaTargetInfo vecRankInfo = new TopArenaTargetInfo();// 用户id跟用户名字+level
        public RoleShowInfo showInfo = new RoleShowInfo();                  // 阵容头像 
    }

    public SanGuo.Protocol.NGTopArenaAckSelfInfo TopArenaSelfInfo { get { return m_TopArenaSelfInfo; } set { m_TopArenaSelfInfo = value; } }
    public Dictionary<FightType, SanGuo.Protocol.TopArenaType> TopArenateamInfoDic { get { return m_TopArenateamInfoDic; } set { m_TopArenateamInfoDic = value; } }
    public Dictionary<uint, TopArenaTargetData> TargetInfoDic { get { return m_TargetInfoDic; } set { m_TargetInfoDic = value; } }

    public NGTopArenaAckRank TopArenaRankData { get { return m_TopArenaRank; } set { m_TopArenaRank = value; } }
    public ClientTopArenaRankInfo CTopArenaRankInfo { get { return m_TopArenaRankInfo; } set { m_TopArenaRankInfo = value; } }
    public NGTopArenaAckFightLog TopArenaFightLog { get { return m_TopArenaFightLog; } set { m_TopArenaFightLog = value; } }
    public List<FightLogData> FightLogDataList { get { return m_FightLogData; } set { m_FightLogData = value; } }
    public NGAckRoleFormsInfo TopArenaForms { get { return m_TopArenaForms; } set { m_TopArenaForms = value; } }
    /// <summary>
    /// Promotion flag cast back to the byte value the server sent with the last candidate-target
    /// reply: 1 means no promotion and 2 means promotion.
    /// </summary>
    public byte CUpgradeFight { get { return (byte)byUpgradeFight; } }
    /// <summary>
    /// Set only when a fight-start reply names a user found in TargetInfoDic. Self-info and
    /// fight-report replies reset it to null.
    /// </summary>
    public TopArenaTargetData CurrentPlayerData { get { return m_currentPlayerData; } }
    /// <summary>
    /// Static, so the battle result survives after the proxy that set it and can be read without an
    /// instance.
    /// </summary>
    public static uint TopArenaISWin
    {
        get { return TopArenaProxy.isWin; }
        set { TopArenaProxy.isWin = value; }
    }

    #endregion

    //通信消息列表
    private List<int> mListMSGInitersts = new List<int>()
    {
        PB.sys.CsCode.MSG_NG_ACK_TOP_ARENA_SELF_INFO,
        PB.sys.CsCode.MSG_NG_ACK_TOP_ARENA_TEAM_INFO,
        PB.sys.CsCode.MSG_NG_ACK_TOP_ARENA_SAVE_TEAM_INFO,
        PB.sys.CsCode.MSG_NG_ACK_TOP_ARENA_TARGET,
        PB.sys.CsCode.MSG_NG_ACK_TOP_ARENA_FIGHT_TARGET,
        PB.sys.CsCode.MSG_NG_ACK_TOP_ARENA_RAMK,
        PB.sys.CsCode.MSG_NG_ACK_TOP_ARENA_FIGHT_LOG,
        PB.sys.CsCode.MSG_NG_ACK_TOP_ARENA_SAVE_SELF_NOTIFY,
        PB.sys.CsCode.MSG_NG_ACK_TOP_ARENA_FIGHT_REPORT,
        PB.sys.CsCode.MSG_NG_ACK_ROLE_FORMS_INFO,//获取被攻击对方的信息
        PB.sys.CsCode.MSG_NG_ACK_ROLE_SHOW_INFO_LIST,
        PB.sys.CsCode.MSG_NG_ACK_TOP_ARENA_BUY_COUNT,
        PB.sys.CsCode.MSG_NG_ACK_TOP_ARENA_HEROCION,
    };

    /// <summary>
    /// Returns the protocol ids this proxy subscribes to. Each one has a case in HandleMSG, so
    /// adding an id here without adding a case there means the message is received and then
    /// ignored.
    /// </summary>
    public override IList<int> ListMSGInterests()
    {
        return (IList<int>)mListMSGInitersts;
    }


    //处理消息
    public override void HandleMSG(INotification notification)
    {
        // The base handler runs first for every message, before the body is cast and before the
        // error check.
        base.HandleMSG(notification);

        // The body is cast with as. Every case below then reads data.head, so this relies on each
        // subscribed message carrying a NetEventData.
        NetEventData data = notification.Body as NetEventData;

        int protocol = notification.ID;
        switch (protocol)
        {
            case PB.sys.CsCode.MSG_NG_ACK_TOP_ARENA_SELF_INFO:     //自己的信息
                {
                    // On a non-zero error code this case and all similar ones return without
                    // changing state, so no notification is sent and any view waiting on it is not
                    // refreshed.
                    if (data.head.uMsgErrno != 0)
                    {   // 协议错误处理
                        return;
                    }
                    HandleTopArenaSelfInfo(data);
                }break;
            case PB.sys.CsCode.MSG_NG_ACK_TOP_ARENA_TEAM_INFO:     // 布阵
                {
                    if (data.head.uMsgErrno != 0)
                    {   // 协议错误处理
                        return;
                    }
                    HandleTopArenaTeamInfo(data);
                } break;
            case PB.sys.CsCode.MSG_NG_ACK_TOP_ARENA_SAVE_TEAM_INFO:        //修改布阵数据
                {
                    if (data.head.uMsgErrno != 0)
                    {   // 协议错误处理
                        return;
                    }
                    HandleTopArenaSaveTeamInfo(data);
                } break;
            case PB.sys.CsCode.MSG_NG_ACK_TOP_ARENA_TARGET:        // 候选目标
                {
                    if (data.head.uMsgErrno != 0)
                    {   // 协议错误处理
                        return;
                    }
                    HandleTopArenaTarget(data);
                } break;
            case PB.sys.CsCode.MSG_NG_ACK_TOP_ARENA_FIGHT_TARGET:      //开始战斗
                {
                    // A rejected fight start closes the result window and the opponent window,
                    // then asks for self info again so that counts and teams are reloaded from the
                    // server.
                    if (data.head.uMsgErrno != 0)
                    {   
                        Game.GetUIManager().CloseWnd(TopArenaEndWnd.NAME, false);
                        Game.GetUIManager().CloseWnd(TopPVPRivalWnd.NAME, false);

                        SendReqTopArenaSelfInfo();
                        return;
                    }
                    HandleTopArenaFightTarget(data);
                }
                break;
            case PB.sys.CsCode.MSG_NG_ACK_TOP_ARENA_RAMK:      //排行
                {
                    if (data.head.uMsgErrno != 0)
                    {   // 协议错误处理
                        return;
                    }
                    HandleTopArenaRank(data);
                }
                break;
            case PB.sys.CsCode.MSG_NG_ACK_TOP_ARENA_FIGHT_LOG:     // 战报
                {
                    if (data.head.uMsgErrno != 0)
                    {   // 协议错误处理
                        return;
                    }
                    HandleTopArenaFightLog(data);
                }
                break;
            case PB.sys.CsCode.MSG_NG_ACK_TOP_ARENA_SAVE_SELF_NOTIFY:     // 保存自己宣言 返回
                {
                    if (data.head.uMsgErrno != 0)
                    {   // 协议错误处理
                        return;
                    }
                    HandleTopArenaSaveSelfNotify(data);
                }
                break;
            case PB.sys.CsCode.MSG_NG_ACK_TOP_ARENA_FIGHT_REPORT:      //战斗战报
                {
                    if (data.head.uMsgErrno != 0)
                    {   // 协议错误处理
                        return;
                    }
                    HandleTopArenaFightReport(data);
                }
                break;
            case PB.sys.CsCode.MSG_NG_ACK_ROLE_FORMS_INFO:      //具体阵型
                {
                    if (data.head.uMsgErrno != 0)
                    {   // 协议错误处理
                        return;
                    }
                    HandleFormInfo(data);
                }
                break;
            case PB.sys.CsCode.MSG_NG_ACK_ROLE_SHOW_INFO_LIST:
                {
                    if (data.head.uMsgErrno != 0)
                    {   // 协议错误处理
                        return;
                    }
                    HandleShowInfo(data);
                }
                break;
            case PB.sys.CsCode.MSG_NG_ACK_TOP_ARENA_HEROCION:      // 获得元宝返回
                {
                    if (data.head.uMsgErrno != 0)
                    {   // 协议错误处理
                        return;
                    }
                    // The coin collection was stored by SendReqTopArenaHeroCoin before the request
                    // went out. It is handed to the recycling proxy only when both exist, and the
                    // reward reset below happens either way.
                    RecyclingProxy recyclingProxy = Facade.RetrieveProxy(RecyclingProxy.NAME) as RecyclingProxy;
                    if (recyclingProxy != null && itemCoinCollect1 != null)
                    {
                        recyclingProxy.SetFlyGift(itemCoinCollect1);
                    }
                    // The claimable points are cleared locally instead of being read from the
                    // reply. This assumes self info has already been loaded.
                    m_TopArenaSelfInfo.dwPointCanAward = 0;
                    this.SendNotification(PB.sys.CsCode.MSG_NG_ACK_TOP_ARENA_HEROCION);
                } break;
            case PB.sys.CsCode.MSG_NG_ACK_TOP_ARENA_BUY_COUNT:     // 购买次数返回
                {
                    if (data.head.uMsgErrno != 0)
                    {   // 协议错误处理
                        return;
                    }
                    HandleTopArenaBuyFightCount(data);
                }
                break;
            default:
                break;
        }
    }
    #region 侦听处理回掉函数
    // 竞技场自己的信息返回
    private void HandleTopArenaSelfInfo(NetEventData data)
    {
        // The previous opponent is cleared because a fresh self-info reply starts a new arena
        // session view.
        m_currentPlayerData = null;
        NGTopArenaAckSelfInfo msgData = new NGTopArenaAckSelfInfo();
        CommonFunc.ReadMSGByStream<NGTopArenaAckSelfInfo>(msgData, data.buf);
        // The reply object itself is kept, so the save handlers below can change its vecTeams and
        // strSelfNotify in place.
        m_TopArenaSelfInfo = msgData;
        byFightType = (FightType)msgData.byFightType;
        canCount = msgData.canUseCount;
        buyCount = msgData.hadBuyCount;
        this.SendNotification(PB.sys.CsCode.MSG_NG_ACK_TOP_ARENA_SELF_INFO);
    }

    // 布阵信息反馈
    private void HandleTopArenaTeamInfo(NetEventData data)
    {
        NGTopArenaAckTeamInfo msgData = new NGTopArenaAckTeamInfo();
        CommonFunc.ReadMSGByStream<NGTopArenaAckTeamInfo>(msgData, data.buf);
        // Each team from the reply is inserted or overwritten by its fight type. Fight types
        // missing from the reply keep whatever was stored before.
        for (int i = 0; i < msgData.vecTeamInfo.Count; i++)
        {
            if (m_TopArenateamInfoDic.ContainsKey((FightType)msgData.vecTeamInfo[i].byFightType))
            {
                m_TopArenateamInfoDic[(FightType)msgData.vecTeamInfo[i].byFightType] = msgData.vecTeamInfo[i];
            }
            else
            {
                m_TopArenateamInfoDic.Add((FightType)msgData.vecTeamInfo[i].byFightType, msgData.vecTeamInfo[i]);
            }
        }
        this.SendNotification(PB.sys.CsCode.MSG_NG_ACK_TOP_ARENA_TEAM_INFO);
    }

    // 布阵信息保存反馈
    private void HandleTopArenaSaveTeamInfo(NetEventData data)
    {
        // The ack body is not read. The teams applied here are the list SendReqArenaSaveTeamInfo
        // saved before sending, so this depends on that request being the one now acknowledged.
        for (int i = 0; i < m_saveArenaTram.Count; i++)
        {
            if (m_TopArenateamInfoDic.ContainsKey((FightType)m_saveArenaTram[i].byFightType))
            {
                m_TopArenateamInfoDic[(FightType)m_saveArenaTram[i].byFightType] = m_saveArenaTram[i];
            }
            else
            {
                m_TopArenateamInfoDic.Add((FightType)m_saveArenaTram[i].byFightType, m_saveArenaTram[i]);
            }
            // Teams of the currently active fight type are also copied into the self info, matched
            // by form id. For example, a saved team with dwFormId 36 replaces vecTeamHero of the
            // self-info team whose dwFormId is 36. Self-info teams with no match are left
            // unchanged.
            if (m_saveArenaTram[i].byFightType == m_TopArenaSelfInfo.byFightType)
            {
                for (int j = 0; j < m_saveArenaTram[i].vecTeams.Count; j++)
                {
                    for (int t = 0; t < m_TopArenaSelfInfo.vecTeams.Count; t++)
                    {
                        if (m_TopArenaSelfInfo.vecTeams[t].dwFormId == m_saveArenaTram[i].vecTeams[j].dwFormId)
                        {
                            m_TopArenaSelfInfo.vecTeams[t].vecTeamHero = m_saveArenaTram[i].vecTeams[j].vecTeamHero;
                        }
                    }
                }
            }
        }
        this.SendNotification(PB.sys.CsCode.MSG_NG_ACK_TOP_ARENA_SAVE_TEAM_INFO);
    }
    /// <summary>
    /// Decides whether a troop slot is hidden for a division type and rank. The loop keeps the last
    /// PeakArenaMatch whose Divisiontype equals that of getPeakArena(type), and stops early at the
    /// first one whose Rank is at least rank. If no entry matches, a new empty PeakArenaMatch is
    /// used. The 1v1 fight type (3) is compared against Hide[1] and other types against Hide[0].
    /// For example, with Hide {2, 4} in 1v1, troop 5 is hidden and troop 4 is not. This reads the
    /// static self info, so that must be loaded first.
    /// </summary>
    public static bool TopArenaTroopsHide(int type, int rank, int troop)
    {
        bool isHide = false;
        PeakArenaMatch peakArena = new PeakArenaMatch();
        foreach (KeyValuePair<int, PeakArenaMatch> item in ((DBStore)DBStore.instance).PeakArenaMatchDic())
        {
            if (item.Value.Divisiontype == ((DBStore)DBStore.instance).getPeakArena(type).Divisiontype)
            {
                peakArena = item.Value ;
                if (item.Value.Rank >= rank)
                {
                    break;
                }
                
            }
        }
        // An empty Hide list means nothing is hidden. The 1v1 branch reads index 1, so it needs at
        // least two entries.
        if (peakArena.Hide.Count > 0)
        {
            if (m_TopArenaSelfInfo.byFightType == 3)
            {
                if (troop > peakArena.Hide[1])
                {
                    isHide = true;
                }
            }
            else if(troop > peakArena.Hide[0])
            {
                isHide = true;
            }
        }
        return isHide;
    }
    // 候选目标
    private void HandleTopArenaTarget(NetEventData data)
    {
        NGTopArenaAckTarget msgData = new NGTopArenaAckTarget();
        CommonFunc.ReadMSGByStream<NGTopArenaAckTarget>(msgData, data.buf);
        // The previous candidate set is dropped. Dictionary.Add below throws if the reply lists
        // the same user id twice.
        m_TargetInfoDic = new Dictionary<uint, TopArenaTargetData>();
        List<RoleFormReqForms> vecRRF = new List<RoleFormReqForms>();
        byUpgradeFight = (UpgradeFight)msgData.byUpgradeFight;
        for (int i = 0; i < msgData.vecTargetList.Count; i++)
        {
            TopArenaTargetData targetData = new TopArenaTargetData();
            targetData.targetInfo = msgData.vecTargetList[i];
            RoleFormReqForms roleForm = new RoleFormReqForms();
            roleForm.dwUserId = msgData.vecTargetList[i].dwUserId;
            targetData.targetInfo = msgData.vecTargetList[i];
            // Picks the formation ids to ask for from the reply's fight type. Any other fight type
            // leaves vecForms empty while the user is still added to the request.
            switch (msgData.byFightType)
            {
                case (byte)3:
                    {
                        roleForm.vecForms.Add(31u);
                        roleForm.vecForms.Add(32u);
                        roleForm.vecForms.Add(33u);
                        roleForm.vecForms.Add(34u);
                        roleForm.vecForms.Add(35u);
                    }
                    break;
                case (byte)1:
                    {
                        roleForm.vecForms.Add(36u);
                        roleForm.vecForms.Add(37u);
                        roleForm.vecForms.Add(38u);

                    }
                    break;
                case (byte)2:
                    {
                        roleForm.vecForms.Add(39u);
                        roleForm.vecForms.Add(40u);
                        roleForm.vecForms.Add(41u);
                    }
                    break;
            }
            vecRRF.Add(roleForm);
            m_TargetInfoDic.Add(msgData.vecTargetList[i].dwUserId, targetData);
        }
        // Promotion flag 1 asks under session 56324 with showInfoOnly set, which the matching
        // HandleFormInfo branch uses only for showInfo. Other values use 56327 with full
        // formations, whose branch also opens the embattle window. No notification is sent here;
        // it comes from HandleFormInfo.
        if (msgData.byUpgradeFight == 1)
        {
            SendReqFormsInfoList(56324u, vecRRF, 1);
        } else
        {
            SendReqFormsInfoList(56327u, vecRRF, 0);
        }
        
    }
    /// <summary>
    /// Holds the last fight request sent, by reference rather than by copy, so that
    /// HandleTopArenaFightTarget can see which teams the player fought with.
    /// </summary>
    private static NGTopArenaReqFightTarget m_target = new NGTopArenaReqFightTarget();//保存战斗数据，用于存储调整阵容
    // 开始战斗
    private void HandleTopArenaFightTarget(NetEventData data)
    {
        PlayerProxy player = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        // Each team sent in the fight request is remembered in PlayerPrefs. The key is the user id
        // followed by the form id, and the value is the six hero ids joined by commas. For
        // example, user 1001 with form 31 writes key "100131" and key "100131Skill" for the gift
        // id.
        for (int j = 0; j < m_target.stFightInfo.vecTeams.Count; j++)
        {
            object[] tmp = { m_target.stFightInfo.vecTeams[j].vecTeamHero.id1, m_target.stFightInfo.vecTeams[j].vecTeamHero.id2, m_target.stFightInfo.vecTeams[j].vecTeamHero.id3, m_target.stFightInfo.vecTeams[j].vecTeamHero.id4, m_target.stFightInfo.vecTeams[j].vecTeamHero.id5, m_target.stFightInfo.vecTeams[j].vecTeamHero.id6 };
            string str = string.Format("{0},{1},{2},{3},{4},{5}", tmp);
            // The form id is cast to int and concatenated right after the user id with no
            // separator, so this key layout must match wherever these prefs are read.
            string identification = string.Format("{0}{1}", player.playerBaseInfo.userID, ((int)m_target.stFightInfo.vecTeams[j].dwFormId).ToString());
            PlayerPrefs.SetString(identification, str);
            PlayerPrefs.SetString(identification + "Skill", m_target.stFightInfo.vecTeams[j].byGiftId.ToString());
        }
        List<TopArenaType> _TopArenaTypelist = new List<TopArenaType>();
        TopArenaType _TopArenaType = new TopArenaType();
        _TopArenaType.byFightType = m_TopArenaSelfInfo.byFightType;
        bool isBottom = false;
        // isBottom becomes true as soon as any stored self-info team has a slot that is neither 0
        // nor the main role id.
        for (int i = 0; i < m_TopArenaSelfInfo.vecTeams.Count; i++)
        {
            List<ulong> vecTeamHeroList;
            List<ulong> vecTeamHero = new List<ulong>();
            vecTeamHero.Add(m_TopArenaSelfInfo.vecTeams[i].vecTeamHero.id1);
            vecTeamHero.Add(m_TopArenaSelfInfo.vecTeams[i].vecTeamHero.id2);
            vecTeamHero.Add(m_TopArenaSelfInfo.vecTeams[i].vecTeamHero.id3);
            vecTeamHero.Add(m_TopArenaSelfInfo.vecTeams[i].vecTeamHero.id4);
            vecTeamHero.Add(m_TopArenaSelfInfo.vecTeams[i].vecTeamHero.id5);
            vecTeamHero.Add(m_TopArenaSelfInfo.vecTeams[i].vecTeamHero.id6);
            vecTeamHeroList = vecTeamHero;
            for (int j = 0; j < vecTeamHeroList.Count; j++)
            {
                if (vecTeamHeroList[j] != 0 && vecTeamHeroList[j] != player.playerBaseInfo.mainRoleID)
                {
                    isBottom = true;
                }
            }
        }
        // If no stored team holds any hero besides the main role, the teams just used in the fight
        // are saved as the active fight type's layout. The save is sent before the fight reply is
        // even parsed.
        if (!isBottom)
        {
            for (int i = 0; i < m_target.stFightInfo.vecTeams.Count; i++)
            {
                TopArenaOneTeam _TopArenaOneTeam = new TopArenaOneTeam();
                _TopArenaOneTeam.dwFormId = m_target.stFightInfo.vecTeams[i].dwFormId;
                _TopArenaOneTeam.vecTeamHero = new NGReqSaveCamp();
                _TopArenaOneTeam.vecTeamHero.id1 = m_target.stFightInfo.vecTeams[i].vecTeamHero.id1;
                _TopArenaOneTeam.vecTeamHero.id2 = m_target.stFightInfo.vecTeams[i].vecTeamHero.id2;
                _TopArenaOneTeam.vecTeamHero.id3 = m_target.stFightInfo.vecTeams[i].vecTeamHero.id3;
                _TopArenaOneTeam.vecTeamHero.id4 = m_target.stFightInfo.vecTeams[i].vecTeamHero.id4;
                _TopArenaOneTeam.vecTeamHero.id5 = m_target.stFightInfo.vecTeams[i].vecTeamHero.id5;
                _TopArenaOneTeam.vecTeamHero.id6 = m_target.stFightInfo.vecTeams[i].vecTeamHero.id6;
                _TopArenaType.vecTeams.Add(_TopArenaOneTeam);
            }
            _TopArenaTypelist.Add(_TopArenaType);
            SendReqArenaSaveTeamInfo(_TopArenaTypelist);
        }
        NGTopArenaAckFightTarget msgData = new NGTopArenaAckFightTarget();
        CommonFunc.ReadMSGByStream<NGTopArenaAckFightTarget>(msgData, data.buf);
        currentPlayerUid = msgData.dwTargetUserId;
        m_currentPlayerData = null;
        // bWin maps to 1 for a win and 2 otherwise, which overwrites the static result from any
        // earlier fight.
        if (msgData.bWin==true)
        {
            TopArenaProxy.TopArenaISWin = 1;
        }
        else if(msgData.bWin == false)
        {
            TopArenaProxy.TopArenaISWin = 2;
        }
        // The opponent's cached data is used only if the candidate list knows this user id.
        // Otherwise CurrentPlayerData stays null for the battle.
        if (m_TargetInfoDic.ContainsKey(currentPlayerUid) && m_TargetInfoDic[currentPlayerUid] != null)
        {
            m_currentPlayerData = m_TargetInfoDic[currentPlayerUid];
        }
        PVEProxy pve = Facade.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
        pve.openFightModule = SERVER_MODULE_ID.ID_MODULE_TOPARENA;
        BattleScene pBattleScene = Game.GetScenesManager().GetBattleScene();

        // The battle scene's module is set to top arena before the battle report is played. This
        // call always passes true for the second argument, while replayed reports pass byBeAttack
        // == 1 instead.
        pBattleScene.EnterPVP(msgData.reports, true);
    }

    // 排行榜
    private void HandleTopArenaRank(NetEventData data)
    {
        NGTopArenaAckRank msgData = new NGTopArenaAckRank();
        CommonFunc.ReadMSGByStream<NGTopArenaAckRank>(msgData, data.buf);

        // A new rank page replaces the old one. Its entries have empty showInfo until the 56325
        // form reply matches them by user id.
        m_TopArenaRankInfo = new ClientTopArenaRankInfo();
        m_TopArenaRankInfo.byZoneId = msgData.byZoneId;
        m_TopArenaRankInfo.dwCurrentPage = msgData.dwCurrentPage;
        m_TopArenaRankInfo.dwMaxPage = msgData.dwMaxPage;
        List<uint> uids = new List<uint>();
        List<RoleFormReqForms> vecRRF = new List<RoleFormReqForms>();
        for (int i = 0; i < msgData.vecRankInfo.Count; i++)
        {
            RoleFormReqForms roleForm = new RoleFormReqForms();
            roleForm.dwUserId = msgData.vecRankInfo[i].dwUserId;
            CTopArenaRankData arenaRankData = new CTopArenaRankData();
            arenaRankData.vecRankInfo = msgData.vecRankInfo[i];
            m_TopArenaRankInfo.arenaRankList.Add(arenaRankData);
            uids.Add(msgData.vecRankInfo[i].dwUserId);
            vecRRF.Add(roleForm);
        }
        // The rank notification goes out only after the form reply for session 56325 has filled
        // showInfo, so m_TopArenaRank is already set by the time any view is told.
        SendReqFormsInfoList(56325u, vecRRF, 1);
        m_TopArenaRank = msgData;
    }

    // 战报
    private void HandleTopArenaFightLog(NetEventData data)
    {
        NGTopArenaAckFightLog msgData = new NGTopArenaAckFightLog();
        CommonFunc.ReadMSGByStream<NGTopArenaAckFightLog>(msgData, data.buf);
        m_TopArenaFightLog = msgData;
        List<uint> uids = new List<uint>();
        // The log list is rebuilt. Entries are later matched by strUserId, which holds the same
        // numeric user id that is put into dwUserId here.
        m_FightLogData = new List<FightLogData>();
        List<RoleFormReqForms> vecRRF = new List<RoleFormReqForms>();
        for (int i = 0; i < msgData.vecFightLog.Count; i++)
        {
            RoleFormReqForms roleForm = new RoleFormReqForms();
            roleForm.dwUserId = msgData.vecFightLog[i].strUserId;
            FightLogData log = new FightLogData();
            log.fightLog = msgData.vecFightLog[i];
            uids.Add(msgData.vecFightLog[i].strUserId);
            vecRRF.Add(roleForm);
            m_FightLogData.Add(log);
        }
        // Session 56322 sends the fight-log notification from HandleFormInfo once showInfo has
        // been attached.
        SendReqFormsInfoList(56322u, vecRRF, 1);
    }

    // 保存自己宣言 返回
    private void HandleTopArenaSaveSelfNotify(NetEventData data)
    {
        // The reply body is not read. The text saved by SendReqTopArenaSaveSelfNotify is written
        // into the cached self info, which must already be loaded.
        m_TopArenaSelfInfo.strSelfNotify = m_SelfNotify;
        this.SendNotification(PB.sys.CsCode.MSG_NG_ACK_TOP_ARENA_SAVE_SELF_NOTIFY);
    }
    /// <summary>
    /// Index of the last replay request, set by SendReqTopArenaFightReport. It selects which
    /// fight-log entry's side flag is used below.
    /// </summary>
    static uint mdwIndex = 0;//保存战斗数据id，注入战斗用
    // 战斗战报
    private void HandleTopArenaFightReport(NetEventData data)
    {
        m_currentPlayerData = null;
        NGTopArenaAckFightReport msgData = new NGTopArenaAckFightReport();
        CommonFunc.ReadMSGByStream<NGTopArenaAckFightReport>(msgData, data.buf);
        PVEProxy pve = Facade.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
        pve.openFightModule = SERVER_MODULE_ID.ID_MODULE_TOPARENA;
        BattleScene pBattleScene = Game.GetScenesManager().GetBattleScene();
        // Requires the fight log to be loaded. If no entry has the requested index, nothing is
        // played. If several entries have it, the report is entered once for each.
        for (int i = 0; i < m_TopArenaFightLog.vecFightLog.Count; i++)
        {
            if (m_TopArenaFightLog.vecFightLog[i].dwIndex == mdwIndex)
            {
                // The second argument is taken from whether the player was the attacked side in
                // that log entry.
                pBattleScene.EnterPVP(msgData.reports, m_TopArenaFightLog.vecFightLog[i].byBeAttack == 1);
            }
        }
    }

    // 具体阵型
    private void HandleFormInfo(NetEventData data)
    {
        NGAckRoleFormsInfo msgData = new NGAckRoleFormsInfo();
        CommonFunc.ReadMSGByStream<NGAckRoleFormsInfo>(msgData, data.buf);

        // The branches below are separate ifs keyed on the reply's session id. Each one updates a
        // different cache and sends its own notification, and an unknown id does nothing.
        if (msgData.dwSessionId == 56323)//selectTeamInfo
        {
            for (int j = 0; j < msgData.vecShowInfoWithForms.Count; j++)
            {
                if (m_TargetInfoDic.ContainsKey(msgData.vecShowInfoWithForms[j].dwUserId))
                {
                    for (int i = 0; i < msgData.vecShowInfoWithForms[j].vecFormDetial.Count; i++)
                    {
                        for (int n = 0; n < msgData.vecShowInfoWithForms[j].vecFormDetial[i].heros.Count; n++)
                        {
                            // A hero with no fashion id gets its template id in its place, so
                            // display code can always read dwFashionId.
                            if (msgData.vecShowInfoWithForms[j].vecFormDetial[i].heros[n].dwFashionId == 0)
                            {
                                msgData.vecShowInfoWithForms[j].vecFormDetial[i].heros[n].dwFashionId = msgData.vecShowInfoWithForms[j].vecFormDetial[i].heros[n].tid;
                            }
                        }
                    }
                    m_TargetInfoDic[msgData.vecShowInfoWithForms[j].dwUserId].targetEmbattleList = new List<RoleFormInfoWithPowerStar>(msgData.vecShowInfoWithForms[j].vecFormDetial);
                    m_TargetInfoDic[msgData.vecShowInfoWithForms[j].dwUserId].showInfo = msgData.vecShowInfoWithForms[j].showInfo;//showInfo;
                }
            }
            this.SendNotification(56323);
        }
        // This branch keeps the whole reply as the player's own formations in TopArenaForms. It
        // does not touch the target dictionary.
        if (msgData.dwSessionId == 56321)//获取自己最佳阵容信息
        {
            for (int j = 0; j < msgData.vecShowInfoWithForms.Count; j++)
            {
                for (int i = 0; i < msgData.vecShowInfoWithForms[j].vecFormDetial.Count; i++)
                {
                    for(int n=0;n< msgData.vecShowInfoWithForms[j].vecFormDetial[i].heros.Count;n++)
                    {
                        if (msgData.vecShowInfoWithForms[j].vecFormDetial[i].heros[n].dwFashionId==0)
                        {
                            msgData.vecShowInfoWithForms[j].vecFormDetial[i].heros[n].dwFashionId = msgData.vecShowInfoWithForms[j].vecFormDetial[i].heros[n].tid;
                        }
                    }
                }
            }
            m_TopArenaForms = msgData;
            this.SendNotification(56321);
        }
        // This branch fills only showInfo and leaves the formation lists as they were. It then
        // sends the candidate-target notification.
        if (msgData.dwSessionId == 56324)//候选目标
        {
            for (int i = 0; i < msgData.vecShowInfoWithForms.Count; i++)
            {
                if (m_TargetInfoDic.ContainsKey(msgData.vecShowInfoWithForms[i].dwUserId))
                {
                    m_TargetInfoDic[msgData.vecShowInfoWithForms[i].dwUserId].showInfo = msgData.vecShowInfoWithForms[i].showInfo;
                }
            }
            this.SendNotification(PB.sys.CsCode.MSG_NG_ACK_TOP_ARENA_TARGET);
        }
        // showInfo is matched against every rank entry by user id, so duplicate ids on a page all
        // receive the same data.
        if (msgData.dwSessionId == 56325)//排行
        {

            for (int i = 0; i < msgData.vecShowInfoWithForms.Count; i++)
            {
                for (int j = 0; j < m_TopArenaRankInfo.arenaRankList.Count; j++)
                {
                    if (m_TopArenaRankInfo.arenaRankList[j].vecRankInfo.dwUserId == msgData.vecShowInfoWithForms[i].dwUserId)
                    {
                        m_TopArenaRankInfo.arenaRankList[j].showInfo = msgData.vecShowInfoWithForms[i].showInfo;
                    }
                }
            }
            this.SendNotification(PB.sys.CsCode.MSG_NG_ACK_TOP_ARENA_RAMK);
        }
        if (msgData.dwSessionId == 56322)//战报
        {
            for (int i = 0; i < msgData.vecShowInfoWithForms.Count; i++)
            {
                for (int j = 0; j < m_FightLogData.Count; j++)
                {
                    if (m_FightLogData[j].fightLog.strUserId == msgData.vecShowInfoWithForms[i].dwUserId)
                    {
                        m_FightLogData[j].showInfo = msgData.vecShowInfoWithForms[i].showInfo;
                    }
                }
            }
            this.SendNotification(PB.sys.CsCode.MSG_NG_ACK_TOP_ARENA_FIGHT_LOG);
        }
        // This branch does the same as 56327 for targets already known, but sends the save-team
        // notification instead of opening a window.
        if (msgData.dwSessionId == 56326)//保存布阵
        {
            for (int j = 0; j < msgData.vecShowInfoWithForms.Count; j++)
            {
                if (m_TargetInfoDic.ContainsKey(msgData.vecShowInfoWithForms[j].dwUserId))
                {
                    m_TargetInfoDic[msgData.vecShowInfoWithForms[j].dwUserId].targetEmbattleList = new List<RoleFormInfoWithPowerStar>(msgData.vecShowInfoWithForms[j].vecFormDetial);
                    m_TargetInfoDic[msgData.vecShowInfoWithForms[j].dwUserId].showInfo = msgData.vecShowInfoWithForms[j].showInfo;//showInfo;
                }
            }
            this.SendNotification(PB.sys.CsCode.MSG_NG_ACK_TOP_ARENA_SAVE_TEAM_INFO);
        }
        // Formations and showInfo are stored for known targets, then the embattle window opens for
        // the first user in the reply. This needs the reply to have at least one entry.
        if (msgData.dwSessionId == 56327)
        {
            for (int j = 0; j < msgData.vecShowInfoWithForms.Count; j++)//候选目标
            {
                if (m_TargetInfoDic.ContainsKey(msgData.vecShowInfoWithForms[j].dwUserId))
                {
                    m_TargetInfoDic[msgData.vecShowInfoWithForms[j].dwUserId].targetEmbattleList = new List<RoleFormInfoWithPowerStar>(msgData.vecShowInfoWithForms[j].vecFormDetial);
                    m_TargetInfoDic[msgData.vecShowInfoWithForms[j].dwUserId].showInfo = msgData.vecShowInfoWithForms[j].showInfo;//showInfo;
                }
            }
            
            // The first returned user id is passed to the window as its argument, in the top
            // layer.
            Game.GetUIManager().OpenWnd(TopArenaBattleEmbattleWnd.NAME, true, true, msgData.vecShowInfoWithForms[0].dwUserId, EUILayer.MaxLayer);
        }

    }

    // 冗余信息
    // 刷新pnl 信息名称
    private void HandleShowInfo(NetEventData data)
    {
        NGAckRolesShowInfo msgData = new NGAckRolesShowInfo();
        CommonFunc.ReadMSGByStream<NGAckRolesShowInfo>(msgData, data.buf);
        // This lighter reply carries only show info. Here 56321 is matched against the rank list,
        // while in HandleFormInfo 56321 stores the player's own formations.
        switch (msgData.sessionId)
        {
            case 56322: // 战报
                {
                    for (int i = 0; i < msgData.roles.Count; i++)
                    {
                        for(int j=0;j<m_FightLogData.Count;j++)
                        {
                            if(m_FightLogData[j].fightLog.strUserId==msgData.roles[i].roleId)
                            {
                                m_FightLogData[j].showInfo = msgData.roles[i];
                            }
                        }
                    }
                    this.SendNotification(PB.sys.CsCode.MSG_NG_ACK_TOP_ARENA_FIGHT_LOG);
                }
                break;
            case 56321: // 排行
                {
                    for (int i = 0; i < msgData.roles.Count; i++)
                    {
                        for (int j = 0; j < m_TopArenaRankInfo.arenaRankList.Count; j++)
                        {
                            if (m_TopArenaRankInfo.arenaRankList[j].vecRankInfo.dwUserId == msgData.roles[i].roleId)
                            {
                                m_TopArenaRankInfo.arenaRankList[j].showInfo = msgData.roles[i]; 
                            }
                        }
                    }
                    this.SendNotification(PB.sys.CsCode.MSG_NG_ACK_TOP_ARENA_RAMK);

                }
                break;
        }
    }
    // 购买次数返回
    private void HandleTopArenaBuyFightCount(NetEventData data)
    {
        NGAckTopArenaBuyFightCount msgData = new NGAckTopArenaBuyFightCount();

        CommonFunc.ReadMSGByStream<NGAckTopArenaBuyFightCount>(msgData, data.buf);

        // The bought amount is added to both counters. For example, canCount 2 and buyCount 1 with
        // a reply buycount of 3 give 5 and 4.
        buyCount = buyCount + msgData.buycount;
        canCount = canCount +msgData.buycount;
        this.SendNotification(PB.sys.CsCode.MSG_NG_ACK_TOP_ARENA_BUY_COUNT);
    }

    #endregion
    #region 请求发送函数
    // 自己信息
    public static void SendReqTopArenaSelfInfo()
    {
        // These request sends carry no body. The request id is passed together with the arena
        // system id, as in every sender below.
        Game.GetNetManager().SendProtocolToGS(null, 56321, PB.sys.System.TOP_ARENA);
    }

    // 布阵信息请求
    public static void SendReqTopArenaTeamInfo(List<byte> fightType)
    {
        NGTopArenaReqTeamInfo msgData = new NGTopArenaReqTeamInfo();
        for (int i = 0; i < fightType.Count; i++)
        {
            msgData.vecFightType.Add(fightType[i]);
        }

        MemoryStream pStream = CommonFunc.GetMSGStream<NGTopArenaReqTeamInfo>(msgData);
        Game.GetNetManager().SendProtocolToGS(pStream, 56323, PB.sys.System.TOP_ARENA);
        msgData = null;
        pStream = null;
    }

    // 布阵信息保存请求
    static List<TopArenaType> m_saveArenaTram = new List<TopArenaType>();
    /// <summary>
    /// The list is copied before sending, so that the save ack handler can apply exactly these
    /// teams. The copy is shallow: the TopArenaType objects are shared with the caller. A second
    /// save before the ack overwrites the pending list.
    /// </summary>
    public static void SendReqArenaSaveTeamInfo(List<TopArenaType> vecTeamInfo)
    {
        m_saveArenaTram = new List<TopArenaType>(vecTeamInfo);
        NGTopArenaReqSaveTeamInfo msgData = new NGTopArenaReqSaveTeamInfo();
        for (int i = 0; i < vecTeamInfo.Count; i++)
        {
            msgData.vecTeamInfo.Add(vecTeamInfo[i]);
        }

        MemoryStream pStream = CommonFunc.GetMSGStream<NGTopArenaReqSaveTeamInfo>(msgData);
        Game.GetNetManager().SendProtocolToGS(pStream, 56325, PB.sys.System.TOP_ARENA);
        msgData = null;
        pStream = null;
    }

    // 候选目标请求
    public static void SendReqTopArenaTarget(byte byUpgradeFight)
    {
        NGTopArenaReqTarget msgData = new NGTopArenaReqTarget();
        msgData.byUpgradeFight = byUpgradeFight;
        MemoryStream pStream = CommonFunc.GetMSGStream<NGTopArenaReqTarget>(msgData);
        Game.GetNetManager().SendProtocolToGS(pStream, 56327, PB.sys.System.TOP_ARENA);
        msgData = null;
        pStream = null;
    }

    //战斗请求
    public static void SendReqTopArenaFightTarget(NGTopArenaReqFightTarget target)
    {
        NGTopArenaReqFightTarget msgData = new NGTopArenaReqFightTarget();
        msgData = target;
        // The caller's object is kept as is, so changes the caller makes before the reply arrives
        // will show up in the PlayerPrefs writes and in the team save.
        m_target = target;
        MemoryStream pStream = CommonFunc.GetMSGStream<NGTopArenaReqFightTarget>(msgData);
        Game.GetNetManager().SendProtocolToGS(pStream, 56329, PB.sys.System.TOP_ARENA);
        msgData = null;
        pStream = null;
    }

    //排行请求
    public static void SendReqTopArenaRank(uint dwCurrentPage, byte byZoneId)
    {
        NGTopArenaReqRank msgData = new NGTopArenaReqRank();
        msgData.dwCurrentPage = dwCurrentPage;
        msgData.byZoneId = byZoneId;
        MemoryStream pStream = CommonFunc.GetMSGStream<NGTopArenaReqRank>(msgData);
        Game.GetNetManager().SendProtocolToGS(pStream, 56331, PB.sys.System.TOP_ARENA);
        msgData = null;
        pStream = null;
    }

    // 战报请求
    public static void SendReqTopArenaFightLog()
    {
        Game.GetNetManager().SendProtocolToGS(null, 56333, PB.sys.System.TOP_ARENA);
    }

    // 保存自己宣言 请求
    private static string m_SelfNotify = string.Empty;
    public static void SendReqTopArenaSaveSelfNotify(string strSelfNotify)
    {
        m_SelfNotify = strSelfNotify;
        TopArenaReqSaveSelfNotify msgData = new TopArenaReqSaveSelfNotify();
        msgData.strSelfNotify = strSelfNotify;
        MemoryStream pStream = CommonFunc.GetMSGStream<TopArenaReqSaveSelfNotify>(msgData);
        Game.GetNetManager().SendProtocolToGS(pStream, 56337, PB.sys.System.TOP_ARENA);
        msgData = null;
        pStream = null;
    }

    // 战斗战报请求
    public static void SendReqTopArenaFightReport(uint dwIndex)
    {
        NGTopArenaReqFightReport msgData = new NGTopArenaReqFightReport();
        // The index is saved before sending, so the report reply can find the matching log entry.
        mdwIndex = dwIndex;
        msgData.dwIndex = dwIndex;
        MemoryStream pStream = CommonFunc.GetMSGStream<NGTopArenaReqFightReport>(msgData);
        Game.GetNetManager().SendProtocolToGS(pStream, 56339, PB.sys.System.TOP_ARENA);
        msgData = null;
        pStream = null;
    }

    // 请求阵型信息
    public static void SendReqFormsInfoList(uint dwSessionId, List<RoleFormReqForms> forms, byte byShowInfoOnly = 0)
    {
        // Every forms request goes through the same request id. The session id is what lets
        // HandleFormInfo tell replies apart, and byShowInfoOnly defaults to 0, meaning full
        // formations are asked for.
        NGReqRoleFormsInfo msgData = new NGReqRoleFormsInfo();
        msgData.dwSessionId = dwSessionId;
        msgData.byShowInfoOnly = byShowInfoOnly;
        for (int i = 0; i < forms.Count; i++)
        {
            msgData.vecUserId.Add(forms[i]);
        }
        MemoryStream pStream = CommonFunc.GetMSGStream<NGReqRoleFormsInfo>(msgData);
        Game.GetNetManager().SendProtocolToGS(pStream, 45577, PB.sys.System.TOP_ARENA);
        msgData = null;
        pStream = null;
    }
    //购买次数
    public static void SendReqTopArenaBuyFightCount(uint count = 1)
     {
        NGReqTopArenaBuyFightCount msgData;
        // Sends a purchase of count fights, 1 by default. The counters change only when the ack
        // arrives.
        MemoryStream pStream = CommonFunc.GetMSGStream<NGReqTopArenaBuyFightCount>(new NGReqTopArenaBuyFightCount { buycount = count });
        Game.GetNetManager().SendProtocolToGS(pStream, 56343, PB.sys.System.TOP_ARENA);
        msgData = null;
        pStream = null;
     }
    //元宝飞入数据加入背包
    static ErrorCodeWnd.ItemCoinCollect itemCoinCollect1 = null;
    /// <summary>
    /// The coin collection is kept until the HEROCION reply, which hands it to RecyclingProxy. A
    /// new call replaces an unanswered one.
    /// </summary>
    public static void SendReqTopArenaHeroCoin(ErrorCodeWnd.ItemCoinCollect itemCoinCollect)
    {
        itemCoinCollect1 = itemCoinCollect;

        Game.GetNetManager().SendProtocolToGS(null, 56341, PB.sys.System.TOP_ARENA);
    }
    #endregion
}
