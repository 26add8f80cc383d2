/*
 * Client cache keys HeroProxy writes under: the NET_ID_DEFINE.ID of the answer whose bytes the
 * entry holds.
 */
public static class UIDefine
{
    public enum CACHE
    {
        ERCDT_RELEASE_HERO_LIST = (int)NET_ID_DEFINE.ID.AckHeroList,
    }
}
