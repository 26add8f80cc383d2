/*
 * Rows of the TreasureBase table.
 */
public enum EnumTreasureBase
{
    Capacity = 1,
}
