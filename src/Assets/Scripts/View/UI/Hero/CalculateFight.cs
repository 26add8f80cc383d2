/*
 * Turns a hero's basic property values into fight power. Each property's value is multiplied by
 * its own coefficient from the hero base table. The two sums, one over the ABS values and one over
 * the All values, are returned as a pair. The class is used through a single lazily created
 * instance.
 */
using System.Collections.Generic;

using SanGuo.DB;

namespace Assets.Scripts.View.UI.Hero
{
    class CalculateFight : ICalculateFight
    {
        /// <summary>
        /// Created on the first GetInstance call and shared by every caller afterwards.
        /// </summary>
        static CalculateFight _instance = null;
        

        #region 初始化
        public static CalculateFight GetInstance()
        {
            if (_instance == null)
                _instance = new CalculateFight();

            return _instance;
        }

        #endregion

        #region 基础属性转换成战斗力
        /// <summary>
        /// Multiplies sum by the coefficient in the hero base row picked for the property, and the
        /// int cast truncates toward zero; for example, sum 100 with a coefficient of 0.75 gives
        /// 75. A property that is not listed contributes 0.
        /// </summary>
        int CalculateHeroBasisProperty(CommonDefine.HeroProperty propertyType, int sum)
        {

            switch (propertyType)
            {
                case CommonDefine.HeroProperty.Speed://速度                     
                    return (int)(sum * DBStore.instance.getHeroBase(11).Value);
                case CommonDefine.HeroProperty.HP://生命值                     
                    return (int)(sum * DBStore.instance.getHeroBase(6).Value);
                case CommonDefine.HeroProperty.Atk://攻击                     
                    return (int)(sum * DBStore.instance.getHeroBase(7).Value);
                case CommonDefine.HeroProperty.DEF://物理防御                     
                    return (int)(sum * DBStore.instance.getHeroBase(8).Value);
                case CommonDefine.HeroProperty.Matk://魔法攻击                     
                    return (int)(sum * DBStore.instance.getHeroBase(9).Value);
                case CommonDefine.HeroProperty.MDEF://魔法防御                     
                    return (int)(sum * DBStore.instance.getHeroBase(10).Value);
                case CommonDefine.HeroProperty.Duck://闪避                     
                    return (int)(sum * DBStore.instance.getHeroBase(13).Value);
                case CommonDefine.HeroProperty.Hit://命中                     
                    return (int)(sum * DBStore.instance.getHeroBase(12).Value);
                case CommonDefine.HeroProperty.Crit://暴击                     
                    return (int)(sum * DBStore.instance.getHeroBase(14).Value);
                case CommonDefine.HeroProperty.CounterCrit://暴击伤害                     
                    return (int)(sum * DBStore.instance.getHeroBase(15).Value);
                case CommonDefine.HeroProperty.Parry://格挡
                    return (int)(sum * DBStore.instance.getHeroBase(18).Value);
                case CommonDefine.HeroProperty.DParry://破格挡
                    return (int)(sum * DBStore.instance.getHeroBase(17).Value);
                case CommonDefine.HeroProperty.CounterATK://反击
                    return (int)(sum * DBStore.instance.getHeroBase(16).Value);
                case CommonDefine.HeroProperty.DCounterATK://破格挡反击
                    return (int)(sum * DBStore.instance.getHeroBase(19).Value);
                default:
                    break;
            }
            return 0;
        }

        #endregion
        /// <summary>
        /// The result always has two entries: index 0 is the fight total from ABSProperty and index
        /// 1 the total from AllProperty. An empty dictionary gives [0, 0].
        /// </summary>
        public System.Collections.Generic.List<int> CalculateHeroBasisFight(Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData> data)
        {
            int absFight = 0;
            int allFight = 0;
            List<CommonDefine.HeroProperty> propertyLst = new List<CommonDefine.HeroProperty>(data.Keys);
            if (propertyLst.Count > 0)
            {
                for (int i = 0; i < propertyLst.Count; i++)
                {
                    if (data.ContainsKey(propertyLst[i]))
                    {
                        // Truncation happens per property before the totals are added, so the sum
                        // can be lower than truncating the combined product would give.
                        absFight += CalculateHeroBasisProperty(propertyLst[i], data[propertyLst[i]].ABSProperty);
                        allFight += CalculateHeroBasisProperty(propertyLst[i], data[propertyLst[i]].AllProperty);
                    }
                }
            }
            List<int> lst = new List<int>();
            lst.Add(absFight);
            lst.Add(allFight);
            return lst;
        }
    }
}
