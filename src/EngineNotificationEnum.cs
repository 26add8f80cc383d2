/*
 * Notification ids under the names these files use: PlayerLegionCityBattleWnd.
 * A member naming a server message takes that message's NET_ID_DEFINE.ID value: NetManager hands
 * the message to the proxies under that id and they pass it on to the windows under the same one.
 * A tip text goes to ErrorCodeWnd (1114117), an item fly-in to 1114119, a scene-loading fade to
 * TopLoadingWnd (1245186). The rest are raised by the client itself and take ids from 0x7E0001 up,
 * clear of the message ids.
 */
public static class EngineNotificationEnum
{
    public const int ET_Lobby_Facebook_Invite = 0x7E002A;
    public const int ET_Fill_SELFPK_CHAT = 0x7E002B;
    public const int ET_Fill_GENERAL_CHAT = 0x7E002C;
    public const int ET_Fill_RPG_CHAT = 0x7E002D;
    public const int ET_Fill_SYSTEM_CHAT = 0x7E002E;
    public const int ET_Push_NGAckRolesShowInfo = 0x7E002F;
    public const int ET_Push_TPVPYouPoxyUpdStatus = 0x7E0030;
    public const int ET_Push_TPVPYouPoxyUpd = 0x7E0031;
    public const int ET_Push_TPVPYouPoxyFunRetiremnet = 0x7E0032;
    public const int ET_Push_TPVPYouProxy_King_DEAD = 0x7E0033;
    public const int ET_Push_TPVPYouPoxyFunSkill = 0x7E0034;
    public const int ET_Push_TPVPYouPoxyFunMapData = 0x7E0035;
    public const int ET_Push_TPVPYouPoxyFunMyDpsPush = 0x7E0036;
    public const int ET_Push_UPD_RP_SELF = 0x7E0037;
    public const int ET_Push_NGAckTPVPYouProxyFunSelfPush = 0x7E0038;
}
