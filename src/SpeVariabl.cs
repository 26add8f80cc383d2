/*
 * Rows of the SpeBase table the special shop reads: the VIP level and the player level it
 * opens at, and the time it stays open after a manual refresh.
 */
public enum SpeVariabl
{
    OpenLevel = 1,
    OpenVIP = 3,
    ManualLevel = 5,
}
