/*
 * Notification FriendProxy raises for the main menu guide; raised by the client, id from 0x7E0001 up.
 */
public static class MainGameGuide
{
    public const int MainMenuGuide = 0x7E0140;
}
