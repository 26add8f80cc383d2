/*
 * Notification ids under the names these files use: InvadeProxy.
 * A member naming a server message takes that message's NET_ID_DEFINE.ID value: NetManager hands
 * the message to the proxies under that id and they pass it on to the windows under the same one.
 * A tip text goes to ErrorCodeWnd (1114117), an item fly-in to 1114119, a scene-loading fade to
 * TopLoadingWnd (1245186). The rest are raised by the client itself and take ids from 0x7E0001 up,
 * clear of the message ids.
 */
public static class UIProto
{
    public const int OPEN_TOAST = 1114117;
    public const int BREAKOUT_ENGIN = 0x7E00D4;
    public const int BREAKOUT_ENGINBUFF = 0x7E00D5;
    public const int BREAKOUT_ENGINEMY = 0x7E00D6;
    public const int BREAKOUT_ENGINSCENEMYCHANGE = 0x7E00D7;
    public const int BREAKOUT_ENGLOADENEMY = 0x7E00D8;
    public const int BREAKOUT_ENGOVER = 0x7E00D9;
    public const int BREAKOUT_ENGOVERTIME = 0x7E00DA;
    public const int BREAKOUT_ENGINFRIEND = 0x7E00DB;
}
