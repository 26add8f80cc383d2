/*
 * Client-side state and messaging for the in-game shops, the special shops and the NPC "module"
 * crowds, built on a proxy that subscribes to server message IDs. Send methods serialize a request
 * with CommonFunc.GetMSGStream and hand it to the network manager. HandleMSG routes each matching
 * reply to a Retrun handler, which parses the body, updates cached fields and re-posts a
 * notification under the same ID so views can redraw. Ordinary shops merge server buy counts with
 * the config tables into the static mListShopDatas, which the static lookups read. Some replies
 * depend on earlier calls: a shop list before purchase replies, a special shop list before
 * shopping or reset replies, a join before a leave, and an offline pull before SetInfoDic can
 * backfill.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;

using UnityEngine;
using System.Collections;
using System.Net.Sockets;
using System.IO;
using SanGuo.Protocol;
using SanGuo.DB;
using System.IO.Compression;


public class MallProxy : NetProxy
{
	# region 加载各个消息数据
	public static string NAME = "MallProxy";

    /// <summary>
    /// Set true once a shop list or refresh reply has been merged into the caches; nothing in this
    /// class clears it.
    /// </summary>
    public bool isRecvData = false;
	/// <summary>
	/// Server buy counts from the latest shop list or refresh reply, keyed by server item id;
	/// rebuilt from scratch by InitMsgData on each reply.
	/// </summary>
	public Dictionary<uint, ShopDatas> mShopData;  //商店相应数据 Item Num
    public Dictionary<int, Shopitem> mShopDataTwo;
    /// <summary>
    /// Working set of shop rows keyed by Shopitem.ID, built from the config tables and then
    /// overwritten with server counts; the rows that pass the level check also go into
    /// mListShopDatas.
    /// </summary>
    public Dictionary<int, Shopitem> mShopDatas;
    /// <summary>
    /// Static so the static lookups and the send helpers can read it without a proxy instance; each
    /// list or refresh reply replaces it with a new list.
    /// </summary>
    public static List<Shopitem> mListShopDatas = new List<Shopitem>();
    /// <summary>
    /// Refresh uses counted so far; taken from the server on a list reply and then adjusted locally
    /// by refresh and reset replies.
    /// </summary>
    public int mHaveReftimeNum = 0;        // 当前自己刷新的数量
    /// <summary>
    /// Refreshes still available: the VIP allowance minus mHaveReftimeNum, never below zero.
    /// </summary>
    public int mLessReftimeNum = 0;
    /// <summary>
    /// Derived on each list reply as a config value minus the server's nTimeOut.
    /// </summary>
    public static int mShopRefTime = 0;
    /// <summary>
    /// Set on a list reply when some server item in that shop has nBuyCount below its configured
    /// Count, and set again after every successful purchase.
    /// </summary>
    public static bool pMainShopR = false;

    public int BuyIDRet = 0;  // 回包购买道具id
    public int BuyNumRet = 0; // 回包购买道具数量

    /// <summary>
    /// SendShopingFragobj, SendShopingFragect and SendShopingFragNum hold the arguments of the
    /// latest purchase request, so the reply handlers can use the quantity that was sent.
    /// </summary>
    public static GameObject SendShopingFragobj;
    public static ErrorCodeWnd.POSANCHOR SendShopingFragect;
    public static int SendShopingFragNum;
    /// <summary>
    /// Static flag read by the refresh reply: while it is true, a mystery shop refresh does not
    /// change the local refresh counters.
    /// </summary>
    public static bool isUseLing = false;

    /// <summary>
    /// Module named by the latest SendNGReqJoinModule; SendNGReqLeaveModule sends it back, so it
    /// stays 0 until a join has been sent.
    /// </summary>
    public static uint LastJoinModuleid;



    /// <summary>
    /// Players that were new in the latest module or offline reply, that is, not yet keyed in
    /// mClientPersonInfoDic.
    /// </summary>
    public List<PersonInfo> mPersonInfoList = new List<PersonInfo>();
    public string mPersonInfoLastName;
    public uint mPersonInfoLastId;
    /// <summary>
    /// Players from the latest reply that were already known; SetInfoDic refreshes their entries.
    /// </summary>
    public List<PersonInfo> mChangePersonInfoList = new List<PersonInfo>();
    /// <summary>
    /// Pool of offline players built up by every offline reply; SetInfoDic picks backfill players
    /// from it at random.
    /// </summary>
    public List<PersonInfo> mOfflinePlayerList = new List<PersonInfo>();
    /// <summary>
    /// Every player placed near an NPC so far, keyed by uid; entries are overwritten, never
    /// removed, so the NPC head counts keep growing across replies.
    /// </summary>
    public Dictionary<uint,ClientPersonInfo> mClientPersonInfoDic = new Dictionary<uint,ClientPersonInfo>();

    /// <summary>
    /// One server buy-count record: the item id and the count the server reported.
    /// </summary>
    public class ShopDatas
    {
        public uint id;
        public uint num;
    }

    /// <summary>
    /// Links a placed player to the NPC name it was assigned to, which is what the
    /// GetLessCanAckNPCNum overloads count by.
    /// </summary>
    public class ClientPersonInfo
    {
        public uint id;
        public string ChooseNPCName;
        public PersonInfo Info;
    }

    private GSNPVEAwardGetItem mGSNPVEAwardGetItem;
	#region 特殊商店变量
	/// <summary>
	/// Latest list reply for each special shop type; a new reply for a type replaces the old one in
	/// full.
	/// </summary>
	public Dictionary<uint,NGAckSpecialShopList> mSpecialShopList = new Dictionary<uint, NGAckSpecialShopList>();//特殊商店列表
	/// <summary>
	/// One-shot flags read and cleared by OpenSpecialShopShow.
	/// </summary>
	public static bool mIsOpenShopSpecial = false;
	public static bool mIsOpenPVEAwardGetItem = false;
	#endregion
	#endregion

	#region 下发列表整理


    // 下发主推协议列表

    private List<int> mListMSGInitersts = new List<int> 
    {
		(int)NET_ID_DEFINE.ID.AckGetShopList,//下发商店数据

		(int)NET_ID_DEFINE.ID.AckShopDataGet,//购买商店物品回包

		(int)NET_ID_DEFINE.ID.AckRefreshShopList,//刷新神秘商店回包

		(int)NET_ID_DEFINE.ID.AckResetShopBuyCount,//重置商店购买次数回包

		(int)NET_ID_DEFINE.ID.AckSpecialShopList,//请求某个类型的特殊商店回包

		(int)NET_ID_DEFINE.ID.AckSpecialShopping,//请求购买特殊商店回包

		(int)NET_ID_DEFINE.ID.AckSpecialShopReset,//重置特殊商店回包

         (int)NET_ID_DEFINE.ID.GSNtySpecialShop, //特殊商店质数开启主推

		(int)NET_ID_DEFINE.ID.GSNPVEAwardGetItem,//夺宝攻打第secNo关卡等于bossId的奖励物品(通知)

		(int)NET_ID_DEFINE.ID.AckPullModulePersons,//模块人物

		(int)NET_ID_DEFINE.ID.AckPullOfflinePersons,//离线玩家
    };




    /// <summary>
    /// Gives the base class the subscription list; HandleMSG only handles IDs that are in this
    /// list, so a new reply needs an entry in both places.
    /// </summary>
    public override IList<int> ListMSGInterests()
    {
        return mListMSGInitersts;
    }

    public override void HandleMSG(INotification notification)
    {
        // The body is read with "as", so data can be null; each handler checks for null and a zero
        // error number before it parses anything.
        NetEventData data = notification.Body as NetEventData;
        if(notification.ID == (int)NET_ID_DEFINE.ID.AckGetShopList)     // 下发商店列表
        {
            RetrunAckGetShopList(data);
        }
        else if(notification.ID == (int)NET_ID_DEFINE.ID.AckShopDataGet)       // 商店购买回包
        {
            RetrunAckShopBuyGet(data);
        }
        else if(notification.ID == (int)NET_ID_DEFINE.ID.AckRefreshShopList) //刷新神秘商店回包
        {
            RetrunAckShopRefreshGet(data);
        }
        else if(notification.ID == (int)NET_ID_DEFINE.ID.AckResetShopBuyCount)      // 重置商店购买次数,回包
        {
            RetrunAckResetShopBuyCount(data);
        }
            //特殊商店
        else if(notification.ID == (int)NET_ID_DEFINE.ID.AckSpecialShopList)    // 请求某个类型的特殊商店回包
        {
            RetrunNGAckSpecialShopList(data);
        }
        else if(notification.ID == (int)NET_ID_DEFINE.ID.AckSpecialShopping) // 请求购买特殊商店回包
        {
            RetrunNGAckSpecialShopping(data);
        }
        else if(notification.ID == (int)NET_ID_DEFINE.ID.AckSpecialShopReset) // 重置特殊商店回包
        {
            RetrunNGAckSpecialShopReset(data);
        }
        else if(notification.ID == (int)NET_ID_DEFINE.ID.GSNtySpecialShop)    // 特殊商店质数开启主推
        {
            RetrunGSNtySpecialShop(data);
        }
        else if(notification.ID == (int)NET_ID_DEFINE.ID.GSNPVEAwardGetItem)    // PVE扫荡获取特殊道具主推
        {
			// PVE award notices go to RetrunGSNTeamBoss, which only sets up the tip; the window
			// opens later through OpenSpecialShopShow.
			RetrunGSNTeamBoss(data);
        }
            //模块动态人物处理
        else if(notification.ID == (int)NET_ID_DEFINE.ID.AckPullModulePersons)  // 模块动态人物
        {
            RetrunNGAckPullModulePersons(data);
        }
        else if(notification.ID == (int)NET_ID_DEFINE.ID.AckPullOfflinePersons)// 离线玩家
        {
            RetrunNGAckPullOfflinePersons(data);
        }
    }

    /// <summary>
    /// 判断该商店类型是否开启
    /// </summary>
    /// <param name="type">商店类型</param>
    /// <returns>开启状态</returns>
    public bool IsOpenThisShopType(int type)
    {
        // Open when the player level is at least the OpenLv of the config row for this shop type;
        // for example level 20 against OpenLv 25 returns false.
        PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        PlayerBaseInfo PBD = playerProxy.playerBaseInfo;
        if (PBD.level >= DBStore.instance.getShopturn(type).OpenLv)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns the cached rows whose ShopID equals type and whose Show flag is Show; an empty list
    /// when no shop reply has been merged yet.
    /// </summary>
    public static List<Shopitem> GetListShopDatas(int type)
    {
        List<VipGift> list = new List<VipGift>();
        foreach (VipGift vipgift in DBStore.instance.VipGiftDic().Values)
        {
            list.Add(vipgift);
        }

        List<Shopitem> llist = new List<Shopitem>();

        // mListShopDatas holds rows for every shop cloned from the config table, so filtering by
        // ShopID is what limits the result to one shop.
        for (int i = 0; i < mListShopDatas.Count; i++)
        {
            if (mListShopDatas[i].ShopID == type && mListShopDatas[i].Show == (int)ENUMShopShowType.Show)
            {
                llist.Add(mListShopDatas[i]);
            }
        }

        return llist;
    }

    /// <summary>
    /// Returns the first cached row with this ShopItemID in any shop, or null; the overload below
    /// also requires a matching ShopID.
    /// </summary>
    public static Shopitem GetShopItemDataById(int itemid)
    {
        Shopitem item = null;
        for (int i = 0; i < mListShopDatas.Count; i++)
        {
            if (mListShopDatas[i].ShopItemID == itemid)
            {
                item = mListShopDatas[i];
                break;
            }
        }

        return item;
    }
    public static Shopitem GetShopItemDataById(int itemid, int type)
    {
        Shopitem item = null;
        for (int i = 0; i < mListShopDatas.Count; i++)
        {
            if (mListShopDatas[i].ShopItemID == itemid && mListShopDatas[i].ShopID == type)
            {
                item = mListShopDatas[i];
                break;
            }
        }

        return item;
    }


	/// <summary>
	/// 下发商店物品数据
	/// </summary>
	public void RetrunAckGetShopList(NetEventData data)
	{
		// A reply with a non-zero error number leaves all cached shop state as it was.
		if(null != data && data.head.uMsgErrno == 0)
		{
			NGAckShopData serverinfo = new NGAckShopData();
			CommonFunc.ReadMSGByStream<NGAckShopData>(serverinfo, data.buf);

			// 把下发的道具数量信息重新储存一下
			InitMsgData();

            mHaveReftimeNum = serverinfo.nMysteryFreeRefreshUsedCount; 
            VIPProxy VIPP = Facade.RetrieveProxy(VIPProxy.NAME) as VIPProxy;

            PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            PlayerBaseInfo PBD = playerProxy.playerBaseInfo;
            // For example, a VIP allowance of 5 with 7 refreshes already used gives -2, which the
            // clamp below turns into 0.
            mLessReftimeNum = VIPP.GetFunctionNumByVIPLv(VipBase.EnumKeys.ShopRefreshTimes) - mHaveReftimeNum;
            if (mLessReftimeNum <= 0)
            {
                mLessReftimeNum = 0;
            }
            int Key = 0;
            // If the config value does not parse, TryParse leaves Key at 0 and mShopRefTime
            // becomes -nTimeOut.
            int.TryParse(DBStore.instance.RoleBaseDic()[43].Value, out Key);
            mShopRefTime = Key - serverinfo.nTimeOut;

            pMainShopR = false;
            // Checks each server item against every config row; one match in this shop type with
            // nBuyCount below the configured Count is enough to set the flag.
            for(int i = 0; i < serverinfo.unItemList.Count; i++)
            {
                foreach (Shopitem item in DBStore.instance.ShopitemDic().Values)
                {
                    if(item.ShopID == serverinfo.nShopType && serverinfo.unItemList[i].unItemID == item.ShopItemID && serverinfo.unItemList[i].nBuyCount < item.Count)
                    {
                        pMainShopR = true;
                    }
                }
            }
            


            foreach (NGAckShopItems item in serverinfo.unItemList)
            {
                ShopDatas data1 = new ShopDatas();
                data1.id = item.unItemID;
                data1.num = item.nBuyCount;
                // Dictionary.Add throws if the reply lists the same item id twice.
                mShopData.Add(item.unItemID, data1);
            }

            // 重置商店购买次数时需要重置商店购买数量信息
            if (serverinfo.nShopType != 2)
            {
                // Other shop types start from whatever PublicFunction.Clone returns for the whole
                // shop table, so rows of every shop end up in mShopDatas.
                mShopDatas = PublicFunction.Clone(DBStore.instance.ShopitemDic());
				
            }
            // Mystery shop rows come only from the mystery table entries the server listed, and ID
            // is set equal to ShopItemID so the indexer in the next loop finds them.
            if (serverinfo.nShopType == 2)
            {
                Dictionary<int, Mysticshop> MysticShopDic = DBStore.instance.MysticshopDic();;
                foreach (Mysticshop item in MysticShopDic.Values)
                {
                    if (mShopData.ContainsKey((uint)item.ShopItemID))
                    {
                        Shopitem illk = new Shopitem();
                        illk.ID = item.ShopItemID;
                        illk.ShopID = 2;
                        illk.ShopItemID = item.ShopItemID;
                        illk.CostValue.AddRange(item.CostValue);
                        illk.Count = item.Count;

                        mShopDatas.Add(illk.ID, illk);
                    }
                }
            }
            // Overwrites the configured Count of each row whose item the server listed with the
            // server's nBuyCount, so later code reads server numbers from Count.
            foreach (Shopitem item in mShopDatas.Values)
            {
                if (mShopData.ContainsKey((uint)item.ShopItemID))
                {
                    mShopDatas[item.ID].Count = (int)mShopData[(uint)item.ShopItemID].num;
                }
            }

            mListShopDatas = new List<Shopitem>();
            mListShopDatas.Clear();
            // Only rows whose ShowLevel the player has reached are shown; for example a row with
            // ShowLevel 30 is left out at level 29.
            foreach (Shopitem item in mShopDatas.Values)
            {
                if (PBD.level >= item.ShowLevel)
                {
                    mListShopDatas.Add(item);
                }
            }

            isRecvData = true;  //设置数据已经请求过了

            // Cleared here; SendShopDatasItems, SendShopDatasItemsByWnd and SendResetShopBuyCount
            // set it to true.
            HRSceneShopWndComponent.SendSign = false;
            SendNotification((int)NET_ID_DEFINE.ID.AckGetShopList);
		}	
	}

    #endregion

    // 物品购买==========
    /// <summary>
    /// 购买商店物品
    /// </summary>
    public static void SendShopingFrag(int id, int num, GameObject obj, ErrorCodeWnd.POSANCHOR ect)
    {
        // Kept in statics so the purchase reply handlers can use the quantity that was actually
        // sent.
        SendShopingFragobj = obj;
        SendShopingFragect = ect;
        SendShopingFragNum = num;

        if (PublicFunction.ShowLogSign)
        {
            Debug.Log("Send.shoping id = " + id + "///num = " + num);
        }
        // The shop type comes from PlayerShopWnd.mTypeSign, not from a parameter; the ushort casts
        // keep only the low 16 bits, so a count of 70000 would go out as 4464.
        MemoryStream ms = CommonFunc.GetMSGStream<NGReqShoping>(new NGReqShoping() { nShopType = (ushort)PlayerShopWnd.mTypeSign, unItemID = (uint)id, nBuyCount = (ushort)num});
		Game.GetNetManager().SendProtocolToGS(ms, (ushort)NET_ID_DEFINE.ID.ReqShopDataGet, 4);
    }

    /// <summary>
    /// 回包商店购买物品
    /// </summary>
    public void RetrunAckShopBuyGet(NetEventData data)
    {
        // A failed purchase changes no local state and posts no notification.
        if (null != data && data.head.uMsgErrno == 0)
        {
            NGAckShoping serverinfo = new NGAckShoping();
            CommonFunc.ReadMSGByStream<NGAckShoping>(serverinfo, data.buf);

            BuyIDRet = (int)serverinfo.unItemID;
            BuyNumRet = serverinfo.nBuyCount;

            // Updates only the first row with this item id in the reply's shop, and subtracts the
            // quantity stored by the latest send rather than the reply's nBuyCount; for example
            // Count 10 and a sent 3 gives 7.
            for (int i = 0; i < mListShopDatas.Count; i++)
            {
                if (mListShopDatas[i].ShopItemID == serverinfo.unItemID && mListShopDatas[i].ShopID == serverinfo.nShopType)
                {
                    mListShopDatas[i].Count -= SendShopingFragNum;
                    break;
                }
            }

            // Set after any successful purchase, whatever the remaining counts are.
            pMainShopR = true;

            this.SendNotification((int)NET_ID_DEFINE.ID.AckShopDataGet);
        }
        else
        {
        }
    }

    // ShopRefreshFrag刷新物品==========
    /// <summary>
    /// 回包刷新物品
    /// </summary>
    void RetrunAckShopRefreshGet(NetEventData data)
    {
        // Rebuilds the caches the same way as RetrunAckGetShopList, but keeps the server's refresh
        // counters out of it and adjusts the local ones instead.
        if (null != data && data.head.uMsgErrno == 0)
        {
            NGAckShopData serverinfo = new NGAckShopData();
            CommonFunc.ReadMSGByStream<NGAckShopData>(serverinfo, data.buf);

            // 把下发的道具数量信息重新储存一下,为什么要重新赋值？因为重置购物次数后刷新，发现剩余时间为0
            InitMsgData();

            PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            PlayerBaseInfo PBD = playerProxy.playerBaseInfo;
            foreach (NGAckShopItems item in serverinfo.unItemList)
            {
                ShopDatas data1 = new ShopDatas();
                data1.id = item.unItemID;
                data1.num = item.nBuyCount;
                if (PublicFunction.ShowLogSign)
                {
                    Debug.Log("serverinfo.unItemID1 = " + item.unItemID);
                }

                // Dictionary.Add throws if the reply lists the same item id twice.
                mShopData.Add(item.unItemID, data1);
            }

            // 重置商店购买次数时需要重置商店购买数量信息
            if (serverinfo.nShopType != 2)
            {
                mShopDatas = PublicFunction.Clone(DBStore.instance.ShopitemDic());
            }
            // Only mystery shop refreshes change the refresh counters, and only while isUseLing is
            // false.
            if (serverinfo.nShopType == 2)
            {
                if (!isUseLing)
                {
                    // The remaining count stops at zero, while the used count keeps rising; for
                    // example 1 left and 4 used becomes 0 and 5.
                    if (mLessReftimeNum > 0)
                    {
                        mLessReftimeNum -= 1;
                    }
                    mHaveReftimeNum += 1;

                    if (PublicFunction.ShowLogSign)
                    {
                        Debug.Log("神秘商店已刷新次数 = " + mHaveReftimeNum);
                    }
                    isUseLing = false;
                }
                else
                {
                    if (PublicFunction.ShowLogSign)
                    {
                        Debug.Log("道具刷新");
                    }
                }

                Dictionary<int, Mysticshop> MysticShopDic = DBStore.instance.MysticshopDic();
                foreach (Mysticshop item in MysticShopDic.Values)
                {
                    if (mShopData.ContainsKey((uint)item.ShopItemID))
                    {
                        Shopitem illk = new Shopitem();
                        illk.ID = item.ShopItemID;
                        illk.ShopID = 2;
                        illk.ShopItemID = item.ShopItemID;
                        illk.CostValue.AddRange(item.CostValue);
                        illk.Count = item.Count;

                        mShopDatas.Add(illk.ID, illk);
                    }
                }
            }
            foreach (Shopitem item in mShopDatas.Values)
            {
                if (mShopData.ContainsKey((uint)item.ShopItemID))
                {
                    mShopDatas[item.ID].Count = (int)mShopData[(uint)item.ShopItemID].num;
                }
            }

            mListShopDatas = new List<Shopitem>();
            mListShopDatas.Clear();
            foreach (Shopitem item in mShopDatas.Values)
            {
                if (PBD.level >= item.ShowLevel)
                {
                    mListShopDatas.Add(item);
                }
            }

            isRecvData = true;  //设置数据已经请求过了

            HRSceneShopWndComponent.SendSign = false;
            SendNotification((int)NET_ID_DEFINE.ID.AckRefreshShopList);

            // Posts notification 1114117 through the shared facade with the localized text for key
            // Code1000001.
            CALNEREN.Patterns.Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("Code1000001"));           //刷新成功
        }
    }
    
    // RestShopBuyCount重置商店购买次数   
    /// <summary>
    /// 重置购物次数
    /// </summary>
    public void SendResetShopBuyCount()
    {

		// Sends the reset for the shop currently in PlayerShopWnd.mTypeSign; its reply re-requests
		// the whole list.
		HRSceneShopWndComponent.SendSign = true;
        if (PublicFunction.ShowLogSign)
        {
            Debug.Log("Send.nShopType = " + PlayerShopWnd.mTypeSign);
        }
        MemoryStream ms = CommonFunc.GetMSGStream<NGReqResetShopBuyCount>(new NGReqResetShopBuyCount() { unShopType =  (uint)PlayerShopWnd.mTypeSign });
        Game.GetNetManager().SendProtocolToGS(ms, (ushort)NET_ID_DEFINE.ID.ReqResetShopBuyCount, 4);
        if (PublicFunction.ShowLogSign)
        {
            Debug.Log("Send.ms = " + ms);
        }
    }
    /// <summary>
    /// On success the local reset count goes up by one, a localized message is shown, and a new
    /// list request goes out; the list reply that follows rebuilds the caches and overwrites
    /// mHaveReftimeNum with the server's value.
    /// </summary>
    private void RetrunAckResetShopBuyCount(NetEventData data)
    {
        if (null != data && data.head.uMsgErrno == 0)
        {
            NGAckResetShopBuyCount serverinfo = new NGAckResetShopBuyCount();
            CommonFunc.ReadMSGByStream<NGAckResetShopBuyCount>(serverinfo, data.buf);

            //自己重置增加一次
            mHaveReftimeNum++;
            

            // 商店重置后提示
            CALNEREN.Patterns.Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("Code1000002"));

            SendShopDatasItemsByWnd();

            this.SendNotification((int)NET_ID_DEFINE.ID.AckResetShopBuyCount);
        }
    }
    /// <summary>
    /// Called at the start of every list or refresh reply so that each reply starts from empty
    /// caches.
    /// </summary>
    private void InitMsgData()
    {
        mShopDatas = new Dictionary<int, Shopitem>();
        mShopDatas.Clear();
        mShopData = new Dictionary<uint, ShopDatas>();
        mShopData.Clear();
    }

    // SendShopItems
	/// <summary>
	/// 请求商店物品数据
	/// </summary>
	public void SendShopDatasItems()
	{
		HRSceneShopWndComponent.SendSign = true;
		if(PublicFunction.ShowLogSign)
		{
            Debug.Log("Send.nShopType = " + PlayerShopWnd.mTypeSign);
		}
		MemoryStream ms = CommonFunc.GetMSGStream<NGReqShopData>(new NGReqShopData() {nShopType = (ushort)PlayerShopWnd.mTypeSign});
		Game.GetNetManager().SendProtocolToGS(ms, (ushort)NET_ID_DEFINE.ID.ReqGetShopList, 4);
		if(PublicFunction.ShowLogSign)
		{
            Debug.Log("Send.ms = " + ms);
		}
	}
    /// <summary>
    /// Static version of SendShopDatasItems without the first debug log, usable where no proxy
    /// instance is at hand.
    /// </summary>
    public static void SendShopDatasItemsByWnd()
    {
        HRSceneShopWndComponent.SendSign = true;
        MemoryStream ms = CommonFunc.GetMSGStream<NGReqShopData>(new NGReqShopData() { nShopType = (ushort)PlayerShopWnd.mTypeSign });
        Game.GetNetManager().SendProtocolToGS(ms, (ushort)NET_ID_DEFINE.ID.ReqGetShopList, 4);
        if (PublicFunction.ShowLogSign)
        {
            Debug.Log("Send.ms = " + ms);
        }
    }
	#region MyRegion
	// 刷新物品---------------------------------------------
    /// <summary>
    /// 刷新物品
    /// </summary>
    public static void SendShopRefreshFrag(int Signes)
    {
        if (Signes == 1)
        {
            SendShopDatasItemsByWnd();
        }
        else
        {
            MemoryStream ms = CommonFunc.GetMSGStream<NGReqRefreshShopList>(new NGReqRefreshShopList() { nShopType = (ushort)PlayerShopWnd.mTypeSign });
            Game.GetNetManager().SendProtocolToGS(ms, (ushort)NET_ID_DEFINE.ID.ReqRefreshShopList, 4);
        }

    }
	#endregion

    //-------------模块动态人物逻辑-----------
    /// <summary>
    /// 离开所在模块
    /// </summary>
    public static void SendNGReqLeaveModule()
    {
        // Names the module stored by the latest join, so it must follow SendNGReqJoinModule to
        // name a real module.
        MemoryStream ms = CommonFunc.GetMSGStream<NGReqLeaveModule>(new NGReqLeaveModule() { module = MallProxy.LastJoinModuleid});
		Game.GetNetManager().SendProtocolToGS(ms, (ushort)NET_ID_DEFINE.ID.ReqLeaveModule, 4);
        if (PublicFunction.ShowLogSign)
        {
            Debug.Log("Send.ms = " + ms);
        }
    }
    /// <summary>
    /// 进入模块
    /// </summary>
    public static void SendNGReqJoinModule(uint module)
    {
        // Stored before sending so a later leave request names this module.
        MallProxy.LastJoinModuleid = module;

        MemoryStream ms = CommonFunc.GetMSGStream<NGReqJoinModule>(new NGReqJoinModule() { module = module });
		Game.GetNetManager().SendProtocolToGS(ms, (ushort)NET_ID_DEFINE.ID.ReqJoinModule, 4);
        if (PublicFunction.ShowLogSign)
        {
            Debug.Log("Send.ms = " + ms);
        }
    }
    /// <summary>
    /// 根据名字获取id叫号还有多少个NPC可以叫号，除去会叫号NPC
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public int GetLessCanAckNPCNum(string name)
    {
        uint playerCount = 0;

        foreach (ClientPersonInfo node in mClientPersonInfoDic.Values)
        {
            if (node.ChooseNPCName == name)
            {
                playerCount++;
            }
        }

        if (PublicFunction.ShowLogSign)
        {
            Debug.Log(string.Format("{0}附近有{1}人", name, playerCount));
        }

        Dictionary<int, NPC> NPCDic = DBStore.instance.NPCDic();

        // If no NpcKey matches, GetNPCIdFromName returns 0 and 0 is used as the key, so this
        // lookup only succeeds if a row with id 0 exists.
        return NPCDic[(int)GetNPCIdFromName(name)].MaxPlayerNum - (int)playerCount;
    }
    /// <summary>
    /// 根据NPC id获取还有多少个NPC可以叫号，除去会叫号NPC
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public int GetLessCanAckNPCNum(uint id)
    {
        uint playerCount = 0;
        foreach (ClientPersonInfo node in mClientPersonInfoDic.Values)
        {
            if (node.ChooseNPCName == GetNameFromNPCId(id))
            {
                playerCount++;
            }
        }

        Dictionary<int, NPC> NPCDic = DBStore.instance.NPCDic();

        // Indexes the table directly, so an id that is not in the table throws instead of
        // returning a count.
        return NPCDic[(int)id].MaxPlayerNum - (int)playerCount;
    }

    /// <summary>
    /// 根据名字获取NPC ID
    /// </summary>
    /// <param name="name">NPC名字</param>
    /// <returns></returns>
    public uint GetNPCIdFromName(string name)
    {
        Dictionary<int, NPC> NPCDic = DBStore.instance.NPCDic();

        foreach (NPC node in NPCDic.Values)
        {
            if (name == node.NpcKey)
            {
                return (uint)node.ID;
            }
        }
        if (PublicFunction.ShowLogSign)
        {
            Debug.LogWarning("Can Not Find name " + name + "in NPCDic");
        }
        return 0;
    }
    /// <summary>
    /// 根据NPCid 获取 NPCname
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public string GetNameFromNPCId(uint id)
    {
        Dictionary<int, NPC> NPCDic = DBStore.instance.NPCDic();

        if (NPCDic.ContainsKey((int)id))
        {
            return NPCDic[(int)id].NpcKey;
        }

        if (PublicFunction.ShowLogSign)
        {
            Debug.LogWarning("Can Not Find id " + id + "in NPCDic");
        }
        return null;
    }
    /// <summary>
    /// 请求拉取某模块人物信息
    /// </summary>
    /// <param name="module">进入的模块，NPC表ID</param>
    /// <param name="count">需要的人物数目</param>
    public static void SendNGReqPullModulePersons(uint module, uint count)
    {
        NGReqPullModulePersons info = new NGReqPullModulePersons();

        info.module = module;
        info.count = count;

        if (PublicFunction.ShowLogSign)
        {
            Debug.LogWarning(string.Format("LK - SendNGReqPullModulePersons module = {0},count = {1}", module, count));
        }
        MemoryStream ms = CommonFunc.GetMSGStream<NGReqPullModulePersons>(info);
		Game.GetNetManager().SendProtocolToGS(ms, (ushort)NET_ID_DEFINE.ID.ReqPullModulePersons, 4);
        if (PublicFunction.ShowLogSign)
        {
            Debug.Log("Send.ms = " + ms);
        }
    }

    /// <summary>
    /// 返回动态人物信息
    /// </summary>
    /// <param name="data"></param>
    private void RetrunNGAckPullModulePersons(NetEventData data)
    {
        if (null != data && data.head.uMsgErrno == 0)
        {
            NGAckPullModulePersons info = new NGAckPullModulePersons();
            CommonFunc.ReadMSGByStream<NGAckPullModulePersons>(info, data.buf);

            if (PublicFunction.ShowLogSign)
            {
                Debug.LogWarning(string.Format("LK - RetrunNGAckPullModulePersons  listcount = {0},msg.module = {1}, msg.count = {2}", info.PersonInfolist.Count, info.module, info.count));
            }

            // Builds a log line only; personLog stays null when the list is empty.
            string personLog = null;
            info.PersonInfolist.ForEach(x => { personLog += "id = " + x.uid + "||name = " + x.name + "    "; });

            if (PublicFunction.ShowLogSign)
            {
                Debug.Log(personLog);
            }

            SetInfoDic(info);
        }
    }
    /// <summary>
    /// 将NPC随机获取玩家信息存入
    /// </summary>
    public void SetInfoDic(NGAckPullModulePersons msg)
    {
        // Both lists describe only this reply, so they are emptied first; mClientPersonInfoDic is
        // not emptied.
        mPersonInfoList.Clear();
        mChangePersonInfoList.Clear();

        mPersonInfoLastId = msg.module;

        Dictionary<int, NPC> tab = DBStore.instance.NPCDic();

        NPC nPC = null;


        // nPC stays null for an unknown module; players are still recorded, but with a null
        // ChooseNPCName, and no backfill happens.
        if (DBStore.instance.NPCDic().ContainsKey((int)msg.module))
        {
            nPC = DBStore.instance.NPCDic()[(int)msg.module];
        }

        for (int i = 0; i < msg.PersonInfolist.Count; i++)
        {
            if (!mClientPersonInfoDic.ContainsKey(msg.PersonInfolist[i].uid))     // False情况下为新人
            {
                if (nPC != null)
                {
                    mPersonInfoLastName = nPC.Name;
                }
                mPersonInfoList.Add(msg.PersonInfolist[i]);
            }
            else
            {
                mChangePersonInfoList.Add(msg.PersonInfolist[i]);
            }

            ClientPersonInfo client = new ClientPersonInfo();

            client.id = msg.PersonInfolist[i].uid;
            if (nPC != null)
            {
                client.ChooseNPCName = nPC.Name;
            }
            client.Info = msg.PersonInfolist[i];

            // The indexer assignment adds or replaces, so a known uid gets its info and NPC name
            // updated instead of throwing.
            mClientPersonInfoDic[msg.PersonInfolist[i].uid] = client;
        }
        //已经离线玩家填补 并且需要获取离线玩家信息
        if (msg.PersonInfolist.Count < msg.count && nPC != null)
        {
            // MaxPlayerNum minus the free slots gives the number already placed at this NPC; for
            // example OfflinePlayerNum 4 with 1 placed leaves room for up to 3 offline players.
            if (nPC.OfflinePlayerNum > (nPC.MaxPlayerNum - GetLessCanAckNPCNum(msg.module)))
            {
                if (mOfflinePlayerList.Count > 0)
                {
                    if (PublicFunction.ShowLogSign)
                    {
                        Debug.Log(string.Format("拉取离线玩家填补,当前NPC最小人数{0}，周围已有玩家数{1},正在填充{2}个离线玩家", nPC.OfflinePlayerNum, (nPC.MaxPlayerNum - GetLessCanAckNPCNum(msg.module)), nPC.OfflinePlayerNum - (nPC.MaxPlayerNum - GetLessCanAckNPCNum(msg.module))));
                    }


                    // The bound calls GetLessCanAckNPCNum again on every pass, so entries added in
                    // earlier passes are counted when the loop decides whether to go on.
                    for (int i = 0; i < nPC.OfflinePlayerNum - (nPC.MaxPlayerNum - GetLessCanAckNPCNum(msg.module)); i++)
                    {
                        // Range with int arguments excludes the upper bound, so the index is
                        // always valid; picks can repeat, and a repeat counts as a known player.
                        int offlineIndex = UnityEngine.Random.Range(0, mOfflinePlayerList.Count);

                        if (!mClientPersonInfoDic.ContainsKey(mOfflinePlayerList[offlineIndex].uid))     // False情况下为新人
                        {
                            mPersonInfoLastName = nPC.Name;
                            mPersonInfoList.Add(mOfflinePlayerList[offlineIndex]);
                        }
                        else
                        {
                            mChangePersonInfoList.Add(mOfflinePlayerList[offlineIndex]);
                        }

                        ClientPersonInfo client = new ClientPersonInfo();

                        client.id = mOfflinePlayerList[offlineIndex].uid;
                        client.ChooseNPCName = nPC.Name;

                        client.Info = mOfflinePlayerList[offlineIndex];

                        mClientPersonInfoDic[mOfflinePlayerList[offlineIndex].uid] = client;
                    }
                }
                else
                {
                    if (PublicFunction.ShowLogSign)
                    {
                        Debug.Log("没有拉完all数据，拉取离线玩家数量为0");
                    }
                }
            }
            else
            {
                if (PublicFunction.ShowLogSign)
                {
                    Debug.Log("没有拉完all数据，人数满足下限，不需要拉取离线玩家填补");
                }
            }
        }


        SendNotification((int)NET_ID_DEFINE.ID.AckPullModulePersons);
    }

    /// <summary>
    /// 拉取离线玩家
    /// </summary>
    /// <param name="count">包大小，默认是5人</param>
    public static void SendNGReqPullOfflinePersons(uint count)
    {
        NGReqPullOfflinePersons info = new NGReqPullOfflinePersons();

        info.count = count;

        if (PublicFunction.ShowLogSign)
        {
            Debug.LogWarning(string.Format("LK - SendNGReqPullOfflinePersons count = {0}", count));
        }
        MemoryStream ms = CommonFunc.GetMSGStream<NGReqPullOfflinePersons>(info);
		Game.GetNetManager().SendProtocolToGS(ms, (ushort)NET_ID_DEFINE.ID.ReqPullOfflinePersons, 4);
        if (PublicFunction.ShowLogSign)
        {
            Debug.Log("Send.ms = " + ms);
        }
    }

	/// <summary>
	///  返回离线玩家
	/// </summary>
	/// <param name="data">Data.</param>
    private void RetrunNGAckPullOfflinePersons(NetEventData data)
    {
        if (null != data && data.head.uMsgErrno == 0)
        {
            NGAckPullOfflinePersons info = new NGAckPullOfflinePersons();
            CommonFunc.ReadMSGByStream<NGAckPullOfflinePersons>(info, data.buf);

            if (PublicFunction.ShowLogSign)
            {
                Debug.LogWarning(string.Format("LK - RetrunNGAckPullOfflinePersons  listcount = {0}", info.PersonInfolist.Count));
            }
            // Empties the per-reply lists even though offline players are not shown directly; they
            // go only into the pool.
            mPersonInfoList.Clear();
            mChangePersonInfoList.Clear();

            string personLog = null;
            info.PersonInfolist.ForEach(x => { personLog += "id = " + x.uid + "||name = " + x.name + "    "; });
            // Adds to the pool without checking for duplicates, so a player sent twice appears
            // twice and is twice as likely to be picked.
            info.PersonInfolist.ForEach(x => { mOfflinePlayerList.Add(x); });

            if (PublicFunction.ShowLogSign)
            {
                Debug.Log(personLog);
            }

            Dictionary<int, NPC> NPCDic = DBStore.instance.NPCDic();

            SendNotification((int)NET_ID_DEFINE.ID.AckPullOfflinePersons);
        }
    }

    //------------队伍战斗宝藏奖励--------------------
    public static void OpenSpecialShopShow()
    {
		// The PVE award tip takes priority; each call opens at most one window and clears the flag
		// it used, so a pending special shop tip waits for the next call.
		if(mIsOpenPVEAwardGetItem)
		{
			Game.GetUIManager().OpenWnd(PlayerBagTipWnd.NAME, true, false, null, EUILayer.MaxLayer);
			mIsOpenPVEAwardGetItem = false;
		}
		else if (mIsOpenShopSpecial)
        {
            Game.GetUIManager().OpenWnd(PlayerShopSpecialTipWnd.NAME, true, true, null, EUILayer.MaxLayer);
            mIsOpenShopSpecial = false;
        }
    }
    //----------------特殊商店-------------------

    /// <summary>
	/// 请求某个类型的特殊商店
	/// </summary>
	public void SendNGReqSpecialShopList(uint type)
	{
        // Reply goes to RetrunNGAckSpecialShopList, which stores it under the requested type.
        MemoryStream ms = CommonFunc.GetMSGStream<NGReqSpecialShopList>(new NGReqSpecialShopList() { unType = type});
		Game.GetNetManager().SendProtocolToGS(ms, (ushort)NET_ID_DEFINE.ID.ReqSpecialShopList, 4);
        if (PublicFunction.ShowLogSign)
        {
            Debug.Log("Send.ms = " + ms);
        }
    }

	private void RetrunNGAckSpecialShopList(NetEventData data)
	{
		if(null != data && data.head.uMsgErrno == 0)
		{
			NGAckSpecialShopList serverinfo = new NGAckSpecialShopList();
			CommonFunc.ReadMSGByStream<NGAckSpecialShopList>(serverinfo, data.buf);

			// Replaces any earlier list for this type, which also drops local changes made by
			// purchase and reset replies.
			mSpecialShopList[serverinfo.unType] = serverinfo;

            // Sorted once on arrival; views read the stored order.
            mSpecialShopList[serverinfo.unType].ShopItemList.Sort(CompareList);
            SendNotification((int)NET_ID_DEFINE.ID.AckSpecialShopList);
		}
	}
    
    /// <summary>
    /// 特殊商店的排序
    /// </summary>
    /// <param name="b"></param>
    /// <param name="a"></param>
    /// <returns></returns>
    private int CompareList(TSpecialShopping b, TSpecialShopping a)
    {
        Dictionary<int, Item> ItemDic = DBStore.instance.ItemDic();
        Item Arola = null;
        if (ItemDic.ContainsKey((int)a.unItemID))
        {
            Arola = ItemDic[(int)a.unItemID];
        }

        Item Grola = null;
        if (ItemDic.ContainsKey((int)b.unItemID))
        {
            Grola = ItemDic[(int)b.unItemID];
        }

        if (Arola != null && Grola != null)
        {
            return Arola.ItemSequence.CompareTo(Grola.ItemSequence);
        }
        // When either item is missing from the item table the pair compares as 1, which puts b
        // after a.
        return 1;
    }

	/// <summary>
	/// A server notice that a special shop opened: asks for its list and arms the tip that
	/// OpenSpecialShopShow opens.
	/// </summary>
	private void RetrunGSNtySpecialShop(NetEventData data)
	{
		if(null != data && data.head.uMsgErrno == 0)
		{
			GSNtySpecialShop serverinfo = new GSNtySpecialShop();
			CommonFunc.ReadMSGByStream<GSNtySpecialShop>(serverinfo, data.buf);
            if (PublicFunction.ShowLogSign)
            {
                Debug.Log("特殊商店开启主推");
            }
            SendNGReqSpecialShopList(serverinfo.unType);

            mIsOpenShopSpecial = true;
		}
	}
	/// <summary>
	/// PVE扫荡获取特殊道具主推
	/// </summary>
	private void RetrunGSNTeamBoss(NetEventData data)
	{
		if(null != data && data.head.uMsgErrno == 0)
		{
			GSNPVEAwardGetItem serverinfo = new GSNPVEAwardGetItem();
			CommonFunc.ReadMSGByStream<GSNPVEAwardGetItem>(serverinfo, data.buf);
			mGSNPVEAwardGetItem = serverinfo;
			if(PublicFunction.ShowLogSign)
			{
				Debug.Log("PVE扫荡获取特殊道具主推");
			}

			RecyclingProxy recyclingProxy = Facade.RetrieveProxy(RecyclingProxy.NAME) as RecyclingProxy;
			
			// Any goods queued earlier are dropped; the tip lists only this item.
			recyclingProxy.mRecyclingGoodsList.Clear();
			HeroBaseInfo.RecycleItem mRecycItem = new HeroBaseInfo.RecycleItem();
			mRecycItem.tid = mGSNPVEAwardGetItem.uid;
			mRecycItem.count = 1;
			
			recyclingProxy.mRecyclingGoodsList.Add(mRecycItem);
			
			PlayerBagProxy.mCallback = OpenSpecialShopShow;
			
			PlayerBagProxy.CampResSign = true;
			recyclingProxy.mRecyclingGoodsTips = Game.GetLanguageByKey("TeamChallenge00083");
			recyclingProxy.showRecyclingGoodsTips = true;

			mIsOpenPVEAwardGetItem = true;
		}
	}
	/// <summary>
	/// 请求购买特殊商店
	/// </summary>
	public void SendNGReqSpecialShopping(uint type,uint id, uint count,GameObject obj,ErrorCodeWnd.POSANCHOR ect)
	{
        
        // Stored like the ordinary purchase statics; the special shopping reply reads its quantity
        // from the reply instead.
        SendShopingFragobj = obj;
        SendShopingFragect = ect;
        SendShopingFragNum = (int)count;
        
        MemoryStream ms = CommonFunc.GetMSGStream<NGReqSpecialShopping>(new NGReqSpecialShopping() { unType = type, unShopItemID = id, unBuyCount = count});
		Game.GetNetManager().SendProtocolToGS(ms, (ushort)NET_ID_DEFINE.ID.ReqSpecialShopping, 4);
        if (PublicFunction.ShowLogSign)
        {
            Debug.Log("Send.ms = " + ms);
        }
    }

	private void RetrunNGAckSpecialShopping(NetEventData data)
	{
		if(null != data && data.head.uMsgErrno == 0)
		{
			NGAckSpecialShopping serverinfo = new NGAckSpecialShopping();
			CommonFunc.ReadMSGByStream<NGAckSpecialShopping>(serverinfo, data.buf);

			BuyIDRet = (int)serverinfo.unShopItemID;
			BuyNumRet = (int)serverinfo.unBuyCount;
			
			// Needs a list for this type from an earlier RetrunNGAckSpecialShopList, since the
			// indexer throws otherwise; every entry with the bought item id is reduced, not just
			// the first.
			for(int i = 0; i < mSpecialShopList[serverinfo.unType].ShopItemList.Count; i++)
			{
				if(mSpecialShopList[serverinfo.unType].ShopItemList[i].unItemID == serverinfo.unShopItemID)
				{
					mSpecialShopList[serverinfo.unType].ShopItemList[i].nBuyCount -= serverinfo.unBuyCount;
				}
			}
			
            SendNotification((int)NET_ID_DEFINE.ID.AckSpecialShopping);
		}
    }
	/// <summary>
	/// 请求重置特殊商店
	/// </summary>
	public void SendNGReqSpecialShopReset(uint type)
	{
        MemoryStream ms = CommonFunc.GetMSGStream<NGReqSpecialShopReset>(new NGReqSpecialShopReset() {unType = type});
		Game.GetNetManager().SendProtocolToGS(ms, (ushort)NET_ID_DEFINE.ID.ReqSpecialShopReset, 4);
        if (PublicFunction.ShowLogSign)
        {
            Debug.Log("Send.ms = " + ms);
        }
    }

	private void RetrunNGAckSpecialShopReset(NetEventData data)
	{
		if(null != data && data.head.uMsgErrno == 0)
		{
			NGAckSpecialShopReset serverinfo = new NGAckSpecialShopReset();
			CommonFunc.ReadMSGByStream<NGAckSpecialShopReset>(serverinfo, data.buf);

			// Needs a stored list for the type; the local counter goes up by one and no new list
			// is requested.
			mSpecialShopList[serverinfo.unType].unRemainRereshCount += 1;
			SendNotification((int)NET_ID_DEFINE.ID.AckSpecialShopReset);
		}
	}
	/// <summary>
	/// Players below the VIP threshold depend on the remaining time only; everyone else needs to
	/// reach the configured level.
	/// </summary>
	public bool GetSpecialShopIsOpen()
	{
		uint key = (uint)Game.GetTimeManager().serverTime;
		
        PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        PlayerBaseInfo PBD = playerProxy.playerBaseInfo;
		if(PBD.vipLevel < DBStore.instance.getSpeBase((int)SpeVariabl.OpenVIP).Value)
        {
            return GetSpecialShopLessTime() > 0;
		}
		return PBD.level >= DBStore.instance.getSpeBase((int)SpeVariabl.OpenLevel).Value;
	}
	/// <summary>
	/// Stored timestamp plus a config value minus the server time; for example 1000 + 3600 - 2000
	/// gives 2600. Returns 0 when the type 2015 list has not been received.
	/// </summary>
	public int GetSpecialShopLessTime()
	{
		if(mSpecialShopList.ContainsKey(2015))
		{
			return (int)mSpecialShopList[2015].unRemianTimestamp + DBStore.instance.getSpeBase((int)SpeVariabl.ManualLevel).Value - (int)Game.GetTimeManager().serverTime;
		}
		return 0;
	}
}
