/*
 * Notifications of the blacklist and barbarian-invasion screens; windows compare notification.ID with
 * GetMessageId() of a member. Ids raised by the client itself run from 0x7E0001 up, clear of the message ids.
 * The blacklist window's members take the ids ChatProxy raises them under: a removal's answer, and the list's
 * answer that the window asks for as it starts. The invasion map's members take the ids InvadeProxy raises them under: new
 * waves, changed counts, the buff stage and the end under UIProto's BREAKOUT_ ids, a wave's boom
 * and the castle's hp under InvadeProxy's NOTIFY_WAVE_BOOM and NOTIFY_CITY_HP_CHANGE.
 */
public enum MessageId
{
    SPACE_AFFIRM_DELETE_BLACKLIST = SanGuo.Protocol.SendMsgID.LGTELLCHATUC_OP_REQ_DEL_BLACK,
    SPACE_AFFIRM_ADD_BLACKLIST = SanGuo.Protocol.SendMsgID.LGTELLCHATUC_OP_GET_BLACK_LIST,
    CHAT_CHANGE = 0x7E012D,
    CHAT_CHANGE4 = 0x7E012E,
    CHAT_CHANGE2 = 0x7E012F,
    CHAT_CHANGE3 = 0x7E0130,
    CHAT_GET_BREAKOUT_BARBIAN = 0x7E0131,
    BARBARIAN_NPC_BUILD = UIProto.BREAKOUT_ENGINEMY,
    BARBARIAN_NPC_INIT = UIProto.BREAKOUT_ENGLOADENEMY,
    BARBARIAN_NPC_DIE = 2097206,
    BARBARIAN_BOSS_HP_CHANGE = 2097207,
    BARBARIAN_WIN = UIProto.BREAKOUT_ENGOVER,
    BARBARIAN_LOST = UIProto.BREAKOUT_ENGOVERTIME,
    BARBARIAN_LUMBER_IN = UIProto.BREAKOUT_ENGINBUFF,
    BARBARIAN_BUILD_TIMES_CHANGE = 0x7E0139,
    BARBARIAN_WAVE_CHANGE = 0x7E013A,
    BARBARIAN_NPC_NUM = 0x7E013B,
}

public static class MessageIdExtensions
{
    public static int GetMessageId(this MessageId id)
    {
        return (int)id;
    }

    public static int GetMessageId(this ID id)
    {
        return (int)id;
    }
}
