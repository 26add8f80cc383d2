/*
 * One equipment slot of the mount window. SetMountEquip fills it from the mount's slot data: pos is
 * the slot (the equipment part), lockBl is set while the player's level is below the slot's
 * required level, and tid is the worn equipment (0 while nothing is worn). MSGClickMountEquip
 * clicks the slot as the player would, for the guide.
 */
using UnityEngine;

public class UI_MountEquipItem : MonoBehaviour
{
	public int pos;

	public bool lockBl;

	public int tid;

	// The worn equipment's icon.
	public GameObject icon;

	// Shown while the slot is locked.
	public GameObject lockSp;

	public void SetMountEquip(MountBaseInfo.MountEquipData data)
	{
		pos = (int)data.equipType;
		lockBl = !data.lvBl;
		tid = (data.openBl && data.equip != null) ? data.equip.ID : 0;
		if (lockSp != null)
		{
			lockSp.SetActive(lockBl);
		}
		if (icon != null)
		{
			icon.SetActive(tid != 0);
			if (tid != 0)
			{
				icon = Game.GetResourceManager().GetIconByKey(icon, tid, IconType.MountEquipIcon, 10, IconSize.Fine);
			}
		}
	}

	public void MSGClickMountEquip(GameObject go)
	{
		UIEventListener listener = UIEventListener.Get(gameObject);
		if (listener.onClick != null)
		{
			listener.onClick(gameObject);
		}
	}
}
