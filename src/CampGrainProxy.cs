/*
 * Keeps the client-side state of the camp grain activity and exchanges its messages with the game
 * server. Requests are built as protocol objects, written to a memory stream and sent tagged with
 * the CampGrain activity id; the self-rank request is handed to CampProxy instead. HandleMSG
 * routes each subscribed acknowledgement to a handler, which decodes the buffer, updates the
 * cached info, cars, rob events, rankings or display data, and raises a notification for views.
 * The info request sets a waiting flag that blocks repeats until the info reply clears it. When
 * that reply lists cars, the role display data is requested through CampProxy with session 50688,
 * and ReturnRolesShowInfo finishes the refresh. Rob and buy requests each have their own in-flight
 * flag, which only their own reply clears.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;
using SanGuo.Protocol;
using System.IO;
using SanGuo.DB; 
/// <summary>
/// 阵营粮草活动
/// </summary>
public class CampGrainProxy : NetProxy
{
    /// <summary>
    /// Key under which this proxy is looked up through the Facade, as the static senders below do.
    /// </summary>
    public static string NAME = "CampGrainProxy";

    /// <summary>
    /// 请求阵营粮草基础信息版本
    /// </summary>
    private uint m_sendReqCampGrainInfo_version;
    /// <summary>
    /// 请求阵营粮草自己放置粮草 版本
    /// </summary>
    private uint m_sendReqCampGrainSelfCar_version;
    /// <summary>
    /// 请求阵营粮草角色排行版本
    /// </summary>
    private uint m_sendReqCampActRoleRank_version;
    /// <summary>
    /// 阵营粮草活动ID
    /// </summary>
    public const ushort c_grainActId = 4;

    #region 字段

    /// <summary>
    /// 阵营粮草信息
    /// </summary>
    private CampGrainInfo m_campGrainInfo = new CampGrainInfo();
    /// <summary>
    /// 粮草车(key: roleId)
    /// </summary>
    private Dictionary<uint, NGTCampGrainCar> m_campGrainCars = new Dictionary<uint, NGTCampGrainCar>();
    /// <summary>
    /// 被抢及抢人记录
    /// </summary>
    private List<NGTCampRobbedEvent> m_campRobbedEvents = new List<NGTCampRobbedEvent>();
    /// <summary>
    /// 界面显示
    /// </summary>
    public Dictionary<uint, SanGuo.Protocol.RoleShowInfo> campGrainDic = new Dictionary<uint, RoleShowInfo>();
    /// <summary> 
    /// 放置粮草结果
    /// </summary>
    private NGAckCampGrainGet m_campGrainGet;
    /// <summary>
    /// 开始押送粮草结果
    /// </summary>
    private NGAckCampGrainStart m_campGrainStart = new NGAckCampGrainStart();
    /// <summary>
    /// 是否已获取阵营排行
    /// </summary>
    public bool IsCampDataReached = false;
    /// <summary>
    /// 是否已获取个人排行
    /// </summary>
    public bool IsPlayerDataReached = false;
	
    /// <summary>
    /// 阵营排行榜
    /// </summary>
    private List<NGCampScore> m_campRankings = new List<NGCampScore>();
    /// <summary>
    /// 个人排行榜
    /// </summary>
    private List<NGRoleScore> m_roleRankings = new List<NGRoleScore>();
    /// <summary>
    /// 抢粮草结果
    /// </summary>
    private NGAckCampGrainRob m_campGrainRob;
	
    #endregion
	
    #region 属性

    /// <summary>
    /// 阵营粮草信息
    /// </summary>
    public CampGrainInfo PropCampGrainInfo
    {
        // Returns the same instance the handlers update field by field, so a caller holding it
        // sees later replies.
        get { return m_campGrainInfo; }
    }
    /// <summary>
    /// 粮草车(key: roleId)
    /// </summary>
    public Dictionary<uint, NGTCampGrainCar> CampGrainCars
    {
        // The same dictionary the info handler clears and refills on every successful reply.
        get { return m_campGrainCars; }
    }
    /// <summary> 
    /// 放置粮草结果
    /// </summary>
    public NGAckCampGrainGet PropCampGrainGet
    {
        get { return m_campGrainGet; }
    }
    /// <summary>
    /// 开始押送粮草结果
    /// </summary>
    public NGAckCampGrainStart PropCampGrainStart
    {
        get { return m_campGrainStart; }
    }
    /// <summary>
    /// 被抢及抢人记录
    /// </summary>
    public List<NGTCampRobbedEvent> PropCampRobbedEvents
    {
        // Entries are only appended, by the self-car handler, and removed by Reset, so events from
        // several replies accumulate.
        get { return m_campRobbedEvents; }
    }
    /// <summary>
    /// 阵营排行榜
    /// </summary>
    public List<NGCampScore> CampRankings
    {
        // The list is emptied and refilled on each camp-rank reply whose actId matches
        // c_grainActId.
        get { return m_campRankings; }
    }
    /// <summary>
    /// 个人排行榜
    /// </summary>
    public List<NGRoleScore> RoleRankings
    {
        // Keeps its old entries when a reply carries an unchanged version or an empty list.
        get { return m_roleRankings; }
    }
    #endregion

    /// <summary>
    /// 抢粮草结果
    /// </summary>
    public NGAckCampGrainRob PropCampGrainRob
    {
        // Null until the first successful rob reply; each later success replaces it.
        get { return m_campGrainRob; }
    }


    /// <summary>
    /// Zeroing the versions makes the next self-car and role-rank requests send version 0. Clearing
    /// isWaitMainDataReach lets a new info request go out even if an earlier reply never arrived.
    /// Rob and buy flags, campGrainDic, camp rankings and m_campGrainInfo are left as they are.
    /// </summary>
    public void Reset()
    {
        m_sendReqCampGrainInfo_version = 0;
        m_sendReqCampGrainSelfCar_version = 0;
        m_sendReqCampActRoleRank_version = 0;
        m_campGrainCars.Clear();
        m_campRobbedEvents.Clear();
        m_roleRankings.Clear();
        isWaitMainDataReach = false ;
    }

    #region 消息管理

    /// <summary>
    /// 感兴趣的消息
    /// </summary>
    /// <returns></returns>
    List<int> mListMSGInitersts = new List<int> { NetServiceDefine.NGAckCampGrainInfo, NetServiceDefine.NGAckCampGrainStart, NetServiceDefine.NGAckCampGrainSelfCar, NetServiceDefine.NGAckBuyCampGrainRobCount, NetServiceDefine.NGAckCampGrainRob, NetServiceDefine.NGAckRolesFormInfo, NetServiceDefine.NGAckCampActCampRank, NetServiceDefine.NGAckCampActRoleRank, NetServiceDefine.NGAckRolesShowInfo };
    /// <summary>
    /// Returns the same list on every call; these are the acknowledgement IDs that HandleMSG
    /// branches on.
    /// </summary>
    public override IList<int> ListMSGInterests()
    {
        return mListMSGInitersts;
    }
    /// <summary>
    /// 处理消息
    /// </summary>
    /// <param name="notification"></param>
    public override void HandleMSG(INotification notification)
    {
        // Each subscribed ID goes to one handler; most handlers drop error replies without
        // notifying.
        if ( notification.ID  == NetServiceDefine.NGAckCampGrainInfo )
        {
            handleAckCampGrainInfo(notification);
        }
        else if (notification.ID == NetServiceDefine.NGAckCampGrainStart)
        {
            handleAckCampGrainStart(notification);
        }
        else if (notification.ID == NetServiceDefine.NGAckCampGrainSelfCar)
        {
            handleAckCampGrainSelfCar(notification);
        }
        else if (notification.ID == NetServiceDefine.NGAckBuyCampGrainRobCount)
        {
            RetrunAckBuyCampGrainRobCount(notification);
        }
        else if (notification.ID == NetServiceDefine.NGAckCampGrainRob)
        {
            handleAckCampGrainRob(notification);
        }
        else if (notification.ID == NetServiceDefine.NGAckRolesFormInfo)
        {
            // Role formation replies with an error code are dropped without a notification.
            NetEventData data = notification.Body as NetEventData;
            if (data.head.uMsgErrno != (uint)ErrorNO.SUCCESS)
            {
                return;
            }

            NGAckRolesFormInfo acceptOBJ = new NGAckRolesFormInfo();
            CommonFunc.ReadMSGByStream(acceptOBJ, data.buf);

            // Only replies carrying session 50692 are used: the first role is stored in
            // mNGTRoleFormInfo and notification 50688 is raised. Other sessions are ignored here.
            if (acceptOBJ.sessionId == 50692u)
            {
	    		mNGTRoleFormInfo = acceptOBJ.roles[0];
                this.SendNotification(50688);
            }
        }
        else if (notification.ID == NetServiceDefine.NGAckCampActCampRank)
        {
            handleAckCampActCampRank(notification);
        }
        else if (notification.ID == NetServiceDefine.NGAckCampActRoleRank)
        {
            handleAckCampActRoleRank(notification);
        }
        if (notification.ID == NetServiceDefine.NGAckRolesShowInfo)
        {
            ReturnRolesShowInfo(notification);
         }
    }

    /// <summary>
    /// Accepts only session 50688, the session handleAckCampGrainInfo passes to
    /// CampProxy.SendRolesShowInfo. Each role is inserted or overwritten under its roleId, so a
    /// repeated roleId keeps the last entry.
    /// </summary>
    void ReturnRolesShowInfo(INotification notification)
    {
        NetEventData data = notification.Body as NetEventData;

        if (data == null || data.head.uMsgErrno != (uint)ErrorNO.SUCCESS)
        {
            return;
        }

        NGAckRolesShowInfo acceptOBJ = new NGAckRolesShowInfo();
        CommonFunc.ReadMSGByStream(acceptOBJ, data.buf);

        if (acceptOBJ.sessionId == 50688u)
        {
            for (int i = 0; i < acceptOBJ.roles.Count;i++)
            {
                if (!campGrainDic.ContainsKey(acceptOBJ.roles[i].roleId))
                {
                    campGrainDic.Add(acceptOBJ.roles[i].roleId, acceptOBJ.roles[i]);
                }
                else 
                {
                    campGrainDic[acceptOBJ.roles[i].roleId] = acceptOBJ.roles[i];
                }

            }

            // The session id travels as the notification body, so listeners can tell this refresh
            // apart from other show-info replies.
            this.SendNotification(NetServiceDefine.NGAckRolesShowInfo, acceptOBJ.sessionId);
        }
    }
    /// <summary>
    /// 主界面信息返回（没有8方数据)
    /// </summary>
    /// <param name="notification"></param>
    private void handleAckCampGrainInfo(INotification notification)
    {
        // The flag is cleared before the error check, so a failed reply still unblocks the next
        // info request.
        isWaitMainDataReach = false;

        NetEventData data = notification.Body as NetEventData;
        if (data.head.uMsgErrno != (uint)ErrorNO.SUCCESS)
        {
            return;
        }

        NGAckCampGrainInfo acceptOBJ = new NGAckCampGrainInfo();
        CommonFunc.ReadMSGByStream(acceptOBJ, data.buf);

        // Cars and display data are cleared on every successful reply, whatever the refresh field
        // says, so only the cars in this reply remain.
        m_campGrainCars.Clear();

        campGrainDic.Clear();

        m_sendReqCampGrainInfo_version = acceptOBJ.version;

        m_campGrainInfo.robCount = acceptOBJ.robCount;
        m_campGrainInfo.refleshCount = acceptOBJ.refleshCount;
        m_campGrainInfo.status = acceptOBJ.status;
        // The purchase count is taken from the reply's scounts field.
        m_campGrainInfo.buycount = acceptOBJ.scounts;

        if (acceptOBJ.refresh == 1)
        {
            m_campGrainCars.Clear();
            campGrainDic.Clear();
        }

        // Reset to 0 so that if the player's own car is not in the list, GetGrainLessTime reports
        // 0.
        GrainLessTime = 0;

        if (acceptOBJ.cars.Count > 0)
        {
            List<uint> listUintId = new List<uint>();
            PlayerProxy playProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            for (int i = 0; i < acceptOBJ.cars.Count; i++)
            {
                if (acceptOBJ.cars[i].roleId == playProxy.playerBaseInfo.userID)
                {
                    // Turns the car's timeOut into an absolute end in serverTime units. Example:
                    // timeOut 600 at serverTime 1,000,000 gives 1,000,600; at serverTime 1,000,100
                    // GetGrainLessTime returns 500.
                    GrainLessTime = acceptOBJ.cars[i].timeOut + (long)Game.GetTimeManager().serverTime;
                }

                NGTCampGrainCar item = acceptOBJ.cars[i];
                for (int k = 0; k < item.heros.Count; k++)
                {
                    // A hero with no fashion id gets its icon id, so display code can read
                    // dwFashionId for every hero.
                    if (item.heros[k].dwFashionId == 0)
                    {
                        item.heros[k].dwFashionId = item.heros[k].iconId;//头像
                    }
                }
                // Index assignment, so a repeated roleId keeps the later car.
                m_campGrainCars[item.roleId] = item;
                listUintId.Add(item.roleId);
            }
            // With cars present, NGAckCampGrainInfo is not raised here; views are signalled once
            // the show-info reply reaches ReturnRolesShowInfo. With no cars, NGAckCampGrainInfo is
            // raised at once.
            CampProxy.SendRolesShowInfo(listUintId, 50688u); 
        }
        else 
        {
            this.SendNotification(NetServiceDefine.NGAckCampGrainInfo);
        }
    }

    public bool IsOpenRes()
    {
        return false;
    }


    /// <summary>
    /// True only when four conditions all hold: the player's level reaches the number in config
    /// entry 76, no own-car timer is running, the hour lies in the activity window with its last 2
    /// hours cut off, and the player has a camp. int.Parse throws if the config value is not
    /// numeric.
    /// </summary>
    public bool  IsOpenGrain()
    {
        
        CampBase length = ((DBStore)DBStore.instance).getCampBase(76);
        PlayerProxy playProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        if (playProxy.playerBaseInfo.level >= int.Parse(length.Value)
            && GetGrainLessTime() == 0 && IsOpenGrainInTime(2f)
            && playProxy.playerBaseInfo.campID != 0)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 活动是否开启
    /// </summary>
    /// <returns></returns>
    public bool IsOpenGrainInTime(float less=0)
    {
        // Config entry 26 holds "start:end" hours. Example "10:22" with less 2: hours 10 through
        // 19 pass, because the hour must be below 22 − 2 = 20. A missing entry gives false.
        CampBase campbase = ((DBStore)DBStore.instance).getCampBase(26);
        if (campbase != null)
        {
            string[] timer = campbase.Value.Split(':');
            if (CommonDefine.SeverTimeCDate((long)Game.GetTimeManager().serverTime).Hour >= int.Parse(timer[0]))
            {
                if (CommonDefine.SeverTimeCDate((long)Game.GetTimeManager().serverTime).Hour < int.Parse(timer[1]) - less )
                {
                    return true;
                }
            }
        }
        return false;
    }
    /// <summary>
    /// 粮草 CD
    /// </summary>
    public long GrainLessTime;
    /// <summary>
    /// 获取粮草剩余时间
    /// </summary>
    /// <returns></returns>
    public int GetGrainLessTime()
    {
        // Remaining time is clamped at 0 once serverTime passes GrainLessTime, then cast to int.
        if (GrainLessTime - (long)Game.GetTimeManager().serverTime >= 0)
        {
            return (int)(GrainLessTime - (long)Game.GetTimeManager().serverTime);
        }
        return 0;
    }

    public bool GrainRob;
    /// <summary>
    /// 开始押送粮草结果
    /// </summary>
    /// <param name="notification"></param>
    private void handleAckCampGrainStart(INotification notification)
    {
        // On error the embattle window is closed. On success the car id is stored and a refreshing
        // info request is sent so the own car and its timer reload; that request is dropped if an
        // info request is still pending.
        NetEventData data = notification.Body as NetEventData;
        if (data.head.uMsgErrno != (uint)ErrorNO.SUCCESS)
        {
            Game.GetUIManager().CloseWnd(EmbattleSceneWnd.NAME);
            return;
        }

        NGAckCampGrainStart acceptOBJ = new NGAckCampGrainStart();
        CommonFunc.ReadMSGByStream(acceptOBJ, data.buf);
        m_campGrainStart.carId = acceptOBJ.carId;
        this.SendReqCampGrainInfo(1);
    }

    /// <summary>
    /// 放置粮草返回
    /// </summary>
    /// <param name="notification"></param>
    private void handleAckCampGrainSelfCar(INotification notification)
    {
        NetEventData data = notification.Body as NetEventData;
        if (data.head.uMsgErrno != (uint)ErrorNO.SUCCESS)
        {
            return;
        }

        NGAckCampGrainSelfCar acceptOBJ = new NGAckCampGrainSelfCar();
        CommonFunc.ReadMSGByStream(acceptOBJ, data.buf);

        // The stored version is sent with the next self-car request. Counts are overwritten, while
        // rob events are appended to the existing list.
        m_sendReqCampGrainSelfCar_version = acceptOBJ.version;
        m_campGrainInfo.robbedCount = acceptOBJ.robbedCount;
        m_campGrainInfo.remainCount = acceptOBJ.remainCount;

        if (acceptOBJ.robEvents.Count > 0)
        {
            for (int i = 0; i < acceptOBJ.robEvents.Count; i++)
            {
                NGTCampRobbedEvent tmpCON = acceptOBJ.robEvents[i];
                m_campRobbedEvents.Add(tmpCON);
            }
        }

        this.SendNotification(NetServiceDefine.NGAckCampGrainSelfCar);
    }

    private void handleAckCampGrainRob(INotification notification)
    {
        NetEventData data = notification.Body as NetEventData;
        // Cleared before the error check, so both failure and success allow a new rob request.
        isInFightReq = false;
        if (data.head.uMsgErrno != (uint)ErrorNO.SUCCESS)
        {
            // This one error code raises an extra notification before the window closes, in the
            // same way as other errors.
            if (data.head.uMsgErrno == 41220)
            {
                this.SendNotification(1114116,4);
            }
            Game.GetUIManager().CloseWnd(EmbattleSceneWnd.NAME);
            return;
        }

        NGAckCampGrainRob acceptOBJ = new NGAckCampGrainRob();
        CommonFunc.ReadMSGByStream(acceptOBJ, data.buf);

        m_campGrainRob = acceptOBJ;
        this.SendNotification(NetServiceDefine.NGAckCampGrainRob);
    }
    /// <summary>
    /// 是否正在请求抢粮草
    /// </summary>
    private bool isInFightReq = false;

    public NGTRoleFormInfo mNGTRoleFormInfo = new NGTRoleFormInfo();
    /// <summary>
    /// 请求阵营排行返回
    /// </summary>
    /// <param name="notification"></param>
    private void handleAckCampActCampRank(INotification notification)
    {
        NetEventData data = notification.Body as NetEventData;
        if (data.head.uMsgErrno != (uint)ErrorNO.SUCCESS)
        {
            return;
        }

        NGAckCampActCampRank acceptOBJ = new NGAckCampActCampRank();
        CommonFunc.ReadMSGByStream(acceptOBJ, data.buf);

        // Replies for other activities are ignored and raise no notification. For this activity
        // the list is always replaced, so an empty reply empties it.
        if (acceptOBJ.actId == c_grainActId)
        {
            IsCampDataReached = true;
                m_campRankings.Clear();
                if (acceptOBJ.ranks.Count > 0)
                {
                    for (int i = 0; i < acceptOBJ.ranks.Count; i++)
                    {
                        NGCampScore tmpRanking = acceptOBJ.ranks[i];
                        m_campRankings.Add(tmpRanking);
                    }
                }
            this.SendNotification(NetServiceDefine.NGAckCampActCampRank);
        }

    }
    /// <summary>
    /// 请求个人排行返回
    /// </summary>
    /// <param name="notification"></param>
    private void handleAckCampActRoleRank(INotification notification)
    {
        NetEventData data = notification.Body as NetEventData;
        if (data.head.uMsgErrno != (uint)ErrorNO.SUCCESS)
        {
            return;
        }

        NGAckCampActRoleRank acceptOBJ = new NGAckCampActRoleRank();
        CommonFunc.ReadMSGByStream(acceptOBJ, data.buf);

        if (acceptOBJ.actId == c_grainActId)
        {
            IsPlayerDataReached = true;
            // The list is replaced only when the version changed and the reply has entries. The
            // notification is sent in either case, so listeners refresh from the cached list.
            if (m_sendReqCampActRoleRank_version != acceptOBJ.version)
            {
                m_sendReqCampActRoleRank_version = acceptOBJ.version;
                if (acceptOBJ.ranks.Count > 0)
                {
                    m_roleRankings.Clear();
                    for (int i = 0; i < acceptOBJ.ranks.Count; i++)
                    {
                        NGRoleScore tmpRanking = acceptOBJ.ranks[i];
                        m_roleRankings.Add(tmpRanking);
                    }
                }
            }
            this.SendNotification(NetServiceDefine.NGAckCampActRoleRank);
        }
    }

    #endregion
    #region 发送消息
    /// <summary>
    /// 发送基础信息
    /// </summary>
    public static void SendReqCampGrainInfo() 
    {
        // Finds the registered instance and sends a refreshing info request. Does nothing if the
        // proxy is not registered.
        CampGrainProxy proxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(CampGrainProxy.NAME) as CampGrainProxy;
        if( proxy != null )
		{
		    proxy.SendReqCampGrainInfo( 0 );
		}  
    }
    /// <summary>
    /// 发送基础信息
    /// </summary>
    public static void SendReqCampGrainInfo1(uint version) 
    {
        // The version reaches the two-argument overload, which stores it in
        // m_sendReqCampGrainInfo_version. The request itself still carries version 0.
        CampGrainProxy proxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(CampGrainProxy.NAME) as CampGrainProxy;
        if( proxy != null )
		{
		    proxy.SendReqCampGrainInfo( 0 , version);
		}
    }

     /// <summary>
    /// 请求获取阵营粮草基础数据
    /// </summary>
    /// <param name="isReflesh">是否刷新请求数据</param>
    /// <param name="version">版本号</param>
    public void SendReqCampGrainInfo(byte isReflesh , uint version)
    {
        // Both overloads send refresh 1 and version 0 whatever the arguments, and set the waiting
        // flag so duplicate requests are dropped until the info reply arrives.
        if (! isWaitMainDataReach)
        {
            m_sendReqCampGrainInfo_version = version;
            isReflesh = 1;
            isWaitMainDataReach = true;
            NGReqCampGrainInfo reqOBJ = new NGReqCampGrainInfo
            {
                version = 0,
                refresh = isReflesh
            };
            MemoryStream ms = CommonFunc.GetMSGStream<NGReqCampGrainInfo>(reqOBJ);
            Game.GetNetManager().SendProtocolToGS(ms, NetServiceDefine.NGReqCampGrainInfo, (int)ActId.CampGrain);
        }
    }

    /// <summary>
    /// Set when an info request goes out and cleared by the info reply or Reset. Without a reply,
    /// every later info request is dropped until Reset.
    /// </summary>
    bool isWaitMainDataReach = false;

    public void SendReqCampGrainInfo(byte isReflesh)
    {
        if( !isWaitMainDataReach )
        {
            isReflesh = 1;
            isWaitMainDataReach = true;
            NGReqCampGrainInfo reqOBJ = new NGReqCampGrainInfo
            {
                version = 0,
                refresh = isReflesh
            };
            MemoryStream ms = CommonFunc.GetMSGStream<NGReqCampGrainInfo>(reqOBJ);
            Game.GetNetManager().SendProtocolToGS(ms, NetServiceDefine.NGReqCampGrainInfo, (int)ActId.CampGrain);
        }
        
    }
    /// <summary>
    /// 请求开始押送粮草
    /// </summary>
    /// <param name="carId">粮草车ID</param>
    public void SendReqCampGrainStart(ushort carId)
    {
        // No in-flight guard here, so each call sends a request; the reply triggers an info
        // refresh.
        NGReqCampGrainStart reqOBJ = new NGReqCampGrainStart
        {
            carId = carId
        };
        MemoryStream ms = CommonFunc.GetMSGStream<NGReqCampGrainStart>(reqOBJ);
        Game.GetNetManager().SendProtocolToGS(ms, NetServiceDefine.NGReqCampGrainStart, (int)ActId.CampGrain);
    }
    /// <summary>
    /// 请求个人放置/修改阵营粮草
    /// </summary>
    public void SendReqCampGrainSelfCar()
    {
        // Sends the last version from a self-car reply, or 0 after Reset.
        NGReqCampGrainSelfCar reqOBJ = new NGReqCampGrainSelfCar
        {
            version = m_sendReqCampGrainSelfCar_version
        };
        MemoryStream ms = CommonFunc.GetMSGStream<NGReqCampGrainSelfCar>(reqOBJ);
        Game.GetNetManager().SendProtocolToGS(ms, NetServiceDefine.NGReqCampGrainSelfCar, (int)ActId.CampGrain);
    }

    /// <summary>
    /// 请求阵营排行
    /// </summary>
    public void SendReqCampActCampRank()
    {
        // Camp ranking is requested with the grain activity id, which the reply handler checks.
        NGReqCampActCampRank reqOBJ = new NGReqCampActCampRank
        {
            actId = c_grainActId
        };
        MemoryStream ms = CommonFunc.GetMSGStream<NGReqCampActCampRank>(reqOBJ);
        Game.GetNetManager().SendProtocolToGS(ms, NetServiceDefine.NGReqCampActCampRank, (int)ActId.CampGrain);
    }

    /// <summary>
    /// 请求个人排行
    /// </summary>
    public void SendReqCampActRoleRank()
    {
        // Sends the stored version; the reply handler keeps the cached list while the version is
        // unchanged.
        NGReqCampActRoleRank reqOBJ = new NGReqCampActRoleRank
        {
            actId = c_grainActId,
            version = m_sendReqCampActRoleRank_version
        };
        MemoryStream ms = CommonFunc.GetMSGStream<NGReqCampActRoleRank>(reqOBJ);
        Game.GetNetManager().SendProtocolToGS(ms, NetServiceDefine.NGReqCampActRoleRank, (int)ActId.CampGrain);
    }
    /// <summary>
    /// 请求抢粮草
    /// </summary>
    public void SendReqCampGrainRob(uint roleId, byte costType)
    {
        // Only one rob request may be outstanding; handleAckCampGrainRob clears the flag.
        if (!isInFightReq)
        {
            isInFightReq = true;
            NGReqCampGrainRob reqOBJ = new NGReqCampGrainRob
            {
                roleId = roleId,
                costType = costType
            };
            MemoryStream ms = CommonFunc.GetMSGStream<NGReqCampGrainRob>(reqOBJ);
            Game.GetNetManager().SendProtocolToGS(ms, NetServiceDefine.NGReqCampGrainRob, (int)ActId.CampGrain);
        }
     }
    /// <summary>
    /// Set by the buy request and cleared only by its reply; Reset leaves it untouched.
    /// </summary>
    private bool isInFightBuyReq = false;
    /// <summary>
    /// 购买阵营粮草抢夺次数
    /// </summary>
    /// <param name="count"></param>
    public void SendReqBuyCampGrainRobCount(uint count)
    {
        if (!isInFightBuyReq)
        {
            isInFightBuyReq = true;
            NGReqBuyCampGrainRobCount reqOBJ = new NGReqBuyCampGrainRobCount();
            reqOBJ.count = count;
            MemoryStream ms = CommonFunc.GetMSGStream<NGReqBuyCampGrainRobCount>(reqOBJ);
            Game.GetNetManager().SendProtocolToGS(ms, NetServiceDefine.NGReqBuyCampGrainRobCount, (int)ActId.CampGrain);
        }
    }

 

    void RetrunAckBuyCampGrainRobCount(INotification notification)
    {
        NetEventData data = notification.Body as NetEventData;
        // Cleared before the error check, so a failed purchase also allows another attempt.
        isInFightBuyReq = false;
        if (data.head.uMsgErrno != (uint)ErrorNO.SUCCESS)
        {
            Debug.Log("error" + data.head.uMsgErrno);
            Game.GetUIManager().CloseWnd(EmbattleSceneWnd.NAME);
            return;
        }
        NGAckBuyCampGrainRobCount AckBuyCampGrainRobCount = new NGAckBuyCampGrainRobCount();
        CommonFunc.ReadMSGByStream(AckBuyCampGrainRobCount , data.buf);

        // The count is raised locally at once; if the info request that follows goes out, its
        // reply overwrites buycount with the server's scounts.
        PropCampGrainInfo.buycount++;
        this.SendReqCampGrainInfo(0);
        this.SendNotification(NetServiceDefine.NGAckBuyCampGrainRobCount);
    }


    /// <summary>
    /// Passes the CampGrain activity id to CampProxy, and does nothing if that proxy is not
    /// registered.
    /// </summary>
    public void SendReqCampActSelfRank()
    {
        CampProxy proxy = Facade.RetrieveProxy(CampProxy.NAME) as CampProxy;
        if (proxy != null)
        {
            proxy.SendReqCampActSelfRank((int)ActId.CampGrain);
        }

    }
    #endregion
}
