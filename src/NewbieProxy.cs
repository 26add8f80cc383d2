/*
 * Notification id for the start of the newbie (tutorial) flow; windows that must not stay open
 * over it close when it is raised. A client-side id, kept clear of the message and notification
 * ids in use.
 */
public class NewbieProxy
{
    public const int START_NEWBIE = 0x7D0101;
}
