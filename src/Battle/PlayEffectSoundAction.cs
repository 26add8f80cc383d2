/*
 * Plays a skill effect sound identified by an effect id. The matching SkillSound record is looked
 * up once, when the id is assigned, and both the id and the record go to the scene system on
 * execution.
 */
using UnityEngine;
using SanGuo.DB;

namespace Battle
{
    public class PlayEffectSoundAction : Action
    {
        // 技能线的音效改成用大招id(每个技能应当在自己的大招id下配一个1级技能的特效，用大招id去索引取到这个特效)
        string mBigEffectId;
        public string bigEffectId {
            set {
                mBigEffectId = value;
                // When the id has no entry, mSkillSound keeps its earlier value, which is null if
                // it was never set.
                if (DBStore.instance.SkillSoundDic().ContainsKey(mBigEffectId))
                {
                    mSkillSound = DBStore.instance.getSkillSound(mBigEffectId);
                }
            }
        }

        private SkillSound mSkillSound;

        public PlayEffectSoundAction()
        {
        }

        protected override bool IsImmediateEnd()
        {
            return true;
        }


        protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            battleSceneSys.PlayEffectAudio(mBigEffectId, mSkillSound);
        }
    }
}
