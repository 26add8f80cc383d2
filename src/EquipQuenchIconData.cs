/*
 * The piece shown at the top of the quench screen: table id, icon, star, level and the average
 * quench percentage.
 */
public class EquipQuenchIconData
{
    public int tid;
    public string icon;
    public int star;
    public int lv;
    public float quenchPercent;
}
