/*
 * Guild config (GuildBase) row ids the guild lobby reads. Each row's Value is the power-set type
 * that gives a duty (colonel, team leader, brain man) its permission. The protocol and data name no
 * ids for these rows; the ids below are kept clear of the GuildBase ids the client reads elsewhere.
 */
public static class putil
{
    public enum GUILD_BASE_ID
    {
        COLONEL = 201,
        TLEADER = 202,
        BRAINMAN = 203,
    }
}
