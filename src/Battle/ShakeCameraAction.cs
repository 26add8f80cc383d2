namespace Battle
{
    /// <summary>
    /// Shakes the battle camera cycleCount times of cycleTime seconds, up to maxAmplitude.
    /// </summary>
    public class ShakeCameraAction : SceneAction
    {
        public float maxAmplitude;
        public float cycleTime;
        public int cycleCount;

        protected override bool IsImmediateEnd()
        {
            return false;
        }

        private void onShakeFinish()
        {
            NotifyActionEventHappen(GetEndEvent());
        }

        protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            battleSceneSys.ShakeCamera(maxAmplitude, cycleTime, cycleCount, onShakeFinish);
        }
    }
}
