/*
 * Shows a list of ranked guild members so a leader can pick who receives a stored item. Init sorts
 * the incoming members, keeps only those with a positive Rank and sizes the wrap list from that
 * filtered list. It also stores the item id and count to hand out. Clicking a row records that
 * member's role id and opens a confirmation. Confirming sends the distribute request with the
 * three stored values and hides the panel.
 */
using System;
using System.Collections.Generic;
using SanGuo.DB;
using SanGuo.Protocol;
using UnityEngine;

public class GuildStoMemberList : MonoBehaviour
{
	public PUIWrapContent m_puiwrap;

	public GameObject m_close;

	public UILabel m_tips;

	private uint m_allocationCount;

	private uint m_memberID;

	private uint m_itemID;

	private int lastClickIndex = -1;

	private List<LeagueFightProxy.RankMemberInfo> itemdata = new List<LeagueFightProxy.RankMemberInfo>();

	private void Start()
	{
		UIEventListener.Get(m_close).onClick = onClickClose;
	}

	public void Init(List<LeagueFightProxy.RankMemberInfo> data, uint itemID, uint alloCount)
	{
		// Sorting changes the caller's list in place, and it happens before filtering so that
		// itemdata keeps the sorted order.
		data.Sort(sortMembers);
		itemdata.Clear();
		foreach (LeagueFightProxy.RankMemberInfo item in data)
		{
			// Members with Rank 0 or below are never offered as recipients.
			if (item.Rank > 0)
			{
				itemdata.Add(item);
			}
		}
		m_itemID = itemID;
		m_allocationCount = alloCount;
		PublicFunction.SetPUIWrapContent(m_puiwrap, true, itemdata.Count, 6, onClickItem, initItem, 0f);
		// The empty-list tip is chosen after the wrap is built, so an empty list still gets a wrap
		// sized to zero rows.
		if (itemdata.Count == 0)
		{
			m_tips.text = Game.GetLanguageByKey("GuildBattleDes00037");
		}
		else
		{
			m_tips.text = Game.GetLanguageByKey(string.Empty);
		}
	}

	private void initItem(GameObject item, int index)
	{
		item.GetComponent<GuildStoMemberItem>().Init(itemdata[index], index);
	}

	private void onClickItem(GameObject obj)
	{
		Game.GetAudioManager().PlayUIAudio(1001);
		// The chosen member stays in a field until the confirmation callback reads it, so a later
		// click replaces the pending recipient.
		m_memberID = obj.GetComponent<GuildStoMemberItem>().RoleID;
		string memberName = obj.GetComponent<GuildStoMemberItem>().m_name.text;
		SanGuo.DB.Item item = ((DBStore)DBStore.instance).getItem((int)m_itemID);
		string countText = CommonDefine.NameColor(item.ItemColor, m_allocationCount.ToString());
		string itemNameText = CommonDefine.NameColor(item.ItemColor, Game.GetLanguageByKey(item.ItemName));
		string coloredMemberName = "[ff9400]" + memberName;
		string tips = string.Format(Game.GetLanguageByKey("GuildBattleDes00012"), countText, itemNameText, coloredMemberName);
		ErrorCodeWnd.OpenSecondaryConfirmation(tips, handleTwoSure);
	}

	private void handleTwoSure()
	{
		// If the item id, the member id or the count is zero, nothing is sent and the panel stays
		// open.
		if (m_itemID != 0 && m_memberID != 0 && m_allocationCount != 0)
		{
			LeagueFightProxy.SendReqLeagueStoreDistribute(m_memberID, m_itemID, m_allocationCount);
			base.gameObject.SetActive(false);
		}
	}

	private void onClickClose(GameObject obj)
	{
		Game.GetAudioManager().PlayUIAudio(700007);
		base.gameObject.SetActive(false);
	}

	/// <summary>
	/// Orders members by Rank from high to low, then contribution from high to low, then uid from
	/// low to high; for ranks 3 and 1, -(3.CompareTo(1)) is -1, so the rank 3 member comes first.
	/// </summary>
	private int sortMembers(LeagueFightProxy.RankMemberInfo a, LeagueFightProxy.RankMemberInfo b)
	{
		if (a.Rank.CompareTo(b.Rank) == 0)
		{
			if (a.memberData.serverInfo.contrib.CompareTo(b.memberData.serverInfo.contrib) == 0)
			{
				return a.memberData.serverInfo.uid.CompareTo(b.memberData.serverInfo.uid);
			}
			return -a.memberData.serverInfo.contrib.CompareTo(b.memberData.serverInfo.contrib);
		}
		return -a.Rank.CompareTo(b.Rank);
	}
}
