/*
 * Holds one entry of a day-indexed shop as a protobuf-net message: required Id, Day, Index and
 * RequiredVipLevel integers, plus three repeated lists for shown prices, actual prices and IDCount
 * items.
 */
namespace SanGuo.DB
{
	using global::System;
	using global::System.IO;
	using global::System.Reflection;
	using global::System.Collections.Generic;
	using global::ProtoBuf;

	[Serializable]
	[ProtoContract(Name=@"SevenDayShop")]
	public class SevenDayShop : IExtensible
	{
		private int _Id;
		private int _Day;
		private int _Index;
		/// <summary>
		/// ShowPrice and Price are separate repeated int lists on tags 5 and 6; this class does not
		/// tie their lengths together.
		/// </summary>
		private readonly List<int> _ShowPrice = new List<int>();
		private readonly List<int> _Price = new List<int>();
		private readonly List<IDCount> _Item = new List<IDCount>();
		private int _RequiredVipLevel;
		private IExtension extensionObject;
		[ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = DataFormat.TwosComplement)]
		public int Id
		{
			get { return _Id; }
			set { _Id = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"Day", DataFormat = DataFormat.TwosComplement)]
		public int Day
		{
			get { return _Day; }
			set { _Day = value; }
		}
		[ProtoMember(3, IsRequired = true, Name=@"Index", DataFormat = DataFormat.TwosComplement)]
		public int Index
		{
			get { return _Index; }
			set { _Index = value; }
		}
		[ProtoMember(5, Name=@"ShowPrice", DataFormat = DataFormat.TwosComplement)]
		public List<int> ShowPrice
		{
			get { return _ShowPrice; }
		}
		[ProtoMember(6, Name=@"Price", DataFormat = DataFormat.TwosComplement)]
		public List<int> Price
		{
			get { return _Price; }
		}
		[ProtoMember(7, Name=@"Item", DataFormat = DataFormat.Default)]
		public List<IDCount> Item
		{
			get { return _Item; }
		}
		/// <summary>
		/// RequiredVipLevel is declared last but carries tag 4, so protobuf-net writes it between
		/// Index and ShowPrice; the tag, not the position in the source, fixes where it sits on the
		/// wire.
		/// </summary>
		[ProtoMember(4, IsRequired = true, Name=@"RequiredVipLevel", DataFormat = DataFormat.TwosComplement)]
		public int RequiredVipLevel
		{
			get { return _RequiredVipLevel; }
			set { _RequiredVipLevel = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
