/*
 * Notification ids under the names these files use: GuildFlagCreateComponent, GuildPreLobbyWnd, GuildPreWnd.
 * A member naming a server message takes that message's NET_ID_DEFINE.ID value: NetManager hands
 * the message to the proxies under that id and they pass it on to the windows under the same one.
 * A tip text goes to ErrorCodeWnd (1114117), an item fly-in to 1114119, a scene-loading fade to
 * TopLoadingWnd (1245186). The rest are raised by the client itself and take ids from 0x7E0001 up,
 * clear of the message ids.
 */
public static class NtfType
{
    public const int kChangeLeagueFlag = 0x7E00AA;
    public const int kLobbyGuildData = (int)NET_ID_DEFINE.ID.AckLeagueLobbyInfo;
    public const int kApplyOpList = (int)NET_ID_DEFINE.ID.AckLeagueApplyList;
    public const int kMemberPages = (int)NET_ID_DEFINE.ID.AckLeagueMemberList;
    public const int kSendDonate = (int)NET_ID_DEFINE.ID.AckLeagueDonate;
    public const int KReqChangeLeagueLeader = (int)NET_ID_DEFINE.ID.AckLeagueLeaderOP;
    public const int kLeagueLog = (int)NET_ID_DEFINE.ID.AckLeagueLogList;
    public const int kLeagueMemberOP = (int)NET_ID_DEFINE.ID.AckLeagueMemberOP;
    public const int kPlayerMoney = 0x7E00B2;
    public const int kChangeLeagueName = (int)NET_ID_DEFINE.ID.AckChangeLeagueName;
    public const int kEditLeagueInfo = (int)NET_ID_DEFINE.ID.AckLeagueSetBroad;
    public const int kDelRelieveJobs = 0x7E00B5;
    public const int kLeagueMainlist = (int)NET_ID_DEFINE.ID.AckLeagueMainInfo;
    public const int kLegionCheckPromptNty = 0x7E00B7;
    public const int kLeaguePropPromptNty = 0x7E00B8;
    public const int kLeagueBossPromptNty = 0x7E00B9;
    public const int kLeagueInvasionPromptNty = 0x7E00BA;
    public const int kPrompt = 0x7E00BB;
    public const int kLeagueRankNty = 0x7E00BC;
    public const int kGuildDataUpdate = 0x7E00BD;
    public const int kSendcreateLegion = (int)NET_ID_DEFINE.ID.AckCreateLeague;
    public const int kSendPromptMsg = 1114117;
    public const int kProGuildList = (int)NET_ID_DEFINE.ID.AckProLeagueList;
    public const int kFindGuildList = (int)NET_ID_DEFINE.ID.AckFindLeague;
    public const int kRefuseJoinLeague = 0x7E00C1;
    public const int KMovedOutlLeague = 0x7E00C2;
    public const int kTopLoadingSceneFadeInEndAcquired = 1245186;
}
