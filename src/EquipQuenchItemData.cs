/*
 * One attribute line of the quench screen: the property name and value against its top value,
 * the percentage and its change since the last re-roll, the line's position, whether it is
 * locked, and the lock cost from the EquipBase table.
 */
public class EquipQuenchItemData
{
    public string propertyName;
    public int propertValue;
    public int maxPropertValue;
    public double percent;
    public double addPercent;
    public int pos;
    public bool locksp;
    public int locksum;
}
