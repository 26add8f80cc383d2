/*
 * Notification ids under the names these files use: LeagueCityWnd.
 * A member naming a server message takes that message's NET_ID_DEFINE.ID value: NetManager hands
 * the message to the proxies under that id and they pass it on to the windows under the same one.
 * A tip text goes to ErrorCodeWnd (1114117), an item fly-in to 1114119, a scene-loading fade to
 * TopLoadingWnd (1245186). The rest are raised by the client itself and take ids from 0x7E0001 up,
 * clear of the message ids.
 */
public static class DJNotify
{
    public const int NET_TIMEOUT = 0x7E001A;
    public const int NG_LFROBVICTORY = 0x7E001B;
    public const int LNT_ADD = 0x7E001C;
    public const int LCT_ADD = 0x7E001D;
    public const int RPG_CHAT_INFO_SC = 0x7E001E;
    public const int NG_ACK_CHAT_SHOW_ROLE_INFO = 0x7E001F;
    public const int GOLDEN_ADD_SKY_GL = 0x7E0020;
}
