/*
 * Sets up camera tracing by passing the trace entity, the traceBip flag and the actor id to the
 * scene system, and ends immediately.
 */
using UnityEngine;

namespace Battle
{
    public class ChangeCameraTraceAction : SceneAction
    {
        public CameraTraceEntity camTraceEnt;
        public bool traceBip;
        public int traceActorId;

        public ChangeCameraTraceAction()
        {
        }

        protected override bool IsImmediateEnd()
        {
            return true;
        }


        protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            battleSceneSys.ChangeCameraTrace(camTraceEnt, traceBip, traceActorId);
        }

    }
}
