/*
 * Notifications of a coin or item bought or used, which the hero soul and treasure windows refresh on; raised by the client, ids from 0x7E0001 up.
 */
public static class ConstInGame
{
    public const int TYPE_ON_BUY_OR_USE_COIN = 0x7E0141;
    public const int TYPE_ON_BUY_OR_USE_ITEM = 0x7E0142;
    public const int TYPE_ON_BUY_USE_SERVER_COIN = 0x7E0143;
}
