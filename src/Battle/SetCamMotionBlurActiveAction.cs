namespace Battle
{
    /// <summary>
    /// Turns the battle camera's motion blur on or off.
    /// </summary>
    public class SetCamMotionBlurActiveAction : SceneAction
    {
        public bool active;

        protected override bool IsImmediateEnd()
        {
            return true;
        }

        protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            if (battleSceneSys.battleCamera != null)
            {
                battleSceneSys.battleCamera.SetScreenEffectActive(active);
            }
        }
    }
}
