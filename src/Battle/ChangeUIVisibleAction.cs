/*
 * Immediate action that shows or hides the HUD's UI panel according to visible.
 */
using UnityEngine;

namespace Battle
{
public class ChangeUIVisibleAction : HudAction
{
    public bool visible;
    public ChangeUIVisibleAction()
    {

    }

    protected override bool IsImmediateEnd()
    {
        return true;
    }

    protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
    {
        battleHudSys.SetUIPanelVisible(visible);
    }
}
}
