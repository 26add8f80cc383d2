/*
 * The mount equipment compound pop-up (EquipCompoundWnd). EquipClick shows the chosen mount
 * equipment slot: its item and how many of that item the bag holds, and whether it can be
 * compounded; SeverItemCompound (after the compound answer) and RefreshGetItem (when the window
 * is shown again) redraw the held count.
 */
using UnityEngine;
using CALNEREN.Patterns;

public class UI_EquipCompoundWndComponent : MonoBehaviour
{
    public UILabel itemLabel;
    public UILabel haveLabel;
    public GameObject compoundMark;

    private MountBaseInfo.MountEquipData mData;
    private bool mHasData;

    public void EquipClick(MountBaseInfo.MountEquipData data)
    {
        mData = data;
        mHasData = data.equip != null;
        if (itemLabel != null && mHasData)
        {
            itemLabel.text = data.equip.ItemID.ToString();
        }
        if (compoundMark != null)
        {
            compoundMark.SetActive(data.compoundBl);
        }
        RefreshGetItem();
    }

    public void SeverItemCompound()
    {
        RefreshGetItem();
    }

    public void RefreshGetItem()
    {
        if (!mHasData || haveLabel == null)
        {
            return;
        }
        PlayerBagProxy bagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        haveLabel.text = (bagProxy != null ? bagProxy.GetItemCountByID(mData.equip.ItemID) : 0).ToString();
    }
}
