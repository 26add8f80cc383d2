/*
 * One re-rolled (quench) attribute of an equipment piece, as EquipmentBaseInfo.SetQuenchesData
 * builds it from the server's Quenches entry and the QuenchProp table: the property, its
 * percentage (in thousandths of a percent), the value it gives and the top value at 100%, the
 * percentage before the last re-roll and whether that one is shown.
 */
public class QuenchesData
{
    public int propID;
    public int percent;
    public int rawPercent;
    public bool percentBl;
    public int value;
    public int maxValue;
}
