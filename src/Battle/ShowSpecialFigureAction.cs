/*
 * Floats a text entry, chosen by text id, over an actor in a given fly-word style. It follows the
 * same flow as the numeric figure display: forever entries and unqueued ones show at once, others
 * wait on the fly-word queue, and the end event is raised from onDequeue after the text is shown.
 */
using UnityEngine;

namespace Battle
{
    public class ShowSpecialFigureAction : HudAction
    {
        public int actorId;
        public string textId;
        public int depth = 1;

        public string flyWordStyle;
        public bool isForever;
        public string idWhenForever;

        public int queueId;
        public int queuePriority;

        public bool isQueuedShow = true;

        private BattleSceneSys mBattleSceneSys;
        private BattleHudSys mBattleHudSys;

        Vector2 mTmpVec2;

        public ShowSpecialFigureAction()
        {
        }

        protected override bool IsImmediateEnd()
        {
            return false;
        }

        private void onDequeue()
        {
            // There is no fallback style here, so flyWordStyle must name an existing config.
            MultiSegmentFly cfg = FlyWordCfgMgr.Instance.GetMultiSegmentFly(flyWordStyle);
            Transform trans = mBattleSceneSys.GetActorFixedTrans(actorId, cfg.actorDummyPoint);
            mTmpVec2.Set(0.0f, 15.0f);
            Vector2 flyPtOffsetPixel = mTmpVec2;

            mBattleHudSys.ShowSpecialFigureAt3DPos(textId, trans, flyPtOffsetPixel, flyWordStyle, depth, isForever, idWhenForever);
            NotifyActionEventHappen(GetEndEvent());
        }

        protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            // Kept for onDequeue, which the queue may call after this method returns.
            mBattleSceneSys = battleSceneSys;
            mBattleHudSys = battleHudSys;
            if (isForever)
            {
                onDequeue();
            }
            else
            {
                if (isQueuedShow)
                {
                    FlyWordQueueMgr.Instance.GetFlyWordQueue(queueId).Enqueue(onDequeue, queuePriority);
                }
                else
                {
                    onDequeue();
                }
            }
        }
    }
}
