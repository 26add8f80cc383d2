/*
 * What UI_EquipQuench.SetEquipQuenchInfo shows: the hero wearing the piece and the piece itself.
 */
public class EquipQuenchData
{
    public ulong uid;
    public EquipmentBaseInfo info;
}
