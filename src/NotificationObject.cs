/*
 * Notification ids under the names these files use: PVESceneWnd.
 * A member naming a server message takes that message's NET_ID_DEFINE.ID value: NetManager hands
 * the message to the proxies under that id and they pass it on to the windows under the same one.
 * A tip text goes to ErrorCodeWnd (1114117), an item fly-in to 1114119, a scene-loading fade to
 * TopLoadingWnd (1245186). The rest are raised by the client itself and take ids from 0x7E0001 up,
 * clear of the message ids.
 */
public static class NotificationObject
{
    public const int NG_ACK_PVE_SWEEP = (int)NET_ID_DEFINE.ID.AckPVESweep;
    public const int NTY_VERIFY_REFRESH_ONE = 0x7E006F;
    public const int NTY_VERIFY_REFRESH_ALL = 0x7E0070;
    public const int NOTICE = 1114117;
    public const int NG_ACK_UPDATE_ROLEINFO = (int)NET_ID_DEFINE.ID.GSNtyUpdateRoleInfo;
    public const int NG_ACK_PVE_CANCEL_SWEEP = 0x7E0072;
}
