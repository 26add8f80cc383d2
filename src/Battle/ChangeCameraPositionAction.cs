/*
 * Drives a camera move animation from a list of relative position steps, each tied to a coordinate
 * system and to target actors. The move runs only while the battle camera is in its special mode;
 * otherwise the action ends straight away.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Battle
{
    public class RelativeAnimCurvePos
    {
        public bool isInstant;
        public float changeTime;
        public Vector3 relPosition;
        public CoordinateSystem coordinateSys;
        public List<int> targetActorIdList = new List<int>();
        public int attackActorId;
        public bool willZoom;

        /// <summary>
        /// Copies every field and builds a new target id list, so changing the clone's list leaves
        /// this one untouched.
        /// </summary>
        public RelativeAnimCurvePos Clone()
        {
            RelativeAnimCurvePos ret = new RelativeAnimCurvePos();
            ret.isInstant = isInstant;
            ret.changeTime = changeTime;
            ret.relPosition = relPosition;
            ret.coordinateSys = coordinateSys;
            ret.attackActorId = attackActorId;
            ret.willZoom = willZoom;
            foreach (var id in targetActorIdList)
            {
                ret.targetActorIdList.Add(id);
            }
            return ret;
        }
    }

    public class ChangeCameraPositionAction : SceneAction
    {
        public List<RelativeAnimCurvePos> relativePosList = new List<RelativeAnimCurvePos>();

        public ChangeCameraPositionAction()
        {
        }

        protected override bool IsImmediateEnd()
        {
            return false;
        }

        private void onChangeCameraFocusFinish()
        {
            NotifyActionEventHappen(GetEndEvent());
        }

        protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            // Outside special mode nothing moves, but the end event is still raised at once.
            if(!battleSceneSys.battleCamera.isInSpecialMode){
                NotifyActionEventHappen(GetEndEvent());
                return;
            }
            battleSceneSys.ModifyAndExecuteCameraMoveAnim(relativePosList, onChangeCameraFocusFinish);
        }
    }
}
