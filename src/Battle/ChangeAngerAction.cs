/*
 * Immediate action that updates an actor's anger bar on the HUD and, for the player's own heroes
 * and NPCs, gives HeroSkillMgr the anger value and whether the anger skill is available.
 */
using UnityEngine;
using SanGuo.Battle;


namespace Battle
{
public class ChangeAngerAction : HudAction
{
    public int actorId;
    public UnitEX unitEx;
    public int angerCount;
    public float angerPercent;
    public bool effect;
	public bool showAngerSkillReadyEffect;

    public ChangeAngerAction()
    {

    }

    protected override bool IsImmediateEnd()
    {
        return true;
    }

    protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
    {
        
        battleHudSys.SetAngryCount(actorId, angerPercent, effect,showAngerSkillReadyEffect);
        if (unitEx.unitType == UnitEX.UnitType.Hero || unitEx.unitType == UnitEX.UnitType.Npc)
        {
            if (unitEx.isSelf)
            {
                // With minAngerForAngerSkill at 100, an angerCount of 80 marks the skill
                // unavailable and 100 marks it available; unitEx is read without a null check, so
                // it must be set.
                bool isAngerable = angerCount >= unitEx.minAngerForAngerSkill;
                HeroSkillMgr.Instance.SetAnger(unitEx.uid, isAngerable);
                HeroSkillMgr.Instance.SetAngerValue(unitEx.uid, angerPercent);
            }
        }
    }
}
}
