/*
 * The self side's heroes with anger skills in the battle being shown: one HeroSkillInfo each, in
 * form order, whose status bits (anger full, dead, forbidden, casting, selected) the battle's
 * actions set and HeroSkillUI reads. SkillOperatorMode says whether the player casts the skills,
 * the engine does, or a replay is shown.
 */
using System.Collections.Generic;
using SanGuo.Battle;

public class HeroSkillMgr
{
    private static HeroSkillMgr msInstance;

    public static HeroSkillMgr Instance
    {
        get
        {
            if (msInstance == null)
            {
                msInstance = new HeroSkillMgr();
            }
            return msInstance;
        }
        set { msInstance = value; }
    }

    private List<HeroSkillInfo> mHeroSkillInfoList = new List<HeroSkillInfo>();
    private bool mFirstFightStarted;

    public SkillOperatorMode SkillOperatorMode = SkillOperatorMode.Auto;

    public bool firstFightStarted
    {
        get { return mFirstFightStarted; }
    }

    public void AddHero(uint heroId)
    {
        if (GetHeroSkillInfoById(heroId) != null)
        {
            return;
        }
        HeroSkillInfo info = new HeroSkillInfo();
        info.mHeroID = heroId;
        mHeroSkillInfoList.Add(info);
    }

    public int GetHeroSkillInfoCount()
    {
        return mHeroSkillInfoList.Count;
    }

    public HeroSkillInfo GetHeroSkillInfoByIndex(int index)
    {
        if (index < 0 || index >= mHeroSkillInfoList.Count)
        {
            return null;
        }
        return mHeroSkillInfoList[index];
    }

    public HeroSkillInfo GetHeroSkillInfoById(uint heroId)
    {
        foreach (HeroSkillInfo info in mHeroSkillInfoList)
        {
            if (info.mHeroID == heroId)
            {
                return info;
            }
        }
        return null;
    }

    /// <summary>
    /// The heroes whose skill the player has selected, in form order.
    /// </summary>
    public List<HeroSkillInfo> GetListSelectedHeroSkillInfo
    {
        get
        {
            List<HeroSkillInfo> list = new List<HeroSkillInfo>();
            foreach (HeroSkillInfo info in mHeroSkillInfoList)
            {
                if ((info.mStatus & HeroSkillItemStatus.Selected) != 0)
                {
                    list.Add(info);
                }
            }
            return list;
        }
    }

    private void SetStatus(uint heroId, HeroSkillItemStatus bit, bool on)
    {
        HeroSkillInfo info = GetHeroSkillInfoById(heroId);
        if (info == null)
        {
            return;
        }
        if (on)
        {
            info.mStatus |= bit;
        }
        else
        {
            info.mStatus &= ~bit;
        }
    }

    public void SetForbid(uint heroId, bool forbid)
    {
        SetStatus(heroId, HeroSkillItemStatus.Forbid, forbid);
    }

    public void SetDeath(uint heroId, bool dead)
    {
        SetStatus(heroId, HeroSkillItemStatus.Death, dead);
    }

    public void SetAnger(uint heroId, bool angerable)
    {
        SetStatus(heroId, HeroSkillItemStatus.Anger, angerable);
    }

    public void SetAngerValue(uint heroId, float angerPercent)
    {
        HeroSkillInfo info = GetHeroSkillInfoById(heroId);
        if (info != null)
        {
            info.mAngerValue = angerPercent;
        }
    }

    public void NotifyStartFirstFight()
    {
        mFirstFightStarted = true;
    }

    /// <summary>
    /// A hero starts its skill: it is casting, and its selection is used up.
    /// </summary>
    public void NotifyHeroStartSkill(uint heroId, Attack.eType type)
    {
        SetStatus(heroId, HeroSkillItemStatus.Spell, true);
        SetStatus(heroId, HeroSkillItemStatus.Selected, false);
    }

    public void NotifyHeroFinishSkill(uint heroId, Attack.eType type)
    {
        SetStatus(heroId, HeroSkillItemStatus.Spell, false);
    }

    public void Restore()
    {
        mHeroSkillInfoList.Clear();
        mFirstFightStarted = false;
    }
}
