/*
 * Holds one PeakArenaFormat row decoded by protobuf-net. It has five required ints, Formattype,
 * MatchHeroNum, GameTimes, WinTimes and MatchRole, and two repeated lists: CannotForm of ints and
 * JoinJob of IDCount entries. The lists are created with the object and filled by the deserializer
 * through their getters.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace SanGuo.DB
{
	[ProtoContract(Name=@"PeakArenaFormat")]
	[Serializable()]
	public class PeakArenaFormat : global::ProtoBuf.IExtensible
	{
		
			
		private int _Formattype;
		[ProtoMember(1, IsRequired = true, Name=@"Formattype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Formattype
		{
			get { return _Formattype; }
			set { _Formattype= value;  }
		}

			
		private int _MatchHeroNum;
		[ProtoMember(2, IsRequired = true, Name=@"MatchHeroNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int MatchHeroNum
		{
			get { return _MatchHeroNum; }
			set { _MatchHeroNum= value;  }
		}

			
		/// <summary>
		/// The list is read-only and allocated up front, so it is never null. protobuf-net appends
		/// each decoded element to it, so an absent field gives an empty list. Deserializing into
		/// an already filled instance adds to its contents instead of replacing them.
		/// </summary>
		private readonly List<int> _CannotForm = new List<int>();
		[ProtoMember(3, Name=@"CannotForm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<int> CannotForm
		{
			get { return _CannotForm; }
		}
			
		/// <summary>
		/// Each IDCount is written as its own length-prefixed nested message. Elements are added in
		/// the order they appear in the data.
		/// </summary>
		private readonly List<IDCount> _JoinJob = new List<IDCount>();
		[ProtoMember(4, Name=@"JoinJob", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<IDCount> JoinJob
		{
			get { return _JoinJob; }
		}
			
		private int _GameTimes;
		[ProtoMember(5, IsRequired = true, Name=@"GameTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int GameTimes
		{
			get { return _GameTimes; }
			set { _GameTimes= value;  }
		}

			
		private int _WinTimes;
		[ProtoMember(6, IsRequired = true, Name=@"WinTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int WinTimes
		{
			get { return _WinTimes; }
			set { _WinTimes= value;  }
		}

			
		private int _MatchRole;
		[ProtoMember(7, IsRequired = true, Name=@"MatchRole", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int MatchRole
		{
			get { return _MatchRole; }
			set { _MatchRole= value;  }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing){ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
