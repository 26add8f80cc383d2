/*
 * Holds the strict battle guide and the tip guide behind a single instance created on first use.
 * The Load methods fetch both from Resources, and the getters hand them out afterwards. Until the
 * matching Load call succeeds, GetStrictGuideSegment returns null and GetTipGuide returns null.
 */
using UnityEngine;

namespace Battle
{
    public class BattleGuideMgr
    {
        private BattleGuide mBattleGuide;       //战斗指导对象
        private GuideTip mGuideTip;             //指导提示对象

        //////////////////////////////////////////////////////////////////////////
        //构造方法
        private BattleGuideMgr()
        {
            mBattleGuide = null;
            mGuideTip = null;
        }
        //实例属性
        private static BattleGuideMgr msInstance = null;
        public static BattleGuideMgr Instance
        {
            get
            {
                if (msInstance == null)
                {
                    msInstance = new BattleGuideMgr();
                }
                return msInstance;
            }
        }
        /// <summary>
        /// 加载一个预制体
        /// </summary>
        public void LoadStrictGuide()
        {
            // Resources.Load returns null when no asset of that name and type exists, which leaves
            // the strict guide unset.
            mBattleGuide = Resources.Load<BattleGuide>("BattleGuide");
        }
        /// <summary>
        /// 读取提示指导文件 -- 通过文件名称进行
        /// </summary>
        /// <param name="tipGuideId"></param>
        public void LoadTipGuide(string tipGuideId)
        {
            mGuideTip = Resources.Load<GuideTip>(tipGuideId);
        }

        /// <summary>
        /// 获得指导的段落配置
        /// </summary>
        public BattleGuide.Segment GetStrictGuideSegment(int reportIdx, int roundIdx)
        {
            if (mBattleGuide != null)
            {
                // Linear search that returns the first segment whose report and round both match.
                // With segments for (0,1) and (1,2), asking for report 1, round 2 returns the
                // second one; if nothing matches, the method returns null.
                foreach (BattleGuide.Segment seg in mBattleGuide.segmentArr)
                {
                    if (seg.triggerReportIdx == reportIdx &&
                        seg.triggerRoundIdx == roundIdx)
                    {
                        return seg;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// 获得指导提示
        /// </summary>
        public GuideTip GetTipGuide()
        {
            return mGuideTip;
        }
    }
}
