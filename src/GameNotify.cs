/*
 * Notification ids under the names these files use: TopArenaBattleEmbattleWnd, TopArenaEmbattleWnd, TopArenaMainWnd, TopBattleOneEndWndComponent ….
 * A member naming a server message takes that message's NET_ID_DEFINE.ID value: NetManager hands
 * the message to the proxies under that id and they pass it on to the windows under the same one;
 * NTF_TOP_ARENA_MAIN_WND_SHOW is the top arena's self info, which every opener of TopArenaMainWnd asks for;
 * NTF_TOP_ARENA_UPDATE_EMBATTLE is the saved teams' answer, which TopArenaProxy also passes on for the formations
 * asked under that session id; NTF_HERO_COIN_INFO and NTF_HERO_COIN_NUM_CHANGE are the answers to the hero coins'
 * claim and to the challenges' buy, and NTF_TOP_ARENA_RANK_WND_SHOW the ranking's answer, which TopArenaProxy passes
 * on once it has taken them in (the ranking once its roles' show info is in too).
 * A tip text goes to ErrorCodeWnd (1114117), an item fly-in to 1114119, a scene-loading fade to
 * TopLoadingWnd (1245186). The rest are raised by the client itself and take ids from 0x7E0001 up,
 * clear of the message ids.
 */
public static class GameNotify
{
    public const int NTF_TOP_ARENA_UPDATE_EMBATTLE = (int)NET_ID_DEFINE.ID.TopArenaAckSaveTeamInfo;
    public const int NTF_TOP_ARENA_MAIN_WND_SHOW = (int)NET_ID_DEFINE.ID.TopArenaAckSelfInfo;
    public const int NTF_HERO_COIN_INFO = (int)NET_ID_DEFINE.ID.TopArenaAckHeroCoin;
    public const int NTF_HERO_COIN_NUM_CHANGE = (int)NET_ID_DEFINE.ID.AckTopArenaBuyFightCount;
    public const int NTF_TOP_BATTLE_END_CONTINUE = 0x7E0044;
    public const int NTF_TOP_SCENE_LOADING_SHOW = 1245186;
    public const int NTF_TOP_NET_LOADING_SHOW = 0x7E0045;
    public const int NTF_TOP_SCENE_LOADING_CLOSE = 0x7E0046;
    public const int NTF_TOP_ARENA_RANK_WND_SHOW = (int)NET_ID_DEFINE.ID.TopArenaAckRank;
    public const int NTF_TOP_ARENA_DETAIL = 0x7E0048;
    public const int NTF_TOP_ARENA_WEEK_RANK = 0x7E0049;
}
