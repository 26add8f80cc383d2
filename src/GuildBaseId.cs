/*
 * Rows of the GuildBase table: the flag colours, shapes, badges and badge colours (23, 24, 25,
 * 46, as the flag screens read them), the guild list page size, the name length limit and the
 * cost of founding a guild.
 */
public enum GuildBaseId
{
    GuildFlagColor = 23,
    GuildFlagShape = 24,
    GuildFlagBadge = 25,
    GuildFlagBadgeColor = 46,
    EveryPageCountOfServer = 1,
    CreateNameNum = 2,
    FoundGuildCost = 3,
}
