/*
 * Floats a number over an actor, with optional words before and after it. Unless the entry is
 * forever or queuing is turned off, the display is enqueued on a fly-word queue by id and priority
 * and runs later. onDequeue then builds the figure parameters, shows them at the actor's dummy
 * point and only then raises the end event.
 */
using UnityEngine;
using SanGuo.DB;

namespace Battle
{
    public class ShowFigureAction : HudAction
    {
        /// <summary>
        /// Saved by onDoAction because onDequeue may run later from the queue, without these
        /// arguments.
        /// </summary>
        private BattleSceneSys mBattleSceneSys;
        private BattleHudSys mBattleHudSys;

        public int actorId;
        public string preWordId;
        public string figurePrefix;
        public int figure;
        public SgnBeforeZero sgnBeforeZero;
        public bool showSgn = true;
        public bool showPercent;
        public string postWordId;

        public string flyWordStyle;
        public bool isForever;
        public string idWhenForever;

        public int queueId;
        public int queuePriority;

        /// <summary>
        /// Reused scratch vector for the (0, 15) pixel offset.
        /// </summary>
        Vector2 mTmpVec2;

        public int depth = 1;

        public bool isQueuedShow = true;

        public FlyWorldGradientType gradientColorType = FlyWorldGradientType.None;

        public Color Stroke = Color.white;

        public ShowFigureAction()
        {
            this.alignMode = CharacterCombination.AlignMode.Middle;
        }

        protected override bool IsImmediateEnd()
        {
            return false;
        }

        /// <summary>
        /// 飘字触发时的执行方法
        /// </summary>
        private void onDequeue()
        {
            MultiSegmentFly cfg = FlyWordCfgMgr.Instance.GetMultiSegmentFly(flyWordStyle);

            // An unknown style falls back to the status style so that the dummy point can still be
            // read.
            if(null == cfg){
                flyWordStyle = BattleGlobal.flyWordStyle_Status;
                cfg = FlyWordCfgMgr.Instance.GetMultiSegmentFly(flyWordStyle);
            }
            Transform trans = mBattleSceneSys.GetActorFixedTrans(actorId, cfg.actorDummyPoint);
            mTmpVec2.Set(0.0f, 15.0f);
            Vector2 flyPtOffsetPixel = mTmpVec2;
            FlyFigureParam param = new FlyFigureParam();
            param.preWordId = preWordId;
            param.figurePrefix = figurePrefix;
            if (showPercent)
            {
                // Percent values are stored scaled by 1000: 12345 becomes 12.345 and rounds to 12.
                param.figure = Mathf.RoundToInt(figure / 1000.0f);
            }
            else
            {
                param.figure = figure;
            }
            param.showSgn = showSgn;
            param.sgnBeforeZero = sgnBeforeZero;
            param.isPercent = showPercent;
            param.postWordId = postWordId;
            param.alignMode = alignMode;
            param.gradientColorType = gradientColorType;
            
            int closeToPixel;
            // Same per-prefix spacing lookup as for persistent figures; a prefix with no entry
            // uses 0.
            if(!BattleGlobal.battleFontCloseToDic.TryGetValue(figurePrefix,out closeToPixel)){
                closeToPixel = 0;
            }
            param.closeToPixel = closeToPixel;
            mBattleHudSys.ShowFigureAt3DPos(param, trans, flyPtOffsetPixel, flyWordStyle, depth, isForever, idWhenForever);
            // The end event fires only after the figure is shown, so a queued figure ends the
            // action only when the queue runs it.
            NotifyActionEventHappen(GetEndEvent());
        }

        /// <summary>
        /// Set to Middle by the constructor.
        /// </summary>
        public CharacterCombination.AlignMode alignMode;

        protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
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
