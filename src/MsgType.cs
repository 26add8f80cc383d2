/*
 * Camp rank answers the camp rank window listens for, under the ids CampProxy passes them on
 * with: the camp ranking, the role ranking, and the close of the camp activities.
 */
public enum MsgType
{
    MSG_RP_GET_CAMP_RANK = (int)NET_ID_DEFINE.ID.AckCampActCampRank,
    MSG_RP_GET_CAMP_ACTIVITY_ROLE_RANK = (int)NET_ID_DEFINE.ID.AckCampActRoleRank,
    MSG_RP_GET_CAMP_RANK_SOCRE = (int)NET_ID_DEFINE.ID.AckCampCloseActs,
}
