/*
 * One gift skill (副将技能) of a hero at one level. HeroGiftDB is the gift row, GiftSkillDB the
 * gift-skill row of the current level (level 0 shows the level-1 row). A skill is open once the
 * hero's evolution level reaches the gift's Need. It can be upgraded when the next level's row
 * exists, its Awake requirement is met, and the cost row of that level (cost type HeroGift.Cost)
 * asks for no higher hero level and no more currency than the player holds. SkillProperty holds
 * the properties the open skill adds, GetRecycleItem what recycling the hero returns for it.
 */
using System.Collections.Generic;
using SanGuo.DB;
using Assets.Scripts.View.UI.Hero;

public class HeroSkill
{
	int giftID;
	int index;		//技能位置
	int level;		//技能等级
	bool isOpen = false;
	bool isUpgrade = false;
	HeroGift heroGiftDB;
	HeroGiftSkill giftSkillDB;
	Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData> skillProperty = new Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData>();

	public HeroSkill(int giftID, int index, int level, int heroGrade, int heroLv, int awakeLv)
	{
		this.giftID = giftID;
		this.index = index;
		SkillUp(level, giftID, heroGrade, heroLv, awakeLv);
	}

	public int GiftID
	{
		get { return giftID; }
	}

	public int Index
	{
		get { return index; }
	}

	public int Level
	{
		get { return level; }
	}

	public bool ISOpen
	{
		get { return isOpen; }
	}

	public bool ISUpgrade
	{
		get { return isUpgrade; }
	}

	public HeroGift HeroGiftDB
	{
		get { return heroGiftDB; }
	}

	public HeroGiftSkill GiftSkillDB
	{
		get { return giftSkillDB; }
	}

	public Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData> SkillProperty
	{
		get { return skillProperty; }
	}

	public List<IDCount> GetRecycleItem
	{
		get
		{
			if (heroGiftDB != null)
			{
				HeroGiftCost cost = DBStore.instance.getHeroGiftCostbyCostTypeAndSkillLv(heroGiftDB.Cost, level);
				if (cost != null)
				{
					return cost.RecycleItem;
				}
			}
			return new List<IDCount>();
		}
	}

	/// <summary>
	/// 技能升级
	/// </summary>
	public void SkillUp(int level, int giftID, int heroGrade, int heroLv, int awakeLv)
	{
		this.giftID = giftID;
		this.level = level;
		heroGiftDB = DBStore.instance.getHeroGift(giftID);
		giftSkillDB = null;
		if (heroGiftDB != null)
		{
			giftSkillDB = DBStore.instance.getHeroGiftSkillbyGiftSkillIDAndSkillLevel(heroGiftDB.GiftSkillID, level == 0 ? 1 : level);
		}
		RefreshSkill(heroLv, heroGrade, awakeLv);
	}

	/// <summary>
	/// 武将等级、进阶、觉醒变化后刷新
	/// </summary>
	public void RefreshSkill(int heroLv, int heroGrade, int awakeLv)
	{
		ISOpenSkill(level, giftID, heroGrade, heroLv, awakeLv);
	}

	/// <summary>
	/// 技能是否开启
	/// </summary>
	public void ISOpenSkill(int level, int giftID, int evolutionLv, int heroLv, int awakeLv)
	{
		isOpen = heroGiftDB != null && evolutionLv >= heroGiftDB.Need;
		isUpgrade = isOpen && UpgradeBool(level, heroLv, awakeLv);
		if (isOpen)
		{
			skillProperty = CalculateProperty.GetInstance().SkillProperty(giftID, level, heroLv);
		}
		else
		{
			skillProperty = new Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData>();
		}
	}

	private bool UpgradeBool(int level, int heroLv, int awakeLv)
	{
		HeroGiftSkill next = DBStore.instance.getHeroGiftSkillbyGiftSkillIDAndSkillLevel(heroGiftDB.GiftSkillID, level + 1);
		if (next == null || next.Awake > awakeLv)
		{
			return false;
		}
		HeroGiftCost cost = DBStore.instance.getHeroGiftCostbyCostTypeAndSkillLv(heroGiftDB.Cost, level + 1);
		if (cost == null || cost.NeedHeroLv > heroLv)
		{
			return false;
		}
		for (int i = 0; i < cost.Currency.Count; i++)
		{
			if (!ErrorCodeWnd.PlayerInfoCoin(cost.Currency[i].id, cost.Currency[i].count, false))
			{
				return false;
			}
		}
		return true;
	}
}
