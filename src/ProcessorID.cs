/*
 * Server messages PlayerLvUpProxy handles: the player's level-up notice.
 */
public static class ProcessorID
{
    public const int NGNtyLevelUp_PD = (int)NET_ID_DEFINE.ID.GSNtyUpdateRoleLevel;
}
