/*
 * Holds the asset id of one effect resource, set once through the constructor.
 */
using UnityEngine;

using Battle;

namespace Battle
{
    //特效数据结构（在战斗开始前获得特效资源）
    public class BattleEffectResInfo
    {
        public string effectAssetId;

        public BattleEffectResInfo(string effectAssetID)
        {
            effectAssetId = effectAssetID;
        }
    }
}
