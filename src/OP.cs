/*
 * Guild leave operations in a guild member answer (GuildProxy).
 */
public enum OP
{
    EQuit = 1,
    EExit = 2,
}
