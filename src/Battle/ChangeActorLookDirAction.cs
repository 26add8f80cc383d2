/*
 * Turns an actor to face a target point chosen by mode: the average of configured camp spots, the
 * average position of other actors, a step along a camp's forward direction, or the camera
 * position on the ground plane. The point goes to the scene system's look-direction change, and
 * the action ends when that change calls back.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Battle
{
    /// <summary>
    /// Addresses a spot by camp and by index within that camp; GetActorSpotPos resolves it to a
    /// world position.
    /// </summary>
    public class ScenePointInfo
    {
        public Camp camp;
        public int spotIdx;
    }

    public class ChangeActorLookDirAction : SceneAction
    {
        public int actorId;
        public List<ScenePointInfo> destPointInfoList = new List<ScenePointInfo>();
        public List<int> destActorIdList = new List<int>();
        public bool isInstant;
        public ChangeActorDirMode changeActorDirMode;

        /// <summary>
        /// Read only in UseCampForward mode.
        /// </summary>
        public Camp campThatUsedItsForward;

        public ChangeActorLookDirAction()
        {
        }

        protected override bool IsImmediateEnd()
        {
            return false;
        }

        public void onChangeActorLookDirFinish(int actorId)
        {
            NotifyActionEventHappen(GetEndEvent());
        }

        /// <summary>
        /// use 'ScenePointInfo' or 'actorId' to change actor's look direction
        /// </summary>
        /// <param name="battleSceneSys"></param>
        /// <param name="battleHudSys"></param>
        protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            Vector3 avgPos = Vector3.zero;
            Vector3 targetPos;
            switch (changeActorDirMode)
            {
                case ChangeActorDirMode.UseScenePointInfo:
                    {
                        // Centroid of the listed spots; e.g. spots at (0,0,0) and (4,0,2) give
                        // (2,0,1). The list must hold at least one entry, since the sum is divided
                        // by its count.
                        int pointsNum = destPointInfoList.Count;
                        for (int i = 0; i < pointsNum; ++i)
                        {
                            Vector3 scenePt = battleSceneSys.GetActorSpotPos(destPointInfoList[i].camp, destPointInfoList[i].spotIdx);
                            avgPos += scenePt;
                        }
                        targetPos = avgPos / pointsNum;
                    }
                    break;
                case ChangeActorDirMode.UseActorId:
                    {
                        // Same averaging over the current positions of the listed actors, so the
                        // actor faces the middle of the group.
                        int pointsNum = destActorIdList.Count;
                        for (int i = 0; i < pointsNum; ++i)
                        {
                            Vector3 scenePt = battleSceneSys.GetActorPos(destActorIdList[i]);
                            avgPos += scenePt;
                        }
                        targetPos = avgPos / pointsNum;
                    }
                    break;
                case ChangeActorDirMode.UseCampForward:
                    {
                        Vector3 forward = battleSceneSys.GetCampForward(campThatUsedItsForward);
                        Vector3 selfPos = battleSceneSys.GetActorPos(actorId);
                        // A point one forward vector ahead of the actor, so it ends up facing
                        // along the camp's forward direction rather than at any target.
                        targetPos = selfPos + forward;
                    }
                    break;
                case ChangeActorDirMode.FaceCamera:
                    {
                        targetPos = battleSceneSys.battleCamera.GetComponent<Camera>().transform.position;
                        // Height is flattened to zero so the target sits on the ground plane under
                        // the camera.
                        targetPos.y = 0;
                    }
                    break;
                // Any other mode falls back to the world origin.
                default: targetPos = Vector3.zero; break;
            }
            battleSceneSys.ChangeLookDirection(actorId, targetPos, isInstant, false, 0.0f, onChangeActorLookDirFinish);
        }
    }
}
