/*
 * Rows of the BarbarianBase table.
 */
public enum BARBARIAN
{
    OPEN_LEVEL = 1,
}
