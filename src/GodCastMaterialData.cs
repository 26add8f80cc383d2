/*
 * One material of an upgrade: the item, its icon and colour, how many the upgrade needs (value)
 * and how many the bag holds (maxValue).
 */
public class GodCastMaterialData
{
    public int tid;
    public string icon;
    public int star;
    public int value;
    public int maxValue;
}
