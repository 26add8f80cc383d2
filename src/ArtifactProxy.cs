/*
 * Keeps the client's copy of a player's equipment in step with server replies and applies the
 * resulting stat changes to heroes. A full list reply rebuilds three maps: one template EquipBase
 * per configured item id, worn pieces keyed by server equipment id, and bag pieces keyed the same
 * way. Later replies for strengthening, star upgrades, rerolls, stat transfer and wearing edit
 * those maps in place and move the same EquipBase objects between the worn and bag maps. Every
 * change to a worn piece goes through AddHeroArtifact or DelHeroArtifact, which update the
 * wearer's equipment map and recompute that hero and formation power. The send methods serialize
 * requests, and two of them store state (a chosen color, the last auto-wear request) that the
 * matching reply handler reads back.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using System.IO;
using SanGuo.DB;
using SanGuo.Protocol;
using ProtoBuf;
using Assets.Scripts.View.UI.Hero;
using HeroProperty = CommonDefine.HeroProperty;
using HeroPropertyData = Assets.Scripts.View.UI.Hero.CalculateProperty.HeroPropertyData;

[Serializable]
public class ArtifactProxy : NetProxy
{
    /// <summary>
    /// Key under which this proxy is registered with the facade, the same way HeroProxy.NAME and
    /// PlayerBagProxy.NAME are used for lookups below.
    /// </summary>
    public static string NAME = "ArtifactProxy";
    /// <summary>
    /// Zero doubles as "not loaded yet": the getter reads the setting only while this field is 0.
    /// </summary>
    private int bagmaxContainsCount;
    public int bagMaxContainsCount
    {
       get
       {
           // Loaded lazily from role base entry 171. If the row is missing, or its Value does not
           // parse or parses as 0, the field stays 0 and the table is read again on every access,
           // since TryParse writes 0 on failure.
           if (bagmaxContainsCount == 0)
           {
               RoleBase rb = DBStore.instance.getRoleBase(171);
               if (rb != null)
               {
                   int.TryParse(rb.Value, out bagmaxContainsCount);
               }
           }
           return bagmaxContainsCount;
       }
    }
    /// <summary>
    /// Packs the current equipment list into a client cache record. The list is serialized by
    /// CommonFunc.GetMSGStream, rewound and copied into a byte array. len is a ushort, so only the
    /// low 16 bits of the size are kept: a 70000-byte payload records 4464. ServerEquipList never
    /// returns null, so the data fields are always filled.
    /// </summary>
    public ClientWriteCacheDataItem SaveArtifactServerList()
    {
        ClientWriteCacheDataItem info = new ClientWriteCacheDataItem();
        info.key = 56578u;
        NGAckEquipList equipList = ServerEquipList();
        if (equipList != null)
        {
            MemoryStream stream = CommonFunc.GetMSGStream<NGAckEquipList>(equipList);
            // Rewinds so the copy starts at byte 0, whatever position the writer left the stream
            // at.
            stream.Seek(0, SeekOrigin.Begin);
            byte[] data = new byte[stream.Length];
            stream.Read(data, 0, data.Length);
            info.len = (ushort)data.Length;
            info.data = data;
        }

        return info;
    }
    /// <summary>
    /// Builds a reply-shaped list from local state, with worn pieces first and then bag pieces.
    /// Each piece adds its ServerEquipInfo object itself, so later edits made through an EquipBase
    /// also show in a list that is still held.
    /// </summary>
    public NGAckEquipList ServerEquipList()
    {
        NGAckEquipList equipList = new NGAckEquipList();

        // The keys are copied into a list before indexing, so the loop works from a fixed snapshot
        // of the map.
        List<ulong> listID = new List<ulong>(heroArtifactDic.Keys);
        if (listID.Count > 0)
        {
            for (int i = 0; i < listID.Count; i++)
            {
                equipList.vecEquipList.Add(heroArtifactDic[listID[i]].ServerEquipInfo);
            }
        }
        listID.Clear();
        listID = new List<ulong>(bagArtufactDic.Keys);
        if (listID.Count > 0)
        {
            for (int i = 0; i < listID.Count; i++)
            {
                equipList.vecEquipList.Add(bagArtufactDic[listID[i]].ServerEquipInfo);
            }
        }
        
        return equipList;
    }
    //全部器装信息列表
    private Dictionary<int, EquipBase> allArtifactDic;
    //角色身上器装信息列表
    private Dictionary<ulong, EquipBase> heroArtifactDic = new Dictionary<ulong, EquipBase>();
    //角色包裹器装信息列表
    private Dictionary<ulong, EquipBase> bagArtufactDic;
    //器装增加的属性
    private Dictionary<HeroProperty, int> addProperty;

    /// <summary>
    /// Net stat change from the last one-click strengthen, rebuilt by HandleAckEquipAutoStrength.
    /// The getter returns the live dictionary, so a held reference is cleared and refilled by the
    /// next such reply.
    /// </summary>
    public Dictionary<HeroProperty, int> AddProperty
    {
        get { return addProperty; }
    }
    /// <summary>
    /// 客户端保存有全部器装
    /// </summary>
    public Dictionary<int, EquipBase> AllArtifactDic
    {
        // Template entries, one per configured item id. Each one's QwEquipIdList gathers the
        // server ids of the owned pieces of that item.
        get { return allArtifactDic; }
    }
    /// <summary>
    /// 服务端包裹里面的器装
    /// </summary>
    public Dictionary<ulong, EquipBase> BagArtufactDic
    {
        // Bag pieces keyed by server equipment id. The wear and take-off handlers move pieces
        // between this map and HeroArtifactDic by reusing the same EquipBase object.
        get { return bagArtufactDic; }
        set { bagArtufactDic = value; }
    }

    /// <summary>
    /// 服务端角色身上的器装
    /// </summary>
    public Dictionary<ulong, EquipBase> HeroArtifactDic
    {
        // Worn pieces keyed by server equipment id. Each entry's dwHeroId names the wearing hero,
        // and AddHeroArtifact and DelHeroArtifact use that field to find the hero.
        get { return heroArtifactDic; }
    }

    //合成返回协议
    private NGAckEquipCompound equipCompound;
    public NGAckEquipCompound EquipCompound
    {
        // Last successful compound reply, kept for readers of the MSG_ACK_EQUIPCOMPOUND
        // notification and replaced on every successful reply.
        get { return equipCompound; }
    }
    public string autoWashSet;

    //器装表新基础属性
    private Dictionary<string, Dictionary<int, Dictionary<HeroProperty, HeroPropertyData>>> propertyTemplateDic = new Dictionary<string, Dictionary<int, Dictionary<HeroProperty, HeroPropertyData>>>();
    /// <summary>
    /// Set by the first list reply, including one that carries an error code. It is never reset in
    /// this class, so SendReqEquipList sends at most one request per proxy instance.
    /// </summary>
    private bool hasAckEquipList = false;
    /// <summary>
    /// Color chosen with the last compound request. HandleAckCompound reads it to update the lucky
    /// value for that color, and a second request sent before the first reply arrives overwrites
    /// it.
    /// </summary>
    private static uint NowChooseColor;

    public override void OnRegister()
    {
        allArtifactDic = new Dictionary<int, EquipBase>();
        heroArtifactDic = new Dictionary<ulong, EquipBase>();
        bagArtufactDic = new Dictionary<ulong, EquipBase>();
        base.OnRegister();
    }

    /// <summary>
    /// Returns the reply-id list declared below; callers receive the list instance itself.
    /// </summary>
    public override IList<int> ListMSGInterests()
    {
        return mListMSGInitersts;
    }

    /// <summary>
    /// 最后的一个穿装备信息
    /// </summary>
    private NGReqWearHeroAllEquip lastWearHeroAllEquipInfo;
    /// <summary>
    /// Reply ids this proxy reports interest in. Each id needs a matching case in HandleMSG, or its
    /// reply falls through the default branch and is ignored.
    /// </summary>
    private List<int> mListMSGInitersts = new List<int>()
    {
       ProtoConstant.MSG_ACK_EQUIPLIST,
       ProtoConstant.MSG_ACK_CHANGEEQUIP,
       ProtoConstant.MSG_ACK_EQUIPSTRENGTH,
       ProtoConstant.MSG_ACK_EQUIPSTAR,
       ProtoConstant.MSG_ACK_EQUIPWASH,
       ProtoConstant.MSG_ACK_EQUIPSAVEWASHPROPERTY,
       ProtoConstant.MSG_ACK_EQUIPCOMPOUND,
       ProtoConstant.MSG_ACK_DELEQUIP,
       ProtoConstant.MSG_ACK_EQUIPINHERIT,
       ProtoConstant.MSG_ACK_WEAREQUIP,
       ProtoConstant.MSG_ACK_AUTOWASH,
       ProtoConstant.MSG_ACK_EQUIP_AUTOSTRENGTH,
       ProtoConstant.MSG_ACK_TAKE_OFF_EQUIP,
       ProtoConstant.MSG_ACK_WEAR_HERO_ALLEQUIP,
    };

    /// <summary>
    /// Runs the base handler first, then routes by message id. The body is cast with as, so a body
    /// that is not a NetEventData arrives as null, and every handler skips it through its own null
    /// check.
    /// </summary>
    public override void HandleMSG(INotification notification)
    {
        base.HandleMSG(notification);
        NetEventData data = notification.Body as NetEventData;
        switch (notification.ID)
        {
            case ProtoConstant.MSG_ACK_EQUIPLIST:
                HandleAckEquipList(data);
                break;
            case ProtoConstant.MSG_ACK_CHANGEEQUIP:
                HandleAckChangeEquip(data);
                break;
            case ProtoConstant.MSG_ACK_EQUIPSTRENGTH://强化返回
                HandleAckEquipStrength(data);
                break;
            case ProtoConstant.MSG_ACK_EQUIPSTAR://升星返回
                HandleAckEquipStar(data);
                break;
            case ProtoConstant.MSG_ACK_EQUIPWASH://洗练返回
                HandleAckEquipWash(data);
                break;
            case ProtoConstant.MSG_ACK_EQUIPSAVEWASHPROPERTY://保存当前洗练属性
                HandleAckSaveWashProperty(data);
                break;
            case ProtoConstant.MSG_ACK_EQUIPCOMPOUND://合成返回
                HandleAckCompound(data);
                break;
            case ProtoConstant.MSG_ACK_DELEQUIP:
                HandleAckDelEquip(data);
                break;
            case ProtoConstant.MSG_ACK_EQUIPINHERIT://继承返回
                HandleAckInherit(data);
                break;
            case ProtoConstant.MSG_ACK_WEAREQUIP://穿戴器装返回
                HandleWearEquip(data);
                break;
            case ProtoConstant.MSG_ACK_AUTOWASH://自动洗练返回
                HandleAutoWash(data);
                break;
            case ProtoConstant.MSG_ACK_EQUIP_AUTOSTRENGTH://一键强化返回
                HandleAckEquipAutoStrength(data);
                break;
            case ProtoConstant.MSG_ACK_TAKE_OFF_EQUIP:
                HandleAckTakeOffHeroEquip(data);
                break;
            case ProtoConstant.MSG_ACK_WEAR_HERO_ALLEQUIP:
                HandleAckWearHeroAllEquip(data);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Calls each equipment table accessor on DBStore (artifact, slot, star, strengthen and
    /// upgrade) so those tables are loaded before any EquipBase is built. It keeps no state of its
    /// own.
    /// </summary>
    public static void LoadEquipLocalInfo()
    {
        //加载道具信息
        DBStore.instance.ArtifactDic();
        //加载器装槽位表
        DBStore.instance.ArtifactSlotDic();
        //加载器装升星表
        DBStore.instance.ArtifactStarDic();
        //器装强化表
        DBStore.instance.ArtifactStrengthenDic();
        //器装升级消耗表
        DBStore.instance.ArtifactUpgradeDic();

    }

    /// <summary>
    /// Rebuilds all equipment state from a full list. Each hero's equipment map is emptied first so
    /// the AddHeroArtifact calls below start from nothing. The three maps are replaced, every
    /// configured item gets a template, and each server piece is built, listed under its item
    /// template and filed as worn or bagged by dwHeroId. AllHeroFright then recomputes every hero,
    /// and the notification goes out last, so listeners see the finished state.
    /// </summary>
    public void DealAckEquipList(NGAckEquipList msg)
    {
        HeroArtifactClose();

        // Raises the new-equipment flag in HeroProxy's shared cultivate table. HandleAckEquipList
        // raises the same flag.
        HeroProxy.CultivateModuleBL[UpdateSytemType.UP_NEWEQUIP] = true;
        allArtifactDic = new Dictionary<int, EquipBase>();
        heroArtifactDic = new Dictionary<ulong, EquipBase>();
        bagArtufactDic = new Dictionary<ulong, EquipBase>();

        //初始化器装
        List<int> artifactIds = new List<int>(DBStore.instance.ArtifactDic().Keys);
        // One template per configured item id, built with EquipBase(int). Each therefore has
        // strengthen level 1 and star 0 stats and an empty QwEquipIdList.
        if (artifactIds.Count > 0)
        {
            for (int i = 0; i < artifactIds.Count; i++)
            {
                EquipBase equipInfo = new EquipBase(artifactIds[i]);
                if (allArtifactDic.ContainsKey(artifactIds[i]))
                {
                    allArtifactDic[artifactIds[i]] = equipInfo;
                }
                else
                {
                    allArtifactDic.Add(artifactIds[i], equipInfo);
                }
            }
        }

        HeroProxy keyHeroProxy = ((HeroProxy)base.Facade.RetrieveProxy(HeroProxy.NAME));
        //计算全部属性
        for (int i = 0; i < msg.vecEquipList.Count; i++)
        {
            //计算属性
            int wearerLevel = 0;
            if (msg.vecEquipList[i].dwHeroId != 0)
            {
                RecruitHero wearer = keyHeroProxy.GetRecruitHero(msg.vecEquipList[i].dwHeroId);
                wearerLevel = wearer != null ? (int)wearer.Level : -1;
            }
            string propertyName = string.Format("{0}_{1}_{2}_{3}", msg.vecEquipList[i].dwItemId, msg.vecEquipList[i].dwStrength, msg.vecEquipList[i].dwStar, wearerLevel);
            // The cache key joins item, strength, star and wearer level with underscores: item
            // 1001, strength 5 and star 2 in the bag give "1001_5_2_0".
            EquipBase artifact = new EquipBase();
            // Only pieces with an empty vecSteelInfo go through the template cache. Pieces with
            // rerolled stats are always computed in full.
            if (msg.vecEquipList[i].vecSteelInfo.Count == 0)
            {
                // On a hit, the cached dictionaries are passed in by reference (1 = initial, 2 =
                // max, 3 = all), so every piece built from the same key shares those dictionary
                // objects. This overload only looks up the strengthen and star rows and refreshes
                // the can-strengthen and can-star flags.
                if (propertyTemplateDic.ContainsKey(propertyName))
                {
                    artifact.InitEquipBase(msg.vecEquipList[i], propertyTemplateDic[propertyName][1], propertyTemplateDic[propertyName][2], propertyTemplateDic[propertyName][3]);
                }
                else
                {
                    // On a miss, the piece is computed in full, and PublicFunction.Clone copies of
                    // its initial, max and all stat sets are stored under the key for later
                    // pieces.
                    artifact.InitEquipBase(msg.vecEquipList[i]);
                    Dictionary<int, Dictionary<HeroProperty, HeroPropertyData>> dictionary = new Dictionary<int, Dictionary<HeroProperty,HeroPropertyData>>();
                    dictionary.Add(1, PublicFunction.Clone(artifact.NewInitialPro));
                    dictionary.Add(2, PublicFunction.Clone(artifact.MaxPro));
                    dictionary.Add(3, PublicFunction.Clone(artifact.NewAllProperty));
                    propertyTemplateDic.Add(propertyName, dictionary); 
                }
            }
            else
            {
                artifact.InitEquipBase(msg.vecEquipList[i]);
            }

            // Pieces whose item id has no artifact row keep a null Artifact and are left out of
            // both maps.
            if (artifact.Artifact != null)
            {
                //添加器装ID
                if (allArtifactDic.ContainsKey(msg.vecEquipList[i].dwItemId) && !allArtifactDic[msg.vecEquipList[i].dwItemId].QwEquipIdList.Contains(msg.vecEquipList[i].qwEquipId))
                {
                    // Each server id is listed once under its item template, which makes that
                    // template's ISSynthesis true.
                    allArtifactDic[msg.vecEquipList[i].dwItemId].QwEquipIdList.Add(msg.vecEquipList[i].qwEquipId);
                }

                // A nonzero dwHeroId marks a worn piece, which goes into the worn map and onto its
                // hero. Zero sends the piece to the bag, which touches no hero.
                if (msg.vecEquipList[i].dwHeroId != 0)
                {
                    if (heroArtifactDic.ContainsKey(msg.vecEquipList[i].qwEquipId))
                    {
                        heroArtifactDic[msg.vecEquipList[i].qwEquipId] = artifact;
                    }
                    else
                    {
                        heroArtifactDic.Add(msg.vecEquipList[i].qwEquipId, artifact);
                    }
                    // Each call recomputes that hero and formation power; AllHeroFright afterwards
                    // recomputes every hero once more.
                    AddHeroArtifact(artifact);
                }
                else
                {
                    if (bagArtufactDic.ContainsKey(msg.vecEquipList[i].qwEquipId))
                    {
                        bagArtufactDic[msg.vecEquipList[i].qwEquipId] = artifact;
                    }
                    else
                    {
                        bagArtufactDic.Add(msg.vecEquipList[i].qwEquipId, artifact);
                    }
                }
            }
        }
        AllHeroFright();
        SendNotification(ProtoConstant.MSG_ACK_EQUIPLIST);
    }

    /////////////////////////////////////////////
    //器装信息返回
    ///////////////////////////////////////////// 
    private void HandleAckEquipList(NetEventData data)
    {
        // The flag is raised before the null check, so it is set even when the reply carries no
        // data.
        HeroProxy.CultivateModuleBL[UpdateSytemType.UP_NEWEQUIP] = true;
        if (data != null)
        {
            // Marked before the error check, so even a failed reply stops SendReqEquipList from
            // asking again.
            hasAckEquipList = true;
            if (data.head.uMsgErrno != (uint)ProtocolErrno.eNgNoErr)
            {
                return;
            }
            NGAckEquipList msg = new NGAckEquipList();
            CommonFunc.ReadMSGByStream(msg, data.buf);
            // The rebuild itself lives in the public DealAckEquipList, which takes an already
            // decoded list.
            DealAckEquipList(msg);

            // Once the list is in place, the bag proxy is asked for lucky values. Nothing is sent
            // if that proxy is not registered.
            PlayerBagProxy bagProxy = base.Facade.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
            if (bagProxy != null) bagProxy.SendReqLucky();
        }
    }

    //更改器装信息返回
    private void HandleAckChangeEquip(NetEventData data)
    {
        // Applies a partial update, piece by piece. hasKey ends true only when an existing entry
        // was refreshed. It is reset to false when a worn piece comes back with dwHeroId 0, so
        // that piece is detached from its hero, removed from the worn map and then re-added
        // through the new-piece branch, unless it is already in the bag. Example: piece 7, worn by
        // hero 3, returns with hero 0 and no bag entry; it leaves hero 3 and the worn map and
        // lands in the bag.
        if (data != null)
        {
            if (data.head.uMsgErrno != (uint)ProtocolErrno.eNgNoErr)
            {
                return;
            }
            NGAckEquipListOneOrMore msg = new NGAckEquipListOneOrMore();
            CommonFunc.ReadMSGByStream(msg, data.buf);
            for (int i = 0; i < msg.vecEquipList.Count; i++)
            {
                bool hasKey = false;
                if (heroArtifactDic.ContainsKey(msg.vecEquipList[i].qwEquipId))
                {
                    hasKey = true;
                    if (msg.vecEquipList[i].dwHeroId != 0)
                    {
                        // The worn map and the hero receive two separate EquipBase objects built
                        // from the same StEquipInfo instance. Edits to ServerEquipInfo show
                        // through both, while each object holds its own computed stats.
                        DelHeroArtifact(heroArtifactDic[msg.vecEquipList[i].qwEquipId]);
                        heroArtifactDic[msg.vecEquipList[i].qwEquipId] = new EquipBase(msg.vecEquipList[i]);
                        AddHeroArtifact(new EquipBase(msg.vecEquipList[i]));
                    }
                    else
                    {
                        DelHeroArtifact(heroArtifactDic[msg.vecEquipList[i].qwEquipId]);
                        heroArtifactDic.Remove(msg.vecEquipList[i].qwEquipId);
                        hasKey = false;
                    }
                }
                // Bag entries are replaced wholesale with a fresh EquipBase built from the reply.
                if (bagArtufactDic.ContainsKey(msg.vecEquipList[i].qwEquipId))
                {
                    hasKey = true;
                    bagArtufactDic[msg.vecEquipList[i].qwEquipId] = new EquipBase(msg.vecEquipList[i]);
                }

                // Unknown ids are new pieces. They are listed under their item template and filed
                // by dwHeroId the same way as in the full list.
                if (!hasKey)
                {
                    //添加器装ID
                    if (allArtifactDic.ContainsKey(msg.vecEquipList[i].dwItemId) && !allArtifactDic[msg.vecEquipList[i].dwItemId].QwEquipIdList.Contains(msg.vecEquipList[i].qwEquipId))
                    {
                        allArtifactDic[msg.vecEquipList[i].dwItemId].QwEquipIdList.Add(msg.vecEquipList[i].qwEquipId);
                    }

                    if (msg.vecEquipList[i].dwHeroId != 0)
                    {
                        heroArtifactDic.Add(msg.vecEquipList[i].qwEquipId, new EquipBase(msg.vecEquipList[i]));
                        AddHeroArtifact(new EquipBase(msg.vecEquipList[i]));
                    }
                    else
                    {
                        bagArtufactDic.Add(msg.vecEquipList[i].qwEquipId, new EquipBase(msg.vecEquipList[i]));
                    }
                }
            }
            SendNotification(ProtoConstant.MSG_ACK_CHANGEEQUIP);
        }
    }
    #region 器装强化
    //器装强化返回
    private void HandleAckEquipStrength(NetEventData data)
    {
        // Only worn pieces are updated locally. The new level is written into ServerEquipInfo,
        // stats are recomputed from that level's rows, and AddHeroArtifact refreshes the wearer. A
        // bag piece's local copy is left unchanged.
        if (data != null)
        {
            if (data.head.uMsgErrno != (uint)ProtocolErrno.eNgNoErr)
            {
                return;
            }
            NGAckEquipStrength msg = new NGAckEquipStrength();
            CommonFunc.ReadMSGByStream(msg, data.buf);
            if (heroArtifactDic.ContainsKey(msg.qwEquipId))
            {
                heroArtifactDic[msg.qwEquipId].ServerEquipInfo.dwStrength = msg.dwCurrentLevel;
                heroArtifactDic[msg.qwEquipId].CalculateAllProperty();
                AddHeroArtifact(heroArtifactDic[msg.qwEquipId]);
            }
            SendNotification(ProtoConstant.MSG_ACK_EQUIPSTRENGTH);
        }
    }

    //器装一键强化返回
    private void HandleAckEquipAutoStrength(NetEventData data)
    {
        // One-click strengthen. AddProperty is emptied; then, for each worn piece in the reply,
        // the stats are snapshotted before and after the level change and the difference is
        // summed. Example: a reply raises two pieces whose Attack goes from 100 to 130 and from 50
        // to 60, so AddProperty ends with Attack 40.
        if (data != null)
        {
            if (data.head.uMsgErrno != (uint)ProtocolErrno.eNgNoErr)
            {
                return;
            }
            NGAckEquipAutoStrength msg = new NGAckEquipAutoStrength();
            CommonFunc.ReadMSGByStream(msg, data.buf);

            addProperty.Clear();
            for (int i = 0; i < msg.equips.Count; i++)
            {
                if (heroArtifactDic.ContainsKey(msg.equips[i].id))
                {
                    // Snapshot taken before dwStrength changes; the after snapshot is taken once
                    // the recalculation has run.
                    Dictionary<HeroProperty, int> cDictionary = PublicFunction.Clone(heroArtifactDic[msg.equips[i].id].AllProperty);
                    // count is written as the new strengthen level itself, not added as an
                    // increment.
                    heroArtifactDic[msg.equips[i].id].ServerEquipInfo.dwStrength = msg.equips[i].count;
                    heroArtifactDic[msg.equips[i].id].CalculateAllProperty();
                    AddHeroArtifact(heroArtifactDic[msg.equips[i].id]);

                    Dictionary<HeroProperty, int> nDictionary = PublicFunction.Clone(heroArtifactDic[msg.equips[i].id].AllProperty);

                    CalculateAddProperty(addProperty, cDictionary, nDictionary);
                }
            }

            SendNotification(ProtoConstant.MSG_ACK_EQUIP_AUTOSTRENGTH);
        }
    }

    #endregion

    //器装升星返回
    private void HandleAckEquipStar(NetEventData data)
    {
        // Star reply. For a worn piece, the new star, dwStarBenediction, star type, auto flag and
        // the reply's currency and item lists are stored, then stats are recomputed. The popup
        // depends only on byAutoStarFlag: 1 opens the upgrade window for the piece, and any other
        // value plays a sound and shows the EquipStarUpFail text.
        if (data != null)
        {
            if (data.head.uMsgErrno != (uint)ProtocolErrno.eNgNoErr)
            {
                return;
            }
            NGAckEquipStar msg = new NGAckEquipStar();
            CommonFunc.ReadMSGByStream(msg, data.buf);

            if (heroArtifactDic.ContainsKey(msg.qwEquipId))
            {
                heroArtifactDic[msg.qwEquipId].ServerEquipInfo.dwStar = msg.dwCurrentStar;
                heroArtifactDic[msg.qwEquipId].ServerEquipInfo.dwStarBenediction = msg.dwStarBenediction;
                heroArtifactDic[msg.qwEquipId].StarType = (int)msg.dwStarType;
                heroArtifactDic[msg.qwEquipId].AutoStarFlag = msg.byAutoStarFlag;
                heroArtifactDic[msg.qwEquipId].VecCurrency = msg.vecCurrency;
                heroArtifactDic[msg.qwEquipId].VecCostItem = msg.vecCostItem;
                heroArtifactDic[msg.qwEquipId].CalculateAllProperty();
                AddHeroArtifact(heroArtifactDic[msg.qwEquipId]);
            }

            if (msg.byAutoStarFlag == 1)
            {
                PlayerLvUpProxy.UpgradeData upgradeData = new PlayerLvUpProxy.UpgradeData();
                upgradeData.typeWnd = UI_UpgradeWnd.TypeWnd.ArtifactStar;
                // The id is cast to uint for Value1, so only the low 32 bits of the 64-bit
                // equipment id reach the window: id 0x100000005 arrives as 5.
                upgradeData.Value1 = (uint)msg.qwEquipId;
                Game.GetUIManager().OpenWnd(UpgradeWnd.NAME, true, false, upgradeData, EUILayer.MaxLayer);
            }
            else
            {
                Game.GetAudioManager().PlayUIAudio(700012, 0);
                Facade.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, Game.GetLanguageByKey("EquipStarUpFail"));
            }

            SendNotification(ProtoConstant.MSG_ACK_EQUIPSTAR);
        }
    }
    #region 换位洗练

    //器装洗练返回
    private void HandleAckEquipWash(NetEventData data)
    {
        // Reroll reply. The rerolled stats go into the pending vecSteelInfoTemp list, and the
        // applied vecSteelInfo stays as it is until the save reply. The wash type is stored, and
        // the save window opens with "equipId,washType", for example "123456,2".
        if (data != null)
        {
            if (data.head.uMsgErrno != (uint)ProtocolErrno.eNgNoErr)
            {
                return;
            }
            NGAckEquipWash msg = new NGAckEquipWash();
            CommonFunc.ReadMSGByStream(msg, data.buf);
            if (heroArtifactDic.ContainsKey(msg.qwEquipId))
            {
                heroArtifactDic[msg.qwEquipId].ServerEquipInfo.vecSteelInfoTemp.Clear();
                heroArtifactDic[msg.qwEquipId].WashType = (int)msg.dwWashType;
                // The pending list was emptied just above, so every entry of the reply ends up
                // appended in reply order.
                for (int i = 0; i < msg.vecProperty.Count; i++)
                {
                    for (int j = 0; j < heroArtifactDic[msg.qwEquipId].ServerEquipInfo.vecSteelInfoTemp.Count; j++)
                    {
                        if (heroArtifactDic[msg.qwEquipId].ServerEquipInfo.vecSteelInfoTemp[j].dwId == msg.vecProperty[i].dwId)
                        {
                            heroArtifactDic[msg.qwEquipId].ServerEquipInfo.vecSteelInfoTemp[j].dwCount = msg.vecProperty[i].dwCount;
                            break;
                        }
                    }
                    heroArtifactDic[msg.qwEquipId].ServerEquipInfo.vecSteelInfoTemp.Add(msg.vecProperty[i]);
                }
                // No CalculateAllProperty runs here, so the piece's stats still reflect
                // vecSteelInfo; AddHeroArtifact only recomputes the wearer.
                AddHeroArtifact(heroArtifactDic[msg.qwEquipId]);
                Game.GetUIManager().OpenWnd(HeroArtifactSaveWashWnd.NAME, true, true, string.Format("{0},{1}", msg.qwEquipId, msg.dwWashType), EUILayer.MaxLayer);
            }
            SendNotification(ProtoConstant.MSG_ACK_EQUIPWASH);
        }
    }

    //保存当前洗练属性
    private void HandleAckSaveWashProperty(NetEventData data)
    {
        // Save-reroll reply. With bySaveFlag 1, the pending list is dropped and the saved values
        // merge into vecSteelInfo by dwId: matching ids are overwritten and new ids appended.
        // Example: {A:10, B:5} with saved {B:8, C:3} becomes {A:10, B:8, C:3}. Any other flag
        // leaves the piece, including its pending list, unchanged.
        if (data != null)
        {
            if (data.head.uMsgErrno != (uint)ProtocolErrno.eNgNoErr)
            {
                return;
            }
            NGReqEquipSaveWashProperty msg = new NGReqEquipSaveWashProperty();
            CommonFunc.ReadMSGByStream(msg, data.buf);
            if (heroArtifactDic.ContainsKey(msg.qwEquipId))
            {
                if (msg.bySaveFlag == 1)
                {
                    heroArtifactDic[msg.qwEquipId].ServerEquipInfo.vecSteelInfoTemp.Clear();
                    for (int i = 0; i < msg.vecPropertyToSave.Count; i++)
                    {
                        bool isContain = false;
                        for (int j = 0; j < heroArtifactDic[msg.qwEquipId].ServerEquipInfo.vecSteelInfo.Count; j++)
                        {
                            if (heroArtifactDic[msg.qwEquipId].ServerEquipInfo.vecSteelInfo[j].dwId == msg.vecPropertyToSave[i].dwId)
                            {
                                heroArtifactDic[msg.qwEquipId].ServerEquipInfo.vecSteelInfo[j].dwCount = msg.vecPropertyToSave[i].dwCount;
                                isContain = true;
                                break;
                            }
                        }
                        if (!isContain)
                        {
                            heroArtifactDic[msg.qwEquipId].ServerEquipInfo.vecSteelInfo.Add(msg.vecPropertyToSave[i]);
                        }
                    }
                    // Recomputed after the merge so the saved values reach newAllProperty and then
                    // the wearer.
                    heroArtifactDic[msg.qwEquipId].CalculateAllProperty();
                    AddHeroArtifact(heroArtifactDic[msg.qwEquipId]);
                }
            }
            SendNotification(ProtoConstant.MSG_ACK_EQUIPSAVEWASHPROPERTY);
        }
    }
    #endregion
    #region 器装合成

    //器装合成返回
    private void HandleAckCompound(NetEventData data)
    {
        // Compound reply. When the upgrade table has a row for the color stored by
        // SendReqCompound, success resets that color's lucky value to 0 and failure adds the row's
        // LuckyUp. Example: lucky 20 and LuckyUp 5 give 25 after a failure. The whole reply is
        // then kept for EquipCompound.
        if (data != null)
        {
            if (data.head.uMsgErrno != (uint)ProtocolErrno.eNgNoErr)
            {
                return;
            }

            NGAckEquipCompound msg = new NGAckEquipCompound();
            CommonFunc.ReadMSGByStream(msg, data.buf);
            PlayerBagProxy bagProxy = base.Facade.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
            if (DBStore.instance.ArtifactUpgradeDic().ContainsKey((int)NowChooseColor))
            {
                if (msg.dwCompoundResult == 1)//成功
                {
                    bagProxy.SetLuckyFormColor(NowChooseColor, 0);
                }
                else//失败
                {
                    bagProxy.SetLuckyFormColor(NowChooseColor, bagProxy.GetLuckyFormColor(NowChooseColor) + (uint)DBStore.instance.ArtifactUpgradeDic()[(int)NowChooseColor].LuckyUp);
                }
            }
            equipCompound = msg;
            SendNotification(ProtoConstant.MSG_ACK_EQUIPCOMPOUND);
        }
    }
    #endregion

    //卖出更换器装返回
    private void HandleAckDelEquip(NetEventData data)
    {
        // Deletion reply. Each id is removed from its item template's id list and from whichever
        // map holds it. A worn piece is first detached from its hero, so the hero's stats no
        // longer include it. Ids found in neither map are ignored.
        if (data != null && data.head.uMsgErrno == (uint)ProtocolErrno.eNgNoErr)
        {
            NGAckDelEquipOneOrMore msg = new NGAckDelEquipOneOrMore();
            CommonFunc.ReadMSGByStream(msg, data.buf);
            for (int i = 0; i < msg.vecDelEquipList.Count; i++)
            {
                if (heroArtifactDic.ContainsKey(msg.vecDelEquipList[i]))
                {
                    if (allArtifactDic.ContainsKey(heroArtifactDic[msg.vecDelEquipList[i]].ItemID) && allArtifactDic[heroArtifactDic[msg.vecDelEquipList[i]].ItemID].QwEquipIdList.Contains(msg.vecDelEquipList[i]))
                    {
                        allArtifactDic[heroArtifactDic[msg.vecDelEquipList[i]].ItemID].QwEquipIdList.Remove(msg.vecDelEquipList[i]);
                    }
                    DelHeroArtifact(heroArtifactDic[msg.vecDelEquipList[i]]);
                    heroArtifactDic.Remove(msg.vecDelEquipList[i]);
                }
                if (bagArtufactDic.ContainsKey(msg.vecDelEquipList[i]))
                {
                    if (allArtifactDic.ContainsKey(bagArtufactDic[msg.vecDelEquipList[i]].ItemID) && allArtifactDic[bagArtufactDic[msg.vecDelEquipList[i]].ItemID].QwEquipIdList.Contains(msg.vecDelEquipList[i]))
                    {
                        allArtifactDic[bagArtufactDic[msg.vecDelEquipList[i]].ItemID].QwEquipIdList.Remove(msg.vecDelEquipList[i]);
                    }
                    bagArtufactDic.Remove(msg.vecDelEquipList[i]);
                }
            }
            SendNotification(ProtoConstant.MSG_ACK_DELEQUIP);
        }
    }

    //继承
    private void HandleAckInherit(NetEventData data)
    {
        // Stat transfer between two pieces. The before piece's ServerEquipInfo is cloned first,
        // because it is overwritten before the after piece needs its old values. Before then takes
        // after's star, strength, both benediction counters and cloned vecSteelInfo entries, while
        // after takes the snapshot's values, so the two pieces swap. Example: before at star 3,
        // strength 20 and after at star 0, strength 1 end as 0/1 and 3/20. Pending rerolls are
        // cleared on both.
        if (data != null && data.head.uMsgErrno == (uint)ProtocolErrno.eNgNoErr)
        {
            NGAckEquipInherit msg = new NGAckEquipInherit();
            CommonFunc.ReadMSGByStream(msg, data.buf);
            // If the before id is in neither map, this default StEquipInfo is what the after piece
            // receives.
            StEquipInfo newArtifact = new StEquipInfo();
            if (heroArtifactDic.ContainsKey(msg.qwEquipIdInHeritBefore))
            {
                newArtifact = PublicFunction.Clone(heroArtifactDic[msg.qwEquipIdInHeritBefore].ServerEquipInfo);
            }
            if (bagArtufactDic.ContainsKey(msg.qwEquipIdInHeritBefore))
            {
                newArtifact = PublicFunction.Clone(bagArtufactDic[msg.qwEquipIdInHeritBefore].ServerEquipInfo);
            }

            // Branches on where the after piece lives. Worn pieces are pushed to their hero with
            // AddHeroArtifact; bag pieces only recompute their own stats.
            if (heroArtifactDic.ContainsKey(msg.qwEquipIdInheritAfter))
            {
                if (heroArtifactDic.ContainsKey(msg.qwEquipIdInHeritBefore))
                {
                    heroArtifactDic[msg.qwEquipIdInHeritBefore].ServerEquipInfo.dwStar = heroArtifactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.dwStar;
                    heroArtifactDic[msg.qwEquipIdInHeritBefore].ServerEquipInfo.dwStrength = heroArtifactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.dwStrength;
                    heroArtifactDic[msg.qwEquipIdInHeritBefore].ServerEquipInfo.dwStrengthBenediction = heroArtifactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.dwStrengthBenediction;
                    heroArtifactDic[msg.qwEquipIdInHeritBefore].ServerEquipInfo.dwStarBenediction = heroArtifactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.dwStarBenediction;
                    heroArtifactDic[msg.qwEquipIdInHeritBefore].ServerEquipInfo.vecSteelInfo.Clear();
                    heroArtifactDic[msg.qwEquipIdInHeritBefore].ServerEquipInfo.vecSteelInfoTemp.Clear();
                    for (int i = 0; i < heroArtifactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.vecSteelInfo.Count; i++)
                    {
                        heroArtifactDic[msg.qwEquipIdInHeritBefore].ServerEquipInfo.vecSteelInfo.Add(PublicFunction.Clone(heroArtifactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.vecSteelInfo[i]));
                    }
                    heroArtifactDic[msg.qwEquipIdInHeritBefore].CalculateAllProperty();
                    AddHeroArtifact(heroArtifactDic[msg.qwEquipIdInHeritBefore]);
                }
                if (bagArtufactDic.ContainsKey(msg.qwEquipIdInHeritBefore))
                {
                    bagArtufactDic[msg.qwEquipIdInHeritBefore].ServerEquipInfo.dwStar = heroArtifactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.dwStar;
                    bagArtufactDic[msg.qwEquipIdInHeritBefore].ServerEquipInfo.dwStrength = heroArtifactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.dwStrength;
                    bagArtufactDic[msg.qwEquipIdInHeritBefore].ServerEquipInfo.dwStrengthBenediction = heroArtifactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.dwStrengthBenediction;
                    bagArtufactDic[msg.qwEquipIdInHeritBefore].ServerEquipInfo.dwStarBenediction = heroArtifactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.dwStarBenediction;
                    bagArtufactDic[msg.qwEquipIdInHeritBefore].ServerEquipInfo.vecSteelInfo.Clear();
                    bagArtufactDic[msg.qwEquipIdInHeritBefore].ServerEquipInfo.vecSteelInfoTemp.Clear();
                    for (int i = 0; i < heroArtifactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.vecSteelInfo.Count; i++)
                    {
                        bagArtufactDic[msg.qwEquipIdInHeritBefore].ServerEquipInfo.vecSteelInfo.Add(PublicFunction.Clone(heroArtifactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.vecSteelInfo[i]));
                    }
                    bagArtufactDic[msg.qwEquipIdInHeritBefore].CalculateAllProperty();
                }


                heroArtifactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.dwStar = newArtifact.dwStar;
                heroArtifactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.dwStrength = newArtifact.dwStrength;
                heroArtifactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.dwStrengthBenediction = newArtifact.dwStrengthBenediction;
                heroArtifactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.dwStarBenediction = newArtifact.dwStarBenediction;
                heroArtifactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.vecSteelInfo.Clear();
                heroArtifactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.vecSteelInfoTemp.Clear();
                for (int i = 0; i < newArtifact.vecSteelInfo.Count; i++)
                {
                    // These entries come from the snapshot cloned above, so the after piece does
                    // not share list entries with the before piece.
                    heroArtifactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.vecSteelInfo.Add(newArtifact.vecSteelInfo[i]);
                }
                heroArtifactDic[msg.qwEquipIdInheritAfter].CalculateAllProperty();
                AddHeroArtifact(heroArtifactDic[msg.qwEquipIdInheritAfter]);
            }
            if (bagArtufactDic.ContainsKey(msg.qwEquipIdInheritAfter))
            {
                if (bagArtufactDic.ContainsKey(msg.qwEquipIdInHeritBefore))
                {
                    bagArtufactDic[msg.qwEquipIdInHeritBefore].ServerEquipInfo.dwStar = bagArtufactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.dwStar;
                    bagArtufactDic[msg.qwEquipIdInHeritBefore].ServerEquipInfo.dwStrength = bagArtufactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.dwStrength;
                    bagArtufactDic[msg.qwEquipIdInHeritBefore].ServerEquipInfo.dwStrengthBenediction = bagArtufactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.dwStrengthBenediction;
                    bagArtufactDic[msg.qwEquipIdInHeritBefore].ServerEquipInfo.dwStarBenediction = bagArtufactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.dwStarBenediction;
                    bagArtufactDic[msg.qwEquipIdInHeritBefore].ServerEquipInfo.vecSteelInfo.Clear();
                    bagArtufactDic[msg.qwEquipIdInHeritBefore].ServerEquipInfo.vecSteelInfoTemp.Clear();
                    for (int i = 0; i < bagArtufactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.vecSteelInfo.Count; i++)
                    {
                        bagArtufactDic[msg.qwEquipIdInHeritBefore].ServerEquipInfo.vecSteelInfo.Add(PublicFunction.Clone(bagArtufactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.vecSteelInfo[i]));
                    }
                    bagArtufactDic[msg.qwEquipIdInHeritBefore].CalculateAllProperty();

                }
                if (heroArtifactDic.ContainsKey(msg.qwEquipIdInHeritBefore))
                {
                    heroArtifactDic[msg.qwEquipIdInHeritBefore].ServerEquipInfo.dwStar = bagArtufactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.dwStar;
                    heroArtifactDic[msg.qwEquipIdInHeritBefore].ServerEquipInfo.dwStrength = bagArtufactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.dwStrength;
                    heroArtifactDic[msg.qwEquipIdInHeritBefore].ServerEquipInfo.dwStrengthBenediction = bagArtufactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.dwStrengthBenediction;
                    heroArtifactDic[msg.qwEquipIdInHeritBefore].ServerEquipInfo.dwStarBenediction = bagArtufactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.dwStarBenediction;
                    heroArtifactDic[msg.qwEquipIdInHeritBefore].ServerEquipInfo.vecSteelInfo.Clear();
                    heroArtifactDic[msg.qwEquipIdInHeritBefore].ServerEquipInfo.vecSteelInfoTemp.Clear();
                    for (int i = 0; i < bagArtufactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.vecSteelInfo.Count; i++)
                    {
                        heroArtifactDic[msg.qwEquipIdInHeritBefore].ServerEquipInfo.vecSteelInfo.Add(PublicFunction.Clone(bagArtufactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.vecSteelInfo[i]));
                    }
                    heroArtifactDic[msg.qwEquipIdInHeritBefore].CalculateAllProperty();
                    AddHeroArtifact(heroArtifactDic[msg.qwEquipIdInHeritBefore]);
                }
                bagArtufactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.dwStar = newArtifact.dwStar;
                bagArtufactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.dwStrength = newArtifact.dwStrength;
                bagArtufactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.dwStrengthBenediction = newArtifact.dwStrengthBenediction;
                bagArtufactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.dwStarBenediction = newArtifact.dwStarBenediction;
                bagArtufactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.vecSteelInfo.Clear();
                bagArtufactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.vecSteelInfoTemp.Clear();
                for (int i = 0; i < newArtifact.vecSteelInfo.Count; i++)
                {
                    bagArtufactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.vecSteelInfo.Add(newArtifact.vecSteelInfo[i]);
                }
                bagArtufactDic[msg.qwEquipIdInheritAfter].CalculateAllProperty();
            }
            SendNotification(ProtoConstant.MSG_ACK_EQUIPINHERIT);
        }
    }

    //穿戴器装返回
    private void HandleWearEquip(NetEventData data)
    {

        // Single wear reply. byWearFlag 1 puts qwEquipId on at dwPostion, after detaching it from
        // any current wearer and moving qwEquipIdTakeOff to the bag; any other value takes
        // qwEquipId off into the bag. Detaching runs while dwHeroId still names the old wearer,
        // because DelHeroArtifact finds the hero through that field; clearing the field first
        // would leave the old hero's stats unchanged.
        if (data != null && data.head.uMsgErrno == (uint)ProtocolErrno.eNgNoErr)
        {
            NGAckWearEquip msg = new NGAckWearEquip();
            CommonFunc.ReadMSGByStream(msg, data.buf);
            HeroProxy heroProxy = ((HeroProxy)base.Facade.RetrieveProxy(HeroProxy.NAME));
            if (msg.byWearFlag == 1)
            {
                // The piece may already be worn, for example when moved between heroes or slots.
                // Its old wearer loses it here, and AddHeroArtifact below registers it with the
                // new hero.
                if (heroArtifactDic.ContainsKey(msg.qwEquipId))
                {
                    DelHeroArtifact(heroArtifactDic[msg.qwEquipId]);
                }
                if (heroArtifactDic.ContainsKey(msg.qwEquipIdTakeOff))
                {
                    DelHeroArtifact(heroArtifactDic[msg.qwEquipIdTakeOff]);
                    heroArtifactDic[msg.qwEquipIdTakeOff].ServerEquipInfo.dwHeroId = 0;
                    heroArtifactDic[msg.qwEquipIdTakeOff].ServerEquipInfo.dwWearPosition = 0;
                    // The taken-off piece keeps its EquipBase object and moves to the bag under
                    // the same id.
                    if (bagArtufactDic.ContainsKey(msg.qwEquipIdTakeOff))
                    {
                        bagArtufactDic[msg.qwEquipIdTakeOff] = heroArtifactDic[msg.qwEquipIdTakeOff];
                    }
                    else
                    {
                        bagArtufactDic.Add(msg.qwEquipIdTakeOff, heroArtifactDic[msg.qwEquipIdTakeOff]);
                    }
                    heroArtifactDic.Remove(msg.qwEquipIdTakeOff);
                }
                // Recomputed after setting dwHeroId, because the all-stats set uses the wearer's
                // level.
                if (heroArtifactDic.ContainsKey(msg.qwEquipId))
                {
                    heroArtifactDic[msg.qwEquipId].ServerEquipInfo.dwHeroId = msg.dwHeroId;
                    heroArtifactDic[msg.qwEquipId].ServerEquipInfo.dwWearPosition = msg.dwPostion;
                    heroArtifactDic[msg.qwEquipId].CalculateAllProperty();
                }
                else if (bagArtufactDic.ContainsKey(msg.qwEquipId))
                {
                    bagArtufactDic[msg.qwEquipId].ServerEquipInfo.dwHeroId = msg.dwHeroId;
                    bagArtufactDic[msg.qwEquipId].ServerEquipInfo.dwWearPosition = msg.dwPostion;
                    heroArtifactDic.Add(msg.qwEquipId, bagArtufactDic[msg.qwEquipId]);
                    bagArtufactDic.Remove(msg.qwEquipId);
                    heroArtifactDic[msg.qwEquipId].CalculateAllProperty();
                }
                AddHeroArtifact(heroArtifactDic[msg.qwEquipId]);
            }
            else
            {
                // Take-off: the piece is detached while dwHeroId still names its hero, then hero
                // and position are cleared and the piece moves to the bag.
                if (heroArtifactDic.ContainsKey(msg.qwEquipId))
                {
                    DelHeroArtifact(heroArtifactDic[msg.qwEquipId]);
                    heroArtifactDic[msg.qwEquipId].ServerEquipInfo.dwWearPosition = 0;
                    heroArtifactDic[msg.qwEquipId].ServerEquipInfo.dwHeroId = 0;
                    if (bagArtufactDic.ContainsKey(msg.qwEquipId))
                    {
                        bagArtufactDic[msg.qwEquipId] = heroArtifactDic[msg.qwEquipId];
                    }
                    else
                    {
                        bagArtufactDic.Add(msg.qwEquipId, heroArtifactDic[msg.qwEquipId]);
                    }
                    heroArtifactDic.Remove(msg.qwEquipId);
                }
            }
            // The notification carries the slot position from the reply.
            SendNotification(ProtoConstant.MSG_ACK_WEAREQUIP, msg.dwPostion);
        }
    }



    //请求卸下武将装备返回
    private void HandleAckTakeOffHeroEquip(NetEventData data)
    {
        // Take-off-all reply. Local state changes for the reply's hero when that hero is known;
        // otherwise only the notification is sent. Each of
        // that hero's pieces goes to the bag with hero and position zeroed, the hero's map is
        // emptied, and the hero's stats are recomputed.
        if (data != null && data.head.uMsgErrno == (uint)ProtocolErrno.eNgNoErr)
        {
            NGAckTakeOffTheHeroEquip msg = new NGAckTakeOffTheHeroEquip();
            CommonFunc.ReadMSGByStream(msg, data.buf);
            HeroProxy heroProxy = ((HeroProxy)base.Facade.RetrieveProxy(HeroProxy.NAME));
            PlayerProxy playerProxy = (this.Facade.RetrieveProxy(PlayerProxy.NAME)) as PlayerProxy;
            if (heroProxy != null && heroProxy.HeroDataDic.ContainsKey(msg.heroID))
            {
                RecruitHero recruitHero = heroProxy.GetRecruitHero(msg.heroID);
                foreach (KeyValuePair<ulong, ArtifactProxy.EquipBase> pair in recruitHero.ArtifactBaseDic)
                {
                    // Pieces are looked up in the worn map by the id on the hero's own entry. The
                    // loop edits the worn and bag maps, not the hero's map it iterates; that map
                    // is cleared only after the loop.
                    ArtifactProxy.EquipBase piece = heroArtifactDic[pair.Value.ServerEquipInfo.qwEquipId];
                    piece.ServerEquipInfo.dwHeroId = 0;
                    piece.ServerEquipInfo.dwWearPosition = 0;
                    if (!bagArtufactDic.ContainsKey(piece.ServerEquipInfo.qwEquipId))
                    {
                        bagArtufactDic.Add(piece.ServerEquipInfo.qwEquipId, heroArtifactDic[piece.ServerEquipInfo.qwEquipId]);
                    }
                    heroArtifactDic.Remove(piece.ServerEquipInfo.qwEquipId);
                }
                recruitHero.ArtifactBaseDic.Clear();
                recruitHero.CalculateAllHeroProperty();
                int FitNum = 0;
                if (playerProxy != null)
                {
                    // FitNum is 0, so battlePower is set to zero right before
                    // heroProxy.EmbattlePower runs.
                    playerProxy.playerBaseInfo.battlePower = (uint)FitNum;
                }
                heroProxy.EmbattlePower();
            }
            SendNotification(ProtoConstant.MSG_ACK_TAKE_OFF_EQUIP);
        }
    }
    /// <summary>
    /// 武将装备自动穿戴
    /// </summary>
    /// <param name="data"></param>
    private void HandleAckWearHeroAllEquip(NetEventData data)
    {
        // Auto-wear reply. The reply supplies only the hero id; the pieces and positions come from
        // lastWearHeroAllEquipInfo, saved by SendReqWearHeroAllEquip, so that request must come
        // before this reply. The hero is first stripped into the bag. Each requested piece still
        // in the bag then moves to the worn map and the hero's map with its position and is
        // recomputed. Finally the hero and formation power are recomputed once.
        if (data != null && data.head.uMsgErrno == (uint)ProtocolErrno.eNgNoErr)
        {
            NGAckWearHeroAllEquip msg = new NGAckWearHeroAllEquip();
            CommonFunc.ReadMSGByStream(msg, data.buf);
            HeroProxy heroProxy = ((HeroProxy)base.Facade.RetrieveProxy(HeroProxy.NAME));
            PlayerProxy playerProxy = (this.Facade.RetrieveProxy(PlayerProxy.NAME)) as PlayerProxy;
            if (heroProxy != null && heroProxy.HeroDataDic.ContainsKey(msg.heroID))
            {
                RecruitHero recruitHero = heroProxy.GetRecruitHero(msg.heroID);
                //先下掉所有装备
                foreach (KeyValuePair<ulong, ArtifactProxy.EquipBase> pair in recruitHero.ArtifactBaseDic)
                {
                    // Each piece is moved to the bag as the same object, found by the id on the
                    // hero's entry; the hero's own map is cleared after the loop, not during it.
                    ArtifactProxy.EquipBase piece = heroArtifactDic[pair.Value.ServerEquipInfo.qwEquipId];
                    piece.ServerEquipInfo.dwHeroId = 0;
                    piece.ServerEquipInfo.dwWearPosition = 0;
                    if (!bagArtufactDic.ContainsKey(piece.ServerEquipInfo.qwEquipId))
                    {
                        bagArtufactDic.Add(piece.ServerEquipInfo.qwEquipId, heroArtifactDic[piece.ServerEquipInfo.qwEquipId]);
                    }
                    heroArtifactDic.Remove(piece.ServerEquipInfo.qwEquipId);
                }
                recruitHero.ArtifactBaseDic.Clear();
                //再穿装备
                for (int i = 0; i < lastWearHeroAllEquipInfo.wearEquips.Count; i++)
                {
                    ulong equipId = lastWearHeroAllEquipInfo.wearEquips[i].equipid;
                    uint pos = lastWearHeroAllEquipInfo.wearEquips[i].pos;
                    // Pieces not in the bag at this point are skipped, including one listed twice,
                    // which the first pass has already moved.
                    if (bagArtufactDic.ContainsKey(equipId))
                    {
                        bagArtufactDic[equipId].ServerEquipInfo.dwHeroId = msg.heroID;
                        bagArtufactDic[equipId].ServerEquipInfo.dwWearPosition = pos;
                        heroArtifactDic.Add(equipId, bagArtufactDic[equipId]);
                        if (!recruitHero.ArtifactBaseDic.ContainsKey(equipId))
                        {
                            // The hero's map receives the same object as the worn map.
                            recruitHero.ArtifactBaseDic.Add(equipId, bagArtufactDic[equipId]);
                        }
                        bagArtufactDic.Remove(equipId);
                        heroArtifactDic[equipId].CalculateAllProperty();
                    }
                }
                // One recompute for the hero once all pieces are placed, followed by zeroing
                // battlePower and calling EmbattlePower, as in the take-off reply.
                recruitHero.CalculateAllHeroProperty();
                int FitNum = 0;
                if (playerProxy != null)
                {
                    playerProxy.playerBaseInfo.battlePower = (uint)FitNum;
                }
                heroProxy.EmbattlePower();
            }
            SendNotification(ProtoConstant.MSG_ACK_WEAR_HERO_ALLEQUIP);
        }
    }

    /// <summary>
    /// 自动洗练返回
    /// </summary>
    /// <param name="data"></param>
    private void HandleAutoWash(NetEventData data)
    {
        // Auto-reroll reply for a worn piece. The raw batches are kept in AutoWashValInfo, and
        // AutoWashValueList is rebuilt with one entry per batch; each property holds its new value
        // n and previous value c. Batches flagged 1 are also written into vecSteelInfo, so a later
        // batch in the same reply compares against values already saved. Example: vecSteelInfo
        // {3:10} and a saved batch {3:14, 5:2} give entries (3, 14, 10) and (5, 2, 0), and
        // vecSteelInfo becomes {3:14, 5:2}.
        if (data != null && data.head.uMsgErrno == (uint)ProtocolErrno.eNgNoErr)
        {
            NGAckEquipAutoWash msg = new NGAckEquipAutoWash();
            CommonFunc.ReadMSGByStream(msg, data.buf);

            if (heroArtifactDic.ContainsKey(msg.qwEquipId))
            {
                heroArtifactDic[msg.qwEquipId].AutoWashValInfo = msg.vecPropVal;//服务端上传一批属性
                heroArtifactDic[msg.qwEquipId].AutoWashValueList.Clear();
                for (int i = 0; i < msg.vecPropVal.Count; i++)
                {
                    EquipBase.AutoWashData autoWashData = new EquipBase.AutoWashData();
                    autoWashData.saveBl = msg.vecPropVal[i].bySaveFlag == 1;//需要保存
                    autoWashData.autoProperty = new List<EquipBase.AutoWashProPerty>();
                    if (msg.vecPropVal[i].bySaveFlag == 1)
                    {
                        for (int j = 0; j < msg.vecPropVal[i].vecProperty.Count; j++)
                        {
                            EquipBase.AutoWashProPerty autowash = new EquipBase.AutoWashProPerty();
                            autowash.propertyName = msg.vecPropVal[i].vecProperty[j].dwId;
                            autowash.nPropertyValue = msg.vecPropVal[i].vecProperty[j].dwCount;
                            bool isSame = false;
                            for (int k = 0; k < heroArtifactDic[msg.qwEquipId].ServerEquipInfo.vecSteelInfo.Count; k++)
                            {
                                if (heroArtifactDic[msg.qwEquipId].ServerEquipInfo.vecSteelInfo[k].dwId == msg.vecPropVal[i].vecProperty[j].dwId)
                                {
                                    autowash.cPropertyValue = heroArtifactDic[msg.qwEquipId].ServerEquipInfo.vecSteelInfo[k].dwCount;
                                    heroArtifactDic[msg.qwEquipId].ServerEquipInfo.vecSteelInfo[k].dwCount = msg.vecPropVal[i].vecProperty[j].dwCount;
                                    isSame = true;
                                    break;
                                }
                            }
                            if (!isSame)
                            {
                                autowash.cPropertyValue = 0;
                                // A property the piece did not have is appended as the reply's
                                // entry object itself.
                                heroArtifactDic[msg.qwEquipId].ServerEquipInfo.vecSteelInfo.Add(msg.vecPropVal[i].vecProperty[j]);
                            }
                            autoWashData.autoProperty.Add(autowash);
                        }
                    }
                    else
                    {
                        // Unsaved batches only record the comparison; vecSteelInfo keeps its
                        // values.
                        for (int j = 0; j < msg.vecPropVal[i].vecProperty.Count; j++)
                        {
                            EquipBase.AutoWashProPerty autowash = new EquipBase.AutoWashProPerty();
                            autowash.propertyName = msg.vecPropVal[i].vecProperty[j].dwId;
                            autowash.nPropertyValue = msg.vecPropVal[i].vecProperty[j].dwCount;
                            bool isSame = false;
                            for (int k = 0; k < heroArtifactDic[msg.qwEquipId].ServerEquipInfo.vecSteelInfo.Count; k++)
                            {
                                if (heroArtifactDic[msg.qwEquipId].ServerEquipInfo.vecSteelInfo[k].dwId == msg.vecPropVal[i].vecProperty[j].dwId)
                                {
                                    autowash.cPropertyValue = heroArtifactDic[msg.qwEquipId].ServerEquipInfo.vecSteelInfo[k].dwCount;
                                    isSame = true;
                                    break;
                                }
                            }
                            if (!isSame)
                            {
                                autowash.cPropertyValue = 0;
                            }
                            autoWashData.autoProperty.Add(autowash);
                        }
                    }
                    // Sorted ascending by property id with SortProperty.
                    autoWashData.autoProperty.Sort(SortProperty);
                    heroArtifactDic[msg.qwEquipId].AutoWashValueList.Add(autoWashData);
                }
                // One recompute after all batches, so the stats reflect every saved batch.
                heroArtifactDic[msg.qwEquipId].CalculateAllProperty();
                AddHeroArtifact(heroArtifactDic[msg.qwEquipId]);
            }
            SendNotification(ProtoConstant.MSG_ACK_AUTOWASH);
        }
    }


    //请求器装列表
    public void SendReqEquipList()
    {
        // Sends the list request, with an empty body, only until any list reply has arrived.
        if (!hasAckEquipList)
        {
            Game.GetNetManager().SendProtocolToGS(null, ProtoConstant.MSG_REQ_EQUIPLIST, NetworkProto.SVR_TYPE_SVR);
        }
    }

    //请求更改器装放置
    public static void SendReqChangeEquip(List<ulong> equipIdList)
    {
        // Copies the ids into a fresh request; an empty list still sends a request with no ids.
        NGReqEquipListOneOrMore msg = new NGReqEquipListOneOrMore();
        for (int i = 0; i < equipIdList.Count; i++)
        {
            msg.vecEquipIdList.Add(equipIdList[i]);
        }
        // Sent with SendProtocolToGS. The local maps change only when MSG_ACK_CHANGEEQUIP arrives.
        MemoryStream stream = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(stream, ProtoConstant.MSG_REQ_CHANGEEQUIP, NetworkProto.SVR_TYPE_SVR);
    }

    //请求器装强化
    public static void SendReqEquipStrength(NGReqEquipStrength info)
    {
        // The new message is replaced by info right away, so the caller's own object is serialized
        // and sent. The other single-message senders below follow the same pattern.
        NGReqEquipStrength msg = new NGReqEquipStrength();
        msg = info;
        MemoryStream stream = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(stream, ProtoConstant.MSG_REQ_EQUIPSTRENGTH, NetworkProto.SVR_TYPE_SVR);
    }

    //请求器装升星
    public static void SendReqEquipStar(NGReqEquipStar info)
    {
        NGReqEquipStar msg = new NGReqEquipStar();
        msg = info;
        MemoryStream stream = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(stream, ProtoConstant.MSG_REQ_EQUIPSTAR, NetworkProto.SVR_TYPE_SVR);
    }

    //请求器装洗练
    public static void SendReqEquipWash(NGReqEquipWash info)
    {
        NGReqEquipWash msg = new NGReqEquipWash();
        msg = info;
        MemoryStream stream = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(stream, ProtoConstant.MSG_REQ_EQUIPWASH, NetworkProto.SVR_TYPE_SVR);
    }

    //请求保存当前的洗练属性
    public static void SendReqSaveWashPro(NGReqEquipSaveWashProperty info)
    {
        NGReqEquipSaveWashProperty msg = new NGReqEquipSaveWashProperty();
        msg = info;
        MemoryStream stream = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(stream, ProtoConstant.MSG_REQ_EQUIPSAVEWASHPROPERTY, NetworkProto.SVR_TYPE_SVR);
    }

    //请求器装合成
    public static void SendReqCompound(NGReqEquipCompound info, uint col)
    {
        // Stored before sending so HandleAckCompound can apply the lucky change to this color.
        NowChooseColor = col;
        NGReqEquipCompound msg = new NGReqEquipCompound();
        msg = info;
        MemoryStream stream = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(stream, ProtoConstant.MSG_REQ_EQUIPCOMPOUND, NetworkProto.SVR_TYPE_SVR);
    }

    //请求器装继承
    public static void SendReqInherit(NGReqEquipInherit info)
    {
        NGReqEquipInherit msg = new NGReqEquipInherit();
        msg = info;
        MemoryStream stream = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(stream, ProtoConstant.MSG_REQ_EQUIPINHERIT, NetworkProto.SVR_TYPE_SVR);
    }

    //请求穿戴器装
    public static void SendReqWearEquip(NGReqWearEquip info)
    {
        NGReqWearEquip msg = new NGReqWearEquip();
        msg = info;
        MemoryStream stream = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(stream, ProtoConstant.MSG_REQ_WEAREQUIP, NetworkProto.SVR_TYPE_SVR);
    }
    /// <summary>
    /// 自动洗练
    /// </summary>
    /// <param name="info"></param>
    public static void SendAutoWash(NGReqEquipAutoWash info)
    {
        NGReqEquipAutoWash msg = new NGReqEquipAutoWash();
        msg = info;
        MemoryStream stream = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(stream, ProtoConstant.MSG_REQ_AUTOWASH, NetworkProto.SVR_TYPE_SVR);
    }
    /// <summary>
    /// 请求卸下所有武将装备
    /// </summary>
    /// <param name="heroID">武将id</param>
    public void SendReqTakeOffEquip(uint heroID)
    {
        // Only sends the request. Local pieces move when the reply arrives.
        NGRepTakeOffTheHeroEquip msg = new NGRepTakeOffTheHeroEquip() { heroID = heroID };
        MemoryStream stream = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(stream, ProtoConstant.MSG_REP_TAKE_OFF_EQUIP, NetworkProto.SVR_TYPE_SVR);
    }
    /// <summary>
    /// 请求武将装备自动穿戴
    /// </summary>
    /// <param name="heroID">武将id</param>
    /// <param name="wearEquips">穿戴装备列表</param>
    public void SendReqWearHeroAllEquip(uint heroID, List<NGWearEquipAI> wearEquips)
    {
        NGReqWearHeroAllEquip msg = new NGReqWearHeroAllEquip();
        msg.heroID = heroID;
        msg.wearEquips.AddRange(wearEquips);
        // The request object is kept. HandleAckWearHeroAllEquip reads its piece list, and
        // HandleAckTakeOffHeroEquip compares its hero id; the saved request also references the
        // caller's NGWearEquipAI objects.
        lastWearHeroAllEquipInfo = msg;
        MemoryStream stream = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(stream, ProtoConstant.MSG_REQ_WEAR_HERO_ALLEQUIP, NetworkProto.SVR_TYPE_SVR);
    }

    /// <summary>
    /// 获得武将装备自动穿戴
    /// </summary>
    /// <param name="heroID"></param>
    /// <returns>是否发生穿戴变化</returns>
    public bool GetAutoWearEquip(uint heroID, List<NGWearEquipAI> wearEquips)
    {
        // Builds the best wear plan for a hero without sending anything. For each worn piece it
        // keeps the best bag piece of the same type that the hero's job may use, ranking by
        // ItemColor first and by the Fight stat on ties. Then, for each empty slot from 1 to 6, it
        // picks the best matching bag piece the same way. wearEquips gets one entry per planned
        // slot, unchanged slots included, and the result tells whether anything was replaced or
        // added. An unknown hero gives an empty list and false.
        wearEquips.Clear();
        HeroProxy heroProxy = ((HeroProxy)base.Facade.RetrieveProxy(HeroProxy.NAME));
        PlayerProxy playerProxy = (this.Facade.RetrieveProxy(PlayerProxy.NAME)) as PlayerProxy;
        bool bIsChanged = false;
        if (heroProxy != null && heroProxy.HeroDataDic.ContainsKey(heroID))
        {
            RecruitHero recruitHero = heroProxy.GetRecruitHero(heroID);
            Dictionary<uint, ArtifactProxy.EquipBase> planByPosition = new Dictionary<uint, ArtifactProxy.EquipBase>();
            foreach (ArtifactProxy.EquipBase wornPiece in recruitHero.ArtifactBaseDic.Values)
            {
                // newEquip starts as the worn piece and is replaced whenever a bag piece beats the
                // current choice, so the result is the best across the whole bag. Example: worn
                // color 3 with Fight 500, and bag pieces color 3 with Fight 650 and color 4 with
                // Fight 400; either visiting order ends on the color 4 piece.
                ArtifactProxy.EquipBase newEquip = heroArtifactDic[wornPiece.ServerEquipInfo.qwEquipId];
                foreach (ArtifactProxy.EquipBase bag in bagArtufactDic.Values)
                {
                    Item bagItem = DBStore.instance.getItem(bag.ItemID);
                    Item newItem = DBStore.instance.getItem(newEquip.ItemID);
                    // Pairs where either side lacks an item row are never compared.
                    if (bag.Artifact.Type == newEquip.Artifact.Type && bag.Artifact.Career.Contains(recruitHero.HeroDB.Job) && bagItem != null && newItem != null)
                    {
                        if (bagItem.ItemColor > newItem.ItemColor)
                        {
                            newEquip = bag;
                            bIsChanged = true;
                        }
                        else if (bagItem.ItemColor == newItem.ItemColor && bag.AllProperty[HeroProperty.Fight] > newEquip.AllProperty[HeroProperty.Fight])
                        {
                            newEquip = bag;
                            bIsChanged = true;
                        }
                    }
                }

                // Keyed by the worn piece's position; a second worn piece at the same position is
                // left out of the plan.
                if (!planByPosition.ContainsKey(wornPiece.ServerEquipInfo.dwWearPosition))
                {
                    planByPosition.Add(wornPiece.ServerEquipInfo.dwWearPosition, newEquip);
                }
            }

            //补全
            for (uint i = 1; i <= 6; i++)
            {
                // Each empty slot takes its equipment type from the slot table row for that
                // position.
                if (!planByPosition.ContainsKey(i))
                {
                    ArtifactProxy.EquipBase artifactInBag = null;
                    foreach (ArtifactProxy.EquipBase bag in bagArtufactDic.Values)
                    {
                        int posType = DBStore.instance.getArtifactSlot((int)i).Type;
                        if (bag.Artifact.Type == posType && bag.Artifact.Career.Contains(recruitHero.HeroDB.Job))
                        {
                            // The first matching bag piece is taken without an item-row check;
                            // later ones replace it only when both item rows exist and the piece
                            // ranks higher.
                            if (artifactInBag != null)
                            {
                                Item curItem = DBStore.instance.getItem(artifactInBag.ItemID);
                                Item newItem = DBStore.instance.getItem(bag.ItemID);
                                if (curItem != null && newItem != null)
                                {
                                    if (newItem.ItemColor > curItem.ItemColor)
                                    {
                                        artifactInBag = bag;
                                    }
                                    else if (curItem.ItemColor == newItem.ItemColor && bag.AllProperty[HeroProperty.Fight] > artifactInBag.AllProperty[HeroProperty.Fight])
                                    {
                                        artifactInBag = bag;
                                    }
                                }
                            }
                            else
                            {
                                artifactInBag = bag;
                            }
                        }
                    }
                    if (artifactInBag != null)
                    {
                        if (!planByPosition.ContainsKey(i))
                        {
                            planByPosition.Add(i, artifactInBag);
                            bIsChanged = true;
                        }
                    }
                }
            }

            // The plan becomes request entries, in the dictionary's enumeration order.
            foreach (KeyValuePair<uint, ArtifactProxy.EquipBase> pair in planByPosition)
            {
                NGWearEquipAI wearEquip = new NGWearEquipAI();
                wearEquip.pos = pair.Key;
                wearEquip.equipid = pair.Value.ServerEquipInfo.qwEquipId;
                wearEquips.Add(wearEquip);
            }
        }
        return bIsChanged;
    }

    //关闭英雄的器装信息
    private void HeroArtifactClose()
    {
        // Empties every hero's equipment map without recomputing stats; callers rebuild the maps
        // and recompute afterwards.
        HeroProxy heroProxy = ((HeroProxy)base.Facade.RetrieveProxy(HeroProxy.NAME));
        List<RecruitHero> heroList = new List<RecruitHero>(heroProxy.HeroDataDic.Values);
        if (heroList.Count > 0)
        {
            for (int i = 0; i < heroList.Count; i++)
            {
                heroList[i].ArtifactBaseDic.Clear();
            }
        }
    }

    //计算目标角色的器装属性
    private void AddHeroArtifact(ArtifactProxy.EquipBase equipBase)
    {
        // Inserts or replaces the piece in the map of the hero named by dwHeroId, then recomputes
        // that hero's stats and formation power. A dwHeroId that is not in HeroDataDic, such as 0
        // for a bag piece, changes nothing.
        HeroProxy heroProxy = ((HeroProxy)base.Facade.RetrieveProxy(HeroProxy.NAME));
        RecruitHero recruitHero = new RecruitHero();
        PlayerProxy playerProxy = (this.Facade.RetrieveProxy(PlayerProxy.NAME)) as PlayerProxy;
        if (heroProxy.HeroDataDic.ContainsKey(equipBase.ServerEquipInfo.dwHeroId))
        {
            recruitHero = heroProxy.GetRecruitHero(equipBase.ServerEquipInfo.dwHeroId);
            if (recruitHero.ArtifactBaseDic.ContainsKey(equipBase.ServerEquipInfo.qwEquipId))
            {
                recruitHero.ArtifactBaseDic[equipBase.ServerEquipInfo.qwEquipId] = equipBase;
            }
            else
            {
                recruitHero.ArtifactBaseDic.Add(equipBase.ServerEquipInfo.qwEquipId, equipBase);
            }

            recruitHero.CalculateAllHeroProperty();
            heroProxy.EmbattlePower();
        }
    }

    //所有英雄计算战斗力
    private void AllHeroFright()
    {
        // Recomputes every hero's stats, then formation power once, rather than once per hero as
        // AddHeroArtifact does.
        HeroProxy heroProxy = ((HeroProxy)base.Facade.RetrieveProxy(HeroProxy.NAME));
        List<RecruitHero> heroList = new List<RecruitHero>(heroProxy.HeroDataDic.Values);
        if (heroList.Count > 0)
        {
            for (int i = 0; i < heroList.Count; i++)
            {
                heroList[i].CalculateAllHeroProperty();
            }
        }
        heroProxy.EmbattlePower();
    }

    //计算目标角色的器装属性
    private void DelHeroArtifact(ArtifactProxy.EquipBase equipBase)
    {
        // Counterpart of AddHeroArtifact. It removes the piece from the map of the hero in
        // dwHeroId, recomputes that hero, writes zero into the player's battlePower and recomputes
        // formation power. Callers must call it before clearing dwHeroId.
        HeroProxy heroProxy = ((HeroProxy)base.Facade.RetrieveProxy(HeroProxy.NAME));
        RecruitHero recruitHero = new RecruitHero();
        PlayerProxy playerProxy = (this.Facade.RetrieveProxy(PlayerProxy.NAME)) as PlayerProxy;
        if (heroProxy.HeroDataDic.ContainsKey(equipBase.ServerEquipInfo.dwHeroId))
        {
            recruitHero = heroProxy.GetRecruitHero(equipBase.ServerEquipInfo.dwHeroId);
            if (recruitHero.ArtifactBaseDic.ContainsKey(equipBase.ServerEquipInfo.qwEquipId))
            {
                recruitHero.ArtifactBaseDic.Remove(equipBase.ServerEquipInfo.qwEquipId);
            }
            recruitHero.CalculateAllHeroProperty();
            int FitNum = 0;
            playerProxy.playerBaseInfo.battlePower = (uint)FitNum;
            heroProxy.EmbattlePower();
        }
    }
    #region 自动排序算法
    /// <summary>
    /// Orders ascending by property id. The uint difference is cast to int, so 5 - 3 gives 2, while
    /// 3 - 5 wraps to 4294967294 and becomes -2.
    /// </summary>
    private int SortProperty(EquipBase.AutoWashProPerty a, EquipBase.AutoWashProPerty b)
    {
        return (int)(a.propertyName - b.propertyName);
    }
    #endregion

    /// <summary>
    /// 计算属性差异值
    /// </summary>
    /// <param name="addProperty"></param>
    /// <param name="cProperty"></param>
    /// <param name="nProperty"></param>
    private void CalculateAddProperty(Dictionary<HeroProperty, int> addProperty, Dictionary<HeroProperty, int> cProperty, Dictionary<HeroProperty, int> nProperty)
    {
        // Adds new minus old for each stat in the new set to the running totals. A stat new to the
        // piece counts in full, and stats found only in the old set are ignored. Example: old
        // {Attack 100} and new {Attack 130, Defense 20} add 30 and 20.
        foreach (KeyValuePair<HeroProperty, int> pair in nProperty)
        {
            int difference = 0;
            if (cProperty.ContainsKey(pair.Key))
            {
                difference = pair.Value - cProperty[pair.Key];
            }
            else
            {
                difference = pair.Value;
            }

            if (addProperty.ContainsKey(pair.Key))
            {
                addProperty[pair.Key] += difference;
            }
            else
            {
                addProperty.Add(pair.Key, difference);
            }
        }
    }

    /// <summary>
    /// One equipment piece, or one item template when built from an item id. It holds the server
    /// record, the config rows for its strengthen level and star, three stat sets (initial, max,
    /// all) and the can-strengthen and can-star flags. CalculateAllProperty is the one place that
    /// refreshes rows, stats and flags together.
    /// </summary>
    [System.Serializable]
    public class EquipBase
    {
        public enum EuBagIndex
        {
            euBagNormal = 1,
            euBagWear = 2
        }
        //当前装备强化等级以及强化基础属性
        private bool isIntensify;

        /// <summary>
        /// Cached result of ISIntensify, refreshed by RefreshArtifact; it stays false until the
        /// first CalculateAllProperty.
        /// </summary>
        public bool ISIntensifyBool
        {
            get { return isIntensify; }
        }
        //当前装备是否可以升星以及升星以及升星基础属性
        private bool isStar;

        /// <summary>
        /// Cached result of ISStar, refreshed together with the strengthen flag.
        /// </summary>
        public bool ISStarBool
        {
            get { return isStar; }
        }
        /// <summary>
        /// 服务端返回器装信息
        /// </summary>
        private StEquipInfo serverEquipInfo = new StEquipInfo();
        /// <summary>
        /// Held by reference. Handlers edit fields through this getter, and any other EquipBase
        /// built from the same StEquipInfo sees the same changes.
        /// </summary>
        public StEquipInfo ServerEquipInfo
        {
            get { return serverEquipInfo; }
            set { serverEquipInfo = value; }
        }

        //合并列表
        private List<ulong> qwEquipIdList = new List<ulong>();
        /// <summary>
        /// Filled only on template entries in AllArtifactDic, with the server ids of owned pieces
        /// of that item.
        /// </summary>
        public List<ulong> QwEquipIdList
        {
            get { return qwEquipIdList; }
            set { qwEquipIdList = value; }
        }
        //器装的配置条目
        private int itemID;
        public int ItemID
        {
            get { return itemID; }
            set { itemID = value; }
        }
        //洗练类型
        private int washType;
        public int WashType
        {
            get { return washType; }
            set { washType = value; }
        }
        //升星类型(1-普通；2-元宝；3-时候支持)
        private int starType = 1;
        /// <summary>
        /// Defaults to 1 and is overwritten by star replies.
        /// </summary>
        public int StarType
        {
            get { return starType; }
            set { starType = value; }
        }
        //是否启用了自动升星
        private byte autoStarFlag;
        public byte AutoStarFlag
        {
            get { return autoStarFlag; }
            set { autoStarFlag = value; }
        }

        //自动洗练保存的属性
        private List<AutoWashValInfo> autoWashValInfoPro = new List<AutoWashValInfo>();
        /// <summary>
        /// Raw batches from the last auto-reroll reply, stored as received.
        /// </summary>
        public List<AutoWashValInfo> AutoWashValInfo
        {
            get { return autoWashValInfoPro; }
            set { autoWashValInfoPro = value; }
        }
        private List<AutoWashData> autoWashValueList = new List<AutoWashData>();
        /// <summary>
        /// 自动洗练保存的属性
        /// </summary>
        public List<AutoWashData> AutoWashValueList
        {
            // Per-batch comparisons, rebuilt on every auto-reroll reply.
            get { return autoWashValueList; }
            set { autoWashValueList = value; }
        }

        //升星——》货币列表
        private List<StEquipIdCount> vecCurrency = new List<StEquipIdCount>();
        /// <summary>
        /// Currency list from the last star reply, held as the reply's own list object.
        /// </summary>
        public List<StEquipIdCount> VecCurrency
        {
            get { return vecCurrency; }
            set { vecCurrency = value; }
        }

        //升星
        private List<StEquipIdCount> vecCostItem = new List<StEquipIdCount>();
        /// <summary>
        /// Item-cost list from the last star reply, held as the reply's own list object.
        /// </summary>
        public List<StEquipIdCount> VecCostItem
        {
            get { return vecCostItem; }
            set { vecCostItem = value; }
        }

        //是否可以进行合成
        public bool ISSynthesis
        {
            get
            {
                // True once any owned piece of this item has been listed.
                return qwEquipIdList.Count == 0 ? false : true;
            }
        }

        //器装的属性值
        public Dictionary<HeroProperty, int> AllProperty
        {
            // Converted from the detailed stat set on every read through CalculateProperty;
            // callers that need a stable snapshot clone it.
            get { return PropertyValueConvert(newAllProperty); }
        }

        /// <summary>
        /// Full stats, including rerolls and wearer level. CalculateAllProperty replaces it, or it
        /// is set directly from the template cache.
        /// </summary>
        private Dictionary<HeroProperty, HeroPropertyData> newAllProperty = new Dictionary<HeroProperty, HeroPropertyData>();

        public Dictionary<HeroProperty, HeroPropertyData> NewAllProperty
        {
            get { return newAllProperty; }
            set { newAllProperty = value; }
        }

        /// <summary>
        /// Base stats at the current strengthen and star rows.
        /// </summary>
        private Dictionary<HeroProperty, HeroPropertyData> newInitialPro = new Dictionary<HeroProperty, HeroPropertyData>();
        public Dictionary<HeroProperty, HeroPropertyData> NewInitialPro
        {
            get { return newInitialPro; }
        }

        //器装的最大属性值
        private Dictionary<HeroProperty, HeroPropertyData> maxPro = new Dictionary<HeroProperty, HeroPropertyData>();
        /// <summary>
        /// Base stats at the top strengthen and star rows, built by CalculateAllProperty.
        /// </summary>
        public Dictionary<HeroProperty, HeroPropertyData> MaxPro
        {
            get { return maxPro; }
        }

        public Dictionary<HeroProperty, int> InitialProperty
        {
            get { return PropertyValueConvert(newInitialPro); }
        }

        public Dictionary<HeroProperty, int> MaxProperty
        {
            get { return PropertyValueConvert(maxPro); }
        }

        public Dictionary<HeroProperty, int> PropertyValueConvert(Dictionary<HeroProperty, HeroPropertyData> property)
        {
            return CalculateProperty.GetInstance().CalculateHeroProperty(property);
        }
        #region 继承
        /// <summary>
        /// Empty piece for the list rebuild, filled afterwards by InitEquipBase.
        /// </summary>
        public EquipBase()
        {
        }
        #endregion
        #region 器装基本信息

        //器装配置表条目
        private Artifact artifact;
        public Artifact Artifact
        {
            get { return artifact; }
        }

        //器装的升级条目
        private ArtifactStrengthen strengthen;
        public ArtifactStrengthen Strengthen
        {
            get { return strengthen; }
        }

        //器装的升星条目
        private ArtifactStar star;
        public ArtifactStar Star
        {
            get { return star; }
        }

        //初始化服务端器械信息
        public EquipBase(int tid)
        {
            // Template built from an item id, with strengthen level 1 and star 0 rows, dwStrength
            // 1 and qwEquipId 0, which makes SetBaseProperty keep these rows. An unknown id leaves
            // artifact null and itemID 0.
            serverEquipInfo = new StEquipInfo();
            artifact = DBStore.instance.getArtifact(tid);
            if (artifact != null)
            {
                star = DBStore.instance.getArtifactStarbyTypeAndStar(artifact.StarId, 0);
                strengthen = DBStore.instance.getArtifactStrengthenbyTypeAndLevel(artifact.StrengthenId, 1);
                itemID = tid;
                serverEquipInfo = new StEquipInfo();
                serverEquipInfo.dwStrength = 1;
                CalculateAllProperty();
            }
        }

        /// <summary>
        /// 服务端器装信息
        /// </summary>
        /// <param name="info"></param>
        public EquipBase(StEquipInfo info)
        {
            // Keeps the caller's StEquipInfo object itself, so this piece and any other holder of
            // info see the same fields.
            serverEquipInfo = info;
            artifact = DBStore.instance.getArtifact(info.dwItemId);
            if (artifact != null)
            {
                itemID = info.dwItemId;
                CalculateAllProperty();
            }
        }

        public void InitEquipBase(StEquipInfo info, Dictionary<HeroProperty, HeroPropertyData> newInitialPro, Dictionary<HeroProperty, HeroPropertyData> maxPro, Dictionary<HeroProperty, HeroPropertyData> allPro)
        {
            // Takes the precomputed stat sets as given, looks up the strengthen and star rows and
            // refreshes both flags through RefreshArtifact.
            serverEquipInfo = info;
            artifact = DBStore.instance.getArtifact(info.dwItemId);
            newAllProperty = allPro;
            this.newInitialPro = newInitialPro;
            this.maxPro = maxPro;

            if (artifact != null)
            {
                itemID = info.dwItemId;
                SetBaseProperty();
                RefreshArtifact();
            }

        }

        public void InitEquipBase(StEquipInfo info)
        {
            // Same work as the StEquipInfo constructor, applied to an existing object.
            serverEquipInfo = info;
            artifact = DBStore.instance.getArtifact(info.dwItemId);
            if (artifact != null)
            {
                itemID = info.dwItemId;
                CalculateAllProperty();
            }

        }

        //当前器装是否可以强化
        private bool ISIntensify()
        {
            //是否可以升级
            ArtifactStrengthen data = DBStore.instance.getArtifactStrengthenbyTypeAndLevel(artifact.StrengthenId, ((int)(ServerEquipInfo.dwStrength + 1)));
            // True only when the next level's row exists, both equipment systems are unlocked, the
            // player meets that row's RequiredLevel and holds enough of the cost currency.
            // Example: at dwStrength 9 the level 10 row is checked; with no such row the piece is
            // at its cap and the result is false.
            if (data != null && CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UP_NEWEQUIP_INTENSIFY) && CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UP_NEWEQUIP) && ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_LEVEL, data.RequiredLevel) && ErrorCodeWnd.PlayerInfoCoin(strengthen.CostResourse[0].id, data.CostResourse[0].count, true))
            {
                return true;
            }
            return false;
        }

        //当前器装是否可以升星
        private bool ISStar()
        {
            // Looks up the row for the next star: dwStar 2 checks star 3.
            ArtifactStar data = DBStore.instance.getArtifactStarbyTypeAndStar(artifact.StarId, ((int)(ServerEquipInfo.dwStar + 1)));
            // Also requires dwStrength to reach that row's RequiredStrengthenLevel, plus enough
            // currency and enough of the CostItem2 item in the bag. Example: a row that needs
            // strength 30 fails for a piece at 25.
            if (data != null && CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UP_NEWEQUIP_STAR) && CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UP_NEWEQUIP) && ServerEquipInfo.dwStrength >= data.RequiredStrengthenLevel && ErrorCodeWnd.PlayerInfoCoin(data.CostResourse[0].id, data.CostResourse[0].count, true) && ErrorCodeWnd.playerBagCheckJudge(data.CostItem2[0].id, data.CostItem2[0].count))
            {
                return true;
            }
            return false;
        }

        //设置模板配置条目
        private void SetBaseProperty()
        {
            // A nonzero qwEquipId marks a real piece, whose rows follow its current strength and
            // star. Templates keep strengthen level 1 and whatever star row they already have.
            if (serverEquipInfo.qwEquipId != 0)
            {
                strengthen = DBStore.instance.getArtifactStrengthenbyTypeAndLevel(artifact.StrengthenId, (int)ServerEquipInfo.dwStrength);
                star = DBStore.instance.getArtifactStarbyTypeAndStar(artifact.StarId, (int)ServerEquipInfo.dwStar);
            }
            else
            {
                strengthen = DBStore.instance.getArtifactStrengthenbyTypeAndLevel(artifact.StrengthenId, 1);
            }
        }

        //计算所有属性值
        public void CalculateAllProperty()
        {
            // Rows come first, because all three stat sets below are built from strengthen and
            // star.
            SetBaseProperty();
            // The top rows are taken as the last key in each table's enumeration order: the last
            // strengthen level for this piece's StrengthenId, and the highest star row found for
            // this piece's StarId.
            List<int> strengthenLevels = new List<int>(DBStore.instance.getArtifactStrengthenDicByType(artifact.StrengthenId).Keys);
            ArtifactStrengthen topStrengthen = DBStore.instance.getArtifactStrengthenbyTypeAndLevel(artifact.StrengthenId, strengthenLevels[strengthenLevels.Count - 1]);
            List<int> starList = new List<int>(DBStore.instance.ArtifactStarDic().Keys);
            ArtifactStar topStar = DBStore.instance.getArtifactStar(starList[starList.Count - 1]);
            ArtifactStar starRow;
            for (int starLevel = 0; (starRow = DBStore.instance.getArtifactStarbyTypeAndStar(artifact.StarId, starLevel)) != null; starLevel++)
            {
                topStar = starRow;
            }

            newInitialPro = CalculateProperty.GetInstance().ArtifactDasisPrpperty(artifact, strengthen, star);
            maxPro = CalculateProperty.GetInstance().ArtifactDasisPrpperty(artifact, topStrengthen, topStar);

            HeroProxy heroProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            // The all-stats set uses the wearer's level, and unworn pieces use level 0. A piece
            // whose dwHeroId names no known hero keeps its previous newAllProperty.
            if (serverEquipInfo.dwHeroId != 0)
            {
                if (heroProxy.GetRecruitHero(serverEquipInfo.dwHeroId) != null)
                {
                    newAllProperty = CalculateProperty.GetInstance().ArtifactProperty((int)heroProxy.GetRecruitHero(serverEquipInfo.dwHeroId).Level, artifact, strengthen, star, serverEquipInfo.vecSteelInfo);
                }
            }
            else
            {
                newAllProperty = CalculateProperty.GetInstance().ArtifactProperty(0, artifact, strengthen, star, serverEquipInfo.vecSteelInfo);
            }
            // Flags are refreshed last because they read the rows set above.
            RefreshArtifact();
        }

        public void RefreshArtifact()
        {
            isIntensify = ISIntensify();
            isStar = ISStar();
        }


        //计算器装附送的属性
        public Dictionary<HeroProperty, HeroPropertyData> CalculateInitialProperty(Artifact artifact, ArtifactStrengthen strengthen, ArtifactStar star)
        {
            // Same base-stat calculation as the initial set in CalculateAllProperty, but for rows
            // the caller supplies, and without touching this piece.
            return CalculateProperty.GetInstance().ArtifactDasisPrpperty(artifact, strengthen, star);
        }

        #region 自动洗练保存属性
        /// <summary>
        /// 自动洗练保存的属性
        /// </summary>
        public struct AutoWashData
        {
            //自动洗练属性
            public List<AutoWashProPerty> autoProperty;
            //是否保存属性
            public bool saveBl;
        }
        /// <summary>
        /// 自动洗练属性详细描述
        /// </summary>
        public struct AutoWashProPerty
        {
            //属性 id
            public uint propertyName;
            //洗练出来的数值
            public uint nPropertyValue;
            //旧属性
            public uint cPropertyValue;
        }
        #endregion

        #endregion
    }
}
