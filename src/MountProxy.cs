/*
 * Keeps the client's copy of the player's mount state, updates it from server replies, and sends
 * mount requests to the game server. NetProxy routes each ID in mListMSGInterests to HandleMSG.
 * Each successful reply is decoded and applied to mMountBaseInfo. SetMountOperation then recounts
 * the hint total, and the notification is re-sent under the same ID so listeners can refresh. The
 * static Send methods only serialize and send a request, so state changes only when a reply comes
 * back. The model and icon lookups read rows from DBStore and fall back to fixed names when a row
 * is missing.
 */
using UnityEngine;
using System.Collections;
using System;
using SanGuo.Protocol;
using System.Collections.Generic;
using System.IO;
using SanGuo.DB;

public class MountProxy : NetProxy
{
    public static string NAME = "MountProxy";
    // 坐骑属性
    private MountBaseInfo mMountBaseInfo;
    /// <summary>
    /// Null until the first IDGGetMount reply has been handled; the other handlers,
    /// SetMountOperation and SendReqGetMount all dereference it, so that reply must arrive first.
    /// </summary>
    public MountBaseInfo mountBaseInfo
    {
        get
        {
            return mMountBaseInfo;
        }
    }
    // 坐骑红点提示
    private int operationSum;
    /// <summary>
    /// Holds the hint total computed by SetMountOperation, which is only as current as the last
    /// reply that called it.
    /// </summary>
    public int MountOperation
    {
        get { return operationSum; }
    }
    /// <summary>
    /// Recounts hints from zero. A locked slot with both compoundBl and lvBl set adds one. The
    /// grade adds one when every slot is open and DWGrade is below the MountsTrainDic row count.
    /// The star adds one when every required item is held and DWStar is below the MountsStarDic row
    /// count. For example, three slots with one locked, compoundable and level-ready slot give 1,
    /// and there is no grade hint because not all slots are open.
    /// </summary>
    public void SetMountOperation()
    {
        operationSum = 0;
        int isOpen = 0;
        // Both flags are cleared first so a hint that no longer applies does not stay set.
        mMountBaseInfo.UpgradeGrade = false;
        mMountBaseInfo.UpgradeStar = false;
        foreach (KeyValuePair<int, MountBaseInfo.MountEquipData> item in mMountBaseInfo.mountEquip)
        {
            if (!item.Value.openBl)
            {
                if (item.Value.compoundBl)
                {
                    // 可以解锁
                    if (item.Value.lvBl)
                    {
                        operationSum++;
                    }
                }
            }
            if (item.Value.openBl)
            {
                isOpen++;
            }
        }
        // With an empty slot dictionary 0 >= 0 holds, so the grade check still runs.
        if (isOpen >= mMountBaseInfo.mountEquip.Count)
        {
            if (mMountBaseInfo.DWGrade < ((DBStore)DBStore.instance).MountsTrainDic().Count)
            {
                operationSum++;
                mMountBaseInfo.UpgradeGrade = true;
            }
        }
        // 如果有升星提示
        MountsStar item1 = ((DBStore)DBStore.instance).getMountsStar((int)mMountBaseInfo.DWStar);
        PlayerBagProxy itemProxy = Facade.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        // A star row with no required items gives no star hint.
        if (item1.RequiredItem.Count != 0)
        {
            for (int i = 0; i < item1.RequiredItem.Count; i++)
            {
                // The first item whose required count exceeds the bag count returns at once and
                // leaves UpgradeStar false; the grade hint is kept because it was counted before
                // this check.
                if (item1.RequiredItem[i].count > itemProxy.GetItemCountByID(item1.RequiredItem[i].id))
                {
                    return;
                }
            }
            if (mMountBaseInfo.DWStar < ((DBStore)DBStore.instance).MountsStarDic().Count)
            {
                operationSum++;
                mMountBaseInfo.UpgradeStar = true;
            }
        }
    }
    // 消息列表
    private List<int> mListMSGInterests = new List<int>()
    {
        MessageID.IDGGetMount, MessageID.IDGPlayerUpMountEquip, MessageID.IDGPlayerFeedMount,
        MessageID.IDGPlayerUnMount, MessageID.IDGPlayerUpMount, MessageID.IDGPlayerChangeSkin,
        MessageID.IDGPlayerUpgradeStar, MessageID.IDGPlayerUpgradeGrade
    };
    /// <summary>
    /// NetProxy reads this both when registering and when removing, so it returns the same list
    /// instance each time.
    /// </summary>
    public override IList<int> ListMSGInterests()
    {
        return mListMSGInterests;
    }
    /// <summary>
    /// Each block handles one message ID. A reply with a nonzero uMsgErrno changes no state and is
    /// not re-broadcast. Otherwise the body is decoded from data.buf, applied to mMountBaseInfo,
    /// the hints are recounted and the same ID is sent on for views.
    /// </summary>
    public override void HandleMSG(CALNEREN.Interfaces.INotification notification)
    {
        base.HandleMSG(notification);
        #region 获取坐骑信息
        if (notification.ID == MessageID.IDGGetMount)
        {
            NetEventData data = notification.Body as NetEventData;
            if (data.head.uMsgErrno == 0)
            {
                NGAckGetMountInfo recv = new NGAckGetMountInfo();
                CommonFunc.ReadMSGByStream<NGAckGetMountInfo>(recv, data.buf);
                // The whole state object is replaced, so flags and hints from the previous
                // instance are rebuilt by the SetMountOperation call below.
                mMountBaseInfo = new MountBaseInfo(recv);
                // Rebuilds the player's model with the mount skin from the reply.
                MajorDynamicModelMgr.MajorCreateMount((int)mMountBaseInfo.NSkin);
                SetMountOperation();
                SendNotification(MessageID.IDGGetMount);
            }
        }
        #endregion
        #region 坐骑穿装备
        if (notification.ID == MessageID.IDGPlayerUpMountEquip)
        {
            NetEventData data = notification.Body as NetEventData;
            if (data.head.uMsgErrno == 0)
            {
                NGAckUpMountEquip recv = new NGAckUpMountEquip();
                CommonFunc.ReadMSGByStream<NGAckUpMountEquip>(recv, data.buf);
                HeroProxy item = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
                SetMountOperation();
                this.SendNotification(MessageID.IDGPlayerUpMountEquip);
            }
        }
        #endregion
        #region 馈赠坐骑
        if (notification.ID == MessageID.IDGPlayerFeedMount)
        {
            NetEventData data = notification.Body as NetEventData;
            if (data.head.uMsgErrno == 0)
            {
                NGAckFeedMount recv = new NGAckFeedMount();
                CommonFunc.ReadMSGByStream<NGAckFeedMount>(recv, data.buf);
                // Computed before FeedMount overwrites tid, so it records whether the reply
                // carries a different mount tid; it is sent as the notification body.
                bool upgrade = mMountBaseInfo.tid != recv.tid ? true : false;
                FeedMount((int)recv.tid, (int)recv.grow);

                HeroProxy item = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
                SetMountOperation();
                this.SendNotification(MessageID.IDGPlayerFeedMount, upgrade);
            }
        }
        #endregion
        #region Handle_GCAckUnMount
        if (notification.ID == MessageID.IDGPlayerUnMount)
        {
            NetEventData data = notification.Body as NetEventData;
            if (data.head.uMsgErrno != 0)
            {
                return;
            }
            NGAckUnMount recv = new NGAckUnMount();
            CommonFunc.ReadMSGByStream<NGAckUnMount>(recv, data.buf);
            DeleMountEquip((int)recv.tid);
            HeroProxy item = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            SetMountOperation();
            SendNotification(MessageID.IDGPlayerUnMount);
        }
        #endregion
        #region Handle_GCAckUpMount
        if (notification.ID == MessageID.IDGPlayerUpMount)
        {
            NetEventData data = notification.Body as NetEventData;
            if (data.head.uMsgErrno != 0)
            {
                return;
            }
            NGAckUpMount recv = new NGAckUpMount();
            CommonFunc.ReadMSGByStream<NGAckUpMount>(recv, data.buf);
            // byPostion is zero-based; AddMountEquip adds one to get the slot key.
            AddMountEquip(recv.byPostion, (int)recv.dwItemId);
            HeroProxy item = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            SetMountOperation();
            SendNotification(MessageID.IDGPlayerUpMount);
        }
        #endregion
        #region 坐骑请求更换坐骑模型回复
        if (notification.ID == MessageID.IDGPlayerChangeSkin)
        {
            NetEventData data = notification.Body as NetEventData;
            if (data.head.uMsgErrno != 0)
            {
                return;
            }
            NGAckChangeSkin recv = new NGAckChangeSkin();
            CommonFunc.ReadMSGByStream<NGAckChangeSkin>(recv, data.buf);
            // A skin change clears feedBl, and the player's model is rebuilt with the new skin.
            mMountBaseInfo.NSkin = recv.nskin;
            mMountBaseInfo.feedBl = false;
            MajorDynamicModelMgr.MajorCreateMount((int)mMountBaseInfo.NSkin);
            SetMountOperation();
            this.SendNotification(MessageID.IDGPlayerChangeSkin);
        }
        #endregion
        #region 坐骑升星回复
        if (notification.ID == MessageID.IDGPlayerUpgradeStar)
        {
            NetEventData data = notification.Body as NetEventData;
            if (data.head.uMsgErrno != 0)
            {
                return;
            }
            // 接收升级服务器返回数据
            NGAckUpgradeStar recv = new NGAckUpgradeStar();
            CommonFunc.ReadMSGByStream<NGAckUpgradeStar>(recv, data.buf);
            // DWStar must be set before both calls, because SetMountOperation looks up the star
            // row for it and mountUpgrade recomputes properties from it.
            mMountBaseInfo.DWStar = recv.byStar;
            SetMountOperation();
            mountUpgrade();
            this.SendNotification(MessageID.IDGPlayerUpgradeStar);
        }
        #endregion
        #region 坐骑升阶回复
        if (notification.ID == MessageID.IDGPlayerUpgradeGrade)
        {
            NetEventData data = notification.Body as NetEventData;
            if (data.head.uMsgErrno != 0)
            {
                return;
            }
            // 接收升级服务器返回数据
            NGAckUpgradeGrade recv = new NGAckUpgradeGrade();
            CommonFunc.ReadMSGByStream<NGAckUpgradeGrade>(recv, data.buf);
            // DWGrade is stored before the refresh, the hint recount and the property recompute,
            // all of which read it.
            mMountBaseInfo.DWGrade = recv.byGrade;
            byte[] mbyte = new byte[6];
            mMountBaseInfo.RefreshMountData(mbyte);
            SetMountOperation();
            mountUpgrade();
            this.SendNotification(MessageID.IDGPlayerUpgradeGrade);
        }
        #endregion
    }
    // 重置
    public void SendReqGetMount()
    {
        // Clears hasInit, then sends the request with no body.
        mMountBaseInfo.hasInit = false;
        Game.GetNetManager().SendProtocolToGS(null, (int)NET_ID_DEFINE.ID.ReqGetMount, 4);
    }

    // 发送穿装备
    public static void SendReqUpMount(byte pos, int tid)
    {
        // Each static sender fills one protocol object, serializes it with CommonFunc.GetMSGStream
        // and sends it to the game server. Being static, none of them can touch mMountBaseInfo.
        NGReqUpMount sendData = new NGReqUpMount();
        sendData.byPostion = pos;
        // The int id is cast to uint, so a negative tid wraps; for example, -1 becomes 4294967295.
        sendData.dwItemId = (uint)tid;
        System.IO.MemoryStream stream = CommonFunc.GetMSGStream<NGReqUpMount>(sendData);
        Game.GetNetManager().SendProtocolToGS(stream, MessageID.IDGPlayerMountUPMount, 4);
        stream = null;
        sendData = null;
    }

    // 发送脱装备
    public static void SendReqUnMount(int tid)
    {
        NGReqUnMount sendData = new NGReqUnMount();
        sendData.tid = (uint)tid;
        System.IO.MemoryStream stream = CommonFunc.GetMSGStream<NGReqUnMount>(sendData);
        Game.GetNetManager().SendProtocolToGS(stream, MessageID.IDGPlayerMountUnMount, 4);
        sendData = null;
        stream = null;
    }

    // 发送馈赠
    public static void SendReqFeedMount(int i)
    {
        NGReqFeedMount sendData = new NGReqFeedMount();
        // Only the low eight bits are kept, so 1 stays 1 but 256 becomes 0.
        sendData.auto_Max = (byte)i;
        System.IO.MemoryStream stream = CommonFunc.GetMSGStream<NGReqFeedMount>(sendData);
        Game.GetNetManager().SendProtocolToGS(stream, MessageID.IDGPlayerMountFeed, 4);
        stream = null;
        sendData = null;
    }

    // 发送合成坐骑装备
    public static void SendReqUpMountEquip(int tid)
    {
        NGReqUpMountEquip sendData = new NGReqUpMountEquip();
        sendData.tid = (uint)tid;
        System.IO.MemoryStream stream = CommonFunc.GetMSGStream<NGReqUpMountEquip>(sendData);
        Game.GetNetManager().SendProtocolToGS(stream, MessageID.IDGPlayerMountUpMountEquip, 4);
        stream = null;
        sendData = null;
    }

    // 发送请求更换坐骑模型
    public static void SendReqChangeSkin(int tid)
    {
        NGReqChangeSkin sendData = new NGReqChangeSkin();
        sendData.nskin = (uint)tid;
        System.IO.MemoryStream stream = CommonFunc.GetMSGStream<NGReqChangeSkin>(sendData);
        Game.GetNetManager().SendProtocolToGS(stream, MessageID.IDGPlayerMountChangeSkin, 4);
        stream = null;
        sendData = null;
    }

    // 升星
    public static void SendReqUpgradeStar(byte star)
    {
        NGAckUpgradeStar sendData = new NGAckUpgradeStar();
        sendData.byStar = star;
        System.IO.MemoryStream stream = CommonFunc.GetMSGStream<NGAckUpgradeStar>(sendData);
        Game.GetNetManager().SendProtocolToGS(stream, MessageID.IDGPlayerMountUpGradeStar, 4);
        stream = null;
        sendData = null;
    }

    // 升阶
    public static void SendReqUpgradeGrade(byte grade)
    {
        NGAckUpgradeGrade sendData = new NGAckUpgradeGrade();
        sendData.byGrade = grade;
        System.IO.MemoryStream stream = CommonFunc.GetMSGStream<NGAckUpgradeGrade>(sendData);
        Game.GetNetManager().SendProtocolToGS(stream, MessageID.IDGPlayerMountUpGradeGrade, 4);
        stream = null;
        sendData = null;
    }

    // 坐骑脱装备
    private void DeleMountEquip(int tid)
    {
    }
    // 坐骑穿装备
    private void AddMountEquip(byte pos, int tid)
    {
        MountBaseInfo.MountEquipData equipdata = new MountBaseInfo.MountEquipData();
        // The slot key is pos + 1, so position 0 is key 1, and a missing key makes the indexer
        // throw KeyNotFoundException. The entry is read, marked open and stored back under the
        // same key.
        equipdata = mMountBaseInfo.mountEquip[pos + 1];
        equipdata.openBl = true;
        mMountBaseInfo.mountEquip[pos + 1] = equipdata;
        // 更新装备后各属性值
        mMountBaseInfo.MountEquipPeoperty = mMountBaseInfo.CalculateMountEquipProperty(new List<MountBaseInfo.MountEquipData>(mMountBaseInfo.mountEquip.Values));
        // Runs after the equip property has been recomputed from every slot, because the total
        // combines the base MountProperty with it; fight is then derived from that total through
        // ComputeFight.
        mMountBaseInfo.AllMountProperty = mMountBaseInfo.CalculateMountAllProperty(mMountBaseInfo.MountProperty, mMountBaseInfo.MountEquipPeoperty);
        mMountBaseInfo.mountAllFight = CommonDefine.ComputeFight(mMountBaseInfo.AllMountProperty);
    }

    /// <summary>
    /// Works out the growth gained by a feed before storing the new tid and grow. If tid changed,
    /// the gain is what the old mount still lacked to reach its Growing plus the new grow: Growing
    /// 100, old grow 80 and new grow 15 give 20 + 15 = 35. Otherwise it is the plain difference, so
    /// going from 80 to 95 gives 15.
    /// </summary>
    private void FeedMount(int tid, int grow)
    {
        bool upgrade = mMountBaseInfo.tid != tid ? true : false;
        mMountBaseInfo.upgradeBl = upgrade;
        if (upgrade)
        {
            // Looked up with the old tid, which is why tid is not overwritten until after this
            // branch.
            Mounts mountserver = ((DBStore)DBStore.instance).getMounts(mMountBaseInfo.tid);
            int addgrow = mountserver.Growing - mMountBaseInfo.grow;
            mMountBaseInfo.addGrow = grow + addgrow;
        }
        else
        {
            mMountBaseInfo.addGrow = grow - mMountBaseInfo.grow;
        }
        mMountBaseInfo.tid = tid;
        mMountBaseInfo.grow = grow;
        Debug.Log("addGrow>>>>>>>" + mMountBaseInfo.addGrow + "server>>>>>" + ((DBStore)DBStore.instance).getRoleBase(98).Value);
        // feedBl is set when the gain reaches the number parsed from the Value of role-base entry
        // 98; Int32.Parse throws if that Value is not an integer.
        if (mMountBaseInfo.addGrow >= System.Int32.Parse(((DBStore)DBStore.instance).getRoleBase(98).Value))
        {
            mMountBaseInfo.feedBl = true;
        }
        else
        {
            mMountBaseInfo.feedBl = false;
        }
        // Builds a new dictionary instead of assigning into mountEquip inside the foreach, because
        // changing a Dictionary while enumerating it can invalidate the enumerator. Slots with
        // equipment keep it, and every other slot ends with equip set to null.
        Dictionary<int, MountBaseInfo.MountEquipData> tempdata = new Dictionary<int, MountBaseInfo.MountEquipData>();
        foreach (KeyValuePair<int, MountBaseInfo.MountEquipData> item in mMountBaseInfo.mountEquip)
        {
            if (item.Value.equip != null)
            {
                MountBaseInfo.MountEquipData equipdata = item.Value;
                equipdata.equip = item.Value.equip;
                tempdata.Add(item.Key, equipdata);
            }
            else if (item.Key > ((DBStore)DBStore.instance).getMounts(tid).EquipCount)
            {
                MountBaseInfo.MountEquipData equipdata = item.Value;
                equipdata.equip = null;
                tempdata.Add(item.Key, equipdata);
            }
            else
            {
                MountBaseInfo.MountEquipData equipdata = item.Value;
                equipdata.equip = null;
                tempdata.Add(item.Key, equipdata);
            }
        }
        mMountBaseInfo.mountEquip = tempdata;
    }

    // 坐骑升级
    private void mountUpgrade()
    {
        // Recomputes the base property from the current grade and star and combines it with the
        // stored equip property. Fight is read from the Fight entry of that combined table, so
        // callers must update DWGrade or DWStar first.
        mMountBaseInfo.MountProperty = mMountBaseInfo.CalculateMountProperty((int)mMountBaseInfo.DWGrade, (int)mMountBaseInfo.DWStar);
        mMountBaseInfo.AllMountProperty = mMountBaseInfo.CalculateMountAllProperty(mMountBaseInfo.MountProperty, mMountBaseInfo.MountEquipPeoperty);
        mMountBaseInfo.mountAllFight = mMountBaseInfo.AllMountProperty[CommonDefine.HeroProperty.Fight];
        HeroProxy item = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
    }

    // 根据玩家官衔送出相应的主角模型
    public string GetRoleModelByTitleID(int heroID, int title)
    {
        // Model holds colon-separated parts. Male == 1 picks the first part and any other value
        // picks the second, so "A:B" gives A or B. When there is no row for the title, "Model1000"
        // is returned.
        if (((DBStore)DBStore.instance).getCampOfficeRight(title) != null)
        {
            string[] tempArr = ((DBStore)DBStore.instance).getCampOfficeRight(title).Model.Split(':');
            int Male = ((DBStore)DBStore.instance).getHero(heroID).Male;
            if (tempArr.Length > 0)
            {
                if (Male == 1)
                {
                    return tempArr[0];
                }
                else
                {
                    return tempArr[1];
                }
            }
            else
            {
                return "Model1000";
            }
        }
        else
        {
            return "Model1000";
        }
    }

    // 根据玩家官衔送出相应的主角头像
    public static string GetRoleIconByTitleID(int heroID, int title)
    {
        // Applies the same split as GetRoleModelByTitleID to OfficeIcon and falls back to
        // "HeroIcon1000".
        if (((DBStore)DBStore.instance).getCampOfficeRight(title) != null)
        {
            string[] tempArr = ((DBStore)DBStore.instance).getCampOfficeRight(title).OfficeIcon.Split(':');
            int Male = ((DBStore)DBStore.instance).getHero(heroID).Male;
            if (tempArr.Length > 0)
            {
                if (Male == 1)
                {
                    return tempArr[0];
                }
                else
                {
                    return tempArr[1];
                }
            }
            else
            {
                return "HeroIcon1000";
            }
        }
        else
        {
            return "HeroIcon1000";
        }
    }

    // 根据坐骑id送出相应的坐骑模型
    public string GetMountModelByID(int mountID)
    {
        // Returns the skin row's Model, or "Model4002" when getSkin has no row for the id.
        if (((DBStore)DBStore.instance).getSkin(mountID) != null)
        {
            return ((DBStore)DBStore.instance).getSkin(mountID).Model;
        }
        else
        {
            return "Model4002";
        }
    }

    // 获取当前选择的坐骑id
    public int GetCurMountID()
    {
        // Returns NSkin as an int, the skin set by the last get-mount or change-skin reply.
        return (int)mMountBaseInfo.NSkin;
    }
}
