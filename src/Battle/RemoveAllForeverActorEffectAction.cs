/*
 * Removes each effect in actorEffectList from the actor in the scene and from the forever-effect
 * record, ending at once.
 */
using System.Collections.Generic;

namespace Battle
{
    /// <summary>
    /// Stops every forever effect listed for an actor (as recorded when the action was built).
    /// </summary>
    public class RemoveAllForeverActorEffectAction : SceneAction
    {
        public int actorId;
        public List<string> actorEffectList;

        protected override bool IsImmediateEnd()
        {
            return true;
        }

        protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            // A null list means there is nothing to remove.
            if (actorEffectList == null)
            {
                return;
            }
            // Loops over a copy, so the loop is not broken should a Remove change actorEffectList
            // while it runs.
            List<string> effects = new List<string>(actorEffectList);
            foreach (string effectId in effects)
            {
                battleSceneSys.RemoveActorEffect(actorId, effectId);
                ForeverActorEffectIdRecorder.Instance.Remove(actorId, effectId);
            }
        }
    }
}
