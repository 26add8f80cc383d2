/*
 * Notification ids of the arena screen. The answers ArenaProxy passes on keep the id of the
 * server message they came in (NET_ID_DEFINE.ID), so ArenaWnd matches them here under those ids;
 * the others are raised by the client itself and take ids from 0x7E0001 up, clear of the message
 * ids.
 */
public enum NotificationType
{
    ArenaMatchList = (int)NET_ID_DEFINE.ID.AckArenaInfo,
    ArenaReports = (int)NET_ID_DEFINE.ID.AckArenaReports,
    ArenaRanks = (int)NET_ID_DEFINE.ID.AckZoneRanks,
    ArenaBattle = (int)NET_ID_DEFINE.ID.AckArenaBattle,
    ArenaRobotBattle = (int)NET_ID_DEFINE.ID.AckArenaFightHighTartget,
    ArenaResult = (int)NET_ID_DEFINE.ID.AckArenaSingleRecordReport,
    ArenaPayTimes = (int)NET_ID_DEFINE.ID.AckPayFighttimes,
    ArenaZoneAlloc = 0x7E0001,
    ArenaPromptSpr = 0x7E0002,
    AddArmsPowerGold = 0x7E0003,
    SetArenaDefend = 0x7E0004,
}
