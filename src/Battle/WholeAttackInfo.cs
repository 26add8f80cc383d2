/*
 * Plain data holder for one whole attack: the source battle action, units by id, the first attack
 * and its attacker, the ordered attack list and a special-camera flag.
 */
using System.Collections.Generic;
using SanGuo.Battle;
using UnityEngine;

namespace Battle
{
    public class WholeAttackInfo
    {
        public BattleAction battleAction;
        public Dictionary<uint, UnitEX> unitDic;
        public Attack firstAtk;
        public UnitEX firstAttackerUnit;
        public List<AttackInfo> atkInfoList;
        public bool hasSpecialCam;

        public WholeAttackInfo() { }
    }
}
