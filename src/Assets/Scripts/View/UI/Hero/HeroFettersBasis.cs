/*
 * Plain data holder for one hero fetter (缘分): its id, activation star, owning hero id, activation
 * flag, table row and computed property dictionary. Every member is a stored value with a getter
 * and setter, and the derived fetter class fills them. The table row and property dictionary start
 * as new empty instances, so reads before initialization return empty objects rather than null.
 */
using System;
using System.Collections.Generic;
using SanGuo.DB;
namespace Assets.Scripts.View.UI.Hero
{
    [Serializable]
    /// <summary>
    /// 武将缘分基础数据类
    /// </summary>
    public class HeroFettersBasis
    {
        private int fettersStar;                                                                //  激活星级
        private int fettersID;                                                                  //  缘分ID
        private int heroID;                                                                     // 英雄ID
        private bool openFetter;                                                                // 是否激活         
        private SanGuo.DB.HeroFetters heroFetters = new SanGuo.DB.HeroFetters();                // 场景英雄缘分基表
        private Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData> heroFettersProperty = new Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData>();    // 武将缘分属性   

        /// <summary>
        /// Leaves the ids and star at 0 and OpenFetter false until the derived class initializes
        /// them.
        /// </summary>
        public HeroFettersBasis()
        {
        }

        /// <summary>
        /// 激活星级
        /// </summary>
        public int FettersStar
        {
            get { return fettersStar; }
            set { fettersStar = value; }
        }

        /// <summary>
        /// 缘分ID
        /// </summary>
        public int FettersID
        {
            get { return fettersID; }
            set { fettersID = value; }
        }

        /// <summary>
        /// 场景英雄缘分基表
        /// </summary>
        public SanGuo.DB.HeroFetters HeroFettersDB
        {
            get { return heroFetters; }
            set { heroFetters = value; }
        }

        /// <summary>
        /// 是否激活
        /// </summary>
        public bool OpenFetter
        {
            get { return openFetter; }
            set { openFetter = value; }
        }

        /// <summary>
        /// 英雄ID
        /// </summary>
        public int HeroID
        {
            get { return heroID; }
            set { heroID = value; }
        }

        /// <summary>
        /// 武将缘分属性
        /// </summary>
        public Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData> HeroFettersProperty
        {
            get { return heroFettersProperty; }
            set { heroFettersProperty = value; }
        }
    }
}
