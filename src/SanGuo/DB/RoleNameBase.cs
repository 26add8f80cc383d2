/*
 * Stores one key/value setting row as a protobuf-net message made of an integer ID and three
 * required strings. A nested EnumKeys enum lists seven named keys numbered 1 to 7. Key, Value and
 * Des are all strings, so any numeric setting comes back as text and must be parsed by whoever
 * reads the row.
 */
namespace SanGuo.DB
{
	using global::System;
	using global::System.IO;
	using global::System.Reflection;
	using global::System.Collections.Generic;
	using global::ProtoBuf;

	[Serializable]
	[ProtoContract(Name=@"RoleNameBase")]
	public class RoleNameBase : IExtensible
	{
		/// <summary>
		/// ProtoContract on the nested enum lets protobuf-net serialize it. Each ProtoEnum Value
		/// equals its C# constant, so the number on the wire and in code is the same, and no member
		/// is 0.
		/// </summary>
		[ProtoContract(Name=@"EnumKeys")]
		public enum EnumKeys
		{
			
			[ProtoEnum(Name=@"ROLENAMEBASE_ROLENAMEMINLENGTH", Value=1)]
			ROLENAMEBASE_ROLENAMEMINLENGTH = 1,
			[ProtoEnum(Name=@"ROLENAMEBASE_ROLENAMEMAXLENGTH", Value=2)]
			ROLENAMEBASE_ROLENAMEMAXLENGTH = 2,
			[ProtoEnum(Name=@"ROLENAMEBASE_MALEINIPOSITION", Value=3)]
			ROLENAMEBASE_MALEINIPOSITION = 3,
			[ProtoEnum(Name=@"ROLENAMEBASE_FEMALEINIPOSITION", Value=4)]
			ROLENAMEBASE_FEMALEINIPOSITION = 4,
			[ProtoEnum(Name=@"ROLENAMEBASE_SELECTEDPOSITION", Value=5)]
			ROLENAMEBASE_SELECTEDPOSITION = 5,
			[ProtoEnum(Name=@"ROLENAMEBASE_CHANGENAMEDIAMOND", Value=6)]
			ROLENAMEBASE_CHANGENAMEDIAMOND = 6,
			[ProtoEnum(Name=@"ROLENAMEBASE_FIRSTCHANGENAMELEVEL", Value=7)]
			ROLENAMEBASE_FIRSTCHANGENAMELEVEL = 7
		}
	
		private int _ID;
		private string _Key;
		private string _Value;
		private string _Des;
		private IExtension extensionObject;
		[ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		/// <summary>配置关键key，枚举id:int类型</summary>
		[ProtoMember(2, IsRequired = true, Name=@"Key", DataFormat = DataFormat.Default)]
		public string Key
		{
			get { return _Key; }
			set { _Key = value; }
		}
		/// <summary>
		/// Value takes tag 3, between Key on tag 2 and Des on tag 4; a new field must use an unused
		/// tag rather than shifting these.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name=@"Value", DataFormat = DataFormat.Default)]
		public string Value
		{
			get { return _Value; }
			set { _Value = value; }
		}
		[ProtoMember(4, IsRequired = true, Name=@"Des", DataFormat = DataFormat.Default)]
		public string Des
		{
			get { return _Des; }
			set { _Des = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
