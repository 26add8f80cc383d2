/*
 * Base data for one equipped item: table id, slot position, upgrade flags, the id of a blocking
 * item, and its property dictionary. The flags and MinEquipID are plain stored values that the
 * derived equipment class computes and writes. EquipProperty converts the stored property
 * dictionary to integer values on each read.
 */
using System;
using System.Collections.Generic;

namespace Assets.Scripts.View.UI.Hero
{
    [Serializable]
    /// <summary>
    /// 英雄装备属性
    /// </summary>
    public class HeroEquipBasis
    {
        private int tid;                                                        // 基表ID   
        private bool plateBl;                                                   // 装备是否升阶
        private bool levelMaxBl;                                                // 装备是否等级不小于英雄上最低装备一级
        private int minEquipID;                                                 // 比英雄最低星级小一级的装备tid
        private int pos;                                                        // 装备穿戴部位(0-麒麟，1-宝盒，2-战旗，3-玺绶，4-戎弓，5-天书)
        private Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData> heroEquipProperty = new Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData>();    // 武器属性   
        private Dictionary<CommonDefine.HeroProperty, int> equipProperty = new Dictionary<CommonDefine.HeroProperty, int>();    // 武器属性 

        public HeroEquipBasis()
        {

        }


        public int Tid
        {
            get { return tid; }
            set { tid = value; }
        }

       /// <summary>
       /// 装备属性
       /// </summary>
        public Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData> HeroEquipProperty
        {
            get { return heroEquipProperty; }
            set { heroEquipProperty = value; }
        }

        public Dictionary<CommonDefine.HeroProperty, int> EquipProperty
        {
            // Recomputed from heroEquipProperty through CalculateProperty on every read, so it
            // always follows the latest dictionary assigned through HeroEquipProperty.
            get { return PropertyValueConvert(heroEquipProperty); }
        }

        private Dictionary<CommonDefine.HeroProperty, int> PropertyValueConvert(Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData> property)
        {
            return CalculateProperty.GetInstance().CalculateHeroProperty(property);
        }

        /// <summary>
        /// 是否可以升级
        /// </summary>
        public bool PlateBl
        {
            get { return plateBl; }
            set { plateBl = value; }
        }

        /// <summary>
        /// 是否满级(比英雄其他装备星级高出配置差值)
        /// </summary>
        public bool LevelMaxBl
        {
            // Written together with MinEquipID by the derived star-gap check. True means this
            // item's star exceeds another equipped item's star by at least the configured gap.
            get { return levelMaxBl; }
            set { levelMaxBl = value; }
        }

        /// <summary>
        /// 英雄最低星级的装备tid
        /// </summary>
        public int MinEquipID
        {
            // Stays 0 when the star-gap check finds no blocking item; otherwise it holds that
            // item's tid.
            get { return minEquipID; }
            set { minEquipID = value; }
        }

        /// <summary>
        /// 装备穿戴部位
        /// </summary>
        public int Pos
        {
            get { return pos; }
            set { pos = value; }
        }
    }
}
