/*
 * Immediate action that forwards an actor id and a percentage to the HUD's AttachHPAbsorb.
 */
using UnityEngine;


namespace Battle
{
public class AttachHPAbsorbAction : HudAction
{
    public int mActorID{get;set;}
    public float mPercent{get;set;}

    public AttachHPAbsorbAction()
    {
    }

    protected override bool IsImmediateEnd()
    {
        return true;
    }

    protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
    {
        battleHudSys.AttachHPAbsorb(mActorID, mPercent);
    }
}
}
