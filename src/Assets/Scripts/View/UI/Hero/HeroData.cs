/*
 * Keeps one hero's client-side state. The state is built either from a hero table id, as a
 * template at level 0 and star 0, or from a server hero card. From that it derives experience
 * figures, a fragment count, readiness flags for level-up and star-up, and the property
 * dictionaries held in the base class. Both Init overloads load the hero's table row first,
 * because every later step reads HeroDB. UpHeroLevel and UpHeroStar refresh only the parts touched
 * by a change and then recompute properties through the CalculateProperty singleton. The readiness
 * checks read the player and bag proxies from the Facade, so the stored flags reflect the player's
 * state at the time of the last Init, update call or setter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using SanGuo.DB;
using Assets.Scripts.View.UI.Hero;
namespace Assets.Scripts.View.UI.Hero
{
    [Serializable]
    [ComVisible(true)]
    /// <summary>
    /// 英雄基本数据类
    /// </summary>
    public class HeroData : HeroDataBasis, IHeroUpLevel, IHeroUpStar, IHeroBasisInit
    {
        private THeroCard serverInfo;                                   // 服务器英雄数据
        private bool isRecruit = true;                                  // 是否缘分英雄
        private bool heroUpgrade;                                       // 英雄是否升级
        private int heroExpMax;                                         // 英雄当局升级最大经验
        private int heroExpDiff;                                        // 英雄当局所具有的经验差
        private int heroCurExp;                                         // 英雄当局经验
        private uint serverExp;                                         // 服务器经验
        private IDCount heroDebris;                                     // 英雄碎片
        private bool heroUpStarBl;                                      // 英雄是否升星
        private bool heroEvolutionBl;                                   // 英雄是否进化

        /// <summary>
        /// Leaves every field at its default: HeroDB and serverInfo are null and IsRecruit is true.
        /// Members that read the table row or the card therefore need an Init call first.
        /// </summary>
        public HeroData()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="tid">英雄ID</param>       
        public HeroData(int tid)
            : base(tid)
        {
            // Init is virtual, so a subclass override runs here before that subclass's own
            // constructor body. The base constructor chained above stores nothing.
            Init(tid);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="info">服务器英雄</param>     
        public HeroData(THeroCard info)
            : base(info)
        {
            // Init keeps a reference to this card as serverInfo, and later level updates write the
            // new experience back into this same card object.
            Init(info);
        }

        public bool IsRecruit
        {
            get { return isRecruit; }
            set { isRecruit = value; }
        }

        /// <summary>
        /// 服务器接送数据
        /// </summary>
        public THeroCard ServerInfo
        {
            get { return serverInfo; }
        }

        /// <summary>
        /// 英雄是否升级
        /// </summary>
        public bool HeroUpgrade
        {
            get { return heroUpgrade; }
            set { heroUpgrade = value; }
        }

        /// <summary>
        /// 英雄当前局最大升级经验
        /// </summary>
        public int HeroExpMax
        {
            get { return heroExpMax; }
        }

        /// <summary>
        ///  英雄当局升级所需经验差值
        /// </summary>
        public int HeroExpDiff
        {
            get { return heroExpDiff; }
        }

        /// <summary>
        /// 英雄当局已经拥有经验
        /// </summary>
        public int HeroCurExp
        {
            get { return heroCurExp; }
        }

        /// <summary>
        /// 服务器传输英雄经验
        /// </summary>
        public uint SeverExp
        {
            get { return serverExp; }
        }

        /// <summary>
        /// 英雄碎片
        /// </summary>
        public IDCount HeroDebris
        {
            get { return heroDebris; }
            set { heroDebris = value; }
        }

        /// <summary>
        /// 英雄是否升星
        /// </summary>
        public bool HeroUpStarBl
        {
            get { return heroUpStarBl; }
            set { heroUpStarBl = value; }
        }
        /// <summary>
        /// 英雄是否进化
        /// </summary>
        public bool HeroEvolutionBl
        {
            get { return heroEvolutionBl; }
            set { heroEvolutionBl = value; }
        }

        /// <summary>
        /// 基表信息初始化
        /// </summary>
        /// <param name="tid">英雄ID</param>
        public virtual void Init(int tid)
        {
            // The table row has to be loaded before anything else, because NameID, the evolution
            // id, the property lookup and the fragment lookup all read HeroDB.
            HeroDB = DBStore.instance.getHero(tid);
            if (HeroDB == null)
            {
                Game.GetUIManager().debug(">>>>>>>>>>错误ID" + tid);
            }
            NAMEID = HeroDB.NameID;
            // With no server record, the table id doubles as the unique id. Level and star start
            // at 0, so the property dictionary is computed for star 0 at level 0.
            Uid = (ulong)tid;
            Level = 0;
            Star = 0;
            EvolutionID = (uint)HeroDB.EvolutionId;
            HeroProperty = CalculateProperty.GetInstance().HeroProperty(HeroDB.HeroID, Star, (int)Level);
            EvolutionProperty = CalculateProperty.GetInstance().HeroEvolutionProperty((int)EvolutionID);
            // This path sets no soul list, fashion id or experience data, and serverInfo stays
            // null.
            heroDebris = InitHeroFrag(HeroDB.HeroID);
        }
 
        /// <summary>
        /// 服务器信息初始化
        /// </summary>
        /// <param name="info">服务器英雄</param>
        public virtual void Init(THeroCard info)
        {
            // The card is stored first because InitLevelData writes the experience value back
            // through serverInfo.
            serverInfo = info;
            HeroDB = DBStore.instance.getHero((int)info.tid);
            NAMEID = HeroDB.NameID;
            Uid = info.uuid;
            Level = info.level;
            Star = info.star;
            EvolutionID = info.evolveid;
            // The base class keeps its own copy of the soul list. The soul property line further
            // down reads the card's list directly instead.
            SetSoulList(info.umapSkillLevel);
            // Level data and star data are derived before the property dictionaries. StarUpgradeBl
            // reads Level, and HeroProperty is computed from Star and Level.
            InitLevelData(info.level, info.exp);
            InitStarData(info.star);
            HeroProperty = CalculateProperty.GetInstance().HeroProperty(HeroDB.HeroID, Star, (int)Level);
            SoulProperty = CalculateProperty.GetInstance().HeroSoulProperty(info.umapSkillLevel, (int)Level);
            EvolutionProperty = CalculateProperty.GetInstance().HeroEvolutionProperty((int)EvolutionID);
            SetFashionId(info.dwFashionId);
            heroDebris = InitHeroFrag(HeroDB.HeroID);
        }

        /// <summary>
        /// 英雄碎片
        /// </summary>
        private IDCount InitHeroFrag(int tid)
        {
            // Returns null when the hero has no table row or its fragment id is missing from the
            // item table. Otherwise it returns an IDCount holding the fragment item id and the
            // amount in the bag. For example, a fragment item with no entry in heroFragmentItems
            // gives its table id with count 0.
            PlayerBagProxy playerBagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
            SanGuo.DB.Hero heroTemp = DBStore.instance.getHero(tid);
            IDCount idCountTemp = new IDCount();
            if (heroTemp != null && DBStore.instance.ItemDic().ContainsKey(heroTemp.Frag))
            {
                SanGuo.DB.Item itemTemp = DBStore.instance.getItem(heroTemp.Frag);
                if (itemTemp != null)
                {
                    // The bag dictionary is keyed by the fragment item id cast to uint, the same
                    // key used for both reads below.
                    if (playerBagProxy.heroFragmentItems.ContainsKey((uint)heroTemp.Frag))
                    {
                        idCountTemp.id = (int)playerBagProxy.heroFragmentItems[(uint)heroTemp.Frag].serverInfo.tid;
                        idCountTemp.count = (int)playerBagProxy.heroFragmentItems[(uint)heroTemp.Frag].serverInfo.count;
                        return idCountTemp;
                    }
                else
                    {
                        idCountTemp.id = heroTemp.Frag;
                        idCountTemp.count = 0;
                        return idCountTemp;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 英雄等级
        /// </summary>
        /// <param name="level">等级</param>
        /// <param name="exp">经验</param>
        private void InitLevelData(uint level, uint exp)
        {
            // Requires serverInfo to be non-null, and only Init(THeroCard) sets it. Level is
            // assigned again here so that a new level passed through UpHeroLevel takes effect
            // before the experience cap is looked up.
            Level = level;
            serverInfo.exp = exp;
            // The cap comes from the experience table row selected by the hero's ExpIndex and the
            // current level.
            heroExpMax = HeroLevelExpMax(HeroDB, (int)Level);
            serverExp = serverInfo.exp;
            // Experience above the cap counts as the cap, while serverExp keeps the raw value. For
            // example, with a cap of 500, exp 620 gives current 500 and diff 0, and exp 300 gives
            // current 300 and diff 200.
            heroCurExp = ((int)serverInfo.exp) > heroExpMax ? heroExpMax : ((int)serverInfo.exp);
            heroExpDiff = HeroLevelExpDiff(heroExpMax, heroCurExp);
            // The upgrade flag is computed from the difference just derived, so it has to come
            // after the clamp and the subtraction.
            heroUpgrade = HeroLevelUpBl((int)Level, HeroDB, heroExpDiff);
        }

        /// <summary>
        /// 英雄升级
        /// </summary>
        /// <param name="id">英雄ID</param>
        /// <param name="lv">英雄等级</param>
        /// <param name="exp">英雄经验</param>
        public virtual void UpHeroLevel(ulong id, uint lv, uint exp)
        {
            // Only level-dependent state is refreshed here. heroUpStarBl keeps the value from the
            // last star update, even though the star check also takes the level.
            InitLevelData(lv, exp);
            HeroProperty = CalculateProperty.GetInstance().HeroProperty(HeroDB.HeroID, Star, (int)Level);
            // The soul property is recomputed from the stored soul list at the new level.
            SoulProperty = CalculateProperty.GetInstance().HeroSoulProperty(GetSoulList, (int)Level);
            EvolutionProperty = CalculateProperty.GetInstance().HeroEvolutionProperty((int)EvolutionID);
        }

        /// <summary>
        /// 英雄升级判断
        /// </summary>
        /// <param name="lv">当前等级 </param>
        /// <param name="hero">英雄基表数据</param>
        /// <param name="curExp">经验差</param>
        /// <returns></returns>
        public virtual bool HeroLevelUpBl(int lv, SanGuo.DB.Hero hero, int curExp)
        {
            bool metarialSatisfy = false;
            bool levelSatisfy = false;

            // 判断需要的经验书水晶数量
            int count = (int)Math.Ceiling((float)curExp / float.Parse(DBStore.instance.getRoleBase(62).Value));
            PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            // The player's soul amount has to cover the computed count; otherwise the method
            // returns false at once.
            if (count > playerProxy.soul)
            {
                return false;
            }
            metarialSatisfy = true;

            // 判断英雄等级是否达到英雄上限或角色等级限制
            if (lv < playerProxy.level && lv < hero.MaxLV)
            {
                // Both comparisons are strict. With player level 30, a hero at level 30 fails; it
                // also fails when it has reached its table MaxLV.
                levelSatisfy = true;
            }
            else
            {
                return false;
            }

            // The system-open check runs last. Any failed check returns early, so true is returned
            // only when the material, level and system conditions all hold.
            if (!CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UP_HERO_LEVEL))
            {
                return false;
            }

            if (levelSatisfy && metarialSatisfy)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 英雄升级最大所需经验
        /// </summary>
        /// <param name="hero">英雄基表数据</param>
        /// <param name="lv">当前等级</param>
        /// <returns></returns>
        public virtual int HeroLevelExpMax(SanGuo.DB.Hero hero, int lv)
        {
            // Looks up the experience table row for this ExpIndex and level and returns its Exp
            // value.
            return DBStore.instance.getHeroExpbyExpIndexAndLevel(hero.ExpIndex, lv).Exp;
        }

        /// <summary>
        /// 英雄升级到下一级所需经验差值
        /// </summary>
        /// <param name="maxExp">英雄升级最大所需经验</param>
        /// <param name="exp">当前升级已经拥有经验</param>
        /// <returns></returns>
        public virtual int HeroLevelExpDiff(int maxExp, int exp)
        {
            // For example, maxExp 500 and exp 300 give 200. Because InitLevelData clamps exp
            // first, the result there is never negative.
            return maxExp - exp;
        }

        /// <summary>
        /// 英雄升星
        /// </summary>
        /// <param name="id">英雄ID</param>
        /// <param name="star">英雄星级</param>
        public virtual void UpHeroStar(ulong id, byte star)
        {
            // The star is applied first, and the fragment count is then re-read from the bag. The
            // soul property is not recomputed on this path.
            InitStarData(star);
            heroDebris = InitHeroFrag(HeroDB.HeroID);
            HeroProperty = CalculateProperty.GetInstance().HeroProperty(HeroDB.HeroID, Star, (int)Level);
            EvolutionProperty = CalculateProperty.GetInstance().HeroEvolutionProperty((int)EvolutionID);
        }

        /// <summary>
        /// 英雄星级
        /// </summary>
        private void InitStarData(byte star)
        {
            Star = star;
            // Star must be assigned before the check, which reads the new Star together with the
            // current Level.
            heroUpStarBl = StarUpgradeBl(Star, HeroDB.HeroID, (int)Level);
        }

        /// <summary>
        /// 升星判断
        /// </summary>
        /// <param name="star">星级</param>
        /// <param name="tid">英雄ID</param>
        /// <param name="level">英雄等级</param>
        /// <returns></returns>
        public virtual bool StarUpgradeBl(byte star, int tid, int level)
        {
            bool metarialSatisfy = true;    // 英雄升星材料
            List<bool> metarialBl = new List<bool>();
            bool levelSatisfy = true;         
            PlayerBagProxy playerBagProxy = (Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy);
            PlayerProxy playerProxy = (Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy);
            HeroStar heroStar = DBStore.instance.getHeroStarbyHeroIDAndStar(tid, star);
            
            // The checks run in order: the system must be open, the star table row must exist for
            // this hero and star, every material must be available, and the star must be below
            // MaxStar. Any failure returns false.
            if (!CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UP_HERO_STAR))
            {
                return false;
            }
            if (heroStar != null)
            {
                // A material with count 0 counts as satisfied. A nonzero material must exist in
                // the item table, otherwise the method returns false at once, and its bag amount
                // is checked through playerBagCheckJudge.
                for (int i = 0; i < heroStar.GiftItemClient.Count; i++)
                {
                    metarialBl.Add(false);
                    if (heroStar.GiftItemClient[i].count != 0)
                    {
                        if(DBStore.instance.getItem(heroStar.GiftItemClient[i].id) != null)
                        metarialBl[i] = ErrorCodeWnd.playerBagCheckJudge(heroStar.GiftItemClient[i].id, heroStar.GiftItemClient[i].count);
                        else
                        return false;
                    }
                    else
                    {
                        metarialBl[i] = true;
                    }
                }
                // One missing material is enough to block the star-up. An empty material list
                // passes.
                if (metarialBl.Contains(false))
                {
                    return false;
                }
                metarialSatisfy = true;
            }
            else
            {
                return false;
            }
            // When the hero has no table row, the cap check is skipped. With MaxStar 5, star 4
            // passes and star 5 fails.
            if (DBStore.instance.getHero(tid) != null)
            {
                if (star >= DBStore.instance.getHero(tid).MaxStar )
                {
                    return false;
                }
            }


            if (metarialSatisfy && levelSatisfy)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 转化为客户端通用属性
        /// </summary>       
        public Dictionary<CommonDefine.HeroProperty, int> ConvertHeroProperty()
        {
            // Converts the stored HeroProperty dictionary to integer values on every call; nothing
            // is cached.
            return CalculateProperty.GetInstance().CalculateHeroProperty(HeroProperty);
        }
    }
}
