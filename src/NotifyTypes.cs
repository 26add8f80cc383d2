/*
 * Notification ids under the names these files use: AccountWndComponent, HRSceneLegionCheckpointWndComponent, LoginWnd, SnowManBookWndComponent.
 * A member naming a server message takes that message's NET_ID_DEFINE.ID value: NetManager hands
 * the message to the proxies under that id and they pass it on to the windows under the same one.
 * A tip text goes to ErrorCodeWnd (1114117), an item fly-in to 1114119, a scene-loading fade to
 * TopLoadingWnd (1245186). The rest are raised by the client itself and take ids from 0x7E0001 up,
 * clear of the message ids.
 */
public static class NotifyTypes
{
    public const int LoginCallBack = 0x7E009E;
    public const int TipsMessage = 1114117;
    public const int ErrorCodeHandle = 1114113;
    public const int AddMessageTips = 1114117;
    public const int SDKLogin = 0x7E009D;
    public const int SDKLogout = 0x7E009F;
    public const int SDKTimeout = 0x7E00A0;
    public const int SDKTimeoutSpecial = 0x7E00A1;
    public const int UpdateBegin = 0x7E00A2;
    public const int UpdateProgress = 0x7E00A3;
    public const int UpdateUnZip = 0x7E00A4;
    public const int UpdateComplete = 0x7E00A5;
    public const int NoUpdate = 0x7E00A6;
    public const int CheckUpdateFail = 0x7E00A7;
    public const int UpdateFail = 0x7E00A8;
    public const int NotifyCommonTipView = 1114117;
}
