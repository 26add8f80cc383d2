/*
 * Camp activity bonus kinds a rank button shows (CampRankBtn).
 */
public enum ACT_TYPE
{
    BONUS_TYPE_WAR_CONTRIBUTE = 1,
    BONUS_TYPE_WAR_XY_CONS = 2,
    BONUS_TYPE_WAR_DOUTIAN = 3,
}
