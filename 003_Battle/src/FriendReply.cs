/*
 * Answers to a friend request, as the ack cmd carries them (FriendProxy).
 */
public enum FriendReply
{
    Agree = 1,
    Refuse = 2,
    AllRefuse = 3,
}
