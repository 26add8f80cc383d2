/*
 * Rows of the GuildBase table for the guild beast: its monster and its reward.
 */
public enum BOSS_MONSTER_BASE_TYPE
{
    BOSS_MONSTER_BASE_TYPE_MONSTERID = 1,
    BOSS_MONSTER_BASE_TYPE_REWARD = 2,
}
