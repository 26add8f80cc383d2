/*
 * Sets the shared story flags, swaps the light map when leaving, then either fades and waits or
 * ends at once. The HUD given to onDoAction is kept so onFadeFinish can start the reverse fade
 * before firing the end event.
 */
namespace Battle
{
    /// <summary>
    /// Starts or ends a story: the screen fades (unless fadeDown is off), the battle goes into or
    /// out of story mode and, on leaving, the light map and sky box may change.
    /// </summary>
    public class EnterOrExitStoryLineAction : Action
    {
        public bool enter;
        public bool fadeDown;
        public int reportIdx;
        public bool isBeforeReport;
        public bool willChangeLightMap;
        public int destLightMapIdx;
        public string destSkyBoxName;
        public float fadeTime = 0.5f;

        public EnterOrExitStoryLineAction(bool enter, bool fadeDown, int reportIdx, bool isBeforeReport)
        {
            this.enter = enter;
            this.fadeDown = fadeDown;
            this.reportIdx = reportIdx;
            this.isBeforeReport = isBeforeReport;
        }

        protected override bool IsImmediateEnd()
        {
            return false;
        }

        private void onFadeFinish(object userData)
        {
            if (battleHudSysOnFade != null)
            {
                // Fades back from dark with no callback, so the end event below does not wait for
                // this second fade.
                battleHudSysOnFade.Fade(false, fadeTime, false, null);
            }
            NotifyActionEventHappen(GetEndEvent());
        }

        private BattleHudSys battleHudSysOnFade;

        protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            // Exactly one of the two flags is true after this call.
            BattleGlobal.isInStoryLine = enter;
            BattleGlobal.isExitingStoryLine = !enter;
            // The light map changes only when leaving, and before any fade starts.
            if (!enter && willChangeLightMap)
            {
                battleSceneSys.ChangeLightMap(destLightMapIdx, destSkyBoxName);
            }
            if (fadeDown && battleHudSys != null)
            {
                battleHudSysOnFade = battleHudSys;
                battleHudSys.Fade(true, fadeTime, false, onFadeFinish);
            }
            else
            {
                // Without a fade or a HUD the action ends within this call, even though
                // IsImmediateEnd reports false.
                NotifyActionEventHappen(GetEndEvent());
            }
        }
    }
}
