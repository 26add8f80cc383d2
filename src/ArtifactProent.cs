/*
 * Notification ids under the names these files use: LotteryWnd, LotteryWndComponent, MagicalBoxWnd.
 * A member naming a server message takes that message's NET_ID_DEFINE.ID value: NetManager hands
 * the message to the proxies under that id and they pass it on to the windows under the same one
 * (the lottery info and draw answers from LotteryProxy, the magic-box info and use answers from
 * HeroRecruitProxy, the role attribute update from PlayerProxy).
 * A tip text goes to ErrorCodeWnd (1114117), an item fly-in to 1114119, a scene-loading fade to
 * TopLoadingWnd (1245186). The rest are raised by the client itself and take ids from 0x7E0001 up,
 * clear of the message ids.
 */
public static class ArtifactProent
{
    public const int GET_LOTTERYINFR = (int)NET_ID_DEFINE.ID.AckGetLotteryInfo;
    public const int GET_LOTTERYOVE = 0x7E0006;
    public const int REQ_LOTTERYINFR = (int)NET_ID_DEFINE.ID.AckRequestLottery;
    public const int GET_LOGINLOTTERYINFR = (int)NET_ID_DEFINE.ID.AckGetLoginLotteryInfo;
    public const int GET_LOGINLOTTERYOVE = 0x7E0009;
    public const int REQ_LOGINLOTTERYINFR = (int)NET_ID_DEFINE.ID.AckRequestLoginLottery;
    public const int UI_ALARM_WND = 1114117;
    public const int REQ_MAGICALBOX = (int)NET_ID_DEFINE.ID.AckMagicalBoxInfo;
    public const int USE_MAGICALBOX = (int)NET_ID_DEFINE.ID.AckMagicalBox;
    public const int UPDATE_ROLE_ATTR = (int)NET_ID_DEFINE.ID.GSNtyUpdateRoleInfo;
}
