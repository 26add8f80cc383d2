/*
 * Immediate action that passes mRound to the HUD's ChangeStarEstimate.
 */
using UnityEngine;
using SanGuo.Battle;

namespace Battle
{
public class ChangeStarEstimate : HudAction
{

    public int mRound;


    public ChangeStarEstimate()
    {
    }

    protected override bool IsImmediateEnd()
    {
        return true;
    }

    protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
    {
        battleHudSys.ChangeStarEstimate(mRound);
    }
}
}
