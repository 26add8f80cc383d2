/*
 * Show column of a shop row: listed.
 */
public enum ENUMShopShowType
{
    Show = 1,
}
