/*
 * Answers to a friend request, as the ack cmd carries them (FriendProxy).
 */
public enum FriendReply
{
    Agree = 0,
    Refuse = 1,
    AllRefuse = 2,
}
