/*
 * Values of hero table columns that screens compare against: the GiftType of a HeroGift row,
 * 1 for an ordinary gift and 2 for a hero's special one (the one ShowPurpleHeroInfo picks).
 */
public static class HeroDB
{
    public enum GiftType
    {
        NOMAL = 1,
        SPECIAL = 2,
    }
}
