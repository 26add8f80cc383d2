/*
 * Notification ids under the names these files use: CampProxy, PlayerCampBattleWnd, PlayerCampMainWnd, PlayerCampTurntableWnd ….
 * A member naming a server message takes that message's NET_ID_DEFINE.ID value: NetManager hands
 * the message to the proxies under that id and they pass it on to the windows under the same one.
 * A tip text goes to ErrorCodeWnd (1114117), an item fly-in to 1114119, a scene-loading fade to
 * TopLoadingWnd (1245186). The rest are raised by the client itself and take ids from 0x7E0001 up,
 * clear of the message ids.
 */
public static class NoticeType
{
    public const int NGAckCampActRoleRank = (int)NET_ID_DEFINE.ID.AckCampActRoleRank;
    public const int NGAckCampActs = (int)NET_ID_DEFINE.ID.AckCampActs;
    public const int NGNtySelfTitle = (int)NET_ID_DEFINE.ID.AckSelfTitle;
    public const int NGAckCampRolesNum = (int)NET_ID_DEFINE.ID.AckCampRolesNum;
    public const int NGAckCampS2CRoleUpdate = 50432; // the session CampProxy.RetrunRolesShowInfo takes the ranked roles under
    public const int ShowErrorMsg_Msg = 0x7E00C4;
    public const int GSTNtySelfScore = (int)NET_ID_DEFINE.ID.NtySelfScore;
    public const int NGAckCampActCampRank = (int)NET_ID_DEFINE.ID.AckCampActCampRank;
    public const int NGAckCampCloseActs = (int)NET_ID_DEFINE.ID.AckCampCloseActs;
    public const int NGAckCampJoin = (int)NET_ID_DEFINE.ID.AckCampJoin;
    public const int NGAckRolesShowInfo = (int)NET_ID_DEFINE.ID.AckRolesShowInfo;
    public const int NGReqCampActs = 0x7E00C5;
    public const int NGAckCampFightSelect = (int)NET_ID_DEFINE.ID.AckCampFightSelect;
    public const int ShowErrorCodeMsg2DelayRemove = 1114117;
    public const int NGAckCampTurnItems = (int)NET_ID_DEFINE.ID.AckCampTurnItems;
    public const int NGAckCampTurnEvent = (int)NET_ID_DEFINE.ID.AckCampTurnEvent;
    public const int NGAckCampTurnRoll = (int)NET_ID_DEFINE.ID.AckCampTurnRoll;
    public const int NGAckCampFightSelf = (int)NET_ID_DEFINE.ID.AckCampFightSelf;
    public const int NGAckCampFightTargetInfo = 0x7E00C6;
    public const int NGAckCampFightTarget = (int)NET_ID_DEFINE.ID.AckCampFightTarget;
    public const int NGAckCampFightRecord = (int)NET_ID_DEFINE.ID.AckCampFightRecord;
    public const int NGAckCampActSelfRank = (int)NET_ID_DEFINE.ID.AckCampActSelfRank;
    public const int NGAckLeaguePveList = (int)NET_ID_DEFINE.ID.AckLeaguePveList;
    public const int NGAckFightLeaguePve = (int)NET_ID_DEFINE.ID.AckFightLeaguePve;
    public const int NGAckOpenLeaguePve = (int)NET_ID_DEFINE.ID.AckOpenLeaguePve;
}
