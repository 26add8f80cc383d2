/*
 * Tracks a hero's troop type at one level. ArmsLevelUp loads the Arms and ArmsProp rows for the
 * hero's arm type at that level, recomputes the property map and decides whether the next level is
 * affordable. SetHeroArmsSkillID loads the arms skill and recomputes the properties again. Upgrade
 * readiness also turns true when a per-player, per-hero PlayerPrefs flag holds "1". SetArmsSkill
 * writes that flag when a level change changes the number of arms skills.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using CALNEREN.Patterns;
using SanGuo.DB;
using Assets.Scripts.View.UI;
using Assets.Scripts.View.UI.Hero;
using UnityEngine;

public class HeroArms
{
	int level;		//兵种等级
	Arms armsDB;	//兵种数据
	ArmsProp armsPropDB;
	ArmsSkill armsSkillDB;
	Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData> heroArmsProperty = new Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData>();
	/// <summary>
	/// Cached result of ArmsUpgradeBool; only ArmsLevelUp and SetArmsUpgradeBool refresh it.
	/// </summary>
	bool isArmsUpgrade = false;
	int heroid;
	int armsSkillID;
	
	public HeroArms()
	{
		
	}

	public HeroArms(int heroid, int armsLevel, int skillID)
	{
		this.heroid = heroid;
		level = armsLevel;
		// No hero level is passed here, so the default 0 is used and readiness is false whenever
		// the next level needs a higher hero level.
		ArmsLevelUp(heroid, armsLevel);
		SetHeroArmsSkillID(skillID);
	}
	
	public Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData> HeroArmsProperty
	{
		get { return heroArmsProperty; }
		set { heroArmsProperty = value; }
	}

	public int GetLevel
	{
		get { return level; }
	}

	public bool GetIsArmsUpgrade
	{
		get { return isArmsUpgrade || GetIsArmsSkillActivate(); }
	}

	public bool GetIsArmsSkillActivate()
	{
		PlayerProxy Proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		// The key joins the user ID, a fixed number and the hero ID as strings, the same key
		// SetArmsSkill writes.
		string strHaveClose = UnityEngine.PlayerPrefs.GetString(Proxy.playerBaseInfo.userID.ToString()+45349.ToString()+heroid.ToString());
		return strHaveClose == "1"; //模拟战法已激活播放特效 2012/9/2
	}

	public int GetArmsSkillID
	{
		get { return armsSkillID; }
	}

	public Arms GetArmsDB
	{
		get { return armsDB; }
	}

	public ArmsProp GetArmsPropDB
	{
		get { return armsPropDB; }
	}

	public void Init(uint heroid, uint armsLevel, uint skillID, int heroLevel)
	{
		this.heroid = (int)heroid;
		level = (int)armsLevel;
		// Init sets level before ArmsLevelUp, so SetArmsSkill compares the new level with itself
		// and writes no flag.
		ArmsLevelUp((int)heroid, (int)armsLevel, heroLevel);
		SetHeroArmsSkillID((int)skillID);
		SetHeroArmsProperty();
	}

	private void SetHeroArmsDB(int type, int level)
	{
		armsDB = DBStore.instance.getArmsbyTypeAndLevel(type, level);
	}

	private void SetHeroArmsPropDB(int propID, int level)
	{
		armsPropDB = DBStore.instance.getArmsPropbyPropIDAndLevel(propID, level);
	}

	private void SetHeroArmsProperty()
	{
		if (armsPropDB != null)
		{
			// During level-up this first runs with the previous armsSkillDB, then runs again once
			// SetHeroArmsSkillID loads the new skill.
			heroArmsProperty = CalculateProperty.GetInstance().AllArmsProperty(armsPropDB, armsSkillDB);
		}
	}

	/// <summary>
	/// 兵种提升了吗
	/// </summary>
	/// <returns></returns>
	private bool ArmsUpgradeBool(int heroLevel)
	{
		if (armsDB != null)
		{
			// Looks up the next level's row; e.g. a level-3 row checks level 4. No such row means
			// no further level, so the result is false.
			Arms nextArmsDB = DBStore.instance.getArmsbyTypeAndLevel(armsDB.Type, armsDB.Level+1);
			if (nextArmsDB == null)
			{
				return false;
			}
			if (nextArmsDB.CostMaterial.Count > 0)
			{
				for (var i=0; i<nextArmsDB.CostMaterial.Count; i++)
				{
					// Every material must pass the bag check, and the first shortfall ends with
					// false.
					if (!ErrorCodeWnd.playerBagCheckJudge(nextArmsDB.CostMaterial[i].id,nextArmsDB.CostMaterial[i].count))
					{
						return false;
					}
				}
			}
			
			// The hero level requirement is checked only after all materials pass.
			if (nextArmsDB.RequiredHeroLv > heroLevel)
			{
				return false;
			}
		}
		else
		{
			return false;
		}
		return true;
	}
	
	public void ArmsLevelUp(int heroid, int armsLevel, int heroLevel = 0)
	{
		Hero heroDB = DBStore.instance.getHero(heroid);
		if (heroDB != null)
		{
			// Runs before level is overwritten, so it sees the old and the new level.
			SetArmsSkill(heroid, level, armsLevel);
			level = armsLevel;
			SetHeroArmsDB(heroDB.ArmType, armsLevel);
			SetHeroArmsPropDB(heroDB.ArmProp, armsLevel);
			SetHeroArmsProperty();
			isArmsUpgrade = ArmsUpgradeBool(heroLevel);
		}
	}
	public void SetArmsUpgradeBool(int heroLevel)
	{
		isArmsUpgrade = ArmsUpgradeBool(heroLevel);
	}
	public void SetHeroArmsSkillID(int skillID)
	{
		armsSkillID = skillID;
		armsSkillDB = DBStore.instance.getArmsSkill(skillID);
		SetHeroArmsProperty();
	}

	public List<IDCount> GetRecycleItem()
	{
		if (armsDB != null)
		{
			// This is the current level's recycle list, or null when no arms row is loaded.
			return armsDB.RecycleItem;
		}
		return null;
	}

	/// <summary>
	///  //模拟战法激活播放特效 2012/9/2
	/// </summary>
	/// <param name="skillLv"></param>
	/// <param name="nextLv"></param>
	private void SetArmsSkill(int heroid, int skillLv, int nextLv)
	{
		Hero heroDB = DBStore.instance.getHero(heroid);
		if (heroDB != null)
		{
			SanGuo.DB.ArmsProp armsSkillLv0DB = DBStore.instance.getArmsPropbyPropIDAndLevel(heroDB.ArmProp, skillLv);
			SanGuo.DB.ArmsProp ardmsSkillLv1DB = DBStore.instance.getArmsPropbyPropIDAndLevel(heroDB.ArmProp, nextLv);

			// The flag is written when the two levels have different arms-skill counts; e.g. one
			// skill at level 1 and two at level 2.
			if (ardmsSkillLv1DB.ArmsSkill.Count != armsSkillLv0DB.ArmsSkill.Count)
			{
				PlayerProxy Proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
				UnityEngine.PlayerPrefs.SetString(Proxy.playerBaseInfo.userID.ToString()+45349.ToString()+heroid.ToString(),"1");
			}
		}
	}
}
