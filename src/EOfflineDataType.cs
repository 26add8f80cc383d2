/*
 * Keys of client cache entries: the NET_ID_DEFINE.ID of the answer whose bytes the entry holds.
 */
public enum EOfflineDataType
{
    OFFLINE_OFFICE = (int)NET_ID_DEFINE.ID.AckOfficeInfo,
}
