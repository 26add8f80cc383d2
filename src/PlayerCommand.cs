/*
 * Notification ids under the names these files use: MainSceneWnd.
 * A member naming a server message takes that message's NET_ID_DEFINE.ID value: NetManager hands
 * the message to the proxies under that id and they pass it on to the windows under the same one.
 * A tip text goes to ErrorCodeWnd (1114117), an item fly-in to 1114119, a scene-loading fade to
 * TopLoadingWnd (1245186). The rest are raised by the client itself and take ids from 0x7E0001 up,
 * clear of the message ids; GetModulePrompt and CheckNotNavUpdate take the ids that PromotionsProxy
 * (and RelicsProxy) send.
 */
public static class PlayerCommand
{
    public const int CheckNavUpdate = 0x7E00F8;
    public const int CheckNotNavUpdate = 1179650; // as PromotionsProxy sends it after promotion data
    // A module's prompt changed (the body is its UpdateSytemType); PromotionsProxy and RelicsProxy send it as 1179655.
    public const int GetModulePrompt = 1179655;
    public const int GetPlayerVIP = 0x7E0F02; // PlayerProxy.PLAYER_VIP_LEVEL_UP
    public const int AckLevelUp = 0x7E0F01; // PlayerProxy.PLAYER_LEVEL_UP
    public const int AckLevelUpUseExp = 0x7E00FD;
    public const int NtySyncPower = 0x7E00FE;
    public const int CheckModuleIconChange = 0x7E00FF;
    public const int AckRoleModuleEntry = 0x7E0100;
}
