/*
 * Camp activity ids CampProxy.IsOpenCampAct tests.
 */
public enum WORLDMAP_TYPE
{
    GRAIN_BATTLE = 1,
    CAMPRES_BATTLE = 2,
    TURN_ACT = 3,
    CAMPPVP = 4,
    CAMPTHROUGH_ACT = 5,
}
