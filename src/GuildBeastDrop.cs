/*
 * Fills a scrollable grid with the item icons and counts of one drop box from the table.
 */
using System.Collections.Generic;
using SanGuo.DB;
using UnityEngine;

public class GuildBeastDrop : MonoBehaviour {
	public UIScrollView m_scrollView;
	public UIGrid m_grid;

	List<GameObject> m_rewardList = new List<GameObject>();

	#region init
	public void Init(int boxId) {
		// Earlier icons are cleared and the scroll is reset to its start, so Init can run again
		// for another box.
		CommonDefine.ClearList(this.m_rewardList);
		this.m_scrollView.SetDragAmount(0, 0, false);

		Dropbox dropbox = DBStore.instance.getDropbox(boxId);
		if (null != dropbox) {
			for (int i = 0; i < dropbox.Items.Count; i++) {
				GameObject rewardItem = Game.GetResourceManager().GetIconByKey(null, dropbox.Items[i].id, IconType.ItemIcon, 10);
				Transform trans = rewardItem.transform;
				trans.parent = this.m_grid.gameObject.transform;
				trans.localRotation = Quaternion.identity;
				trans.localScale = Vector3.one * 0.8f;

				UIIconManager uimanager = rewardItem.GetComponent<UIIconManager>();
				uimanager.SetIconCount((int)dropbox.Items[i].count);
				uimanager.ActiveIconName(true);
				// UIDragScrollView lets dragging an icon scroll the view; scrolling is enabled
				// only from 12 items up.
				rewardItem.AddComponent<UIDragScrollView>();
				this.m_rewardList.Add(rewardItem);
			}

			this.m_scrollView.enabled = dropbox.Items.Count >= 12;
		}
		// Reposition runs even when no box is found, so the grid lays out again after the clear.
		this.m_grid.Reposition();
	}
	#endregion init
}
