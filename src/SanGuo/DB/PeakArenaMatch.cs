/*
 * Holds one PeakArenaMatch row decoded by protobuf-net: ID, Divisiontype and Rank as required
 * varint ints, plus Hide as a repeated list of ints.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace SanGuo.DB
{
	[ProtoContract(Name=@"PeakArenaMatch")]
	[Serializable()]
	public class PeakArenaMatch : global::ProtoBuf.IExtensible
	{
		
			
		private int _ID;
		[ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID; }
			set { _ID= value;  }
		}

			
		private int _Divisiontype;
		[ProtoMember(2, IsRequired = true, Name=@"Divisiontype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Divisiontype
		{
			get { return _Divisiontype; }
			set { _Divisiontype= value;  }
		}

			
		private int _Rank;
		[ProtoMember(3, IsRequired = true, Name=@"Rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Rank
		{
			get { return _Rank; }
			set { _Rank= value;  }
		}

			
		/// <summary>
		/// The list is not packed, so every int carries its own tag. It starts empty and is only
		/// appended to, so a missing field gives zero elements rather than null.
		/// </summary>
		private readonly List<int> _Hide = new List<int>();
		[ProtoMember(4, Name=@"Hide", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<int> Hide
		{
			get { return _Hide; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing){ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
