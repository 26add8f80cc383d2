/*
 * State bits of a hero skill button in battle (HeroSkillInfo.mStatus); several can be set at once.
 */
[System.Flags]
public enum HeroSkillItemStatus
{
    Selected = 1,
    Death = 2,
    Anger = 4,
    Forbid = 8,
    Spell = 16,
}
