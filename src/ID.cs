/*
 * Invasion answers PlayerBreakoutWnd listens for, under the ids of their server messages
 * (NET_ID_DEFINE.ID); InvadeProxy passes each answer on under that id.
 */
public enum ID
{
    ACK_INVADE_WAVE_INFO = (int)NET_ID_DEFINE.ID.AckInvadeWaveInfo,
    ACK_INVADE_EVENT_INFO = (int)NET_ID_DEFINE.ID.AckInvadeEventInfo,
    ACK_INVADE_BASIC_INFO = (int)NET_ID_DEFINE.ID.AckInvadeBasicInfo,
    ACK_INVADE_GET_FIGHT_AWARD = (int)NET_ID_DEFINE.ID.AckInvadeGetFightAward,
    ACK_INVADE_FIGHT_AWARD_STATUS = (int)NET_ID_DEFINE.ID.AckInvadeFightAwardStatus,
}
