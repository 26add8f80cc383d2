/*
 * Floats styled text over an actor, or updates treasure counters instead. Display runs at once for
 * forever or unqueued entries and otherwise through the fly-word queue. onDequeue then either
 * bumps the counter for TreasureId or shows the text with custom size, style, gradient and stroke,
 * and in both cases raises the end event. Treasure counters live in
 * InterCmdCtrl.sInstance.mGetTRDataDic and are refreshed through ShowTR on every blood-and-anger
 * HUD part.
 */
using UnityEngine;
using SanGuo.DB;

namespace Battle
{
    public class ShowSpecialTextAction : HudAction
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

        public int frontCustomSize;
        public FontStyle frontStyle;

        public bool applyCustomGradient;
        public Color gradientTopColor;
        public Color gradientBottomColor;

        public bool strokeCustomEffect;
        public UILabel.Effect strokeEffectStyle;
        public Color strokeColor;
        /// <summary>
        /// Marks treasure text: showing it resets the counter keyed by this actorId before the text
        /// appears.
        /// </summary>
        public bool Treasure=false;
        /// <summary>
        /// 宝物累计需要增加的BUFFID(传入宝物的数据库Id就可以)
        /// </summary>
        public int TreasureId;

        

        public ShowSpecialTextAction()
        {
            // Defaults are a bold italic font and a white gradient at both ends.
            frontStyle = FontStyle.BoldAndItalic;
            gradientTopColor = Color.white;
            gradientBottomColor = Color.white;
        }

        protected override bool IsImmediateEnd()
        {
            return false;
        }
        /// <summary>
        /// have 文字特殊技能
        /// </summary>
        private void onDequeue()
        {
            // A nonzero TreasureId only increments its counter and refreshes the HUD parts; no
            // text is shown. The entry must already exist, because it is read before it is
            // written.
            if (TreasureId != 0)
            { 
                //首先保存阵营宝物感叹号显示需要增加的BUFF数据
                
                InterCmdCtrl.sInstance.mGetTRDataDic[(uint)TreasureId] = InterCmdCtrl.sInstance.mGetTRDataDic[(uint)TreasureId] + 1;
                
                //第二 没次都获取一下展示线上的ID
                foreach (int key in InterCmdCtrl.sInstance.mBattleHudSys.pBloodAngryPartDic.Keys)
                {
                    // ShowTR is called with each part's own key, so every part refreshes its own
                    // display.
                    InterCmdCtrl.sInstance.mBattleHudSys.pBloodAngryPartDic[key].ShowTR((uint)key);
                }
            }
            else 
            {
                //宝物单个显示感叹号逻辑 如果当前或在增加后触发宝物则直接干掉BUFF增加
                if (Treasure && InterCmdCtrl.sInstance.mGetTRDataDic.ContainsKey((uint)actorId))
                {
                    InterCmdCtrl.sInstance.mGetTRDataDic[(uint)actorId] = 0;
                    foreach (int key in InterCmdCtrl.sInstance.mBattleHudSys.pBloodAngryPartDic.Keys)
                    {
                        InterCmdCtrl.sInstance.mBattleHudSys.pBloodAngryPartDic[key].ShowTR((uint)key);
                    }
                }
                // As with the special figure, flyWordStyle needs an existing config, since there
                // is no fallback.
                MultiSegmentFly cfg = FlyWordCfgMgr.Instance.GetMultiSegmentFly(flyWordStyle);
                Transform trans = mBattleSceneSys.GetActorFixedTrans(actorId, cfg.actorDummyPoint);
                mTmpVec2.Set(0.0f, 15.0f);
                Vector2 flyPtOffsetPixel = mTmpVec2;

                mBattleHudSys.ShowSpecialTextAt3DPos(textId, trans, flyPtOffsetPixel, flyWordStyle, depth, isForever, idWhenForever, frontCustomSize, frontStyle,
                    applyCustomGradient, gradientTopColor, gradientBottomColor,
                    strokeCustomEffect, strokeEffectStyle, strokeColor ,Treasure);
            }
            NotifyActionEventHappen(GetEndEvent());
        }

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
