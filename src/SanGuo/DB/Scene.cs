/*
 * Describes one stage as a protobuf-net message that mixes required scalar fields with many
 * repeated ones. Scalar integers and strings, such as the monster, drop box, cost and attempt
 * limit, are required and always written. FightSetID, PlotID and the IDCount and integer lists are
 * repeated fields, created empty with the object and filled through their getters. The seven
 * StoryMonster lists on tags 18 to 24 are independent repeated fields; nothing in the class ties
 * their lengths or order together, so code reading them in parallel must check the counts itself.
 */
namespace SanGuo.DB
{
	using global::System;
	using global::System.IO;
	using global::System.Reflection;
	using global::System.Collections.Generic;
	using global::ProtoBuf;

	[Serializable]
	[ProtoContract(Name=@"Scene")]
	public class Scene : IExtensible
	{
		private int _ID;
		private int _MonsterBornID;
		/// <summary>
		/// FightSetID is a non-packed repeated int, so each entry is written as its own tag-3
		/// varint. An empty list writes nothing and reads back as an empty list, not null.
		/// </summary>
		private readonly List<int> _FightSetID = new List<int>();
		/// <summary>
		/// PlotID holds strings, unlike most other IDs in this class, which are integers; each
		/// element is written under tag 4.
		/// </summary>
		private readonly List<string> _PlotID = new List<string>();
		private int _MonsterID;
		private string _NameID;
		private int _SuggestFighting;
		private int _StarNum;
		private int _DropBoxID;
		/// <summary>
		/// NumGet, like the other IDCount lists here, nests each element as a length-delimited
		/// submessage. Merging a second stream into the same Scene appends to the list rather than
		/// replacing it.
		/// </summary>
		private readonly List<IDCount> _NumGet = new List<IDCount>();
		private string _CarbonDec;
		private string _CarbonName;
		/// <summary>
		/// SpiritNeed and FightMaxTimes are plain ints with no range check, so a zero or negative
		/// value passes through serialization unchanged.
		/// </summary>
		private int _SpiritNeed;
		private int _FightMaxTimes;
		/// <summary>
		/// FightResetDiamond is a separate list; the class does not relate its number of entries to
		/// FightMaxTimes.
		/// </summary>
		private readonly List<IDCount> _FightResetDiamond = new List<IDCount>();
		private int _ExBox;
		private string _Icon;
		private readonly List<IDCount> _StoryMonster = new List<IDCount>();
		/// <summary>
		/// StoryMonsterpower is the only StoryMonster list of plain ints; the lists on tags 18 and
		/// 20 to 24 hold IDCount submessages.
		/// </summary>
		private readonly List<int> _StoryMonsterpower = new List<int>();
		private readonly List<IDCount> _StoryMonsterLv = new List<IDCount>();
		private readonly List<IDCount> _StoryMonsterStar = new List<IDCount>();
		private readonly List<IDCount> _StoryMonsterEvolutionLv = new List<IDCount>();
		private readonly List<IDCount> _StoryMonsterAwakeLv = new List<IDCount>();
		private readonly List<IDCount> _StoryMonsterArmLv = new List<IDCount>();
		private IExtension extensionObject;
		/// <summary>
		/// Tags 1 to 24 follow declaration order here. Each tag must stay fixed, because stored
		/// data identifies fields by number alone.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"MonsterBornID", DataFormat = DataFormat.TwosComplement)]
		public int MonsterBornID
		{
			get { return _MonsterBornID; }
			set { _MonsterBornID = value; }
		}
		[ProtoMember(3, Name=@"FightSetID", DataFormat = DataFormat.TwosComplement)]
		public List<int> FightSetID
		{
			get { return _FightSetID; }
		}
		[ProtoMember(4, Name=@"PlotID", DataFormat = DataFormat.Default)]
		public List<string> PlotID
		{
			get { return _PlotID; }
		}
		[ProtoMember(5, IsRequired = true, Name=@"MonsterID", DataFormat = DataFormat.TwosComplement)]
		public int MonsterID
		{
			get { return _MonsterID; }
			set { _MonsterID = value; }
		}
		[ProtoMember(6, IsRequired = true, Name=@"NameID", DataFormat = DataFormat.Default)]
		public string NameID
		{
			get { return _NameID; }
			set { _NameID = value; }
		}
		[ProtoMember(7, IsRequired = true, Name=@"SuggestFighting", DataFormat = DataFormat.TwosComplement)]
		public int SuggestFighting
		{
			get { return _SuggestFighting; }
			set { _SuggestFighting = value; }
		}
		[ProtoMember(8, IsRequired = true, Name=@"StarNum", DataFormat = DataFormat.TwosComplement)]
		public int StarNum
		{
			get { return _StarNum; }
			set { _StarNum = value; }
		}
		/// <summary>道具掉落ID</summary>
		[ProtoMember(9, IsRequired = true, Name=@"DropBoxID", DataFormat = DataFormat.TwosComplement)]
		public int DropBoxID
		{
			get { return _DropBoxID; }
			set { _DropBoxID = value; }
		}
		/// <summary>完成获得</summary>
		[ProtoMember(10, Name=@"NumGet", DataFormat = DataFormat.Default)]
		public List<IDCount> NumGet
		{
			get { return _NumGet; }
		}
		[ProtoMember(11, IsRequired = true, Name=@"CarbonDec", DataFormat = DataFormat.Default)]
		public string CarbonDec
		{
			get { return _CarbonDec; }
			set { _CarbonDec = value; }
		}
		[ProtoMember(12, IsRequired = true, Name=@"CarbonName", DataFormat = DataFormat.Default)]
		public string CarbonName
		{
			get { return _CarbonName; }
			set { _CarbonName = value; }
		}
		/// <summary>战斗消耗体力</summary>
		[ProtoMember(13, IsRequired = true, Name=@"SpiritNeed", DataFormat = DataFormat.TwosComplement)]
		public int SpiritNeed
		{
			get { return _SpiritNeed; }
			set { _SpiritNeed = value; }
		}
		/// <summary>总共几次机会</summary>
		[ProtoMember(14, IsRequired = true, Name=@"FightMaxTimes", DataFormat = DataFormat.TwosComplement)]
		public int FightMaxTimes
		{
			get { return _FightMaxTimes; }
			set { _FightMaxTimes = value; }
		}
		[ProtoMember(15, Name=@"FightResetDiamond", DataFormat = DataFormat.Default)]
		public List<IDCount> FightResetDiamond
		{
			get { return _FightResetDiamond; }
		}
		/// <summary>{ 比例,传国玉玺出现概率 {1,0 },{ 2,0} } </summary>
		[ProtoMember(16, IsRequired = true, Name=@"ExBox", DataFormat = DataFormat.TwosComplement)]
		public int ExBox
		{
			get { return _ExBox; }
			set { _ExBox = value; }
		}
		[ProtoMember(17, IsRequired = true, Name=@"Icon", DataFormat = DataFormat.Default)]
		public string Icon
		{
			get { return _Icon; }
			set { _Icon = value; }
		}
		/// <summary>关卡为特殊pvp，不属于剧情，需要读取怪物和等级以及战力</summary>
		[ProtoMember(18, Name=@"StoryMonster", DataFormat = DataFormat.Default)]
		public List<IDCount> StoryMonster
		{
			get { return _StoryMonster; }
		}
		/// <summary>关卡为特殊pvp，不属于剧情，需要读取怪物和等级以及战力</summary>
		[ProtoMember(19, Name=@"StoryMonsterpower", DataFormat = DataFormat.TwosComplement)]
		public List<int> StoryMonsterpower
		{
			get { return _StoryMonsterpower; }
		}
		/// <summary>关卡为特殊pvp，不属于剧情，需要读取怪物和等级以及战力</summary>
		[ProtoMember(20, Name=@"StoryMonsterLv", DataFormat = DataFormat.Default)]
		public List<IDCount> StoryMonsterLv
		{
			get { return _StoryMonsterLv; }
		}
		/// <summary>关卡为特殊pvp，不属于剧情，需要读取怪物和等级以及战力</summary>
		[ProtoMember(21, Name=@"StoryMonsterStar", DataFormat = DataFormat.Default)]
		public List<IDCount> StoryMonsterStar
		{
			get { return _StoryMonsterStar; }
		}
		/// <summary>关卡为特殊pvp，不属于剧情，需要读取怪物和等级以及战力</summary>
		[ProtoMember(22, Name=@"StoryMonsterEvolutionLv", DataFormat = DataFormat.Default)]
		public List<IDCount> StoryMonsterEvolutionLv
		{
			get { return _StoryMonsterEvolutionLv; }
		}
		/// <summary>关卡为特殊pvp，不属于剧情，需要读取怪物和等级以及战力</summary>
		[ProtoMember(23, Name=@"StoryMonsterAwakeLv", DataFormat = DataFormat.Default)]
		public List<IDCount> StoryMonsterAwakeLv
		{
			get { return _StoryMonsterAwakeLv; }
		}
		/// <summary>关卡为特殊pvp，不属于剧情，需要读取怪物和等级以及战力</summary>
		[ProtoMember(24, Name=@"StoryMonsterArmLv", DataFormat = DataFormat.Default)]
		public List<IDCount> StoryMonsterArmLv
		{
			get { return _StoryMonsterArmLv; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
