/*
 * Holds the client-side state of the travel mode and exchanges it with the game server. Each
 * public Req method serializes a request and sends it, and HandleMSG routes the matching reply to
 * a private Ack method that deserializes it, updates the shared fields and raises a notification.
 * The basic-info reply doubles as a checkpoint: two mode fields set in ReqTravelBasicInfo decide
 * what runs once it arrives, so a rejected battle start or commit refetches basic info before
 * continuing. Rank data takes two round trips: first the ranked IDs, then a role-forms request
 * tagged with a session ID that the reply must echo.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using SanGuo.Protocol;
using SanGuo.DB;
using System.IO;
/// <summary>
/// 游历 游历登陆界面 proxy
/// </summary>
public class TravelProxy : NetProxy
{
    public static string NAME = "TravelProxy";
    public bool isRecvData = false;
    public bool isShowFightReport = false;
    /// <summary>
    /// 角色基本信息
    /// </summary>
    public NGAckTravelBasicInfo mNGAckTravelBasicInfo = null;
    /// <summary>
    /// 关卡奖励列表
    /// </summary>
    public List<TravelStageAward> mTravelStageAwardList = new List<TravelStageAward>();
    /// <summary>
    /// 已领取 key是关卡奖励的TowerId 通关后可以领取的关卡奖励
    /// </summary>
    public Dictionary<uint, uint> mTravelHasStageAwardDic = new Dictionary<uint, uint>();
    /// <summary>
    /// 可领取的通关奖励
    /// </summary>
    public List<IDCount> mTravelGetLevelAwardList = new List<IDCount>();
    /// <summary>
    /// 排行榜 角色信息
    /// </summary>
    public List<ShowInfoWithFormsList> mTravelRankList = new List<ShowInfoWithFormsList>();
    /// <summary>
    /// 排行榜 角色信息
    /// </summary>
    public Dictionary<uint, ShowInfoWithFormsList> mTravelRankDic = new Dictionary<uint, ShowInfoWithFormsList>();
    /// <summary>
    /// 关卡重打 召回记录 请求怪物列表
    /// </summary>
    public List<TravelReportSummary> mTravelReportSummaryList = new List<TravelReportSummary>();
    /// <summary>
    /// 请求角色Id列表服务器返回的数据
    /// </summary>
    public Dictionary<uint, IdCount> mTravelRoleRankDic = new Dictionary<uint, IdCount>();
    /// <summary>
    /// 是否进行了游历请求
    /// </summary>
    bool sReqTravelBasicInfobol = false;
    /// <summary>
    /// 用于标记进入游历的请求命令  0 默认  1领取关卡奖励结束后进入游历   2 进入战斗的请求
    /// </summary>
    int sReqTravelBasicInfosign = 0;
    /// <summary>
    /// 是否在战斗中
    /// </summary>
    public bool inFight = false;
    /// <summary>
    /// 当前挑战怪物id
    /// </summary>
    public uint curMonsterID = 0;
    /// <summary>
    /// 当前挑战怪物数量
    /// </summary>
    private uint monsterNum = 0;

    /// <summary>
    /// Copy of the lineup from the last ReqTravelGetGround. Both battle-start paths read its first
    /// six entries, so it must hold at least six IDs before either of them runs.
    /// </summary>
    private List<uint> getStarHero;
    /// <summary>
    /// 开始战斗服务器返回数据
    /// </summary>
    private NetEventData AckTravelGetGroundData;
    /// <summary>
    /// 货币飞行奖励
    /// </summary>
    private ErrorCodeWnd.ItemCoinCollect itemCoinCollect;

    /// <summary>
    /// Server message IDs this proxy subscribes to. Each one has a case in HandleMSG, so a new
    /// reply needs an entry in both places.
    /// </summary>
    private List<int> mListMSGInitersts = new List<int>()
    {
        64514, 64516, 64518,
        64520, 64522, 64524,
        64526, 64528, 64530,
        64532, 64534, 45578
    };
    public override IList<int> ListMSGInterests()
    {
        return mListMSGInitersts;
    }
    public override void HandleMSG(INotification notification)
    {
        // The body is cast with as, so a body of another type reaches the handlers as null, and
        // every handler below returns without effect on null.
        NetEventData data = notification.Body as NetEventData;
        switch (notification.ID)
        {
            case 64514:
                AckTravelBasicInfo(data);
                break;
            case 64516:
                AckTravelGetGround(data);
                break;
            case 64518:
                AckTravelCommitGround(data);
                break;
            case 64520:
                AckTravelReset(data);
                break;
            case 64522:
                AckTravelGetLevelAward(data);
                break;
            case 64524:
                AckTravelStageAwardStatus(data);
                break;
            case 64526:
                AckTravelGetStageAward(data);
                break;
            case 64528:
                AckTravelNextLevel(data);
                break;
            case 64530:
                AckTravelRank(data);
                break;
            case 64532:
                AckTravelReportSummary(data);
                break;
            case 64534:
                AckTravelReport(data);
                break;
            case 45578:
                RetrunAckTravelRankInfo(data);
                break;
        }
    }
    /// <summary>
    /// 返回已阵亡英雄id列表
    /// </summary>
    /// <returns></returns>
    public List<uint> GetDieHeroList()
    {
        // Returns a new list, so callers can change it without changing the cached reply. Needs a
        // basic-info reply to have arrived first, since mNGAckTravelBasicInfo starts as null.
        return new List<uint>(mNGAckTravelBasicInfo.heros);
    }
    /// <summary>
    /// 请求游历基本信息
    /// </summary>
    /// <param name="bol"></param>
    public void ReqTravelBasicInfo(bool bol = false, int sign = 0)
    {
        // These two mode fields are read only when the basic-info reply arrives. A second call
        // made before then overwrites them, so the last caller's mode wins.
        sReqTravelBasicInfobol = bol;
        sReqTravelBasicInfosign = sign;
        // Sent with no payload; the reply is handled by AckTravelBasicInfo.
        Game.GetNetManager().SendProtocolToGS(null, 64513, 4);
    }
    /// <summary>
    /// 返回游历基本信息
    /// </summary>
    /// <param name="data"></param>
    void AckTravelBasicInfo(NetEventData data)
    {
        // A failed or empty reply leaves the cached info and the mode fields unchanged and raises
        // nothing.
        if (data != null && data.head.uMsgErrno == 0)
        {
            NGAckTravelBasicInfo mdata = new NGAckTravelBasicInfo();
            CommonFunc.ReadMSGByStream<NGAckTravelBasicInfo>(mdata, data.buf);
            mNGAckTravelBasicInfo = mdata;
            // The scene name is looked up from the tower level and cached, for
            // ToTravelSceneFadeInSceneLoadingEnd and the mode-2 path to use.
            TravelScene.SceneNameMain = Game.GetDBManager().getTravelGroupShow((int)mdata.towerlevel).SceneId;
            // Mode 0 is a plain refresh. With bol set, as AckTravelNextLevel does, it raises the
            // next-level message ID; otherwise it raises the basic-info ID.
            if (sReqTravelBasicInfosign == 0)
            {
                if (sReqTravelBasicInfobol)
                {
                    SendNotification(64528);
                }
                else
                {
                    SendNotification(64514);
                }
            }
            else if (sReqTravelBasicInfosign == 1)
            {
                // Mode 1 follows a rejected battle commit. It asks for a loading fade and passes
                // ToTravelSceneFadeInSceneLoadingEnd as the delegate to call when the fade-in
                // ends.
                SendNotification(1245186, new TopLoadingWnd.SceneLoadingFadeInEnd(ToTravelSceneFadeInSceneLoadingEnd));
            }
            else if (sReqTravelBasicInfosign == 2)
            {
                // Mode 2 follows a rejected battle start. It sets the travel scene's map,
                // re-raises the stored start reply, and repeats the lineup save from
                // AckTravelGetGround's success path.
                TravelScene rs = Game.GetScenesManager().GetTravelScene();
                rs.SetScene(TravelScene.SceneNameMain);
                SendNotification(64516, AckTravelGetGroundData);
                PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                object[] obs = {
                getStarHero[0],
                getStarHero[1],
                getStarHero[2],
                getStarHero[3],
                getStarHero[4],
                getStarHero[5]
            };
                // Same key and value layout as in AckTravelGetGround.
                var pskey = string.Format("{0}{1}{2}{3}", monsterNum, Game.GetDBManager().getTravelMonster((int)curMonsterID).AvailableHeroNum, playerProxy.playerBaseInfo.userID, 140u);
                var psvalue = string.Format("{0},{1},{2},{3},{4},{5}", obs);
                PlayerPrefs.SetString(pskey, psvalue);
                // inFight is only ever set to true, here and in AckTravelGetGround.
                inFight = true;
            }
        }
    }
    /// <summary>
    /// 请求战场发布
    /// </summary>
    public void ReqTravelGetGround(uint unMonsterID, List<uint> list, uint unMonsterNum)
    {
        // The list is copied, so later changes by the caller don't alter the saved lineup. These
        // fields are stored before the size check, so a short list still replaces them even though
        // nothing is sent.
        getStarHero = new List<uint>(list);
        curMonsterID = unMonsterID;
        monsterNum = unMonsterNum;
        NGReqTravelGetGround data = new NGReqTravelGetGround();
        // Exactly six slots are sent. Entries after the sixth are ignored, and fewer than six logs
        // an error and sends nothing.
        if (list.Count < 6)
        {
            Debug.LogError("上阵阵容人数异常，list.Count = " + list.Count);
            return;
        }
        data.hero1 = list[0];
        data.hero2 = list[1];
        data.hero3 = list[2];
        data.hero4 = list[3];
        data.hero5 = list[4];
        data.hero6 = list[5];
        data.monster = unMonsterID;
        MemoryStream ms = CommonFunc.GetMSGStream<NGReqTravelGetGround>(data);
        Game.GetNetManager().SendProtocolToGS(ms, 64515, 4);
        ms = null;
        data = null;
    }
    /// <summary>
    /// 返回可以开始战斗
    /// </summary>
    /// <param name="data"></param>
    void AckTravelGetGround(NetEventData data)
    {
        if (data == null)
        {
            return;
        }
        // The reply is cached even on failure, because the mode-2 path of AckTravelBasicInfo
        // re-raises it after the refetch.
        AckTravelGetGroundData = data;
        if (data.head.uMsgErrno == 0)
        {
            SendNotification(64516, AckTravelGetGroundData);
            PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            object[] obs = {
                getStarHero[0],
                getStarHero[1],
                getStarHero[2],
                getStarHero[3],
                getStarHero[4],
                getStarHero[5]
            };
            // The key joins monster count, the monster's AvailableHeroNum, user ID and 140 with no
            // separator. For example, 3, 6 and 1001 give "361001140". The value lists the six hero
            // IDs separated by commas, such as "11,12,13,14,15,16".
            var pskey = string.Format("{0}{1}{2}{3}", monsterNum, Game.GetDBManager().getTravelMonster((int)curMonsterID).AvailableHeroNum, playerProxy.playerBaseInfo.userID, 140u);
            var psvalue = string.Format("{0},{1},{2},{3},{4},{5}", obs);
            PlayerPrefs.SetString(pskey, psvalue);
            inFight = true;
        }
        else
        {
            // On a server error, basic info is refetched in mode 2 so the start steps run after
            // the refresh.
            ReqTravelBasicInfo(false, 2);
        }
    }
    /// <summary>
    /// 请求战场结果
    /// </summary>
    public void ReqTravelCommitGround(byte[] fightbuf)
    {
        NGReqTravelCommitGround data = new NGReqTravelCommitGround();
        data.record = fightbuf;
        // The length is stored as a ushort, so it matches the record only when the record is at
        // most 65535 bytes.
        data.buffLen = (ushort)fightbuf.Length;
        MemoryStream ms = CommonFunc.GetMSGStream<NGReqTravelCommitGround>(data);
        Game.GetNetManager().SendProtocolToGS(ms, 64517, 4);
    }
    /// <summary>
    /// 返回游历战斗成功、失败
    /// </summary>
    /// <param name="data"></param>
    void AckTravelCommitGround(NetEventData data)
    {
        if (data == null)
        {
            return;
        }
        if (data.head.uMsgErrno == 0)
        {
            // On failure, mode 1 refetches basic info and then fades back into the travel scene.
            SendNotification(64518);
        }
        else
        {
            ReqTravelBasicInfo(false, 1);
        }
    }
    /// <summary>
    /// 游历战斗成功进入游历
    /// </summary>
    public void ToTravelSceneFadeInSceneLoadingEnd()
    {
        // Reuses the scene name cached by AckTravelBasicInfo, setting the map before entering the
        // scene.
        TravelScene scene = Game.GetScenesManager().GetTravelScene();
        scene.SetScene(TravelScene.SceneNameMain);
        scene.EnterScene(TravelScene.NAME);
    }
    /// <summary>
    /// 请求重置游历
    /// </summary>
    public void ReqTravelReset()
    {
        Game.GetNetManager().SendProtocolToGS(null, 64519, 4);
    }
    /// <summary>
    /// 返回重置游历消息
    /// </summary>
    /// <param name="data"></param>
    void AckTravelReset(NetEventData data)
    {
        if (data != null && data.head.uMsgErrno == 0)
        {
            // The reset is applied locally, without rereading basic info: the fallen-hero list is
            // emptied and every monster's count is set to 0. This needs a cached basic-info reply.
            mNGAckTravelBasicInfo.heros.Clear();
            for (int i = 0; i < mNGAckTravelBasicInfo.monster.Count; i++)
            {
                mNGAckTravelBasicInfo.monster[i].count = 0;
            }
            SendNotification(64520);
        }
    }
    /// <summary>
    /// 请求领取通关奖励
    /// </summary>
    public void ReqTravelGetLevelrAward()
    {
        Game.GetNetManager().SendProtocolToGS(null, 64521, 4);
    }
    /// <summary>
    /// 返回领取通关状态
    /// </summary>
    /// <param name="data"></param>
    void AckTravelGetLevelAward(NetEventData data)
    {
        if (data != null && data.head.uMsgErrno == 0)
        {
            NGAckTravelGetLevelAward mdata = new NGAckTravelGetLevelAward();
            CommonFunc.ReadMSGByStream<NGAckTravelGetLevelAward>(mdata, data.buf);
            // Marks the level award as taken in the cached info.
            mNGAckTravelBasicInfo.gotaward = (byte)1;
            // The list is rebuilt from every table entry whose TowerId lies in the inclusive
            // start..stop range of the reply. For example, start 1 and stop 3 collects the awards
            // of towers 1, 2 and 3, and equal items from different towers stay separate entries.
            mTravelGetLevelAwardList.Clear();
            foreach (var item in Game.GetDBManager().TravelAwardDic().Values)
            {
                if (mdata.start <= item.TowerId && mdata.stop >= item.TowerId)
                {
                    item.Award.ForEach(x =>
                    {
                        mTravelGetLevelAwardList.Add(x);
                    });
                }
            }
            SendNotification(64522);
        }
    }
    /// <summary>
    /// 请求通关奖励状态
    /// </summary>
    public void ReqTravelStageAwardStatus()
    {
        Game.GetNetManager().SendProtocolToGS(null, 64523, 4);
    }
    /// <summary>
    /// 返回通关奖励状态
    /// </summary>
    /// <param name="data"></param>
    void AckTravelStageAwardStatus(NetEventData data)
    {
        if (data != null && data.head.uMsgErrno == 0)
        {
            NGAckTravelStageAwardStatus mdata = new NGAckTravelStageAwardStatus();
            CommonFunc.ReadMSGByStream<NGAckTravelStageAwardStatus>(mdata, data.buf);
            // Each ID is stored as both key and value. This dictionary is never cleared, so IDs
            // stay until AckTravelGetStageAward removes them.
            mdata.got.ForEach(x =>
            {
                mTravelHasStageAwardDic[x] = x;
            });

            // The award table is copied only while the list is empty. Later replies keep the same
            // list and only sort it again.
            if (mTravelStageAwardList.Count <= 0)
            {
                mTravelStageAwardList = new List<TravelStageAward>(Game.GetDBManager().TravelStageAwardDic().Values);
            }
            // CompareList sorts the list by ascending TowerId.
            mTravelStageAwardList.Sort(CompareList);
            SendNotification(64524);
        }
    }
    /// <summary>
    /// 请求领取关卡关卡
    /// </summary>
    public void ReqTravelGetStageAward(uint tower, ErrorCodeWnd.ItemCoinCollect itemCoinCollect1)
    {
        // Kept for AckTravelGetStageAward; each request overwrites it.
        this.itemCoinCollect = itemCoinCollect1;
        NGReqTravelGetStageAward data = new NGReqTravelGetStageAward();
        data.tower = tower;
        MemoryStream ms = CommonFunc.GetMSGStream<NGReqTravelGetStageAward>(data);
        Game.GetNetManager().SendProtocolToGS(ms, 64525, 4);
        ms = null;
        data = null;
    }
    /// <summary>
    /// 返回领取关卡奖励状态
    /// </summary>
    /// <param name="data"></param>
    void AckTravelGetStageAward(NetEventData data)
    {
        if (data != null && data.head.uMsgErrno == 0)
        {
            NGAckTravelGetStageAward mdata = new NGAckTravelGetStageAward();
            CommonFunc.ReadMSGByStream<NGAckTravelGetStageAward>(mdata, data.buf);
            // The tower leaves the claimable set. A tower that is not in the set only logs an
            // error, and the flight effect and notification still run.
            if (mTravelHasStageAwardDic.ContainsKey(mdata.tower))
            {
                mTravelHasStageAwardDic.Remove(mdata.tower);
            }
            else
            {
                Debug.LogError("游历通关奖励状态异常，领取了一个不存在的奖励" + mdata.tower);
            }
            RecyclingProxy recyclingProxy = Facade.RetrieveProxy(RecyclingProxy.NAME) as RecyclingProxy;
            // The coin-flight effect runs only when a recycling proxy is registered and a collect
            // object was passed with the request.
            if (recyclingProxy != null)
            {
                if (itemCoinCollect != null)
                    recyclingProxy.SetFlyGift(itemCoinCollect);
            }
            SendNotification(64526);
        }
    }
    /// <summary>
    /// 请求继续游历
    /// </summary>
    public void ReqTravelNextLevel()
    {
        Game.GetNetManager().SendProtocolToGS(null, 64527, 4);
    }
    /// <summary>
    /// 返回继续游历
    /// </summary>
    /// <param name="data"></param>
    void AckTravelNextLevel(NetEventData data)
    {
        if (data != null && data.head.uMsgErrno == 0)
        {
            // On success, basic info is refreshed with bol set, so that reply raises the
            // next-level message ID.
            ReqTravelBasicInfo(true, 0);
        }
    }
    /// <summary>
    /// 请求排行榜
    /// </summary>
    public void ReqTravelRank()
    {
        Game.GetNetManager().SendProtocolToGS(null, 64529, 4);
    }
    /// <summary>
    /// 返回排行榜
    /// </summary>
    /// <param name="data"></param>
    void AckTravelRank(NetEventData data)
    {
        if (data != null && data.head.uMsgErrno == 0)
        {
            NGAckTravelRank mdata = new NGAckTravelRank();
            CommonFunc.ReadMSGByStream<NGAckTravelRank>(mdata, data.buf);
            List<RoleFormReqForms> rankedRoles = new List<RoleFormReqForms>();
            // The dictionary is rebuilt from scratch and keyed by role ID, so a repeated ID keeps
            // its last entry.
            mTravelRoleRankDic.Clear();
            mdata.uid.ForEach(x =>
            {
                mTravelRoleRankDic[x.id] = x;
            });
            // Entries with ID 0 stay in the dictionary but are not sent in the role-forms request.
            for (int i = 0; i < mdata.uid.Count; i++)
            {
                RoleFormReqForms roleFormReqForms = new RoleFormReqForms();
                roleFormReqForms.dwUserId = mdata.uid[i].id;
                if (roleFormReqForms.dwUserId != 0)
                {
                    rankedRoles.Add(roleFormReqForms);
                }
            }
            // Session ID 64512 tags this request, and RetrunAckTravelRankInfo only accepts replies
            // that carry it. 1 is passed as byShowInfoOnly.
            SendReqFormsInfoList(64512u, rankedRoles, 1);
        }
    }
    /// <summary>
    /// 请求角色信息列表
    /// </summary>
    void SendReqFormsInfoList(uint dwSessionId, List<RoleFormReqForms> forms, byte byShowInfoOnly = 0)
    {
        // Each form is appended to the request's user list in its existing order.
        NGReqRoleFormsInfo data = new NGReqRoleFormsInfo();
        data.dwSessionId = dwSessionId;
        data.byShowInfoOnly = byShowInfoOnly;
        for (int i = 0; i < forms.Count; i++)
        {
            data.vecUserId.Add(forms[i]);
        }
        MemoryStream ms = CommonFunc.GetMSGStream<NGReqRoleFormsInfo>(data);
        Game.GetNetManager().SendProtocolToGS(ms, 45577, 4);
        data = null;
        ms = null;
    }
    /// <summary>
    /// 角色的阵型信息
    /// </summary>
    /// <param name="data"></param>
    void RetrunAckTravelRankInfo(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                NGAckRoleFormsInfo mdata = new NGAckRoleFormsInfo();
                CommonFunc.ReadMSGByStream<NGAckRoleFormsInfo>(mdata, data.buf);
                // Replies that carry any other session ID are ignored here.
                if (mdata.dwSessionId == 64512u)
                {
                    // The dictionary is keyed by roleId, so duplicate roles collapse into one
                    // entry. The list that follows is built from its values, so its order is the
                    // dictionary's enumeration order and may differ from the reply's order.
                    mTravelRankDic.Clear();
                    foreach (var item in mdata.vecShowInfoWithForms)
                    {
                        mTravelRankDic[item.showInfo.roleId] = item;
                    }
                    mTravelRankList.Clear();
                    mTravelRankList = new List<ShowInfoWithFormsList>(mTravelRankDic.Values);
                    SendNotification(64530);
                }
            }
        }
    }
    /// <summary>
    /// 请求关卡重打
    /// </summary>
    /// <param name="tower">关卡有tower就行</param>
    public void ReqTravelReportSummary(uint tower)
    {
        NGReqTravelReportSummary data = new NGReqTravelReportSummary();
        // The tower is sent in the request's uid field.
        data.uid = tower;
        MemoryStream ms = CommonFunc.GetMSGStream<NGReqTravelReportSummary>(data);
        Game.GetNetManager().SendProtocolToGS(ms, 64531, 4);
        data = null;
        ms = null;
    }
    /// <summary>
    /// 请求关卡重打返回
    /// </summary>
    /// <param name="data"></param>
    void AckTravelReportSummary(NetEventData data)
    {
        if (data != null && data.head.uMsgErrno == 0)
        {
            NGAckTravelReportSummary mdata = new NGAckTravelReportSummary();
            CommonFunc.ReadMSGByStream<NGAckTravelReportSummary>(mdata, data.buf);
            // The reply's list replaces the previous one as the same object, without a copy.
            mTravelReportSummaryList = mdata.monster;
            SendNotification(64532);
        }
    }
    /// <summary>
    /// 关卡重打记录
    /// </summary>
    /// <param name="tower"></param>
    /// <param name="monster"></param>
    /// <param name="mode"></param>
    public void ReqTravelReport(uint tower, uint monster, uint mode)
    {
        NGReqTravelReport data = new NGReqTravelReport();
        data.tower = tower;
        data.monster = monster;
        data.mode = mode;
        MemoryStream ms = CommonFunc.GetMSGStream<NGReqTravelReport>(data);
        Game.GetNetManager().SendProtocolToGS(ms, 64533, 4);
        data = null;
        ms = null;
    }
    /// <summary>
    /// 关卡重打记录返回
    /// </summary>
    /// <param name="data"></param>
    void AckTravelReport(NetEventData data)
    {
        if (data != null && data.head.uMsgErrno == 0)
        {
            NGAckTravelReport mdata = new NGAckTravelReport();
            CommonFunc.ReadMSGByStream<NGAckTravelReport>(mdata, data.buf);
            BattleScene battleScene = Game.GetScenesManager().GetBattleScene();
            // The raw report bytes are passed as they are to the battle scene's
            // EnterTravelFightReport.
            battleScene.EnterTravelFightReport(mdata.reportBuff);
        }
    }

    /// <summary>
    /// Comparison for List.Sort that returns a negative value when the first argument's TowerId is
    /// smaller, which gives ascending order.
    /// </summary>
    int CompareList(TravelStageAward b, TravelStageAward a)
    {
        return b.TowerId.CompareTo(a.TowerId);
    }
}
