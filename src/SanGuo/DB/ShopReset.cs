/*
 * Holds one shop's reset settings as a protobuf-net message: required ID, ShopID and ResetTime
 * integers, plus a repeated integer CostType list.
 */
namespace SanGuo.DB
{
	using global::System;
	using global::System.IO;
	using global::System.Reflection;
	using global::System.Collections.Generic;
	using global::ProtoBuf;

	[Serializable]
	[ProtoContract(Name=@"ShopReset")]
	public class ShopReset : IExtensible
	{
		private int _ID;
		private int _ShopID;
		private readonly List<int> _CostType = new List<int>();
		private int _ResetTime;
		private IExtension extensionObject;
		[ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"ShopID", DataFormat = DataFormat.TwosComplement)]
		public int ShopID
		{
			get { return _ShopID; }
			set { _ShopID = value; }
		}
		/// <summary>
		/// CostType on tag 4 is declared before ResetTime on tag 3, so protobuf-net writes
		/// ResetTime first. The list is never null, and merging a second stream appends to it.
		/// </summary>
		[ProtoMember(4, Name=@"CostType", DataFormat = DataFormat.TwosComplement)]
		public List<int> CostType
		{
			get { return _CostType; }
		}
		[ProtoMember(3, IsRequired = true, Name=@"ResetTime", DataFormat = DataFormat.TwosComplement)]
		public int ResetTime
		{
			get { return _ResetTime; }
			set { _ResetTime = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
