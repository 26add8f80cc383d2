/*
 * Session id of the snowman formation-list request, so SnowManProxy knows the answer is its own.
 */
public enum PVPType
{
    PVPTYPE_SNOW = 0x7E0144,
}
