/*
 * The mount equipment upgrade panel of the mount scene: shows the picked equipment (icon, level)
 * and upgrades it through MountProxy. With no equipment picked (equipTid 0) the panel is empty.
 */
using SanGuo.DB;
using UnityEngine;

public class UI_MountEquipUpgrade : MonoBehaviour
{
    public GameObject icon;
    public UILabel levelLabel;
    public GameObject upgradeBtn;

    private int mEquipTid;

    public void SetUpgradeData(int mountTid, int equipTid)
    {
        mEquipTid = equipTid;
        if (upgradeBtn != null)
        {
            upgradeBtn.SetActive(equipTid != 0);
            UIEventListener.Get(upgradeBtn).onClick = OnClickUpgrade;
        }
        if (icon != null)
        {
            icon.SetActive(equipTid != 0);
            if (equipTid != 0)
                Game.GetResourceManager().GetIconByKey(icon, equipTid, IconType.ItemIcon, 10);
        }
        MountsEquip row = equipTid != 0 ? DBStore.instance.getMountsEquip(equipTid) : null;
        if (levelLabel != null)
            levelLabel.text = row != null ? row.Level.ToString() : string.Empty;
    }

    private void OnClickUpgrade(GameObject go)
    {
        if (mEquipTid == 0)
            return;
        Game.GetAudioManager().PlayUIAudio(1001);
        MountProxy.SendReqUpMountEquip(mEquipTid);
    }
}
