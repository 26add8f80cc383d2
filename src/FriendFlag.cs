/*
 * State of a friend or search entry (its flag byte): nothing pending, or invited by this player.
 */
public enum FriendFlag : byte
{
    None = 0,
    InviteTo = 1,
}
