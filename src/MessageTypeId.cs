/*
 * The camp rank window's own-rank answer, under the id CampProxy passes it on with.
 */
public enum MessageTypeId
{
    MSG_RES_CAMP_RANK = (int)NET_ID_DEFINE.ID.AckCampActSelfRank,
}
