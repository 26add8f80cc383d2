using UnityEngine;

namespace Battle
{
    /// <summary>
    /// Plays an animation that ends by itself on one actor. The named moments of the animation
    /// (GetTimeEvent("AtkHit1") …) fire at the times the actor's model gives for them; the end
    /// event fires when the animation is over, after which the actor may go on with another
    /// animation.
    /// </summary>
    public class UnLoopAnimAction : SceneAction
    {
        public int actorId;
        public string anim;
        public bool isCross;
        public float fadeLength;
        public bool canBeInterrupted = true;
        public bool willPlayAnimAfterUnLoopAnimFinish;
        public string animThatPlayAfterUnLoopAnimFinish = "Idle";

        private BattleSceneSys mBattleSceneSys;

        protected override bool IsImmediateEnd()
        {
            return false;
        }

        protected override void AddTimeEvent(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            BattleActor actor = battleSceneSys.GetActorFormId(actorId);
            if (actor == null)
            {
                return;
            }
            TimeEvent[] events = actor.GetAnimTimeEvents(anim);
            if (events == null)
            {
                return;
            }
            for (int i = 0; i < events.Length; i++)
            {
                ChangeDelayActionTime(events[i].timeEventId, events[i].timeSinceStart);
            }
        }

        private void onAnimFinish(int id)
        {
            if (willPlayAnimAfterUnLoopAnimFinish && mBattleSceneSys != null)
            {
                mBattleSceneSys.PlayLoopAnim(actorId, animThatPlayAfterUnLoopAnimFinish);
            }
            NotifyActionEventHappen(GetEndEvent());
        }

        protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            mBattleSceneSys = battleSceneSys;
            battleSceneSys.PlayUnLoopAnim(actorId, anim, isCross, fadeLength, onAnimFinish);
        }
    }
}
