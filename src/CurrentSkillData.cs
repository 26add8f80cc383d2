/*
 * Plain mutable holder with public fields and no logic; callers assign and read each field
 * directly.
 */
using SanGuo.DB;

public class CurrentSkillData
{
    // Skill types of the skill-tree rows; type 2 is the active skill throughout the skill files.
    public enum SkillType { SKILL = 2 }

    public SkillTree stree;

    public int level;

    public SkillTreeProxy.RoleSkill.OpenSate openstate;

    public Skill curskill;
    public Skill nextskill;

    public int leveLimitRole;
    public int leveLimitSkillPOS;
    public int preLevelLimit;

    /// <summary>
    /// Defaults to zero until a caller assigns it.
    /// </summary>
    public int curUsePoint;
}
