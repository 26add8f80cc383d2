/*
 * Drives the quantity dialog for buying an item from the exp shop.
 * ExpChangeWndComponent.onClickItem calls Init with the chosen Exchange entry and itself. Init
 * shows the item's name, description, icon and, for currency items, how much of that currency the
 * player holds, then resets the quantity to 1. The plus, minus, plus-ten and minus-ten buttons
 * keep the quantity between 1 and the remaining stock, and updateCountButton refreshes the button
 * states and the cost label after each change. Buying checks the cost against the owning
 * component's myExpCount before sending the request.
 */
using UnityEngine;
using CALNEREN.Patterns;
using SanGuo.DB;
using CALNEREN.Interfaces;

public class ExpChangeBuyWnd : MonoBehaviour
{	
	public GameObject m_close;
	public GameObject m_BgClose;
	public GameObject m_add;
	public GameObject m_subtract;
	public GameObject m_addTen;
	public GameObject m_subtractTen;
	public GameObject m_sureBuy;
	public UILabel m_name;
	public GameObject m_icon;
	public UILabel m_myHave;
	public UILabel m_shopHave;
	public UILabel m_useExp;
	public UILabel m_buyCount;
	public UILabel m_des;

	/// <summary>
	/// Remaining stock of the entry, the upper bound for buyCount.
	/// </summary>
	private int allCount = 0;
	private Exchange expData;
	/// <summary>
	/// The list window that opened this dialog: its myExpCount is read to check affordability and
	/// its buyCount is written on purchase.
	/// </summary>
	private ExpChangeWndComponent expComp;
	private int buyCount = 1;
    // Use this for initialization
	void Start () 
    {
		// Start wires the buttons once; both the close button and the background close the dialog.
		UIEventListener.Get(m_subtract).onClick = onClickSubstract;
		UIEventListener.Get(m_add).onClick = onClickAdd;
		UIEventListener.Get(m_addTen).onClick = onClickAddTen;
		UIEventListener.Get(m_subtractTen).onClick = onClickSubtractTen;
		UIEventListener.Get(m_sureBuy).onClick = onClickBuy;
		UIEventListener.Get(m_close).onClick = onClickClose;
		UIEventListener.Get(m_BgClose).onClick = onClickClose;
	}
	
    // Update is called once per frame
	void Update () 
    {	
		
	}
	
	public void Init(Exchange data, ExpChangeWndComponent expcomp)
	{
		expData = data;
		expComp = expcomp;
		allCount = data.Count;
		DBStore dbStore = (DBStore)DBStore.instance;
		Item item = dbStore.getItem(data.ShopItemID);
		if (item != null)
		{
			m_name.text = "[b]" + Game.GetLanguageByKey(item.ItemName);
			m_des.text = Game.GetLanguageByKey(item.ItemDes);
			ShowIcon(m_icon, item.ItemID, IconType.ItemIcon, 0);

			int curcount = 0;
			m_myHave.text = string.Empty;

			// For ItemPropType 2, ItemPropValue is read as a PlayerProxy.CoinType and the player's
			// matching balance is shown; other types leave the label empty, and a coin type with
			// no case shows 0.
			if (item.ItemPropType == 2)
			{
				PlayerProxy curplayerproxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
				switch ((PlayerProxy.CoinType)item.ItemPropValue)
				{
					case PlayerProxy.CoinType.DIAMOND:    
						curcount = curplayerproxy.playerBaseInfo.diamond;
						break;
					case PlayerProxy.CoinType.GOLD:        
						curcount = curplayerproxy.playerBaseInfo.silver;         
						break;
					case PlayerProxy.CoinType.AP:       
						curcount = curplayerproxy.playerBaseInfo.power;      
						break;
					case PlayerProxy.CoinType.STAMINA:
						curcount = curplayerproxy.playerBaseInfo.stamina;
						break;
					case PlayerProxy.CoinType.EXPLOIT:        
						curcount = curplayerproxy.playerBaseInfo.exploit;        
						break;
					case PlayerProxy.CoinType.HONOUR:        
						curcount = curplayerproxy.playerBaseInfo.honour;  
						break;
					case PlayerProxy.CoinType.MAINHEROEXP:    
						// curLevelExp is cast to int for display.
						curcount = (int)curplayerproxy.playerBaseInfo.curLevelExp;        
						break;
					case PlayerProxy.CoinType.JADE:        
						curcount = curplayerproxy.playerBaseInfo.jade;        
						break;
					case PlayerProxy.CoinType.SOUL:        
						curcount = curplayerproxy.playerBaseInfo.soul;        
						break;
					case PlayerProxy.CoinType.NATION_CONTRIBUTE:        
						curcount = curplayerproxy.playerBaseInfo.nationContribute;        
						break;
					case PlayerProxy.CoinType.GONG:       
						curcount = curplayerproxy.playerBaseInfo.gong;        
						break;
					case PlayerProxy.CoinType.VIP_EXP:
						curcount = curplayerproxy.playerBaseInfo.vipExp;
						break;
					case PlayerProxy.CoinType.HEROMOENY:
						curcount = curplayerproxy.playerBaseInfo.dwHeroCoin;
						break;
				}
				
				m_myHave.text = "[7E635A]" + Game.GetLanguageByKey("BagUIName00000013") + " [90562E]" + curcount;
			}
		}

		// The quantity restarts at 1 on every Init, even when the remaining stock is 0.
		buyCount = 1;
		m_shopHave.text = Game.GetLanguageByKey("Code1000019") + allCount;//剩余
		m_buyCount.text = "[b]" + buyCount;
		updateCountButton();
	}
	private void updateCountButton()
	{
		// The click sound plays on every call, including the one from Init.
		Game.GetAudioManager().PlayUIAudio(1001);
		// A quantity of 0 disables all four buttons and leaves the cost label unchanged.
		if (buyCount == 0)
		{
			RecyclingProxy.SetAddAndAppBtn(m_subtract, false);
			RecyclingProxy.SetAddAndAppBtn(m_add, false);
			RecyclingProxy.SetAddAndAppBtn(m_addTen, false);
			RecyclingProxy.SetAddAndAppBtn(m_subtractTen, false);
		}
		else
		{
			// Minus buttons are off at the minimum of 1; plus buttons are off once the quantity
			// reaches the stock.
			if (buyCount == 1)
			{
				RecyclingProxy.SetAddAndAppBtn(m_subtract, false);
				RecyclingProxy.SetAddAndAppBtn(m_subtractTen, false);
			}
			else
			{
				RecyclingProxy.SetAddAndAppBtn(m_subtract, true);
				RecyclingProxy.SetAddAndAppBtn(m_subtractTen, true);
			}
			
			if (buyCount >= allCount)
			{
				RecyclingProxy.SetAddAndAppBtn(m_add, false);
				RecyclingProxy.SetAddAndAppBtn(m_addTen, false);
			}
			else
			{
				RecyclingProxy.SetAddAndAppBtn(m_add, true);
				RecyclingProxy.SetAddAndAppBtn(m_addTen, true);
			}

			// Cost is the quantity times CostValue and turns red when it exceeds the player's exp,
			// e.g. 3 at 50 costs 150, shown red against 120 exp.
			if (buyCount * expData.CostValue > expComp.myExpCount)
			{
				m_useExp.text = "[b][ff0000]" + buyCount * expData.CostValue;
			}
			else
			{
				m_useExp.text = "[b][f0fbd3]" + buyCount * expData.CostValue;
			}
		}
	}
	//减少
	private void onClickSubstract(GameObject obj)
	{
		if (buyCount > 1)
		{
			buyCount--;
			m_buyCount.text = "" + buyCount;
		}
		updateCountButton();
	}
	
	//增加
	private void onClickAdd(GameObject obj)
	{
		if (buyCount < allCount)
		{
			buyCount++;
			m_buyCount.text = "" + buyCount;
		}
		updateCountButton();
	}
	
	//加10
	private void onClickAddTen(GameObject obj)
	{
		if (buyCount < allCount)
		{
			// Adding ten is clamped to the stock: 8 with 15 left becomes 15, not 18.
			buyCount += 10;
			if (buyCount > allCount)
			{
				buyCount = allCount;
			}
			m_buyCount.text = "" + buyCount;
		}
		updateCountButton();
	}
	
	//减10
	private void onClickSubtractTen(GameObject obj)
	{
		if (buyCount > 1)
		{
			// Subtracting ten never goes below 1: 7 becomes 1, and 15 becomes 5.
			buyCount -= 10;
			if (buyCount <= 0)
			{
				buyCount = 1;
			}
			m_buyCount.text = "" + buyCount;
		}
		updateCountButton();
	}
	
	private void onClickBuy(GameObject obj)
	{
		Game.GetAudioManager().PlayUIAudio(1001);
		
		// Affordability is checked again here because the buy button itself is never disabled; an
		// unaffordable quantity only shows a localized message.
		if (buyCount * expData.CostValue > expComp.myExpCount)
		{
			Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("Exchange003"));
			return;
		}

		// Stored on the list window before the request so its BuySucceed and PlayEndCallBack use
		// this quantity; the dialog stays open until that window hides it.
		expComp.buyCount = buyCount;
		SnowManProxy.SendReqExpShoping((uint)expData.ShopItemID, (uint)buyCount);
	}
	
	private void onClickClose(GameObject obj)
	{
		Game.GetAudioManager().PlayUIAudio(700007);
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Reuses an earlier icon child named "IconPrefab(Clone)" by passing it to GetIconByKey, and
	/// otherwise passes null to get a new one.
	/// </summary>
	private void ShowIcon(GameObject iconPar, int heroId, IconType iconType, int count)
	{
		GameObject icon = null;
		
		Transform pObj = iconPar.transform;
		bool isCreate = false;
		for (int i = 0; i < pObj.childCount; i++)
		{
			GameObject go = pObj.GetChild(i).gameObject;
			if (go.name == "IconPrefab(Clone)")
			{
				icon = Game.GetResourceManager().GetIconByKey(go,heroId,iconType,20,IconSize.Fine);
				isCreate = true;
			}
		}
		
		if (!isCreate)
		{
			icon = Game.GetResourceManager().GetIconByKey(null,heroId,iconType,20,IconSize.Fine);
		}
		
		if (icon != null)
		{
			BoxCollider boxCollider = icon.GetComponent<BoxCollider>();
			if (boxCollider!= null)
			{
				boxCollider.enabled = true;
			}

			Transform t_icon = icon.transform;
			// The icon is parented to iconPar, centred, scaled to 0.87 and renamed so that the
			// next call finds it again.
			t_icon.parent = iconPar.transform;
			t_icon.localPosition = Vector3.zero;
			t_icon.localRotation = Quaternion.identity;
			t_icon.localScale = new Vector3(0.87f,0.87f,0.87f);
			icon.name = "IconPrefab(Clone)";
		}
	}
}
