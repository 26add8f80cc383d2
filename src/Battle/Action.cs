/*
 * Base class for one node of the battle action graph: each Action owns a start Event and an end
 * Event, and it becomes runnable once every Event that triggers it has fired. Parent links are
 * kept twice, in a per-instance dictionary and in a static RelationInfo whose clone is consumed at
 * run time, and isInTraditionalMode picks which of the two RemoveParentEvent and IsReadyTrigger
 * use. DoAction reports the start Event, calls the subclass hook onDoAction, and reports the end
 * Event at once for immediate actions; the others report it later through NotifyActionEventHappen.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SanGuo.Battle;
using SanGuo.DB;


namespace Battle
{
/*
* 首先定义这个动作tree的术语
* 由一系列的Action和Event组成
* Action：做一个行为的动态过程（没有先后形成这样的东西），会有很多的public函数 ，让别人来操纵我
* Event:一个触发瞬间。动作都是为了达成一个目的，比如WholeAtkAction的开始和结束，对应一个Event。
*      由于ATK_SCOPE_TARGETS技能存在的可能，这两个Event会有很多个并行，这里并行的理解基础是事件
*      的触发本质上还是单线程的，所以会有先后顺序，不过是在时间上的极为细小的先后，认为这种先后
*      不会有逻辑上的先后
* 其中的relation relationship，表示的是Action和Event之间是如何联系起来的.
* ,A以Event State出现，触发的有可能是action或者event。A以Action State出现，能触发的只有其他的action
* 从这里出发，可以看看设计的动作是否符合这样的操作行为或者流程。
* 
* 需要把握的重点
* 游戏中的动作通过Action的联系能够组织起来，是动作array实现的基础
*/

public abstract class Action
{
    /// <summary>
    /// Shared counter behind mId; each constructed Action takes the next value, so ids are unique
    /// and increase in construction order.
    /// </summary>
    private static int msId = 0;
    private int mId;

    /// <summary>
    /// Copied into mFlag by each constructor, so SetFlagThatUsedForFutureAction must be called
    /// before the actions that should carry the flag are created; changing it later leaves existing
    /// actions unchanged.
    /// </summary>
    private static int msFlag = -1;
    private int mFlag;
    public bool willCheck;
    public bool hasTraversed;
    private bool mHasDelay;

    public delegate void ActionEventHappenDelegate(Event evt);
    protected ActionEventHappenDelegate mActionEventHappenEvent = null;
    /// <summary>
    /// Fallback callback that NotifyActionEventHappen uses only when the first one is null, and
    /// clears after that single use.
    /// </summary>
    protected ActionEventHappenDelegate mActionEventHappenEvent1 = null;

    private Event mStartEvent;
    private Event mEndEvent;
    Dictionary<string, DelayAction> mUserCreatedDelayActionDict;

    Dictionary<int, Event> mParentIdEventDict;

    /// <summary>
    /// Relations recorded by InsertParentEvent for every action built so far; CloneRelationInfo
    /// snapshots them into msClonedRelationInfo, which is the copy consumed outside traditional
    /// mode.
    /// </summary>
    static private RelationInfo msOrgRelationInfo = new RelationInfo();
    static public bool isInTraditionalMode = false;
    static RelationInfo msClonedRelationInfo;

    BattleSceneSys mBattleSceneSys;
    BattleHudSys mBattleHudSys;

    public Action()
    {
        mId = msId++;

        mFlag = msFlag;
        willCheck = true;

        mActionEventHappenEvent = null;

        mStartEvent = new Event(this);
        mEndEvent = new Event(this);

        mUserCreatedDelayActionDict = new Dictionary<string, DelayAction>();

        mParentIdEventDict = new Dictionary<int, Event>();
    }

    public bool HasDelay
    {
        get { return mHasDelay; }
        set { mHasDelay = value; }
    }
    /// <summary>
    /// 此方法意图是：设置传递给一个action构造函数的flag
    /// </summary>
    /// <param name="theFlag"></param>
    static public void SetFlagThatUsedForFutureAction(int theFlag)
    {
        msFlag = theFlag;
    }

    static public int futureFlag
    {
        get { return msFlag; }
    }

    public int flag
    {
        get { return mFlag; }
    }

    static public void CloneRelationInfo()
    {
        msClonedRelationInfo = new RelationInfo(msOrgRelationInfo);
    }
    static public void ClearOrgRelationInfo()
    {
        msOrgRelationInfo = new RelationInfo();
    }

    public int Id
    {
        get { return mId; }
    }


    public Event GetEndEvent()
    {
        if (mEndEvent == null)
        {
            mEndEvent = new Event(this);
        }
        return mEndEvent;
    }

    public Event GetStartEvent()
    {
        return mStartEvent;
    }

    // 目前的TimeEvent机制在设计时候没有考虑游戏时间对此的影响，为简单起见，仅为取了一个新的机制
    public Event GetTimeEvent(string timeEventId)
    {
        // Each id gets one zero-delay DelayAction started by this action's start Event, so
        // repeated calls with the same id return the same end Event, and ChangeDelayActionTime can
        // later set how long after the start it fires.
        DelayAction da;
        if (!mUserCreatedDelayActionDict.TryGetValue(timeEventId, out da))
        {
            da = new DelayAction(0);
            mStartEvent.AddTriggeredAction(da);
            mUserCreatedDelayActionDict.Add(timeEventId, da);
        }
        return da.GetEndEvent();
    }

    public virtual void ActionDelegate<T>(T arg0)
    {
        // The base version only clears HasDelay; AngerAttackAction keeps this by calling it before
        // its own work.
        HasDelay = false;
    }

    public void ChangeDelayActionTime(string timeEventId, float timeSinceActionStart)
    {
        DelayAction da;
        if (mUserCreatedDelayActionDict.TryGetValue(timeEventId, out da))
        {
            da.delayTime = timeSinceActionStart;
        }
    }

    protected virtual void AddTimeEvent(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
    {

    }

    public void InsertParentEvent(int parentEventId, Event parentEvent)
    {
        // Called from Event.AddTriggeredAction; Dictionary.Add throws on a repeated parent id,
        // which Event avoids by skipping actions already in its list.
        mParentIdEventDict.Add(parentEventId, parentEvent);
        msOrgRelationInfo.BuildRelation(parentEventId, Id);
    }

    public void RemoveParentEvent(int parentEventId)
    {
        // Traditional mode removes the link from this instance's own dictionary, which nothing
        // here restores; otherwise the link is removed from the cloned relations, leaving the
        // originals for the next CloneRelationInfo.
        if (isInTraditionalMode)
        {
            mParentIdEventDict.Remove(parentEventId);
        }
        else
        {
            msClonedRelationInfo.RemoveRelation(parentEventId, Id);
        }
    }

    public List<Event> DEBUG_GetParentEventList()
    {
        return new List<Event>(mParentIdEventDict.Values);
    }

    public bool IsReadyTrigger()
    {
        // Ready means no parent Events remain: an action triggered by two Events keeps waiting
        // after the first fires and becomes ready after the second.
        if (isInTraditionalMode)
        {
            return mParentIdEventDict.Count == 0;
        }
        return msClonedRelationInfo.hasNoAnyParentEvt(this.Id);
    }

    public bool IsEmmediateEndMode()
    {
        return IsImmediateEnd();
    }

    public void DoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys, ActionEventHappenDelegate actionEventHappenDelegate)
    {
        mBattleSceneSys = battleSceneSys;
        mBattleHudSys = battleHudSys;
		// Cleared on every run so an action stopped earlier can report its Events again.
		mHasStopped = false;
		
        // Subclasses link their time events here, before the start Event is reported, so anything
        // hanging off those delays is already connected when the start Event releases its actions.
        AddTimeEvent(battleSceneSys, battleHudSys);

        mActionEventHappenEvent = actionEventHappenDelegate;
        mActionEventHappenEvent1 = actionEventHappenDelegate;

        if (actionEventHappenDelegate != null)
        {
            // The start Event is reported before onDoAction, so actions waiting only on it are
            // queued first; ActionTree runs them later in the same queue drain.
            actionEventHappenDelegate(GetStartEvent());
        }
        onDoAction(battleSceneSys, battleHudSys);

        // Immediate actions finish inside this call; non-immediate ones must report their end
        // Event themselves through NotifyActionEventHappen, for example from a timer or HUD
        // callback.
        if (IsImmediateEnd() && actionEventHappenDelegate != null)
        {
            actionEventHappenDelegate(GetEndEvent());
        }
    }
    bool mHasStopped = false;

    protected void NotifyActionEventHappen(Event evt)
    {
        // After Stop, late callbacks such as a finishing timer are ignored, so a stopped action
        // never releases its successors.
        if (!mHasStopped)
        {
            if (mActionEventHappenEvent != null)
            {
                mActionEventHappenEvent(evt);
            }
            else if (mActionEventHappenEvent1 != null)
            {
                mActionEventHappenEvent1(evt);
                mActionEventHappenEvent1 = null;
            }
            else
            {
                // With no callback left, the action logs its type and leaves the battle: it closes
                // all windows except the top one, changes to the main scene and opens its window.
                Debug.LogWarning(this.GetType());
                Debug.Log("此处有异常，没有可执行回调");

                Game.GetUIManager().CloseAllWndExceptTop();
                Game.GetScenesManager().ChangeScene(MainScene.NAME, null);
                Game.GetUIManager().OpenWnd(MainSceneWnd.NAME);
            }
        }
    }

    public void Stop()
    {
		// The flag is set before onStop, so any notification raised during the subclass cleanup is
		// already suppressed.
		mHasStopped=true;
        // onStop receives the systems saved by the last DoAction, so they are null if the action
        // never ran.
        onStop(mBattleSceneSys, mBattleHudSys);
    }
    protected virtual void onStop(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
    {
    }

    protected abstract bool IsImmediateEnd();
    protected abstract void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys);
}
}
