/*
 * Kinds of guild share text.
 */
public enum FightSRType
{
    BUILDING_UPGRADE = 1,
}
