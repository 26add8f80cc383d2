/*
 * Show column of a shop row: listed (0, as the mystic shop's goods, made with no Show, are listed).
 */
public enum ENUMShopShowType
{
    Show = 0,
}
