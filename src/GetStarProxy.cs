/*
 * Acts as the network proxy for the tower mode. HandleMSG routes each reply by message ID to a
 * RetrunAck handler, which decodes the protobuf body, updates the proxy's public state and usually
 * posts a matching S_ notification for views; the Send methods build requests to the game server.
 * Base info fills the floor, monster and reward-state fields, which the sweep, reset and gift
 * replies later change in place. A fight request caches the lineup, monster and gift in fields
 * that the fight reply then writes to PlayerPrefs. Rankings take two round trips: the rank reply
 * stores entries by user ID and asks for their formations, and only the formation reply fills the
 * list and notifies.
 */
using SanGuo.DB;
using SanGuo.Protocol;
using System.Collections.Generic;
using System.IO;
using CALNEREN.Interfaces;

using UnityEngine;

public class GetStarProxy : NetProxy
{
    public static string NAME = "GetStarProxy";
    public bool isRecvData = false;

    public bool isShowFightReport = false;

    //数据
    public SanGuo.Protocol.NGAckGetStarBaseInfo mGetStarBaseInfo;
    /// <summary>
    /// Holds one entry per floor from the tower award table, with unStatus copied from the server.
    /// It is 0 when the server sent nothing for that floor, 1 counts as claimable in
    /// CanGetGiftGetStar, and 2 is set after a claim reply.
    /// </summary>
    public List<SanGuo.Protocol.TGiftList> mTowerAwardList = new List<SanGuo.Protocol.TGiftList>();

    public SanGuo.Protocol.NGAckGetStarSweet mGetStarSweet;


    public SanGuo.Protocol.NGAckGetStarFightLog mGetStarFightLog;

    /// <summary>
    /// Monster IDs seen with status 2 on the first base-info load, stored as both key and value so
    /// the dictionary works as a set; the reset reply empties it.
    /// </summary>
    public Dictionary<uint, uint> mNPCDieList = new Dictionary<uint, uint>();
    // 当前挑战怪物xml编号
    public int mNowWartoNPC;
    // 服务器传回的当前挑战层
    public int mGetStarNowFloor;
    //当前需要显示的层
    public int mGetStarNowFloorShow;



    public SanGuo.Protocol.NGAckGetStarRank mTGetStarRank;
    public List<GetStarRankInfo> mTGetStarRankinfoList = new List<GetStarRankInfo>();
    Dictionary<uint, GetStarRankInfo> mTGetStarRankinfoDic = new Dictionary<uint, GetStarRankInfo>();

    /// <summary>
    /// Keyed by monster ID and rebuilt from scratch by each GetTGetStarRankList call.
    /// </summary>
    Dictionary<uint, GetStarFightLog> mGetStarFightLogList = new Dictionary<uint, GetStarFightLog>();
    /// <summary>
    /// Pairs the two kinds of record kept per monster: lowpower holds the type-1 entry and lowround
    /// the type-2 entry from the fight-log reply.
    /// </summary>
    public class GetStarFightLog
    {
        public SanGuo.Protocol.TFightLog lowpower = new SanGuo.Protocol.TFightLog();
        public SanGuo.Protocol.TFightLog lowround = new SanGuo.Protocol.TFightLog();
    }
    public bool mOpenGetStarFightLog = false;
    /// <summary>
    /// Joins a rank entry with the formation data that arrives in a later, separate reply; roleform
    /// stays an empty object until that reply names the same user.
    /// </summary>
    public class GetStarRankInfo
    {
        public SanGuo.Protocol.TGetStarRank roleRank = new SanGuo.Protocol.TGetStarRank();
        public SanGuo.Protocol.ShowInfoWithFormsList roleform = new SanGuo.Protocol.ShowInfoWithFormsList();
    }

    /// <summary>
    /// Groups the last fight-log reply by monster and returns a fresh list, so callers can change
    /// the list without touching the dictionary. It reads mGetStarFightLog directly, so a fight-log
    /// reply must have arrived first. Example: entries (monster 7, type 1), (monster 7, type 2) and
    /// (monster 9, type 1) give two items: one for 7 with both fields set, and one for 9 with only
    /// lowpower set.
    /// </summary>
    public List<GetStarFightLog> GetTGetStarRankList()
    {
        mGetStarFightLogList.Clear();
        for (int i = 0; i < mGetStarFightLog.vecFihtLogList.Count; i++)
        {
            // Entries of any type other than 1 or 2 are skipped; a later entry of the same type
            // for the same monster replaces the earlier one.
            if (mGetStarFightLog.vecFihtLogList[i].unType == 1)
            {
                if (!mGetStarFightLogList.ContainsKey(mGetStarFightLog.vecFihtLogList[i].unMonster))
                {
                    mGetStarFightLogList[mGetStarFightLog.vecFihtLogList[i].unMonster] = new GetStarFightLog();
                }
                mGetStarFightLogList[mGetStarFightLog.vecFihtLogList[i].unMonster].lowpower = mGetStarFightLog.vecFihtLogList[i];
            }
            else if (mGetStarFightLog.vecFihtLogList[i].unType == 2)
            {
                if (!mGetStarFightLogList.ContainsKey(mGetStarFightLog.vecFihtLogList[i].unMonster))
                {
                    mGetStarFightLogList[mGetStarFightLog.vecFihtLogList[i].unMonster] = new GetStarFightLog();
                }
                mGetStarFightLogList[mGetStarFightLog.vecFihtLogList[i].unMonster].lowround = mGetStarFightLog.vecFihtLogList[i];
            }
        }
        // The order follows the dictionary's values, not the order of the reply.
        return new List<GetStarFightLog>(mGetStarFightLogList.Values);
    }
    /// <summary>
    /// 怪物数据
    /// </summary>
    public bool inFight = false;
    /// <summary>
    /// curFightLayer, curMonsterID and the private fields below are set by SendAckGetStarFight and
    /// read by the fight reply handler, so a fight request must come before its reply.
    /// </summary>
    public uint curFightLayer = 0;
    public uint curMonsterID = 0;
    uint monsterNum = 0;
    List<uint> getStarHero = new List<uint>();

    uint giftID = 0;

    List<int> mListMSGInitersts = new List<int> { (int)NET_ID_DEFINE.ID.AckGetStarBaseInfo, (int)NET_ID_DEFINE.ID.AckGetStarSweet, (int)NET_ID_DEFINE.ID.AckGetStarReset, (int)NET_ID_DEFINE.ID.AckGetStarGift, (int)NET_ID_DEFINE.ID.AckGetStarFight, (int)NET_ID_DEFINE.ID.AckGetStarCommitFight, (int)NET_ID_DEFINE.ID.AckGetStarFightLog, (int)NET_ID_DEFINE.ID.AckGetStarRank, (int)NET_ID_DEFINE.ID.AckGetStarBattleReport, (int)NET_ID_DEFINE.ID.AckRoleFormsInfo };
    public override IList<int> ListMSGInterests()
    {
        return mListMSGInitersts;
    }
    /// <summary>
    /// Routes each reply by notification ID. The body is cast to NetEventData, and each handler
    /// checks it for null and for a zero error number before decoding. IDs not matched here are
    /// ignored.
    /// </summary>
    public override void HandleMSG(INotification notification)
    {
        NetEventData stream = notification.Body as NetEventData;
        if (notification.ID == (int)NET_ID_DEFINE.ID.AckGetStarBaseInfo)//获取爬塔基础信息返回
        {
            RetrunAckGetStarBaseInfo(stream);

        }
        else if (notification.ID == (int)NET_ID_DEFINE.ID.AckGetStarSweet)//通知前端挂机免费次数
        {
            RetrunAckGetStarSweet(stream);
        }
        else if (notification.ID == (int)NET_ID_DEFINE.ID.AckGetStarReset)//重置基础信息返回
        {
            RetrunAckGetStarReset(stream);
        }
        else if (notification.ID == (int)NET_ID_DEFINE.ID.AckGetStarGift)//领取奖励返回
        {
            RetrunAckGetStarGift(stream);
        }
        else if (notification.ID == (int)NET_ID_DEFINE.ID.AckGetStarFight)//前端挑战怪物
        {
            RetrunAckGetStarFight(stream);
        }
        else if (notification.ID == (int)NET_ID_DEFINE.ID.AckGetStarCommitFight)
        {
            RetrunAckGetStarCommitFight(stream);
        }
        else if (notification.ID == (int)NET_ID_DEFINE.ID.AckGetStarFightLog)//战斗记录
        {
            RetrunAckGetStarFightLog(stream);
        }
        else if (notification.ID == (int)NET_ID_DEFINE.ID.AckGetStarRank)
        {
            //AckGetStarRank
            RetrunAckGetStarRank(stream);

        }
        else if (notification.ID == (int)NET_ID_DEFINE.ID.AckGetStarBattleReport)
        {
            RetrunAckGetStarBattleReport(stream);
        }
        else if (notification.ID == (int)NET_ID_DEFINE.ID.AckRoleFormsInfo)
        {
            RetrunAckGetStarRankInfo(stream);
        }
    }



    #region   获取基本信息
    /// <summary>
    /// 获取基本信息
    /// </summary>
    public void SendAckGetStarBaseInfo(uint unLayer)
    {
    }

    /// <summary>
    /// 获取基本信息
    /// </summary>
    public void SendAckGetStarBaseInfo()
    {
        // Sends with no body; the reply arrives as ID 61442 and is handled by
        // RetrunAckGetStarBaseInfo.
        Game.GetNetManager().SendProtocolToGS(null, NetEvent.C_NGReqGetStarBaseInfo, E_MsgSrc.E_MsgSrc_Native);
    }
    //外部接口
    public bool CanGetGiftGetStar()
    {
        // True as soon as any floor has status 1; an empty list, as before the first base-info
        // reply, gives false.
        for (int i = 0; i < mTowerAwardList.Count; i++)
        {
            if (mTowerAwardList[i].unStatus == 1)
                return true;
        }

        return false;
    }

    // 外部接口 外部调用
    // 是否可以扫荡
    public bool CanSweepGetStar()
    {
        if (GetSweepGetStarLessTime() > 0)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 剩余次数
    /// </summary>
    /// <returns></returns>
    public int GetSweepGetStarLessTime()
    {
        // Before base info arrives there is no count to subtract, so no sweeps are offered.
        if (mGetStarBaseInfo == null)
            return 0;
        PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        VIPProxy vipProxy = Facade.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
        // Subtracts unRemainSweetCount, which each successful sweep reply raises by one, from the
        // VIP allowance. Example: an allowance of 5 with a count of 2 gives 3. A count above the
        // allowance gives a negative value, which CanSweepGetStar treats as none left.
        return vipProxy.GetFunctionNumByVIPLv(VipBase.EnumKeys.GetStarSweepingTimes) - (int)mGetStarBaseInfo.unRemainSweetCount;
    }

    /// <summary>
    /// Replaces the stored base info and rebuilds the award list from the local table, so every
    /// configured floor appears even when the server lists none of its rewards.
    /// </summary>
    private void RetrunAckGetStarBaseInfo(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                NGAckGetStarBaseInfo ngAckGetStarBaseInfo = new NGAckGetStarBaseInfo();
                CommonFunc.ReadMSGByStream<NGAckGetStarBaseInfo>(ngAckGetStarBaseInfo, data.buf);
                // Records whether this is the first reply since the proxy started; only then is
                // the defeated-monster set seeded below.
                bool first = false;
                if (mGetStarBaseInfo == null)
                    first = true;
                mGetStarBaseInfo = ngAckGetStarBaseInfo;
                mTowerAwardList.Clear();
                foreach (var item in DBStore.instance.TowerAwardDic().Values)
                {
                    SanGuo.Protocol.TGiftList tg = new SanGuo.Protocol.TGiftList();
                    tg.unLayer = (uint)item.TowerId;
                    tg.unStatus = 0;
                    mTowerAwardList.Add(tg);
                }

                // Overlays the server statuses on the table entries by matching layer. A server
                // layer missing from the table is dropped, and a table layer missing from the
                // server stays at 0.
                for (int i = 0; i < mGetStarBaseInfo.vecGift.Count; i++)
                {
                    for (int j = 0; j < mTowerAwardList.Count; j++)
                    {
                        if (mGetStarBaseInfo.vecGift[i].unLayer == mTowerAwardList[j].unLayer)
                        {
                            mTowerAwardList[j].unStatus = mGetStarBaseInfo.vecGift[i].unStatus;
                        }
                    }
                }
                mGetStarNowFloor = (int)mGetStarBaseInfo.unCurLayer;
                // The displayed floor is seeded from the server floor only while it is still 0, so
                // a floor the view has chosen survives later refreshes.
                if (mGetStarNowFloorShow == 0)
                {
                    mGetStarNowFloorShow = mGetStarNowFloor;
                }
                // Puts monsters in ascending ID order, whatever order the server used.
                mGetStarBaseInfo.vecMonster.Sort(CompareList);
                // After a reset the set has been cleared and this flag is false, so the reload
                // leaves the set empty.
                if (first)
                {
                    for (int i = 0; i < mGetStarBaseInfo.vecMonster.Count; i++)
                    {
                        if (mGetStarBaseInfo.vecMonster[i].unMosterStatus == (int)SanGuo.Protocol.Protocol.MonterStatus.MONSTERSTATUSDEFEATED)
                        {
                            mNPCDieList[mGetStarBaseInfo.vecMonster[i].unMosterID] = mGetStarBaseInfo.vecMonster[i].unMosterID;
                        }
                    }
                }
                SendNotification(NetEvent.S_NGAckGetStarBaseInfo);
            }
        }
    }
    /// <summary>
    /// Comparison for List.Sort: compares the first argument's ID to the second's, which gives
    /// ascending monster ID.
    /// </summary>
    private int CompareList(TCurMonsterList b, TCurMonsterList a)
    {
        return b.unMosterID.CompareTo(a.unMosterID);
    }
    #endregion
    #region  扫荡完当前层怪物
    /// <summary>
    /// 扫荡完当前层怪物
    /// </summary>
    public void SendAckGetStarSweet()
    {
        // Sends with no body; a successful reply stores the sweep result and raises the used
        // count.
        Game.GetNetManager().SendProtocolToGS(null, NetEvent.C_NGReqGetStarSweet, E_MsgSrc.E_MsgSrc_Native);
    }

    private void RetrunAckGetStarSweet(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {

                NGAckGetStarSweet ngAckGetStarSweet = new NGAckGetStarSweet();
                CommonFunc.ReadMSGByStream<NGAckGetStarSweet>(ngAckGetStarSweet, data.buf);
                mGetStarSweet = ngAckGetStarSweet;
                // Counts the sweep just done, so GetSweepGetStarLessTime drops by one without a
                // fresh base-info request; this needs base info to be loaded already.
                mGetStarBaseInfo.unRemainSweetCount++;
                SendNotification(NetEvent.S_NGAckGetStarSweet);
            }
        }
    }
    #endregion

    #region 重置
    /// <summary>
    /// 重置
    /// </summary>
    public void SendAckGetStarReset()
    {
        Game.GetNetManager().SendProtocolToGS(null, NetEvent.C_NGReqGetStarReset, E_MsgSrc.E_MsgSrc_Native);
    }

    private void RetrunAckGetStarReset(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                // Forgets defeated monsters, then reloads base info so floor, monsters and rewards
                // come from the server's reset state.
                mNPCDieList.Clear();
                SendAckGetStarBaseInfo();
            }
        }
    }
    #endregion

    #region  获取领取宝箱
    /// <summary>
    /// Target for the reward fly-in effect, kept from the last gift request until its reply; a
    /// newer request overwrites it.
    /// </summary>
    ErrorCodeWnd.ItemCoinCollect itemCoinCollect;
    //外部接口 获取领取宝箱
    /// <summary>
    /// 获取领取宝箱
    /// </summary>
    public void SendAckGetStarGift(uint unLayer, ErrorCodeWnd.ItemCoinCollect itemCoinCollect1)
    {
        itemCoinCollect = itemCoinCollect1;
        NGReqGetStarGift getStarGift = new NGReqGetStarGift();
        getStarGift.unLayer = unLayer;
        MemoryStream sendStream = CommonFunc.GetMSGStream<NGReqGetStarGift>(getStarGift);
        Game.GetNetManager().SendProtocolToGS(sendStream, NetEvent.C_NGReqGetStarGift, E_MsgSrc.E_MsgSrc_Native);
        Debug.Log("Send.ms = " + sendStream);
        sendStream = null;
        getStarGift = null;
    }

    /// <summary>
    /// Marks every floor whose layer matches the reply as claimed (2), then plays the fly-in effect
    /// only if both the recycling proxy and a target exist.
    /// </summary>
    private void RetrunAckGetStarGift(NetEventData data)
    {
        //AckGetStarGift
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {

                NGAckGetStarGift NGAckGetStarGift = new NGAckGetStarGift();
                CommonFunc.ReadMSGByStream<NGAckGetStarGift>(NGAckGetStarGift, data.buf);
                for (int i = 0; i < mTowerAwardList.Count; i++)
                {
                    if (mTowerAwardList[i].unLayer == NGAckGetStarGift.unLayer)
                    {
                        mTowerAwardList[i].unStatus = 2;
                    }
                }

                RecyclingProxy recyclingProxy = Facade.RetrieveProxy(RecyclingProxy.NAME) as RecyclingProxy;
                if(recyclingProxy != null&&itemCoinCollect!=null)
                    recyclingProxy.SetFlyGift(itemCoinCollect);
                SendNotification(NetEvent.S_NGAckGetStarGift);

            }
            
        }
    }

    #endregion 获取领取宝箱

    #region 外部接口挑战th
    /// <summary>
    /// Stores the lineup, floor, monster, monster count and gift in fields before sending, because
    /// the reply carries none of them but needs them to save the lineup.
    /// </summary>
    public void SendAckGetStarFight(uint unLayer, uint unMonsterID, uint unGiftID, List<uint> list, uint unMonsterNum)
    {
        // Copies the list, so later changes by the caller do not alter the saved lineup.
        getStarHero = new List<uint>(list);
        curFightLayer = unLayer;
        curMonsterID = unMonsterID;
        this.monsterNum = unMonsterNum;
        this.giftID = unGiftID;
        NGReqGetStarFight getStarFight = new NGReqGetStarFight();
        getStarFight.unLayer = unLayer;
        getStarFight.unMonsterID = unMonsterID;
        getStarFight.unGiftID = unGiftID;

        list.ForEach(x =>
        {
            getStarFight.Form.Add(x);
        }
        );
        MemoryStream memoryStream = CommonFunc.GetMSGStream<NGReqGetStarFight>(getStarFight);
        Game.GetNetManager().SendProtocolToGS(memoryStream, NetEvent.C_NGReqGetStarFight, E_MsgSrc.E_MsgSrc_Native);
        Debug.Log("Send.ms = " + memoryStream);
        memoryStream = null;
        getStarFight = null;
    }

    /// <summary>
    /// On success, first forwards the raw reply to listeners, then saves the lineup under a
    /// per-player key and marks the fight as started.
    /// </summary>
    private void RetrunAckGetStarFight(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                this.SendNotification(NetEvent.S_NGAckGetStarFight, data);
                PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                // Takes the first six hero IDs of the cached lineup; a lineup shorter than six
                // throws here, after the notification has already gone out.
                object[] herolist = new object[] { getStarHero[0], getStarHero[1], getStarHero[2], getStarHero[3], getStarHero[4], getStarHero[5] };
                // The key joins the monster count, the tower entry's AvailableHeroNum and the user
                // ID with no separator. Example: count 3, AvailableHeroNum 5 and user 1001 give
                // "351001", and the lineup is stored as "a,b,c,d,e,f".
                string herokey = string.Format("{0}{1}{2}", monsterNum, DBStore.instance.getTower((int)curMonsterID).AvailableHeroNum, playerProxy.playerBaseInfo.userID);
                string heroValue = string.Format("{0},{1},{2},{3},{4},{5}", herolist);
                PlayerPrefs.SetString(herokey, heroValue);
                // The gift ID goes under the same key with "Skill" appended, for example
                // "351001Skill", so the lineup and the gift can be read back as a pair.
                PlayerPrefs.SetString(string.Format("{0}Skill", herokey), giftID.ToString());
                inFight = true;
            }
        }
    }
    #endregion
    #region   外部接口获取战斗记录
    /// <summary>
    /// Requests fight records for one floor; the reply replaces mGetStarFightLog, which
    /// GetTGetStarRankList then groups.
    /// </summary>
    public void SendAckGetStarFightLog(uint unLayer)
    {
        NGReqGetStarFightLog getFightLog;
        getFightLog = new NGReqGetStarFightLog();
        getFightLog.unLayer = unLayer;
        MemoryStream memoryStream = CommonFunc.GetMSGStream<NGReqGetStarFightLog>(getFightLog);
        Game.GetNetManager().SendProtocolToGS(memoryStream, NetEvent.C_NGReqGetStarFightLog, E_MsgSrc.E_MsgSrc_Native);
        Debug.Log("Send.ms = " + memoryStream);
        memoryStream = null;
        getFightLog = null;
    }
    private void RetrunAckGetStarFightLog(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                NGAckGetStarFightLog ngAckGetStarFightLog = new NGAckGetStarFightLog();
                CommonFunc.ReadMSGByStream<NGAckGetStarFightLog>(ngAckGetStarFightLog, data.buf);
                mGetStarFightLog = ngAckGetStarFightLog;
                SendNotification(NetEvent.S_NGAckGetStarFightLog);
            }
        }
    }
    #endregion
    #region  提交战斗录像
    /// <summary>
    /// Submits a fight recording together with its length. The cast keeps only the low 16 bits, so
    /// a 70000-byte buffer is sent with a length of 4464.
    /// </summary>
    public void SendAckGetStarCommitFight(uint unLayer, uint unMonsterID, byte[] fightbuf)
    {
        NGReqGetStarCommitFight getStarComment;
        getStarComment = new NGReqGetStarCommitFight();
        getStarComment.unLayer = unLayer;
        getStarComment.unMonsterID = unMonsterID;
        getStarComment.fightbuf = fightbuf;
        getStarComment.bufLen = (ushort)fightbuf.Length;


        MemoryStream memoryStream = CommonFunc.GetMSGStream<NGReqGetStarCommitFight>(getStarComment);
        Game.GetNetManager().SendProtocolToGS(memoryStream, NetEvent.C_NGReqGetStarCommitFight, E_MsgSrc.E_MsgSrc_Native);
        Debug.Log("Send.ms = " + memoryStream);
        memoryStream = null;
        getStarComment = null;
    }

    /// <summary>
    /// A success reply changes nothing here; only an error reply reaches views, through
    /// S_NGAckGetStarCommitFight.
    /// </summary>
    private void RetrunAckGetStarCommitFight(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
            }
            else
            {
                //提交战斗录像只有记录排名的作用 提交失败直接解发将返回邮箱可领取战斗记录 重新请求战斗记录列表
                SendNotification(NetEvent.S_NGAckGetStarCommitFight);
            }
        }
    }
    #endregion

    #region 获取战斗记录
    /// <summary>
    /// Asks for one stored fight by floor, monster, player uid and record type; the reply is
    /// replayed, not stored.
    /// </summary>
    public void SendAckGetStarBattleReport(uint unLayer, uint unMonsterID, uint uid, uint unType)
    {
        NGReqGetStarBattleReport getStarBattleReport = new NGReqGetStarBattleReport();
        getStarBattleReport.unLayer = unLayer;
        getStarBattleReport.unMonsterID = unMonsterID;
        getStarBattleReport.uid = uid;
        getStarBattleReport.unType = unType;
        MemoryStream memoryStream = CommonFunc.GetMSGStream<NGReqGetStarBattleReport>(getStarBattleReport);
        Game.GetNetManager().SendProtocolToGS(memoryStream, NetEvent.C_NGReqGetStarBattleReport, E_MsgSrc.E_MsgSrc_Native);
        Debug.Log("Send.ms = " + memoryStream);
        memoryStream = null;
        getStarBattleReport = null;
    }

    private void RetrunAckGetStarBattleReport(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                NGAckGetStarBattleReport ngAckGetStarBattleReport = new NGAckGetStarBattleReport();
                CommonFunc.ReadMSGByStream<NGAckGetStarBattleReport>(ngAckGetStarBattleReport, data.buf);
                BattleScene manager = Game.GetScenesManager().GetBattleScene();
                // The recording buffer goes straight to the battle scene; no state in this proxy
                // changes.
                manager.EnterStarFightReport(ngAckGetStarBattleReport.buf);
            }
        }
    }
    #endregion
    #region 获取爬塔排行榜
    /// <summary>
    /// Requests one page of the ranking. The reply handler chains a formation request, and views
    /// are notified only after that second reply.
    /// </summary>
    public void SendAckGetStarRank(uint curReqPage)
    {
        NGReqGetStarRank getStarRank;
        getStarRank = new NGReqGetStarRank();
        getStarRank.pageindex = curReqPage;
        MemoryStream memoryStream = CommonFunc.GetMSGStream<NGReqGetStarRank>(getStarRank);
        Game.GetNetManager().SendProtocolToGS(memoryStream, NetEvent.C_NGReqGetStarRank, E_MsgSrc.E_MsgSrc_Native);
        memoryStream = null;
        getStarRank = null;
    }

    // 请求目标对象组合布阵信息可选择附带其他信息 byShowInfoOnly为0时返回完整信息，为1 
    // 时只返回 ShowRole信息，但不包含 forsDetial 信息（列表界面显示的是 ShowRole 信息， 
    // OnClick阵型时显示布阵信息，将 byShowInfoOnly 置为1，减少点击次数）
    static void SendReqFormsInfoList(uint dwSessionId, List<RoleFormReqForms> forms, byte byShowInfoOnly = 0)
    {
        // Copies each requested user into the message and sends the session ID, so the reply can
        // be matched to this caller.
        NGReqRoleFormsInfo ngReqFormsInfo = new NGReqRoleFormsInfo();
        ngReqFormsInfo.dwSessionId = dwSessionId;
        ngReqFormsInfo.byShowInfoOnly = byShowInfoOnly;
        for (int i = 0; i < forms.Count; i++)
        {
            ngReqFormsInfo.vecUserId.Add(forms[i]);
        }
        MemoryStream memoryStream = CommonFunc.GetMSGStream<NGReqRoleFormsInfo>(ngReqFormsInfo);
        Game.GetNetManager().SendProtocolToGS(memoryStream, NetEvent.C_NGReqRoleFormsInfo, E_MsgSrc.E_MsgSrc_Native);
        ngReqFormsInfo = null;
        memoryStream = null;
    }


    /// <summary>
    /// Replaces the stored rank reply and rebuilds the user-keyed dictionary; when two entries
    /// share a uid, the later one wins.
    /// </summary>
    private void RetrunAckGetStarRank(NetEventData data)
    {
        // AckGetStarRank
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                NGAckGetStarRank ngAckGetStarRank = new NGAckGetStarRank();
                CommonFunc.ReadMSGByStream<NGAckGetStarRank>(ngAckGetStarRank, data.buf);
                mTGetStarRank = ngAckGetStarRank;
                mTGetStarRankinfoDic.Clear();
                foreach (var item in ngAckGetStarRank.starrankList)
                {
                    var t = new GetStarRankInfo();
                    t.roleRank = item;
                    mTGetStarRankinfoDic[item.uid] = t;
                }
                List<RoleFormReqForms> reqlist = new List<RoleFormReqForms>();
                for (int i = 0; i < ngAckGetStarRank.starrankList.Count; i++)
                {
                    RoleFormReqForms roleForm = new RoleFormReqForms(); 
                    roleForm.dwUserId = ngAckGetStarRank.starrankList[i].uid;
                    // Entries with uid 0 stay in the dictionary but are not asked about, so they
                    // keep an empty formation.
                    if (roleForm.dwUserId != 0)
                    {
                        reqlist.Add(roleForm);
                    }
                }
                // Asks for show info only (1) for all ranked users. The same session ID is checked
                // in RetrunAckGetStarRankInfo to pick this proxy's replies out of the shared 45578
                // message.
                SendReqFormsInfoList(852229, reqlist, 1);
            }
        }
    }
    private void RetrunAckGetStarRankInfo(NetEventData data)
    {
        // AckGetStarRank
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                NGAckRoleFormsInfo ngAckRoleFormsInfo = new NGAckRoleFormsInfo();
                CommonFunc.ReadMSGByStream<NGAckRoleFormsInfo>(ngAckRoleFormsInfo, data.buf);
                // Replies carrying another session ID belong to other requesters and are ignored,
                // which leaves the list and the view untouched.
                if (ngAckRoleFormsInfo.dwSessionId == 852229)
                {
                    foreach (var item in ngAckRoleFormsInfo.vecShowInfoWithForms)
                    {
                        // Formations for users not on the current rank page are skipped.
                        if (mTGetStarRankinfoDic.ContainsKey(item.showInfo.roleId))
                        {
                            for (int i = 0; i < item.vecFormDetial.Count; i++)
                            {
                                for (int j = 0; j < item.vecFormDetial[i].heros.Count; j++)
                                {
                                    // A hero whose fashion ID is 0 gets its tid in that field
                                    // instead.
                                    if (item.vecFormDetial[i].heros[j].dwFashionId == 0)
                                    {
                                        item.vecFormDetial[i].heros[j].dwFashionId = item.vecFormDetial[i].heros[j].tid;
                                    }
                                }
                            }
                            // Replaces the default empty formation object in the shared entry.
                            mTGetStarRankinfoDic[item.showInfo.roleId].roleform = item;
                        }
                    }
                    mTGetStarRankinfoList.Clear();
                    // The list is rebuilt from the dictionary only here, so it reflects a new rank
                    // page only after the formation reply arrives; its order follows the
                    // dictionary's values.
                    mTGetStarRankinfoList = new List<GetStarRankInfo>(mTGetStarRankinfoDic.Values);
                    SendNotification(NetEvent.S_NGAckGetStarRank);
                }
            }
        }
    }
    #endregion


}
