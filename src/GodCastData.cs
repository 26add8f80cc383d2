/*
 * What UI_EquipGodCast.SetEquipGodCastData shows for one piece: the hero and slot the upgrade
 * request names, the table id and level, fight power and its gain, the property with its value
 * and gain, and whether the upgrade button may be used.
 */
public class GodCastData
{
    public ulong heroID;
    public int part;
    public int tid;
    public int lv;
    public float fighting;
    public float addFighting;
    public string property;
    public int value;
    public int addValue;
    public bool btnBl;
}
