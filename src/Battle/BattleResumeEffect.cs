/*
 * Immediate action that resumes battle effects in the scene system for the given attackerID, the
 * counterpart of BattlePauseEffect.
 */
using UnityEngine;


namespace Battle
{
internal class BattleResumeEffect : HudAction
{
    public int attackerID;

    public BattleResumeEffect()
    {

    }

    protected override bool IsImmediateEnd()
    {
        return true;
    }
    protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
    {
        battleSceneSys.BattleResumeEffect(attackerID);
    }
}
}
