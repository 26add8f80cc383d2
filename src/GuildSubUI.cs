/*
 * Guild permissions (PowerSet ids) as GuildLobbyData.tleaderPermissionDic keys them.
 */
public enum GuildSubUI
{
    AddNew = 1,
    Give = 2,
}
