/*
 * Gathers the mount ids, actor resource infos and effect resource infos that a battle needs. Clear
 * empties the three lists in place so that the same object can be refilled.
 */
using UnityEngine;
using System.Collections.Generic;


namespace Battle
{
    public class BattleSceneResInfo
    {
        //坐骑的资源ID
        public List<string> mountResIdList = new List<string>();
        //武将/坐骑数据信息
        public List<BattleActorResInfo> battleActorResInfoList = new List<BattleActorResInfo>();
        //特效数据信息
        public List<BattleEffectResInfo> battleEffectResInfoList = new List<BattleEffectResInfo>();

        public void Clear()
        {
            mountResIdList.Clear();
            battleActorResInfoList.Clear();
            battleEffectResInfoList.Clear();
        }
    }
}
