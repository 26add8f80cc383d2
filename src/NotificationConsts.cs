/*
 * Notification ids under the names these files use: CampGrainWnd.
 * A member naming a server message takes that message's NET_ID_DEFINE.ID value: NetManager hands
 * the message to the proxies under that id and they pass it on to the windows under the same one.
 * A tip text goes to ErrorCodeWnd (1114117), an item fly-in to 1114119, a scene-loading fade to
 * TopLoadingWnd (1245186). The rest are raised by the client itself and take ids from 0x7E0001 up,
 * clear of the message ids.
 */
public static class NotificationConsts
{
    public const int SHOW_BATTLE_RESULT = (int)NET_ID_DEFINE.ID.AckRolesShowInfo;
    public const int OPEN_NEXTWND = 1179649; // as EmbattleProxy raises it once a line-up is saved
}
