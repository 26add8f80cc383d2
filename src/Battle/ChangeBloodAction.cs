/*
 * Immediate action that sets an actor's health bar on the HUD, passing the health and absorb
 * percentages and whether to play an effect.
 */
using UnityEngine;


namespace Battle
{
public class ChangeBloodAction : HudAction
{
    public int actorId;
    public float percent;
    public float HPAbsorbPercent;
    public bool hasEffect;

    public ChangeBloodAction()
    {

    }

    protected override bool IsImmediateEnd()
    {
        return true;
    }

    protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
    {
        battleHudSys.SetBloodHudPercent(actorId, percent, HPAbsorbPercent,hasEffect);
    }
}
}
