/*
 * What UI_EquipIntensify.SetEquipIntensify shows for one piece: the hero, the slot and the table
 * id, level and star, fight power, the main and second property with their values and the gains
 * of the next level, the silver price and its gain, the strengthening stones needed and held,
 * and whether the strengthen button may be used.
 */
public class EquipIntensifyData
{
    public ulong heroID;
    public int part;
    public int tid;
    public int lv;
    public int star;
    public float fighting;
    public string property;
    public int value;
    public int addValue;
    public string property1 = string.Empty;
    public int value1;
    public int addValue1;
    public string addProperty;
    public int price;
    public int addPrice;
    public uint consumeSFB;
    public int maxSFB;
    public bool btnBl;
}
