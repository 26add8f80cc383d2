using System.Collections.Generic;

namespace Battle
{
    /// <summary>
    /// Moves the battle camera along a story camera path (StoryCamDataMgr); the end event fires
    /// when the path is done, at once for an empty path or a battle without camera.
    /// </summary>
    public class ExecuteStoryCameraAction : SceneAction
    {
        public delegate int GetActorIdFromOrgRoleIdDelegate(SanGuo.Plot.RoleID orgRoleId);

        public int camResId;
        public GetActorIdFromOrgRoleIdDelegate getActorIdFromOrgRoleIdDel;

        protected override bool IsImmediateEnd()
        {
            return false;
        }

        private void onCameraFinish()
        {
            NotifyActionEventHappen(GetEndEvent());
        }

        protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            List<AnimCurvePos> path = StoryCamDataMgr.Instance.GetCamPath(camResId);
            if (path == null || path.Count == 0 || battleSceneSys.battleCamera == null)
            {
                onCameraFinish();
                return;
            }
            battleSceneSys.battleCamera.ModifyAndExecuteMoveAnim(path, onCameraFinish);
        }
    }
}
