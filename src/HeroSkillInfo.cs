/*
 * One hero's skill button in battle as HeroSkillMgr keeps it: the hero, its anger and the state
 * bits HeroSkillUI shows.
 */
public class HeroSkillInfo
{
    public uint mHeroID;
    public float mAngerValue;
    public HeroSkillItemStatus mStatus;
}
