/*
 * Child index of the limited recruit skill list from which the gift skills start.
 */
public enum LimitRecruitType
{
    SkillLevel = 1,
}
