/*
 * Notification ids under the names these files use: LotteryWnd, LotteryWndComponent, MagicalBoxWnd.
 * A member naming a server message takes that message's NET_ID_DEFINE.ID value: NetManager hands
 * the message to the proxies under that id and they pass it on to the windows under the same one.
 * A tip text goes to ErrorCodeWnd (1114117), an item fly-in to 1114119, a scene-loading fade to
 * TopLoadingWnd (1245186). The rest are raised by the client itself and take ids from 0x7E0001 up,
 * clear of the message ids.
 */
public static class ArtifactProent
{
    public const int GET_LOTTERYINFR = 0x7E0005;
    public const int GET_LOTTERYOVE = 0x7E0006;
    public const int REQ_LOTTERYINFR = 0x7E0007;
    public const int GET_LOGINLOTTERYINFR = 0x7E0008;
    public const int GET_LOGINLOTTERYOVE = 0x7E0009;
    public const int REQ_LOGINLOTTERYINFR = 0x7E000A;
    public const int UI_ALARM_WND = 1114117;
    public const int REQ_MAGICALBOX = (int)NET_ID_DEFINE.ID.ReqMagicalBox;
    public const int USE_MAGICALBOX = 0x7E000B;
    public const int UPDATE_ROLE_ATTR = 0x7E000C;
}
