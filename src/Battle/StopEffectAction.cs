/*
 * Removes one effect from an actor in the scene and drops it from the forever-effect record,
 * ending at once.
 */
namespace Battle
{
    /// <summary>
    /// Stops an effect that runs on an actor.
    /// </summary>
    public class StopEffectAction : SceneAction
    {
        public int actorId;
        public string effectId;

        protected override bool IsImmediateEnd()
        {
            // True: the action ends as soon as the effect is removed.
            return true;
        }

        protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            battleSceneSys.RemoveActorEffect(actorId, effectId);
            ForeverActorEffectIdRecorder.Instance.Remove(actorId, effectId);
        }
    }
}
