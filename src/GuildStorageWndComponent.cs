/*
 * Fills the guild storage window from the server's store reply and keeps an item detail panel in
 * sync with the selected cell. Each wrap row holds EachTypeNum cells: a template child named
 * "Item" plus cloned siblings "Item0", "Item1" and so on, created when the row is first built.
 * InitData records whether handing out items is allowed, rebuilds the grid, and reselects the item
 * id chosen before. Clicking a cell updates the detail panel and the highlight frames. While the
 * entry animation plays, a BlackBand overlay stays visible, and Update hides it once the last row
 * has arrived.
 */
using System.Collections.Generic;
using SanGuo.Protocol;
using UnityEngine;

public class GuildStorageWndComponent : MonoBehaviour
{
	public GameObject m_close;

	public GameObject m_close1;

	public GuildStoDetails m_guildStoDetail;

	public UILabel m_nullTips;

	private bool canAllocation;

	private int LKlastSelectedItemID;

	private uint lastSelectedItemID;

	private List<STLFIdCount> itemData = new List<STLFIdCount>();

	public UISprite BlackBand;

	/// <summary>
	/// A timer for the overlay: InitData sets it to 0, Update counts it up, and 99 is a resting
	/// value at or above 10 that stops Update from doing anything.
	/// </summary>
	private float tm = 99f;

	public PUIWrapContent wrap;

	public int num;

	protected int EachTypeNum;

	protected int EachTypeSpacing;

	public bool AddPanelBoxPosEffectBol;

	protected Transform mMainFlyObj;

	private void Update()
	{
		if (BlackBand.gameObject.activeSelf)
		{
			// From 0.3 seconds on, the overlay hides when the last row's y reaches 196 - wrap.to *
			// 120; for wrap.to 3 that is y of -164 or less.
			if (tm >= 0.3f && tm < 10f)
			{
				if (mMainFlyObj != null && mMainFlyObj.transform.localPosition.y <= (float)(196 - wrap.to * 120))
				{
					BlackBand.gameObject.SetActive(false);
					tm = 99f;
				}
			}
			else if (tm < 10f)
			{
				tm += Time.deltaTime;
			}
		}
	}

	public void InitData(NGAckLeagueStore data)
	{
		itemData = data.wGoods;
		// Only a value of exactly 1 allows handing out items; any other value turns it off.
		if (data.byCanDistribute == 1)
		{
			canAllocation = true;
		}
		else
		{
			canAllocation = false;
		}
		// Clearing this lets the entry effect play again on rows rebuilt by this call.
		AddPanelBoxPosEffectBol = false;
		BlackBand.gameObject.SetActive(true);
		tm = 0f;
		LKlastSelectedItemID = 0;
		if (itemData != null && itemData.Count > 0)
		{
			m_guildStoDetail.gameObject.SetActive(true);
			int selectedPosition = 0;
			int position = 0;
			// selectedPosition becomes the position of the previously selected id in the list, if
			// that entry has a positive count; otherwise it stays 0, so the first entry is shown.
			foreach (STLFIdCount itemDatum in itemData)
			{
				if (itemDatum.dwCount > 0)
				{
					if (itemDatum.dwId == lastSelectedItemID)
					{
						selectedPosition = position;
					}
				}
				position++;
			}
			BuildItemByWrap();
			if (itemData.Count > 0)
			{
				m_guildStoDetail.Init(itemData[selectedPosition].dwId, itemData[selectedPosition].dwCount, canAllocation);
				lastSelectedItemID = itemData[selectedPosition].dwId;
			}
			else
			{
				m_guildStoDetail.Init(itemData[0].dwId, itemData[0].dwCount, canAllocation);
			}
			m_nullTips.text = string.Empty;
		}
		else
		{
			BuildItemByWrap();
			m_guildStoDetail.gameObject.SetActive(false);
			m_nullTips.text = Game.GetLanguageByKey("GuildBattleTitle00039");
		}
	}

	/// <summary>
	/// Shows the clicked cell's item in the detail panel and remembers it. RefreshList then redraws
	/// every cell so that only the matching id shows the checked frame.
	/// </summary>
	public void OnClickPackItem(GameObject obj)
	{
		Game.GetAudioManager().PlayUIAudio(1001);
		GuildStoItem component = obj.GetComponent<GuildStoItem>();
		if (component != null)
		{
			int index = component.m_index;
			m_guildStoDetail.Init(itemData[index].dwId, itemData[index].dwCount, canAllocation);
			LKlastSelectedItemID = index;
			lastSelectedItemID = component.ItemID;
			wrap.RefreshList();
		}
	}

	public void InitMemberList()
	{
		if (m_guildStoDetail != null)
		{
			m_guildStoDetail.InitMemberList();
		}
	}

	/// <summary>
	/// Wrap callback for one row, where index is the row number. The entry effect is added to each
	/// row until the row at wrap.to is built. Row 4 also gets MoveFin as its finish callback.
	/// </summary>
	private void InitItemDataMain(GameObject item, int index)
	{
		if (!AddPanelBoxPosEffectBol)
		{
			if (index == 4)
			{
				PlayerShopWnd.AddPanelBoxPosEffect(item, MoveFin, base.gameObject);
			}
			else
			{
				PlayerShopWnd.AddPanelBoxPosEffect(item);
			}
		}
		if (index == wrap.to)
		{
			mMainFlyObj = item.transform;
			AddPanelBoxPosEffectBol = true;
		}
		List<bool> cloneMade = new List<bool>();
		GameObject itemTemplate = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Item").gameObject;
		List<GameObject> cells = new List<GameObject>();
		// Holds one flag for each extra cell beyond the template, marking whether its clone
		// already exists under the row.
		for (int i = 0; i < EachTypeNum - 1; i++)
		{
			cloneMade.Add(false);
		}
		Transform parent = itemTemplate.transform.parent;
		for (int j = 0; j < parent.childCount; j++)
		{
			GameObject child = parent.GetChild(j).gameObject;
			for (int k = 0; k < EachTypeNum; k++)
			{
				if (child.name == "Item" + k)
				{
					cloneMade[k] = true;
					cells.Add(child);
				}
			}
		}
		for (int l = 0; l < cloneMade.Count; l++)
		{
			if (!cloneMade[l])
			{
				// Missing clones are placed to the right of the template at steps of
				// EachTypeSpacing; with a spacing of 100, Item0 sits at x+100 and Item1 at x+200.
				GameObject clone = Object.Instantiate(itemTemplate);
				clone.transform.parent = itemTemplate.transform.parent;
				clone.transform.localPosition = new Vector3(itemTemplate.transform.localPosition.x + (float)((l + 1) * EachTypeSpacing), itemTemplate.transform.localPosition.y, itemTemplate.transform.localPosition.z);
				clone.transform.localScale = itemTemplate.transform.localScale;
				clone.name = "Item" + l;
				cloneMade[l] = true;
				cells.Add(clone);
			}
		}
		// Turns the row number into its first item index; with 4 cells per row, row 2 starts at
		// item 8, and the extra cells show items 9 to 11.
		index *= EachTypeNum;
		InitItemData(itemTemplate, index);
		for (int m = 0; m < cells.Count; m++)
		{
			// Cells past the last item are hidden; with num 10 and row 2, item 9 is shown and
			// items 10 and 11 are hidden.
			if (index + m + 1 >= num)
			{
				cells[m].SetActive(false);
				continue;
			}
			cells[m].SetActive(true);
			InitItemData(cells[m], index + m + 1);
		}
	}

	/// <summary>
	/// Fills one cell with its item and sets its click handler. Every cell whose id equals
	/// lastSelectedItemID gets the checked frame.
	/// </summary>
	private void InitItemData(GameObject item, int index)
	{
		item.GetComponent<UILabel>().text = index.ToString();
		item.GetComponent<GuildStoItem>().Init(itemData[index].dwId, itemData[index].dwCount, index, 1f, true);
		UIEventListener.Get(item).onClick = OnClickPackItem;
		if (lastSelectedItemID == itemData[index].dwId)
		{
			item.GetComponentInChildren<UIIconManager>().checkedFrame.gameObject.SetActive(true);
		}
		else
		{
			item.GetComponentInChildren<UIIconManager>().checkedFrame.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Sets the row count to the item count divided by cells per row, rounded up: 10 items with 4
	/// per row gives (10 + 2) / 4 = 3 rows, and 0 items gives 0 rows.
	/// </summary>
	private void BuildItemByWrap()
	{
		num = itemData.Count;
		EachTypeNum = wrap.EachPageNum;
		EachTypeSpacing = wrap.EachPageSpacing;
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
		wrap.first = 0f;
		wrap.updateItemCallback = InitItemDataMain;
		wrap.clickCallback = OnClickPackItem;
		// Scrolling is turned on only when there are more than 4 rows.
		if (wrap.maxNum <= 4)
		{
			wrap.transform.parent.GetComponent<UIScrollView>().enabled = false;
		}
		else
		{
			wrap.transform.parent.GetComponent<UIScrollView>().enabled = true;
		}
		// Reset runs after both callbacks are set, so that rebuilt rows go through
		// InitItemDataMain.
		wrap.Reset(true);
	}

	/// <summary>
	/// Runs when the row 4 entry effect finishes and applies the same more-than-4-rows scroll rule
	/// again.
	/// </summary>
	private void MoveFin()
	{
		if (wrap.maxNum <= 4)
		{
			wrap.transform.parent.GetComponent<UIScrollView>().enabled = false;
		}
		else
		{
			wrap.transform.parent.GetComponent<UIScrollView>().enabled = true;
		}
	}
}
