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
    public const int kLobbyGuildData = 0x7E00AB;
    public const int kApplyOpList = 0x7E00AC;
    public const int kMemberPages = 0x7E00AD;
    public const int kSendDonate = 0x7E00AE;
    public const int KReqChangeLeagueLeader = 0x7E00AF;
    public const int kLeagueLog = 0x7E00B0;
    public const int kLeagueMemberOP = 0x7E00B1;
    public const int kPlayerMoney = 0x7E00B2;
    public const int kChangeLeagueName = 0x7E00B3;
    public const int kEditLeagueInfo = 0x7E00B4;
    public const int kDelRelieveJobs = 0x7E00B5;
    public const int kLeagueMainlist = 0x7E00B6;
    public const int kLegionCheckPromptNty = 0x7E00B7;
    public const int kLeaguePropPromptNty = 0x7E00B8;
    public const int kLeagueBossPromptNty = 0x7E00B9;
    public const int kLeagueInvasionPromptNty = 0x7E00BA;
    public const int kPrompt = 0x7E00BB;
    public const int kLeagueRankNty = 0x7E00BC;
    public const int kGuildDataUpdate = 0x7E00BD;
    public const int kSendcreateLegion = 0x7E00BE;
    public const int kSendPromptMsg = 1114117;
    public const int kProGuildList = 0x7E00BF;
    public const int kFindGuildList = 0x7E00C0;
    public const int kRefuseJoinLeague = 0x7E00C1;
    public const int KMovedOutlLeague = 0x7E00C2;
    public const int kTopLoadingSceneFadeInEndAcquired = 1245186;
}
