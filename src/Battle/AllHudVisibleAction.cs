/*
 * Immediate action that shows or hides the whole battle HUD according to visible.
 */
using UnityEngine;


namespace Battle
{
public class AllHudVisibleAction : HudAction
{
    public bool visible;
    public AllHudVisibleAction()
    {

    }

    protected override bool IsImmediateEnd()
    {
        return true;
    }
    protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
    {
        battleHudSys.SetHudVisible(visible);
    }
}
}
