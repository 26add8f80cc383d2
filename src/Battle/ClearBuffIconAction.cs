/*
 * Immediate action that removes the buff icons shown for one actor on the HUD.
 */
using UnityEngine;


namespace Battle
{
public class ClearBuffIconAction : HudAction
{

    public int actorId;

    public ClearBuffIconAction()
    {
    }

    protected override bool IsImmediateEnd()
    {
        return true;
    }

    protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
    {
        battleHudSys.ClearBuffIcon(actorId);
    }
}
}
