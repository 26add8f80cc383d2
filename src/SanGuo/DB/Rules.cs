/*
 * Holds one rule entry as a protobuf-net message: an integer key, required title and description
 * strings, a repeated list of integers on tag 4 and another required string on tag 5.
 */
namespace SanGuo.DB
{
	using global::System;
	using global::System.IO;
	using global::System.Reflection;
	using global::System.Collections.Generic;
	using global::ProtoBuf;

	[Serializable]
	[ProtoContract(Name=@"Rules")]
	public class Rules : IExtensible
	{
		private int _Key;
		private string _Title;
		private string _Des;
		/// <summary>
		/// Readonly and created here, so AwardType is never null. protobuf-net fills it by calling
		/// Add through the getter, which means merging into an existing object appends to the list
		/// instead of replacing it.
		/// </summary>
		private readonly List<int> _AwardType = new List<int>();
		private string _AwardTitle;
		private IExtension extensionObject;
		/// <summary>规则表ID</summary>
		[ProtoMember(1, IsRequired = true, Name=@"Key", DataFormat = DataFormat.TwosComplement)]
		public int Key
		{
			get { return _Key; }
			set { _Key = value; }
		}
		/// <summary>规则表标题</summary>
		[ProtoMember(2, IsRequired = true, Name=@"Title", DataFormat = DataFormat.Default)]
		public string Title
		{
			get { return _Title; }
			set { _Title = value; }
		}
		/// <summary>规则表具体内容</summary>
		[ProtoMember(3, IsRequired = true, Name=@"Des", DataFormat = DataFormat.Default)]
		public string Des
		{
			get { return _Des; }
			set { _Des = value; }
		}
		/// <summary>具体奖励种类</summary>
		[ProtoMember(4, Name=@"AwardType", DataFormat = DataFormat.TwosComplement)]
		public List<int> AwardType
		{
			get { return _AwardType; }
		}
		/// <summary>
		/// AwardTitle follows the list on tag 5 and is required, unlike AwardType, which simply
		/// writes nothing when empty.
		/// </summary>
		[ProtoMember(5, IsRequired = true, Name=@"AwardTitle", DataFormat = DataFormat.Default)]
		public string AwardTitle
		{
			get { return _AwardTitle; }
			set { _AwardTitle = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
