/*
 * Notification ids under the names these files use: AttackEmbattleWnd, EmbattleSceneWnd.
 * A member naming a server message takes that message's NET_ID_DEFINE.ID value: NetManager hands
 * the message to the proxies under that id and they pass it on to the windows under the same one.
 * A tip text goes to ErrorCodeWnd (1114117), an item fly-in to 1114119, a scene-loading fade to
 * TopLoadingWnd (1245186). The rest are raised by the client itself and take ids from 0x7E0001 up,
 * clear of the message ids. HERO_BATTLE_TURN is the answer to the friend heroes' form (FriendProxy,
 * AckEmployForm) that a formation window's fight button sends before its fight; HERO_FRIENDHERO_LIST
 * is the friend data FriendProxy passes on once the employ data it asks for is in (AckFriendData), on
 * which a formation window refreshes its friend heroes and takes fight presses again.
 */
public static class Notifications
{
    public const int HERO_FRIENDHERO_LIST = (int)NET_ID_DEFINE.ID.AckFriendData;
    public const int HERO_BATTLE_TURN = (int)NET_ID_DEFINE.ID.AckEmployForm;
    public const int HERO_RECRUIT_REFRESH = 0x7E0075;
}
