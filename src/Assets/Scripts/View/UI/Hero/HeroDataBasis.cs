/*
 * Abstract base for hero data: unique id, level, star, evolution id, fashion id, table row, soul
 * list and three property dictionaries. It performs no initialization, and its constructors store
 * nothing, so a derived class fills every field through the setters. Grade is the only derived
 * value and is read from the evolution table on each access.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using SanGuo.Protocol;
using SanGuo.DB;
namespace Assets.Scripts.View.UI.Hero
{
    [Serializable]
    [ComVisible(true)]
    /// <summary>
    /// 英雄基本数据类
    /// </summary>
    public abstract class HeroDataBasis
    {
        private ulong uid;                                                  // 英雄唯一ID
        private string name = string.Empty;                                 // 英雄名字Tid
        private uint level;                                                 // 英雄等级
        private uint grade;                                                 // 英雄进阶
        private uint evolutionID;                                           // 进化ID
        private byte star;                                                  // 英雄星级
        private uint fashionId;                                             // 英雄时装ID
        /// <summary>
        /// The property dictionaries start empty, so readers get an empty dictionary instead of
        /// null until a derived class assigns computed ones. Each setter replaces the whole
        /// dictionary object.
        /// </summary>
        private Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData> heroProperty = new Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData>();            // 英雄属性
        private Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData> evolutionProperty = new Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData>();    // 英雄进化属性   
        private Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData> soulProperty = new Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData>();        // 英雄将魂属性
        private SanGuo.DB.Hero heroDB;                                      // 英雄基表服务器数据

        // 阵营列表
        private List<IDCCampRes> soulList = new List<IDCCampRes>();

        public HeroDataBasis()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="tid">英雄ID</param>       
        public HeroDataBasis(int tid)
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="info">服务器发送数据</param>        
        public HeroDataBasis(THeroCard info)
        {
        }

        /// <summary>
        /// 返回name 中文
        /// </summary>
        public string NAMEID
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// 英雄五围数据
        /// </summary>
        public Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData> HeroProperty
        {
            get { return heroProperty; }
            set { heroProperty = value; }
        }

        /// <summary>
        /// 英雄进化属性
        /// </summary>
        public Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData> EvolutionProperty
        {
            get { return evolutionProperty; }
            set { evolutionProperty = value; }
        }

        /// <summary>
        /// 英雄将魂属性
        /// </summary>
        public Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData> SoulProperty
        {
            get { return soulProperty; }
            set { soulProperty = value; }
        }

        /// <summary>
        /// 英雄唯一ID
        /// </summary>
        public ulong Uid
        {
            get { return uid; }
            set { uid = value; }
        }

        /// <summary>
        /// 英雄等级
        /// </summary>
        public uint Level
        {
            get { return level; }
            set { level = value; }
        }

        /// <summary>
        /// 英雄品阶
        /// </summary>
        public int Grade
        {
            get 
            {
                // Looks up the evolution row for the stored evolution id and returns its
                // EvolutionLv, or 0 when no row exists. The grade field is not consulted.
                if(DBStore.instance.getHeroEvolution((int)evolutionID) != null)
                {
                return DBStore.instance.getHeroEvolution((int)evolutionID).EvolutionLv;
                }
                return 0;
                
            }
        }

        /// <summary>
        /// 英雄进化ID
        /// </summary>
        public uint EvolutionID
        {
            get { return evolutionID; }
            set { evolutionID = value; }
        }

        /// <summary>
        /// 英雄星级
        /// </summary>
        public byte Star
        {
            get { return star; }
            set { star = value; }
        }

        /// <summary>
        /// 英雄时装ID
        /// </summary>
        public uint GetFashionId
        {
            get { return fashionId; }
        }

        /// <summary>
        /// 设置英雄时装ID
        /// </summary>
        public void SetFashionId(uint value)
        {
            fashionId = value;
        }

        /// <summary>
        /// 英雄当前阵营
        /// </summary>
        public List<IDCCampRes> GetSoulList
        {
            // Returns the stored list itself, so a caller that changes it changes this hero's soul
            // list.
            get { return soulList; }
        }

        /// <summary>
        /// 设置阵营列表
        /// </summary>
        public void SetSoulList(List<IDCCampRes> list)
        {
            // Copies the entries into a new list, so later changes to the caller's list do not
            // reach this object, although the entries themselves are shared. A null argument
            // throws.
            soulList = new List<IDCCampRes>(list);
        }

        /// <summary>
        /// 英雄基表数据
        /// </summary>
        public SanGuo.DB.Hero HeroDB
        {
            get { return heroDB; }
            set { heroDB = value; }
        }
    }
}
