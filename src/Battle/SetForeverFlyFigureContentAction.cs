/*
 * Replaces the content of a persistent fly figure, found by idWhenForever, with a newly built
 * FlyFigureParam and ends immediately.
 */
using UnityEngine;
using SanGuo.DB;

namespace Battle
{
    public class SetForeverFlyFigureContentAction : HudAction
    {
        public string idWhenForever;
        public string preWordId;
        public string figurePrefix;
        public int figure;
        public SgnBeforeZero sgnBeforeZero;
        /// <summary>
        /// Sign display and middle alignment are on unless configured otherwise.
        /// </summary>
        public bool showSgn = true;
        public string postWordId;
        public FlyWorldGradientType gradientType;
        public CharacterCombination.AlignMode alignMode = CharacterCombination.AlignMode.Middle;

        public SetForeverFlyFigureContentAction()
        {
        }

        protected override bool IsImmediateEnd()
        {
            return true;
        }


        protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            // A new param object is built on every run, so no state carries over between calls.
            FlyFigureParam param = new FlyFigureParam();
            param.preWordId = preWordId;
            param.figurePrefix = figurePrefix;
            param.figure = figure;
            param.showSgn = showSgn;
            param.sgnBeforeZero = sgnBeforeZero;
            param.postWordId = postWordId;
            param.alignMode = alignMode;
            param.gradientColorType = gradientType;
            int closeToPixel;
            // closeToPixel is looked up by figurePrefix in BattleGlobal.battleFontCloseToDic; a
            // prefix that is not in the table uses 0.
            if(!BattleGlobal.battleFontCloseToDic.TryGetValue(figurePrefix,out closeToPixel)){
                closeToPixel = 0;
            }
            param.closeToPixel = closeToPixel;
            battleHudSys.SetForeverFlyFigureContent(idWhenForever, param);
        }
    }
}
