/*
 * Non-immediate action that waits delayTime seconds on the shared Timer, then reports its end
 * Event; Event and GetTimeEvent use it to space actions apart in time.
 */
using System;
using UnityEngine;


namespace Battle
{
public class DelayAction : Action
{
    public float delayTime;
    protected int mDelayId;

    public bool effectByTimeScale = true;

    public DelayAction()
    {
    }

    public DelayAction(float delayTimeParam)
    {
        delayTime = delayTimeParam;
    }

    protected override bool IsImmediateEnd()
    {
        return false;
    }

    private void onDelayFinish(object userData)
    {
        NotifyActionEventHappen(GetEndEvent());
    }

    protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
    {
         // The timer id is kept so onStop can cancel this wait.
         mDelayId = Timer.Instance.StartDelay(delayTime, effectByTimeScale, onDelayFinish);
    }
	
	/// <summary>
	/// Cancelling the pending timer means a stopped delay never releases its successors.
	/// </summary>
	protected override void onStop( BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
    {
		Timer.Instance.StopDelay(mDelayId);
    }
}
}
