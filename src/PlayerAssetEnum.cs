/*
 * Notification of a change of the player's VIP level, which the friend window listens for;
 * raised by the client, id from 0x7E0001 up.
 */
public enum PlayerAssetEnum
{
    PlayerVipEnum = 0x7E0146,
}
