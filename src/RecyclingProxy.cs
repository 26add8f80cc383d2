/*
 * Builds the lists shown for recycling and sends sell and recycle requests to the game server.
 * GetRecyclingListData reads heroes from HeroProxy or items from PlayerBagProxy and packs each
 * into a Shopitem whose fields carry sort keys rather than shop data, then sorts with one of the
 * comparers. The send methods serialize a request and hand it to the net manager, and HandleMSG
 * routes the replies. Sell replies turn into a success notification or RECYCLING_FAIL, while the
 * equipment recycle reply is cached in equipRecycle before notifying. SetAddAndAppBtn is a
 * standalone helper for button state.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using CALNEREN.Interfaces;
using SanGuo.Protocol;
using SanGuo.DB;

public class RecyclingProxy : NetProxy
{
    #region fields

    public bool isRecvData = false;
    public static bool JumpBagSign = false;         //决定是否直接跳转背包回收.
    /// <summary>
    /// Last successful equipment recycle reply; failures leave the previous value.
    /// </summary>
    public NGAckEquipRecycle equipRecycle = null;
    public int RecyclingHunSignNum = 0;
    public List<HeroBaseInfo.RecycleItem> mRecyclingGoodsList = new List<HeroBaseInfo.RecycleItem>();
    public bool showRecyclingGoodsTips = false;
    public string mRecyclingGoodsTips;
    public string mRecyclingGoodsLabelText;

    #endregion

    #region constructor

    public static string NAME = "RecyclingProxy";

    #endregion
    /// <summary>
    /// 得到回收列表
    /// </summary>
    /// <param name="type">1回收武将 2 回收碎片 3 回收物品</param>
    /// <returns></returns>
    public List<Shopitem> GetRecyclingListData(int type)
    {
        // Returns a new list on each call, sorted per type; an unknown type logs a warning and
        // yields an empty list.
        List<Shopitem> entries = new List<Shopitem>();
        switch (type)
        {
            case 1:
                HeroProxy hproxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
                foreach (var value in hproxy.HeroDataDic.Values)
                {
                    // Shopitem fields are reused: ID holds the hero uid, ShopID its MaxFight,
                    // ShopItemID its SkinID and Count its level, while a single 0 in PayValue
                    // marks a hero in the main formation for CompareList.
                    Shopitem sm = new Shopitem();
                    sm.ID = (int)value.Uid;
                    sm.ShopID = value.MaxFight;
                    sm.ShopItemID = (int)value.SkinID;
                    sm.Count = (int)value.Level;
                    sm.PayValue.Clear();
                    sm.Limit.Clear();
                    if (value.MainEmbattleBL)
                    {
                        sm.PayValue.Add(0);
                    }
                    entries.Add(sm);
                }
                entries.Sort(CompareList);
                break;
            case 2:
                PlayerBagProxy fpb = Facade.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
                foreach (var info in fpb.heroFragmentItems.Values)
                {
                    Shopitem sm = new Shopitem();
                    // Only fragments whose item-table entry has at least one Recycle value are
                    // listed; ShopID takes the last value in that list and Limit[0] the item color
                    // used by CompareList1.
                    if (info.isFragment)
                    {
                        sm.ID = (int)info.serverInfo.tid;
                        if (DBStore.instance.ItemDic()[info.clientInfo.Frag].Recycle.Count >= 1)
                        {
                            sm.ShopID = DBStore.instance.ItemDic()[info.clientInfo.Frag].Recycle[DBStore.instance.ItemDic()[info.clientInfo.Frag].Recycle.Count -1];
                            sm.ShopItemID = info.clientInfo.Frag;
                            sm.Count = (int)info.serverInfo.count;
                            sm.Limit.Clear();
                            sm.PayValue.Clear();
                            sm.Limit.Add(info.clientInfo.ItemColor);
                            entries.Add(sm);
                        }
                        else
                        {
                            sm.ShopID = 0;
                        }
                    }
                }
                entries.Sort(CompareList1);
                break;
            case 3:
                PlayerBagProxy ppb = Facade.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
                foreach (var p in ppb.packItems.Values)
                {
                    Shopitem sm = new Shopitem();
                    // Only items whose first RecycleItem has a non-zero count are listed, with
                    // that count in ShopID and the item color in Limit[0].
                    if (p.clientInfo.RecycleItem.Count >= 1 )
                    {
                        if (p.clientInfo.RecycleItem[0].count != 0)
                        {
                            sm.ID = (int)p.serverInfo.tid;
                            sm.ShopID = p.clientInfo.RecycleItem[0].count;
                            sm.ShopItemID = p.clientInfo.ItemID;
                            sm.Count = (int)p.serverInfo.count;
                            sm.Limit.Clear();
                            sm.PayValue.Clear();
                            sm.Limit.Add(p.clientInfo.ItemColor);
                            entries.Add(sm);
                        }
                    }
                }
                entries.Sort(CompareList2);
                break;
            default:
                UnityEngine.Debug.LogWarning("type Error! " + type);
                break;
        }
        
        return new List<Shopitem>(entries);
    }
    #region 物品列表Sort
    /// <summary>
    /// List.Sort passes the first element as b, so this orders by color ascending, then Count
    /// descending, then item id ascending; for example, two color-2 items with counts 5 and 9 put
    /// the 9 first. Limit[0] always exists because every listed item gets exactly one color.
    /// </summary>
    private int CompareList1(Shopitem b, Shopitem a)
    {
        if (b.Limit[0].CompareTo(a.Limit[0]) == 0)
        {
            if (a.Count.CompareTo(b.Count) == 0)
            {
                return b.ShopItemID.CompareTo(a.ShopItemID);
            }
            else
            {
                return a.Count.CompareTo(b.Count);
            }
        }
        else
        {
            return b.Limit[0].CompareTo(a.Limit[0]);
        }
    }
    /// <summary>
    /// Same ordering as CompareList1, used for bag items.
    /// </summary>
    private int CompareList2(Shopitem b, Shopitem a)
    {
        if (b.Limit[0].CompareTo(a.Limit[0]) == 0)
        {
            if (a.Count.CompareTo(b.Count) == 0)
            {
                return b.ShopItemID.CompareTo(a.ShopItemID);
            }
            else
            {
                return a.Count.CompareTo(b.Count);
            }
        }
        else
        {
            return b.Limit[0].CompareTo(a.Limit[0]);
        }      
    }
    #endregion
    #region 武将列表Sort
    /// <summary>
    /// Sorts heroes in the main formation to the end: when only b is in formation, aClient becomes
    /// 2 and the result is positive. Within each group heroes go by MaxFight ascending, then SkinID
    /// ascending; for example, a formation hero at 500 power lands after a free hero at 900.
    /// </summary>
    private int CompareList(Shopitem b, Shopitem a)
    {
        int bClient = 0;
        int aClient = 0;
        HeroProxy hproxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        RecruitHero hero = hproxy.GetRecruitHero((ulong)a.ID);
        if (b.PayValue.Count != 0)
        {
            aClient = 2;
        }
        if (a.PayValue.Count != 0)
        {
            bClient = 2;
        }
        if (aClient.CompareTo(bClient) == 0)
        {
            if (b.ShopID.CompareTo(a.ShopID) == 0)
            {
                return b.ShopItemID.CompareTo(a.ShopItemID);
            }
            else
            {
                return b.ShopID.CompareTo(a.ShopID);
            }
        }
        else
        {
            return aClient.CompareTo(bClient);
        }
    }
    #endregion
    #region Core

    private List<int> mListMSGInitersts = new List<int>()
    {
        ProtoIDs.SC_SHOP_SELL, ProtoIDs.SELL_HEROS, ProtoIDs.SC_EQUIP_RECYCLE
    };

    public override IList<int> ListMSGInterests()
    {
        return mListMSGInitersts;
    }

    public override void HandleMSG(INotification notification)
    {
        // Logs every incoming notification id before dispatching.
        UnityEngine.Debug.Log("Return.ID = " + notification.ID);
        NetEventData data = notification.Body as NetEventData;
        switch (notification.ID)
        {
            case ProtoIDs.SC_SHOP_SELL:      //返回卖出物品请求
                RetrunAckSellItem(data);
                break;
            case ProtoIDs.SELL_HEROS:        //返回卖出英雄请求
                RetrunAckSellHero(data);
                break;
            case ProtoIDs.SC_EQUIP_RECYCLE:        //返回装备回收请求
                RetrunAckEquipRecycle(data);
                break;
        }
    }
    /// <summary>
    /// 设置返回后飘出和获得的东西
    /// </summary>
    /// <param name="dat">飘出的gameobj与获得的Itemshow数据</param>
    public void SetFlyGift(ErrorCodeWnd.ItemCoinCollect dat)
    {
        // Plays the pickup sound, then passes dat unchanged to listeners of MAINPLCOLLECT_REFRESH.
        Game.GetAudioManager().PlayUIAudio(700009, 0);        //播放获得的音效
        SendNotification(NotifyID.MAINPLCOLLECT_REFRESH, dat);
    }
    /// <summary>
    /// 返回卖出物品
    /// </summary>
    /// <param name="data"></param>
    public void RetrunAckSellItem(NetEventData data)
    {
        // Null data is ignored; a non-zero error code raises RECYCLING_FAIL and logs the code
        // instead of sending the success notification.
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                SendNotification(ProtoIDs.SC_SHOP_SELL);
            }
            else
            {
                SendNotification(NotifyID.RECYCLING_FAIL); 
                UnityEngine.Debug.LogWarning("失败：" + data.head.uMsgErrno);
            }
        }
    }
    /// <summary>
    /// 返回卖出英雄
    /// </summary>
    /// <param name="data"></param>
    public void RetrunAckSellHero(NetEventData data)
    {
        // Same success and failure handling as RetrunAckSellItem, for the hero sale reply; the
        // recycling window hears both successes under the same id.
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                SendNotification(UINoticesDefine.GoToReCyclingUI);
            }
            else
            {
                SendNotification(NotifyID.RECYCLING_FAIL); 
                UnityEngine.Debug.LogWarning("失败：" + data.head.uMsgErrno);
            }
        }
    }
    /// <summary>
    /// 发送回收物品
    /// </summary>
    /// <param name="lists">传入回收物品ID</param>
    public void SendGetDayRecyclingDatas(List<NGAckShopItems> lists)
    {
        // Copies the given entries into the request's len list, so later adds or removals on lists
        // do not alter the message.
        NGReqSellItem msg = new NGReqSellItem();
        msg.len.AddRange(new List<NGAckShopItems>(lists));
        MemoryStream mem = CommonFunc.GetMSGStream<NGReqSellItem>(msg);
        Game.GetNetManager().SendProtocolToGS(mem, (ushort)NET_ID_DEFINE.ID.ReqSellItem, ClientConnector.MSG_DEFAULT_ZONEID);
        mem = null; msg = null;
    }
    /// <summary>
    /// 发送卖出英雄
    /// </summary>
    /// <param name="lists">传入回收的英雄ID</param>
    public void SendRecyclingDatas(List<NGAckShopItems> lists)
    {
        // Only unItemID is taken from each entry and sent as a hero id, in list order.
        List<uint> tmpList = new List<uint>();
        for (int i = 0; i < lists.Count; i++)
        {
            tmpList.Add(lists[i].unItemID);
        }
        NGReqSellHero msg = new NGReqSellHero();
        msg.heroid.AddRange(new List<uint>(tmpList));
        MemoryStream mem = CommonFunc.GetMSGStream<NGReqSellHero>(msg);
        Game.GetNetManager().SendProtocolToGS(mem, ProtoIDs.CS_REQ_SELL, ClientConnector.MSG_DEFAULT_ZONEID);
        mem = null; msg = null;
    }
    /// <summary>
    /// 发送装备回收请求
    /// </summary>
    /// <param name="info">传入的装备回收列表</param>
    public static void SendReqEquipRecycle(NGReqEquipRecycle info)
    {
        // The caller's info object itself is serialized and sent as it is.
        NGReqEquipRecycle msg = new NGReqEquipRecycle();
        msg = info;
        MemoryStream mem = CommonFunc.GetMSGStream<NGReqEquipRecycle>(msg);
        Game.GetNetManager().SendProtocolToGS(mem, ProtoIDs.CS_EQUIP_RECYCLE, ClientConnector.MSG_DEFAULT_ZONEID);
        msg = null; mem = null;
    }
    /// <summary>
    /// 返回装备回收请求
    /// </summary>
    /// <param name="data"></param>
    private void RetrunAckEquipRecycle(NetEventData data)
    {
        // The reply is stored in equipRecycle before SC_EQUIP_RECYCLE goes out, so listeners can
        // read it; a failed or null reply sends nothing.
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                NGAckEquipRecycle msg = new NGAckEquipRecycle();
                CommonFunc.ReadMSGByStream<NGAckEquipRecycle>(msg, data.buf);
                equipRecycle = msg;
                SendNotification(ProtoIDs.SC_EQUIP_RECYCLE);
            }
        }
    }
    /// <summary>
    /// 统一通用的Add丶App按钮状态
    /// </summary>
    /// <param name="obj">Add或者App按钮实例对象</param>
    /// <param name="bol">状态:开关</param>
    public static void SetAddAndAppBtn(UnityEngine.GameObject obj, bool bol)
    {
        // Needs a BoxCollider on obj itself, since GetComponent returns null otherwise and this
        // line throws. Disabling the collider stops clicks, and every UISprite and UILabel under
        // obj keeps its RGB while its alpha goes to 1 when enabled or 0.5 when disabled.
        obj.GetComponent<UnityEngine.BoxCollider>().enabled = bol;
        if (bol)
        {
            UISprite[] sp = obj.gameObject.GetComponentsInChildren<UISprite>();
            foreach (var data in sp)
            {
                data.color = new UnityEngine.Color(data.color.r, data.color.g, data.color.b, 1f);
            }
            UILabel[] lable = obj.gameObject.GetComponentsInChildren<UILabel>();
            foreach (var data in lable)
            {
                data.color = new UnityEngine.Color(data.color.r, data.color.g, data.color.b, 1f);
            }
        }
        else
        {
            UISprite[] sp = obj.gameObject.GetComponentsInChildren<UISprite>();
            foreach (var data in sp)
            {
                data.color = new UnityEngine.Color(data.color.r, data.color.g, data.color.b, 0.5f);
            }
            UILabel[] lable = obj.gameObject.GetComponentsInChildren<UILabel>();
            foreach (var data in lable)
            {
                data.color = new UnityEngine.Color(data.color.r, data.color.g, data.color.b, 0.5f);
            }
        }
    }
    #endregion
}
