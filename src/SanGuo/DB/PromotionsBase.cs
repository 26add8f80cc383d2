/*
 * Holds one PromotionsBase settings row: an int ID and three required strings, Key, Value and Des.
 * The nested EnumKeys names seven constants in the same contract space, and nothing in the class
 * ties them to ID or Key.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace SanGuo.DB
{
	[ProtoContract(Name=@"PromotionsBase")]
	[Serializable()]
	public class PromotionsBase : global::ProtoBuf.IExtensible
	{
		
			
		private int _ID;
		[ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID; }
			set { _ID= value;  }
		}

			
		private string _Key;
		[ProtoMember(2, IsRequired = true, Name=@"Key", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Key
		{
			get { return _Key; }
			set { _Key= value;  }
		}

			
		private string _Value;
		/// <summary>
		/// Value stays text, so a time or count held here must be parsed by the reader. This class
		/// imposes no format on it.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name=@"Value", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Value
		{
			get { return _Value; }
			set { _Value= value;  }
		}

			
		private string _Des;
		[ProtoMember(4, IsRequired = true, Name=@"Des", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Des
		{
			get { return _Des; }
			set { _Des= value;  }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing){ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	
		/// <summary>
		/// The suffix numbers and the enum values run in opposite directions. Going up from 1
		/// visits TALLYTIME, then OPENTIME3 down to OPENTIME1, then CLOSETIME3 down to CLOSETIME1.
		/// Code that picks a member from a suffix number cannot simply add the suffix to a base
		/// value.
		/// </summary>
		[ProtoContract(Name=@"EnumKeys")]
		public enum EnumKeys
		{
			[ProtoEnum(Name=@"PROMOTIONSBASE_TALLYTIME", Value=1)]
			PROMOTIONSBASE_TALLYTIME = 1,
			
			[ProtoEnum(Name=@"PROMOTIONSBASE_OPENTIME3", Value=2)]
			PROMOTIONSBASE_OPENTIME3 = 2,
			
			[ProtoEnum(Name=@"PROMOTIONSBASE_OPENTIME2", Value=3)]
			PROMOTIONSBASE_OPENTIME2 = 3,
			
			[ProtoEnum(Name=@"PROMOTIONSBASE_OPENTIME1", Value=4)]
			PROMOTIONSBASE_OPENTIME1 = 4,
			
			[ProtoEnum(Name=@"PROMOTIONSBASE_CLOSETIME3", Value=5)]
			PROMOTIONSBASE_CLOSETIME3 = 5,
			
			[ProtoEnum(Name=@"PROMOTIONSBASE_CLOSETIME2", Value=6)]
			PROMOTIONSBASE_CLOSETIME2 = 6,
			
			[ProtoEnum(Name=@"PROMOTIONSBASE_CLOSETIME1", Value=7)]
			PROMOTIONSBASE_CLOSETIME1 = 7
		}
	}
	
}
