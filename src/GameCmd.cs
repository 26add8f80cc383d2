/*
 * Notification ids of the VIP screen and the talent card screen, under the message ids their
 * names carry. The VIP screen draws its level pages on the gift list answer and its pay items on
 * the pay status answer, the two requests its Start sends, and flies a claimed level's free gift and
 * the day's gift to the bag on their answers: those take the ids VIPProxy passes the answers on with.
 */
public static class GameCmd
{
    public const int _48386ACKVIPEMailinfo = 48386;
    public const int _48418AckWhoSendWhoVipEmailInfo = NotifyDefine.GET_VIP_GIT;
    public const int _48420AckViewWhoVipEmailInfo = NotifyDefine.GET_VIP_DAYGIT;
    public const int _48422AckRobGift = NotifyDefine.GET_VIP_DATA_LIST;
    public const int _48423AckGetVIPRedPackageTimes = NotifyDefine.NG_ACK_PAY_STATUS;
    public const int _48435ACKVIPbuyGift = 48435;
    public const int CmdPlayerFightingChangedRet_25118 = (int)NET_ID_DEFINE.ID.GSNtyUpdateRoleInfo;
}
