/*
 * Session id of the role-profile request the chat search sends (UIChatFind, 41217), so RankProxy
 * knows the answer is for the chat.
 */
public static class MyColorData
{
    public const uint CHATRANKROLE_SESSIONID = 41217u;
}
