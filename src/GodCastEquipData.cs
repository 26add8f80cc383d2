/*
 * One piece as the upgrade panel shows it: icon, star, level and name key.
 */
public class GodCastEquipData
{
    public string icon;
    public int star;
    public int lv;
    public string name;
}
