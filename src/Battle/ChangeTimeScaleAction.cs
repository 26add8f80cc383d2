using UnityEngine;

namespace Battle
{
    /// <summary>
    /// Slows or speeds the battle: UseTimeScaleMultiple stores the current time scale and
    /// multiplies it by multiple, UseStoredTimeScale puts the stored one back.
    /// </summary>
    public class ChangeTimeScaleAction : Action
    {
        public enum ChangeTimeScaleMode
        {
            UseTimeScaleMultiple,
            UseStoredTimeScale,
        }

        private static float msStoredTimeScale = 1f;

        public ChangeTimeScaleMode changeTimeScaleMode;
        public float multiple = 1f;

        protected override bool IsImmediateEnd()
        {
            return true;
        }

        protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            switch (changeTimeScaleMode)
            {
                case ChangeTimeScaleMode.UseTimeScaleMultiple:
                    msStoredTimeScale = Time.timeScale;
                    Time.timeScale = msStoredTimeScale * multiple;
                    break;
                case ChangeTimeScaleMode.UseStoredTimeScale:
                    Time.timeScale = msStoredTimeScale;
                    break;
            }
        }
    }
}
