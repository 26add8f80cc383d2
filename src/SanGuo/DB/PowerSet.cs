/*
 * Holds one PowerSet row decoded by protobuf-net: an int ID, a repeated int Type list, a string
 * Key, an int DefaultSwitch, and the strings Language and Des. The nested EnumKeys names six
 * constants, 1 to 6, in the same contract space. The class itself does not link those constants to
 * ID or Key.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace SanGuo.DB
{
	[ProtoContract(Name=@"PowerSet")]
	[Serializable()]
	public class PowerSet : global::ProtoBuf.IExtensible
	{
		
			
		private int _ID;
		[ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID; }
			set { _ID= value;  }
		}

			
		/// <summary>
		/// Inside this class the simple name Type resolves to this property, so code added here
		/// that needs System.Type must qualify it. The list may hold any number of ints, including
		/// none.
		/// </summary>
		private readonly List<int> _Type = new List<int>();
		[ProtoMember(2, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<int> Type
		{
			get { return _Type; }
		}
			
		private string _Key;
		[ProtoMember(3, IsRequired = true, Name=@"Key", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Key
		{
			get { return _Key; }
			set { _Key= value;  }
		}

			
		private int _DefaultSwitch;
		/// <summary>
		/// DefaultSwitch is stored as a plain int rather than a bool, so values other than zero and
		/// one pass through decoding unchanged.
		/// </summary>
		[ProtoMember(4, IsRequired = true, Name=@"DefaultSwitch", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int DefaultSwitch
		{
			get { return _DefaultSwitch; }
			set { _DefaultSwitch= value;  }
		}

			
		private string _Language;
		[ProtoMember(5, IsRequired = true, Name=@"Language", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Language
		{
			get { return _Language; }
			set { _Language= value;  }
		}

			
		private string _Des;
		[ProtoMember(6, IsRequired = true, Name=@"Des", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Des
		{
			get { return _Des; }
			set { _Des= value;  }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing){ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	
		/// <summary>
		/// ProtoEnum values match the C# constants one for one. There is no zero member, so an
		/// unset EnumKeys variable holds no named key.
		/// </summary>
		[ProtoContract(Name=@"EnumKeys")]
		public enum EnumKeys
		{
			[ProtoEnum(Name=@"POWERSET_ACCEPT", Value=1)]
			POWERSET_ACCEPT = 1,
			
			[ProtoEnum(Name=@"POWERSET_KICK", Value=2)]
			POWERSET_KICK = 2,
			
			[ProtoEnum(Name=@"POWERSET_CARBON", Value=3)]
			POWERSET_CARBON = 3,
			
			[ProtoEnum(Name=@"POWERSET_EDIT", Value=4)]
			POWERSET_EDIT = 4,
			
			[ProtoEnum(Name=@"POWERSET_ALLOCATION", Value=5)]
			POWERSET_ALLOCATION = 5,
			
			[ProtoEnum(Name=@"POWERSET_BARBARIAN", Value=6)]
			POWERSET_BARBARIAN = 6
		}
	}
	
}
