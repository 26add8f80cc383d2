/*
 * Describes one role model record as a protobuf-net message made of four required integers on tags
 * 1 to 4 and a required string on tag 5; unrecognised tags are kept in the extension store.
 */
namespace SanGuo.DB
{
	using global::System;
	using global::System.IO;
	using global::System.Reflection;
	using global::System.Collections.Generic;
	using global::ProtoBuf;

	[Serializable]
	[ProtoContract(Name=@"RoleModel")]
	public class RoleModel : IExtensible
	{
		private int _ID;
		private int _RoleModID;
		private int _Official;
		private int _Index;
		/// <summary>
		/// RoleModelID is text, while RoleModID on tag 2 is an integer; they are separate fields,
		/// and nothing here keeps them consistent.
		/// </summary>
		private string _RoleModelID;
		private IExtension extensionObject;
		/// <summary>
		/// ID has no summary but, like every field in this class, is required, so a value of 0 is
		/// still written out.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		/// <summary>角色模型</summary>
		[ProtoMember(2, IsRequired = true, Name=@"RoleModID", DataFormat = DataFormat.TwosComplement)]
		public int RoleModID
		{
			get { return _RoleModID; }
			set { _RoleModID = value; }
		}
		/// <summary>模型职位</summary>
		[ProtoMember(3, IsRequired = true, Name=@"Official", DataFormat = DataFormat.TwosComplement)]
		public int Official
		{
			get { return _Official; }
			set { _Official = value; }
		}
		/// <summary>职位模型索引</summary>
		[ProtoMember(4, IsRequired = true, Name=@"Index", DataFormat = DataFormat.TwosComplement)]
		public int Index
		{
			get { return _Index; }
			set { _Index = value; }
		}
		/// <summary>角色模型ID</summary>
		[ProtoMember(5, IsRequired = true, Name=@"RoleModelID", DataFormat = DataFormat.Default)]
		public string RoleModelID
		{
			get { return _RoleModelID; }
			set { _RoleModelID = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
