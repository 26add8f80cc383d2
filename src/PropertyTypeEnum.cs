/*
 * Property ids of the battle report (SanGuo.Battle.Property.prop) whose changes are shown as a
 * percentage: the base stat group 6–12 that BattleSerializer accepts for Property.eType.
 */
public enum PropertyTypeEnum
{
    CurHp = 6,
    MaxHp = 7,
    Speed = 8,
    Attack = 9,
    Defense = 10,
    Critic = 11,
    Uncritic = 12,
}
