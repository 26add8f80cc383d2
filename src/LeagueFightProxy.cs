/*
 * Keeps the client's view of a guild city war in step with the game server. Each server reply
 * arrives in HandleMSG, is decoded into a protobuf message, copied into fields, and then
 * re-broadcast as a notification with the same ID so windows can redraw. HandleSelfInfo is the
 * resync point: from the player's city and stage it asks for gate info or inner-city info, or
 * sends the player to the main war scene, and many error and stage-change paths end by calling
 * SendReqSelfInfo again. The static isBattle flag is set when a fight starts and cleared by the
 * next self-info reply; while it is set, city, inner-city, stage-change and revive handling skip
 * their updates. Ranking replies are merged with guild member data, lobby info and role show info
 * through follow-up requests, and the replies are routed back by session ID. End-of-stage prompts
 * share endTest and the static updateItemCallback1, which WhenClickYes runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using SanGuo.DB;
using CALNEREN.Interfaces;
using SanGuo.Protocol;


/// <summary>
/// Extends NetProxy; the message IDs it listens for come from ListMSGInterests, and every reply is
/// dispatched in HandleMSG.
/// </summary>
public class LeagueFightProxy : NetProxy
{
    public static string NAME = "LeagueFightProxy";

    /// <summary>
    /// Static paging mode of the latest rank request. SendReqLeagueFightRank overwrites it on every
    /// call and HandleLeagueFightRank reads it for every reply, so a newer request changes how
    /// pages still arriving from an older one are handled.
    /// </summary>
    private static SendListType listType = SendListType.One;
    
    /// <summary>
    /// 据点类型
    /// </summary>
    public enum PointType
    {
        Flyer,
        Barracks,
        Granary,
        Cabinet,
    }

    /// <summary>
    /// 战场类型
    /// </summary>
    public enum CityType
    {
        /// <summary>
        /// Records which battle window an end prompt replaced: Gate for LeagueCityWnd, Innercity
        /// for PlayerLegionCityBattleWnd.
        /// </summary>
        Gate = 1,
        Innercity,
    }

    /// <summary>
    /// 战场变化类型
    /// </summary>
    public enum CityChange
    {
        /// <summary>
        /// Compared with NGAckCityChange.byType. NoStatus and Innercity pick the gate-ending prompt
        /// text, and Failure picks the losing inner-city title.
        /// </summary>
        Innercity = 1,
        NoStatus,
        Occupation,
        Failure
    }

    public enum LeagueFightType
    {
        League = 0,
        personage,
        personageAll
    }

    /// <summary>
    /// Values match the stage bytes the server sends (byCityStep, byStepBefore, byStepAfter), which
    /// are cast straight into this enum. SelectCity is assigned only locally, when the self-info
    /// reply has no city.
    /// </summary>
    public enum CityStep
    {
        Close,
        Gate,
        InnerCountDown,
        Innercity,
        InnercityOver,
        SelectCity = 99
    }

    /// <summary>
    /// 发送模式
    /// </summary>
    public enum SendListType
    {
        /// <summary>
        /// All makes HandleLeagueFightRank request the next personal-rank page after each reply
        /// until the last page. One notifies after a single page.
        /// </summary>
        All,
        One,
    }

    /// <summary>
    /// One pending confirm action for the end-of-stage prompt, set together with endTest and run by
    /// WhenClickYes. It is static, so the latest prompt's callback replaces any earlier one.
    /// </summary>
    public static ErrorCodeWnd.Callback updateItemCallback1;

    /// <summary>
    /// Static record of which war window was closed when an end prompt opened. It is written just
    /// before CloseWnd in the leave-city and stage-change paths.
    /// </summary>
    public static CityType m_cityType;
    #region  data
    //自己军团状态
    private NGAckSelfInfo m_SelfInfo;
    //城池信息
    private NGAckCityInfo m_CityInfo;
    //军团名单列表
    private NGAckUserList m_SeverUserList;
    //战场据点信息
    private NGAckInnerCityInfo m_InnerCityInfo;
    //用户复活
    private NGAckUserDead m_UserDead = new NGAckUserDead();
    //城池状态
    private NGAckCityChange m_CityChange;
    //战报信息
    private NGAckFightHistory m_FightHistory;
    //积分商店购买物品
    private NGAckLeagueStore m_LeagueStore;
    private NGAckLeagueFightRank m_leagueFightRank;

    /// <summary>
    /// Every guild member paired with a personal score. It is rebuilt from GuildProxy's member
    /// pages when rank page 0 arrives and filled in by later pages.
    /// </summary>
    private List<RankMemberInfo> m_allRankInfo = new List<RankMemberInfo>();

    //上次请求的名单列表
    private static NGReqUserList reqUserList;

    public NGAckSelfInfo selfInfo
    {
        get
        {
            return m_SelfInfo;
        }
        set
        {
            m_SelfInfo = value;
        }
    }

    public NGAckCityInfo cityInfo
    {
        get
        {
            return m_CityInfo;
        }
        set
        {
            m_CityInfo = value;
        }
    }

    public NGAckUserList userList
    {
        get
        {
            return m_SeverUserList;
        }
        set
        {
            m_SeverUserList = value;
        }
    }

    public NGAckInnerCityInfo innerCityInfo
    {
        get
        {
            return m_InnerCityInfo;
        }
        set
        {
            m_InnerCityInfo = value;
        }
    }

    public NGAckLeagueStore leagueStore
    {
        get
        {
            return m_LeagueStore;
        }
        set
        {
            m_LeagueStore = value;
        }
    }

    public NGAckFightHistory fightHistory
    {
        get
        {
            return m_FightHistory;
        }
        set
        {
            m_FightHistory = value;
        }
    }

    public NGAckUserDead userDead
    {
        get
        {
            return m_UserDead;
        }
        set
        {
            m_UserDead = value;
        }
    }

    public NGAckCityChange cityChange
    {
        get
        {
            return m_CityChange;
        }
        set
        {
            m_CityChange = value;
        }
    }

    public NGAckLeagueFightRank leagueFightRank
    {
        get
        {
            return m_leagueFightRank;
        }
        set
        {
            m_leagueFightRank = value;
        }
    }

    public List<RankMemberInfo> allRankInfo
    {
        get
        {
            return m_allRankInfo;
        }
        set
        {
            m_allRankInfo = value;
        }
    }

    /// <summary>
    /// 上次请求城池信息的服务器时间
    /// </summary>
    double reqCityInfoTime;


    /// <summary>
    /// Stamped in HandleMSG only for a city reply without an error, before HandleCityInfo runs, so
    /// it still moves when that handler drops the reply mid-fight.
    /// </summary>
    public double ReqCityInfoTime
    {
        get { return reqCityInfoTime; }
    }
    /// <summary>
    /// 上次请求战场信息的服务器时间
    /// </summary>
    double innerCityInfoTime;

    /// <summary>
    /// Stamped on every inner-city reply, including failed ones, unlike the city and rank times.
    /// </summary>
    public double InnerCityInfoTime
    {
        get { return innerCityInfoTime; }
    }
    /// <summary>
    /// 上次请求排名信息的服务器时间
    /// </summary>
    double rankInfoTime;

    /// <summary>
    /// Stamped when a battlefield user list arrives, not when a ranking reply arrives.
    /// </summary>
    public double RankInfoTime
    {
        get { return rankInfoTime; }
    }
    /// <summary>
    /// Display copy of the last user list. SetUserListData rebuilds it, the roles reply adds show
    /// info, and DeleteUserList trims beaten targets.
    /// </summary>
    private UserInfoList m_userInfo;

    public UserInfoList userInfoList
    {
        get
        {
            return m_userInfo;
        }
        set
        {
            m_userInfo = value;
        }
    }
    /// <summary>
    /// 军团等级
    /// </summary>
    private uint m_leagueRank;
    /// <summary>
    /// 个人等级
    /// </summary>
    private uint m_userRank;
    /// <summary>
    /// 倒计时
    /// </summary>
    private uint m_countDown;
    /// <summary>
    /// 复活倒计时
    /// </summary>
    private uint m_reviveTime ;
    /// <summary>
    /// 当前所在城池
    /// </summary>
    private uint m_byCityId;
    public uint leagueRank
    {
        get{
            return m_leagueRank;
        }
        set{
            m_leagueRank = value;
        }
    }

    public uint userRank
    {
        get{
            return m_userRank;
        }
        set{
            m_userRank = value;
        }
    }

    /// <summary>
    /// Copied from whichever self-info, city or inner-city reply was accepted last.
    /// </summary>
    public uint countDown
    {
        get{
           return m_countDown;
        }
        set{
            m_countDown = value;
        }
    }

    /// <summary>
    /// Decremented once per tick by TimerTick and zeroed at once by a revive reply.
    /// </summary>
    public uint reviveTime
    {
        get{
           return m_reviveTime;
        }
        set{
            m_reviveTime = value;
        }
    }

    /// <summary>
    /// Zero means the player is in no city; HandleCityChange then accepts stage changes from any
    /// city, while MoveInnerCity reacts to none.
    /// </summary>
    public uint byCityId
    {
        get{
            return m_byCityId;
        }
        set{
            m_byCityId = value;
        }
    }

    /// <summary>
    /// 是否战斗
    /// </summary>
    private static bool isBattle = false;
    /// <summary>
    /// 当前Hp
    /// </summary>
    uint dwCurrentHp;

    /// <summary>
    /// 最大Hp
    /// </summary>
    uint dwHpMax;

    /// <summary>
    /// Copied from the last accepted city or inner-city reply; death and revive replies do not
    /// change it.
    /// </summary>
    public uint heroCurrentHp
    {
        get { return dwCurrentHp; }
    }

    public uint heroHpMax
    {
        get { return dwHpMax; }
    }

    /// <summary>
    /// Backed by a static field, so every instance sees the same flag. HandleFightTarget sets it
    /// true, and only HandleSelfInfo or this setter clears it.
    /// </summary>
    public bool IsBattle
    {
        get { return isBattle; }
        set { isBattle = value; }
    }

    /// <summary>
    /// 用户所处阶段
    /// </summary>
    CityStep m_playerCityStep;


    /// <summary>
    /// Read-only from outside. HandleSelfInfo, HandleCityInfo, HandleInnerCityInfo,
    /// HandleCityChange, MoveInnerCity and the leave-city reply all write it.
    /// </summary>
    public CityStep playerCityStep
    {
        get { return m_playerCityStep; }
    }

    /// <summary>
    /// Raw server debuff value, read through PropDebuff as a part of 100000.
    /// </summary>
    uint propDebuff;

    /// <summary>
    /// 复活祝贺词
    /// </summary>
    private string m_reviveString =  string.Empty;

    /// <summary>
    /// 战场购买复活祝贺
    /// </summary>
    public string reviveString
    {
        get { return m_reviveString; }
    }

    /// <summary>
    /// 领取奖励的军团id
    /// </summary>
    private int currentAwardID;

    /// <summary>
    /// 城池领取奖励的军团id
    /// </summary>
    public int CurrentAwardID
    {
        // City id picked by LeagueFightAward from the cities with an unclaimed defend award, or 0
        // when none qualifies.
        get { return currentAwardID; }
    }

    /// <summary>
    /// Replaced with a new list on each history reply; each entry holds the history name split into
    /// parts.
    /// </summary>
    private List<FightHistoryInfo> m_fightLogList;

    public List<FightHistoryInfo> fightLogList
    {
        get
        {
            return m_fightLogList;
        }
        set
        {
            m_fightLogList = value;
        }
    }

    /// <summary>
    /// 据点信息
    /// </summary>
    Dictionary<int, STStrongPointInfo> pointInfoDic = new Dictionary<int, STStrongPointInfo>();

    /// <summary>
    /// 复活倒计时
    /// </summary>
    private System.Timers.Timer reviveTimer = new System.Timers.Timer();

    /// <summary>
    /// Keyed by strong point id. It is cleared and refilled in place on each inner-city reply, so
    /// holders of this reference see the new contents.
    /// </summary>
    public Dictionary<int, STStrongPointInfo> PointInfoDic
    {
        get { return pointInfoDic; }
    }

    public float PropDebuff
    {
        get
        {
            // Turns the debuff into a multiplier. For a propDebuff of 20000, (100000 - 20000) /
            // 100000.0 gives 0.8; a propDebuff of 0 gives 1.0.
            return (100000 - propDebuff) / 100000.0f;
        }
    }

    /// <summary>
    /// 判断是否内城据点移动
    /// </summary>
    bool iSInnerMover;
    /// <summary>
    /// Set on every stage-change reply from MoveInnerCity, before the fight and city checks run.
    /// </summary>
    public bool ISInnerMover
    {
        get {
            return iSInnerMover;
        }
        set {
            iSInnerMover = value;
        }

    }

    /// <summary>
    /// 阶段结束提示文字
    /// </summary>
    private string endTest;

    /// <summary>
    /// Prompt text for LeagueEndTypeWnd, written just before that window opens.
    /// </summary>
    public string EndTest
    {
        get { return endTest; }
    }
    #endregion
    
    #region msg

    /// <summary>
    /// Ranking page shown to windows. It is rebuilt for each rank reply and later filled with lobby
    /// info, member data and show info from follow-up replies.
    /// </summary>
    public LeagueFightRankData newLeagueFightRank
    {
        get
        {

            return m_NEWLeagueFightRank;
        }
        set
        {
            m_NEWLeagueFightRank = value;
        }
    }
    private LeagueFightRankData m_NEWLeagueFightRank;

    /// <summary>
    /// Pairs a guild member with the dwScore of its rank entry, filled by AllRankMemberInfo. Rank
    /// stays 0 for members who are on no page received so far.
    /// </summary>
    public class RankMemberInfo
    {
        public uint Rank = 0;
        public GuildProxy.GuildMemberInfo.GuildMemberData memberData = new GuildProxy.GuildMemberInfo.GuildMemberData();
    }

    public class LeagueFightRankData
    {
        public byte byType;                                     //0:军团排名 1：个人排名 2:个人军团信息
        public uint dwPage;                                     //当前页数
        public uint dwMaxPage;                                  //总页数
        public List<RankInfoData> rankInfoList = new List<RankInfoData>();               //排名列表
    }

    /// <summary>
    /// One rank entry. lobbyInfo, memberData and showInfo start empty and are filled only when the
    /// matching follow-up reply arrives.
    /// </summary>
    public class RankInfoData
    {
        public uint dwRank;                                     //军团、个人排名
        public uint dwScore;                                    //军团积分，个人杀敌数
        public uint dwId;                                       //军团id，用户id
        public uint dwLeaugeId;                                 //军团id
        public string wName = string.Empty;                     //军团、个人名称
        public NGAckBattleLeagueLobbyInfo lobbyInfo = new NGAckBattleLeagueLobbyInfo();   //军团信息
        public GuildProxy.GuildMemberInfo.GuildMemberData memberData = new GuildProxy.GuildMemberInfo.GuildMemberData();
        public RoleShowInfo showInfo = new RoleShowInfo();
    }

    /// <summary>
    /// Copy of the server user list header plus its entries. Each entry's showInfo stays empty
    /// until the roles reply tagged REQ_ID_LF_SELF_INFO arrives.
    /// </summary>
    public class UserInfoList
    {
        public byte byCityId;             //城池Id
        public byte byStrongPoint;        //据点ID
        public byte byStep;               //城池阶段
        public byte byAttackOrDefend;     //攻守方
        public byte byMaxPage;            //总页数
        public byte byPage;               //当前页数
        public byte byCanStand;           //是否允许站立
        public uint dwCopyNeedMoeny;      //进入战斗所需银币
        public List<UserInfo> userInfo = new List<UserInfo>();//用户信息
    }

    public class UserInfo
    {
        public STLFUserInfo info = new STLFUserInfo();                             //用户基础信息
        public RoleShowInfo showInfo = new RoleShowInfo();                        //展示给别人看的内容
    }

    /// <summary>
    /// strName holds the history name split on ':'.
    /// </summary>
    public class FightHistoryInfo
    {
        public byte byType;                              //战报类别
        public string[] strName;              //事件名称
        public uint ctime;                //日期
    }

    #endregion

    #region message
    /// <summary>
    /// 监听消息
    /// </summary>
    /// <returns></returns>
    public override IList<int> ListMSGInterests()
    {
        return mListMSGInitersts;
    }

    List<int> mListMSGInitersts = new List<int>(new int[] {
        MESSAGE_ID.NTF_ID_LF_SELF_INFO,          //个人信息
        MESSAGE_ID.NTF_ID_LF_CITY_INFO,          //军团战场信息
        MESSAGE_ID.NTF_ID_LF_USERLIST,           //战场名单列表
        MESSAGE_ID.NTF_ID_LF_INNER_CITY_INFO,    //城内据点信息
        MESSAGE_ID.NNTF_ID_LF_USER_DEAD,         //战场玩家死亡
        MESSAGE_ID.NTF_ID_LF_CITY_CHANGE,        //战场状态改变
        MESSAGE_ID.NNTF_ID_LF_FIGHT_HISTORY,     //战报信息
        MESSAGE_ID.NTF_ID_LEAGUE_STORE,          //军团积分商城
        MESSAGE_ID.NTF_ID_LEAGUE_STORE_DISTRIBUTE,
        MESSAGE_ID.NTF_ID_LEAGUE_FIGHT_RANK,     //军团战排名
        MESSAGE_ID.NTF_ID_ROLES_SHOW_INFO,       //展示信息
        MESSAGE_ID.NTF_ID_LF_REVIVE,             //复活
        MESSAGE_ID.NTF_ID_LF_LEAGUE_LEADER_INFO,  //军团成员信息
        MESSAGE_ID.NTF_ID_LF_AWARD_DEFEND,
        MESSAGE_ID.NNTF_ID_LF_USER_STATUE_INFO,
        MESSAGE_ID.NTF_ID_LF_FIGHT_TARGET,
        MESSAGE_ID.NTF_ID_LF_BUY_ALIVE,

        //退出军团战场
        MESSAGE_ID.NTF_ID_LF_LEAVE_CITY,

    });

    /// <summary>
    /// 接受消息
    /// 根据消息ID分类
    /// </summary>
    public override void HandleMSG(INotification notification)
    {
        // Only NetEventData bodies are handled; any other body is ignored without a notification.
        NetEventData data = notification.Body as NetEventData;
        if (data != null)
        {
            switch (notification.ID)
            {
                case MESSAGE_ID.NTF_ID_LF_SELF_INFO:
                    // Most cases act only when uMsgErrno is 0 and drop failed replies without
                    // telling any window.
                    if (data.head.uMsgErrno == 0)
                    {
                        HandleSelfInfo(data);
                    }
                    break;
                case MESSAGE_ID.NTF_ID_LF_CITY_INFO:
                    if (data.head.uMsgErrno == 0)
                    {
                        this.reqCityInfoTime = Game.GetTimeManager().serverTime;
                        HandleCityInfo(data);
                    }
                    else if (data.head.uMsgErrno == (uint)ERROR_ID.ERROR_LF_ERROR_STATUS)
                    {
                        // A stage-status error means the client's stage is stale. Re-reading self
                        // info routes the player to the request or scene that fits the real stage.
                        SendReqSelfInfo();
                    }
                    break;
                case MESSAGE_ID.NTF_ID_LF_USERLIST:
                    
                    if (data.head.uMsgErrno == 0)
                    {
                        this.rankInfoTime = Game.GetTimeManager().serverTime;
                        HandleUserList(data);
                    }
                    break;
                case MESSAGE_ID.NTF_ID_LF_INNER_CITY_INFO:
                    this.innerCityInfoTime = Game.GetTimeManager().serverTime;
                    if (data.head.uMsgErrno == 0)
                    {
                        HandleInnerCityInfo(data);
                    }
                    else if (data.head.uMsgErrno == (uint)ERROR_ID.ERROR_LF_ERROR_STATUS)
                    {
                        SendReqSelfInfo();
                    }
                    break;
                case MESSAGE_ID.NNTF_ID_LF_USER_DEAD:
                    if (data.head.uMsgErrno == 0)
                    {
                        HandleUserDead(data);
                    }
                    break;
                case MESSAGE_ID.NNTF_ID_LF_USER_STATUE_INFO:
                    if (data.head.uMsgErrno == 0)
                    {
                        HandleUserStatueInfo(data);
                    }
                    else
                    {
                        // On failure, the last user list request is resent from the static
                        // reqUserList, so SendReqUserList must have run at least once before a
                        // stand request fails.
                        SendReqUserList(reqUserList.byCityId, reqUserList.byStrongPoint, reqUserList.byPage);
                    }
                    break;
                case MESSAGE_ID.NTF_ID_LF_FIGHT_TARGET:
                    if (data.head.uMsgErrno == 0)
                    {
                        HandleFightTarget(data);
                    }
                    else
                    {
                        // Same retry as for a failed stand request: the page from the latest
                        // SendReqUserList is requested again.
                        SendReqUserList(reqUserList.byCityId, reqUserList.byStrongPoint, reqUserList.byPage);
                    }
                    break;
                case MESSAGE_ID.NTF_ID_LF_CITY_CHANGE:
                    if (data.head.uMsgErrno == 0)
                    {
                        HandleCityChange(data);
                    }
                    break;
                case MESSAGE_ID.NTF_ID_LF_FIGHT_HISTORY:
                    if (data.head.uMsgErrno == 0)
                    {
                        HandleFightHistory(data);
                    }
                    break;

                case MESSAGE_ID.NTF_ID_LEAGUE_STORE:
                    
                    if (data.head.uMsgErrno == 0)
                    {
                        HandleLeagueStore(data);
                    }
                    break;
                case MESSAGE_ID.NTF_ID_LEAGUE_STORE_DISTRIBUTE:
                    //军团积分商城物品分配
                    if (data.head.uMsgErrno == 0)
                    {
                        HandleLeagueStoreDistribute(data);
                    }
                    break;
                case MESSAGE_ID.NTF_ID_LEAGUE_FIGHT_RANK:
                    if (data.head.uMsgErrno == 0)
                    {
                        HandleLeagueFightRank(data);
                    }
                    break;
                case MESSAGE_ID.NTF_ID_ROLES_SHOW_INFO:
                    //展示信息
                    if (data.head.uMsgErrno == 0)
                    {
                        HandleRolesShowInfo(data);
                    }
                    break;

                case MESSAGE_ID.NTF_ID_LF_REVIVE:
                    if (data.head.uMsgErrno == 0)
                    {
                        // The countdown is cleared at once, even if the revive timer is still
                        // running; the timer's next tick then stops it.
                        m_reviveTime = 0;
                        // During a fight nothing is refreshed and no revive notification is sent.
                        if (isBattle)
                        {
                            return;
                        }
                        // Refreshes whichever war window is open, using the city id from the last
                        // reply of that kind.
                        if(Game.GetUIManager().IsWndOpen(LeagueCityWnd.NAME)){
                            SendReqCityInfo(m_CityInfo.byCityId);
                        }

                        if (Game.GetUIManager().IsWndOpen(PlayerLegionCityBattleWnd.NAME))
                        {
                            SendReqInnerCityInfo(m_InnerCityInfo.byCityId);
                        }

                        // Re-broadcast after the refresh requests go out, so windows listening for
                        // NTF_ID_LF_REVIVE update.
                        SendNotification(MESSAGE_ID.NTF_ID_LF_REVIVE);
                    }
                    break;
                case MESSAGE_ID.NTF_ID_LF_BUY_ALIVE:
                    if (data.head.uMsgErrno == 0)
                    {
                        ((INotifier)Facade).SendNotification(MessageID.WND_ID_ERROR_CODE, Game.GetLanguageByKey("GuildBattleDes00021"));
                    }
                    break;
                case MESSAGE_ID.NTF_ID_LEAGUE_LOBBY_INFO_OTHER:
                    if (data.head.uMsgErrno == 0)
                    {
                        HandleLeagueLobbyInfoOther(data);
                    }
                    break;
                case MESSAGE_ID.NTF_ID_LF_AWARD_DEFEND:
                    if (data.head.uMsgErrno == 0)
                    {
                        HandleAwardDefend(data);
                    }
                    break;
                 case MESSAGE_ID.NTF_ID_LF_LEAVE_CITY:
                    if (data.head.uMsgErrno == 0)
                    {
                        // Leaving moves the player to InnercityOver at once, before the server
                        // sends any further stage data.
                        m_playerCityStep = CityStep.InnercityOver;

                        // If an end prompt is already showing, it is reused with the leave text
                        // instead of opening another one.
                        if (Game.GetUIManager().IsWndOpen(LeagueEndTypeWnd.NAME))
                        {
                            LeagueEndTypeWnd mt = this.Facade.RetrieveMediator(LeagueEndTypeWnd.NAME) as LeagueEndTypeWnd;
                            if (mt != null)
                                mt.RefreshWnd(string.Format("{0}_{1}", Game.GetLanguageByKey("GuildBattle01006"), Game.GetLanguageByKey("GuildBattle01005")));
                             updateItemCallback1 = SendReqSelfInfo;
                        }
                        else
                        {
                            // Otherwise the open battle window is closed and its kind recorded in
                            // m_cityType, then the prompt opens. Confirming it calls
                            // SendReqSelfInfo to reload the player's state.
                            if(Game.GetUIManager().IsWndOpen(LeagueCityWnd.NAME)){
                                m_cityType = CityType.Gate;
                                Game.GetUIManager().CloseWnd(LeagueCityWnd.NAME,false);
                            }

                            if (Game.GetUIManager().IsWndOpen(PlayerLegionCityBattleWnd.NAME))
                            {
                                m_cityType = CityType.Innercity;
                                Game.GetUIManager().CloseWnd(PlayerLegionCityBattleWnd.NAME, false);
                            }
                        
                            endTest = string.Format("{0}_{1}", Game.GetLanguageByKey("GuildBattle01006"), Game.GetLanguageByKey("GuildBattle01005"));
                            Game.GetUIManager().OpenWnd(LeagueEndTypeWnd.NAME, true, false);
                            updateItemCallback1 = SendReqSelfInfo;
                        }
                        SendNotification(MESSAGE_ID.NTF_ID_LF_LEAVE_CITY);
                    }
                    break;
            }
        }
    }
    #endregion

    #region HandleMessage
    /// <summary>
    /// 个人信息
    /// </summary>
    /// <param name="data"></param>
    void HandleSelfInfo(NetEventData data)
    {
        // A self-info reply ends any fight state, which lets city, inner-city and stage-change
        // replies update again.
        isBattle = false;
        NGAckSelfInfo info = new NGAckSelfInfo();
        CommonFunc.ReadMSGByStream(info, data.buf);
        m_SelfInfo = info;
        // SortCity orders the cities from the highest byCityId to the lowest.
        m_SelfInfo.wCity.Sort(SortCity);
        //倒计时
        m_countDown = info.dwCountDown;
        //当前场ID
        m_byCityId = info.byCityId;
        // Picks the city with the best defend award. When none has byHasDefendAward set to 1 the
        // result is 0, and the guild's award flag is cleared and its prompt redrawn.
        currentAwardID = LeagueFightAward(m_SelfInfo.wCity);
        if (currentAwardID == 0)
        {
            GuildProxy gProxy = this.Facade.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
            gProxy.mHasAward = 0;
            gProxy.ShowGuildPrompt();
           
        }
        // For a non-zero city, the code finds that city's entry and routes by its stage. If no
        // entry matches, only the notification at the end is sent.
        if (info.byCityId != 0)
        {
            for (int i = 0; i < info.wCity.Count; i++)
            {
                if (info.wCity[i].byCityId == info.byCityId)
                {
                    // The stage byte is cast into CityStep. A value with no case below leaves the
                    // step set but sends no request.
                    m_playerCityStep = (CityStep)info.wCity[i].byCityStep;
                    switch(info.wCity[i].byCityStep)
                    {
                        //请求城池信息
                        case (int)CityStep.Gate: 
                            // The gate stage loads the gate view; that reply switches scenes if
                            // the gate window is not open.
                            SendReqCityInfo(info.byCityId);
                            break;
                        //请求战场信息
                        case (int)CityStep.Innercity:
                        case (int)CityStep.InnerCountDown:
                            // The inner countdown and the inner fight both use the inner-city
                            // reply, which picks between the two stages from
                            // dwInnerStartCountDown.
                            SendReqInnerCityInfo(info.byCityId);
                            break;
                        //关闭 进入预备期
                        case (int)CityStep.Close:
                        case (int)CityStep.InnercityOver:
                           
                            GuildWarMainScene gwms = Game.GetScenesManager().GetGuildWarMainScene();
                            // Closed or finished stages return the player to the main war scene.
                            gwms.EnterScene(GuildWarMainScene.NAME);
                            break;
                    }
                }
            }
        }
        else
        {
            // With no city yet the player must pick one, so the main war scene is shown.
            m_playerCityStep = CityStep.SelectCity;
            //城池预备区
            GuildWarMainScene gwms = Game.GetScenesManager().GetGuildWarMainScene();
            gwms.EnterScene(GuildWarMainScene.NAME);
        }
        //通知CAMP_PROXY 更新军团状态跟时间
        SendNotification(MESSAGE_ID.NTF_ID_LF_SELF_INFO);
    }

    /// <summary>
    /// 城池状态
    /// </summary>
    /// <param name="data"></param>
    void HandleCityInfo(NetEventData data)
    {
        // City replies that arrive mid-fight are dropped whole, so countdown, ranks and HP keep
        // their pre-fight values.
        if (isBattle)
        {
            return;
        }

        // Any accepted city reply puts the player in the Gate stage.
        m_playerCityStep = CityStep.Gate;


        NGAckCityInfo info = new NGAckCityInfo();
        CommonFunc.ReadMSGByStream(info, data.buf);

        //倒计时
        m_countDown = info.dwCountDown;
        m_leagueRank = info.dwLeagueRank;
        m_userRank = info.dwUserRank;
        m_byCityId = info.byCityId;
        dwCurrentHp = info.dwCurrentHp;
        dwHpMax = info.dwHpMax;
        propDebuff = info.propDebuff;
        m_CityInfo = info;
        //城池
        if (!Game.GetUIManager().IsWndOpen(LeagueCityWnd.NAME))
        {
            // If the gate window is not open yet, the scene changes to the legion war scene with
            // mBol set to 1, and point 0, page 0 of this city's user list is requested. If it is
            // open, only the notification below refreshes it.
            LegionWarScene.mBol = 1;
            ((INotifier)Facade).SendNotification(Notifacation.UI_SCENE_LOADING_PANEL_FADE_IN_END, new TopLoadingWnd.SceneLoadingFadeInEnd(ToCampResSceneFadeInSceneLoadingEnd));
            SendReqUserList(info.byCityId, 0, 0);
        }
        
        //通知CAMP_PROXY 更新军团状态跟时间
        SendNotification(MESSAGE_ID.NTF_ID_LF_CITY_INFO);
    }

    /// <summary>
    /// 军团战场区域
    /// </summary>
    /// <param name="data"></param>
    void HandleUserList(NetEventData data)
    {

        NGAckUserList info = new NGAckUserList();
        CommonFunc.ReadMSGByStream(info, data.buf);
        // Keeps the raw reply for HandleUserStatueInfo, which reuses its city, point and page. It
        // also builds the display copy, which then asks for show info.
        m_SeverUserList = info;
        SetUserListData(info);
    }

    /// <summary>
    /// 展示信息
    /// </summary>
    /// <param name="data"></param>
    void HandleRolesShowInfo(NetEventData data)
    {
        NGAckRolesShowInfo info = new NGAckRolesShowInfo();
        CommonFunc.ReadMSGByStream(info, data.buf);
        // The session ID tags which request this reply answers: REQ_ID_LF_SELF_INFO comes from
        // SetUserListData, and NTF_ID_LF_SELF_INFO from a type 2 rank reply. Replies with any
        // other session ID are ignored.
        if (info.sessionId == (uint)MESSAGE_ID.NTF_ID_LF_SELF_INFO
            || info.sessionId == (uint)MESSAGE_ID.REQ_ID_LF_SELF_INFO)
        {
            SetUserRolesListData(info);
        }

        if (info.sessionId == (uint)MESSAGE_ID.NTF_ID_LF_SELF_INFO)
        {
            //通知CAMP_PROXY 更新军团状态跟时间
            SendNotification(MESSAGE_ID.NTF_ID_LEAGUE_FIGHT_RANK);
        }
        else if (info.sessionId == (uint)MESSAGE_ID.REQ_ID_LF_SELF_INFO)
        {
             // Show info for the battlefield user list is in place, so the user list is
             // re-broadcast.
             SendNotification(MESSAGE_ID.NTF_ID_LF_USERLIST);
        }
    }
    
    /// <summary>
    /// 战场内据点
    /// </summary>
    /// <param name="data"></param>
    void HandleInnerCityInfo(NetEventData data)
    {
        // Dropped mid-fight like city replies: the points, HP and stage keep their pre-fight
        // values.
        if (isBattle)
        {
            return;
        }
        NGAckInnerCityInfo info = new NGAckInnerCityInfo();
        CommonFunc.ReadMSGByStream(info, data.buf);

        //倒计时
        m_countDown = info.dwCountDown;
        m_leagueRank = info.dwLeagueRank;
        m_userRank = info.dwUserRank;
        m_byCityId = info.byCityId;
        m_InnerCityInfo = info;
        dwCurrentHp = info.dwCurrentHp;
        dwHpMax = info.dwHpMax;
        propDebuff = info.propDebuff;

        // Rebuilt from scratch, so points missing from this reply disappear. If one point id
        // appears twice, the later entry wins.
        pointInfoDic.Clear();
        for (int i = 0; i < info.wStrongPoint.Count; i++)
        {
            if (pointInfoDic.ContainsKey(info.wStrongPoint[i].byPointID))
            {
                pointInfoDic[info.wStrongPoint[i].byPointID] = info.wStrongPoint[i];
            }
            else
            {
                pointInfoDic.Add(info.wStrongPoint[i].byPointID, info.wStrongPoint[i]);
            }
        }

        // A positive start countdown means the inner fight has not begun. For example,
        // dwInnerStartCountDown 30 gives InnerCountDown and 0 gives Innercity.
        if (info.dwInnerStartCountDown > 0)
        {
            m_playerCityStep = CityStep.InnerCountDown;
        }
        else
        {
            m_playerCityStep = CityStep.Innercity;
        }
        if(!Game.GetUIManager().IsWndOpen(PlayerLegionCityBattleWnd.NAME)){
            // Enters the legion war scene with mBol set to 3, but only when the inner battle
            // window is not open yet.
            LegionWarScene.mBol = 3;
            ((INotifier)Facade).SendNotification(Notifacation.UI_SCENE_LOADING_PANEL_FADE_IN_END, new TopLoadingWnd.SceneLoadingFadeInEnd(ToCampResSceneFadeInSceneLoadingEnd));
        }
        
       
        
        //通知CAMP_PROXY 更新军团状态跟时间
        SendNotification(MESSAGE_ID.NTF_ID_LF_INNER_CITY_INFO);
    }

    /// <summary>
    /// 用户死亡
    /// </summary>
    /// <param name="data"></param>
    void HandleUserDead(NetEventData data)
    {
        NGAckUserDead info = new NGAckUserDead();
        CommonFunc.ReadMSGByStream(info, data.buf);
        m_UserDead = info;
        m_reviveTime = info.dwCountDown;
        // A byBeAttack of 0 leaves no revive text; any other value builds a localized line naming
        // the attacker from strAttackName.
        if (info.byBeAttack == 0)
        {
            m_reviveString = string.Empty;
        }
        else
        {
            m_reviveString = Game.GetLanguageByKey("GuildBattleDes00036", info.strAttackName);
        }
        // The old countdown is stopped before a new timer counts m_reviveTime down from the server
        // value.
        reviveTimer.Stop();
        TimerCountdown();
        SendNotification(MESSAGE_ID.NNTF_ID_LF_USER_DEAD);
    }

    /// <summary>
    /// 驻守成功
    /// </summary>
    /// <param name="data"></param>
    void HandleUserStatueInfo(NetEventData data)
    {
        // After a successful stand, reloads the points and the same user list page. The city,
        // point and page come from the last user list received, not from the stand request.
        SendReqInnerCityInfo(m_SeverUserList.byCityId);
        SendReqUserList(m_SeverUserList.byCityId, m_SeverUserList.byStrongPoint, m_SeverUserList.byPage);
    }

    /// <summary>
    /// 切磋
    /// </summary>
    /// <param name="data"></param>
    void HandleFightTarget(NetEventData data)
    {
        // A fight starts here. Until the next self-info reply, city, inner-city, stage-change and
        // revive updates are skipped.
        isBattle =true;
        NGAckLFFightTarget info = new NGAckLFFightTarget();
        CommonFunc.ReadMSGByStream(info, data.buf);
        // A beaten target is removed from the cached list before the battle window opens with the
        // fight data.
        DeleteUserList(info);
        Game.GetUIManager().OpenWnd(LeagueBattleWnd.NAME, true, true, info);
    }

    void DeleteUserList(NGAckLFFightTarget msg)
    {
        // Only a won fight changes the list. The target must match on both user id and copy id,
        // and walking backwards lets RemoveAt run inside the loop without skipping entries.
        if (msg.win && m_userInfo != null && m_userInfo.userInfo.Count > 0)
        {
            bool del = false;
            List<uint> userIds = new List<uint>();
            for (int i = m_userInfo.userInfo.Count - 1; i >= 0; i--)
            {

                if (m_userInfo.userInfo[i].info.dwUserId == msg.dwTargetUserId && m_userInfo.userInfo[i].info.dwCopyId == msg.dwTargetCopyId)
                {
                    del = true;
                    m_userInfo.userInfo.RemoveAt(i);
                }
                else
                {
                    userIds.Add(m_userInfo.userInfo[i].info.dwUserId);
                }
            }

            // Windows are told only when something was removed.
            if (del)
            {
                SendNotification(MESSAGE_ID.NTF_ID_LF_USERLIST);
            }
        }
    }
    
    /// <summary>
    /// 军团积分商店
    /// </summary>
    /// <param name="data"></param>
    void HandleLeagueStore(NetEventData data)
    {
        NGAckLeagueStore info = new NGAckLeagueStore();
        CommonFunc.ReadMSGByStream(info, data.buf);
        m_LeagueStore = info;

        GuildProxy gProxy = this.Facade.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
        // An empty store clears GuildProxy.mStore, while a non-empty one leaves it as it was. The
        // guild prompt is redrawn either way.
        if (m_LeagueStore.wGoods.Count == 0)
        {
            gProxy.mStore = 0;
        }
        gProxy.ShowGuildPrompt();

        SendNotification(MESSAGE_ID.NTF_ID_LEAGUE_STORE);
    }

    void HandleCityChange(NetEventData data)
    {
        NGAckCityChange info = new NGAckCityChange();
        CommonFunc.ReadMSGByStream(info, data.buf);

        //判断内城据点或城门战移动
        bool isInnerMover = MoveInnerCity(info);
        // The flag comes from MoveInnerCity, which runs before the fight check, so ISInnerMover
        // and the player's stage can change even mid-fight.
        iSInnerMover = isInnerMover;

        //判断战斗状态跟军团
        if (isBattle)
        {
            return;
        }

        // A player in a city ignores changes for other cities; with no city (0), every change is
        // accepted.
        if (m_byCityId != 0)
        {
            if(info.byCityId != m_byCityId){
                return;
            }
        }

        m_CityChange = info;
        // The server's new stage replaces whatever MoveInnerCity set.
        m_playerCityStep = (CityStep)info.byStepAfter;

        // From the main war window, with no end prompt showing, any accepted change re-reads self
        // info.
        if(!Game.GetUIManager().IsWndOpen(LeagueEndTypeWnd.NAME)&&Game.GetUIManager().IsWndOpen(GuildWarMainWnd.NAME)){
            SendReqSelfInfo();
        }
      
        // Reacts to the pair of old and new stage. Pairs not listed only update the stored change
        // and send the notification.
        switch (info.byStepBefore)
        {
            //关闭
            case (int)CityStep.Close:
                {
                    switch (info.byStepAfter)
                    {
                      
                        // Close to Gate: self info is reloaded when the main war window is open.
                        case (int)CityStep.Gate:
                            if(Game.GetUIManager().IsWndOpen(GuildWarMainWnd.NAME))
                            {
                       
                                SendReqSelfInfo();
                            } 
                            break;
                    };
                }
                break;
            //城门
            case (int)CityStep.Gate:
                {
                    switch (info.byStepAfter)
                    {
                        //内城
                        case (int)CityStep.Innercity:
                            {
                                //先更新城门 ui再打开内城ui 切换场景
                                if (!Game.GetUIManager().IsWndOpen(LeagueEndTypeWnd.NAME))
                                {
                                    // Gate to Innercity, with the gate window open and no prompt
                                    // yet, shows a gate-ending prompt naming the city, and its
                                    // confirm moves the scene to the inner city. NoStatus uses key
                                    // GuildBattleDes00003, Innercity uses GuildBattleDes00004, and
                                    // any other byType shows nothing.
                                    if (Game.GetUIManager().IsWndOpen(LeagueCityWnd.NAME))
                                    {
                                        m_cityType = CityType.Gate;
                                        if (info.byType == (byte)CityChange.NoStatus)
                                        {
                                            ShowLeagueEndTypeWnd(Game.GetLanguageByKey("GuildBattleDes00003", Game.GetLanguageByKey(DBStore.instance.getGuildBattleCity(info.byCityId).CityNameLangId)), OpenInnercity);
                                        }
                                        else if (info.byType == (byte)CityChange.Innercity)
                                        {
                                            ShowLeagueEndTypeWnd(Game.GetLanguageByKey("GuildBattleDes00004", Game.GetLanguageByKey(DBStore.instance.getGuildBattleCity(info.byCityId).CityNameLangId)), OpenInnercity);
                                        }
                                    }
                                }
                            }
                            break;
                        //倒计时
                        case (int)CityStep.InnerCountDown:
                            {
                                if (!Game.GetUIManager().IsWndOpen(LeagueEndTypeWnd.NAME))
                                {
                                    // Gate to InnerCountDown shows the same prompts as Gate to
                                    // Innercity.
                                    if (Game.GetUIManager().IsWndOpen(LeagueCityWnd.NAME))
                                    {
                                        m_cityType = CityType.Gate;
                                        if (info.byType == (byte)CityChange.NoStatus)
                                        {
                                            ShowLeagueEndTypeWnd(Game.GetLanguageByKey("GuildBattleDes00003", Game.GetLanguageByKey(DBStore.instance.getGuildBattleCity(info.byCityId).CityNameLangId)), OpenInnercity);
                                        }
                                        else if (info.byType == (byte)CityChange.Innercity)
                                        {
                                            ShowLeagueEndTypeWnd(Game.GetLanguageByKey("GuildBattleDes00004", Game.GetLanguageByKey(DBStore.instance.getGuildBattleCity(info.byCityId).CityNameLangId)), OpenInnercity);
                                        }
                                    }
                                }
                                
                            }
                            break;
                         //退出区域
                        case (int)CityStep.InnercityOver:
                             {
                                 if (!Game.GetUIManager().IsWndOpen(LeagueEndTypeWnd.NAME))
                                 {
                                     // Gate to InnercityOver or Close: only the main war window
                                     // reacts, by reloading self info.
                                     if (Game.GetUIManager().IsWndOpen(GuildWarMainWnd.NAME))
                                     {
                                         SendReqSelfInfo();
                                     }
                                 }
                             }
                             break;
                        case (int)CityStep.Close:
                            {
                                if (!Game.GetUIManager().IsWndOpen(LeagueEndTypeWnd.NAME))
                                {
                                    if (Game.GetUIManager().IsWndOpen(GuildWarMainWnd.NAME))
                                    {
                                        SendReqSelfInfo();
                                    }
                                }
                            }
                            break;
                    };
                }
                break;
            //城内倒计时
            case (int)CityStep.InnerCountDown:
                {
                    switch (info.byStepAfter)
                    {
                        //进入内城战
                        case (int)CityStep.Innercity:
                            {
                                // The countdown is over, so the inner battle window, if open, is
                                // refreshed; that reply sets the stage to Innercity.
                                if (Game.GetUIManager().IsWndOpen(PlayerLegionCityBattleWnd.NAME))
                                {
                                    SendReqInnerCityInfo((byte)m_byCityId);
                                }
                            }
                            break;
                        //取消
                        case (int)CityStep.Close:
                            {
                                if (!Game.GetUIManager().IsWndOpen(LeagueEndTypeWnd.NAME))
                                {
                                    if (Game.GetUIManager().IsWndOpen(PlayerLegionCityBattleWnd.NAME))
                                    {
                                        // A cancelled countdown with the inner battle window open
                                        // shows the city name plus a title: GuildBattleTitle00048
                                        // for Failure, GuildBattleTitle00047 for any other byType.
                                        // Confirming reloads self info. From the main war window,
                                        // self info is reloaded at once.
                                        m_cityType = CityType.Innercity;
                                        if (info.byType == (byte)CityChange.Failure)
                                        {
                                            ShowLeagueEndTypeWnd(Game.GetLanguageByKey(DBStore.instance.getGuildBattleCity(info.byCityId).CityNameLangId) + Game.GetLanguageByKey("GuildBattleTitle00048"), SendReqSelfInfo);
                                        }
                                        else
                                        {
                                            ShowLeagueEndTypeWnd(Game.GetLanguageByKey(DBStore.instance.getGuildBattleCity(info.byCityId).CityNameLangId) + Game.GetLanguageByKey("GuildBattleTitle00047"), SendReqSelfInfo);
                                        }
                                    }
                                    else if (Game.GetUIManager().IsWndOpen(GuildWarMainWnd.NAME))
                                    {
                                        SendReqSelfInfo();
                                    }
                                }
                            }
                            break;
                        //退出区域
                        case (int)CityStep.InnercityOver:
                            {
                                if (!Game.GetUIManager().IsWndOpen(LeagueEndTypeWnd.NAME))
                                {
                                    if (Game.GetUIManager().IsWndOpen(PlayerLegionCityBattleWnd.NAME))
                                    {
                                        // Same prompt and reload rules as for a cancelled
                                        // countdown.
                                        m_cityType = CityType.Innercity;
                                        if (info.byType == (byte)CityChange.Failure)
                                        {
                                            ShowLeagueEndTypeWnd(Game.GetLanguageByKey(DBStore.instance.getGuildBattleCity(info.byCityId).CityNameLangId) + Game.GetLanguageByKey("GuildBattleTitle00048"), SendReqSelfInfo);
                                        }
                                        else
                                        {
                                            ShowLeagueEndTypeWnd(Game.GetLanguageByKey(DBStore.instance.getGuildBattleCity(info.byCityId).CityNameLangId) + Game.GetLanguageByKey("GuildBattleTitle00047"), SendReqSelfInfo);
                                        }
                                    }
                                    else if (Game.GetUIManager().IsWndOpen(GuildWarMainWnd.NAME))
                                    {
                                        SendReqSelfInfo();
                                    }
                                }
                            }
                            break;
                    }
                }
                break;
            //进入内城战
            case (int)CityStep.Innercity:
                {
                    switch (info.byStepAfter)
                    {
                        //退出区域
                        case (int)CityStep.InnercityOver:
                            {
                                if (!Game.GetUIManager().IsWndOpen(LeagueEndTypeWnd.NAME))
                                {
                                    if (Game.GetUIManager().IsWndOpen(PlayerLegionCityBattleWnd.NAME))
                                    {
                                        // The inner fight ending in InnercityOver or Close follows
                                        // the same prompt and reload rules as the countdown cases.
                                        m_cityType = CityType.Innercity;
                                        if (info.byType == (byte)CityChange.Failure)
                                        {
                                            ShowLeagueEndTypeWnd(Game.GetLanguageByKey(DBStore.instance.getGuildBattleCity(info.byCityId).CityNameLangId) + Game.GetLanguageByKey("GuildBattleTitle00048"), SendReqSelfInfo);
                                        }
                                        else
                                        {
                                            ShowLeagueEndTypeWnd(Game.GetLanguageByKey(DBStore.instance.getGuildBattleCity(info.byCityId).CityNameLangId) + Game.GetLanguageByKey("GuildBattleTitle00047"), SendReqSelfInfo);
                                        }
                                    }
                                    else if (Game.GetUIManager().IsWndOpen(GuildWarMainWnd.NAME))
                                    {
                                        SendReqSelfInfo();
                                    }
                                }
                            }
                            break;
                        case (int)CityStep.Close:
                            {
                                if (!Game.GetUIManager().IsWndOpen(LeagueEndTypeWnd.NAME))
                                {
                                    if (Game.GetUIManager().IsWndOpen(PlayerLegionCityBattleWnd.NAME))
                                    {
                                        m_cityType = CityType.Innercity;
                                        if (info.byType == (byte)CityChange.Failure)
                                        {
                                            ShowLeagueEndTypeWnd(Game.GetLanguageByKey(DBStore.instance.getGuildBattleCity(info.byCityId).CityNameLangId) + Game.GetLanguageByKey("GuildBattleTitle00048"), SendReqSelfInfo);
                                        }
                                        else
                                        {
                                            ShowLeagueEndTypeWnd(Game.GetLanguageByKey(DBStore.instance.getGuildBattleCity(info.byCityId).CityNameLangId) + Game.GetLanguageByKey("GuildBattleTitle00047"), SendReqSelfInfo);
                                        }
                                    }
                                    else if (Game.GetUIManager().IsWndOpen(GuildWarMainWnd.NAME))
                                    {
                                        SendReqSelfInfo();
                                    }
                                }
                            }
                            break;
                    }
                }
                break;
        };

        // Sent after every change that passed the fight and city checks, whether or not a prompt
        // was shown.
        SendNotification(MESSAGE_ID.NTF_ID_LF_CITY_CHANGE);
    }

    /// <summary>
    /// Always closes the inner battle window, even for prompts coming from the gate. The text and
    /// callback are stored before LeagueEndTypeWnd opens, so the window and WhenClickYes find them
    /// set.
    /// </summary>
    void ShowLeagueEndTypeWnd(string text, ErrorCodeWnd.Callback callback)
    {
        Game.GetUIManager().CloseWnd(PlayerLegionCityBattleWnd.NAME, false);
        endTest = text;
        Game.GetUIManager().OpenWnd(LeagueEndTypeWnd.NAME, true, false);
        updateItemCallback1 = callback;
    }

    /// <summary>
    /// 显示跳转场景
    /// </summary>
    void OpenInnercity()
    {
        // Passed as the gate prompt's confirm action. It sets mBol to 2, then asks for a scene
        // change whose fade-in end enters LegionWarScene.
        LegionWarScene.mBol = 2;
        ((INotifier)Facade).SendNotification(Notifacation.UI_SCENE_LOADING_PANEL_FADE_IN_END, new TopLoadingWnd.SceneLoadingFadeInEnd(ToCampResSceneFadeInSceneLoadingEnd));
    }

    /// <summary>
    /// 场景加载淡入结束后进入军团战场景
    /// </summary>
    public void ToCampResSceneFadeInSceneLoadingEnd()
    {
        // Shared fade-in callback for the scene changes made with mBol values 1, 2 and 3.
        LegionWarScene lws = Game.GetScenesManager().GetLegionWarScene();
        lws.EnterScene(LegionWarScene.NAME);
    }

    /// <summary>
    /// 点击确定时执行回调
    /// </summary>
    public void WhenClickYes()
    {
        // Runs the latest stored callback. It is not cleared afterward, so a second call repeats
        // it.
        if (updateItemCallback1 != null)
        {
            updateItemCallback1();
        }
    }

    void HandleFightHistory(NetEventData data)
    {
        //战斗记录
        NGAckFightHistory info = new NGAckFightHistory();
        CommonFunc.ReadMSGByStream(info, data.buf);

        m_FightHistory = info;
        // A new list is made for each reply, so an empty history leaves an empty list, not null.
        m_fightLogList = new List<FightHistoryInfo>();
        if (info.wHistory.Count > 0)
        {
            for (int i = 0; i < info.wHistory.Count; i++)
            {
                FightHistoryInfo l = new FightHistoryInfo();
                l.byType = info.wHistory[i].byType;
                l.ctime = info.wHistory[i].ctime;
                // For example, "A:B:C" gives three parts, and a name without ':' gives one.
                l.strName = info.wHistory[i].strName.Split(':');
                m_fightLogList.Add(l);
            }
        }
        SendNotification(MESSAGE_ID.NTF_ID_LF_FIGHT_HISTORY);
    }

    /// <summary>
    /// 积分物品分配消息回来重新请求积分商店。
    /// </summary>
    /// <param name="data"></param>
    void HandleLeagueStoreDistribute(NetEventData data)
    {
        SendReqLeagueStore();
    }

    void HandleLeagueFightRank(NetEventData data)
    {
        NGAckLeagueFightRank info = new NGAckLeagueFightRank();
        CommonFunc.ReadMSGByStream(info, data.buf);
        m_leagueFightRank = info;

        // Replaces the display page on each reply; lobby, member and show data from earlier pages
        // are not carried over.
        m_NEWLeagueFightRank = new LeagueFightRankData();
        m_NEWLeagueFightRank.byType = info.byType;
        m_NEWLeagueFightRank.dwMaxPage = info.dwMaxPage;
        m_NEWLeagueFightRank.dwPage = info.dwPage;

        List<uint> ids = new List<uint>();
        bool has = false;
        for (int i = 0; i < info.wRank.Count; i++)
        {
            has = false;
            RankInfoData rInfo = new RankInfoData();
            rInfo.dwId = info.wRank[i].dwId;
            rInfo.dwRank = info.wRank[i].dwRank;
            rInfo.dwScore = info.wRank[i].dwScore;
            rInfo.wName = info.wRank[i].wName;
            rInfo.dwLeaugeId = info.wRank[i].dwLeaugeId;
            // Entries that repeat an earlier dwId in the same reply are dropped, and ids keeps
            // only the first of each, so follow-up requests ask once per id.
            for (int j = 0; j < m_NEWLeagueFightRank.rankInfoList.Count; j++)
            {
                if (m_NEWLeagueFightRank.rankInfoList[j].dwId == info.wRank[i].dwId)
                {
                    has = true;
                }

            }

            if (!has)
            {
                m_NEWLeagueFightRank.rankInfoList.Add(rInfo);
                ids.Add(info.wRank[i].dwId);
            }


           
        }
        // SortRankInfo puts larger dwRank values first.
        m_NEWLeagueFightRank.rankInfoList.Sort(SortRankInfo);
        if (info.byType == 0)
        {
            // For league ranking, the dwId values are league ids, and the lobby reply fills each
            // entry's lobbyInfo and sends the rank notification.
            SendReqLeagueLobbyInfoOther(ids);//发送军团其他信息
        }
        if (info.byType == 2)
        {
            // Tagged with NTF_ID_LF_SELF_INFO, so the roles reply fills the ranking show info and
            // sends NTF_ID_LEAGUE_FIGHT_RANK.
            CampProxy.SendRolesShowInfo(ids, (uint)MESSAGE_ID.NTF_ID_LF_SELF_INFO);
        }

        //请求个人军团
        AllRankMemberInfo(info);
         

        // In One mode only personal ranking (byType 1) notifies here; types 0 and 2 notify later
        // from the lobby or show-info replies.
        if (listType == SendListType.One)
        {
            if (info.byType == 1)
            {
                SendNotification(MESSAGE_ID.NTF_ID_LEAGUE_FIGHT_RANK);
            }
        }
        else
        {
            if (listType == SendListType.All)
            {
                if (info.byType == 1)
                {
                    // In All mode, the next page is requested until dwPage equals dwMaxPage. With
                    // dwMaxPage 2 and a first request for page 0, pages 0, 1 and 2 are fetched,
                    // and windows are told once, after page 2.
                    if (info.dwPage == info.dwMaxPage)
                    {
                        if (info.byType == 1)
                        {
                            SendNotification(MESSAGE_ID.NTF_ID_LEAGUE_FIGHT_RANK);
                        }
                    }
                    else
                    {
                        SendReqLeagueFightRank(info.byType, info.dwPage + 1, SendListType.All);
                    }
                }
            }
        }
    }

    void HandleLeagueLobbyInfoOther(NetEventData data)
    {
        NGAckLeagueLobbyInfoOther info = new NGAckLeagueLobbyInfoOther();
        CommonFunc.ReadMSGByStream(info, data.buf);

        // Needs a rank reply to have built m_NEWLeagueFightRank first. Type 0 entries are leagues
        // matched on dwId; type 2 entries are players matched on dwLeaugeId, so several players
        // can share one lobby record.
        if (m_NEWLeagueFightRank.byType == 0)
        {
            for (int i = 0; i < info.LeagueInfoList.Count; i++)
            {
                for (int j = 0; j < m_NEWLeagueFightRank.rankInfoList.Count; j++)
                {
                    if (info.LeagueInfoList[i].id == m_NEWLeagueFightRank.rankInfoList[j].dwId)
                    {
                        m_NEWLeagueFightRank.rankInfoList[j].lobbyInfo = info.LeagueInfoList[i];
                    }
                }
            }
        }

        if (m_NEWLeagueFightRank.byType == 2)
        {
            for (int i = 0; i < info.LeagueInfoList.Count; i++)
            {
                for (int j = 0; j < m_NEWLeagueFightRank.rankInfoList.Count; j++)
                {
                    if (info.LeagueInfoList[i].id == m_NEWLeagueFightRank.rankInfoList[j].dwLeaugeId)
                    {
                        m_NEWLeagueFightRank.rankInfoList[j].lobbyInfo = info.LeagueInfoList[i];
                    }
                }
            }
        }

        SendNotification(MESSAGE_ID.NTF_ID_LEAGUE_FIGHT_RANK);//发送军团其他信息
    }

    void HandleAwardDefend(NetEventData data)
    {
        // After a defend award is claimed, self info is reloaded so currentAwardID and the guild
        // prompt are worked out again.
        SendReqSelfInfo();
    }
    #endregion

    #region SendReqMessage

    /// <summary>
    /// 军团战信息
    /// </summary>
    public static void SendReqSelfInfo()
    {
        // Self info has no body, so a null stream is sent; every request here goes to the gate
        // server type.
        Game.GetNetManager().SendProtocolToGS(null, MESSAGE_ID.REQ_ID_LF_SELF_INFO, ESERVER_TYPE.ESERVER_TYPE_GATE);
    }

    /// <summary>
    /// 城池信息
    /// </summary>
    /// <param name="id">当前进行攻防战的城池ID（不是区域id 读DB表"GuildBattleCity"， id列数值）</param>
    public static void SendReqCityInfo(byte id)
    {
        NGReqCityInfo send = new NGReqCityInfo();
        send.byCityId = id;
        MemoryStream stream = CommonFunc.GetMSGStream(send);
        Game.GetNetManager().SendProtocolToGS(stream, MESSAGE_ID.REQ_ID_LF_CITY_INFO, ESERVER_TYPE.ESERVER_TYPE_GATE);
    }

    /// <summary>
    /// 战场 军团名单请求
    /// </summary>
    /// <param name="cityID">城池ID</param>
    /// <param name="sPoint">据点</param>
    /// <param name="byPage">页数</param>
    public static void SendReqUserList(byte cityID,byte sPoint, byte byPage)
    {
        NGReqUserList send = new NGReqUserList();
        send.byCityId = cityID;
        send.byPage = byPage;
        send.byStrongPoint = sPoint;
        // Kept in the static reqUserList so a failed stand or fight reply can resend the same
        // page.
        reqUserList = send;
        MemoryStream stream = CommonFunc.GetMSGStream(send);
        Game.GetNetManager().SendProtocolToGS(stream, MESSAGE_ID.REQ_ID_LF_USERLIST, ESERVER_TYPE.ESERVER_TYPE_GATE);
    }

    /// <summary>
    /// 战场据点请求
    /// </summary>
    /// <param name="cityID"></param>
    public static void SendReqInnerCityInfo(byte cityID)
    {
        NGReqInnerCityInfo send = new NGReqInnerCityInfo();
        send.byCityId = cityID;
        MemoryStream stream = CommonFunc.GetMSGStream(send);
        Game.GetNetManager().SendProtocolToGS(stream, MESSAGE_ID.REQ_ID_LF_INNER_CITY_INFO, ESERVER_TYPE.ESERVER_TYPE_GATE);
    }

    /// <summary>
    /// 站立
    /// </summary>
    /// <param name="cityID"></param>
    /// <param name="sPoint"></param>
    /// <param name="type"></param>
    public static void SendReqUserStatueInfo(byte cityID, byte sPoint, byte type,byte byUseItem = 0)
    {
        NGReqUserStatueInfo send = new NGReqUserStatueInfo();
        send.byCityId = cityID;
        send.byStrongPointId = sPoint;
        send.byType = type;
        send.byUseItem = byUseItem;
        MemoryStream stream = CommonFunc.GetMSGStream(send);
        Game.GetNetManager().SendProtocolToGS(stream, MESSAGE_ID.REQ_ID_LF_USER_STATUE_INFO, ESERVER_TYPE.ESERVER_TYPE_GATE);
    }

    /// <summary>
    /// 切磋
    /// </summary>
    /// <param name="byCityId"></param>
    /// <param name="byCityStep"></param>
    /// <param name="byStrongPointId"></param>
    /// <param name="dwTargetUserId"></param>
    /// <param name="dwTargetCopyId"></param>
    public static void SendReqFightTarget(byte byCityId, byte byCityStep, byte byStrongPointId, uint dwTargetUserId, uint dwTargetCopyId, uint dwMonsterId)
    {
        NGReqFightTarget send = new NGReqFightTarget();
        send.byCityId = byCityId;
        send.byCityStep = byCityStep;
        send.byStrongPointId = byStrongPointId;
        send.dwMonsterId = dwMonsterId;
        send.dwTargetCopyId = dwTargetCopyId;
        send.dwTargetUserId = dwTargetUserId;

        MemoryStream stream = CommonFunc.GetMSGStream(send);
        Game.GetNetManager().SendProtocolToGS(stream, MESSAGE_ID.REQ_ID_LF_FIGHT_TARGET, ESERVER_TYPE.ESERVER_TYPE_GATE);
    }

    /// <summary>
    /// 战报信息
    /// </summary>
    public static void SendReqFightHistory()
    {
        Game.GetNetManager().SendProtocolToGS(null, MESSAGE_ID.REQ_ID_LF_FIGHT_HISTORY, ESERVER_TYPE.ESERVER_TYPE_GATE);
    }

    /// <summary>
    /// 积分商店信息
    /// </summary>
    public static void SendReqLeagueStore()
    {
        Game.GetNetManager().SendProtocolToGS(null, MESSAGE_ID.REQ_ID_LEAGUE_STORE, ESERVER_TYPE.ESERVER_TYPE_GATE);
    }

    /// <summary>
    /// 分配积分物品
    /// </summary>
    /// <param name="userId">分配给的用户ID</param>
    /// <param name="goodsId">物品ID</param>
    /// <param name="goodsCount">物品数量</param>
    public static void SendReqLeagueStoreDistribute(uint userId, uint goodsId, uint goodsCount)
    {
        NGReqLeagueStoreDistribute msg = new NGReqLeagueStoreDistribute();
        msg.dwUserId = userId;
        msg.dwGoodsId = goodsId;
        msg.dwGoodsCount = goodsCount;

        MemoryStream stream = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(stream, MESSAGE_ID.REQ_ID_LEAGUE_STORE_DISTRIBUTE, ESERVER_TYPE.ESERVER_TYPE_GATE);
    }

    /// <summary>
    /// 军团战排名
    /// </summary>
    public static void SendReqLeagueFightRank(byte type, uint page, SendListType listtype = SendListType.One)
    {
        // Sets the shared paging mode before sending, which changes how every later rank reply is
        // handled, including pages still arriving from an earlier All request.
        listType = listtype;
        NGReqLeagueFightRank info = new NGReqLeagueFightRank();
        info.byType = type;
        info.dwPage = page;
        MemoryStream stream = CommonFunc.GetMSGStream(info);
        Game.GetNetManager().SendProtocolToGS(stream, MESSAGE_ID.REQ_ID_LEAGUE_FIGHT_RANK, ESERVER_TYPE.ESERVER_TYPE_GATE);
    }

    /// <summary>
    /// 退出军团战场
    /// </summary>
    public static void SendReqLeaveCity()
    {
        
        Game.GetNetManager().SendProtocolToGS(null, MESSAGE_ID.REQ_ID_LF_LEAVE_CITY, ESERVER_TYPE.ESERVER_TYPE_GATE);
    }

    /// <summary>
    /// 买活
    /// </summary>
    public static void SendReqBuyAlive(byte byCityId,byte byUseItem = 0)
    {
        LFReqBuyAlive info = new LFReqBuyAlive();
        info.byCityId = byCityId;
        info.byUseItem = byUseItem;
        MemoryStream stream = CommonFunc.GetMSGStream(info);
        Game.GetNetManager().SendProtocolToGS(stream, MESSAGE_ID.REQ_ID_LF_BUY_ALIVE, ESERVER_TYPE.ESERVER_TYPE_GATE);
    }

    /// <summary>
    /// 军团其他信息
    /// </summary>
    public static void SendReqLeagueLobbyInfoOther(List<uint> leagueId)
    {
        NGReqLeagueLobbyInfoOther info = new NGReqLeagueLobbyInfoOther();
        // Copies the ids one by one into the message's repeated field; an empty list sends a
        // request with no ids.
        for (int i = 0; i < leagueId.Count; i++)
        {
            info.dwLeagueId.Add(leagueId[i]);
        }
        MemoryStream stream = CommonFunc.GetMSGStream(info);
        Game.GetNetManager().SendProtocolToGS(stream, MESSAGE_ID.REQ_ID_LEAGUE_LOBBY_INFO_OTHER, ESERVER_TYPE.ESERVER_TYPE_GATE);
    }

    /// <summary>
    /// 领取守城奖励
    /// </summary>
    /// <param name="cityId"></param>
    public static void SendReqAwardDefend(byte cityId)
    {
        NGLFReqAwardDefend info = new NGLFReqAwardDefend();
        info.byCityId = cityId;
        MemoryStream stream = CommonFunc.GetMSGStream(info);
        Game.GetNetManager().SendProtocolToGS(stream, MESSAGE_ID.REQ_ID_LF_AWARD_DEFEND, ESERVER_TYPE.ESERVER_TYPE_GATE);
    }

    #endregion

    #region function

    void AllRankMemberInfo(NGAckLeagueFightRank info)
    {
        // Page 0 starts over: the list is cleared and seeded with one entry per member from
        // GuildProxy.guildMemberPages, each with Rank 0.
        if (info.dwPage == 0)
        {
            m_allRankInfo.Clear();
            GuildProxy gProxy = this.Facade.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
            List<GuildProxy.GuildMemberInfo.GuildMemberData> datas = new List<GuildProxy.GuildMemberInfo.GuildMemberData>(gProxy.guildMemberPages.data);
            for (int i = 0; i < datas.Count;i++)
            {
                RankMemberInfo  rankInfo = new RankMemberInfo();
                rankInfo.memberData = datas[i];
                rankInfo.Rank = 0;
                m_allRankInfo.Add(rankInfo);
            }
        }

        List<uint> leagueids = new List<uint>();
        for (int i = 0; i < m_allRankInfo.Count; i++)
        {
            for (int j = 0; j < info.wRank.Count;j++)
            {
                // Each member's Rank takes the dwScore of the rank entry with its uid; members not
                // on this page keep their earlier value.
                if (m_allRankInfo[i].memberData.serverInfo.uid == info.wRank[j].dwId)
                {
                    m_allRankInfo[i].Rank = info.wRank[j].dwScore;
                }
            }

            for (int k = 0; k < m_NEWLeagueFightRank.rankInfoList.Count; k++)
            {
                // Ranking entries that are guild members get that member's data, and their league
                // ids are collected; for byType 2 these ids go out in a second lobby request.
                if (m_allRankInfo[i].memberData.serverInfo.uid == m_NEWLeagueFightRank.rankInfoList[k].dwId)
                {
                    m_NEWLeagueFightRank.rankInfoList[k].memberData = m_allRankInfo[i].memberData;
                    leagueids.Add(m_NEWLeagueFightRank.rankInfoList[k].dwLeaugeId);
                }
            }
        }

        if (info.byType == 2)
        {
            SendReqLeagueLobbyInfoOther(leagueids);
        }
    }

    void SetUserListData(NGAckUserList info)
    {
       // A fresh display list is built every time, so show info from the previous list is dropped
       // until the roles reply fills it again.
       m_userInfo = new UserInfoList();
       m_userInfo.byAttackOrDefend = info.byAttackOrDefend;
       m_userInfo.byCanStand = info.byCanStand;
       m_userInfo.byCityId = info.byCityId;
       m_userInfo.byMaxPage = info.byMaxPage;
       m_userInfo.byPage = info.byPage;
       m_userInfo.byStep = info.byStep;
       m_userInfo.byStrongPoint = info.byStrongPoint;
       m_userInfo.dwCopyNeedMoeny = info.dwCopyNeedMoeny;

       List<uint> userids = new List<uint>();
       for (int i = 0; i < info.wUserList.Count; i++)
       {
           UserInfo uInfo = new UserInfo();
           uInfo.info = info.wUserList[i];
           m_userInfo.userInfo.Add(uInfo);
           userids.Add(info.wUserList[i].dwUserId);
       }

       // Show info is requested with the REQ_ID_LF_SELF_INFO tag, so HandleRolesShowInfo routes
       // the reply to this list.
       CampProxy.SendRolesShowInfo(userids, (uint)MESSAGE_ID.REQ_ID_LF_SELF_INFO);
    }

    void SetUserRolesListData(NGAckRolesShowInfo info)
    {
        // Needs m_userInfo to exist for either session tag. Roles are matched to entries by user
        // id, and entries with no matching role keep their previous show info.
        for (int i = 0; i < m_userInfo.userInfo.Count; i++)
        {
            for (int j = 0; j < info.roles.Count; j++)
            {
               if (m_userInfo.userInfo[i].info.dwUserId == info.roles[j].roleId)
               {
                   m_userInfo.userInfo[i].showInfo = info.roles[j];
               }
            }
        }

        // The same roles also fill ranking entries by dwId, so one reply can update both lists.
        if (newLeagueFightRank != null && newLeagueFightRank.rankInfoList.Count > 0)
        {
            for (int m = 0; m < newLeagueFightRank.rankInfoList.Count; m++)
            {
                for (int js = 0; js < info.roles.Count; js++)
                {
                    if (newLeagueFightRank.rankInfoList[m].dwId == info.roles[js].roleId)
                    {
                        newLeagueFightRank.rankInfoList[m].showInfo = info.roles[js];
                    }
                }
            }
        }
    }

    /// <summary>
    /// 复活倒计时
    /// </summary>
    private void TimerCountdown()
    {

        // The last death's timer is disposed and a new System.Timers.Timer made for each death; it
        // fires TimerTick every 1000 ms on a thread-pool thread, not on Unity's main thread.
        reviveTimer.Dispose();
        reviveTimer = new System.Timers.Timer();
        //实例化Timer类，设置间隔时间为1000毫秒（1秒）
        reviveTimer.Interval = 1000;
        //到达时间的时候执行事件
        reviveTimer.Elapsed += new System.Timers.ElapsedEventHandler(TimerTick);
        //是否执行System.Timers.Timer.Elapsed事件
        reviveTimer.Start();
    }

    void TimerTick(object sender, System.EventArgs e)
    {
        // Counts m_reviveTime down by one per tick and stops the timer on the first tick that
        // finds it at 0. Starting from 3, the ticks give 2, 1 and 0, and the fourth tick stops it.
        if (m_reviveTime > 0)
        {
            m_reviveTime--;
        }
        else
        {
            m_reviveTime = 0;
            reviveTimer.Stop();
        }
    }

    /// <summary>
    /// 返回城池奖励
    /// </summary>
    /// <param name="wCity"></param>
    /// <returns></returns>
    int LeagueFightAward(List<STCityInfo> wCity)
    {
        // Folds the cities with byHasDefendAward 1 through LeagueFightAwardCity, starting from 0,
        // so the result is the best award city or 0.
        int cityId = 0;
        if (wCity.Count > 0)
        {
            for (int i = 0; i < wCity.Count; i++)
            {
                if (wCity[i].byHasDefendAward == 1)
                {
                    cityId = LeagueFightAwardCity(cityId, wCity[i].byCityId);
                }
            }
        }
        return cityId;
    }

    /// <summary>
    /// 奖励规则
    /// </summary>
    /// <param name="city"></param>
    /// <param name="cityID"></param>
    /// <returns></returns>
    int LeagueFightAwardCity(int city, int cityID)
    {
        // Compares the first ConquerAward count of the current pick and of the candidate, and the
        // candidate wins ties. For example, a current count of 50 against a candidate's 80 returns
        // cityID, and 80 against 80 also returns cityID.
        GuildBattleCity current = DBStore.instance.getGuildBattleCity(city);
        GuildBattleCity candidate = DBStore.instance.getGuildBattleCity(cityID);

        // When only one side has a DB row, or only one side has an award list, that side wins.
        // With no rows at all, or two rows without awards, the result is 0.
        if (current != null)
        {
            if (candidate != null)
            {
                if (current.ConquerAward.Count > 0)
                {
                    if (candidate.ConquerAward.Count > 0)
                    {
                        if (current.ConquerAward[0].count > candidate.ConquerAward[0].count)
                        {
                            return city;
                        }
                        else
                        {
                            return cityID;
                        }
                    }
                    return city;
                }
                else
                {
                    if (candidate.ConquerAward.Count > 0)
                    {
                        return cityID;
                    }
                    return 0;
                }
           }
            return city;
        }
        else
        {
            if (candidate != null)
            {
                return cityID;
            }
            else
            {
                return 0;
            }
        }
    }

    int SortCity(STCityInfo a, STCityInfo b)
    {
        // Negative when a has the larger id, so List.Sort orders cities from the highest byCityId
        // to the lowest.
        return b.byCityId - a.byCityId;
    }

    int SortRankInfo(RankInfoData a, RankInfoData b)
    {
        // Same pattern on dwRank: larger values come first.
        return (int)(b.dwRank - a.dwRank);
    }

    /// <summary>
    /// 返回true ，内城据点移动
    /// </summary>
    /// <param name="msg"></param>
    bool MoveInnerCity(NGAckCityChange msg)
    {       
        // True only when the player's own city moves from Gate to Innercity or InnerCountDown
        // while the gate window is open and byType is NoStatus or Innercity. The stage is updated
        // for both targets even when the result is false.
        if(this.byCityId != 0)
        {
            if (msg.byCityId == this.byCityId)
            {
                if (msg.byStepBefore == (byte)CityStep.Gate)
                {
                    if (msg.byStepAfter == (byte)CityStep.Innercity)
                    {
                        m_playerCityStep = CityStep.Innercity;
                        if (Game.GetUIManager().IsWndOpen(LeagueCityWnd.NAME))
                        {
                            if (msg.byType == (byte)CityChange.NoStatus)
                            {
                                return true;
                            }
                            else if (msg.byType == (byte)CityChange.Innercity)
                            {
                                return true;
                            }
                        }
                    }
                    else if (msg.byStepAfter == (byte)CityStep.InnerCountDown)
                    {
                        m_playerCityStep = CityStep.InnerCountDown;
                        if (Game.GetUIManager().IsWndOpen(LeagueCityWnd.NAME))
                        {
                            if (msg.byType == (byte)CityChange.NoStatus)
                            {
                                return true;
                            }
                            else if (msg.byType == (byte)CityChange.Innercity)
                            {
                                return true;
                            }
                        }
                    }

                }
            }
        }
        return false;
    }
    #endregion
}
