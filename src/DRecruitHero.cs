/*
 * Builds a display-only record for a hero the player has not recruited, from the hero's table row.
 * It looks up the hero's fragment item and creates level-zero skill entries from the gift list. It
 * also creates star-1 fetter entries in which this hero is a main member, a level-one troop type
 * with its first arms skill, talent data and the computed properties. Recruit readiness compares
 * the fragment item's combine count with the number of fragments held.
 */
using System.Collections.Generic;
using Assets.Scripts.View.UI;
using Assets.Scripts.View.UI.Hero;
using SanGuo.DB;
using CALNEREN.Patterns;
using UnityEngine;
using System;
public class DRecruitHero : HeroData
{
	private TalentData talentData = new TalentData();
	private SanGuo.DB.Item itemDB = new SanGuo.DB.Item();
	private List<HeroSkill> heroSkillList = new List<HeroSkill>();
	private HeroArms heroArms = new HeroArms();
	private Dictionary<int, HeroFetters> heroFettersDic = new Dictionary<int, HeroFetters>();
	private Dictionary<CommonDefine.HeroProperty, int> allProperty = new Dictionary<CommonDefine.HeroProperty, int>();
	
	/// <summary>
	/// The fragment item must be loaded before ISRecruit is read. Skills and fetters read HeroDB
	/// and Uid, which the base constructor sets. If the level-one ArmsProp row has no arms skill,
	/// heroArms stays a default object with no arms rows loaded.
	/// </summary>
	public DRecruitHero(int tid)
		: base(tid)
	{
		IsRecruit = false;
		if(DBStore.instance.ItemDic().ContainsKey(HeroDB.Frag))
		{
			itemDB = DBStore.instance.getItem(HeroDB.Frag);
		}
		CalculateProperty cp = new CalculateProperty();
		InitHeroSkill();
		InitHeroFetters();

		SanGuo.DB.ArmsProp ap = DBStore.instance.getArmsPropbyPropIDAndLevel(HeroDB.ArmProp, 1);
		if (ap != null && ap.ArmsSkill.Count > 0)
		{
			heroArms.Init((uint)tid, 1, (uint)ap.ArmsSkill[0], 0);
		}
		talentData = new TalentData(HeroDB);
		allProperty = cp.CalculateHeroProperty(HeroProperty);
	}
	public DRecruitHero(){}
	public TalentData HeroTalentData
	{
		get { return talentData; }
	}
	
	public HeroArms GetHeroArms
	{
		get {return heroArms; }
	}
	
	public List<HeroSkill> HeroSkillList
	{
		get { return heroSkillList; }
		set { heroSkillList = value; }
	}
	
	public Dictionary<int, HeroFetters> HeroFettersDic
	{
		get { return heroFettersDic; }
		set { heroFettersDic = value; }
	}

	public Dictionary<CommonDefine.HeroProperty, int> AllProperty
	{
		get { return allProperty; }
	}

	public SanGuo.DB.Item ItemDB
	{
		get { return itemDB; }
	}

	public bool IsShowDHeroPrompt()
	{
		if (ISRecruit == true)
		{
			return true;
		}
		return false;
	}

	public bool ISRecruit
	{
		get
		{
			// True once held fragments reach the combine count; e.g. CombineCount 50 with 50 held
			// gives true, and 49 held gives false.
			return ItemDB.CombineCount <= HeroDebris.count;
		}
	}

	private void InitHeroSkill()
	{
		heroSkillList.Clear();
		if (HeroDB != null && HeroDB.GiftID.Count > 0)
		{
			for (int i = 0; i < HeroDB.GiftID.Count; i++)
			{
				// Each gift becomes a skill at slot index i, with all remaining values zero.
				HeroSkill hs = new HeroSkill(HeroDB.GiftID[i], i, 0, 0, 0, 0);
				heroSkillList.Add(hs);
			}
		}
	}
	
	private void InitHeroFetters()
	{
		HeroProxy proxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
		if (HeroDB != null && HeroDB.HeroFetters.Count > 0)
		{
			for (int i = 0; i < HeroDB.HeroFetters.Count; i++)
			{
				SanGuo.DB.HeroFetters HF = DBStore.instance.getHeroFettersbyFettersIDAndFettersStar(HeroDB.HeroFetters[i], 1);
				// Only star-1 fetters whose HeroMain lists this hero are kept. A repeated fetter
				// ID replaces the entry instead of letting Add throw on a duplicate key.
				if (HF != null && HF.HeroMain.Contains((int)Uid))
				{
					if (heroFettersDic.ContainsKey(HF.FettersID))
					{
						heroFettersDic[HF.FettersID] = new HeroFetters(HF.FettersID, (int)Uid);
					}
					else
					{
						heroFettersDic.Add(HF.FettersID, new HeroFetters(HF.FettersID, (int)Uid));
					}
				}
			}
		}
	}
 }
