/*
 * Shows one exp shop entry in a list cell: its name, cost, remaining stock and a clickable icon,
 * looked up from DBStore by the entry's ShopItemID. Init records the entry's index in itemIndex so
 * the owning window can map a click back to its data. Clicking the icon opens the item's tip
 * through VIPProxy.
 */
using System;
using UnityEngine;
using CALNEREN.Patterns;
using SanGuo.DB;
using CALNEREN.Interfaces;

public class ExpChangeItem : MonoBehaviour
{		
	public UILabel m_name;
	public UILabel m_count;
	public UILabel m_cost;
	public GameObject m_icon;
	public GameObject m_hasNone;
	public UILabel m_vipNeed;
	
	/// <summary>
	/// Data index from the last Init; ExpChangeWndComponent reads it when the cell is clicked.
	/// </summary>
	public int itemIndex;
	
	public void Init(int index, Exchange data)
	{
		m_hasNone.SetActive(false);
		itemIndex = index;
		DBStore dbStore = (DBStore)DBStore.instance;
		Item item = dbStore.getItem(data.ShopItemID);
		// If DBStore has no such item, the labels and icon keep whatever an earlier Init left.
		if (item != null)
		{
			m_count.gameObject.SetActive(true);
			m_name.text = "[b]" + Game.GetLanguageByKey(item.ItemName);
			m_cost.text = "[b]" + data.CostValue;
			m_count.text = Game.GetLanguageByKey("Code1000019") + data.Count;//剩余
			ShowIcon(m_icon, data.ShopItemID, IconType.ItemIcon, data.Count);
		}
		// Sold-out entries show m_hasNone and hide the count label.
		if (data.Count <= 0)
		{
			m_hasNone.SetActive(true);
			m_count.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Same reuse pattern as the buy dialog's icon, but smaller at 0.77 scale and with a click
	/// handler attached.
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
				icon = Game.GetResourceManager().GetIconByKey(go,heroId,iconType,10,IconSize.Fine);
				isCreate = true;
			}
		}
		
		if (!isCreate)
		{
			icon = Game.GetResourceManager().GetIconByKey(null,heroId,iconType,10,IconSize.Fine);
		}
		
		if (icon != null)
		{
			BoxCollider boxCollider = icon.GetComponent<BoxCollider>();
			if (boxCollider!= null)
			{
				boxCollider.enabled = true;
			}

			Transform t_icon = icon.transform;
			t_icon.parent = iconPar.transform;
			t_icon.localPosition = Vector3.zero;
			t_icon.localRotation = Quaternion.identity;
			t_icon.localScale = new Vector3(0.77f,0.77f,0.77f);
			
			UIEventListener.Get(icon).onClick = OnClickRewardIcon;
			icon.name = "IconPrefab(Clone)";
		}
	}
	
	private void OnClickRewardIcon(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(1001);

		// The tip only opens for icons whose UIIconManager carries a nonzero tid.
		if (go.GetComponent<UIIconManager>() != null && go.GetComponent<UIIconManager>().tid != 0)
		{
			VIPProxy vipp = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
			
			if (null != vipp)
			{
				vipp.OpenTipById(go.GetComponent<UIIconManager>().tid);
			}
		}
	}
}
