/*
 * Stores one key/value setting row as a protobuf-net message with the same shape as RoleNameBase:
 * an integer ID, string Key, Value and Des fields, and a nested EnumKeys enum of five keys
 * numbered 1 to 5.
 */
namespace SanGuo.DB
{
	using global::System;
	using global::System.IO;
	using global::System.Reflection;
	using global::System.Collections.Generic;
	using global::ProtoBuf;

	[Serializable]
	[ProtoContract(Name=@"ShareBase")]
	public class ShareBase : IExtensible
	{
		/// <summary>
		/// Enum values match their ProtoEnum numbers exactly, so the wire value and the C# constant
		/// are interchangeable. Adding a key needs a new, unused number.
		/// </summary>
		[ProtoContract(Name=@"EnumKeys")]
		public enum EnumKeys
		{
			
			[ProtoEnum(Name=@"SHAREBASE_SHAREGIFT", Value=1)]
			SHAREBASE_SHAREGIFT = 1,
			[ProtoEnum(Name=@"SHAREBASE_SHARESTARTTIME", Value=2)]
			SHAREBASE_SHARESTARTTIME = 2,
			[ProtoEnum(Name=@"SHAREBASE_SHARETITLE", Value=3)]
			SHAREBASE_SHARETITLE = 3,
			[ProtoEnum(Name=@"SHAREBASE_SHAREDES", Value=4)]
			SHAREBASE_SHAREDES = 4,
			[ProtoEnum(Name=@"SHAREBASE_SHAREOPEN", Value=5)]
			SHAREBASE_SHAREOPEN = 5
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
		/// <summary>好友邀请》好友注册》领取礼包ID</summary>
		[ProtoMember(2, IsRequired = true, Name=@"Key", DataFormat = DataFormat.Default)]
		public string Key
		{
			get { return _Key; }
			set { _Key = value; }
		}
		/// <summary>
		/// Value is stored as text whatever kind of setting the row holds, so non-text settings
		/// have to be parsed by the reader.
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
