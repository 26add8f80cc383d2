namespace Battle
{
    /// <summary>
    /// Fades the screen to dark, or back from dark, over fadeTime seconds.
    /// </summary>
    public class MakeCameraFadeAction : HudAction
    {
        public bool fadeToDark;
        public float fadeTime;
        public bool effectByTimeScale = true;

        protected override bool IsImmediateEnd()
        {
            return false;
        }

        private void onFadeFinish(object userData)
        {
            NotifyActionEventHappen(GetEndEvent());
        }

        protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            battleHudSys.Fade(fadeToDark, fadeTime, effectByTimeScale, onFadeFinish);
        }
    }
}
