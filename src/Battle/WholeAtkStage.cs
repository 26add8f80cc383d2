/*
 * Builds the action graph for a whole attack: the first entry of atkInfoList and each later serial
 * attack become chained attack stages, each followed by its counter attacks, and the first
 * attacker moves back at the end if still alive. An EmptyAction triggered by the root Event is
 * also made a child of the chain's last Event and of the move-back's end Event, so it runs only
 * after all of them, and its end Event marks the whole attack as finished.
 */
using SanGuo.Battle;
using UnityEngine;


namespace Battle
{
    public class WholeAtkStage
    {
        public WholeAtkStage() { }

        public Event GenerateActionTree(Event rootEvt, WholeAttackInfo wholeAtkInfo)
        {
            Event curEvt = rootEvt;
            Event lastAtkAnimEndEvt;

            // 每次混战开始创建一个空的Action,其触发时间为开始和结束
            EmptyAction wholeAtkStartTagAction = new EmptyAction();
            rootEvt.AddTriggeredAction(wholeAtkStartTagAction);

            bool lastAtkIsCounterAtk = false;
            // Entry 0 is always built, so atkInfoList must not be empty; the out values always
            // describe the most recent call.
            curEvt = GenerateAtkAndItsNestedAndCounterAtks(curEvt, wholeAtkInfo, 0, out lastAtkAnimEndEvt, out lastAtkIsCounterAtk);
            for(int i = 1; i < wholeAtkInfo.atkInfoList.Count; i++)
            {
                // Only serial attacks start a new chain link here; counter entries are consumed by
                // the scan inside GenerateAtkAndItsNestedAndCounterAtks, and other types are not
                // chained by this loop.
                if (wholeAtkInfo.atkInfoList[i].atk.type == Attack.eType.SERIAL_CPT_ATK)
                {
                    curEvt = GenerateAtkAndItsNestedAndCounterAtks(curEvt, wholeAtkInfo, i, out lastAtkAnimEndEvt, out lastAtkIsCounterAtk);
                } 
                else if (wholeAtkInfo.atkInfoList[i].atk.type == Attack.eType.SERIAL_DPT_ATK) 
                {
                    curEvt = GenerateAtkAndItsNestedAndCounterAtks(curEvt, wholeAtkInfo, i, out lastAtkAnimEndEvt, out lastAtkIsCounterAtk);
                }
            }

            // 混战之后触发的Action验证需要通过此Action
            Event wholeAtkEndEvt = curEvt;
            wholeAtkEndEvt.AddTriggeredAction(wholeAtkStartTagAction);

            if (!wholeAtkInfo.atkInfoList[0].attackerUnit.isDead)
            {
                MoveBackStage moveBackStage = new MoveBackStage();
                // After counter attacks the move-back waits for the whole chain to end; otherwise
                // it starts when the last attack animation ends, alongside the rest of that
                // attack's stage.
                Event lastEvt = lastAtkIsCounterAtk == true ? wholeAtkEndEvt : lastAtkAnimEndEvt;
                Event moveBackEndEvt = moveBackStage.GenerateActionTree(lastEvt, wholeAtkInfo.atkInfoList[0]);
                moveBackEndEvt.AddTriggeredAction(wholeAtkStartTagAction);
            }

            return wholeAtkStartTagAction.GetEndEvent();
        }

        private Event GenerateAtkAndItsNestedAndCounterAtks(
            Event rootEvt, WholeAttackInfo wholeAtkInfo, int atkInfoIdx, out Event lastAtkAnimEndEvt, out bool lastAtkIsCounterAtk)
        {
            lastAtkIsCounterAtk = false;

            AttackInfo atkInfo = wholeAtkInfo.atkInfoList[atkInfoIdx];

            AtkStage atkStage = new AtkStage();
            Event curEvt = atkStage.GenerateActionTree(rootEvt, atkInfo);
            lastAtkAnimEndEvt = atkStage.GetAtkAnimEndEvt();

            AtkStage counterAtkStage;
            MoveBackStage counterAtkMoveBackStage;
            Event counterAtkAnimEndEvt;

            // 加入反击
            for (int i = atkInfoIdx + 1; i < wholeAtkInfo.atkInfoList.Count; i++)
            {
                // Scans forward from the current entry: each COUNTER_ATK is chained after the
                // previous step, COUNTER_2_COUNTER_ATK entries are passed over, and any other type
                // ends the scan. For serial, counter, counter-to-counter, counter, serial starting
                // at 0, entries 1 and 3 are chained and the scan stops at 4.
                if (wholeAtkInfo.atkInfoList[i].atk.type == Attack.eType.COUNTER_ATK)
                {
                    lastAtkIsCounterAtk = true;

                    counterAtkStage = new AtkStage();
                    counterAtkAnimEndEvt = counterAtkStage.GenerateActionTree(curEvt, wholeAtkInfo.atkInfoList[i]);
                    lastAtkAnimEndEvt = counterAtkStage.GetAtkAnimEndEvt();

                    // A counter attacker who died does not move back, so the chain continues from
                    // the end of its attack stage.
                    if (wholeAtkInfo.atkInfoList[i].attackerUnit.isDead)
                    {
                        curEvt = counterAtkAnimEndEvt;
                    }
                    else
                    {
                        counterAtkMoveBackStage = new MoveBackStage();
                        counterAtkAnimEndEvt = curEvt = counterAtkMoveBackStage.GenerateActionTree(counterAtkAnimEndEvt, wholeAtkInfo.atkInfoList[i]);
                    }

                }
                else if (wholeAtkInfo.atkInfoList[i].atk.type == Attack.eType.COUNTER_2_COUNTER_ATK)
                {
                    continue;
                }
                else
                {
                    break;
                }
            }

            PostAllCounterAtksStage postAllCounterAtksStage = new PostAllCounterAtksStage();
            // PostAllCounterAtksStage always follows, built from the original attack's info.
            curEvt = postAllCounterAtksStage.GenerateActionTree(curEvt, atkInfo);

            return curEvt;
        }
    }
}
