/*
 * One talent skill of a hero: its TalentSkill table id and whether it is open; the talent
 * property sums count only the open ones.
 */
public class TalentSkillData
{
    public int skillID;
    public bool skillOpen;
}
