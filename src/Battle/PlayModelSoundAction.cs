/*
 * Holds an actor id and a sound id for a model sound and reports itself as ending immediately.
 */
using UnityEngine;

namespace Battle
{
    public class PlayModelSoundAction : Action
    {
        public int actorId;
        public int soundId;

        public PlayModelSoundAction() { }

        protected override bool IsImmediateEnd()
        {
            return true;
        }


        protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
        }
    }
}
