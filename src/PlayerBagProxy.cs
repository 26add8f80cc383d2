/*
 * Keeps a client-side copy of the player's bag, split into ordinary items and hero fragments, and
 * keeps it up to date from server bag-list messages. It also sends item, box, combine, sell, forge
 * and luck requests, and re-broadcasts each successful reply as a notification under the same
 * message ID. A full bag list (46082) replaces entries one tid at a time. An incremental list
 * (46090) is first merged into the cached mNGAckBagList and then applied the same way. Bag and
 * luck data are requested from the server only once each and are served from cache after that.
 * Some requests keep a static value, such as the pending hero id, that the reply handler reads
 * later.
 */
using System;
using System.Collections.Generic;
using System.IO;
using CALNEREN.Interfaces;
using SanGuo.DB;
using SanGuo.Protocol;
using UnityEngine;

public class PlayerBagProxy : NetProxy
{
	public class PackItem
	{
		/// <summary>
		/// Raw server entry for this tid, held by reference, so it is the same object that came in
		/// the decoded message.
		/// </summary>
		public TPackItem serverInfo;

		/// <summary>
		/// Item table row for the tid; entries are only stored when this is non-null.
		/// </summary>
		public global::SanGuo.DB.Item clientInfo;
	}

	public class HeroPackItem
	{
		/// <summary>
		/// A fresh TPackItem holding a copy of tid and count, not the object from the message.
		/// </summary>
		public TPackItem serverInfo;

		/// <summary>
		/// Hero looked up from the item's CombineResult; left null when that id is not in the hero
		/// table.
		/// </summary>
		public Hero clientInfo;

		public global::SanGuo.DB.Item itemInfo;

		public bool isFragment;

		public bool isRecruit;
	}

	public class PackItemChange
	{
		public bool forceRefresh;

		/// <summary>
		/// Tids touched by one bag update, each listed once, in the order they arrived.
		/// </summary>
		public List<uint> changeList = new List<uint>();
	}

	public enum BagItemType
	{
		ITEM_NORMAL = 1,
		ITEM_USE = 2,
		HERO_FRAG = 4,
		GEM = 5,
		HORSE_EQUIP = 6,
		ARTIFACT = 11
	}

	// Item.ItemType of a gift chest whose reward the player picks (UIItemOpenChoose)
	public enum ItemType
	{
		GIFT = 3
	}

	public delegate void Callback();

	public new static string NAME = "PlayerBagProxy";

	/// <summary>
	/// Set after any bag list has been applied, either from the network or from the cache.
	/// </summary>
	public bool isRecvData;

	/// <summary>
	/// While true, incremental bag updates skip the HeroProxy fragment refresh.
	/// </summary>
	public static bool isInSweep;

	public Dictionary<uint, PackItem> packItems;

	public Dictionary<uint, HeroPackItem> heroFragmentItems;

	/// <summary>
	/// Cached full bag list; replayed by SendReqBagItems and written out by SaveBagList.
	/// </summary>
	public NGAckBagList mNGAckBagList;

	public NGAckDrawingCombine mNGAckDrawingCombine;

	public NGAckForge mNGAckForge;

	/// <summary>
	/// Luck value per color key; archery luck is stored in the same table under the fixed key 9876.
	/// </summary>
	private Dictionary<uint, uint> LuckyList = new Dictionary<uint, uint>();

	private bool hasAckLucky;

	/// <summary>
	/// Tids whose count went up while the bag window was closed, each mapped to its new count.
	/// </summary>
	public Dictionary<uint, uint> mDicHasNewItemInBag = new Dictionary<uint, uint>();

	/// <summary>
	/// Once a bag list has arrived, later bag requests use the cache and do not go to the server.
	/// </summary>
	private bool hasAckBagItems;

	private static List<IDCount> usePackItemList;

	public static bool BagBoxBol;

	public static bool CampResSign;

	public static bool CampResSignShow;

	public static ErrorCodeWnd.ItemCoinCollect.PlayEndCallBack mCallback;

	private static uint heroFragWillCombineID;

	private static IDCount combineItemIDCount;

	public List<IdCount> mShowGiftList = new List<IdCount>();

	public bool mIsShowBgShine;

	public bool mIsShowBgShineMove;

	public string mShowBgTip1;

	public string mShowBgTip2;

	public string mShowBgText;

	public Callback mShowCallback;

	private List<int> mListMSGInterests = new List<int>()
	{
		(int)NET_ID_DEFINE.ID.AckBagItems, (int)NET_ID_DEFINE.ID.NotifyBagItem, (int)NET_ID_DEFINE.ID.AckBagUseItem,
		(int)NET_ID_DEFINE.ID.AckOpenBoxN, (int)NET_ID_DEFINE.ID.AckBagItemCombine, (int)NET_ID_DEFINE.ID.AckCombineFrag,
		(int)NET_ID_DEFINE.ID.AckEquipSell, (int)NET_ID_DEFINE.ID.AckDrawingCombine, (int)NET_ID_DEFINE.ID.AckForge,
		(int)NET_ID_DEFINE.ID.AckLucky
	};

	public override IList<int> ListMSGInterests()
	{
		return mListMSGInterests;
	}

	/// <summary>
	/// Serializes the cached bag list into a cache record keyed by the bag-list message ID; with no
	/// cached list the record has only its key. The stream is rewound to the start before reading.
	/// len is a ushort, so it equals the byte count only for payloads up to 65535 bytes.
	/// </summary>
	public ClientWriteCacheDataItem SaveBagList()
	{
		ClientWriteCacheDataItem clientWriteCacheDataItem = new ClientWriteCacheDataItem();
		clientWriteCacheDataItem.key = (uint)NET_ID_DEFINE.ID.AckBagItems;
		if (mNGAckBagList != null)
		{
			MemoryStream mSGStream = CommonFunc.GetMSGStream(mNGAckBagList);
			mSGStream.Seek(0L, SeekOrigin.Begin);
			byte[] cacheBytes = new byte[mSGStream.Length];
			mSGStream.Read(cacheBytes, 0, cacheBytes.Length);
			clientWriteCacheDataItem.len = (ushort)cacheBytes.Length;
			clientWriteCacheDataItem.data = cacheBytes;
		}
		return clientWriteCacheDataItem;
	}

	/// <summary>
	/// Each ID is tested on its own with independent ifs rather than else-if. 46086 is re-broadcast
	/// without its body being parsed.
	/// </summary>
	public override void HandleMSG(INotification notification)
	{
		NetEventData netEventData = notification.Body as NetEventData;
		if (notification.ID == (int)NET_ID_DEFINE.ID.AckBagItems)
		{
			HandleAckBagList(netEventData);
		}
		if (notification.ID == (int)NET_ID_DEFINE.ID.NotifyBagItem)
		{
			HandleAckBagList1(netEventData);
			// The incremental path refreshes HeroProxy fragments only outside sweeps; the full
			// path always does it inside HandleAckBagListMsg.
			if (!isInSweep)
			{
				HeroProxy heroProxy = base.Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
				heroProxy.SetHeroFragment();
			}
		}
		if (notification.ID == (int)NET_ID_DEFINE.ID.AckBagUseItem)
		{
			HandleAckUseItem(netEventData);
		}
		if (notification.ID == (int)NET_ID_DEFINE.ID.AckOpenBoxN)
		{
			HandleAckOpenBoxN(netEventData);
		}
		if (notification.ID == (int)NET_ID_DEFINE.ID.AckBagItemCombine)
		{
			SendNotification((int)NET_ID_DEFINE.ID.AckBagItemCombine);
		}
		if (notification.ID == (int)NET_ID_DEFINE.ID.AckCombineFrag)
		{
			HandleCombineFrag(netEventData);
			// The fragment refresh runs even when HandleCombineFrag ignored the reply.
			HeroProxy heroProxy = base.Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
			heroProxy.SetHeroFragment();
		}
		if (notification.ID == (int)NET_ID_DEFINE.ID.AckEquipSell)
		{
			RetrunAckEquipSell(netEventData);
		}
		if (notification.ID == (int)NET_ID_DEFINE.ID.AckDrawingCombine)
		{
			RetrunAckDrawingCombine(netEventData);
		}
		if (notification.ID == (int)NET_ID_DEFINE.ID.AckForge)
		{
			RetrunAckForge(netEventData);
		}
		if (notification.ID == (int)NET_ID_DEFINE.ID.AckLucky)
		{
			RetrunAckLucky(netEventData);
		}
	}

	public static void SendReqEquipSell(List<ulong> equipIdList)
	{
		NGReqEquipSell nGReqEquipSell = new NGReqEquipSell();
		// Every id is logged and copied into the request in list order.
		for (int i = 0; i < equipIdList.Count; i++)
		{
			Debug.Log("卖出***************" + equipIdList[i]);
			nGReqEquipSell.vecEquipId.Add(equipIdList[i]);
		}
		MemoryStream mSGStream = CommonFunc.GetMSGStream(nGReqEquipSell);
		Game.GetNetManager().SendProtocolToGS(mSGStream, (ushort)NET_ID_DEFINE.ID.ReqEquipSell, 4);
		mSGStream = null;
		nGReqEquipSell = null;
	}

	/// <summary>
	/// Replies that carry an error number are dropped without sending a notification; the parsed
	/// body is not forwarded either.
	/// </summary>
	private void RetrunAckEquipSell(NetEventData data)
	{
		if (data != null && data.head.uMsgErrno == 0)
		{
			NGAckEquipSell nGAckEquipSell = new NGAckEquipSell();
			CommonFunc.ReadMSGByStream(nGAckEquipSell, data.buf);
			SendNotification((int)NET_ID_DEFINE.ID.AckEquipSell);
		}
	}

	public static void SendReqDrawingCombine(uint drawid)
	{
		NGReqDrawingCombine nGReqDrawingCombine = new NGReqDrawingCombine();
		nGReqDrawingCombine.drawid = drawid;
		MemoryStream mSGStream = CommonFunc.GetMSGStream(nGReqDrawingCombine);
		Game.GetNetManager().SendProtocolToGS(mSGStream, (ushort)NET_ID_DEFINE.ID.ReqDrawingCombine, 4);
		mSGStream = null;
		nGReqDrawingCombine = null;
	}

	private void RetrunAckDrawingCombine(NetEventData data)
	{
		if (data != null && data.head.uMsgErrno == 0)
		{
			NGAckDrawingCombine nGAckDrawingCombine = new NGAckDrawingCombine();
			CommonFunc.ReadMSGByStream(nGAckDrawingCombine, data.buf);
			// Cached before the broadcast, so listeners can read the field as well as the
			// notification body.
			mNGAckDrawingCombine = nGAckDrawingCombine;
			SendNotification((int)NET_ID_DEFINE.ID.AckDrawingCombine, nGAckDrawingCombine);
		}
	}

	public static void SendReqForge(uint draw, List<cosumeforge> equiplist)
	{
		NGReqForge nGReqForge = new NGReqForge();
		nGReqForge.draw = draw;
		for (int i = 0; i < equiplist.Count; i++)
		{
			nGReqForge.equiplist.Add(equiplist[i]);
		}
		MemoryStream mSGStream = CommonFunc.GetMSGStream(nGReqForge);
		Game.GetNetManager().SendProtocolToGS(mSGStream, (ushort)NET_ID_DEFINE.ID.ReqForge, 4);
		mSGStream = null;
		nGReqForge = null;
	}

	private void RetrunAckForge(NetEventData data)
	{
		if (data != null && data.head.uMsgErrno == 0)
		{
			NGAckForge nGAckForge = new NGAckForge();
			CommonFunc.ReadMSGByStream(nGAckForge, data.buf);
			mNGAckForge = nGAckForge;
			SendNotification((int)NET_ID_DEFINE.ID.AckForge, nGAckForge);
		}
	}

	/// <summary>
	/// Asks for luck values only until a successful reply has arrived; after that the values come
	/// from LuckyList.
	/// </summary>
	public void SendReqLucky()
	{
		if (!hasAckLucky)
		{
			Game.GetNetManager().SendProtocolToGS(null, (ushort)NET_ID_DEFINE.ID.ReqLucky, 4);
		}
	}

	private void RetrunAckLucky(NetEventData data)
	{
		if (data != null && data.head.uMsgErrno == 0)
		{
			// Set before parsing, so later SendReqLucky calls send nothing.
			hasAckLucky = true;
			NGAckLucky nGAckLucky = new NGAckLucky();
			CommonFunc.ReadMSGByStream(nGAckLucky, data.buf);
			// Each entry overwrites the luck stored for its id.
			nGAckLucky.lucklist.ForEach(delegate(IdCount x)
			{
				SetLuckyFormColor(x.id, x.count);
			});
			Debug.Log("vecEquipId.count = " + nGAckLucky.lucklist.Count);
			SendNotification((int)NET_ID_DEFINE.ID.AckLucky, nGAckLucky);
		}
	}

	public void SetLuckyFormColor(uint color, uint Lucky)
	{
		LuckyList[color] = Lucky;
	}

	/// <summary>
	/// Unknown colors log a warning and return 0, so callers cannot tell a missing entry from a
	/// stored 0.
	/// </summary>
	public uint GetLuckyFormColor(uint color)
	{
		if (LuckyList.ContainsKey(color))
		{
			return LuckyList[color];
		}
		Debug.LogWarning("color error = " + color);
		return 0u;
	}

	public void SetArcheryLucky(uint Lucky)
	{
		SetLuckyFormColor(9876u, Lucky);
	}

	public uint GetArcheryLucky()
	{
		return GetLuckyFormColor(9876u);
	}

	/// <summary>
	/// Uses the hero id stored by SendCombineHeroFrag and then clears it to 0. A second reply, or a
	/// reply with an error, sends no notification.
	/// </summary>
	private void HandleCombineFrag(NetEventData data)
	{
		if (data != null && data.head.uMsgErrno == 0 && heroFragWillCombineID > 0)
		{
			SendNotification((int)NET_ID_DEFINE.ID.AckCombineFrag, heroFragWillCombineID);
			heroFragWillCombineID = 0u;
		}
	}

	/// <summary>
	/// Scans ordinary items first, then hero fragments. If a tid appears in both, the fragment
	/// count wins. A tid found in neither returns 0.
	/// </summary>
	public uint GetItemNum(uint id)
	{
		uint result = 0u;
		foreach (PackItem value in packItems.Values)
		{
			if (value.serverInfo.tid == id)
			{
				result = value.serverInfo.count;
				break;
			}
		}
		foreach (HeroPackItem heroFragment in heroFragmentItems.Values)
		{
			if (heroFragment.serverInfo.tid == id)
			{
				result = heroFragment.serverInfo.count;
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// Applies an incremental bag list. Each old cached entry goes into a map keyed by tid, and
	/// incoming entries overwrite it. For example, cached {A:3, B:1} plus incoming {B:0, C:2}
	/// becomes {A:3, C:2}, because zero counts are dropped when the cache is rebuilt.
	/// </summary>
	private void HandleAckBagList1(NetEventData data)
	{
		if (data == null)
		{
			return;
		}
		NGAckBagList nGAckBagList = new NGAckBagList();
		CommonFunc.ReadMSGByStream(nGAckBagList, data.buf);
		Dictionary<uint, TPackItem> TPackItemdic = new Dictionary<uint, TPackItem>();
		if (mNGAckBagList != null)
		{
			mNGAckBagList.items.ForEach(delegate(TPackItem x)
			{
				TPackItemdic[x.tid] = x;
			});
			nGAckBagList.items.ForEach(delegate(TPackItem x)
			{
				TPackItemdic[x.tid] = x;
			});
		}
		mNGAckBagList = new NGAckBagList();
		foreach (TPackItem value in TPackItemdic.Values)
		{
			if (value.count != 0)
			{
				mNGAckBagList.items.Add(value);
			}
		}
		// New-item marking runs before packItems is updated, so GetItemNum still returns the old
		// count. Holding 3 and receiving 5 marks the tid with 5; receiving 3 or fewer marks
		// nothing. Only item rows with Prop 0 and ItemPropType 1 or 2 qualify.
		if (!Game.GetUIManager().IsWndOpen(PlayerBagWnd.NAME))
		{
			for (int i = 0; i < nGAckBagList.items.Count; i++)
			{
				if (GetItemNum(nGAckBagList.items[i].tid) < nGAckBagList.items[i].count && DBStore.instance.ItemDic().ContainsKey((int)nGAckBagList.items[i].tid) && DBStore.instance.getItem((int)nGAckBagList.items[i].tid).Prop == 0 && (DBStore.instance.getItem((int)nGAckBagList.items[i].tid).ItemPropType == 1 || DBStore.instance.getItem((int)nGAckBagList.items[i].tid).ItemPropType == 2))
				{
					mDicHasNewItemInBag[nGAckBagList.items[i].tid] = nGAckBagList.items[i].count;
				}
			}
		}
		PackItemChange packItemChange = new PackItemChange();
		// A bag that was empty before this update asks listeners to redraw everything instead of
		// only changeList.
		if (packItems.Count == 0)
		{
			packItemChange.forceRefresh = true;
		}
		else
		{
			packItemChange.forceRefresh = false;
		}
		foreach (TPackItem item in nGAckBagList.items)
		{
			// Tids missing from the item table are skipped and never reach changeList.
			global::SanGuo.DB.Item itemRow = DBStore.instance.getItem((int)item.tid);
			if (itemRow == null)
			{
				continue;
			}
			// ItemType 4 rows go to heroFragmentItems and all others go to packItems.
			if (itemRow.ItemType == 4)
			{
				HeroPackItem heroPackItem = new HeroPackItem();
				heroPackItem.serverInfo = new TPackItem();
				heroPackItem.serverInfo.tid = item.tid;
				heroPackItem.serverInfo.count = item.count;
				heroPackItem.isFragment = true;
				heroPackItem.itemInfo = itemRow;
				int combineResult = itemRow.CombineResult;
				if (DBStore.instance.HeroDic().ContainsKey(combineResult))
				{
					heroPackItem.clientInfo = DBStore.instance.getHero(combineResult);
				}
				// A count of 0 removes an existing entry and does nothing for an unknown tid. The
				// tid is still added to changeList, so listeners can clear it.
				if (heroFragmentItems.ContainsKey(item.tid))
				{
					if (item.count > 0)
					{
						heroFragmentItems[item.tid] = heroPackItem;
					}
					else
					{
						heroFragmentItems.Remove(item.tid);
					}
				}
				else if (item.count > 0)
				{
					heroFragmentItems.Add(item.tid, heroPackItem);
				}
				if (!packItemChange.changeList.Contains(item.tid))
				{
					packItemChange.changeList.Add(item.tid);
				}
			}
			else
			{
				// The PackItem keeps a reference to the server entry instead of a copy.
				PackItem packItem = new PackItem();
				packItem.serverInfo = item;
				if (DBStore.instance.ItemDic().ContainsKey((int)item.tid))
				{
					packItem.clientInfo = DBStore.instance.getItem((int)item.tid);
				}
				if (packItem.clientInfo != null)
				{
					if (packItems.ContainsKey(item.tid))
					{
						if (item.count > 0)
						{
							packItems[item.tid] = packItem;
						}
						else
						{
							packItems.Remove(item.tid);
						}
					}
					else if (item.count > 0)
					{
						packItems.Add(item.tid, packItem);
					}
					if (!packItemChange.changeList.Contains(item.tid))
					{
						packItemChange.changeList.Add(item.tid);
					}
				}
			}
		}
		isRecvData = true;
		SendNotification((int)NET_ID_DEFINE.ID.AckBagItems, packItemChange);
	}

	/// <summary>
	/// Applies a full bag list and caches it as mNGAckBagList. Only tids present in msg are
	/// updated, so a tid that is absent from msg keeps its old entry.
	/// </summary>
	public void HandleAckBagListMsg(NGAckBagList msg)
	{
		mNGAckBagList = msg;
		PackItemChange packItemChange = new PackItemChange();
		if (packItems.Count == 0)
		{
			packItemChange.forceRefresh = true;
		}
		else
		{
			packItemChange.forceRefresh = false;
		}
		foreach (TPackItem item in msg.items)
		{
			global::SanGuo.DB.Item itemRow = null;
			if (DBStore.instance.ItemDic().ContainsKey((int)item.tid))
			{
				itemRow = DBStore.instance.getItem((int)item.tid);
			}
			if (itemRow == null)
			{
				continue;
			}
			if (itemRow.ItemType == 4)
			{
				HeroPackItem heroPackItem = new HeroPackItem();
				heroPackItem.serverInfo = new TPackItem();
				heroPackItem.serverInfo.tid = item.tid;
				heroPackItem.serverInfo.count = item.count;
				heroPackItem.isFragment = true;
				heroPackItem.itemInfo = itemRow;
				int combineResult = itemRow.CombineResult;
				if (DBStore.instance.HeroDic().ContainsKey(combineResult))
				{
					heroPackItem.clientInfo = DBStore.instance.getHero(combineResult);
				}
				if (heroFragmentItems.ContainsKey(item.tid))
				{
					if (item.count > 0)
					{
						heroFragmentItems[item.tid] = heroPackItem;
					}
					else
					{
						heroFragmentItems.Remove(item.tid);
					}
				}
				else if (item.count > 0)
				{
					heroFragmentItems.Add(item.tid, heroPackItem);
				}
				if (!packItemChange.changeList.Contains(item.tid))
				{
					packItemChange.changeList.Add(item.tid);
				}
			}
			else
			{
				PackItem packItem = new PackItem();
				packItem.serverInfo = item;
				if (DBStore.instance.ItemDic().ContainsKey((int)item.tid))
				{
					packItem.clientInfo = DBStore.instance.getItem((int)item.tid);
				}
				if (packItem.clientInfo != null)
				{
					if (packItems.ContainsKey(item.tid))
					{
						if (item.count > 0)
						{
							packItems[item.tid] = packItem;
						}
						else
						{
							packItems.Remove(item.tid);
						}
					}
					else if (item.count > 0)
					{
						packItems.Add(item.tid, packItem);
					}
					if (!packItemChange.changeList.Contains(item.tid))
					{
						packItemChange.changeList.Add(item.tid);
					}
				}
			}
		}
		isRecvData = true;
		SendNotification((int)NET_ID_DEFINE.ID.AckBagItems, packItemChange);
		// Unlike the incremental path, this path always refreshes HeroProxy fragments, including
		// on cache replays from SendReqBagItems.
		HeroProxy heroProxy = base.Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
		heroProxy.SetHeroFragment();
	}

	/// <summary>
	/// hasAckBagItems is set whenever a body arrives; the error number is not checked on this path.
	/// </summary>
	private void HandleAckBagList(NetEventData data)
	{
		if (data != null)
		{
			hasAckBagItems = true;
			NGAckBagList nGAckBagList = new NGAckBagList();
			CommonFunc.ReadMSGByStream(nGAckBagList, data.buf);
			HandleAckBagListMsg(nGAckBagList);
		}
	}

	private void HandleAckUseItem(NetEventData data)
	{
		if (data != null && data.head.uMsgErrno == 0)
		{
			NGAckUseItem nGAckUseItem = new NGAckUseItem();
			CommonFunc.ReadMSGByStream(nGAckUseItem, data.buf);
			SendNotification((int)NET_ID_DEFINE.ID.AckBagUseItem, nGAckUseItem);
		}
	}

	private void HandleAckOpenBoxN(NetEventData data)
	{
		if (data != null && data.head.uMsgErrno == 0)
		{
			NGAckOpenBoxN nGAckOpenBoxN = new NGAckOpenBoxN();
			CommonFunc.ReadMSGByStream(nGAckOpenBoxN, data.buf);
			SendNotification((int)NET_ID_DEFINE.ID.AckOpenBoxN, nGAckOpenBoxN);
		}
	}

	/// <summary>
	/// Creates both bag dictionaries; every method that reads packItems or heroFragmentItems needs
	/// them to exist.
	/// </summary>
	public override void OnRegister()
	{
		InitMsgData();
		base.OnRegister();
	}

	private void InitMsgData()
	{
		packItems = new Dictionary<uint, PackItem>();
		packItems.Clear();
		heroFragmentItems = new Dictionary<uint, HeroPackItem>();
		heroFragmentItems.Clear();
	}

	/// <summary>
	/// Looks only in ordinary items, not hero fragments; a missing tid or null server entry returns
	/// 0.
	/// </summary>
	public int GetItemCountByID(int itemID)
	{
		if (packItems.ContainsKey((uint)itemID) && packItems[(uint)itemID].serverInfo != null)
		{
			return (int)packItems[(uint)itemID].serverInfo.count;
		}
		return 0;
	}

	/// <summary>
	/// Always asks for luck values first. The first bag request clears packItems so the reply
	/// arrives with forceRefresh set. Later calls replay the cached list through
	/// HandleAckBagListMsg without a network round trip.
	/// </summary>
	public void SendReqBagItems()
	{
		SendReqLucky();
		if (!hasAckBagItems)
		{
			packItems.Clear();
			Game.GetNetManager().SendProtocolToGS(null, (ushort)NET_ID_DEFINE.ID.ReqBagItems, 4);
		}
		else
		{
			HandleAckBagListMsg(mNGAckBagList);
		}
	}

	public static void SendUseItem(int tid, int count)
	{
		NGReqUseItem nGReqUseItem = new NGReqUseItem();
		// Tids 40000009 to 40000014, both ends included, set the static BagBoxBol to true and all
		// others clear it, so the flag follows the most recent use request.
		if (tid >= 40000009 && tid <= 40000014)
		{
			BagBoxBol = true;
		}
		else
		{
			BagBoxBol = false;
		}
		nGReqUseItem.tid = (uint)tid;
		// count is sent as a ushort.
		nGReqUseItem.count = (ushort)count;
		MemoryStream mSGStream = CommonFunc.GetMSGStream(nGReqUseItem);
		Game.GetNetManager().SendProtocolToGS(mSGStream, (ushort)NET_ID_DEFINE.ID.ReqBagUseItem, 4);
		mSGStream = null;
		nGReqUseItem = null;
	}

	public static void SendUseItemN(int boxid, int boxindex, int count)
	{
		NGReqOpenBoxN nGReqOpenBoxN = new NGReqOpenBoxN();
		nGReqOpenBoxN.boxid = (uint)boxid;
		nGReqOpenBoxN.boxindex = (uint)boxindex;
		nGReqOpenBoxN.count = (uint)count;
		MemoryStream mSGStream = CommonFunc.GetMSGStream(nGReqOpenBoxN);
		Game.GetNetManager().SendProtocolToGS(mSGStream, (ushort)NET_ID_DEFINE.ID.ReqOpenBoxN, 4);
		mSGStream = null;
		nGReqOpenBoxN = null;
	}

	/// <summary>
	/// The hero id is stored before sending, so HandleCombineFrag can report it when the reply
	/// arrives. A second call before that reply overwrites the stored id.
	/// </summary>
	public static void SendCombineHeroFrag(uint tid, uint count, int combineCount, uint heroTid)
	{
		heroFragWillCombineID = heroTid;
		NGReqCombineFrag nGReqCombineFrag = new NGReqCombineFrag();
		nGReqCombineFrag.tid = tid;
		nGReqCombineFrag.count = (ushort)count;
		MemoryStream mSGStream = CommonFunc.GetMSGStream(nGReqCombineFrag);
		Game.GetNetManager().SendProtocolToGS(mSGStream, (ushort)NET_ID_DEFINE.ID.ReqCombineFrag, 4);
		mSGStream = null;
		nGReqCombineFrag = null;
	}

	/// <summary>
	/// Stores the total amount as count × combineCount; with the default combineCount of 0 it is 0,
	/// and count 3 with combineCount 2 gives 6. The request itself is a TPackItem carrying only tid
	/// and count.
	/// </summary>
	public static void SendCombineItem(uint tid, uint count, int combineCount = 0)
	{
		combineItemIDCount = new IDCount();
		combineItemIDCount.id = (int)tid;
		combineItemIDCount.count = (int)count * combineCount;
		GemCompoundWnd.gemID = tid;
		TPackItem tPackItem = new TPackItem();
		tPackItem.tid = tid;
		tPackItem.count = count;
		MemoryStream mSGStream = CommonFunc.GetMSGStream(tPackItem);
		Game.GetNetManager().SendProtocolToGS(mSGStream, (ushort)NET_ID_DEFINE.ID.ReqBagItemCombine, 4);
		mSGStream = null;
		tPackItem = null;
	}

	/// <summary>
	/// Stores every display argument in public fields before OpenWnd is called, so they are already
	/// set when the reward window opens on the top UI layer. A later call overwrites them,
	/// including the callback.
	/// </summary>
	public void OpenShowGiftWnd(List<IdCount> sShowGiftList, bool sIsShowBgShine, bool sIsShowBgShineMove, string sShowBgTip1, string sShowBgTip2 = null, string sShowBgText = null, Callback sShowCallback = null)
	{
		mShowGiftList = sShowGiftList;
		mIsShowBgShine = sIsShowBgShine;
		mIsShowBgShineMove = sIsShowBgShineMove;
		mShowBgTip1 = sShowBgTip1;
		mShowBgTip2 = sShowBgTip2;
		mShowBgText = sShowBgText;
		mShowCallback = sShowCallback;
		Game.GetUIManager().OpenWnd(PlayerShowGetGiftAllWnd.NAME, true, false, null, EUILayer.MaxLayer);
	}
}
