/*
 * Drives action graphs for a battle: Init stores the scene, HUD and command center once, Launch
 * fetches the next ActionTree from the command center and starts it, and DoUpdate advances it on
 * each call. Launch snapshots the shared relation info first, so each tree consumes parent links
 * from a fresh copy. Stop and Restore drop the current tree, and UnInit releases the references so
 * Init can run again.
 */
using System;
using UnityEngine;
using SanGuo.Battle;


namespace Battle
{
public class Executor
{

    BattleSceneSys mBattleSceneSys;
    BattleHudSys mBattleHudSys;

    IBattleCommandCenter mBattleCommandCenter;

    //当前动作树
    ActionTree mCurActionTree;

    readonly Vector3 mTmpVec3;
    bool mInited;

    public Executor()
    {
        mTmpVec3 = new Vector3(0, 0, 0);
        mCurActionTree = null;
        mInited = false;
    }

    public bool Inited { get { return mInited; } }

    public void Init(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys, IBattleCommandCenter commandCenter)
    {
        // Calling Init again without UnInit keeps the first set of systems.
        if (mInited) return;
        mBattleCommandCenter = commandCenter;
        mBattleSceneSys = battleSceneSys;
        mBattleHudSys = battleHudSys;
        HudActorIdMgr.hudActorCommonIdCount = 0;
        mInited = true;
    }

    public void Restore()
    {
        mBattleCommandCenter.Restore();
        HudActorIdMgr.hudActorCommonIdCount = 0;
		mCurActionTree = null;
    }

    public void Stop()
    {
        mCurActionTree = null;
    }

    public void UnInit()
    {
        if (!mInited) return;
        HudActorIdMgr.hudActorCommonIdCount = 0;
        mBattleSceneSys = null;
        mBattleHudSys = null;
        mBattleCommandCenter = null;
        mInited = false;
    }

    //执行ActionTree,由BattleManager提供调用的条件
    public void Launch()
    {
        if (!mInited) return;
        // Must come before Execute, because outside traditional mode RemoveParentEvent works on
        // the cloned relations.
        Action.CloneRelationInfo();
        mCurActionTree = mBattleCommandCenter.GetNextActionTree();
        if (mCurActionTree != null)
            mCurActionTree.Execute();
    }


    public void DoUpdate()
    {
        if (!mInited) return;
        if (mCurActionTree != null)
        {
            mCurActionTree.DoUpdate(mBattleSceneSys, mBattleHudSys);
        }
    }
}
}
