/*
 * This is the contract for deriving hero fight values, as a list of ints, from property data keyed
 * by property.
 */
using System.Collections.Generic;

namespace Assets.Scripts.View.UI.Hero 
{
    public interface ICalculateFight 
    {
        /// <summary>
        /// 由属性计算战力
        /// </summary>
        List<int> CalculateHeroBasisFight(Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData> data);
    }
}
