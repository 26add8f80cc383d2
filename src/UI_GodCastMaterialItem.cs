/*
 * One material slot of the god-cast panels (UI_EquipGodCast, EquipmentSceneWndComponent): the
 * material's icon and how many the bag holds against how many the cast needs, in red while the
 * bag holds too few.
 */
using UnityEngine;

public class UI_GodCastMaterialItem : MonoBehaviour
{
	// Where the material's icon is made.
	public GameObject icon;

	public UILabel num;

	public GodCastMaterialData data;

	public void SetGCMItemData(GodCastMaterialData itemData)
	{
		data = itemData;
		gameObject.SetActive(true);
		if (icon != null)
		{
			icon = Game.GetResourceManager().GetIconByKey(icon, itemData.tid, IconType.ItemIcon, 10, IconSize.Fine);
		}
		if (num != null)
		{
			if (itemData.maxValue < itemData.value)
			{
				num.text = string.Format("[b][ff0000]{0}[-]/{1}", itemData.maxValue, itemData.value);
			}
			else
			{
				num.text = string.Format("[b]{0}/{1}", itemData.maxValue, itemData.value);
			}
		}
	}
}
