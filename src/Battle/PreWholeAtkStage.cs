/*
 * Builds the opening actions of a whole attack from a root Event and returns the Event the
 * following stages hang off. For the player's own hero or NPC starting a non-counter attack it may
 * first insert NotifyHeroStartSkill, and it always adds a TurnHeadAction for the first attacker.
 */
using SanGuo.Battle;
using SanGuo.DB;
using UnityEngine;

namespace Battle
{
    public class PreWholeAtkStage
    {
        public PreWholeAtkStage() { }

        public Event GenerateActionTree(Event rootEvt, WholeAttackInfo wholeAtkInfo)
        {
            Event curEvt = rootEvt;
            
            if(
                wholeAtkInfo.firstAttackerUnit.unitType == UnitEX.UnitType.Hero ||
                wholeAtkInfo.firstAttackerUnit.unitType == UnitEX.UnitType.Npc
              )
            {
                if (wholeAtkInfo.firstAttackerUnit.isSelf && wholeAtkInfo.firstAtk.type != Attack.eType.COUNTER_ATK)
                {
                    NotifyHeroStartSkill notifyHeroStartSkillAction = new NotifyHeroStartSkill();
                    notifyHeroStartSkillAction.mUID = wholeAtkInfo.firstAttackerUnit.uid;
                    notifyHeroStartSkillAction.mType = wholeAtkInfo.firstAtk.type;

                    // Skills with TouchValue at or below zero and SkillType 2 skip the
                    // notification and only log in debug mode; any other skill chains it, so later
                    // steps wait for its end Event. The skill id must exist in SkillDic, whose
                    // indexer throws otherwise.
                    if (DBStore.instance.SkillDic()[(int)wholeAtkInfo.firstAtk.skill].TouchValue <= 0 && DBStore.instance.SkillDic()[(int)wholeAtkInfo.firstAtk.skill].SkillType == 2)
                    {
                        if (BattleHudSys.BattleDebugSign)
                            Debug.Log("释放开场技能：" + wholeAtkInfo.firstAtk.skill);
                    }
                    else
                    {
                        rootEvt.AddTriggeredAction(notifyHeroStartSkillAction);
                        curEvt = notifyHeroStartSkillAction.GetEndEvent();
                    }
                }
            }
            TurnHeadAction turnHeadAction = new TurnHeadAction();
            turnHeadAction.mAttackID = (int)wholeAtkInfo.firstAtk.attacker;
            curEvt.AddTriggeredAction(turnHeadAction);

            // The returned Event is the one that starts the turn-head, not its end, so the next
            // stage runs alongside the turn.
            return curEvt;
        }
    }
}
