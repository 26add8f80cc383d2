/*
 * Module ids CampResProxy sends with a formation-info request for the three mine camps, so the
 * answer tells which camp's defenders it carries.
 */
public enum EBattleType
{
    BT_Mine_Camp_1 = 1,
    BT_Mine_Camp_2 = 2,
    BT_Mine_Camp_3 = 3,
}
