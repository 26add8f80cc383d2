/*
 * A hero's talent (天赋) and awakening (觉醒). The talent row is looked up by the hero row's Talent
 * type and the talent level; the talent skills listed on the hero row (id: TalentSkill row,
 * count: talent level that opens it) are open from that level on. The awakening row is looked up
 * by the hero row's AwakeID and the awake level. AlleProperty sums talent, open talent skills and
 * awakening through CalculateProperty. The next awakening is possible when its row exists, its
 * talent level is reached and the player holds its materials and coins.
 */
using System.Collections.Generic;
using SanGuo.DB;
using SanGuo.Protocol;
using Assets.Scripts.View.UI.Hero;

public class TalentData
{
	int heroID;
	int talentType;
	int awakeID;
	int talentLevel;
	int currentTalentExp;
	int awakeLevel;
	Talent talentDB;
	Awake awakeDB;
	List<TalentSkillData> talentSkillList = new List<TalentSkillData>();
	Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData> alleProperty = new Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData>();

	public TalentData()
	{
	}

	public TalentData(THeroCard info)
	{
		talentLevel = (int)info.talentLv;
		currentTalentExp = (int)info.talentExp;
		awakeLevel = (int)info.awakeLv;
		SetHero((int)info.tid);
	}

	public TalentData(Hero heroDB)
	{
		if (heroDB != null)
		{
			SetHero(heroDB.HeroID);
		}
	}

	public int TalentLevel
	{
		get { return talentLevel; }
	}

	public int CurrentTalentExp
	{
		get { return currentTalentExp; }
	}

	public int AwakeLevel
	{
		get { return awakeLevel; }
	}

	public int AwakeID
	{
		get { return awakeID; }
	}

	public Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData> AlleProperty
	{
		get { return alleProperty; }
	}

	/// <summary>
	/// 觉醒已满级
	/// </summary>
	public bool IsAwakeMax
	{
		get { return DBStore.instance.getAwakebyAwakeIDAndAwakeLv(awakeID, awakeLevel + 1) == null; }
	}

	/// <summary>
	/// 可以觉醒
	/// </summary>
	public bool IsAwakeUpgrade
	{
		get
		{
			Awake next = DBStore.instance.getAwakebyAwakeIDAndAwakeLv(awakeID, awakeLevel + 1);
			if (next == null)
			{
				return false;
			}
			for (int i = 0; i < next.Material.Count; i++)
			{
				if (!ErrorCodeWnd.playerBagCheckJudge(next.Material[i].id, next.Material[i].count))
				{
					return false;
				}
			}
			for (int i = 0; i < next.Coin.Count; i++)
			{
				if (!ErrorCodeWnd.PlayerInfoCoin(next.Coin[i].id, next.Coin[i].count, false))
				{
					return false;
				}
			}
			return next.TalentLv <= talentLevel;
		}
	}

	/// <summary>
	/// 天赋与觉醒回收返还
	/// </summary>
	public List<IDCount> GetTalentAndAwakeRecycle
	{
		get
		{
			Dictionary<int, IDCount> counts = new Dictionary<int, IDCount>();
			if (talentDB != null)
			{
				AddRecycle(counts, talentDB.RecycleItem);
			}
			for (int lv = 1; lv <= awakeLevel; lv++)
			{
				Awake awake = DBStore.instance.getAwakebyAwakeIDAndAwakeLv(awakeID, lv);
				if (awake != null)
				{
					AddRecycle(counts, awake.Material);
				}
			}
			return new List<IDCount>(counts.Values);
		}
	}

	private void AddRecycle(Dictionary<int, IDCount> counts, List<IDCount> items)
	{
		for (int i = 0; i < items.Count; i++)
		{
			if (counts.ContainsKey(items[i].id))
			{
				counts[items[i].id].count = counts[items[i].id].count + items[i].count;
			}
			else
			{
				IDCount item = new IDCount();
				item.id = items[i].id;
				item.count = items[i].count;
				counts.Add(item.id, item);
			}
		}
	}

	private void SetHero(int heroID)
	{
		this.heroID = heroID;
		Hero heroDB = DBStore.instance.getHero(heroID);
		talentSkillList.Clear();
		if (heroDB != null)
		{
			talentType = heroDB.Talent;
			awakeID = heroDB.AwakeID;
			for (int i = 0; i < heroDB.TalentSkill.Count; i++)
			{
				TalentSkillData skill = new TalentSkillData();
				skill.skillID = heroDB.TalentSkill[i].id;
				talentSkillList.Add(skill);
			}
		}
		Refresh();
	}

	/// <summary>
	/// 天赋升级
	/// </summary>
	public void TalentUpgrade(int heroID, int level, int exp)
	{
		talentLevel = level;
		currentTalentExp = exp;
		if (heroID != this.heroID)
		{
			SetHero(heroID);
		}
		else
		{
			Refresh();
		}
	}

	/// <summary>
	/// 觉醒升级
	/// </summary>
	public void AwakeUpgrade(int heroID, int level)
	{
		awakeLevel = level;
		if (heroID != this.heroID)
		{
			SetHero(heroID);
		}
		else
		{
			Refresh();
		}
	}

	public void Refresh()
	{
		talentDB = DBStore.instance.getTalentbyTalentTypeAndTalentLv(talentType, talentLevel);
		awakeDB = DBStore.instance.getAwakebyAwakeIDAndAwakeLv(awakeID, awakeLevel);
		Hero heroDB = DBStore.instance.getHero(heroID);
		for (int i = 0; i < talentSkillList.Count; i++)
		{
			talentSkillList[i].skillOpen = heroDB != null && i < heroDB.TalentSkill.Count && heroDB.TalentSkill[i].count <= talentLevel;
		}
		CalculateProperty cp = CalculateProperty.GetInstance();
		alleProperty = cp.CalculateAllHeroTalentAndAwakeProperty(cp.AllHeroTalentProperty(talentDB, talentSkillList), cp.HeroAwakeProperty(awakeDB));
	}
}
