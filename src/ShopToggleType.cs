/*
 * Shop tabs PlayerShopWnd opens on.
 */
public enum ShopToggleType
{
    MAGICAL = 1,
}
