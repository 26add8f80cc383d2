/*
 * Lists the exp shop. Init reads the player's current exp and the shop entries from SnowManProxy,
 * then sets up a PUIWrapContent whose row callback lays out and binds cells through a coroutine,
 * the same way as the active shop window. Clicking a cell opens ExpChangeBuyWnd with that entry
 * and this component, which supplies myExpCount and receives buyCount. BuySucceed hides the dialog
 * and starts a collect animation. Its end callback deducts the exp, lowers the entry's stock in
 * both the local list and the proxy, and redraws the cell and the exp label.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using SanGuo.DB;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using CALNEREN.Interfaces;

public class ExpChangeWndComponent : MonoBehaviour
{
	public GameObject m_close;
	public GameObject m_BgClose;
	public UILabel m_expLabel;
	
	public PUIWrapContent m_puiWrap;
	public GameObject m_expChangeBuyWnd;
	/// <summary>
	/// Player's exp as shown; the buy dialog reads it, and it is reduced locally after each
	/// purchase.
	/// </summary>
	public int myExpCount;

	private GameObject clickItem;
	private int clickIndex;
	
	/// <summary>
	/// Set by ExpChangeBuyWnd.onClickBuy right before the request is sent.
	/// </summary>
	public int buyCount;
	
	private List<GameObject> itemList = new List<GameObject>();
	protected List<Exchange> mListData = new List<Exchange>();
	
	public int num;
	public float line;
	public PUIWrapContent wrap;
	protected int EachTypeNum;
	protected int EachTypeSpacing;

	// Use this for initialization
	void Start () 
	{
	}

	public void Init()
	{
		mListData.Clear();
		SnowManProxy snowProxy = Facade.Instance.RetrieveProxy(SnowManProxy.NAME) as SnowManProxy;
		// curExp is a uint cast to int.
		myExpCount = (int)snowProxy.ExpShopInfo.curExp;
		ExchangeBase exchangeBase = DBStore.instance.getExchangeBase(2);
		// Copies the proxy list; later updates write both copies at the same index, so their order
		// must match.
		mListData.AddRange(snowProxy.m_expShopList);
		m_expLabel.text = "[b]" + myExpCount;
		InitPropsList();
	}
	
	private void InitItemDataMain(GameObject item, int index)
	{
		StartCoroutine(InitItemDataMaintest(item, index));
	}
	
	IEnumerator InitItemDataMaintest(GameObject item, int index)
	{
		List<bool> intlist = new List<bool>();
		GameObject items = item.gameObject.GetComponentByLocalPath<Transform>("Item").gameObject;
		List<GameObject> objlist = new List<GameObject>();
		for (int i = 0; i < EachTypeNum - 1; i ++)
		{
			intlist.Add(false);
		}
		
		Transform tran = items.transform.parent;
		for (int i = 0; i < tran.childCount; i++) 
		{
			GameObject go = tran.GetChild(i).gameObject;
			for (int j = 0; j < EachTypeNum; j++) 
			{
				if (go.name == "Item" + j)
				{
					go.SetActive(false);
					intlist[j] = true;
					objlist.Add(go);
				}
			}
		}

		yield return 0.0001;

		for(int i = 0;i < intlist.Count;i ++)
		{
			if (!intlist[i])
			{
				GameObject clone = Instantiate<GameObject>(items);
				clone.transform.parent = items.transform.parent;
				clone.transform.localPosition = new Vector3(items.transform.localPosition.x+(i + 1) * EachTypeSpacing, items.transform.localPosition.y,items.transform.localPosition.z);
				clone.transform.localScale = Vector3.one;
				clone.name = "Item" + i;
				intlist[i] = true;
				objlist.Add(clone);
			}
		}
		
		// Same mapping as in the active shop: row index times cells per row gives the template's
		// entry, and the siblings follow it.
		index *= EachTypeNum;
		InitItemData(items, index);
		items.SetActive(false);
		yield return 0.0001;
		items.SetActive(true);
		
		for (int i = 0; i < objlist.Count; i++)
		{
			// Cells past the last entry stay hidden.
			if (index + i + 1 >= num)
			{
				objlist[i].SetActive(false);
			}
			else
			{
				objlist[i].SetActive(false);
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
		
		// Rows are entries divided by cells per row, rounded up: 10 entries at 4 per row give (10
		// + 2) / 4 = 3.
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
		wrap.Reset(false);
		
		// Scrolling is off for two rows or fewer.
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
		itemList.Add(item);
		
		Exchange data = mListData[index];

		item.GetComponent<ExpChangeItem>().Init(index,data);
		UIEventListener.Get(item).onClick = onClickItem;
	}
	
	private void onClickItem(GameObject obj)
	{
		clickItem = obj;
		clickIndex = obj.GetComponent<ExpChangeItem>().itemIndex;
		m_expChangeBuyWnd.SetActive(true);
		// Passing this lets the dialog read myExpCount and set buyCount.
		m_expChangeBuyWnd.GetComponent<ExpChangeBuyWnd>().Init(mListData[obj.GetComponent<ExpChangeItem>().itemIndex], this);
	}

	public void BuySucceed()
	{
		Game.GetAudioManager().PlayUIAudio(1003);
		m_expChangeBuyWnd.SetActive(false);
		
		ErrorCodeWnd.ItemCoinCollect info = new ErrorCodeWnd.ItemCoinCollect();
		info.collects = new List<ErrorCodeWnd.ItemCoinCollectInfo>();

		
		info.useItemPos = true;
		info.bagAnchor = ErrorCodeWnd.POSANCHOR.RIGHT;
		info.playEndCallBack = PlayEndCallBack;
		
		ErrorCodeWnd.ItemCoinCollectInfo inner = new ErrorCodeWnd.ItemCoinCollectInfo();
		inner.type = ErrorCodeWnd.COLLECTTYPE.ITEM;
		// tid is ShopItemID cast to uint.
		inner.tid = (uint)mListData[clickIndex].ShopItemID;
		inner.count = buyCount;
		inner.localScale = new Vector3(0.87f,0.87f,0.87f);
		inner.pos = clickItem.GetComponent<ExpChangeItem>().m_icon.transform.position;
		
		info.collects.Add(inner);
		Facade.Instance.SendNotification(1114119, info);
	}
	
	private void PlayEndCallBack()
	{
		SnowManProxy snowProxy = Facade.Instance.RetrieveProxy(SnowManProxy.NAME) as SnowManProxy;
		
		// e.g. 500 exp with CostValue 50 and buyCount 3 leaves 350, which is written back to the
		// proxy as a uint.
		myExpCount = myExpCount - mListData[clickIndex].CostValue * buyCount;     //个人道具变化
		snowProxy.ExpShopInfo.curExp = (uint)myExpCount;
		
		int count = mListData[clickIndex].Count;
		// Remaining stock drops by buyCount in both lists; ExpChangeItem shows the sold-out marker
		// once it reaches 0 or less.
		mListData[clickIndex].Count = count - buyCount;    //公众道具变化
		snowProxy.m_expShopList[clickIndex].Count = count - buyCount;
		// Rebinding shows the new stock on the clicked cell.
		clickItem.GetComponent<ExpChangeItem>().Init(clickIndex,mListData[clickIndex]);
		m_expLabel.text = "[b]" + myExpCount;
	}
}
