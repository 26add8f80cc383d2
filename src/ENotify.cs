/*
 * Notification ids under the names these files use: PlayerInfoWnd.
 * A member naming a server message takes that message's NET_ID_DEFINE.ID value: NetManager hands
 * the message to the proxies under that id and they pass it on to the windows under the same one.
 * A tip text goes to ErrorCodeWnd (1114117), an item fly-in to 1114119, a scene-loading fade to
 * TopLoadingWnd (1245186). The rest are raised by the client itself and take ids from 0x7E0001 up,
 * clear of the message ids.
 */
public static class ENotify
{
    public const int TID_SC_GET_MY_GUILD = 0x7E0021;
    public const int TID_SC_ADD_GOLD = 0x7E0022;
    public const int TID_SC_ADD_DIAMOND = 0x7E0023;
    public const int TID_SC_RECYCLING_ITEM_LIST = 0x7E0024;
    public const int TID_SC_GET_PUSH_LIST = 0x7E0025;
    public const int TID_SC_ENABLE_PUSH = 0x7E0026;
    public const int SC_SNOW_MAN = (int)NET_ID_DEFINE.ID.AckExpShopInfo;
    public const int LOBBY_PLAYERINFOWND_CHANGEICON = (int)NET_ID_DEFINE.ID.AckFashionIdList; // the portraits to pick from (HeroProxy)
    public const int SC_CHANGE_NAME_SUCSEE = 0x7E0029;
}
