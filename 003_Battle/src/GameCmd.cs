/*
 * Notification ids of the VIP screen and the talent card screen, under the message ids their
 * names carry.
 */
public static class GameCmd
{
    public const int _48386ACKVIPEMailinfo = 48386;
    public const int _48418AckWhoSendWhoVipEmailInfo = 48418;
    public const int _48420AckViewWhoVipEmailInfo = 48420;
    public const int _48422AckRobGift = 48422;
    public const int _48423AckGetVIPRedPackageTimes = 48423;
    public const int _48435ACKVIPbuyGift = 48435;
    public const int CmdPlayerFightingChangedRet_25118 = (int)NET_ID_DEFINE.ID.GSNtyUpdateRoleInfo;
}
