using UnityEngine;

namespace Battle
{
    /// <summary>
    /// A speech bubble over a story role for timeSpan seconds. The show-finish event fires when
    /// the bubble has shown, the end event right after.
    /// </summary>
    public class ShowSayTipAction : HudAction
    {
        private static int msTipId = 0;

        public int actorId;
        public string text;
        public float timeSpan;
        public Vector2 offset = new Vector2(0f, 60f);

        private Event mShowFinishEvt;

        public ShowSayTipAction()
        {
            mShowFinishEvt = new Event(this);
        }

        public Event GetShowFinishEvent()
        {
            return mShowFinishEvt;
        }

        protected override bool IsImmediateEnd()
        {
            return false;
        }

        private void onShowFinish(int id)
        {
            NotifyActionEventHappen(mShowFinishEvt);
            NotifyActionEventHappen(GetEndEvent());
        }

        protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            Transform followTrans = battleSceneSys.GetActorFixedTrans(actorId, FixedPosition.ActorHeadTop);
            battleHudSys.ShowSayTipAt3DPos(msTipId++, text, timeSpan, followTrans, offset, onShowFinish);
        }
    }
}
