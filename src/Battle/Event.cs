/*
 * A trigger point owned by one Action, holding the actions it releases when reported. Adding an
 * action also records this Event as one of that action's parents, which lets ActionTree wait for
 * every parent before running it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


namespace Battle
{
public class Event
{
    private static int msId = 0;
    private Action mOwnerAC;
    private int mId;

    private Event()
    {

    }

    public Event(Action ownerAC)
    {
        mId = msId++;
        mOwnerAC = ownerAC;
    }

    public int Id
    {
        get { return mId; }
    }

    public Action ownerAction
    {
        get { return mOwnerAC; }
    }

    public List<Action> triggeredActionList = new List<Action>();
    public void AddTriggeredAction(Action action, float delayTime, bool delayingEffectByTimeScale = true)
    {
        // This overload ignores a null action, while the one-argument overload throws.
        if (action == null)
        {
            return;
        }
        // A delay above 0.0001 seconds puts a DelayAction between this Event and the action: with
        // 0.5, this Event starts DelayAction(0.5), whose end Event triggers the action; smaller
        // delays link directly.
        if (delayTime > 0.0001f)
        {
            DelayAction da = new DelayAction(delayTime);
            da.effectByTimeScale = delayingEffectByTimeScale;
            da.GetEndEvent().AddTriggeredAction(action);
            AddTriggeredAction(da);
        }
        else
        {
            AddTriggeredAction(action);
        }
    }

    public void AddTriggeredAction(Action action)
    {
        if (action == null)
        {
            throw new UnityException("wrong!NULL!");
        }

        // An action cannot be triggered by its own Event.
        if (action == mOwnerAC)
        {
            throw new UnityException("wrong!");
        }

        // Repeated adds of the same action are ignored, so each pair has one parent link.
        if (!triggeredActionList.Contains(action))
        {
            triggeredActionList.Add(action);
            action.InsertParentEvent(mId, this);
        }
    }
}
}
