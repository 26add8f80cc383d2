/*
 * Notification ids under the names these files use: ChangeNameWnd, FriendWnd, MagicalBoxWnd, RankProxy ….
 * A member naming a server message takes that message's NET_ID_DEFINE.ID value: NetManager hands
 * the message to the proxies under that id and they pass it on to the windows under the same one.
 * A tip text goes to ErrorCodeWnd (1114117), an item fly-in to 1114119, a scene-loading fade to
 * TopLoadingWnd (1245186), a page of the guild board to the rank window (1179653). The rest are
 * raised by the client itself and take ids from 0x7E0001 up, clear of the message ids.
 */
public static class NotifyID
{
    public const int ChangeNameSucceed = 0x7E0093;
    public const int HeroLibraryFriendData = (int)NET_ID_DEFINE.ID.AckFashionIdList; // the heroes to pick the lent one from (HeroProxy)
    public const int CLOSESCENELOADING = 0x7E0095;
    public const int RANK_ROOT_ADD = 1179653; // the rank window's redraw of its rows (PlayerRankingWnd)
    public const int MAINPLCOLLECT_REFRESH = 1114119; // the item fly-in ErrorCodeWnd plays
    public const int RECYCLING_FAIL = 0x7E0098;
}
