/*
 * Holds one mount's client-side state and derives its stats from database rows. The data
 * constructor and RefreshMountData run the same steps. First SetMountEquip rebuilds the six slot
 * records from the training row for the current grade. Then the base properties are computed from
 * training power scaled by the star growth rate. The properties of open slots are summed, both
 * tables are merged into a full table, and its Fight value is cached. SetMountEquip must run
 * before the equipment sum, because that sum reads mountEquip. The parameterless constructor
 * leaves every table empty and hasInit false.
 */
using System;
using System.Collections.Generic;
using SanGuo.DB;
using SanGuo.Protocol;
using CALNEREN.Patterns;
using UnityEngine;

public class MountBaseInfo
{
	/// <summary>
	/// Per-slot record: openBl comes from the server byte, compoundBl from MountEquipContent for
	/// the slot item, and lvBl says whether the player's level met openLv when the record was
	/// built.
	/// </summary>
	public struct MountEquipData
	{
		public mountEquipType equipType;

		public MountsEquipment equip;

		public bool openBl;

		public bool compoundBl;

		public bool lvBl;

		public Dictionary<int, int> moneyDic;

		public int openLv;
	}

	/// <summary>
	/// Slot index i maps to the value i + 1, which is also the key in mountEquip; for example,
	/// index 0 is Horsehair (1) and index 5 is Saddle (6).
	/// </summary>
	public enum mountEquipType
	{
		Armor = 2,
		Saddle = 6,
		Stirrup = 4,
		Horseshoe = 5,
		Horsehair = 1,
		Horsewhip = 3
	}

	private uint dwGrade;

	private uint dwStar;

	private uint nskin;

	private List<int> vecEquips;

	private Dictionary<CommonDefine.HeroProperty, int> allMountProperty;

	private Dictionary<CommonDefine.HeroProperty, int> mountProperty;

	private Dictionary<CommonDefine.HeroProperty, int> mountEquipPeoperty;

	public int tid;

	public int grow;

	private int fight;

	public int addGrow;

	public bool feedBl;

	public bool upgradeBl;

	private bool upgradeStar;

	private bool upgradeGrade;

	/// <summary>
	/// Set to true only at the end of the data constructor; RefreshMountData does not change it.
	/// </summary>
	public bool hasInit = false;

	/// <summary>
	/// All six keys exist from the start with default records, which have openBl false and a null
	/// equip. CalculateMountEquipProperty skips them until SetMountEquip overwrites them.
	/// </summary>
	public Dictionary<int, MountEquipData> mountEquip = new Dictionary<int, MountEquipData>
	{
		{
			2,
			new MountEquipData()
		},
		{
			6,
			new MountEquipData()
		},
		{
			4,
			new MountEquipData()
		},
		{
			5,
			new MountEquipData()
		},
		{
			1,
			new MountEquipData()
		},
		{
			3,
			new MountEquipData()
		}
	};

	public MountBaseInfo(NGAckGetMountInfo info)
	{
		vecEquips = new List<int>();
		allMountProperty = new Dictionary<CommonDefine.HeroProperty, int>();
		mountProperty = new Dictionary<CommonDefine.HeroProperty, int>();
		mountEquipPeoperty = new Dictionary<CommonDefine.HeroProperty, int>();
		dwStar = info.dwStar;
		dwGrade = info.dwGrade;
		nskin = info.nskin;
		// A zero skin from the server is replaced by role base entry 101 parsed as a uint;
		// uint.Parse throws if that text is not a plain unsigned number.
		if (info.nskin == 0)
		{
			nskin = uint.Parse(DBStore.instance.getRoleBase(101).Value);
		}
		// Grade and star come straight from the message, so the slot table and both property
		// tables use the server values, not the fields set above.
		SetMountEquip(info.vecEquips, (int)info.dwGrade);
		mountProperty = CalculateMountProperty((int)info.dwGrade, (int)info.dwStar);
		mountEquipPeoperty = CalculateMountEquipProperty(new List<MountEquipData>(mountEquip.Values));
		allMountProperty = CalculateMountAllProperty(mountProperty, mountEquipPeoperty);
		// CalculateMountAllProperty always includes a Fight key, so this lookup cannot miss.
		fight = allMountProperty[CommonDefine.HeroProperty.Fight];
		hasInit = true;
	}

	public MountBaseInfo()
	{
		vecEquips = new List<int>();
		allMountProperty = new Dictionary<CommonDefine.HeroProperty, int>();
		mountProperty = new Dictionary<CommonDefine.HeroProperty, int>();
		mountEquipPeoperty = new Dictionary<CommonDefine.HeroProperty, int>();
	}

	public uint DWGrade
	{
		get
		{
			return dwGrade;
		}
		set
		{
			dwGrade = value;
		}
	}

	public uint DWStar
	{
		get
		{
			return dwStar;
		}
		set
		{
			dwStar = value;
		}
	}

	public uint NSkin
	{
		get
		{
			return nskin;
		}
		set
		{
			nskin = value;
		}
	}

	public List<int> VECEquips
	{
		get
		{
			return vecEquips;
		}
		set
		{
			vecEquips = value;
		}
	}

	public Dictionary<CommonDefine.HeroProperty, int> AllMountProperty
	{
		get
		{
			return allMountProperty;
		}
		set
		{
			allMountProperty = value;
		}
	}

	public Dictionary<CommonDefine.HeroProperty, int> MountProperty
	{
		get
		{
			return mountProperty;
		}
		set
		{
			mountProperty = value;
		}
	}

	public Dictionary<CommonDefine.HeroProperty, int> MountEquipPeoperty
	{
		get
		{
			return mountEquipPeoperty;
		}
		set
		{
			mountEquipPeoperty = value;
		}
	}

	public int mountAllFight
	{
		get
		{
			return fight;
		}
		set
		{
			fight = value;
		}
	}

	public bool UpgradeStar
	{
		get
		{
			return upgradeStar;
		}
		set
		{
			upgradeStar = value;
		}
	}

	public bool UpgradeGrade
	{
		get
		{
			return upgradeGrade;
		}
		set
		{
			upgradeGrade = value;
		}
	}

	private bool equipSatisfy()
	{
		return false;
	}

	/// <summary>
	/// Byte i goes to key i + 1, and any nonzero byte marks the slot open. Keys beyond the array's
	/// length keep their earlier records, and bytes past index 5 store default records under keys 7
	/// and up.
	/// </summary>
	public void SetMountEquip(byte[] info, int grade)
	{
		MountsTrain mountsTrain = DBStore.instance.getMountsTrain(grade);
		for (int i = 0; i < info.Length; i++)
		{
			mountEquip[i + 1] = SelectMountEquip(mountsTrain, i, (info[i] == 0) ? false : true);
		}
	}

	/// <summary>
	/// Uses the stored dwGrade and dwStar, so set DWGrade and DWStar first if they changed, or the
	/// old training and star rows are used.
	/// </summary>
	public void RefreshMountData(byte[] info)
	{
		SetMountEquip(info, (int)dwGrade);
		mountProperty = CalculateMountProperty((int)dwGrade, (int)dwStar);
		mountEquipPeoperty = CalculateMountEquipProperty(new List<MountEquipData>(mountEquip.Values));
		allMountProperty = CalculateMountAllProperty(mountProperty, mountEquipPeoperty);
		fight = allMountProperty[CommonDefine.HeroProperty.Fight];
	}

	/// <summary>
	/// Part N reads the Slot(N+1) fields of the training row; a part outside 0 to 5 returns a
	/// default record. lvBl takes the player's level at the moment of the call, so it goes stale
	/// after a level-up until the slots are rebuilt.
	/// </summary>
	public MountEquipData SelectMountEquip(MountsTrain mountsTrain, int part, bool open = false)
	{
		MountEquipData result = new MountEquipData();
		CommonDefine commonDefine = new CommonDefine();
		PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		switch (part)
		{
		case 0:
			result.equipType = (mountEquipType)(part + 1);
			result.equip = DBStore.instance.getMountsEquipment(mountsTrain.Slot1EquipId);
			result.openBl = open;
			result.compoundBl = commonDefine.MountEquipContent(result.equip.ItemID, 1);
			result.lvBl = playerProxy.level >= mountsTrain.Slot1RequiredLevel;
			result.openLv = mountsTrain.Slot1RequiredLevel;
			result.moneyDic = commonDefine.MountEquipMoney;
			break;
		case 1:
			result.equipType = (mountEquipType)(part + 1);
			result.equip = DBStore.instance.getMountsEquipment(mountsTrain.Slot2EquipId);
			result.openBl = open;
			result.compoundBl = commonDefine.MountEquipContent(result.equip.ItemID, 1);
			result.lvBl = playerProxy.level >= mountsTrain.Slot2RequiredLevel;
			result.openLv = mountsTrain.Slot2RequiredLevel;
			result.moneyDic = commonDefine.MountEquipMoney;
			break;
		case 2:
			result.equipType = (mountEquipType)(part + 1);
			result.equip = DBStore.instance.getMountsEquipment(mountsTrain.Slot3EquipId);
			result.openBl = open;
			result.compoundBl = commonDefine.MountEquipContent(result.equip.ItemID, 1);
			result.lvBl = playerProxy.level >= mountsTrain.Slot3RequiredLevel;
			result.openLv = mountsTrain.Slot3RequiredLevel;
			result.moneyDic = commonDefine.MountEquipMoney;
			break;
		case 3:
			result.equipType = (mountEquipType)(part + 1);
			result.equip = DBStore.instance.getMountsEquipment(mountsTrain.Slot4EquipId);
			result.openBl = open;
			result.compoundBl = commonDefine.MountEquipContent(result.equip.ItemID, 1);
			result.lvBl = playerProxy.level >= mountsTrain.Slot4RequiredLevel;
			result.openLv = mountsTrain.Slot4RequiredLevel;
			result.moneyDic = commonDefine.MountEquipMoney;
			break;
		case 4:
			result.equipType = (mountEquipType)(part + 1);
			result.equip = DBStore.instance.getMountsEquipment(mountsTrain.Slot5EquipId);
			result.openBl = open;
			result.compoundBl = commonDefine.MountEquipContent(result.equip.ItemID, 1);
			result.lvBl = playerProxy.level >= mountsTrain.Slot5RequiredLevel;
			result.openLv = mountsTrain.Slot5RequiredLevel;
			result.moneyDic = commonDefine.MountEquipMoney;
			break;
		case 5:
			result.equipType = (mountEquipType)(part + 1);
			result.equip = DBStore.instance.getMountsEquipment(mountsTrain.Slot6EquipId);
			result.openBl = open;
			result.compoundBl = commonDefine.MountEquipContent(result.equip.ItemID, 1);
			result.lvBl = playerProxy.level >= mountsTrain.Slot6RequiredLevel;
			result.openLv = mountsTrain.Slot6RequiredLevel;
			result.moneyDic = commonDefine.MountEquipMoney;
			break;
		}
		return result;
	}

	/// <summary>
	/// Each training power entry is multiplied by a matching star growth rate and divided by 100000
	/// in integer arithmetic. For example, power 2000 with rate 150000 gives 2000 * 150000 / 100000
	/// = 3000. With no matching rate, the raw power is kept.
	/// </summary>
	public Dictionary<CommonDefine.HeroProperty, int> CalculateMountProperty(int train, int star)
	{
		Dictionary<CommonDefine.HeroProperty, int> properties = new Dictionary<CommonDefine.HeroProperty, int>();
		MountsTrain mountsTrain = DBStore.instance.getMountsTrain(train);
		MountsStar mountsStar = DBStore.instance.getMountsStar(star);
		for (int i = 0; i < mountsTrain.Power.Count; i++)
		{
			// A power id that repeats in the training row overwrites the earlier value instead of
			// adding to it.
			if (properties.ContainsKey((CommonDefine.HeroProperty)mountsTrain.Power[i].id))
			{
				bool rateFound = false;
				int grownValue = 0;
				// If several growth rates share the id, the last match wins.
				for (int j = 0; j < mountsStar.GrowthRate.Count; j++)
				{
					if (mountsStar.GrowthRate[j].id == mountsTrain.Power[i].id)
					{
						grownValue = mountsTrain.Power[i].count * mountsStar.GrowthRate[j].count / 100000;
						properties[(CommonDefine.HeroProperty)mountsTrain.Power[i].id] = grownValue;
						rateFound = true;
					}
				}
				if (!rateFound)
				{
					properties[(CommonDefine.HeroProperty)mountsTrain.Power[i].id] = mountsTrain.Power[i].count;
				}
				continue;
			}
			bool newRateFound = false;
			int newGrownValue = 0;
			for (int k = 0; k < mountsStar.GrowthRate.Count; k++)
			{
				if (mountsStar.GrowthRate[k].id == mountsTrain.Power[i].id)
				{
					newGrownValue = mountsTrain.Power[i].count * mountsStar.GrowthRate[k].count / 100000;
					// Dictionary.Add throws if two growth rates match the same new id, because the
					// second Add finds the key already present.
					properties.Add((CommonDefine.HeroProperty)mountsTrain.Power[i].id, newGrownValue);
					newRateFound = true;
				}
			}
			if (!newRateFound)
			{
				properties.Add((CommonDefine.HeroProperty)mountsTrain.Power[i].id, mountsTrain.Power[i].count);
			}
		}
		return properties;
	}

	/// <summary>
	/// Only open slots count; their property counts are summed by id. For example, two open slots
	/// giving 50 each to one property yield 100.
	/// </summary>
	public Dictionary<CommonDefine.HeroProperty, int> CalculateMountEquipProperty(List<MountEquipData> info)
	{
		Dictionary<CommonDefine.HeroProperty, int> properties = new Dictionary<CommonDefine.HeroProperty, int>();
		for (int i = 0; i < info.Count; i++)
		{
			if (!info[i].openBl)
			{
				continue;
			}
			// Assumes every open slot has a non-null equip with a Prop list.
			for (int j = 0; j < info[i].equip.Prop.Count; j++)
			{
				if (properties.ContainsKey((CommonDefine.HeroProperty)info[i].equip.Prop[j].id))
				{
					properties[(CommonDefine.HeroProperty)info[i].equip.Prop[j].id] += info[i].equip.Prop[j].count;
				}
				else
				{
					properties.Add((CommonDefine.HeroProperty)info[i].equip.Prop[j].id, info[i].equip.Prop[j].count);
				}
			}
		}
		return properties;
	}

	/// <summary>
	/// Every HeroProperty value starts at 0, then gets the matching mount and equipment values
	/// added; either dictionary may be null. The result therefore lists the whole enum, not just
	/// the ids the inputs contain.
	/// </summary>
	public Dictionary<CommonDefine.HeroProperty, int> CalculateMountAllProperty(Dictionary<CommonDefine.HeroProperty, int> mount, Dictionary<CommonDefine.HeroProperty, int> equip)
	{
		Dictionary<CommonDefine.HeroProperty, int> properties = new Dictionary<CommonDefine.HeroProperty, int>();
		Array values = Enum.GetValues(typeof(CommonDefine.HeroProperty));
		for (int i = 0; i < values.Length; i++)
		{
			if (!properties.ContainsKey((CommonDefine.HeroProperty)values.GetValue(i)))
			{
				properties.Add((CommonDefine.HeroProperty)values.GetValue(i), 0);
			}
			if (mount != null && mount.ContainsKey((CommonDefine.HeroProperty)values.GetValue(i)))
			{
				properties[(CommonDefine.HeroProperty)values.GetValue(i)] += mount[(CommonDefine.HeroProperty)values.GetValue(i)];
			}
			if (equip != null && equip.ContainsKey((CommonDefine.HeroProperty)values.GetValue(i)))
			{
				properties[(CommonDefine.HeroProperty)values.GetValue(i)] += equip[(CommonDefine.HeroProperty)values.GetValue(i)];
			}
		}
		// Fight is a HeroProperty member, so the loop has already added it. ComputeFight's result
		// is then added to whatever Fight total came from the mount and equipment tables.
		if (!properties.ContainsKey(CommonDefine.HeroProperty.Fight))
		{
			properties.Add(CommonDefine.HeroProperty.Fight, CommonDefine.ComputeFight(properties));
		}
		else
		{
			properties[CommonDefine.HeroProperty.Fight] += CommonDefine.ComputeFight(properties);
		}
		return properties;
	}

	/// <summary>
	/// Returns true only when two checks pass. The bag must hold item tid with count + 1 at least
	/// the item's CombineCount; for example, count 4 with CombineCount 5 passes. The equipment
	/// row's Level must also be below MaxLevel of the mount row looked up by heroTid.
	/// </summary>
	public bool IfMountEquipUpgrade(int tid, int heroTid)
	{
		bool result = false;
		bool canCombine = false;
		bool belowMaxLevel = false;
		PlayerBagProxy playerBagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
		Item item = DBStore.instance.getItem(tid);
		foreach (KeyValuePair<uint, PlayerBagProxy.PackItem> packItem in playerBagProxy.packItems)
		{
			// The sum count + 1 is taken as a uint and then widened to long for the comparison.
			if ((int)packItem.Key == tid && (long)(packItem.Value.serverInfo.count + 1u) >= item.CombineCount)
			{
				canCombine = true;
			}
		}
		if (DBStore.instance.getMountsEquip(tid).Level < DBStore.instance.getMounts(heroTid).MaxLevel)
		{
			belowMaxLevel = true;
		}
		if (canCombine && belowMaxLevel)
		{
			result = true;
		}
		return result;
	}
}
