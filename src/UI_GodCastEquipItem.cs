/*
 * One equipment cell of the god-cast panel (UI_EquipGodCast): the piece before and after the cast,
 * and the closed-cast view. SetEquipItem shows the piece's icon, name and level.
 */
using UnityEngine;
using SanGuo.DB;

public class UI_GodCastEquipItem : MonoBehaviour
{
    // Where the equipment icon is made.
    public GameObject icon;
    public UILabel nameLabel;
    public UILabel lvLabel;

    public int tid;
    public int lv;

    public void SetEquipItem(int equipTid, int level)
    {
        tid = equipTid;
        lv = level;
        gameObject.SetActive(true);
        if (icon != null)
        {
            icon = Game.GetResourceManager().GetIconByKey(icon, equipTid, IconType.EquipIcon, 10, IconSize.Fine);
        }
        Equip equip = DBStore.instance.getEquip(equipTid);
        if (nameLabel != null)
        {
            nameLabel.text = equip != null ? string.Format("[b]{0}", Game.GetLanguageByKey(equip.NameID)) : string.Empty;
        }
        if (lvLabel != null)
        {
            lvLabel.text = string.Format("[b]+{0}", level);
        }
    }
}
