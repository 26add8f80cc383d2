/*
 * Starts a story sound through the audio manager, passing only soundId and delay from the fields.
 */
namespace Battle
{
    /// <summary>
    /// Plays a story sound after delay seconds.
    /// </summary>
    public class PlayPlotSoundAction : Action
    {
        public int soundId;
        public bool is3D;
        public float volume = 1f;
        public int channel;
        public float delay;

        /// <summary>
        /// True, so the action does not wait for the sound or its delay to end.
        /// </summary>
        protected override bool IsImmediateEnd()
        {
            return true;
        }

        protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            Game.GetAudioManager().PlayUIAudio(soundId, delay);
        }
    }
}
