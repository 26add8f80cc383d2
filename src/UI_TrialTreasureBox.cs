/*
 * The box of a trial stage in UI_HeroTrailWndComponent: opens it when it can be opened and shows
 * the items a sweep gave.
 */
using UnityEngine;
using System.Collections.Generic;
using SanGuo.Protocol;

/// <summary>
/// Shows one trial stage's prize box and asks HeroTrialProxy to open it. SetBox stores the box that
/// OnClickBox later checks, and shows the opened marker when the box's state is PASS. A click sends
/// the open request only while the state is OPEN and the box has drop data. ShowSweepReward fills a
/// separate grid with one icon and count per reward.
/// </summary>
public class UI_TrialTreasureBox : MonoBehaviour
{
    public GameObject mBoxBtn;
    public GameObject mOpenedObj;
    public GameObject mRewardObj;
    public UIGrid mRewardGrid;
    public GameObject mRewardItem;

    private HeroTrialProxy.DropPrizeBox mBox;

    public void SetBox(HeroTrialProxy.DropPrizeBox box)
    {
        mBox = box;
        // A null box also hides the opened marker.
        if (mOpenedObj != null) mOpenedObj.SetActive(box != null && box.openSate == HeroTrialProxy.DropPrizeBox.OpenSate.PASS);
        BoxCollider collider = GetComponent<BoxCollider>();
        if (collider != null) collider.enabled = true;
        if (mBoxBtn != null) UIEventListener.Get(mBoxBtn).onClick = OnClickBox;
    }

    /// <summary>
    /// Shows the items of a sweep, one icon each.
    /// </summary>
    public void ShowSweepReward(List<IdCount> rewards)
    {
        if (mRewardObj != null) mRewardObj.SetActive(true);
        if (mRewardGrid == null || mRewardItem == null)
            return;
        for (int i = 0; i < rewards.Count; i++)
        {
            GameObject item = NGUITools.AddChild(mRewardGrid.gameObject, mRewardItem);
            item.SetActive(true);
            // The icon is created with no parent and then moved under the row item.
            GameObject icon = Game.GetResourceManager().GetIconByKey(null, (int)rewards[i].id, IconType.ItemIcon, 10);
            icon.transform.parent = item.transform;
            UILabel count = item.GetComponentInChildren<UILabel>();
            if (count != null) count.text = rewards[i].count.ToString();
        }
        mRewardGrid.Reposition();
    }

    private void OnClickBox(GameObject go)
    {
        // A PASS box, or any state other than OPEN, ignores the click.
        if (mBox != null && mBox.box != null && mBox.openSate == HeroTrialProxy.DropPrizeBox.OpenSate.OPEN)
            HeroTrialProxy.SendReqTrialOpenBox(mBox.box.DropboxID);
    }
}
