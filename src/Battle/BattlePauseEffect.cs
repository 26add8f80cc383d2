/*
 * Immediate action that pauses battle effects in the scene system for the given attackerID.
 */
using UnityEngine;


namespace Battle
{
class BattlePauseEffect : HudAction
{
    public int attackerID; 

    public BattlePauseEffect()
    {

    }

    protected override bool IsImmediateEnd()
    {
      return true;
    }

    protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
    {
      battleSceneSys.BattlePauseEffect(attackerID);
    }
}
}
