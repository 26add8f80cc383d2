/*
 * Kinds of guild-war notices the chat carries (the notice's ID or dwType).
 */
public enum ChatNoticeId
{
    GuildBattle_NotifyRemain = 1,
    GuildBattle_NotifyPos = 2,
    GuildBattle_AllocateReward = 3,
}
