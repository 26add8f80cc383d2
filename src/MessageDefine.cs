/*
 * Notification ids under the names these files use: HeroTrialWnd, HeroUpgradeWnd, HomeChallengeWnd.
 * A member naming a server message takes that message's NET_ID_DEFINE.ID value: NetManager hands
 * the message to the proxies under that id and they pass it on to the windows under the same one.
 * A tip text goes to ErrorCodeWnd (1114117), an item fly-in to 1114119, a scene-loading fade to
 * TopLoadingWnd (1245186). The rest are raised by the client itself and take ids from 0x7E0001 up,
 * clear of the message ids.
 */
public static class MessageDefine
{
    public const int SC_HANDLE_HERO_STENGTH = (int)NET_ID_DEFINE.ID.AckTrials;
    public const int SC_HANDLE_HERO_STRENGTH_DEFENSER = (int)NET_ID_DEFINE.ID.AckTrialsItemDetail;
    public const int SC_HANDLE_HERO_STRENGTH_BATTLE_END = (int)NET_ID_DEFINE.ID.AckOpenBox;
    public const int SC_HANDLE_HERO_STENGTH_INFO = (int)NET_ID_DEFINE.ID.AckTrialsStoreData;
    public const int SC_HANDLE_HERO_STRENGTH_SCAN_SUCCESS = (int)NET_ID_DEFINE.ID.AckTrialsSweet;
    public const int TopLoadingWndShow = 1245186;
    public const int SC_HANDLE_HERO_LEVEL_UP = (int)NET_ID_DEFINE.ID.AckHeroLevelUp;
    public const int SC_FAMILIES_FAMILYSWEEP = 0x7E0050;
    public const int SC_FAMILIES_FAMILYEXTORT = 0x7E0051;
    public const int SC_PLAYER_HOME_FAMILIES = 0x7E0052;
}
