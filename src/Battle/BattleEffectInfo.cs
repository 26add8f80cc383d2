/*
 * Describes one effect to play: the actor it starts from, its start and destination configs, and
 * either a fixed world target or a target actor and camp. It carries no behaviour of its own.
 */
using UnityEngine;

using Battle;

namespace Battle
{
    /// <summary>
    /// effect数据结构
    /// </summary>
    public class BattleEffectInfo
    {
        public int actorId;           //角色Id
        public EffectStartConfig effectStartCfg = new EffectStartConfig();
        public EffectDestConfig effectDestCfg = new EffectDestConfig();

        public bool useDestPos;       //使用destPos? 如果是，则Actor无视 effectDestCfg
        public Vector3 destPos;       //useDestPos为true时有意义,目标地点

        public float rotAngleWhenSceneEffect;//当effectStartCfg.effectStartPosType == EffectStartPosType.Scene和effectDestCfg.effectDestPosType == EffectDestPosType.Scene时有意义
        public int destActorId;         //作用对象id，当effectDestCfg.effectDestPosType = EffectDestPosType.Actor时使用 
        public Camp destCamp;           //特效挂向目标的阵营.

        public bool onlyRunOneInOneActor; //是否只能在Actor上运行一次
    }
}
