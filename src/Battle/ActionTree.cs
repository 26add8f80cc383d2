/*
 * Runs one action graph from a root Event, using a FIFO queue of actions whose parent Events have
 * all fired. Execute only queues what the root Event releases; DoUpdate drains the queue, and
 * because each action reports its Events back through DoEventTriggeredActions, immediate actions
 * chain through the graph in one call while delayed ones enqueue their successors on a later call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


namespace Battle
{

/*
 * 本文件定义的
 * ActionTree代表一个树状分布的动作组织结构
 * 组成一棵树的每个节点叫做Action/动作节点/动作
 * 动作节点之间关联起来一般构成非树结构,判断出树结构了，是一件比较难的事情
 */
public class ActionTree
{

    Event mStartEvent;
    Queue<Action> mActionQueue;

    public ActionTree(Event evt)
    {
        mStartEvent = evt;
        mActionQueue = new Queue<Action>();
    }


    //执行这个ActionTree
    public void Execute()
    {
        // Clearing drops actions left over from an earlier run of this tree.
        mActionQueue.Clear();
        DoEventTriggeredActions(mStartEvent);
    }

    public void DoUpdate(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
    {
        // Actions queued while this loop runs are handled in the same call, because the count is
        // checked again on each pass.
        while (mActionQueue.Count > 0)
        {
            Action action = mActionQueue.Dequeue();
            action.DoAction(battleSceneSys, battleHudSys, DoEventTriggeredActions);
        }
    }

    private void DoEventTriggeredActions(Event evt)
    {
        int parentEventId = evt.Id;

        foreach(Action action in evt.triggeredActionList)
        {
            // Removing the link before the readiness check lets an action with several parents
            // wait until its last parent Event fires.
            action.RemoveParentEvent(parentEventId);

            if (action.IsReadyTrigger())
            {
                mActionQueue.Enqueue(action);
            }
        }
    }
    private void DebugPrint(Action ac)
    {
        Debug.Log(ac.GetType().ToString());
    }

    /// <summary>
    /// Walks backward from endAction through parent Events and logs every reached action, other
    /// than startAction, that has no parents and has willCheck set; hasTraversed is not reset here.
    /// </summary>
    public static void DebugCheck(Action startAction, Action endAction)
    {
        Stack<Action> actionStack = new Stack<Action>();
        actionStack.Push(endAction);
        while (actionStack.Count > 0)
        {
            Action curAction = actionStack.Pop();
            int curActionId = curAction.Id;
            if (curAction == startAction)
            {
                continue;
            }
            if (curAction.hasTraversed)
            {
                continue;
            }
            curAction.hasTraversed = true;

            List<Event> parentEvtList = curAction.DEBUG_GetParentEventList();
            if (parentEvtList.Count == 0)
            {
                if (curAction.willCheck)
                {
                    Debug.LogError(string.Format("Type = {0} , debugString = {1}", curAction.GetType().ToString(), curActionId));
                }
                continue;
            }
            foreach (Event evt in parentEvtList)
            {
                actionStack.Push(evt.ownerAction);
            }
        }
    }
}
}
