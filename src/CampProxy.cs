/*
 * Client-side cache and network front end for camp (alliance) features: score and title rankings,
 * activity open and close state, role and camp activity ranks, the prize wheel, camp battles and
 * their records, and league PVE stages. Each feature pairs a Send method, which serializes a
 * request to the game server, with a Retrun handler that parses the reply into public fields and
 * posts a notification for the UI to read. HandleMSG routes incoming messages by ID to those
 * handlers, and InitMSGInterests must run before ListMSGInterests so the interest list exists.
 * Several flows chain: ranking replies collect role ids and call SendRolesShowInfo, and
 * RetrunRolesShowInfo then fills the matching display cache according to the sessionId in the
 * reply. Version fields are sent with requests and compared with reply versions, so an unchanged
 * reply leaves the cached data as it was.
 */
using System.Collections.Generic;
using System.IO;
using CALNEREN.Interfaces;
using SanGuo.DB;
using SanGuo.Protocol;
using UnityEngine;

/// <summary>
/// Proxy registered with the facade under NAME; other proxies are fetched through
/// Facade.RetrieveProxy, so PlayerProxy, ChatProxy and CampThroughProxy must already be registered
/// when these methods run.
/// </summary>
public class CampProxy : NetProxy
{
    public static string NAME = "CampProxy";
    public bool isRecvData;
    /// <summary>
    /// Static flag set to true by HandleMSG when a NGReqCampSignInfo message arrives; nothing in
    /// this class clears it.
    /// </summary>
    public static bool mShowGangSignRedDot;

    #region Camp Scores

    /// <summary>
    /// Latest streak reward body, replaced whole by each successful streak notification.
    /// </summary>
    public NGCampFightStreakReward mStreakRecord;
    private uint CampScores_version001;
    public List<RoleAndScore> CampScoresData;
    /// <summary>
    /// Stores the parsed streak record, then posts the same notice ID that role-rank updates use,
    /// so listeners for role ranks also refresh on a streak change.
    /// </summary>
    private void RetrunNtyCampStreakRecord(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                NGCampFightStreakReward msgBody = new NGCampFightStreakReward();
                CommonFunc.ReadMSGByStream(msgBody, data.buf);
                mStreakRecord = msgBody;
                SendNotification(NoticeType.NGAckCampActRoleRank);
            }
            else
                Debug.LogWarning("失败：" + data.head.uMsgErrno);
        }
    }

    /// <summary>
    /// Asks for the score ranking of the player's own camp; campID is narrowed to ushort, and the
    /// last accepted version is sent so RetrunCampScores can tell fresh data from an unchanged
    /// list.
    /// </summary>
    public void SendAckCampScores()
    {
        PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        PlayerBaseInfo playerbaseinfo = playerProxy.playerBaseInfo;
        NGReqCampScores msgBody = new NGReqCampScores()
        {
            campId = (ushort)playerbaseinfo.campID,
            version = CampScores_version001
        };
        MemoryStream stream = CommonFunc.GetMSGStream(msgBody);
        Game.GetNetManager().SendProtocolToGS(stream, PRO.NGReqCampScores, ServerManager.EM_ConnectIndex.cs_last);
    }

    /// <summary>
    /// Rebuilds mWeekListInfo2 only when the reply version differs from the cached one; for example
    /// a cached version 4 and reply version 4 leave every list and the display cache untouched and
    /// no display request is sent.
    /// </summary>
    private void RetrunCampScores(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                NGAckCampScores msgBody = new NGAckCampScores();
                CommonFunc.ReadMSGByStream(msgBody, data.buf);
                if (CampScores_version001 != msgBody.version)
                {
                    CampScores_version001 = msgBody.version;
                    CampScoresData = msgBody.scores;
                    // Cleared before refilling so the week list mirrors the new scores exactly,
                    // index for index with CampScoresData.
                    mWeekListInfo2.Clear();
                    List<uint> RoleIds = new List<uint>();
                    for (int i = 0; i < CampScoresData.Count; i++)
                    {
                        NGRoleScore tNGRoleScore = new NGRoleScore();
                        tNGRoleScore.roleId = CampScoresData[i].roleId;
                        tNGRoleScore.score = CampScoresData[i].score;
                        mWeekListInfo2.Add(tNGRoleScore);
                        RoleIds.Add(CampScoresData[i].roleId);
                    }
                    // Requests display info for every ranked role; the reply comes back through
                    // RetrunRolesShowInfo, which picks the cache to fill from the reply's
                    // sessionId.
                    SendRolesShowInfo(RoleIds, (uint)NoticeType.NGAckCampActs);
                }
            }
            else
                Debug.LogWarning("失败：" + data.head.uMsgErrno);
        }
    }
    #endregion

    #region Camp Titles


    private uint CampTitles_version001;
    public List<RoleTitle> CampTitlesData;
    /// <summary>
    /// Same pattern as SendAckCampScores, but for the title ranking; the two share nothing except
    /// the player's camp id.
    /// </summary>
    public void SendAckCampTitles()
    {
        PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        PlayerBaseInfo playerbaseinfo = playerProxy.playerBaseInfo;

        NGReqCampTitles msgBody = new NGReqCampTitles()
        {
            campId = (ushort)playerbaseinfo.campID,
            version = CampTitles_version001
        };
        MemoryStream stream = CommonFunc.GetMSGStream(msgBody);
        Game.GetNetManager().SendProtocolToGS(stream, PRO.NGReqCampTitles, ServerManager.EM_ConnectIndex.cs_last);
        
    }

    private void RetrunAckCampTitles(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                NGAckCampTitles msgBody = new NGAckCampTitles();
                CommonFunc.ReadMSGByStream(msgBody, data.buf);
                // Only a changed version rebuilds mWeekListInfo1; entries carry roleId only, so
                // their score stays at the NGRoleScore default.
                if (CampTitles_version001 != msgBody.version)
                {
                    CampTitles_version001 = msgBody.version;
                    CampTitlesData = msgBody.titles;
                    mWeekListInfo1.Clear();
                    List<uint> RoleIds = new List<uint>();
                    for (int i = 0; i < CampTitlesData.Count; i++)
                    {
                        NGRoleScore tNGRoleScore = new NGRoleScore();
                        tNGRoleScore.roleId = CampTitlesData[i].roleId;
                        mWeekListInfo1.Add(tNGRoleScore);
                        RoleIds.Add(CampTitlesData[i].roleId);
                    }
                    SendRolesShowInfo(RoleIds, (uint)NoticeType.NGNtySelfTitle);
                }
            }
            else
                Debug.LogWarning("失败：" + data.head.uMsgErrno);
        }
    }

    #endregion

    #region Camp Roles

    //阵营玩家属性
    public List<NGCampScore> CampRolesNumData;
    /// <summary>
    /// Takes no parameters; the request body is empty and the reply lands in RetrunAckCampRolesNum.
    /// </summary>
    public void SendAckCampRolesNum()
    {
        NGReqCampRolesNum msgBody = new NGReqCampRolesNum()
        {

        };
        MemoryStream stream = CommonFunc.GetMSGStream(msgBody);
        Game.GetNetManager().SendProtocolToGS(stream, PRO.NGReqCampRolesNum, ServerManager.EM_ConnectIndex.cs_last);
    }

    /// <summary>
    /// Replaces CampRolesNumData with the reply list on every success, with no version check, then
    /// notifies.
    /// </summary>
    private void RetrunAckCampRolesNum(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                NGAckCampRolesNum msgBody = new NGAckCampRolesNum();
                CommonFunc.ReadMSGByStream(msgBody, data.buf);
                CampRolesNumData = msgBody.data;
                SendNotification(NoticeType.NGAckCampRolesNum);
            }
            else
                Debug.LogWarning("失败：" + data.head.uMsgErrno);
        }
    }
    #endregion

    #region Camp RolesShowInfo

    /// <summary>
    /// Display info keyed by role id; RetrunAckRoleRank adds null placeholders for new ids, and
    /// RetrunRolesShowInfo later overwrites them for one of its session ids without clearing the
    /// rest.
    /// </summary>
    public Dictionary<int, RoleShowInfo> mNewRoleShowInfoDic = new Dictionary<int, RoleShowInfo>();

    //排行榜 RoleRank
    private uint RoleRank_version001;
    /// <summary>
    /// Camp id of the most recent SendActRoleRank call; RetrunAckRoleRank files the reply under
    /// this value, not under anything read from the reply.
    /// </summary>
    uint RoleRankCampId;
    #endregion

    #region Camp Rank

    public void SendActRoleRank(int actId)
    {
    }

    /// <summary>
    /// Both ids are narrowed to ushort before sending; RoleRankCampId is saved first so the reply
    /// can be stored by camp.
    /// </summary>
    public void SendActRoleRank(int actId, uint campId)
    {
        NGReqCampActRoleRank msgBody = new NGReqCampActRoleRank()
        {
            actId = (ushort)actId,
            campId = (ushort)campId,
        };
        RoleRankCampId = campId;
        msgBody.version = RoleRank_version001;
        MemoryStream stream = CommonFunc.GetMSGStream(msgBody);
        Game.GetNetManager().SendProtocolToGS(stream, PRO.NGReqCampActRoleRank, ServerManager.EM_ConnectIndex.cs_last);
    }

    private void RetrunAckRoleRank(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                NGAckCampActRoleRank msgBody = new NGAckCampActRoleRank();
                CommonFunc.ReadMSGByStream(msgBody, data.buf);
                // The version is bumped locally on every successful reply rather than copied from
                // the message, so each later request carries a higher number.
                RoleRank_version001++;
                // Creates the per-activity inner dictionary on first use; after that, a reply for
                // the same activity and camp replaces the earlier one.
                if (!mRoleRankDic.ContainsKey((int)msgBody.actId))
                {
                    mRoleRankDic[(int)msgBody.actId] = new Dictionary<int, NGAckCampActRoleRank>();
                }

                mRoleRankDic[(int)msgBody.actId][(int)RoleRankCampId] = msgBody;
                
                // Adds a null entry for each ranked role not seen before; existing entries, filled
                // or not, are kept.
                for (int i = 0; i < msgBody.ranks.Count; i++)
                {
                    if (!mNewRoleShowInfoDic.ContainsKey((int)msgBody.ranks[i].roleId))
                        mNewRoleShowInfoDic.Add((int)msgBody.ranks[i].roleId, null);
                }
                // Collects every id whose display info is still null, which can include roles from
                // earlier rank replies that were never filled, not just this one.
                List<uint> RoleIds = new List<uint>();
                foreach (int key in mNewRoleShowInfoDic.Keys)
                {
                    if (mNewRoleShowInfoDic[key] == null)
                        RoleIds.Add((uint)key);
                }

                PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                PlayerBaseInfo playerbaseinfo = playerProxy.playerBaseInfo;
                // The player's own id is always appended, even when it is already in the list, so
                // the player's display info is refreshed with every rank reply.
                RoleIds.Add(playerbaseinfo.userID);
                SendRolesShowInfo(RoleIds, (uint)NoticeType.NGAckCampS2CRoleUpdate);
                
            }
            else
            {
                // Unlike most handlers here, a failed role rank also shows an error message to the
                // player before logging.
                SendNotification(NoticeType.ShowErrorMsg_Msg);
                Debug.LogWarning("失败：" + data.head.uMsgErrno);
            }
        }
    }

    #endregion
    #region Camp ActRank

    //排行榜 Week
    public int mNtySelfScore;
    /// <summary>
    /// Keeps the player's latest activity score and tells listeners to refresh.
    /// </summary>
    private void RetrunNtySelfScore(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                GSTNtySelfScore msgBody = new GSTNtySelfScore();
                CommonFunc.ReadMSGByStream(msgBody, data.buf);
                mNtySelfScore = msgBody.score;
                SendNotification(NoticeType.GSTNtySelfScore);
            }
            else
                Debug.LogWarning("失败：" + data.head.uMsgErrno);
        }
    }
    #endregion

    #region Camp CampRank

    //排序 CampRank
    public void SendActCampRank(int actId)
    {
    }

    private uint CampRankCampId;
    /// <summary>
    /// The camp id is not placed in the request; it is kept in CampRankCampId and used to file the
    /// reply.
    /// </summary>
    public void SendActCampRank(int actId, uint campId)
    {
        NGReqCampActCampRank msgBody = new NGReqCampActCampRank()
        {
            actId = (ushort)actId,

        };

        CampRankCampId = campId;
        
        MemoryStream stream = CommonFunc.GetMSGStream(msgBody);
        Game.GetNetManager().SendProtocolToGS(stream, PRO.NGReqCampActCampRank, ServerManager.EM_ConnectIndex.cs_last);
    }

    /// <summary>
    /// Stores the camp rank reply in mActRankDic under [actId][CampRankCampId], creating the inner
    /// dictionary when the activity is new; mActRankDataList reads it back.
    /// </summary>
    private void RetrunAckCampRank(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                NGAckCampActCampRank msgBody = new NGAckCampActCampRank();
                CommonFunc.ReadMSGByStream(msgBody, data.buf);
                if (!mActRankDic.ContainsKey((int)msgBody.actId))
                {
                    mActRankDic[(int)msgBody.actId] = new Dictionary<int, NGAckCampActCampRank>();
                }
                mActRankDic[(int)msgBody.actId][(int)CampRankCampId] = msgBody;
                SendNotification(NoticeType.NGAckCampActCampRank);
            }
            else
                Debug.LogWarning("失败：" + data.head.uMsgErrno);
        }
    }

    //活动开放
    private uint RoleRank_version0;
    private uint RoleRank_version1;
    public int mActId;
    /// <summary>
    /// Holds one NGCampInfo per activity id 1 to 5, with the id in campId and a nonzero score
    /// meaning the activity is open; IsOpenCampAct relies on that score.
    /// </summary>
    public List<NGCampInfo> mActIdList = new List<NGCampInfo>();
    private void RetrunAckCampActs(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                NGNtyCampActs msgBody = new NGNtyCampActs();
                CommonFunc.ReadMSGByStream(msgBody, data.buf);
                // The list is rebuilt from scratch on every notification, so activities not in
                // msgBody.acts end up with score 0.
                mActIdList.Clear();

                // Seeds ids 1 to 5 with score 0, so the list always has exactly five entries after
                // this loop regardless of the message.
                for (int j = 1; j < 6; j++)//要5国的排序
                {
                    NGCampInfo ngCampInfo = new NGCampInfo();
                    ngCampInfo.campId = (ushort)j;
                    ngCampInfo.score = 0;
                    mActIdList.Add(ngCampInfo);
                }

                // Marks each listed activity open with score 11 minus its id, so lower ids score
                // higher: id 1 gives 10, id 5 gives 6; ids outside 1 to 5 match nothing and are
                // dropped.
                for (int k = 0; k < msgBody.acts.Count; k++)
                {
                    for (int j = 0; j < mActIdList.Count; j++)
                    {
                        if (msgBody.acts[k] == mActIdList[j].campId)
                        {
                            mActIdList[j].score = (uint)(11 - mActIdList[j].campId);
                        }
                    }
                }
                // mActId becomes the first listed activity other than 1 or 2; if every listed act
                // is 1 or 2, or the list is empty, mActId keeps its previous value.
                for (int i = 0; i < msgBody.acts.Count; i++)
                {
                    if (msgBody.acts[i] != 1 && msgBody.acts[i] != 2)//排除剿匪之战
                    {
                        mActId = msgBody.acts[i];
                        break;
                    }
                }
                // Orders open activities first by descending score, then closed ones by id; for
                // acts {3, 5} the scores are 0, 0, 8, 0, 6 and the order becomes 3, 5, 1, 2, 4.
                mActIdList.Sort(CompareListAct);
                SendNotification(NoticeType.NGAckCampActs);
            }
            else
                Debug.LogWarning("失败：" + data.head.uMsgErrno);
        }
    }

    /// <summary>
    /// Closes the listed activities by zeroing their scores, without resorting, so mActIdList keeps
    /// its old order while IsOpenCampAct starts reporting them closed.
    /// </summary>
    private void RetrunAckCampCloseActs(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                NGNtyCampActs msgBody = new NGNtyCampActs();
                CommonFunc.ReadMSGByStream(msgBody, data.buf);
                for (int i = 0; i < msgBody.acts.Count; i++)
                {
                    // Activity id 2 closing also clears the static wheel flag mTurnBol that
                    // RetrunAckCampTrunOpen sets.
                    if (msgBody.acts[i] == 2)
                    {
                        mTurnBol = false;
                    }
                    for (int j = 0; j < mActIdList.Count; j++)
                    {
                        if (msgBody.acts[i] == mActIdList[j].campId)
                        {
                            mActIdList[j].score = 0;
                        }
                    }

                }
                // The closed activity ids are passed as the notification body so listeners can see
                // which ones ended.
                SendNotification(NoticeType.NGAckCampCloseActs, msgBody.acts);
            }
            else
                Debug.LogWarning("失败：" + data.head.uMsgErrno);
        }
    }




    /// <summary>
    /// Static, so the value is shared across all CampProxy instances and survives proxy
    /// re-creation.
    /// </summary>
    public static int mLastSelfRank;
    public static int mSelfRank;
    /// <summary>
    /// Static flag set true when the wheel-open message arrives and set false when activity 2 is in
    /// a close notification.
    /// </summary>
    public static bool mTurnBol;
    private void RetrunAckCampTrunOpen(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                mTurnBol = true;
            }
            else
                Debug.LogWarning("失败：" + data.head.uMsgErrno);
        }
        
    }

    private void RetrunAckSelfTitle(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                NGNtySelfTitle msgBody = new NGNtySelfTitle();
                CommonFunc.ReadMSGByStream(msgBody, data.buf);
                // The title id becomes the office key used by GetCampActNum(int) and by
                // RetrunAckFightSelf to look up office rights.
                mLastSelfRank = msgBody.titleId;
                SendNotification(NoticeType.NGNtySelfTitle);
            }
            else
                Debug.LogWarning("失败：" + data.head.uMsgErrno);
        }
    }
    #endregion

    /// <summary>
    /// SetDiamondUse is called before the join request is sent, with the camp change use type and
    /// the values shown; flag is passed through to the server unchanged.
    /// </summary>
    public void SendCampJoin(int Camp,byte flag)
    {
        PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        playerProxy.SetDiamondUse(PlayerProxy.DiamondUse.CAMP_CHANGE, 1, 500, 0);
        NGReqCampJoin msgBody = new NGReqCampJoin()
        {
            campId= (ushort)Camp,
            flag = flag
        };
        MemoryStream stream = CommonFunc.GetMSGStream(msgBody);
        Game.GetNetManager().SendProtocolToGS(stream, PRO.NGReqCampJoin, ServerManager.EM_ConnectIndex.cs_last);
    }

    /// <summary>
    /// On success the player's camp is switched locally, the wheel event history and its version
    /// are reset so the next SendTurnEvent fetches from the start, and chat entries of type 7 are
    /// removed through ChatProxy.
    /// </summary>
    private void RetrunAckCampJoin(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                NGAckCampJoin msgBody = new NGAckCampJoin();
                CommonFunc.ReadMSGByStream(msgBody, data.buf);
                PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                PlayerBaseInfo playerbaseinfo = playerProxy.playerBaseInfo;
                playerbaseinfo.campID = msgBody.campId;
                this.mTurnEventListInfo.Clear();
                TurnEvent_version0 = 0;
                SendNotification(NoticeType.NGAckCampJoin);
                ChatProxy chatProxy = Facade.RetrieveProxy(ChatProxy.NAME) as ChatProxy;
                chatProxy.RemovemGSTNotifyChatListAll(7);
            }
            else
                Debug.LogWarning("失败：" + data.head.uMsgErrno);
        }
    }

    /// <summary>
    /// Starts two independent requests, camp role counts here and the through info via
    /// CampThroughProxy; no order between their replies is assumed.
    /// </summary>
    public void SendGetCampDatas()
    {
        SendAckCampRolesNum();
        CampThroughProxy campThroughProxy = Facade.RetrieveProxy(CampThroughProxy.NAME) as CampThroughProxy;
        campThroughProxy.SendReqCampThroughInfo();
    }

    private void RetrunAckGetCampDatas(NetEventData data)
    {
    }

    /// <summary>
    /// Static so other classes can request role display info; every id in the list is copied into
    /// the request in order, duplicates included, and sessionId lets RetrunRolesShowInfo decide
    /// which cache the reply fills.
    /// </summary>
    public static void SendRolesShowInfo(List<uint> list, uint sessionId)
    {
        NGReqRolesShowInfo msgBody = new NGReqRolesShowInfo()
        {
        };
        for(int i=0;i< list.Count; i++)
        {
            msgBody.roleIds.Add(list[i]);
        }
        msgBody.sessionId = sessionId;
        MemoryStream stream = CommonFunc.GetMSGStream(msgBody);
        Game.GetNetManager().SendProtocolToGS(stream, (int)SERVER_MODULE_ID.CS_NGReqRolesShowInfo, ServerManager.EM_ConnectIndex.cs_last);
    }

    //玩家缓存
    private void RetrunRolesShowInfo(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                NGAckRolesShowInfo msgBody = new NGAckRolesShowInfo();
                CommonFunc.ReadMSGByStream(msgBody, data.buf);
                // Branches on the sessionId carried in the reply; a sessionId matching none of the
                // four branches is parsed and then ignored with no notification.
                if (msgBody.sessionId == 50177)
                {

                    // This branch and the next clear their dictionary before refilling, so each
                    // holds exactly the roles from the latest reply, keyed by roleId; a repeated
                    // roleId keeps the last entry.
                    mWeekDicInfo1.Clear();
                    msgBody.roles.ForEach(x =>
                    {
                        mWeekDicInfo1[x.roleId] = x;
                    });
                    SendNotification(NoticeType.NGAckRolesShowInfo);//玩家缓存
                    SendNotification(NoticeType.NGReqCampActs);//登陆缓存后拉取数据
                }
                else if (msgBody.sessionId == 50178)
                {
                    mWeekDicInfo2.Clear();
                    msgBody.roles.ForEach(x =>
                    {
                        mWeekDicInfo2[x.roleId] = x;
                    });
                    SendNotification(NoticeType.NGAckRolesShowInfo);
                    SendNotification(NoticeType.NGReqCampActs);
                }
                else if (msgBody.sessionId == 51456)
                {
                    // When several roles come back, each iteration overwrites mTille and Cardid,
                    // so only the last role's title and avatar remain; with zero roles the old
                    // values stay.
                    for (int i = 0; i < msgBody.roles.Count; i++)
                    {
                        mTille = msgBody.roles[i].campTitle;
                        Cardid = msgBody.roles[i].avatarId;
                    }
                    
                    SendNotification(NoticeType.NGAckRolesShowInfo);
                    SendNotification(NoticeType.NGAckCampFightSelect);
                }
                else if (msgBody.sessionId == 50432)
                {
                    // Merges into mNewRoleShowInfoDic without clearing, replacing null
                    // placeholders left by RetrunAckRoleRank and overwriting older entries.
                    msgBody.roles.ForEach(x =>
                    {
                        mNewRoleShowInfoDic[(int)x.roleId] = x;
                    });
                    SendNotification(NoticeType.NGAckCampActRoleRank);
                }
                
                
            }
            else
            {
                Debug.LogWarning("失败：" + data.head.uMsgErrno);
            }
        }
    }

    //机密 联盟 活动
    public bool IsOpenCampAct(int actid)
    {
        bool mIsOpenCampAct = false;
        for (int j = 0; j < mActIdList.Count; j++)
        {
            if(actid== mActIdList[j].campId)
            {
                if(mActIdList[j].score != 0)
                {
                    mIsOpenCampAct = true;
                }
            }
        }
        // A closed or unknown activity also shows a localized, delayed-removal error through the
        // facade, so callers get user feedback as a side effect of the check.
        if (!mIsOpenCampAct)
        {
            Facade.SendNotification(NoticeType.ShowErrorCodeMsg2DelayRemove, Game.GetLanguageByKey("Code1000006"));
        }
        return mIsOpenCampAct;
    }

    //刷新排行数据
    public void SendRoleRank(int week)
    {
        // 0 refreshes the title ranking and 1 the score ranking; any other value sends nothing.
        if (week == 0)
        {
            SendAckCampTitles();
        }
        if (week == 1)
        {
            SendAckCampScores();
        }
    }


    #region Camp TurnItems

    //大转盘 道具 位置 格子
    public List<CampTurnItem> mTurnListInfo;
    private uint TurnItems_version0;
    public static uint mCloseTimeout;
    public uint mTurnCount;
    public uint mAllItemNum;
    /// <summary>
    /// Sends the last accepted wheel version so an unchanged item list can be detected in
    /// RetrunAckTurnItems.
    /// </summary>
    public void SendTurnItems()
    {
        NGReqCampTurnItems msgBody = new NGReqCampTurnItems()
        {
            version = TurnItems_version0
        };

        MemoryStream stream = CommonFunc.GetMSGStream(msgBody);
        Game.GetNetManager().SendProtocolToGS(stream, PRO.NGReqCampTurnItems, ServerManager.EM_ConnectIndex.cs_last);
    }

    private void RetrunAckTurnItems(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                NGAckCampTurnItems msgBody = new NGAckCampTurnItems();
                CommonFunc.ReadMSGByStream(msgBody, data.buf);
                // The item list and close timeout are replaced only on a new version; with an
                // equal version the cached list from the earlier reply is reused below.
                if (TurnItems_version0 != msgBody.version)
                {
                    TurnItems_version0 = msgBody.version;
                    mTurnListInfo = msgBody.showItems;
                    mCloseTimeout = msgBody.closeTimeout;
                }
                // The total remaining prize count is recomputed from the current list on every
                // reply; items with counts 2, 0 and 5 give 7.
                mAllItemNum = 0;
                mTurnListInfo.ForEach(x =>mAllItemNum += x.itemCount);

                mTurnCount = msgBody.turnCount;
                mCloseTimeout = msgBody.closeTimeout;
                // Sorted by ascending position so list order follows wheel positions;
                // RetrunAckTurnRoll finds slots by position value, not by index.
                mTurnListInfo.Sort(CompareList);
                SendNotification(NoticeType.NGAckCampTurnItems);
            }
            else
                Debug.LogWarning("失败：" + data.head.uMsgErrno);
        }
    }

    /// <summary>
    /// Ascending order by position; the parameter names are reversed, so the first argument is b.
    /// </summary>
    int CompareList(CampTurnItem b, CampTurnItem a)
    {
        return b.position.CompareTo(a.position);
    }

    private void AddItemCount(CampTurnItem x)
    {
        mAllItemNum += x.itemCount;
    }
    #endregion

    #region Camp TurnEvent

    //大转盘 道具 事件
    private uint TurnEvent_version0;
    public List<CampTurnEvent> mTurnEventListInfo = new List<CampTurnEvent>();
    /// <summary>
    /// Sends the last accepted event version; RetrunAckCampJoin resets it to 0 so a new camp starts
    /// with a full fetch.
    /// </summary>
    public void SendTurnEvent()
    {
        NGReqCampTurnEvent msgBody = new NGReqCampTurnEvent()
        {
            version = TurnEvent_version0
        };

        MemoryStream stream = CommonFunc.GetMSGStream(msgBody);
        Game.GetNetManager().SendProtocolToGS(stream, PRO.NGReqCampTurnEvent, ServerManager.EM_ConnectIndex.cs_last);
    }

    private void RetrunAckTurnEvent(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                NGAckCampTurnEvent msgBody = new NGAckCampTurnEvent();
                CommonFunc.ReadMSGByStream(msgBody, data.buf);
                // New events are appended to the existing history only when the version changes,
                // so a repeated reply with the same version adds nothing.
                if (TurnEvent_version0 != msgBody.version)
                {
                    TurnEvent_version0 = msgBody.version;
                    for(int i=0;i< msgBody.events.Count; i++)
                    {
                        mTurnEventListInfo.Add(msgBody.events[i]);
                    }
                }
                // Keeps only the ten newest events by dropping from the front; with 13 events, 3
                // are removed, leaving 10.
                if (mTurnEventListInfo.Count >= 10)
                {
                    int ia = mTurnEventListInfo.Count;
                    for (int i = 0; i < ia-10; i++)
                    {
                        mTurnEventListInfo.Remove(mTurnEventListInfo[0]);
                    }
                }
                
                SendNotification(NoticeType.NGAckCampTurnEvent);
            }
            else
                Debug.LogWarning("失败：" + data.head.uMsgErrno);
        }
    }
    #endregion

    #region Camp TurnRoll

    //大转盘 结果
    public uint RetrunAckTurnRollid;//填充结果
    public List<NGReqActGetGiftBonus> mNGReqActGetGiftitems = new List<NGReqActGetGiftBonus>();
    public List<NGReqActGetGiftBonus> mNGReqActGetGiftBonus = new List<NGReqActGetGiftBonus>();
    public int mTurnRoll;
    public bool mBianType;
    public void SetFlyGift(ErrorCodeWnd.ItemCoinCollect dat)
    {
        Game.GetAudioManager().PlayUIAudio(700009);
        SendNotification(ConstInLogin.NGAckNtyFlyGifts, dat);
    }

    public void SendTurnRoll()
    {
        Game.GetNetManager().SendProtocolToGS(null, PRO.NGReqCampTurnRoll, ServerManager.EM_ConnectIndex.cs_last);
    }

    /// <summary>
    /// Applies a roll result locally: the first slot at the reply's position with stock left loses
    /// one item and its itemId becomes the displayed result; a position with no stock leaves
    /// RetrunAckTurnRollid unchanged.
    /// </summary>
    private void RetrunAckTurnRoll(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                NGAckCampTurnRoll msgBody = new NGAckCampTurnRoll();
                CommonFunc.ReadMSGByStream(msgBody, data.buf);
                for(int i = 0; i < mTurnListInfo.Count; i++)
                {
                    if(msgBody.position == mTurnListInfo[i].position)
                    {
                        if (mTurnListInfo[i].itemCount > 0)
                        {
                            mTurnListInfo[i].itemCount--;
                            RetrunAckTurnRollid = mTurnListInfo[i].itemId;
                            break;
                        }
                    }
                }
				// Recomputed after the decrement so mAllItemNum matches the updated counts, e.g. 7
				// becomes 6 after one draw.
				mAllItemNum = 0;
				mTurnListInfo.ForEach(x =>mAllItemNum += x.itemCount);
                // The roll count is advanced locally rather than read from the reply; the next
                // RetrunAckTurnItems overwrites it with the server value.
                mTurnCount++;
                // Both reward lists are cleared and refilled so they hold only this roll's items
                // and bonus.
                mNGReqActGetGiftitems.Clear();
                for (int i = 0; i < msgBody.items.Count; i++)
                {
                    mNGReqActGetGiftitems.Add(msgBody.items[i]);
                }
                mNGReqActGetGiftBonus.Clear();
                for (int i = 0; i < msgBody.bonus.Count; i++)
                {
                    mNGReqActGetGiftBonus.Add(msgBody.bonus[i]);
                }
                // Converts the server position to a zero-based value for the UI; position 3 gives
                // 2.
                mTurnRoll = (int)msgBody.position-1;
                SendNotification(NoticeType.NGAckCampTurnRoll);
            }
            else
                Debug.LogWarning("失败：" + data.head.uMsgErrno);
        }
    }
    #endregion

	//联盟战争 自己府邸
	public int mCampBattleLessTime;
	public int mCampBattleHaveTime;
	public int mCampBattlePoints;
	public int mCampBattleWinNum;
    
	public void SendFightSelf()
	{
		Game.GetNetManager().SendProtocolToGS(null, PRO.NGReqCampFightSelf, ServerManager.EM_ConnectIndex.cs_last);
	}

	/// <summary>
	/// Reads the player's remaining fights, points and wins; RetrunAckSelfTitle must have set
	/// mLastSelfRank to an office id present in CampOfficeRightDic before this runs.
	/// </summary>
	private void RetrunAckFightSelf(NetEventData data)
	{
		if (data != null)
		{
			if (data.head.uMsgErrno == 0)
			{
				NGAckCampFightSelf msgBody = new NGAckCampFightSelf();
				CommonFunc.ReadMSGByStream(msgBody, data.buf);
				mCampBattleHaveTime = (int)msgBody.remainFightCount;
				// Fights already used equals the office's WarNum minus the remaining count; WarNum
				// 5 with 2 remaining gives 3.
				mCampBattleLessTime = DBStore.instance.CampOfficeRightDic()[mLastSelfRank].WarNum - mCampBattleHaveTime;
				mCampBattlePoints = (int)msgBody.score;
				mCampBattleWinNum = (int)msgBody.winNum;
				SendNotification(NoticeType.NGAckCampFightSelf);
			}
			else
				Debug.LogWarning("失败：" + data.head.uMsgErrno);
		}
	}

	//联盟战争 刷新 匹配一个 机密
    public uint Cardid;
    public int mTille;
	public UserBattleInfo mDCampData;
	public int mDCampBattleScore;
	public int mDCampBattleWinNum;
	/// <summary>
	/// The bool is mapped to a byte flag, true to 1 and false to 0, sent as the refresh field.
	/// </summary>
	public void SendFightSelect(bool bol)
	{
		byte tbyte;
		if (bol)
		{
			tbyte = 1;
		}
		else
		{
			tbyte = 0;
		}
		NGReqCampFightSelect msgBody = new NGReqCampFightSelect()
		{
			refresh = tbyte
		};
		MemoryStream stream = CommonFunc.GetMSGStream(msgBody);
		Game.GetNetManager().SendProtocolToGS(stream, PRO.NGReqCampFightSelect, ServerManager.EM_ConnectIndex.cs_last);
	}

	/// <summary>
	/// Stores the matched opponent and its score and wins, then asks for that opponent's display
	/// info; a reply with a nonzero error code is dropped without logging.
	/// </summary>
	private void RetrunAckFightSelect(NetEventData data)
	{
		if (data != null)
		{
			if (data.head.uMsgErrno == 0)
			{
				NGAckCampFightSelect msgBody = new NGAckCampFightSelect();
                CommonFunc.ReadMSGByStream(msgBody, data.buf);
                // Heroes with no fashion id get their tid copied in, so later display code always
                // has a nonzero value to look up when tid is nonzero.
                for (int i = 0; i < msgBody.target.heros.Count; i++)
                {
                    if (msgBody.target.heros[i].dwFashionId == 0)
                    {
                        msgBody.target.heros[i].dwFashionId = msgBody.target.heros[i].tid;
                    }
                }

                mDCampData = msgBody.target;
				mDCampBattleScore = (int)msgBody.score;
				mDCampBattleWinNum = (int)msgBody.winNum;
                List<uint> RoleIds = new List<uint>();
                RoleIds.Add(mDCampData.roleId);
                // Only the opponent's role id is requested, tagged with the fight target info
                // session.
                SendRolesShowInfo(RoleIds, (uint)NoticeType.NGAckCampFightTargetInfo);
            }
		}
	}

	//联盟战争 获取对手 录像
	public static byte[] rep;
	/// <summary>
	/// The argument is narrowed to a byte cost type; the record list is cleared before sending so
	/// stale lines are not shown with the new fight.
	/// </summary>
	public void SendFightTarget(int free)
	{
		NGReqCampFightTarget msgBody = new NGReqCampFightTarget()
		{
			costType = (byte)free
		};
        mFightRecordListInfo.Clear();
		MemoryStream stream = CommonFunc.GetMSGStream(msgBody);
		Game.GetNetManager().SendProtocolToGS(stream, PRO.NGReqCampFightTarget, ServerManager.EM_ConnectIndex.cs_last);
	}

	private void RetrunAckFightTarget(NetEventData data)
	{
		if (data != null)
		{
			if (data.head.uMsgErrno == 0)
			{
				NGAckCampFightTarget msgBody = new NGAckCampFightTarget();
				CommonFunc.ReadMSGByStream(msgBody, data.buf);
				// A single report is used as is; otherwise all reports are concatenated in order
				// into one array, and zero reports give an empty array.
				if (msgBody.reports.Count == 1)
				{
					rep = msgBody.reports[0];
				}
				else
				{
					MemoryStream SAVEstream = new MemoryStream();
					SAVEstream.Seek(0, SeekOrigin.Begin);
					for (int i = 0; i < msgBody.reports.Count; i++)
					{
						SAVEstream.Write(msgBody.reports[i], 0, msgBody.reports[i].Length);
					}
					rep = SAVEstream.ToArray();

				}
				SendNotification(NoticeType.NGAckCampFightTarget);
            }else if(data.head.uMsgErrno == 51461)
            {
                // For error code 51461 the handler refreshes the player's own battle data and
                // requests a new opponent without forcing a refresh; other error codes are ignored
                // here.
                SendFightSelf();
                SendFightSelect(false);
            }
		}
	}

	//联盟战争 获取记录
	public List<string> mFightRecordListInfo;
	/// <summary>
	/// The record list is cleared before the request goes out, so the reply rebuilds it from
	/// scratch.
	/// </summary>
	public void SendFightRecord()
	{
		NGReqCampFightRecord msgBody = new NGReqCampFightRecord()
		{

		};
		MemoryStream stream = CommonFunc.GetMSGStream(msgBody);
        mFightRecordListInfo.Clear();
		Game.GetNetManager().SendProtocolToGS(stream, PRO.NGReqCampFightRecord, ServerManager.EM_ConnectIndex.cs_last);
	}

	private void RetrunAckFightRecord(NetEventData data)
	{
		if (data != null)
		{
			if (data.head.uMsgErrno == 0)
			{
				NGAckCampFightRecord msgBody = new NGAckCampFightRecord();
				CommonFunc.ReadMSGByStream(msgBody, data.buf);

				PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
				PlayerBaseInfo playerbaseinfo = playerProxy.playerBaseInfo;
				// Builds one localized line per record from the player's side: as attacker, key
				// CampWar00000003 with the defender name, and as defender, key CampWar00000004
				// with the attacker name.
				for (int i = 0; i < msgBody.records.Count; i++)
				{
					string recordText = string.Empty;
					if (playerbaseinfo.userID == msgBody.records[i].attackerId)
					{
						// For the attacker a win value of 1 picks CampWar00000005; for the
						// defender the same win value picks CampWar00000006, so each side reads
						// the outcome from its own view.
						if (msgBody.records[i].win == 1)
						{
							recordText = string.Format(Game.GetLanguageByKey("CampWar00000003"), string.Empty, msgBody.records[i].defenderName, Game.GetLanguageByKey("CampWar00000005"));
						}
						else
						{
							recordText = string.Format(Game.GetLanguageByKey("CampWar00000003"), string.Empty, msgBody.records[i].defenderName, Game.GetLanguageByKey("CampWar00000006"));
						}
					}
					else if (playerbaseinfo.userID == msgBody.records[i].defenderId)
					{
						if (msgBody.records[i].win == 1)
						{
							recordText = string.Format(Game.GetLanguageByKey("CampWar00000004"), msgBody.records[i].attackerName, string.Empty, Game.GetLanguageByKey("CampWar00000006"));
						}
						else
						{
							recordText = string.Format(Game.GetLanguageByKey("CampWar00000004"), msgBody.records[i].attackerName, string.Empty, Game.GetLanguageByKey("CampWar00000005"));
						}
					}
					// Records that name the player neither as attacker nor as defender still add
					// an empty string, keeping one line per record.
					mFightRecordListInfo.Add(recordText);
				}
                // Trims to the eight newest lines from the front; 11 lines lose 3.
                if (mFightRecordListInfo.Count >= 8)
                {
                    int ia = mFightRecordListInfo.Count;
                    for (int i = 0; i < ia - 8; i++)
                    {
                        mFightRecordListInfo.Remove(mFightRecordListInfo[0]);
                    }
                }
                SendNotification(NoticeType.NGAckCampFightRecord);
			}
			else
				Debug.LogWarning("失败：" + data.head.uMsgErrno);
		}
	}

	/// <summary>
	/// Pushed record of a single fight, formatted the same way as in RetrunAckFightRecord and
	/// appended to the existing list rather than replacing it.
	/// </summary>
	private void RetrunNtyCampFightRecord(NetEventData data)
	{
		if (data != null)
		{
			if (data.head.uMsgErrno == 0)
			{
				NtyCampFightRecord msgBody = new NtyCampFightRecord();
				CommonFunc.ReadMSGByStream(msgBody, data.buf);

				PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
				PlayerBaseInfo playerbaseinfo = playerProxy.playerBaseInfo;

				string recordText = string.Empty;
				if (playerbaseinfo.userID == msgBody.records.attackerId)
				{
					if (msgBody.records.win == 1)
					{
						recordText = string.Format(Game.GetLanguageByKey("CampWar00000003"), string.Empty, msgBody.records.defenderName, Game.GetLanguageByKey("CampWar00000005"));
					}
					else
					{
						recordText = string.Format(Game.GetLanguageByKey("CampWar00000003"), string.Empty, msgBody.records.defenderName, Game.GetLanguageByKey("CampWar00000006"));
					}
				}
				else if (playerbaseinfo.userID == msgBody.records.defenderId)
				{
					if (msgBody.records.win == 1)
					{
						recordText = string.Format(Game.GetLanguageByKey("CampWar00000004"), msgBody.records.attackerName, string.Empty, Game.GetLanguageByKey("CampWar00000006"));
					}
					else
					{
						recordText = string.Format(Game.GetLanguageByKey("CampWar00000004"), msgBody.records.attackerName, string.Empty, Game.GetLanguageByKey("CampWar00000005"));
					}
				}
				mFightRecordListInfo.Add(recordText);
                
				// Requests the player's battle status again so counts, points and wins reflect the
				// fight just recorded.
				SendFightSelf();
                if (mFightRecordListInfo.Count >= 8)
                {
                    int ia = mFightRecordListInfo.Count;
                    for (int i = 0; i < ia - 8; i++)
                    {
                        mFightRecordListInfo.Remove(mFightRecordListInfo[0]);
                    }
                }
                SendNotification(NoticeType.NGAckCampFightRecord);
			}
			else
				Debug.LogWarning("失败：" + data.head.uMsgErrno);
		}
	}

	//机密 联盟 府邸

	public NGAckCampActSelfRank mCampActSelfRank;
	public void SendReqCampActSelfRank(ushort actId)
	{
		NGReqCampActSelfRank msgBody = new NGReqCampActSelfRank()
		{
			actId = actId
		};
		MemoryStream stream = CommonFunc.GetMSGStream(msgBody);
		Game.GetNetManager().SendProtocolToGS(stream, PRO.NGReqCampActSelfRank, ServerManager.EM_ConnectIndex.cs_last);
	}

	/// <summary>
	/// Stores the whole self-rank reply; on failure an error message is shown as well as logged.
	/// </summary>
	private void RetrunAckCampActSelfRank(NetEventData data)
	{
		if (data != null)
		{
			if (data.head.uMsgErrno == 0)
			{
				NGAckCampActSelfRank msgBody = new NGAckCampActSelfRank();
				CommonFunc.ReadMSGByStream(msgBody, data.buf);
				mCampActSelfRank = msgBody;
				SendNotification(NoticeType.NGAckCampActSelfRank);
			}
			else
			{
				SendNotification(NoticeType.ShowErrorMsg_Msg);
				Debug.LogWarning("失败：" + data.head.uMsgErrno);
			}
		}
	}

	//联盟 PVE
    public List<TLeaguePve> mLeaguePveList;
    private float timedd;
    public void SendLeaguePveList()
    {
        Game.GetNetManager().SendProtocolToGS(null, PRO.NGReqLeaguePveList, ServerManager.EM_ConnectIndex.cs_last);
    }

    /// <summary>
    /// Resets the stage list to six defaults with ids 1 to 6, ten remaining fights and state 0,
    /// then overlays server data for matching ids; ids outside 1 to 6 are ignored.
    /// </summary>
    private void RetrunAckLeaguePveList(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                NGAckLeaguePveList msgBody = new NGAckLeaguePveList();
                CommonFunc.ReadMSGByStream(msgBody, data.buf);
                mLeaguePveList.Clear();
                for (int j = 6, i = 0; i < j; i++)
                {
                    TLeaguePve tLeaguePve = new TLeaguePve();
                    tLeaguePve.unPveID = (uint)(1 + i);
                    tLeaguePve.unTimeSeconds = 0;
                    tLeaguePve.remainfightnum = 10;
                    tLeaguePve.nState = 0;
                    tLeaguePve.progress = 0;
                    mLeaguePveList.Add(tLeaguePve);
                }
                // Stages the server omits keep their defaults, so the list always has six entries
                // in id order.
                for (int i = 0; i < msgBody.LeaguePveList.Count; i++)
                {
                    for (int j = 0; j < mLeaguePveList.Count; j++)
                    {
                        if (msgBody.LeaguePveList[i].unPveID == mLeaguePveList[j].unPveID)
                        {
                            mLeaguePveList[j].nState = msgBody.LeaguePveList[i].nState;
                            mLeaguePveList[j].progress = msgBody.LeaguePveList[i].progress;
                            mLeaguePveList[j].unTimeSeconds = msgBody.LeaguePveList[i].unTimeSeconds;
                            mLeaguePveList[j].remainfightnum = msgBody.LeaguePveList[i].remainfightnum;
                        }
                    }
                }
                SendNotification(NoticeType.NGAckLeaguePveList);
            }
            else
                Debug.LogWarning("失败：" + data.head.uMsgErrno);
        }
    }

    public void SendOpenLeaguePve(int id)
    {
        NGReqOpenLeaguePve msgBody = new NGReqOpenLeaguePve()
        {
            unPveID = (uint)id
        };
        MemoryStream stream = CommonFunc.GetMSGStream(msgBody);
        Game.GetNetManager().SendProtocolToGS(stream, PRO.NGReqOpenLeaguePve, ServerManager.EM_ConnectIndex.cs_last);
    }
    public void SendFightLeaguePve(int id)
    {
        NGReqFightLeaguePve msgBody = new NGReqFightLeaguePve()
        {
            unPveID = (uint)id
        };
        MemoryStream stream = CommonFunc.GetMSGStream(msgBody);
        Game.GetNetManager().SendProtocolToGS(stream, PRO.NGReqFightLeaguePve, ServerManager.EM_ConnectIndex.cs_last);
    }

    /// <summary>
    /// The fight replay replaces the shared rep buffer; the open-stage notice is posted after
    /// success and after failure alike.
    /// </summary>
    private void RetrunAckFightLeaguePve(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                NGAckFightLeaguePve msgBody = new NGAckFightLeaguePve();
                CommonFunc.ReadMSGByStream(msgBody, data.buf);
                rep = msgBody.buff;

                SendNotification(NoticeType.NGAckFightLeaguePve);
            }
            else
                Debug.LogWarning("失败：" + data.head.uMsgErrno);
            SendNotification(NoticeType.NGAckOpenLeaguePve);
        }
    }

    /// <summary>
    /// Each call removes one from the countdown of every stage in state 1, and moves a stage to
    /// state 2 once its seconds reach zero or less.
    /// </summary>
    public void UpdateTimeDown()
    {
        for (int i = 0; i < mLeaguePveList.Count; i++)
        {
            if (mLeaguePveList[i].unTimeSeconds >= 0 && mLeaguePveList[i].nState == 1)
            {
                mLeaguePveList[i].unTimeSeconds--;
                if (mLeaguePveList[i].unTimeSeconds <= 0)
                {
                    mLeaguePveList[i].nState = 2;
                }
            }
        }
    }

    /// <summary>
    /// Ids 1 to 4 map to the four country names; every other id, including 0, gets the fallback key
    /// CampUI00000016.
    /// </summary>
    public string GetRoleCampName (int id)
    {
        switch (id)
        {
            case 1:
                return Game.GetLanguageByKey("CountryName1");
            case 2:
                return Game.GetLanguageByKey("CountryName2");
            case 3:
                return Game.GetLanguageByKey("CountryName3");
            case 4:
                return Game.GetLanguageByKey("CountryName4");
            default:
                return Game.GetLanguageByKey("CampUI00000016");
        }
    }

    /// <summary>
    /// Static twin of GetRoleCampName with the same mapping, usable without a proxy instance.
    /// </summary>
    public static string GetRoleCampNameall(int id)
    {
        switch (id)
        {
            case 1:
                return Game.GetLanguageByKey("CountryName1");
            case 2:
                return Game.GetLanguageByKey("CountryName2");
            case 3:
                return Game.GetLanguageByKey("CountryName3");
            case 4:
                return Game.GetLanguageByKey("CountryName4");
            default:
                return Game.GetLanguageByKey("CampUI00000016");
        }
    }

    #region RankInfo
    List<int> mListMSGInitersts;
    /// <summary>
    /// Builds the list of message IDs this proxy subscribes to; it mixes SERVER_MODULE_ID values
    /// with PRO constants, all as int.
    /// </summary>
    public override void InitMSGInterests()
    {
        mListMSGInitersts = new List<int>() { (int)SERVER_MODULE_ID.SC_GETROLE //请求角色 成功
                                            ,(int)SERVER_MODULE_ID.SC_NtfSelfCampScore_POINT//活动
                                            , (int)SERVER_MODULE_ID.SC_NGAckCampTurnRoll//大转盘
                                            , (int)SERVER_MODULE_ID.SC_NGAckCampTurnOpen//大转盘开启
                                            ,(int)SERVER_MODULE_ID.SC_NGAckCampJoin//加入阵营
                                            ,(int)SERVER_MODULE_ID.CS_NGAckRolesShowInfo//角色缓存
                                            , (int)SERVER_MODULE_ID.CS_NGAckCampInfos//玩家自己的 国家总分
                                            , (int)SERVER_MODULE_ID.CS_NGAckCampRolesNum//玩家属性
                                            , (int)SERVER_MODULE_ID.SC_NGAckCampActSelfRank2
                                            ,(int)SERVER_MODULE_ID.SC_NGAckCampActsResult//活动
                                            , (int)SERVER_MODULE_ID.CS_NGNtyCampActs//开启活动
                                            , (int)SERVER_MODULE_ID.CS_NGAckCampCloseActs//关闭活动 到期
                                            , (int)SERVER_MODULE_ID.CS_NGAckNtySelfTitle//自己世界官职
                                            , (int)SERVER_MODULE_ID.CS_NGAckRefuseInvite//君王拒绝 邀请
                                            , (int)SERVER_MODULE_ID.SC_CountryCarryOutActSuccess//委派
                                            , (int)SERVER_MODULE_ID.SC_CountryCarryOutActFail//委派失败
                                            , (int)SERVER_MODULE_ID.CS_NGAckCampInvade//国家 怒指
                                            , (int)SERVER_MODULE_ID.CS_NGNtyCampInvadeReward//国家 怒指
                                            , (int)SERVER_MODULE_ID.CS_NGAckCampFightSelf//联盟战争 自己府邸
                                            , (int)SERVER_MODULE_ID.CS_NGAckCampFightSelect//联盟战争 刷新 匹配一个 机密
                                            , (int)SERVER_MODULE_ID.CS_NGAckCampFightTarget//联盟战争 获取对手 录像
                                            , (int)SERVER_MODULE_ID.CS_NtfCampFightRecord//联盟战争 记录
                                            , (int)SERVER_MODULE_ID.CS_NGAckCampFightRecord//联盟战争 获取记录
                                            , (int)SERVER_MODULE_ID.CS_NGAckCampFightLeague//联盟战争 揭晓联盟
                                            , (int)SERVER_MODULE_ID.CS_NGAckCampFightPersonal//联盟战争 揭晓个人
                                            , (int)SERVER_MODULE_ID.CS_NGAckCampSend//联盟 传送
                                            , (int)SERVER_MODULE_ID.CS_NGAckLeaguePveList //联盟PVE返回  
                                            , (int)SERVER_MODULE_ID.SC_NGAckLeaguePveList //联盟PVE开启
                                            , (int)SERVER_MODULE_ID.SC_NGFightLeaguePve //联盟PVE
                                            , (int)SERVER_MODULE_ID.SC_NGAckCampActRoleRank //活动 角色榜
                                            , (int)SERVER_MODULE_ID.SC_NGAckCampActCampRank //活动 阵营榜
                                            , (int)SERVER_MODULE_ID.SC_NGAckCampTurnTimeout //活动 转盘 超时
                                            , (int)SERVER_MODULE_ID.SC_NGAckCampStreakReward //连胜奖励
                                            , (int)SERVER_MODULE_ID.NGAckCampScores //联盟积分排行数据
                                            , (int)SERVER_MODULE_ID.NGAckCampTitles //联盟官职排行数据
                                            , PRO.NGAckCampTurnItems, PRO.NGAckCampTurnEvent, PRO.NGAckOpenLeaguePve
        };
    }

    /// <summary>
    /// Returns the list built by InitMSGInterests, or null if that has not run yet.
    /// </summary>
    public override IList<int> ListMSGInterests()
    {
        return mListMSGInitersts;
    }

    /// <summary>
    /// 派发事件
    /// </summary>
    /// <param name="notification"></param>
    public override void HandleMSG(INotification notification)
    {
        // The body is cast with as, so a non-NetEventData body arrives as null and each handler's
        // null check skips it.
        NetEventData data = notification.Body as NetEventData;
        if (notification.ID == PRO.NGAckCampJoin)
        {
            RetrunAckCampJoin(data);
        }
        else if (notification.ID == PRO.NGAckRolesShowInfo)
        {
            RetrunRolesShowInfo(data);
        }
        else if (notification.ID == PRO.NGAckCampActCampRank)
        {
            RetrunAckCampRank(data);
        }
        else if (notification.ID == PRO.NGAckCampActRoleRank)
        {
            RetrunAckRoleRank(data);
        }
        else if (notification.ID == PRO.SC_NGAckNtySelfTitle)
        {
            RetrunAckSelfTitle(data);
        }
        else if (notification.ID == PRO.NGNtyCampActs)
        {
            RetrunAckCampActs(data);
        }
        else if (notification.ID == PRO.NGAckCampCloseActs)
        {
            RetrunAckCampCloseActs(data);
        }
        else if (notification.ID == PRO.NGAckCampTurnItems)
        {
            RetrunAckTurnItems(data);
        }
        else if (notification.ID == PRO.NGAckCampTurnEvent)
        {
            RetrunAckTurnEvent(data);
        }
        else if (notification.ID == PRO.NGAckCampTurnRoll)
        {
            RetrunAckTurnRoll(data);
        }
        else if (notification.ID == PRO.NGAckCampFightSelf)
        {
            RetrunAckFightSelf(data);
        }
        else if (notification.ID == PRO.NGAckCampFightSelect)
        {
            RetrunAckFightSelect(data);
        }
        else if (notification.ID == PRO.NGAckCampFightTarget)
        {
            RetrunAckFightTarget(data);
        }
        else if (notification.ID == PRO.NGAckCampFightRecord)
        {
            RetrunAckFightRecord(data);
        }else if (notification.ID == PRO.NtyCampFightRecord)
        {
            RetrunNtyCampFightRecord(data);
        }
        else if (notification.ID == PRO.SC_NGAckLeaguePveList)
        {
            RetrunAckLeaguePveList(data);
        }
        else if (notification.ID == PRO.NGAckOpenLeaguePve)
        {
            // An open-stage acknowledgement is not parsed; the full stage list is requested again
            // instead.
            SendLeaguePveList();
        }
        else if (notification.ID == PRO.NGReqCampSignInfo)
        {
            mShowGangSignRedDot = true;
        }
        else if (notification.ID == PRO.NGAckFightLeaguePve)
        {
            RetrunAckFightLeaguePve(data);
        }
        else if (notification.ID == PRO.NGReqCampTrunOpenInfo)
        {
            RetrunAckCampTrunOpen(data);
        }
        else if (notification.ID == PRO.NGAckCampActSelfRank)
        {
            RetrunAckCampActSelfRank(data);
        }
        else if (notification.ID == PRO.SC_NGAckCampStreakReward)
        {
            RetrunNtyCampStreakRecord(data);
        }
        else if (notification.ID == PRO.GSTNtySelfScore)
        {
            RetrunNtySelfScore(data);
        }
        else if (notification.ID == PRO.SC_NGAckCampRolesNum)
        {
            RetrunAckCampRolesNum(data);
        }
        else if (notification.ID == PRO.NGAckCampTitles)
        {
            RetrunAckCampTitles(data);
        }
        else if (notification.ID == PRO.NGAckCampScores)
        {
            RetrunCampScores(data);
        }
    }
    #endregion


    public List<NGCampScore> mActRankDataList(int ActId)
    {
        return null;
    }

    /// <summary>
    /// Returns the stored camp rank list for the activity and camp, or a new empty list when either
    /// key is missing, so callers need not check for null.
    /// </summary>
    public List<NGCampScore> mActRankDataList(int ActId, int campId)
    {
        List<NGCampScore> mList = new List<NGCampScore>(); ;
        if (mActRankDic.ContainsKey(ActId) && mActRankDic[ActId].ContainsKey(campId))
        {
            mList = mActRankDic[ActId][campId].ranks;
        }
        return mList;
    }

    public List<NGRoleScore> mRoleRankDataList(int ActId)
    {
        return null;
    }

    /// <summary>
    /// Same lookup on mRoleRankDic; the returned list is the stored message's own ranks list when
    /// found.
    /// </summary>
    public List<NGRoleScore> mRoleRankDataList(int ActId, int campId)
    {
        
        List<NGRoleScore> mList = new List<NGRoleScore>();
        if (mRoleRankDic.ContainsKey(ActId) && mRoleRankDic[ActId].ContainsKey(campId))
        {
            mList = mRoleRankDic[ActId][campId].ranks;
        }
        return mList;
    }

    /// <summary>
    /// Display info caches filled by RetrunRolesShowInfo for two of its session ids, each cleared
    /// and rebuilt per reply.
    /// </summary>
    public Dictionary<uint, RoleShowInfo> mWeekDicInfo1 = new Dictionary<uint, RoleShowInfo>();
    public Dictionary<uint, RoleShowInfo> mWeekDicInfo2 = new Dictionary<uint, RoleShowInfo>();
    /// <summary>
    /// Rank rows rebuilt from the title ranking (list 1, roleId only) and the score ranking (list
    /// 2, roleId and score).
    /// </summary>
    public List<NGRoleScore> mWeekListInfo1 = new List<NGRoleScore>();
    public List<NGRoleScore> mWeekListInfo2 = new List<NGRoleScore>();
    public int mMyRank;
    
    /// <summary>
    /// Camp ranks and role ranks keyed first by activity id, then by the camp id saved when the
    /// request was sent.
    /// </summary>
    public Dictionary<int, Dictionary<int, NGAckCampActCampRank>> mActRankDic = new Dictionary<int, Dictionary<int, NGAckCampActCampRank>>();
    public Dictionary<int, Dictionary<int, NGAckCampActRoleRank>> mRoleRankDic = new Dictionary<int, Dictionary<int, NGAckCampActRoleRank>>();

    /// <summary>
    /// Ascending order by roleCount, with the first argument named b.
    /// </summary>
    int CompareList(NGCampInfo b, NGCampInfo a)
    {
        return (b.roleCount.CompareTo(a.roleCount));
    }

    /// <summary>
    /// Descending by score, and for equal scores ascending by campId, matching the open-first order
    /// used for mActIdList.
    /// </summary>
    int CompareListAct(NGCampInfo b, NGCampInfo a)
    {
        if (a.score.CompareTo(b.score) == 0)
        {
            return (b.campId.CompareTo(a.campId));
        }
        return (a.score.CompareTo(b.score));
    }
    
    /// <summary>
    /// Uses mLastSelfRank as the office id, so it depends on a self-title notification having
    /// arrived.
    /// </summary>
    public int GetCampActNum(int id)
    {
        return GetCampActNum(mLastSelfRank, id);
    }

    /// <summary>
    /// Maps a right index to a column of the office's entry: 1 ThroughNum through 7 WarNum; any
    /// other index returns 0.
    /// </summary>
    public int GetCampActNum(int CampOffice, int id)
    {

        // When the entry for the office id is null a warning with the id is logged and 0 is
        // returned.
        if (DBStore.instance.CampOfficeRightDic()[CampOffice] != null)
        {
            switch (id)
            {
                case 1:
                    return DBStore.instance.CampOfficeRightDic()[CampOffice].ThroughNum;
                case 2:
                    return DBStore.instance.CampOfficeRightDic()[CampOffice].ThroughOnceMoreNum;
                case 3:
                    return DBStore.instance.CampOfficeRightDic()[CampOffice].RobMineNum;
                case 4:
                    return DBStore.instance.CampOfficeRightDic()[CampOffice].GrainTransNum;
                case 5:
                    return DBStore.instance.CampOfficeRightDic()[CampOffice].GrainCarColorNum;
                case 6:
                    return DBStore.instance.CampOfficeRightDic()[CampOffice].RobGrainNum;
                case 7:
                    return DBStore.instance.CampOfficeRightDic()[CampOffice].WarNum;
                default:
                    return 0;
            }
        }
        else
        {
            Debug.LogWarning("官职id异常 = " + CampOffice);
            return 0;
        }
    }

    public string mShowTips;
    public string mShowTexts;

    /// <summary>
    /// Uses the localized TrialUI00000011 title and the given text, setting both fields before
    /// opening the explanation window on the top layer.
    /// </summary>
    public void OpenSceneExplanation(string text)
    {
        mShowTips = Game.GetLanguageByKey("TrialUI00000011");
        mShowTexts = text;
        Game.GetUIManager().OpenWnd(PlayerExplanationWnd.NAME, true, true, null, EUILayer.MaxLayer);
    }

    /// <summary>
    /// Same as the one-argument overload but with a caller-supplied title.
    /// </summary>
    public void OpenSceneExplanation(string tips,string text)
    {
        mShowTips = tips;
        mShowTexts = text;
        Game.GetUIManager().OpenWnd(PlayerExplanationWnd.NAME, true, true, null, EUILayer.MaxLayer);
    }
    private int weedpan;

    /// <summary>
    /// Plain pair of an id and a count with no behavior.
    /// </summary>
    public class CampDatas
    {
        public uint id;
        public uint num;
        
    }

    public BattleReady mBattleReady;
    /// <summary>
    /// Data holder for a league PVE battle setup: stage id, message type, texts, guard, cost,
    /// recommended power, current and maximum counts, and gift ids.
    /// </summary>
    public class BattleReady
    {
        public uint unPveID;
        public SERVER_MODULE_ID Sign;
        public string Tips;
        public string Texts;
        public string GuardName;
        public uint GuardId;
        public uint Cost;
        public uint CostSign;
        public uint RecommendedCombat;
        public uint NowNum;
        public uint MaxNum;
        public List<int> giftList = new List<int>();
    }
}
