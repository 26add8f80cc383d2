/*
 * What UI_EquipItem.SetEquipItemInfo shows: the equipment table id for the icon, whether the
 * "can equip" sign is lit, and the equipment id the item keeps.
 */
public class EquipItemData
{
    public int tid;
    public bool add;
    public int equipId;
}
