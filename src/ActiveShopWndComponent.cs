/*
 * Runs a timed shop window. Init copies the shop proxy's item list and remaining seconds, then
 * sets up a PUIWrapContent so that each row it asks for is filled by a coroutine that lays out and
 * binds one row of item cells. Update counts the time down each frame and, at zero, marks the
 * promotion closed in PromotionsProxy, sends a notification and closes the window. Clicking a cell
 * remembers its GameObject and data index and opens the buy panel. BuySucceed then plays a collect
 * animation whose end callback updates the bought item's counters in both lists and redraws that
 * cell.
 */
using UnityEngine;
using System.Collections;
using SanGuo.DB;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using System.Collections.Generic;
using CALNEREN.Interfaces;

public class ActiveShopWndComponent : MonoBehaviour
{
	public GameObject m_close;
	public UILabel m_diamLabel;
	public UILabel m_timeLabel;
	public GameObject m_activeShopBuyWnd;
	
	/// <summary>
	/// Seconds left, seeded by Init; Update only counts it down once isInfoGet is true.
	/// </summary>
	private float mCountDown = 0f;
	/// <summary>
	/// Set by onClickItem and read by BuySucceed and PlayEndCallBack, so a purchase must follow a
	/// click on a cell.
	/// </summary>
	private GameObject clickItem;
	private int clickIndex;
	private bool isInfoGet = false;
	
	private List<GameObject> itemList = new List<GameObject>();
	protected List<NGTActiveShop> mListData = new List<NGTActiveShop>();

	/// <summary>
	/// Quantity given to the collect animation and added to the counters after a purchase; nothing
	/// in this class changes it from 1.
	/// </summary>
	public int buyCount = 1;
	
	public int num;
	public float line;
	public PUIWrapContent wrap;
	/// <summary>
	/// Cells per row and their spacing, copied from wrap in InitPropsList; the coroutine uses them
	/// to map a row to data indices.
	/// </summary>
	protected int EachTypeNum;
	protected int EachTypeSpacing;
	
	private void Update()
	{
		if (isInfoGet)
		{
			if (mCountDown > 0)
			{
				mCountDown -= Time.deltaTime;
				// The float is truncated for display, so 59.7 seconds left shows as 59.
				m_timeLabel.text = string.Format(Game.GetLanguageByKey("LingKai1015022"),PublicFunction.TransTimeSecondIntToString((int)mCountDown) + " ");
			}
			else
			{
				// Once the time is used up, the promotion's flag in PromotionISOpenDic is set
				// false (only if the key already exists) before the window closes.
				PromotionsProxy promotionsProxy = Facade.Instance.RetrieveProxy(PromotionsProxy.NAME) as PromotionsProxy;
				if (promotionsProxy.PromotionISOpenDic.ContainsKey(40001))
				{
					promotionsProxy.PromotionISOpenDic[40001] = false;
				}

				Facade.Instance.SendNotification(2097185);
				Game.GetUIManager().CloseWnd(ActiveShopWnd.NAME, false);
			}
		}
	}

	public void Init()
	{
		mListData.Clear();
		ActiveShopProxy activeShopProxy = Facade.Instance.RetrieveProxy(ActiveShopProxy.NAME) as ActiveShopProxy;
		
		// The cast to int drops any fractional seconds from timeOutSeconds.
		mCountDown = (int)activeShopProxy.mShopInfo.timeOutSeconds;
		mListData.AddRange(activeShopProxy.mShopInfo.itemList);
		isInfoGet = true;
		
		RefreshDiam();
		m_timeLabel.text = string.Format(Game.GetLanguageByKey("LingKai1015022"),PublicFunction.TransTimeSecondIntToString((int)mCountDown) + " ");
		InitPropsList();
	}
	
	private void InitItemDataMain(GameObject item, int index)
	{
		StartCoroutine(InitItemDataMaintest(item, index));
	}
	
	IEnumerator InitItemDataMaintest(GameObject item, int index)
	{
		List<bool> includes = new List<bool>();
		// The row's "Item" child is the template cell showing the row's first entry; its siblings
		// named Item0, Item1 and so on show the rest.
		GameObject items = item.gameObject.GetComponentByLocalPath<Transform>("Item").gameObject;
		List<GameObject> objlist = new List<GameObject>();
		for (int i = 0; i < EachTypeNum - 1; i ++)
		{
			includes.Add(false);
		}
		
		Transform tran = items.transform.parent;
		// Existing sibling cells are hidden and their slots marked, so rows recycled by the wrap
		// reuse earlier clones instead of cloning again.
		for (int i = 0; i < tran.childCount; i++) 
		{
			GameObject go = tran.GetChild(i).gameObject;
			for (int j = 0; j < EachTypeNum; j++) 
			{
				if (go.name == "Item" + j)
				{
					go.SetActive(false);
					includes[j] = true;
					objlist.Add(go);
				}
			}
		}
		
		// Yielding a plain value waits one frame before cloning.
		yield return 0.0001;
		
		for(int i = 0;i < includes.Count;i ++)
		{
			if (!includes[i])
			{
				GameObject clone = Instantiate<GameObject>(items);
				clone.transform.parent = items.transform.parent;
				// Clone i sits (i + 1) * EachTypeSpacing to the right of the template, e.g.
				// spacing 150 puts Item0 at +150 and Item1 at +300.
				clone.transform.localPosition = new Vector3(items.transform.localPosition.x+(i + 1) * EachTypeSpacing, items.transform.localPosition.y,items.transform.localPosition.z);
				clone.transform.localScale = Vector3.one;
				clone.name = "Item" + i;
				includes[i] = true;
				objlist.Add(clone);
			}
		}
		
		// Turns the row index into the first data index: with 3 cells per row, row 2 starts at
		// entry 6, the template shows 6 and the siblings 7 and 8.
		index *= EachTypeNum;
		InitItemData(items, index);
		items.SetActive(false);
		yield return 0.0001;
		items.SetActive(true);
		
		for (int i = 0; i < objlist.Count; i++)
		{
			// Cells past the end of the list stay hidden, e.g. 7 entries in rows of 3 leave only
			// entry 6 shown in the last row.
			if (index + i + 1 >= num)
			{
				objlist[i].SetActive(false);
			}
			else
			{
				objlist[i].SetActive(false);
				// Each visible sibling is shown and bound one frame after the previous one.
				yield return 1;
				objlist[i].SetActive(true);
				InitItemData(objlist[i],index + i + 1);
			}
		}
	}
	
	private void InitPropsList()
	{
		itemList.Clear();
		num = mListData.Count;
		
		EachTypeNum = wrap.EachPageNum;
		EachTypeSpacing = wrap.EachPageSpacing;
		
		// Row count is num divided by EachTypeNum rounded up: 7 entries at 3 per row give (7 + 2)
		// / 3 = 3 rows, 6 give 2, and an empty list gives 0.
		if (num % EachTypeNum == 0)
		{
			wrap.maxNum = num / EachTypeNum;
		}
		else
		{
			wrap.maxNum = (num + (EachTypeNum - num % EachTypeNum)) / EachTypeNum;
		}
		
		if (num <= EachTypeNum && num > 0)
		{
			wrap.maxNum = 1;
		}
		wrap.first = 0;
		wrap.updateItemCallback = InitItemDataMain;
		wrap.Reset(true);
		
		// With two rows or fewer the parent scroll view is disabled, so the list can't be dragged.
		if (wrap.maxNum <= 2)
		{
			wrap.transform.parent.GetComponent<UIScrollView>().enabled = false;
		}
		else
		{
			wrap.transform.parent.GetComponent<UIScrollView>().enabled = true;
		}
	}
	
	private void InitItemData(GameObject item, int index)
	{
		// itemList gains one entry per binding and is only cleared by InitPropsList.
		itemList.Add(item);
		
		NGTActiveShop data = mListData[index];
		
		item.GetComponent<ActiveShopItem>().Init(index,data);
		UIEventListener.Get(item).onClick = onClickItem;
	}
	
	private void onClickItem(GameObject obj)
	{
		clickItem = obj;
		// itemIndex is the data index the cell was last bound with, so it also indexes mListData
		// and the proxy's item list.
		clickIndex = obj.GetComponent<ActiveShopItem>().itemIndex;

		m_activeShopBuyWnd.SetActive(true);
		m_activeShopBuyWnd.GetComponent<ActiveShopBuyWnd>().Init(mListData[obj.GetComponent<ActiveShopItem>().itemIndex]);
	}
	
	public void BuySucceed()
	{
		Game.GetAudioManager().PlayUIAudio(1003);
		m_activeShopBuyWnd.SetActive(false);

		ErrorCodeWnd.ItemCoinCollect info = new ErrorCodeWnd.ItemCoinCollect();
		info.collects = new List<ErrorCodeWnd.ItemCoinCollectInfo>();
		info.useItemPos = true;
		info.bagAnchor = ErrorCodeWnd.POSANCHOR.RIGHT;
		// PlayEndCallBack runs when the animation finishes; the counters are only updated then.
		info.playEndCallBack = PlayEndCallBack;
		
		ErrorCodeWnd.ItemCoinCollectInfo inner = new ErrorCodeWnd.ItemCoinCollectInfo();
		inner.type = ErrorCodeWnd.COLLECTTYPE.ITEM;
		inner.tid = mListData[clickIndex].itemID;
		inner.count = buyCount;
		inner.localScale = new Vector3(0.87f,0.87f,0.87f);
		// The animation starts from the clicked cell's icon position.
		inner.pos = clickItem.GetComponent<ActiveShopItem>().m_icon.transform.position;

		info.collects.Add(inner);
		Facade.Instance.SendNotification(NotifyID.MAINPLCOLLECT_REFRESH, info);
	}
	
	private void PlayEndCallBack()
	{
		ActiveShopProxy activeShopProxy = Facade.Instance.RetrieveProxy(ActiveShopProxy.NAME) as ActiveShopProxy;
		
		//更新数据
		if (mListData[clickIndex].perlimitnum != 0)
		{
			// The personal purchase count is only tracked when perlimitnum is nonzero; both the
			// local copy and the proxy list are written at clickIndex, which relies on mListData
			// having been copied from the proxy list in the same order.
			uint personhadbuy = mListData[clickIndex].personhadbuy;
			mListData[clickIndex].personhadbuy = (uint)(personhadbuy + buyCount);
			activeShopProxy.mShopInfo.itemList[clickIndex].personhadbuy = (uint)(personhadbuy + buyCount);
		}
		//服务器剩余
		if (mListData[clickIndex].servernum > 0)
		{
			// Remaining server stock only drops when it is above zero, e.g. 5 left and buyCount 1
			// leaves 4.
			uint servernum = mListData[clickIndex].servernum;
			mListData[clickIndex].servernum = (uint)(servernum - buyCount);
			activeShopProxy.mShopInfo.itemList[clickIndex].servernum = (uint)(servernum - buyCount);
		}

		// Rebinding the clicked cell shows the new counts, and RefreshDiam re-reads the player's
		// diamonds.
		clickItem.GetComponent<ActiveShopItem>().Init(clickIndex,mListData[clickIndex]);
		RefreshDiam();
	}

	private void RefreshDiam()
	{
		PlayerProxy curplayerproxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
		// Shows the player's diamond count from PlayerProxy in bold.
		m_diamLabel.text = "[b]" + curplayerproxy.playerBaseInfo.diamond;
	}
}
