/*
 * The answer to an equipment recycle request, which the recycling window listens for under its
 * message id.
 */
public static class EquipRecycleAck
{
    public const int ID = (int)NET_ID_DEFINE.ID.AckEquipRecycle;
}
