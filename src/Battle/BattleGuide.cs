/*
 * Inspector-set guide steps, each naming its trigger report and round, the skill to guide, a delay
 * and a text id.
 */
using UnityEngine;
using System;


namespace Battle
{
    /// <summary>
    /// 战斗指导内容
    /// </summary>
    public class BattleGuide : MonoBehaviour
    {
        /// <summary>
        /// Marked Serializable so that Unity can store the segment array on the component.
        /// </summary>
        [Serializable]
        public class Segment
        {
            public int triggerReportIdx;        //触发战报索引
            public int triggerRoundIdx;         //触发回合索引
            public int skillIdx;                //指导技能索引
            public float delayTime;             //延迟时间
            public string languageId;           //文本语言ID
        }

        public Segment[] segmentArr;
    }
}
