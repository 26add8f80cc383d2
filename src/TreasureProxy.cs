/*
 * Keeps the client-side cache of the player's treasures (cimelia) in step with game-server
 * acknowledgements. The public Send methods serialize requests to the game server, and the
 * upgrade, fusion and replace requests store state (consumeItem or current) that the matching ack
 * handler reads later. HandleMSG routes each ack by message ID to a handler. When the error code
 * is zero, the handler reads the body, updates fusion and the cached indexes, and raises a
 * notification. The cache has three parts: treasureDataParticularDic maps UID to TreasureData,
 * while heroTreasureDataDic and bagTreasureDataDic map a color grade to UID lists, split by
 * whether the treasure is worn. TreasureData wraps one server record, loads its table rows,
 * derives its properties and attaches itself to the wearing hero through HeroProxy.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using Assets.Scripts.View.UI.Hero;
using System.IO;
using ProtoBuf;
using SanGuo.DB;
using NameGrade = CommonDefine.NameGrade;
using HeroProperty = CommonDefine.HeroProperty;
public class TreasureProxy : NetProxy{
    /// <summary>
    /// Name this proxy is known by, in the same way HeroProxy.NAME is passed to RetrieveProxy
    /// elsewhere in this class.
    /// </summary>
    public static string NAME = "TreasureProxy";
    private List<TreasureData> newTreasureList = new List<TreasureData>();
    /// <summary>
    /// UIDs of worn treasures (wear hero ID not 0), grouped by color grade. bagTreasureDataDic
    /// below holds the unworn ones in the same shape.
    /// </summary>
    Dictionary<NameGrade, List<uint>> heroTreasureDataDic = new Dictionary<NameGrade, List<uint>>();
    Dictionary<NameGrade, List<uint>> bagTreasureDataDic = new Dictionary<NameGrade, List<uint>>();
    /// <summary>
    /// Despite its name, this collects only bag (unworn) treasures. Each UID is resolved through
    /// the master dictionary, so a UID missing there adds a null entry. A new list is built on
    /// every call.
    /// </summary>
    public List<TreasureData> GetAllTreasureList()
    {
        List<TreasureData> sAllTreasureList = new List<TreasureData>();
        foreach (var iTreasureList in bagTreasureDataDic.Values)
        {
            iTreasureList.ForEach(delegate(uint x)
            {
                sAllTreasureList.Add(GetTreasureDataInUID(x));
            });
        }
        return sAllTreasureList;
    }
    /// <summary>
    /// Compares the bag count with the first value of the Capacity row of the treasure base table.
    /// For example, with a capacity of 50 and 50 bag treasures, this returns true.
    /// </summary>
    public bool GetIsFullInTreasureBag()
    {
        return GetAllTreasureList().Count >= (DBStore.instance as DBStore).getTreasureBase(
            (int)EnumTreasureBase.Capacity).Value[0];
    }
    /// <summary>
    /// Master index of every known treasure by UID. The color dictionaries store only UIDs and
    /// resolve them here.
    /// </summary>
    Dictionary<uint, TreasureData> treasureDataParticularDic = new Dictionary<uint, TreasureData>();
    /// <summary>
    /// Fusion value from the most recent list, upgrade (rbkfusion), fusion or open-box ack.
    /// </summary>
    int fusion;
    /// <summary>
    /// Cost UIDs of the last upgrade request, set in SendReqCimeliaUpgrade and destroyed by
    /// HandleCimeliaUpgrade.
    /// </summary>
    List<uint> consumeItem = new List<uint>();
    /// <summary>
    /// Last fusion or replace request. Each of their ack handlers casts this back to its own
    /// request type.
    /// </summary>
    object current;
    /// <summary>
    /// Returns null when the UID is unknown.
    /// </summary>
    public TreasureData GetTreasureDataInUID(uint uid)
    {
        if (treasureDataParticularDic.ContainsKey(uid))
        {
            return treasureDataParticularDic[uid];
        }
        return null;
    }
    /// <summary>
    /// Returns the live list stored in the index, so a caller that changes it changes the cache. A
    /// missing color gives a fresh empty list that is not stored.
    /// </summary>
    public List<uint> GetBagTreasureListInColor(NameGrade color)
    {
        if (bagTreasureDataDic.ContainsKey(color))
        {
            return bagTreasureDataDic[color];
        }
        return new List<uint>(); 
    }
    public List<uint> GetHeroTreasureListInColor(NameGrade color)
    {
        if (heroTreasureDataDic.ContainsKey(color))
        {
            return heroTreasureDataDic[color];
        }
        return new List<uint>(); 
    }
    /// <summary>
    /// Copies the keys, so callers may change the cache while they iterate the result.
    /// </summary>
    public List<uint> GetAllTreasureDataKeys
    {
        get {
            return new List<uint>(treasureDataParticularDic.Keys);
        }
    }
    /// <summary>
    /// Merges the worn UIDs of one color followed by the bag UIDs of that color into a new list.
    /// The int is cast straight to NameGrade.
    /// </summary>
    public List<uint> GetAllTreasureInColorKeys(int color)
    {
        List<uint> TreasureKeysId = new List<uint>();
		var heroTreasure = GetHeroTreasureListInColor((NameGrade)color);
		if(heroTreasure != null)
        {
            TreasureKeysId.AddRange(heroTreasure);
        }
		var bagTreasure = GetBagTreasureListInColor((NameGrade)color);
		if(bagTreasure != null)
        {
            TreasureKeysId.AddRange(bagTreasure);
        }
        return TreasureKeysId;
    }
    public int GetFusion
    {
        get { return fusion; }
    }
    /// <summary>
    /// Message IDs returned by ListMSGInterests. Only these are delivered to HandleMSG, and each
    /// one has a case below.
    /// </summary>
    List<int> mListMSGInitersts = new List<int>()
    {
        SanGuo.Protocol.MSG.MSG_HERO_GET_CIMELIA_LIST_ACK, SanGuo.Protocol.MSG.MSG_HERO_WEAR_CIMELIA_ACK, SanGuo.Protocol.MSG.MSG_HERO_CIMELIA_UP_ACK,
        SanGuo.Protocol.MSG.MSG_HERO_CIMELIA_FUSION_ACK, SanGuo.Protocol.MSG.MSG_HERO_CIMELIA_OPENBOOK_ACK, SanGuo.Protocol.MSG.MSG_HERO_GET_CIMELIA_NTY,
        SanGuo.Protocol.MSG.MSG_HERO_CIMELIA_REPLACE_ACK
    };
    /// <summary>
    /// Starts from empty indexes before base registration, so nothing cached earlier survives a
    /// re-registration.
    /// </summary>
    public override void OnRegister()
    {
        treasureDataParticularDic = new Dictionary<uint, TreasureData>();
        heroTreasureDataDic = new Dictionary<NameGrade, List<uint>>();
        bagTreasureDataDic = new Dictionary<NameGrade, List<uint>>();
        base.OnRegister();
    }
    public override IList<int> ListMSGInterests()
    {
        return mListMSGInitersts;
    }
    /// <summary>
    /// The base handler runs first. Then the body is read as NetEventData and dispatched by ID, and
    /// IDs with no case are ignored.
    /// </summary>
    public override void HandleMSG(INotification notification)
    {
        base.HandleMSG(notification);
        SanGuo.Protocol.NetEventData netEvent = notification.Body as SanGuo.Protocol.NetEventData;
        switch (notification.ID)
        {
            case SanGuo.Protocol.MSG.MSG_HERO_GET_CIMELIA_LIST_ACK:
                HandleGetCimeliaList(netEvent);
                break;
            case SanGuo.Protocol.MSG.MSG_HERO_WEAR_CIMELIA_ACK:
                HandleWearCimelia(netEvent);
                break;
            case SanGuo.Protocol.MSG.MSG_HERO_CIMELIA_UP_ACK:
                HandleCimeliaUpgrade(netEvent);
                break;
            case SanGuo.Protocol.MSG.MSG_HERO_CIMELIA_FUSION_ACK:
                HandleCimeliaFusion(netEvent);
                break;
            case SanGuo.Protocol.MSG.MSG_HERO_CIMELIA_OPENBOOK_ACK:
                HandleCimeliaOpenBox(netEvent);
                break;
            case SanGuo.Protocol.MSG.MSG_HERO_GET_CIMELIA_NTY:
                HandleNewCimelia(netEvent);
                break;
            case SanGuo.Protocol.MSG.MSG_HERO_CIMELIA_REPLACE_ACK:
                HandleCimeliaReplace(netEvent);
                break;
        }
    }
    #region 处理消息
    /// <summary>
    /// Full sync. It sets the CultivateModuleBL treasure flag, stores fusion, and rebuilds all
    /// three indexes from the server list.
    /// </summary>
    void HandleGetCimeliaList(SanGuo.Protocol.NetEventData data)
    {
        if (data.head.uMsgErrno != 0)
            return;
        HeroProxy.CultivateModuleBL[UpdateSytemType.UI_HERO_TREASURE] = true;
        SanGuo.Protocol.NGAckGetCimeliaList msg = new SanGuo.Protocol.NGAckGetCimeliaList();
        CommonFunc.ReadMSGByStream(msg, data.buf);
        fusion = (int)msg.fusion;
        InitTreasureDic(msg.cmlist);
    }
    /// <summary>
    /// A type of 1 wears the treasure on msg.heroid, and any other type takes it off. An unknown
    /// UID leaves the cache untouched, but formation power is still refreshed and the notification
    /// is still sent.
    /// </summary>
    void HandleWearCimelia(SanGuo.Protocol.NetEventData data)
    {
        if (data.head.uMsgErrno != 0)
            return;
        SanGuo.Protocol.NGAckWearCimelia msg = new SanGuo.Protocol.NGAckWearCimelia();
        CommonFunc.ReadMSGByStream(msg, data.buf);
        TreasureData index = GetTreasureIndex(msg.commuuid);
        if (index != null)
        {
            if (msg.type == 1)
                ApparelTreasure(index, msg.heroid);
            else
                DischargeTreasure(index);
        }
        RefreshEmbattle();
        SendNotification(SanGuo.Protocol.MSG.MSG_HERO_WEAR_CIMELIA_ACK);
    }
    /// <summary>
    /// 升级
    /// </summary>
    /// <param name="data"></param>
    void HandleCimeliaUpgrade(SanGuo.Protocol.NetEventData data)
    {
        if (data.head.uMsgErrno != 0)
            return;
        if (consumeItem.Count > 0)
        {
            for (int i = 0; i < consumeItem.Count; i++)
            {
                DestroyTreasure(GetTreasureIndex(consumeItem[i]));
            }
        }
        SanGuo.Protocol.NGAckCimeliaUpgrade msg = new SanGuo.Protocol.NGAckCimeliaUpgrade();
        CommonFunc.ReadMSGByStream(msg, data.buf);
        fusion = (int)msg.rbkfusion;
        TreasureData buff = GetTreasureIndex(msg.cmuuid);
        TreasureUpgrade(buff, msg.newgradelv);
        SendNotification(SanGuo.Protocol.MSG.MSG_HERO_CIMELIA_UP_ACK);
        Game.GetUIManager().OpenWnd(HeroArmsUpGradeWnd.NAME, false, false,"Treasure0023", EUILayer.MaxLayer);
        RefreshEmbattle();
    }
    /// <summary>
    /// 合成
    /// </summary>
    /// <param name="data"></param>
    void HandleCimeliaFusion(SanGuo.Protocol.NetEventData data)
    {
        if (data.head.uMsgErrno != 0)
            return;
        SanGuo.Protocol.NGAckCimeliaFusion msg = new SanGuo.Protocol.NGAckCimeliaFusion();
        CommonFunc.ReadMSGByStream(msg, data.buf);
        fusion = (int)msg.fusion;
        SanGuo.Protocol.NGReqCimeliaFusion req = (SanGuo.Protocol.NGReqCimeliaFusion)current;
        if (req.cmuuid.Count > 0)
        {
            for (int i = 0; i < req.cmuuid.Count; i++)
            {
                DestroyTreasure(GetTreasureIndex(req.cmuuid[i]));
            }
        }
        SendNotification(SanGuo.Protocol.MSG.MSG_HERO_CIMELIA_FUSION_ACK);
    }
    /// <summary>
    /// 拆分
    /// </summary>
    /// <param name="data"></param>
    void HandleCimeliaOpenBox(SanGuo.Protocol.NetEventData data)
    {
        if (data.head.uMsgErrno != 0)
            return;
        SanGuo.Protocol.NGAckCimeliaOpenBox msg = new SanGuo.Protocol.NGAckCimeliaOpenBox();
        CommonFunc.ReadMSGByStream(msg, data.buf);
        fusion = (int)msg.fusion;
        SendNotification(SanGuo.Protocol.MSG.MSG_HERO_CIMELIA_OPENBOOK_ACK, msg.rwdlist);
    }
    /// <summary>
    /// 添加
    /// </summary>
    /// <param name="data"></param>
    void HandleNewCimelia(SanGuo.Protocol.NetEventData data)
    {
        if (data.head.uMsgErrno != 0)
            return;
        SanGuo.Protocol.NtyNewCimelia msg = new SanGuo.Protocol.NtyNewCimelia();
        Game.GetNetManager().Buff2HexText(data.buf);
        CommonFunc.ReadMSGByStream(msg, data.buf);
        AddTreasureList(msg.newaddlist);
    }
    /// <summary>
    /// 替换
    /// </summary>
    /// <param name="data"></param>
    void HandleCimeliaReplace(SanGuo.Protocol.NetEventData data)
    {
        if (data.head.uMsgErrno != 0)
            return;
        SanGuo.Protocol.NGReqCimeliaReplace req = (SanGuo.Protocol.NGReqCimeliaReplace)current;
        if (req.towearoff != 0)
        {
            DischargeTreasure(GetTreasureIndex(req.towearoff));
        }
        if (req.fromwearoff != 0)
        {
            DischargeTreasure(GetTreasureIndex(req.fromwearoff));
        }
        if (req.fromwearoff != 0)
        {
            ApparelTreasure(GetTreasureIndex(req.fromwearoff), req.toHeroID);
        }
        SendNotification(SanGuo.Protocol.MSG.MSG_HERO_CIMELIA_REPLACE_ACK, req.toHeroID);

    }
    #endregion
    #region 发送协议
    /// <summary>
    /// 请求获取神器列表
    /// </summary>
    public void SendReqGetCimeliaList()
    {
        Game.GetNetManager().SendProtocolToGS(null, 
            SanGuo.Protocol.MSG.MSG_HERO_GET_CIMELIA_LIST_REQ, SanGuo.Protocol.MSGTYPE.MSG_TYPE_HERODATA);
    }
    /// <summary>
    /// 请求穿脱
    /// </summary>
    /// <param name="msg"></param>
    public void SendReqWearCimelia(SanGuo.Protocol.NGReqWearCimelia msg)
    {
        MemoryStream data = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(data, SanGuo.Protocol.MSG.MSG_HERO_WEAR_CIMELIA_REQ, SanGuo.Protocol.MSGTYPE.MSG_TYPE_HERODATA);
    }
    /// <summary>
    /// 请求升级
    /// </summary>
    /// <param name="data"></param>
    public void SendReqCimeliaUpgrade(SanGuo.Protocol.NGReqCimeliaUpgrade data)
    {
        Game.GetAudioManager().PlayUIAudio(700021);
        MemoryStream msg = CommonFunc.GetMSGStream(data);
        consumeItem.Clear();
        consumeItem.AddRange(data.costuuid);
        Game.GetNetManager().SendProtocolToGS(msg, SanGuo.Protocol.MSG.MSG_HERO_CIMELIA_UP_REQ, SanGuo.Protocol.MSGTYPE.MSG_TYPE_HERODATA);
    }
    /// <summary>
    /// 请求合成
    /// </summary>
    /// <param name="msg"></param>
    public void SendReqCimeliaFusion(SanGuo.Protocol.NGReqCimeliaFusion msg)
    {
        current = msg;
        MemoryStream data = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(data, SanGuo.Protocol.MSG.MSG_HERO_CIMELIA_FUSION_REQ, SanGuo.Protocol.MSGTYPE.MSG_TYPE_HERODATA);
    }
    /// <summary>
    /// 请求开箱子
    /// </summary>
    /// <param name="msg"></param>
    public void SendReqCimeliaOpenBox(SanGuo.Protocol.NGReqCimeliaOpenBox msg)
    {
        MemoryStream data = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(data, SanGuo.Protocol.MSG.MSG_HERO_CIMELIA_OPENBOOK_REQ, SanGuo.Protocol.MSGTYPE.MSG_TYPE_HERODATA);
    }
    /// <summary>
    /// 请求替换神器
    /// </summary>
    /// <param name="msg"></param>
    public void SendReqCimeliaReplace(SanGuo.Protocol.NGReqCimeliaReplace msg)
    {
        current = msg;
        MemoryStream data = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(data, SanGuo.Protocol.MSG.MSG_HERO_CIMELIA_REPLACE_REQ, SanGuo.Protocol.MSGTYPE.MSG_TYPE_HERODATA);
    }
    #endregion

    #region

    /// <summary>
    /// Asks HeroProxy to recompute formation power after wear or grade changes.
    /// </summary>
    void RefreshEmbattle()
    {
        HeroProxy hProxy = (Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy);
        hProxy.EmbattlePower();
    }

    void TreasureUpgrade(TreasureData data,uint level)
    {
        data.InitTreasureGradeUpdate(level);
    }

    TreasureData GetTreasureIndex(uint uid)
    {
        if (treasureDataParticularDic.ContainsKey(uid))
        {
            return treasureDataParticularDic[uid];
        }
        return null;
    }

    /// <summary>
    /// Removes the treasure from the master index and from the bag list of its color. It does not
    /// touch the hero index. The list is walked backwards so RemoveAt keeps the remaining indices
    /// valid, and every copy of the UID is removed. Null input is ignored.
    /// </summary>
    void DestroyTreasure(TreasureData data)
    {
        if (data == null)
            return;
        if (treasureDataParticularDic.ContainsKey(data.GetTreasureUID))
        {
            treasureDataParticularDic.Remove(data.GetTreasureUID);
        }
        if (bagTreasureDataDic.ContainsKey((NameGrade)data.GetTreasureColor))
        {
            List<uint> clist = bagTreasureDataDic[(NameGrade)data.GetTreasureColor];
            if(clist.Count > 0)
            {
                for (int i = clist.Count - 1; i >= 0; i--)
                {
                    if (clist[i] == data.GetTreasureUID)
                        clist.RemoveAt(i);
                }
            }
        }
    }

    /// <summary>
    /// The key is cmlgid, the same value TreasureData stores as its UID. Dictionary.Add throws
    /// ArgumentException if that UID is already cached.
    /// </summary>
    void AddTreasureList(List<SanGuo.Protocol.TOneCimelia> data)
    {
        newTreasureList.Clear();
        if (data.Count > 0)
        {
            for (int i = 0; i < data.Count; i++)
            {
                treasureDataParticularDic.Add(data[i].cmlgid,AddTreasure(data[i]));
            }
        }
    }

    /// <summary>
    /// Builds the TreasureData and files its UID under the hero or bag index, depending on the wear
    /// hero ID.
    /// </summary>
    TreasureData AddTreasure(SanGuo.Protocol.TOneCimelia data)
    {
        TreasureData tData = new TreasureData(data);
        if (tData.GetWearHeroID != 0)
        {
            DistributeTreasureDic(tData, heroTreasureDataDic);
        }
        else
        {
            DistributeTreasureDic(tData, bagTreasureDataDic);
        }
        return tData;
    }

    /// <summary>
    /// Clears all three indexes and rebuilds them. A UID repeated in data makes Add throw.
    /// </summary>
    void InitTreasureDic(List<SanGuo.Protocol.TOneCimelia> data)
    {
        treasureDataParticularDic.Clear();
        heroTreasureDataDic.Clear();
        bagTreasureDataDic.Clear();
        if (data.Count > 0)
        {
            for (int i = 0; i < data.Count; i++)
            {
                TreasureData tData = new TreasureData(data[i]);
                treasureDataParticularDic.Add(tData.GetTreasureUID, tData);
                if (tData.GetWearHeroID != 0)
                {
                    DistributeTreasureDic(tData, heroTreasureDataDic);
                }
                else
                {
                    DistributeTreasureDic(tData, bagTreasureDataDic);
                }
            }
        }
    }
    /// <summary>
    /// Adds the UID to the list for its color, creating and storing that list on first use. A UID
    /// already present in that color is not added again.
    /// </summary>
    void DistributeTreasureDic(TreasureData basic, Dictionary<NameGrade, List<uint>> dataDic)
    {
        List<uint> tempList = new List<uint>();
        if (dataDic.ContainsKey((NameGrade)basic.GetTreasureColor))
        {
            tempList = dataDic[(NameGrade)basic.GetTreasureColor];
            if (!tempList.Contains(basic.GetTreasureUID))
                tempList.Add(basic.GetTreasureUID);
        }
        else
        {
            tempList.Add(basic.GetTreasureUID);
            dataDic.Add((NameGrade)basic.GetTreasureColor, tempList);
        }
    }

    /// <summary>
    /// Removes the UID from the list for its color. When the color has no list yet, an empty one is
    /// stored under it, and TreasureAddBl does not count it.
    /// </summary>
    void DischargeTreasureDic(TreasureData basic, Dictionary<NameGrade, List<uint>> dataDic)
    {
        List<uint> tempList = new List<uint>();
        if (dataDic.ContainsKey((NameGrade)basic.GetTreasureColor))
        {
            tempList = dataDic[(NameGrade)basic.GetTreasureColor];
            if (tempList.Contains(basic.GetTreasureUID))
                tempList.Remove(basic.GetTreasureUID);
        }
        else
        {
            dataDic.Add((NameGrade)basic.GetTreasureColor, tempList);
        }
    }

    /// <summary>
    /// The hero link is cleared through the current wear hero ID first, because
    /// InitTreasureWearHeroID(0) overwrites that ID. Then the UID moves from the hero index to the
    /// bag index.
    /// </summary>
    void DischargeTreasure(TreasureData basic)
    {
        HeroProxy hProxy = (Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy);
        if (hProxy.GetRecruitHero(basic.GetWearHeroID) != null)
        {
            hProxy.GetRecruitHero(basic.GetWearHeroID).SetHeroTreasure(null);
        }

        DischargeTreasureDic(basic, heroTreasureDataDic);
        DistributeTreasureDic(basic, bagTreasureDataDic);
        basic.InitTreasureWearHeroID(0);
    }

    /// <summary>
    /// Setting the wear hero ID first also attaches this treasure to that hero. Then the UID moves
    /// from the bag index to the hero index.
    /// </summary>
    void ApparelTreasure(TreasureData basic, uint heroid)
    {
        basic.InitTreasureWearHeroID(heroid);
        DistributeTreasureDic(basic, heroTreasureDataDic);
        DischargeTreasureDic(basic, bagTreasureDataDic);
    }

    /// <summary>
    /// Returns true when a level row exists, the bag holds at least Count treasures of the same
    /// color, and either there is no cost or ErrorCodeWnd.PlayerInfoCoin accepts the first cost's
    /// id and count. For example, with Count 3 and two bag treasures of that color, it returns
    /// false.
    /// </summary>
    bool JudgeTreasureGradeBl(TreasureData basic, int Count)
    {
        if (basic.GetTreasureLevelDB != null)
        {
            if (bagTreasureDataDic.ContainsKey((NameGrade)basic.GetTreasureColor))
            {
                List<uint> dataList = bagTreasureDataDic[(NameGrade)basic.GetTreasureColor];
                if (dataList.Count >= Count)
                {
                    if (basic.GetTreasureLevelDB.CostResourse.Count > 0)
                    {
                        //判断消耗
                        if (ErrorCodeWnd.PlayerInfoCoin(basic.GetTreasureLevelDB.CostResourse[0].id,
                             basic.GetTreasureLevelDB.CostResourse[0].count))
                            return true;
                        else
                            return false;
                    }
                    else
                        return true;
                }
            }
        }   
        return false;
    }

    /// <summary>
    /// True when any color in the bag has at least one UID. The empty lists that
    /// DischargeTreasureDic can leave behind do not count.
    /// </summary>
    public bool TreasureAddBl
    {
        get {
            if (bagTreasureDataDic.Count > 0)
            {
                List<NameGrade> nameList = new List<NameGrade>(bagTreasureDataDic.Keys);
                if (nameList.Count > 0)
                {
                    for (int i = 0; i < nameList.Count; i++)
                    {
                        if (bagTreasureDataDic[nameList[i]].Count > 0)
                            return true;
                    }
                }
            }
            return false;
        }
    }

    #endregion

    //============数据类===================
    #region
    /// <summary>
    /// 神器数据类
    /// </summary>
    public class TreasureData
    {

        /// <summary>
        /// Skill ID taken from the current grade's level row.
        /// </summary>
        int treasureSkillID;
        /// <summary>
        /// Upgrade level of the treasure.
        /// </summary>
        uint treasureGrade;//宝物的升级等级
        uint treasureItemID;
        uint treasureUID;
        /// <summary>
        /// ID of the wearing hero. 0 means the treasure sits in the bag.
        /// </summary>
        uint wearHeroID; //穿戴英雄的ID
        SanGuo.Protocol.TOneCimelia serverData;
        /// <summary>
        /// Color grade: 1 green, 2 blue, 3 purple, 4 gold.
        /// </summary>
        uint treasureColor;//1绿2蓝3紫4金
        /// <summary>
        /// Raw property values from the server, keyed by property. CalculateTreasureBasicProperty
        /// scales these by the growth rate.
        /// </summary>
        Dictionary<CommonDefine.HeroProperty, uint> originalTreasureProperty = new Dictionary<CommonDefine.HeroProperty, uint>(); //修正
        Dictionary<CommonDefine.HeroProperty, uint> treasureBProperty = new Dictionary<CommonDefine.HeroProperty, uint>();//基础属性
        Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData> allTreasureProperty = new Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData>();//总属性
        /// <summary>
        /// Per-property color from the server, kept alongside the raw values.
        /// </summary>
        Dictionary<CommonDefine.HeroProperty, uint> propertyColor = new Dictionary<HeroProperty, uint>();//属性品质
        SanGuo.DB.Treasure treasureDB;
        SanGuo.DB.TreasureRecycle treasureRecycleDB;
        SanGuo.DB.TreasureLevel treasureLevelDB;

        /// <summary>
        /// Leaves every field unset. Only the constructor that takes TOneCimelia fills the table
        /// rows.
        /// </summary>
        public TreasureData() { }
        public Dictionary<CommonDefine.HeroProperty, uint> GetOriginalProperty
        {
            get { return originalTreasureProperty; }
        }
        public Dictionary<CommonDefine.HeroProperty, uint> GetPropertyColor
        {
            get { return propertyColor; }
        }
        public Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData> GetAllTreasureProperty
        {
            get { return allTreasureProperty; }
        }
        public int GetTreasureItemID
        {
            get { return (int)treasureItemID; }
        }
        public uint GetTreasureUID
        {
            get { return treasureUID; }
        }
        public uint GetWearHeroID
        {
            get { return wearHeroID; }
        }
        public uint GetTreasureColor
        {
            get { return treasureColor; }
        }
        public SanGuo.DB.TreasureRecycle GetTreasureRecycleDB
        {
            get { return treasureRecycleDB; }
        }
        public SanGuo.DB.Treasure GetTreasureDB
        {
            get { return treasureDB; }
        }
        public SanGuo.DB.TreasureLevel GetTreasureLevelDB
        {
            get { return treasureLevelDB; }
        }

        public TreasureData(SanGuo.Protocol.TOneCimelia data)
        {
            InitTreasure(data);
        }
        /// <summary>
        /// The order matters. InitTreasureItemID loads treasureDB, which InitTreasureGradeUpdate
        /// needs, and the original properties must exist before the grade step scales them. The
        /// wear hero ID is set last, which attaches the treasure to that hero.
        /// </summary>
        public void InitTreasure(SanGuo.Protocol.TOneCimelia data)
        {
            serverData = data;
            treasureColor = data.color;
            InitTreasureItemID(data.itemid);
            InitTreasureUID(data.cmlgid);
            InitTreasureOriginalProperty(data.cimeliaPro);
            InitTreasureGradeUpdate(data.upgradeLv);
            InitTreasureWearHeroID(data.wearheroid);
        }

        /// <summary>
        /// Entries with proid 0 are skipped. Existing keys are overwritten, and keys absent from
        /// this list keep their old values.
        /// </summary>
        public void InitTreasureOriginalProperty(List<SanGuo.Protocol.CimeliaPro> orProperty)
        {
            if (orProperty.Count > 0)
            {
                for (int i = 0; i < orProperty.Count; i++)
                {
                    if (orProperty[i].proid != 0)
                    {
                        if (originalTreasureProperty.ContainsKey((CommonDefine.HeroProperty)orProperty[i].proid))
                        {
                            originalTreasureProperty[(CommonDefine.HeroProperty)orProperty[i].proid] = orProperty[i].climeliaPro.value;
                        }
                        else
                        {
                            originalTreasureProperty.Add((CommonDefine.HeroProperty)orProperty[i].proid, orProperty[i].climeliaPro.value);
                        }

                        if (propertyColor.ContainsKey((CommonDefine.HeroProperty)orProperty[i].proid))
                        {
                            propertyColor[(CommonDefine.HeroProperty)orProperty[i].proid] = orProperty[i].climeliaPro.color;
                        }
                        else
                        {
                            propertyColor.Add((CommonDefine.HeroProperty)orProperty[i].proid, orProperty[i].climeliaPro.color);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing when treasureDB is null. It loads the level row by upgrade template and
        /// level, and the recycle row by color and level. Properties and skill are rebuilt only
        /// when the level row exists, and the treasure is then re-attached to the wearing hero.
        /// </summary>
        public void InitTreasureGradeUpdate(uint gradeLevel)
        {
            if (treasureDB != null)
            {
                treasureLevelDB = (DBStore.instance as DBStore).
                    getTreasureLevelbyTemplateIdAndLevel(treasureDB.UpgradeId, (int)gradeLevel);

                treasureRecycleDB = (DBStore.instance as DBStore).
                   getTreasureRecyclebyColorAndLevel((int)treasureColor, (int)gradeLevel);

                if (treasureLevelDB != null)
                {
                    CalculateTreasureBasicProperty(treasureLevelDB.GrowthRate);
                    treasureSkillID = treasureLevelDB.SkillId;
                    CalculateAllProperty();

                    HeroProxy hProxy = (Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy);
                    if (hProxy.GetRecruitHero(wearHeroID) != null)
                    {
                        hProxy.GetRecruitHero(wearHeroID).SetHeroTreasure(this);
                    }
                }
            }
        }
        /// <summary>
        /// Stores the ID and attaches this treasure to that hero when GetRecruitHero finds one.
        /// </summary>
        public void InitTreasureWearHeroID(uint heroid)
        {
            wearHeroID = heroid;
            HeroProxy hProxy = (Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy);
            if (hProxy.GetRecruitHero(heroid) != null)
            {
                hProxy.GetRecruitHero(heroid).SetHeroTreasure(this);
            }
        }

        /// <summary>
        /// Zeroes the stored ID and detaches the given hero's treasure. The hero is identified by
        /// the argument, not by the old stored ID.
        /// </summary>
        public void TreasureWearHeroIDClear(uint heroid)
        {
            wearHeroID = 0;
            HeroProxy hProxy = (Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy);
            if (hProxy.GetRecruitHero(heroid) != null)
            {
                hProxy.GetRecruitHero(heroid).SetHeroTreasure(null);
            }
        }
        public void InitTreasureUID(uint uid)
        {
            treasureUID = uid;
        }
        /// <summary>
        /// The item ID selects the Treasure table row used later for grade lookups.
        /// </summary>
        public void InitTreasureItemID(uint id)
        {
            treasureItemID = id;
            treasureDB = (DBStore.instance as DBStore).getTreasure((int)id);

        }

        /// <summary>
        /// Each basic value is ceil(original × growthRate / 100000), computed in float. For
        /// example, 1200 with growth 150000 gives 1800, and 7 with growth 50000 gives 3.5, which
        /// rounds up to 4. Keys are only added or updated, never removed.
        /// </summary>
        void CalculateTreasureBasicProperty(int growthRate)
        {
            if (originalTreasureProperty.Count > 0)
            {
                List<CommonDefine.HeroProperty> proList = new List<CommonDefine.HeroProperty>(originalTreasureProperty.Keys);
                for (int i = 0; i < proList.Count; i++)
                {
                    double tempV = Math.Ceiling(((float)originalTreasureProperty[proList[i]] * growthRate) / 100000.0f);
                    if (treasureBProperty.ContainsKey(proList[i]))
                        treasureBProperty[proList[i]] = (uint)tempV;
                    else
                        treasureBProperty.Add(proList[i], (uint)tempV);
                }
            }
        }
        /// <summary>
        /// Replaces the whole total-property dictionary, so a reference taken earlier from
        /// GetAllTreasureProperty keeps the old values.
        /// </summary>
        void CalculateAllProperty()
        {
            allTreasureProperty = CalculateProperty.GetInstance().AllTreasureProperty(treasureBProperty, treasureLevelDB);
        }
    }


    #endregion
}
