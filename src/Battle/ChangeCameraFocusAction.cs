/*
 * Hands every focus setting to the scene system's camera focus change in one call. The action ends
 * when the scene system invokes onChangeCameraFocusFinish.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Battle
{
    public class ChangeCameraFocusAction : SceneAction
    {
        public bool isInstant;
        public float changeTime;
        public BattleCameraChangeFocusMode changeMode;
        /// <summary>
        /// Focus inputs are passed through unchanged: an entity, a fixed dummy point with a height
        /// offset, a list of actor ids, and an attacker with its attack animation.
        /// </summary>
        public CameraFocusEntity cameraFocusEntity;
        public List<int> focusActorIdList = new List<int>();
        public FixedPosition dummyPoint;
        public float heightOffset;
        public int attackerId;
        public string atkAnim;

        public ChangeCameraFocusAction()
        {
        }

        protected override bool IsImmediateEnd()
        {
            return false;
        }

        void onChangeCameraFocusFinish()
        {
            NotifyActionEventHappen(GetEndEvent());
        }

        protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            battleSceneSys.ChangeCameraFocus(cameraFocusEntity, dummyPoint, heightOffset, focusActorIdList, attackerId, atkAnim, isInstant, changeTime, changeMode, onChangeCameraFocusFinish);
        }

    }
}
