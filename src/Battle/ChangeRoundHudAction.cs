/*
 * Immediate action that shows curRound on the HUD, with InterCmdCtrl.maxround passed as the
 * maximum.
 */
using UnityEngine;

namespace Battle
{
public class ChangeRoundHudAction : HudAction
{

    public int curRound;
    public int maxRoundCount;

    public ChangeRoundHudAction()
    {
    }

    protected override bool IsImmediateEnd()
    {
        return true;
    }

    protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
    {
        battleHudSys.SetRoundInfo(curRound, InterCmdCtrl.maxround);
    }
}
}
