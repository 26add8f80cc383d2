/*
 * Builds one hero fetter (缘分) and its properties. The server path receives the fetter star
 * directly and marks the fetter active. The client path derives the star from the stars of the
 * fetter's listed heroes and sets the activation flag from whether all of them are recruited. Both
 * paths fetch the hero proxy and load the fetter table row for the chosen star. The property
 * dictionary is then computed from the owning hero's level. HeroStarUpgrade repeats the client
 * derivation and asks the owning hero to recompute its totals.
 */
using System;
using Assets.Scripts.View.UI.Hero;
using CALNEREN.Patterns;
using UnityEngine;
using SanGuo.DB;

/// <summary>
/// 武将缘分数据类
/// </summary>
[Serializable]
public class HeroFetters : HeroFettersBasis
{
    /// <summary>
    /// Set by Init or InitServer. HeroStarUpgrade reads it, so one of them must run first.
    /// </summary>
    private HeroProxy heroProxy;

    public HeroFetters()
    {

    }

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="fettersID">缘分ID</param>
    public HeroFetters(int fettersID, int heroID)
    {
        Init(fettersID, heroID);
    }

    /// <summary>
    /// 构造函数(将已经激活的缘分ID修改为服务器ID)
    /// </summary>
    public HeroFetters(int fettersID, int star, int heroID, int heroLevel)
    {
        InitServer(fettersID, star, heroID, heroLevel);
    }

    /// <summary>
    /// 服务器英雄缘分初始化
    /// </summary>
    /// <param name="fettersID">缘分基表ID</param>
    /// <param name="star">缘分等级</param>
    /// <param name="heroID">英雄ID</param>
    /// <param name="heroLevel">英雄等级</param>
    public void InitServer(int fettersID, int star, int heroID, int heroLevel)
    {
        FettersID = fettersID;
        heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        // The star comes from the server, and the row for this id and star must exist because the
        // next line reads its FettersStar.
        HeroFettersDB = DBStore.instance.getHeroFettersbyFettersIDAndFettersStar(fettersID, star);
        FettersStar = HeroFettersDB.FettersStar;
        HeroID = heroID;
        // 客户端数据
        OpenFetter = true;
        // Fetters built from server data are always marked active. The property is computed only
        // for a nonzero star, using the hero level passed in.
        if (FettersStar != 0)
        {
            CalculateProperty cp = new CalculateProperty();
            HeroFettersProperty = cp.HeroFettersProperty(heroLevel, HeroFettersDB, null);
        }

    }

    /// <summary>
    /// 客户端英雄缘分初始化
    /// </summary>
    /// <param name="fettersID">缘分基表ID</param>
    /// <param name="heroID">英雄ID</param>
    public void Init(int fettersID, int heroID)
    {
        FettersID = fettersID;
        heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        // Sets HeroFettersDB and OpenFetter as side effects, so they are final once this returns.
        FettersStar = CalculateFettersStar(fettersID);
        HeroID = heroID;
        // 客户端数据
        if (FettersStar != 0 && heroProxy.GetRecruitHero((ulong)heroID) != null)
        {
            // The level comes from the recruited hero looked up by heroID. If that hero is not
            // recruited, the property dictionary stays empty.
            CalculateProperty cp = new CalculateProperty();
            HeroFettersProperty = cp.HeroFettersProperty((int)heroProxy.GetRecruitHero((ulong)heroID).Level, HeroFettersDB, null);
        }
    }

    /// <summary>
    /// 缘分激活排序
    /// </summary>
    /// <param name="left"></param>
    /// <param name="right"></param>
    /// <returns></returns>
    private int SortFetters(SanGuo.DB.HeroFetters left, SanGuo.DB.HeroFetters right)
    {
        // Orders rows by ascending FettersStar; the difference of two small stars cannot overflow.
        return left.FettersStar - right.FettersStar;
    }

    /// <summary>
    /// 激活缘分星级
    /// </summary>
    /// <param name="fettersID">缘分ID</param>
    /// <returns>缘分星级</returns>
    private int CalculateFettersStar(int fettersID)
    {
        // Stays 1 when the star-1 row is missing or lists no heroes.
        int star = 1;
        OpenFetter = false;
        // The star-1 row is used only to read the list of heroes in HeroStar.
        HeroFettersDB = DBStore.instance.getHeroFettersbyFettersIDAndFettersStar(fettersID, 1);
        if ((HeroFettersDB != null) && (HeroFettersDB.HeroStar.Count > 0))
        {
            if (heroProxy.GetRecruitHero((ulong)HeroFettersDB.HeroStar[0]) != null)
            {
                star = (int)heroProxy.GetRecruitHero((ulong)HeroFettersDB.HeroStar[0]).Star;
            }
            else
            {
                star = 1;
            }
            if (FettersSatisfy(HeroFettersDB))
            {
                // When every listed hero is recruited, the star is the lowest current star among
                // them. For example, stars 4, 3 and 5 give 3.
                for (int i = 0; i < HeroFettersDB.HeroStar.Count; i++)
                {
                    if (heroProxy.GetRecruitHero((ulong)HeroFettersDB.HeroStar[i]) != null)
                    {
                        if (star > (int)heroProxy.GetRecruitHero((ulong)HeroFettersDB.HeroStar[i]).Star)
                        {
                            star = (int)heroProxy.GetRecruitHero((ulong)HeroFettersDB.HeroStar[i]).Star;
                        }
                    }
                    else
                    {
                        star = 1;
                    }
                }
                OpenFetter = true;
            }
            else
            {
                // Otherwise the star is the lowest StartStar among listed heroes that have a table
                // row, and the fetter stays inactive.
                if (DBStore.instance.getHero((int)HeroFettersDB.HeroStar[0]) != null)
                {
                    star = (int)DBStore.instance.getHero((int)HeroFettersDB.HeroStar[0]).StartStar;
                }
                for (int i = 0; i < HeroFettersDB.HeroStar.Count; i++)
                {
                    Hero heroDB = DBStore.instance.getHero((int)HeroFettersDB.HeroStar[i]);
                    if (heroDB != null)
                    {
                        if (star > heroDB.StartStar)
                        {
                            star = (int)heroDB.StartStar;
                        }
                    }
                }
                OpenFetter = false;
            }
        }
        // The row is reloaded for the computed star, replacing the star-1 row read above.
        HeroFettersDB = DBStore.instance.getHeroFettersbyFettersIDAndFettersStar(fettersID, star);
        return star;
    }

    /// <summary>
    /// 缘分是否开启
    /// </summary>
    /// <param name="data">缘分基本数据</param>
    /// <returns></returns>
    private bool FettersSatisfy(SanGuo.DB.HeroFetters data)
    {
        // Returns true only when every listed hero is recruited; an empty list also returns true.
        if (data.HeroStar.Count > 0)
        {
            for (int i = 0; i < data.HeroStar.Count; i++)
            {
                if (heroProxy.GetRecruitHero((ulong)data.HeroStar[i]) == null)
                {
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// 英雄升级
    /// </summary>
    public void HeroStarUpgrade()
    {
        // Requires heroProxy to be set and the owning hero to be recruited, because both are read
        // without a null check.
        FettersStar = CalculateFettersStar(FettersID);
        CalculateProperty cp = new CalculateProperty();
        HeroFettersProperty = cp.HeroFettersProperty((int)heroProxy.GetRecruitHero((ulong)HeroID).Level, HeroFettersDB, null);
        // Runs after this fetter's property has been replaced, so the hero's total includes the
        // new value.
        heroProxy.GetRecruitHero((ulong)HeroID).CalculateAllHeroProperty();
    }
}
