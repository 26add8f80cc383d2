/*
 * Notifications of the blacklist and barbarian-invasion screens, raised by the client itself;
 * windows compare notification.ID with GetMessageId() of a member. Ids from 0x7E0001 up, clear of
 * the message ids.
 */
public enum MessageId
{
    SPACE_AFFIRM_DELETE_BLACKLIST = 0x7E012B,
    SPACE_AFFIRM_ADD_BLACKLIST = 0x7E012C,
    CHAT_CHANGE = 0x7E012D,
    CHAT_CHANGE4 = 0x7E012E,
    CHAT_CHANGE2 = 0x7E012F,
    CHAT_CHANGE3 = 0x7E0130,
    CHAT_GET_BREAKOUT_BARBIAN = 0x7E0131,
    BARBARIAN_NPC_BUILD = 0x7E0132,
    BARBARIAN_NPC_INIT = 0x7E0133,
    BARBARIAN_NPC_DIE = 0x7E0134,
    BARBARIAN_BOSS_HP_CHANGE = 0x7E0135,
    BARBARIAN_WIN = 0x7E0136,
    BARBARIAN_LOST = 0x7E0137,
    BARBARIAN_LUMBER_IN = 0x7E0138,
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
