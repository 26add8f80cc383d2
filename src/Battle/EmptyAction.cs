/*
 * Immediate action with no work of its own, used as a marker or join point whose Events order
 * other actions.
 */
using System;
using UnityEngine;


namespace Battle
{
public class EmptyAction : Action
{
    public EmptyAction()
    {
    }

    protected override bool IsImmediateEnd()
    {
        return true;
    }

    protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
    {
    }
}
}
