/*
 * Keeps the client copy of guild dungeon, prize wheel and returning-player data, and exchanges it
 * with the game server. Each public Send method serializes a request through CommonFunc and sends
 * it through the net manager. The matching reply comes back through HandleMSG, which routes it by
 * message id to a private Retrun handler. Handlers decode the body into a protocol object, store
 * it in the fields the views read, and raise a notification. Some replies chain into a further
 * request, as the damage ranking does when it asks for each ranked player's lineup. Config tables
 * from DBStore fill in entries the server leaves out, such as unstarred stages and
 * returning-player reward rows.
 */
using SanGuo.DB;
using SanGuo.Protocol;
using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Interfaces;
using System.IO;
public class LegionCheckpointProxy : NetProxy
{
    public static string NAME = "LegionCheckpointProxy";


    public static bool mShowGangSignRedDot = false;
    #region 军团BOSS界面属性与方法

    //是否是更新数据
    public bool isRecvData = false;

    //副本难度
    public uint mNowChooseCity = 1;

    //点击类型
    public int NowChooseType = 1;
    public int NowChoosId = 3;

    //军团副本二级界面按钮远点位置
    public static Vector3 nowMove = new Vector3(1572f, 0f, 0f);
    /// <summary>
    /// Error code from the last boss fight reply (61976), or zero after a successful 61958 reply.
    /// It is static, so every view shares the one value.
    /// </summary>
    public static uint fightErrorCode = 0u;



    /// <summary>
    /// Last decoded boss base info. It stays null until the first successful 61954 reply, and
    /// JudgeLegionCheckPrompt returns false while it is null.
    /// </summary>
    NGAckPvebossBaseInfo mNGAckPvebossBaseInfo;

    /// <summary>
    /// Stage list for the current difficulty, rebuilt on each base info reply from the config
    /// spots. Stars are copied from the server, and stages the server has not reported keep zero
    /// stars.
    /// </summary>
    List<TPVEBossSpot> mTPVEBossSpotList = new List<TPVEBossSpot>();
    public NGAckPvebossBaseInfo GetNGAckPvebossBaseInfo()
    {
        return mNGAckPvebossBaseInfo;
    }

    public List<TPVEBossSpot> GetTPVEBossSpotList()
    {
        return mTPVEBossSpotList;
    }

    public bool IsShowBossType;
    bool checkPrompt = false;
    /// <summary>
    /// Prompt flag for the guild dungeon. It is written by JudgeLegionCheckPrompt and by the
    /// failure, reset and open handlers, which call GuildProxy.ShowGuildPrompt after changing it.
    /// </summary>
    public bool LegionCheckPrompt
    {
        get { return checkPrompt; }
        set
        {
            checkPrompt = value;
        }
    }


    /// <summary>
    /// Works out whether the dungeon prompt should show, stores the result and returns it. It is
    /// false when there is no base info, when guild config 52 is greater than the player's level,
    /// or when pvebosslv is zero. Otherwise it is true if config 112 minus savecount is positive,
    /// or if a boss exists with hp left and config 113 minus bosscount is positive. Example: config
    /// 112 at 3 with savecount 3 gives 0, so the boss test decides; config 113 at 5 with bosscount
    /// 2 then gives true.
    /// </summary>
    public bool JudgeLegionCheckPrompt()
    {
        if (mNGAckPvebossBaseInfo != null)
        {
            PlayerProxy mplayerProxy = (PlayerProxy)Facade.RetrieveProxy(PlayerProxy.NAME);
            // int.Parse throws a FormatException unless the config value is a whole number, so
            // these entries must hold integers.
            if (int.Parse(((DBStore)DBStore.instance).getGuildBase(52).Value) > mplayerProxy.playerBaseInfo.level)
                return LegionCheckPrompt = false;

            if (mNGAckPvebossBaseInfo.pvebosslv > 0)
            {
                if (int.Parse(((DBStore)DBStore.instance).getGuildBase(112).Value) - GetNGAckPvebossBaseInfo().savecount > 0)
                {
                    return LegionCheckPrompt = true;
                }
                else if (mNGAckPvebossBaseInfo.bossid != 0 && mNGAckPvebossBaseInfo.bosshp > 0
                    && (int.Parse(((DBStore)DBStore.instance).GuildBaseDic()[113].Value) - mNGAckPvebossBaseInfo.bosscount) > 0)
                {
                    return LegionCheckPrompt = true;
                }
            }
        }
        return LegionCheckPrompt = false;
    }

    /// <summary>
    /// Sends the request with no body. The reply arrives as 61954 and is handled by
    /// RetrunAckPvebossBaseInfo.
    /// </summary>
    public void SendReqPvebossBaseInfo()
    {
        Game.GetNetManager().SendProtocolToGS(null, (ushort)NET_ID_DEFINE.ID.ReqPvebossBaseInfo, 4);
    }

    void RetrunAckPvebossBaseInfo(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                NGAckPvebossBaseInfo msg = new NGAckPvebossBaseInfo();
                CommonFunc.ReadMSGByStream(msg, data.buf);

                mNGAckPvebossBaseInfo = msg;

                // Clearing first means an unknown difficulty leaves the list empty instead of
                // holding the previous difficulty's stages.
                mTPVEBossSpotList.Clear();
                if (((DBStore)DBStore.instance).GuildDungeonDic().ContainsKey((int)mNGAckPvebossBaseInfo.pvebosslv))
                {
                    // Seeds one entry per configured spot with zero stars, so stages the server
                    // has not reported still appear.
                    List<int> mSpot = ((DBStore)DBStore.instance).GuildDungeonDic()[(int)mNGAckPvebossBaseInfo.pvebosslv].Spot;
                    for (int i = 0; i < mSpot.Count; i++)
                    {
                        TPVEBossSpot sportdata = new TPVEBossSpot();
                        sportdata.spotid = (uint)mSpot[i];
                        sportdata.stars = 0;
                        mTPVEBossSpotList.Add(sportdata);
                    }

                    // Copies stars onto matching spot ids. Example: config spots 101, 102 and 103
                    // with server list {102, 3} give 101:0, 102:3, 103:0. Server spots that are
                    // not in the config are dropped.
                    for (int i = 0; i < mNGAckPvebossBaseInfo.SpotList.Count; i++)
                    {
                        for (int j = 0; j < mTPVEBossSpotList.Count; j++)
                        {
                            if (mNGAckPvebossBaseInfo.SpotList[i].spotid == mTPVEBossSpotList[j].spotid)
                                mTPVEBossSpotList[j].stars = mNGAckPvebossBaseInfo.SpotList[i].stars;
                        }
                    }


                    // Runs only after the list is rebuilt. On an unknown difficulty the prompt
                    // keeps its previous value.
                    JudgeLegionCheckPrompt();
                }
                else
                {
                    Debug.LogWarning("军团副本难度等级异常：" + mNGAckPvebossBaseInfo.pvebosslv);
                }
                // Raised after every successful decode, including the unknown-difficulty case.
                SendNotification((int)NET_ID_DEFINE.ID.AckPvebossBaseInfo);
            }
            else
            {
                //服务器没有军团存信息提示玩家退出军团，
                Game.GetUIManager().CloseWnd(PlayerLegionCheckpointWnd.NAME);
                LegionCheckPrompt = false;
                GuildProxy mGuildProxy = (GuildProxy)Facade.RetrieveProxy(GuildProxy.NAME);
                mGuildProxy.ShowGuildPrompt();
            }
        }
        else
        {
            // On a null reply only the window closes. The prompt flag and the stored info stay as
            // they were.
            Game.GetUIManager().CloseWnd(PlayerLegionCheckpointWnd.NAME);
        }
    }
    /// <summary>
    /// Asks the server to open the dungeon at the given difficulty. Success only raises 61956; the
    /// stored base info is not refreshed here.
    /// </summary>
    public void SendReqOpenPveboss(uint pvebosslv)
    {
        NGReqOpenPveboss msg = new NGReqOpenPveboss();
        msg.pvebosslv = pvebosslv;
        MemoryStream m_stream = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(m_stream, (ushort)NET_ID_DEFINE.ID.ReqOpenPveboss, 4);
        m_stream = null;
        msg = null;
    }
    void RetrunAckOpenPveboss(NetEventData data)
    {
        if (null != data)
        {
            if (data.head.uMsgErrno == 0)
            {
                SendNotification((int)NET_ID_DEFINE.ID.AckOpenPveboss);
            }
        }
    }
    /// <summary>
    /// Sends the star count for a stage. The collect object goes into the shared itemCoinCollect
    /// field, which SendReqOPBackAll also writes, so the later call wins. Only RetrunAckOPBackAll
    /// reads that field.
    /// </summary>
    public void SendReqSaveSpotStars(uint spotid, uint stars, ErrorCodeWnd.ItemCoinCollect itemCoinCollect1)
    {
        itemCoinCollect = itemCoinCollect1;
        NGReqSaveSpotStars msg = new NGReqSaveSpotStars();
        msg.spotid = spotid;
        msg.stars = stars;
        MemoryStream m_stream = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(m_stream, (ushort)NET_ID_DEFINE.ID.ReqSaveSpotStars, 4);
        m_stream = null;
        msg = null;
    }
    void RetrunAckSaveSpotStars(NetEventData data)
    {
        if (null != data)
        {
            if (data.head.uMsgErrno == 0)
            {
                NGAckSaveSpotStars msg = new NGAckSaveSpotStars();
                CommonFunc.ReadMSGByStream(msg, data.buf);
                // Items from the last successful save, kept until the next successful save reply
                // replaces them.
                mSaveGiftList = msg.items;
                SendNotification((int)NET_ID_DEFINE.ID.AckSaveSpotStars);
            }
        }
    }

    public List<IdCount> mSaveGiftList = new List<IdCount>();

    /// <summary>
    /// Static, so it can be called without the proxy instance. Reply 61968 stores the whole page in
    /// m_fightSpotLog.
    /// </summary>
    public static void SendReqFigthSpotLog(uint pageindex = 0)
    {
        NGReqFigthSpotLog msg = new NGReqFigthSpotLog();
        msg.pageindex = pageindex;
        MemoryStream m_stream = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(m_stream, (ushort)NET_ID_DEFINE.ID.ReqFigthSpotLog, 4);
        m_stream = null;
        msg = null;
    }

    void RetrunAckFigthSpotLog(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                NGAckFigthSpotLog msg = new NGAckFigthSpotLog();
                CommonFunc.ReadMSGByStream(msg, data.buf);
                m_fightSpotLog = msg;
                SendNotification((int)NET_ID_DEFINE.ID.AckFigthSpotLog);
            }
        }
    }

    public NGAckFigthSpotLog m_fightSpotLog;
    public NGAckDamangeRank m_DamageRank;


    /// <summary>
    /// Requests one page of the damage ranking. Its reply, 61970, starts a second request for the
    /// ranked players' lineups.
    /// </summary>
    public static void SendReqDamangeRank(uint pageindex = 0)
    {
        NGReqDamangeRank msg = new NGReqDamangeRank();
        msg.pageindex = pageindex;
        MemoryStream m_stream = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(m_stream, (ushort)NET_ID_DEFINE.ID.ReqDamangeRank, 4);
        m_stream = null;
        msg = null;
    }

    /// <summary>
    /// Packs the user ids into one lineup request (45577) tagged with dwSessionId. The 45578 reply
    /// carries the same id back, which is how RetrunAckDamangeRankDetail recognises its own answer.
    /// forms must not be null.
    /// </summary>
    static void SendReqFormsInfoList(uint dwSessionId, List<RoleFormReqForms> forms, byte byShowInfoOnly = 0)
    {
        NGReqRoleFormsInfo req = new NGReqRoleFormsInfo();
        req.dwSessionId = dwSessionId;
        req.byShowInfoOnly = byShowInfoOnly;
        for (int i = 0; i < forms.Count; i++)
        {
            req.vecUserId.Add(forms[i]);
        }
        MemoryStream m_stream = CommonFunc.GetMSGStream(req);
        Game.GetNetManager().SendProtocolToGS(m_stream, (ushort)NET_ID_DEFINE.ID.ReqRoleFormsInfo, 4);
        req = null;
        m_stream = null;
    }

    /// <summary>
    /// Pairs a ranking row with that player's lineup. roleform holds an empty object until the
    /// lineup reply fills it.
    /// </summary>
    public class GetStarRankInfo
    {
        public TGetStarRank roleRank = new TGetStarRank();
        public ShowInfoWithFormsList roleform = new ShowInfoWithFormsList();
    }

    public List<GetStarRankInfo> m_DamageinfoList = new List<GetStarRankInfo>();
    /// <summary>
    /// Rows of the current ranking page keyed by uid. If a uid appears twice, only the last row is
    /// kept.
    /// </summary>
    Dictionary<uint, GetStarRankInfo> mDamageRankinfoDic = new Dictionary<uint, GetStarRankInfo>();
    /// <summary>
    /// First step of loading the ranking. It stores the raw page, rebuilds mDamageRankinfoDic from
    /// it, then asks for the lineups of every non-zero uid. m_DamageinfoList changes only when the
    /// lineup reply arrives, so until then it still holds the previous page.
    /// </summary>
    void RetrunAckDamangeRank(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                NGAckDamangeRank msg = new NGAckDamangeRank();
                CommonFunc.ReadMSGByStream(msg, data.buf);
                m_DamageRank = msg;

                mDamageRankinfoDic.Clear();

                foreach (TDamageRank item in msg.getstarrank)
                {
                    GetStarRankInfo roleInfo = new GetStarRankInfo();
                    roleInfo.roleRank.rank = item.rank;
                    roleInfo.roleRank.score = item.score;
                    roleInfo.roleRank.uid = item.uid;

                    mDamageRankinfoDic[item.uid] = roleInfo;
                }

                List<RoleFormReqForms> mForms = new List<RoleFormReqForms>();
                for (int i = 0; i < msg.getstarrank.Count; i++)
                {
                    RoleFormReqForms formready = new RoleFormReqForms();
                    formready.dwUserId = msg.getstarrank[i].uid;
                    // Rows with uid 0 stay in the dictionary but are not requested, so they keep
                    // an empty lineup.
                    if (formready.dwUserId != 0)
                    {
                        mForms.Add(formready);
                    }
                }
                // Session id 852230 must match the check in RetrunAckDamangeRankDetail. If one is
                // changed without the other, every lineup reply is ignored.
                SendReqFormsInfoList(852230, mForms, 1);
            }
        }
    }
    /// <summary>
    /// Second step of loading the ranking. It attaches each returned lineup to its row in
    /// mDamageRankinfoDic, then publishes all rows as m_DamageinfoList and raises 61970.
    /// </summary>
    void RetrunAckDamangeRankDetail(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                NGAckRoleFormsInfo msg = new NGAckRoleFormsInfo();
                CommonFunc.ReadMSGByStream(msg, data.buf);
                // Lineup replies with any other session id belong to other requests and are
                // ignored here.
                if (msg.dwSessionId == 852230)
                {
                    foreach (ShowInfoWithFormsList item in msg.vecShowInfoWithForms)
                    {
                        // Lineups for players who are not on the current page are skipped.
                        if (mDamageRankinfoDic.ContainsKey(item.showInfo.roleId))
                        {
                            for (int i = 0; i < item.vecFormDetial.Count; i++)
                            {
                                for (int j = 0; j < item.vecFormDetial[i].heros.Count; j++)
                                {
                                    // A dwFashionId of 0 is replaced with the hero's tid, so code
                                    // that reads dwFashionId gets tid when no fashion is set. The
                                    // received object is changed in place.
                                    if (item.vecFormDetial[i].heros[j].dwFashionId == 0)
                                    {
                                        item.vecFormDetial[i].heros[j].dwFashionId = item.vecFormDetial[i].heros[j].tid;
                                    }
                                }
                            }
                            mDamageRankinfoDic[item.showInfo.roleId].roleform = item;
                        }

                    }

                    m_DamageinfoList.Clear();


                    // The list follows the dictionary's enumeration order, which is not guaranteed
                    // to be rank order, so rank must be read from roleRank.rank.
                    m_DamageinfoList = new List<GetStarRankInfo>(mDamageRankinfoDic.Values);

                    SendNotification((int)NET_ID_DEFINE.ID.AckDamangeRank);
                }
            }
        }
    }

    /// <summary>
    /// Requests a normal stage fight with six hero ids. uid needs at least six entries, or the
    /// indexing throws IndexOutOfRangeException. Each ulong is cast to uint, which keeps only the
    /// low 32 bits in the default unchecked context.
    /// </summary>
    public static void SendReqGetCommPveBattleGround(uint spotid, ulong[] uid)
    {
        NGReqGetCommPveBattleGround msg = new NGReqGetCommPveBattleGround();
        msg.spotid = spotid;
        msg.heros = new EmbattleHeros();
        msg.heros.id1 = (uint)uid[0];
        msg.heros.id2 = (uint)uid[1];
        msg.heros.id3 = (uint)uid[2];
        msg.heros.id4 = (uint)uid[3];
        msg.heros.id5 = (uint)uid[4];
        msg.heros.id6 = (uint)uid[5];
        MemoryStream m_stream = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(m_stream, (ushort)NET_ID_DEFINE.ID.ReqGetCommPveBattleGround, 4);
        m_stream = null;
        msg = null;
    }
    void RetrunAckGetCommPveBattleGround(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                NGAckGetCommPveBattleGround msg = new NGAckGetCommPveBattleGround();
                CommonFunc.ReadMSGByStream(msg, data.buf);

                SendNotification((int)NET_ID_DEFINE.ID.AckGetCommPveBattleGround);
            }
        }
    }

    /// <summary>
    /// Sends the battle result bytes for a stage. bufLen is buf.Length cast to ushort, so a buffer
    /// longer than 65535 bytes gets a wrapped length. buf must not be null.
    /// </summary>
    public static void SendReqCommitCommPveBattle(uint spotid, byte[] buf)
    {
        NGReqCommitCommPveBattle msg = new NGReqCommitCommPveBattle();
        msg.spotid = spotid;
        msg.bufLen = (ushort)buf.Length;
        msg.buf = buf;
        MemoryStream m_stream = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(m_stream, (ushort)NET_ID_DEFINE.ID.ReqCommitCommPveBattle, 4);
        m_stream = null;
        msg = null;
    }

    /// <summary>
    /// Last successful commit reply. It is only assigned; no notification is raised when it
    /// changes.
    /// </summary>
    public NGAckCommitCommPveBattle CommitCommPveBattleData;

    /// <summary>
    /// On success the reply is stored without notifying. On failure 61960 is raised instead, so
    /// that notification signals an error.
    /// </summary>
    void RetrunAckCommitCommPveBattle(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                NGAckCommitCommPveBattle msg = new NGAckCommitCommPveBattle();
                CommonFunc.ReadMSGByStream(msg, data.buf);

                CommitCommPveBattleData = msg;
            }
            else
            {
                SendNotification((int)NET_ID_DEFINE.ID.AckCommitCommPveBattle);
            }
        }
    }

    /// <summary>
    /// Same six-hero rule as SendReqGetCommPveBattleGround, for a boss. HandleMSG forwards its
    /// 61964 reply only when it succeeds.
    /// </summary>
    public static void SendReqFightPvebossBattleGround(uint bossid, ulong[] uid)
    {
        NGReqFightPvebossBattleGround msg = new NGReqFightPvebossBattleGround();
        msg.bossid = bossid;
        msg.heros = new EmbattleHeros();
        msg.heros.id1 = (uint)uid[0];
        msg.heros.id2 = (uint)uid[1];
        msg.heros.id3 = (uint)uid[2];
        msg.heros.id4 = (uint)uid[3];
        msg.heros.id5 = (uint)uid[4];
        msg.heros.id6 = (uint)uid[5];
        MemoryStream m_stream = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(m_stream, (ushort)NET_ID_DEFINE.ID.ReqFightPvebossBattleGround, 4);
        m_stream = null;
        msg = null;
    }
    void RetrunAckFightPvebossBattleGround(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                NGAckFightPvebossBattleGround msg = new NGAckFightPvebossBattleGround();
                CommonFunc.ReadMSGByStream(msg, data.buf);

                SendNotification((int)NET_ID_DEFINE.ID.AckFightPvebossBattleGround);
            }
        }
    }

    /// <summary>
    /// Submits a boss battle result, with the same ushort length rule as
    /// SendReqCommitCommPveBattle.
    /// </summary>
    public static void SendReqFightPvebossBattleCommit(uint bossid, byte[] buf)
    {
        NGReqFightPvebossBattleCommit msg = new NGReqFightPvebossBattleCommit();
        msg.bossid = bossid;
        msg.bufLen = (ushort)buf.Length;
        msg.buf = buf;
        MemoryStream m_stream = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(m_stream, (ushort)NET_ID_DEFINE.ID.ReqFightPvebossBattleCommit, 4);
        m_stream = null;
        msg = null;
    }
    /// <summary>
    /// Only failures raise 61966. A successful commit produces no notification here.
    /// </summary>
    void RetrunAckFightPvebossBattleCommit(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno != 0)
            {
                SendNotification((int)NET_ID_DEFINE.ID.AckFightPvebossBattleCommit);
            }
        }
    }

    /// <summary>
    /// Boss fight request with the same six-hero rule. Its 61976 reply is forwarded whatever its
    /// error code.
    /// </summary>
    public static void SendReqFightBoss(uint bossid, ulong[] uid)
    {
        NGReqFightBoss msg = new NGReqFightBoss();
        msg.bossid = bossid;
        msg.heros = new EmbattleHeros();
        msg.heros.id1 = (uint)uid[0];
        msg.heros.id2 = (uint)uid[1];
        msg.heros.id3 = (uint)uid[2];
        msg.heros.id4 = (uint)uid[3];
        msg.heros.id5 = (uint)uid[4];
        msg.heros.id6 = (uint)uid[5];
        MemoryStream m_stream = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(m_stream, (ushort)NET_ID_DEFINE.ID.ReqFightBoss, 4);
        m_stream = null;
        msg = null;
    }

    /// <summary>
    /// Passes the whole reply on, error or not. HandleMSG has already copied its error code into
    /// fightErrorCode.
    /// </summary>
    void RetrunAckFightBoss(NetEventData data)
    {
        if (null != data)
        {
            SendNotification((int)NET_ID_DEFINE.ID.AckFightBoss, data);
        }
    }
    #endregion

    #region 转盘
    public GSTAckRouletteBaseInfo mNGAckRouletteBaseInfo;
    public List<TGlobalRouletteLog> mRouletteLogList = new List<TGlobalRouletteLog>();
    /// <summary>
    /// Prize slots keyed by slotid. Each base info reply overwrites the slots it contains; the map
    /// is never cleared here, so slots missing from a reply keep their earlier entries.
    /// </summary>
    public Dictionary<uint, TRouletteBase> mRouletteBaseList = new Dictionary<uint, TRouletteBase>();
    /// <summary>
    /// Items won by the last spin. The list is emptied when a spin fails.
    /// </summary>
    public List<PIDCOUNT> mRouletteList = new List<PIDCOUNT>();

    /// <summary>
    /// Prize pool value from the 62723 push, cast to int.
    /// </summary>
    public int mRouletteAwardPondValue;
    public void SendReqRouletteBaseInfo()
    {
        Game.GetNetManager().SendProtocolToGS(null, (ushort)NET_ID_DEFINE.ID.ID_GSTReqRouletteBaseInfo, 4);
    }

    /// <summary>
    /// Stores the base info and merges its prize list into mRouletteBaseList before raising 62722.
    /// </summary>
    void RetrunAckRouletteBaseInfo(NetEventData data)
    {
        if (null != data)
        {
            if (data.head.uMsgErrno == 0)
            {
                GSTAckRouletteBaseInfo msg = new GSTAckRouletteBaseInfo();
                CommonFunc.ReadMSGByStream(msg, data.buf);
                mNGAckRouletteBaseInfo = msg;
                msg.prizelist.ForEach(x => { mRouletteBaseList[x.slotid] = x; });
                SendNotification((int)NET_ID_DEFINE.ID.ID_GSTAckRouletteBaseInfo);
            }
        }
    }
    public void SendReqRouletteLog()
    {
        Game.GetNetManager().SendProtocolToGS(null, (ushort)NET_ID_DEFINE.ID.ID_GSTReqRouletteLog, 4);
    }


    void RetrunAckRouletteLog(NetEventData data)
    {
        if (null != data)
        {
            if (data.head.uMsgErrno == 0)
            {
                GSTAckRouletteLog msg = new GSTAckRouletteLog();
                CommonFunc.ReadMSGByStream(msg, data.buf);
                // The log list is replaced in full on each reply, in the order the server sent.
                mRouletteLogList.Clear();
                msg.listinfo.ForEach(x => { mRouletteLogList.Add(x); });
                SendNotification((int)NET_ID_DEFINE.ID.ID_GSTAckRouletteLog);
            }
        }
    }

    /// <summary>
    /// Starts a spin. The ten argument is sent unchanged as the request type.
    /// </summary>
    public void SendReqRoulette(byte ten)
    {
        GSTReqRoulette msg = new GSTReqRoulette();
        msg.type = ten;
        MemoryStream m_stream = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(m_stream, (ushort)NET_ID_DEFINE.ID.ID_GSTReqRoulette, 4);
        m_stream = null;
        msg = null;
    }

    /// <summary>
    /// Raises 62725 in every case, so listeners always hear back. After a failed or missing reply
    /// mRouletteList is empty; on success it becomes the reply's rewardList object itself.
    /// </summary>
    void RetrunAckRoulette(NetEventData data)
    {
        if (null != data)
        {
            if (data.head.uMsgErrno == 0)
            {
                GSTAckRoulette msg = new GSTAckRoulette();
                CommonFunc.ReadMSGByStream(msg, data.buf);
                mRouletteList.Clear();
                mRouletteList = msg.rewardList;

                SendNotification((int)NET_ID_DEFINE.ID.ID_GSTAckRoulette);
            }
            else
            {
                mRouletteList.Clear();
                SendNotification((int)NET_ID_DEFINE.ID.ID_GSTAckRoulette);
            }
        }
        else
        {
            mRouletteList.Clear();
            SendNotification((int)NET_ID_DEFINE.ID.ID_GSTAckRoulette);
        }
    }
    void RefreshRouletteAwardPond(NetEventData data)
    {
        if (null != data)
        {
            if (data.head.uMsgErrno == 0)
            {
                GSTNtyRoulettePrizePool msg = new GSTNtyRoulettePrizePool();
                CommonFunc.ReadMSGByStream(msg, data.buf);
                mRouletteAwardPondValue = msg.unPrizePool;
                SendNotification((int)NET_ID_DEFINE.ID.ID_GSTNtyRoulettePrizePool);
            }
        }
    }
    #endregion

    #region 回归活动

    /// <summary>
    /// Client copy of the returning-player data. The login and charge lists are rebuilt from config
    /// and merged with the server's statuses, while bglistgift is the server's list.
    /// </summary>
    public class NGAckBackGift1
    {
        public uint actlevel { get; set; }
        public uint endingtime { get; set; }
        public uint totalcharge { get; set; }
        public List<TBackGift> bglistlogin { get; set; }
        public List<TBackGift> bglistchrge { get; set; }
        public List<TBackGift> bglistgift { get; set; }
    }

    public NGAckBackGift1 mNGAckBackGift;
    /// <summary>
    /// Returns the time left in the activity in serverTime units. It returns 0 when no data has
    /// arrived or the end has passed. Example: endingtime 1000 and serverTime 940 give 60, and
    /// serverTime 1000 gives 0 through the first branch.
    /// </summary>
    public uint mLessTimeOver()
    {
        uint mTime = 0;
        if (mNGAckBackGift != null)
        {
            if (mNGAckBackGift.endingtime >= Game.GetTimeManager().serverTime)
            {
                mTime = mNGAckBackGift.endingtime - (uint)Game.GetTimeManager().serverTime;
            }
            else
            {
                if(PublicFunction.ShowLogSign)
                Debug.LogWarning("回归活动未开启");
            }

        }
        else
        {
            if (PublicFunction.ShowLogSign)
            Debug.LogWarning("回归活动数据未反馈");
        }
        return mTime;
    }

    /// <summary>
    /// True when any login or charge entry has status 1. Gift entries are not checked, and missing
    /// data gives false.
    /// </summary>
    public bool mCanGetSign()
    {

        if (mNGAckBackGift != null)
        {
            for (int i = 0; i < mNGAckBackGift.bglistlogin.Count; i++)
            {
                if (mNGAckBackGift.bglistlogin[i].status == 1)
                {
                    return true;
                }
            }
            for (int i = 0; i < mNGAckBackGift.bglistchrge.Count; i++)
            {
                if (mNGAckBackGift.bglistchrge[i].status == 1)
                {
                    return true;
                }
            }

        }
        else
        {
            if (PublicFunction.ShowLogSign)
            Debug.LogWarning("回归活动数据未反馈");
        }

        return false;
    }




    public void SendReqBackGift()
    {
        Game.GetNetManager().SendProtocolToGS(null, (ushort)NET_ID_DEFINE.ID.ReqBackGift, 4);
    }

    /// <summary>
    /// Rebuilds mNGAckBackGift from the config tables and the reply, then raises 53267.
    /// </summary>
    void RetrunAckBackGift(NetEventData data)
    {
        if (null != data)
        {
            if (data.head.uMsgErrno == 0)
            {
                NGAckBackGift msg = new NGAckBackGift();
                CommonFunc.ReadMSGByStream(msg, data.buf);
                mNGAckBackGift = new NGAckBackGift1();
                mNGAckBackGift.actlevel = msg.actlevel;
                mNGAckBackGift.endingtime = msg.endingtime;
                mNGAckBackGift.totalcharge = msg.totalcharge;

                mNGAckBackGift.bglistlogin = new List<TBackGift>();
                // Keeps the config rows whose level range contains actlevel, with the lower bound
                // included and the upper excluded. With Level {10, 20}, actlevel 10 matches and 20
                // does not. Each kept row becomes an entry with ID Turn and status 0, and Level
                // needs at least two elements.
                List<BackLogin> mBackLogin = new List<BackLogin>(((DBStore)DBStore.instance).BackLoginDic().Values);
                for (int i = 0; i < mBackLogin.Count; i++)
                {
                    if (mNGAckBackGift.actlevel >= mBackLogin[i].Level[0] && mNGAckBackGift.actlevel < mBackLogin[i].Level[1])
                    {
                        TBackGift tbackgift = new TBackGift();
                        tbackgift.ID = (uint)mBackLogin[i].Turn;
                        tbackgift.status = 0;
                        mNGAckBackGift.bglistlogin.Add(tbackgift);
                    }
                }

                // Overlays the server's statuses by ID. Server entries with no config row are
                // dropped, and config rows the server leaves out stay at status 0.
                for (int i = 0; i < msg.bglistlogin.Count; i++)
                {
                    for (int j = 0; j < mNGAckBackGift.bglistlogin.Count; j++)
                    {
                        if (msg.bglistlogin[i].ID == mNGAckBackGift.bglistlogin[j].ID)
                        {
                            mNGAckBackGift.bglistlogin[j].status = msg.bglistlogin[i].status;
                        }
                    }
                }


                mNGAckBackGift.bglistchrge = new List<TBackGift>();
                // Charge rows use Cost as the ID, with the same level-range rule as the login
                // rows.
                List<BackPay> mBackPay = new List<BackPay>(((DBStore)DBStore.instance).BackPayDic().Values);
                for (int i = 0; i < mBackPay.Count; i++)
                {
                    if (mNGAckBackGift.actlevel >= mBackPay[i].Level[0] && mNGAckBackGift.actlevel < mBackPay[i].Level[1])
                    {
                        TBackGift tbackgift = new TBackGift();
                        tbackgift.ID = (uint)mBackPay[i].Cost;
                        tbackgift.status = 0;
                        mNGAckBackGift.bglistchrge.Add(tbackgift);
                    }
                }

                for (int i = 0; i < msg.bglistchrge.Count; i++)
                {
                    for (int j = 0; j < mNGAckBackGift.bglistchrge.Count; j++)
                    {
                        if (msg.bglistchrge[i].ID == mNGAckBackGift.bglistchrge[j].ID)
                        {
                            mNGAckBackGift.bglistchrge[j].status = msg.bglistchrge[i].status;
                        }
                    }
                }

                // Holds the decoded list itself, so RetrunAckOPBackAll appends to this same
                // object.
                mNGAckBackGift.bglistgift = msg.bglistgift;
                SendNotification((int)NET_ID_DEFINE.ID.AckBackGift);
            }
        }
    }
    /// <summary>
    /// Claims a returning-player reward. type and npram go to the server unchanged, and the collect
    /// object is passed to RecyclingProxy.SetFlyGift after a successful reply.
    /// </summary>
    public void SendReqOPBackAll(uint type, uint npram, ErrorCodeWnd.ItemCoinCollect itemCoinCollect1)
    {
        itemCoinCollect = itemCoinCollect1;
        NGReqOPBackAll msg = new NGReqOPBackAll();
        msg.type = type;
        msg.npram = npram;
        MemoryStream m_stream = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(m_stream, (ushort)NET_ID_DEFINE.ID.ReqOPBackAll, 4);
        m_stream = null;
        msg = null;
    }

    /// <summary>
    /// Shared by SendReqSaveSpotStars and SendReqOPBackAll. It holds whichever value was set last
    /// and is not cleared after use.
    /// </summary>
    ErrorCodeWnd.ItemCoinCollect itemCoinCollect;
    /// <summary>
    /// Sets the claimed entry's status to 2 according to the reply type. Type 1 updates the login
    /// entry whose ID equals npram, type 3 updates the charge entry, and type 2 appends a new gift
    /// entry. The lookups need mNGAckBackGift from an earlier 53267 reply that holds a matching
    /// entry.
    /// </summary>
    void RetrunAckOPBackAll(NetEventData data)
    {
        if (null != data)
        {
            if (data.head.uMsgErrno == 0)
            {
                NGAckOPBackAll msg = new NGAckOPBackAll();
                CommonFunc.ReadMSGByStream(msg, data.buf);

                if (msg.type == 1)
                {
                    TBackGift tbackgift = mNGAckBackGift.bglistlogin.Find(x => { return x.ID == msg.npram; });
                    tbackgift.status = 2;
                }
                else if (msg.type == 2)
                {
                    TBackGift tbackgift = new TBackGift();
                    tbackgift.ID = msg.npram;
                    tbackgift.status = 2;
                    mNGAckBackGift.bglistgift.Add(tbackgift);
                }
                else if (msg.type == 3)
                {
                    TBackGift tbackgift = mNGAckBackGift.bglistchrge.Find(x => { return x.ID == msg.npram; });
                    tbackgift.status = 2;
                }

                RecyclingProxy proxy = (RecyclingProxy)Facade.RetrieveProxy(RecyclingProxy.NAME);
                if (proxy != null && itemCoinCollect != null)
                    proxy.SetFlyGift(itemCoinCollect);

                // Reuses 53267, so views refresh the same way as when the full data arrives.
                SendNotification((int)NET_ID_DEFINE.ID.AckBackGift);
            }
        }
    }
    #endregion

    #region LPVEBOS

    /// <summary>
    /// Asks the server to reset the dungeon. Success only raises 61972.
    /// </summary>
    public void SendAckResetLPVEBoss()
    {
        Game.GetNetManager().SendProtocolToGS(null, (ushort)NET_ID_DEFINE.ID.ReqResetLPVEBoss, 4);
    }

    void RetrunAckResetLPVEBoss(NetEventData data)
    {
        if (null != data)
        {
            if (data.head.uMsgErrno == 0)
            {
                SendNotification((int)NET_ID_DEFINE.ID.AckResetLPVEBoss);
            }
        }
    }
     

    /// <summary>
    /// Server push after a reset. It clears the prompt and refreshes the guild prompt, but the
    /// stored base info is not reloaded here.
    /// </summary>
    void RetrunNtyLeagueLeaderResetPVEBOSS(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                SendNotification((int)NET_ID_DEFINE.ID.NtyLeagueLeaderResetPVEBOSS);
                LegionCheckPrompt = false;
                GuildProxy mGuildProxy = (GuildProxy)Facade.RetrieveProxy(GuildProxy.NAME);
                mGuildProxy.ShowGuildPrompt();
            }
        }
    }

    /// <summary>
    /// Server push after the dungeon opens. It sets the prompt to true without checking
    /// JudgeLegionCheckPrompt's conditions.
    /// </summary>
    void RetrunNtyLeagueLeaderOpenPVEBOSS(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                LegionCheckPrompt = true;
                GuildProxy mGuildProxy = (GuildProxy)Facade.RetrieveProxy(GuildProxy.NAME);
                mGuildProxy.ShowGuildPrompt();
            }
        }
    }
    #endregion

    #region 监听处理
    /// <summary>
    /// Message ids this proxy accepts, returned as they are by ListMSGInterests.
    /// </summary>
    private List<int> mListMSGInitersts = new List<int> { (int)NET_ID_DEFINE.ID.AckPvebossBaseInfo, (int)NET_ID_DEFINE.ID.AckOpenPveboss, (int)NET_ID_DEFINE.ID.AckSaveSpotStars, (int)NET_ID_DEFINE.ID.AckFigthSpotLog, (int)NET_ID_DEFINE.ID.AckDamangeRank, (int)NET_ID_DEFINE.ID.AckGetCommPveBattleGround, (int)NET_ID_DEFINE.ID.AckCommitCommPveBattle, (int)NET_ID_DEFINE.ID.AckFightPvebossBattleGround, (int)NET_ID_DEFINE.ID.AckFightPvebossBattleCommit, (int)NET_ID_DEFINE.ID.ID_GSTAckRouletteBaseInfo, (int)NET_ID_DEFINE.ID.ID_GSTAckRouletteLog, (int)NET_ID_DEFINE.ID.ID_GSTAckRoulette, (int)NET_ID_DEFINE.ID.ID_GSTNtyRoulettePrizePool, (int)NET_ID_DEFINE.ID.AckRoleFormsInfo, (int)NET_ID_DEFINE.ID.AckResetLPVEBoss, (int)NET_ID_DEFINE.ID.NtyLeagueLeaderResetPVEBOSS, (int)NET_ID_DEFINE.ID.NtyLeagueLeaderOpenPVEBOSS, (int)NET_ID_DEFINE.ID.AckFightBoss, (int)NET_ID_DEFINE.ID.AckBackGift, (int)NET_ID_DEFINE.ID.AckOPBackAll };
    public override IList<int> ListMSGInterests()
    {
        return mListMSGInitersts;
    }

    /// <summary>
    /// Routes each reply by id. The body is cast with as, so a body that is not a NetEventData
    /// becomes null and the handlers take their null path.
    /// </summary>
    public override void HandleMSG(INotification notification)
    {
        NetEventData data = notification.Body as NetEventData;
        switch (notification.ID)
        {
            #region  军团boss 接收数据
            case (int)NET_ID_DEFINE.ID.AckPvebossBaseInfo:
                RetrunAckPvebossBaseInfo(data);
                break;
            case (int)NET_ID_DEFINE.ID.AckOpenPveboss:
                RetrunAckOpenPveboss(data);
                break;
            case (int)NET_ID_DEFINE.ID.AckSaveSpotStars:
                RetrunAckSaveSpotStars(data);
                break;
            case (int)NET_ID_DEFINE.ID.AckFigthSpotLog:
                RetrunAckFigthSpotLog(data);
                break;
            case (int)NET_ID_DEFINE.ID.AckDamangeRank:
                RetrunAckDamangeRank(data);
                break;
            // Handled inline. fightErrorCode is set only on success, where it is zero, and the
            // data is forwarded under 61958 in both cases. A null body sends nothing.
            case (int)NET_ID_DEFINE.ID.AckGetCommPveBattleGround:
                {
                    if (data != null)
                    {
                        if (data.head.uMsgErrno == 0)
                        {
                            fightErrorCode = data.head.uMsgErrno;
                            this.SendNotification((int)NET_ID_DEFINE.ID.AckGetCommPveBattleGround, data);
                        }
                        else
                        {
                            this.SendNotification((int)NET_ID_DEFINE.ID.AckGetCommPveBattleGround, data);
                        }
                    }
                }
                break;
            case (int)NET_ID_DEFINE.ID.AckCommitCommPveBattle:
                RetrunAckCommitCommPveBattle(data);
                break;
            // Forwarded only on success; failed replies to a boss fight start are dropped here.
            case (int)NET_ID_DEFINE.ID.AckFightPvebossBattleGround:
                if (null != data)
                {
                    if (data.head.uMsgErrno == 0)
                    {
                        this.SendNotification((int)NET_ID_DEFINE.ID.AckFightPvebossBattleGround, data);

                    }
                }
                break;
            case (int)NET_ID_DEFINE.ID.AckFightPvebossBattleCommit:
                RetrunAckFightPvebossBattleCommit(data);
                break;
            case (int)NET_ID_DEFINE.ID.ID_GSTAckRouletteBaseInfo:
                RetrunAckRouletteBaseInfo(data);
                break;
            case (int)NET_ID_DEFINE.ID.ID_GSTAckRouletteLog:
                RetrunAckRouletteLog(data);
                break;
            case (int)NET_ID_DEFINE.ID.ID_GSTAckRoulette:
                RetrunAckRoulette(data);
                break;
            case (int)NET_ID_DEFINE.ID.ID_GSTNtyRoulettePrizePool:
                RefreshRouletteAwardPond(data);
                break;
            case (int)NET_ID_DEFINE.ID.AckRoleFormsInfo:
                RetrunAckDamangeRankDetail(data);
                break;
            case (int)NET_ID_DEFINE.ID.AckResetLPVEBoss:
                RetrunAckResetLPVEBoss(data);
                break;
            case (int)NET_ID_DEFINE.ID.NtyLeagueLeaderResetPVEBOSS:
                RetrunNtyLeagueLeaderResetPVEBOSS(data);
                break;
            case (int)NET_ID_DEFINE.ID.NtyLeagueLeaderOpenPVEBOSS:
                RetrunNtyLeagueLeaderOpenPVEBOSS(data);
                break;
            // The error code is recorded before forwarding, so fightErrorCode already holds it
            // when listeners react.
            case (int)NET_ID_DEFINE.ID.AckFightBoss:
                {
                    if (null != data)
                    {
                        fightErrorCode = data.head.uMsgErrno;
                        RetrunAckFightBoss(data);
                    }
                    break;
                }

            #endregion

            #region 回归相关

            case (int)NET_ID_DEFINE.ID.AckBackGift:
                RetrunAckBackGift(data);
                break;
            case (int)NET_ID_DEFINE.ID.AckOPBackAll:
                RetrunAckOPBackAll(data);
                break;

            #endregion
        }
    }
    #endregion
}
