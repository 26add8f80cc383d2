/*
 * Guild permissions (PowerSet ids) as GuildLobbyData.tleaderPermissionDic keys them, under the
 * names the member screens use.
 */
namespace SanGuo.Core
{
    public enum GuildPos
    {
        GuildPosLWCZ = 1,
        GuildPosTRCY = 2,
    }
}
