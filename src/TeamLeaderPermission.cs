/*
 * Guild permissions (PowerSet ids) as GuildLobbyData.tleaderPermissionDic keys them.
 */
public enum TeamLeaderPermission
{
    manage_declaration = 1,
}
