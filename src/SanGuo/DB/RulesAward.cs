/*
 * Holds one award row that carries display text for up to three columns plus a list of items. The
 * integers on tags 1 to 4 and the strings on tags 5 to 8 and 10 are required. ItemList on tag 9 is
 * a repeated field of IDCount submessages and may be empty. Column3Title is declared after the
 * list but numbered 10, and protobuf-net orders fields by tag, not by declaration.
 */
namespace SanGuo.DB
{
	using global::System;
	using global::System.IO;
	using global::System.Reflection;
	using global::System.Collections.Generic;
	using global::ProtoBuf;

	[Serializable]
	[ProtoContract(Name=@"RulesAward")]
	public class RulesAward : IExtensible
	{
		/// <summary>
		/// Id and TableId are plain ints; nothing in this class checks TableId against any Rules
		/// row.
		/// </summary>
		private int _Id;
		private int _TableId;
		private int _FunctionId;
		private int _Type;
		private string _Column1Des;
		private string _Column1Title;
		private string _Column2Des;
		private string _Column2Title;
		/// <summary>
		/// Each IDCount in ItemList is written as its own length-delimited submessage under tag 9.
		/// The list is created with the object and only exposed through a getter, so callers fill
		/// it with Add and cannot replace it with null.
		/// </summary>
		private readonly List<IDCount> _ItemList = new List<IDCount>();
		private string _Column3Title;
		private IExtension extensionObject;
		/// <summary>玩法表奖励ID</summary>
		[ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = DataFormat.TwosComplement)]
		public int Id
		{
			get { return _Id; }
			set { _Id = value; }
		}
		/// <summary>规则表ID</summary>
		[ProtoMember(2, IsRequired = true, Name=@"TableId", DataFormat = DataFormat.TwosComplement)]
		public int TableId
		{
			get { return _TableId; }
			set { _TableId = value; }
		}
		/// <summary>玩法表类型</summary>
		[ProtoMember(3, IsRequired = true, Name=@"FunctionId", DataFormat = DataFormat.TwosComplement)]
		public int FunctionId
		{
			get { return _FunctionId; }
			set { _FunctionId = value; }
		}
		/// <summary>玩法表类型分类</summary>
		[ProtoMember(4, IsRequired = true, Name=@"Type", DataFormat = DataFormat.TwosComplement)]
		public int Type
		{
			get { return _Type; }
			set { _Type = value; }
		}
		/// <summary>玩法表左侧描述信息</summary>
		[ProtoMember(5, IsRequired = true, Name=@"Column1Des", DataFormat = DataFormat.Default)]
		public string Column1Des
		{
			get { return _Column1Des; }
			set { _Column1Des = value; }
		}
		/// <summary>玩法列表左侧标题</summary>
		[ProtoMember(6, IsRequired = true, Name=@"Column1Title", DataFormat = DataFormat.Default)]
		public string Column1Title
		{
			get { return _Column1Title; }
			set { _Column1Title = value; }
		}
		/// <summary>玩法表右侧描述信息</summary>
		[ProtoMember(7, IsRequired = true, Name=@"Column2Des", DataFormat = DataFormat.Default)]
		public string Column2Des
		{
			get { return _Column2Des; }
			set { _Column2Des = value; }
		}
		/// <summary>玩法列表右侧标题</summary>
		[ProtoMember(8, IsRequired = true, Name=@"Column2Title", DataFormat = DataFormat.Default)]
		public string Column2Title
		{
			get { return _Column2Title; }
			set { _Column2Title = value; }
		}
		/// <summary>具体物品</summary>
		[ProtoMember(9, Name=@"ItemList", DataFormat = DataFormat.Default)]
		public List<IDCount> ItemList
		{
			get { return _ItemList; }
		}
		/// <summary>玩法列表左侧标题2</summary>
		[ProtoMember(10, IsRequired = true, Name=@"Column3Title", DataFormat = DataFormat.Default)]
		public string Column3Title
		{
			get { return _Column3Title; }
			set { _Column3Title = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
