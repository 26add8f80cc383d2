/*
 * Keeps the player's prestige and office ranks on the client and keeps them in step with the
 * server's replies. An info reply replaces the whole OfficeData. Open and position replies change
 * one OfficeBasic, found by office ID, in place. Each of these changes is followed by recomputing
 * every recruited hero's stats. OfficeData merges the server's list with every office ID in the
 * config store, so each known office has exactly one entry, and offices that are not open sit at
 * level 0. Static senders issue the requests, SaveOffInfo turns the current state back into
 * serialized bytes for the offline cache, and IsShowAppoint looks for the highest affordable
 * office that is not yet open.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;
using ProtoBuf;
using SanGuo.Protocol;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;
using SanGuo.DB;

/// <summary>
/// 
/// 作用: 英雄-官衔部分
/// 
/// </summary>

public class HeroOfficeProxy : NetProxy
{
    public static string NAME = "HeroOfficeProxy";

    /// <summary>
    /// Empty until DealOfficeInfo replaces it with the info reply's data.
    /// </summary>
    private OfficeData myOfficeData = new OfficeData();

    private List<int> mListMSGInitersts = new List<int> { Protocol.CommandID.ACK_OFFICE_INFO, Protocol.CommandID.ACK_OFFICE_OPEN, Protocol.CommandID.ACK_OFFICE_POSITION };

    #region 玩家离线数据

    /// <summary>
    /// 构造缓存PB
    /// </summary>
    /// <returns></returns>
    public ClientWriteCacheDataItem SaveOffInfo()
    {
        // The key marks the entry as office data even when no payload is attached; len and data
        // are filled only when ServerOffInfo returns a message.
        ClientWriteCacheDataItem item = new ClientWriteCacheDataItem();
        item.key = (uint)EOfflineDataType.OFFLINE_OFFICE;
        NGAckOfficeInfo serverOff = ServerOffInfo();
        if (serverOff != null)
        {
            MemoryStream stream = CommonFunc.GetMSGStream(serverOff);
            // Rewinds to byte 0 so the read below copies the whole serialized message into the
            // array.
            stream.Seek(0, SeekOrigin.Begin);
            byte[] message = new byte[stream.Length];
            stream.Read(message, 0, message.Length);
            // The length is narrowed to ushort, whose range is 0 to 65535.
            item.len = (ushort)(message.Length);
            item.data = message;
        }
        return item;
    }

    /// <summary>
    /// Rebuilds an info message from local state: prestige level and experience, plus one
    /// officelist record (hero, ID, level) per opened office. Offices at level 0 are left out, and
    /// the OfficeData constructor recreates them from config when this message is read back.
    /// </summary>
    public NGAckOfficeInfo ServerOffInfo()
    {
        NGAckOfficeInfo officInfo = new NGAckOfficeInfo();
        officInfo.prestigelv = (uint)myOfficeData.GetProstigeLv;
        officInfo.prestigeexp = (uint)myOfficeData.GetProstigeExp;
        if (myOfficeData.GetOpenOffice().Count > 0)
        {
            for (int i = 0; i< myOfficeData.GetOpenOffice().Count;i++)
            {
                officelist entry = new officelist();
                entry.heroId =(uint) myOfficeData.GetOpenOffice()[i].GetOfficHeroId;
                entry.id =(uint) myOfficeData.GetOpenOffice()[i].GetOfficID;
                entry.lv =(uint) myOfficeData.GetOpenOffice()[i].GetOfficLv;
                officInfo.officiallist.Add(entry);
            }
        }
        return officInfo;
    }

    #endregion

    public OfficeData MyOfficeData
    {
        get { return myOfficeData; }
    }

    /// <summary>
    /// Client model of prestige plus one OfficeBasic per config office ID. The entries are created
    /// once by the info constructor and later changed in place by OfficeOpen and OfficePosition.
    /// </summary>
    public class OfficeData
    {
        private int prostigeLv;
        private int prostigeExp;
        private List<OfficeBasic> officBasicList = new List<OfficeBasic>();

        /// <summary>
        /// Leaves prestige at 0 and the office list empty, so every lookup returns an empty list or
        /// null.
        /// </summary>
        public OfficeData()
        {

        }

        public OfficeData(NGAckOfficeInfo info)
        {
            SetProstigeLv((int)info.prestigelv);
            SetProstigeExp((int)info.prestigeexp);
            SetAllOfficData(info.officiallist);
        }

        /// <summary>
        /// Returns the live list rather than a copy, so changes made by callers show up in every
        /// lookup.
        /// </summary>
        public List<OfficeBasic> OfficBasicList
        {
            get { return officBasicList; }
        }

        public void SetProstigeLv(int level)
        {
            prostigeLv = level;
        }
        public void SetProstigeExp(int exp)
        {
            prostigeExp = exp;
        }
        public int GetProstigeLv
        {
            get { return prostigeLv; }
        }
        public int GetProstigeExp
        {
            get { return prostigeExp; }
        }

        /// <summary>
        /// Applies an open or upgrade reply. It sets the level and re-fetches the config row for
        /// that level, so later reads of Type1, Type2 and Cost match the new level. The reply's
        /// prestige values then overwrite the local ones.
        /// </summary>
        public void OfficeOpen(NGAckOfficeOpen open)
        {
            OfficeBasic MyOffice = GetOfficInOfficId((int)open.officeid);
            MyOffice.SetOfficLv((int)open.officelv);
            MyOffice.SetOfficDB((int)open.officeid, (int)open.officelv);
            SetProstigeExp((int)open.prestigeexp);
            SetProstigeLv((int)open.prestigelv);
        }

        /// <summary>
        /// Type 0 assigns the reply's hero to the office. Any other type sets hero ID 0, which
        /// GetOfficeHero treats as a vacant office.
        /// </summary>
        public void OfficePosition(NGAckOfficialPosition pos)
        {
            OfficeBasic MyOffice = GetOfficInOfficId((int)pos.officeid);
            if (pos.type == 0)
            {
                MyOffice.SetOfficHeroID((int)pos.heroId);
            }
            else
            {
                MyOffice.SetOfficHeroID(0);
            }
        }

        /// <summary>
        /// For each office ID in the config dictionary, uses the server record with that ID, or
        /// else builds a level-0 entry with no hero. Example: config IDs {1,2,3} and a server list
        /// holding only ID 2 at level 4 give three entries: ID 2 at level 4, and IDs 1 and 3 at
        /// level 0. Server records whose ID is not in config are dropped.
        /// </summary>
        private void SetAllOfficData(List<officelist> severList)
        {
            // Loads the office config only while the dictionary is still empty, so repeated info
            // replies reuse the data already loaded.
            if (((DBStore)DBStore.instance).mOfficeDicDic.Count == 0)
            {
                ((DBStore)DBStore.instance).LoadOffice();
                ((DBStore)DBStore.instance).InitOfficeDicDic();
            }
            List<int> allOffice = new List<int>(((DBStore)DBStore.instance).mOfficeDicDic.Keys);
            if (allOffice.Count > 0)
            {
                for (int i = 0; i < allOffice.Count; i++)
                {
                    bool isNotSeverData = false;
                    OfficeBasic officBasic = null;
                    if (severList.Count > 0)
                    {
                        // The loop does not stop at the first match, so if the server sends the
                        // same ID twice, the later record wins.
                        for (int j = 0; j < severList.Count; j++)
                        {
                            if ((int)severList[j].id == allOffice[i])
                            {
                                isNotSeverData = true;
                                officBasic = new OfficeBasic(severList[j]);
                            }
                        }
                    }
                    // No server record means the office is not open: level 0, the level-0 config
                    // row and hero ID 0.
                    if (!isNotSeverData)
                    {
                        officBasic = new OfficeBasic();
                        officBasic.SetOfficID(allOffice[i]);
                        officBasic.SetOfficLv(0);
                        officBasic.SetOfficDB(allOffice[i],0);
                    }
                    officBasicList.Add(officBasic);
                }
            }
        }

        /// <summary>
        /// 检测所有已开启官衔
        /// </summary>
        public List<OfficeBasic> GetOpenOffice()
        {
            // Open means a level above 0; whether a hero is assigned does not matter here.
            List<OfficeBasic> openOffice = new List<OfficeBasic>();
            if(officBasicList.Count>0)
            {
                for(int i=0;i< officBasicList.Count;i++)
                {
                    if(officBasicList[i].GetOfficLv > 0)
                    {
                        openOffice.Add(officBasicList[i]);
                    }
                }
            }
            return openOffice;
        }

        /// <summary>
        /// 检测所有已获得官衔的英雄
        /// </summary>
        public List<OfficeBasic> GetOfficeHero()
        {
            // An office counts as held when its hero ID is not 0, whatever its level.
            List<OfficeBasic> officeHero = new List<OfficeBasic>();
            if(officBasicList.Count>0)
            {
                for(int i=0;i< officBasicList.Count;i++)
                {
                    if(officBasicList[i].GetOfficHeroId != 0)
                    {
                        officeHero.Add(officBasicList[i]);
                    }
                }
            }
            return officeHero;
        }

        /// <summary>
        /// 查找官衔-英雄ID
        /// </summary>
        /// <param name="heroID"></param>
        /// <returns></returns>
        public List<OfficeBasic> GetOfficHeroInHeroID(int heroID)
        {
            // Passing 0 returns every vacant office, because vacant entries store hero ID 0.
            List<OfficeBasic> officeHero = new List<OfficeBasic>();
            if (officBasicList.Count > 0)
            {
                for (int i = 0; i < officBasicList.Count; i++)
                {
                    if (officBasicList[i].GetOfficHeroId == heroID)
                    {
                        officeHero.Add(officBasicList[i]);
                    }
                }
            }
            return officeHero;
        }
        /// <summary>
        /// 通过官衔品级查找
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public List<OfficeBasic> GetOfficInGrade(int type)
        {
            List<OfficeBasic> officeBasic = new List<OfficeBasic>();
            if(officBasicList.Count>0)
            {
                for(int i=0;i<officBasicList.Count;i++)
                {
                    // Type2 is matched as the grade and Type1 as the type, the same pairing
                    // GetOfficInTypeAndGrade uses.
                    if(officBasicList[i].GetOfficDB.Type2 == type)
                    {
                        officeBasic.Add(officBasicList[i]);
                    }
                }
            }
            return officeBasic;
        }

        /// <summary>
        /// 通过官衔类型查找
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public List<OfficeBasic> GetOfficInType(int type)
        {
            List<OfficeBasic> officeBasic = new List<OfficeBasic>();
            if (officBasicList.Count > 0)
            {
                for (int i = 0; i < officBasicList.Count; i++)
                {
                    if (officBasicList[i].GetOfficDB.Type1 == type)
                    {
                        officeBasic.Add(officBasicList[i]);
                    }
                }
            }
            return officeBasic;
        }

        /// <summary>
        /// 通过官衔类型和品级查找
        /// </summary>
        /// <param name="type"></param>
        /// <param name="grade"></param>
        /// <returns></returns>
        public List<OfficeBasic> GetOfficInTypeAndGrade(int type, int grade)
        {
            List<OfficeBasic> officeBasic = new List<OfficeBasic>();
            if (officBasicList.Count > 0)
            {
                for (int i = 0; i < officBasicList.Count; i++)
                {
                    // Entries that have no config row are skipped in this lookup.
                    if (officBasicList[i].GetOfficDB != null && 
                        officBasicList[i].GetOfficDB.Type1 == type &&
                        officBasicList[i].GetOfficDB.Type2 == grade)
                    {
                        officeBasic.Add(officBasicList[i]);
                    }
                }
            }
            return officeBasic;
        }

        /// <summary>
        /// 找出官衔可任职英雄
        /// </summary>
        /// <param name="officID">ID</param>
        /// <returns></returns>
        public List<RecruitHero> GetHeroInOfficID(int officID)
        {
            // Returns an empty list when the office is unknown or not open. Otherwise it returns
            // every recruited hero whose job appears in HeroJob for the office type matching the
            // office's Type1 and Type2. Heroes who already hold an office are still included.
            List<RecruitHero> heros = new List<RecruitHero>();
            if (GetOfficInOfficId(officID) != null && GetOfficInOfficId(officID).GetOfficLv > 0)
            {
                OfficeType job = ((DBStore)DBStore.instance).getOfficeTypebyType1AndType2(GetOfficInOfficId(officID).GetOfficDB.Type1, GetOfficInOfficId(officID).GetOfficDB.Type2);
                HeroProxy _heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
                // Copies the hero dictionary's values into a list so they can be scanned by index.
                List<RecruitHero> myHero = new List<RecruitHero>(_heroProxy.HeroDataDic.Values);
                if (myHero.Count > 0)
                {
                    for (int i = 0; i < myHero.Count; i++)
                    {
                        if (job.HeroJob.Contains(myHero[i].HeroDB.Job))
                        {
                            heros.Add(myHero[i]);
                        }
                    }
                }
            }
            // Sorts by MaxFight, highest first: y minus x is positive when y is larger, so 900
            // comes before 500.
            heros.Sort(delegate (RecruitHero x, RecruitHero y)
            {
                return y.MaxFight - x.MaxFight;
            });
            return heros;
        }

        /// <summary>
        /// 查找官衔数据类
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public OfficeBasic GetOfficInOfficId(int Id)
        {
            // Linear search that returns the first entry with the ID, or null when nothing
            // matches.
            if(officBasicList.Count>0)
            {
                for(int i=0;i< officBasicList.Count;i++)
                {
                    if(officBasicList[i].GetOfficID == Id)
                    {
                        return officBasicList[i];
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 检测官衔是否开放
        /// </summary>
        /// <param name="officID"></param>
        /// <returns></returns>
        public bool IsOfficeOpen(int officID)
        {
            // Returns false when the entry's next level has no config row, when any item in Cost
            // fails the bag check, or when the next level needs more prestige than the player has
            // while a hero is assigned. An ID that matches no entry falls through and returns
            // true.
            if(officBasicList.Count>0)
            {
                for(int i=0;i<officBasicList.Count;i++)
                {
                    if(officBasicList[i].GetOfficID == officID)
                    {
                        // Looks up the config row one level above the entry's current row; that
                        // next-level row holds the requirements being checked.
                        Office nextLevel =((DBStore)DBStore.instance).getOfficebyOfficeIDAndLevel(officBasicList[i].GetOfficDB.OfficeID, officBasicList[i].GetOfficDB.Level + 1);
                        if (nextLevel != null)
                        {
                            if (nextLevel.NeedPrestigeLv > prostigeLv&& officBasicList[i].GetOfficHeroId != 0)
                            {
                                return false;
                            }
                            if (nextLevel.Cost.Count > 0)
                            {
                                for (int j = 0; j < nextLevel.Cost.Count; j++)
                                {
                                    if (!ErrorCodeWnd.playerBagCheckJudge(nextLevel.Cost[j].id, nextLevel.Cost[j].count))
                                    {
                                        return false;
                                    }
                                }
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 官衔数据
        /// </summary>
        public class OfficeBasic
        {
            private int officID;
            private int officLv;
            private int officHeroId;
            /// <summary>
            /// Config row for officID at a given level, changed only by SetOfficDB. SetOfficLv
            /// alone leaves it at the old level, which is why callers set both.
            /// </summary>
            private Office OfficDB;

            /// <summary>
            /// Builds an entry from a server record and fetches the config row for that ID and
            /// level.
            /// </summary>
            public OfficeBasic(officelist list)
            {
                SetOfficID((int)list.id);
                SetOfficHeroID((int)list.heroId);
                SetOfficLv((int)list.lv);
                SetOfficDB((int)list.id, (int)list.lv);
            }

            public OfficeBasic()
            {

            }

            public int GetOfficID
            {
                get { return officID; }
            }
            public void SetOfficID(int id)
            {
                officID = id;
            }

            public int GetOfficLv
            {
                get { return officLv; }
            }
            public void SetOfficLv(int lv)
            {
                officLv = lv;
            }

            public int GetOfficHeroId
            {
                get { return officHeroId; }
            }
            public Office GetOfficDB
            {
                get { return OfficDB; }

            }
            public void SetOfficDB(int officId,int officLevel)
            {
                OfficDB =((DBStore)DBStore.instance).getOfficebyOfficeIDAndLevel(officId, officLevel);
            }
            public void SetOfficHeroID(int id)
            {
                officHeroId = id;
            }
            /// <summary>
            /// True once the office has been opened, that is, its level is above 0.
            /// </summary>
            public bool GetOfficActivate
            {
                get { return officLv> 0;}
            }
        }
    }

    //请求官衔信息
    public static void SendReqOfficInfo()
    {
        // This request carries no message body.
        Game.GetNetManager().SendProtocolToGS(null, Protocol.CommandID.REQ_OFFICE_INFO);
    }
    //请求开启官衔
    public static void SendReqOfficOpen(uint officid, uint officlv)
    {
        // The local state is not changed here; only the matching reply, in HandleOfficOpen,
        // updates OfficeData.
        NGReqOfficeOpen open = new NGReqOfficeOpen { officeid = officid, officelv = officlv };
        MemoryStream stream = CommonFunc.GetMSGStream(open);
        Game.GetNetManager().SendProtocolToGS(stream, Protocol.CommandID.REQ_OFFICE_OPEN);
        open = null;
        stream = null;
    }
    //英雄担任官衔
    public static void SendReqOfficPosition(uint type, uint officid, uint heroID)
    {
        // OfficePosition uses the same type values: 0 assigns the hero, and any other value
        // vacates the office.
        NGReqOfficialPosition pos = new NGReqOfficialPosition { type = type, heroId = heroID, officeid = officid };
        MemoryStream stream = CommonFunc.GetMSGStream(pos);
        Game.GetNetManager().SendProtocolToGS(stream, Protocol.CommandID.REQ_OFFICE_POSITION);
        pos = null;
        stream = null;
    }
    
    #region 消息处理
    public override IList<int> ListMSGInterests()
    {
        return mListMSGInitersts;
    }

    public override void HandleMSG(INotification notification)
    {
        base.HandleMSG(notification);
        NetEventData data = notification.Body as NetEventData;
        switch (notification.ID)
        {
            case Protocol.CommandID.ACK_OFFICE_INFO:
                HandleOfficeInfo(data);
                break;
            case Protocol.CommandID.ACK_OFFICE_OPEN:
                // Open and position replies that carry an error code return early: no state
                // change, no notification and no stat recompute. Errors in info replies are
                // handled inside HandleOfficeInfo instead.
                if (data.head.uMsgErrno != 0)
                {
                    return;
                }

                HandleOfficOpen(data);
                break;
            case Protocol.CommandID.ACK_OFFICE_POSITION:
                if (data.head.uMsgErrno != 0)
                {
                    return;
                }

                HandleOfficPosition(data);
                break;
        }
    }

    /// <summary>
    /// Entry point for an info message that has already been parsed. It flags the office module in
    /// CultivateModuleBL, replaces the whole OfficeData (discarding the earlier entries),
    /// recomputes hero stats and only then notifies listeners.
    /// </summary>
    public void DealOfficeInfo(NGAckOfficeInfo msg)
    {
        HeroProxy.CultivateModuleBL[UpdateSytemType.UI_HERO_OFFICE] = true;
        myOfficeData = new OfficeData(msg);
        CalculateHeroProperty();
        SendNotification(Protocol.CommandID.ACK_OFFICE_INFO);
    }

    private void HandleOfficeInfo(NetEventData data)
    {
        if (data.head.uMsgErrno != 0)
        {
            // The module flag is still set on error, but myOfficeData keeps its earlier value,
            // which is null if no reply has succeeded yet.
            HeroProxy.CultivateModuleBL[UpdateSytemType.UI_HERO_OFFICE] = true;
            return;
        }
        NGAckOfficeInfo _ackOfficeInfo = new NGAckOfficeInfo();
        CommonFunc.ReadMSGByStream(_ackOfficeInfo, data.buf); //解析服务器端数据
        DealOfficeInfo(_ackOfficeInfo);
    }

    private void HandleOfficOpen(NetEventData data)
    {
        NGAckOfficeOpen open = new NGAckOfficeOpen();
        CommonFunc.ReadMSGByStream(open, data.buf);
        MyOfficeData.OfficeOpen(open);
        // Listeners are notified before hero stats are recomputed here, in the opposite order from
        // DealOfficeInfo; HandleOfficPosition uses this same order.
        SendNotification(Protocol.CommandID.ACK_OFFICE_OPEN);
        CalculateHeroProperty();
    }

    private void HandleOfficPosition(NetEventData data)
    {
        NGAckOfficialPosition pos = new NGAckOfficialPosition();
        CommonFunc.ReadMSGByStream(pos, data.buf);
        MyOfficeData.OfficePosition(pos);
        SendNotification(Protocol.CommandID.ACK_OFFICE_POSITION);
        CalculateHeroProperty();
    }
    #endregion

    /// <summary>
    /// 计算英雄属性
    /// </summary>
    private void CalculateHeroProperty()
    {
        // Recomputes every recruited hero's stats, then calls EmbattlePower once, after all heroes
        // have been updated.
        HeroProxy _heroProxy = this.Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        foreach (KeyValuePair<ulong, RecruitHero> item in _heroProxy.HeroDataDic)
        {
            item.Value.CalculateAllHeroProperty();
        }
        _heroProxy.EmbattlePower();
    }

    /// <summary>
    /// 显示是否升官界面
    /// </summary>
    /// <returns></returns>
    public bool IsShowAppoint()
    {
        // Returns true when type 1 or type 2 has an affordable office that is not open.
        // AppointWnd.curType is set to the type with the higher top grade, and to type 1 on a tie.
        // Example: 3 and 5 select type 2, 4 and 4 select type 1, and 0 and 0 return false without
        // touching curType.
        int topLevel1 = 0;
        int topLevel2 = 0;
        topLevel1 = topLevelByType(1);
        topLevel2 = topLevelByType(2);
        if (topLevel1 > 0 || topLevel2 > 0)
        {
            if (topLevel1 == topLevel2)
                AppointWnd.curType = 1;
            else if (topLevel1 > topLevel2)
                AppointWnd.curType = 1;
            else
                AppointWnd.curType = 2;
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// 检测最高任职
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    private int topLevelByType(int type)
    {
        // Scans grades from counts down to 1 and returns the first grade that has an unopened
        // office of this type the player can afford. Affordable means three things: prestige level
        // at least the next level's NeedPrestigeLv, at least Cost[0].count of the specialId item
        // in the bag, and at least Cost2[0].count silver. Returns 0 when no office qualifies.
        int topLevel = 0;
        OfficeBase officeBase2 = ((DBStore)DBStore.instance).getOfficeBase(5);
        // The string Value of config entry 5 is parsed as the loop count and the highest grade;
        // int.Parse throws if it is not an integer.
        int counts = int.Parse(officeBase2.Value);
        int officType = type;
        PlayerBagProxy _playerBag = this.Facade.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        OfficeBase officeBase = ((DBStore)DBStore.instance).getOfficeBase(6);
        // The string Value of config entry 6 is parsed as the item ID whose bag count is compared
        // with Cost[0].count below.
        int specialId = int.Parse(officeBase.Value);
        int count = _playerBag.GetItemCountByID(specialId);
        int needSpec = 0;
        int needSilver = 0;

        for (int i = 0; i < counts; i++)
        {
            // Grade counts - i starts at the highest grade, so the first match returned is the top
            // affordable grade. With counts = 5, grades are tried in the order 5, 4, 3, 2, 1.
            List<OfficeData.OfficeBasic> myOffice = MyOfficeData.GetOfficInTypeAndGrade(officType, counts - i);
            for (int j = 0; j < myOffice.Count; j++)
            {
                if (!myOffice[j].GetOfficActivate)
                {
                    // An unopened office holds its level-0 row, so this fetches level 1, whose
                    // requirements apply to opening it.
                    int nextLevel = myOffice[j].GetOfficDB.Level + 1;
                    Office office = ((DBStore)DBStore.instance).getOfficebyOfficeIDAndLevel(myOffice[j].GetOfficDB.OfficeID, nextLevel);
                    int needPMV = MyOfficeData.GetProstigeLv;
                    int needPSV = office.NeedPrestigeLv;
                    needSpec = office.Cost[0].count;
                    if (needPMV >= needPSV && count >= needSpec)
                    {
                        PlayerProxy _playerProxy = this.Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                        needSilver = office.Cost2[0].count;
                        if (_playerProxy.silver >= needSilver)
                        {
                            // Assigns and returns in one step. topLevel changes nowhere else, so
                            // reaching the final return always yields 0.
                            return topLevel = counts - i;
                        }
                    }
                }
            }
        }
        return topLevel;
    }
}
