/*
 * Holds one PeakArenaReward row of seven int fields numbered 1 to 7: ID, RewardsType, Rank,
 * GetCoin, GetNum, GetTime and RewardPerHour. Every field is required and varint-encoded, so each
 * is written even when zero. Nothing here derives one value from another, so any link between
 * RewardPerHour and the other amounts belongs to the code that reads the row.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace SanGuo.DB
{
	[ProtoContract(Name=@"PeakArenaReward")]
	[Serializable()]
	public class PeakArenaReward : global::ProtoBuf.IExtensible
	{
		
			
		private int _ID;
		[ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID; }
			set { _ID= value;  }
		}

			
		private int _RewardsType;
		[ProtoMember(2, IsRequired = true, Name=@"RewardsType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int RewardsType
		{
			get { return _RewardsType; }
			set { _RewardsType= value;  }
		}

			
		private int _Rank;
		[ProtoMember(3, IsRequired = true, Name=@"Rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Rank
		{
			get { return _Rank; }
			set { _Rank= value;  }
		}

			
		private int _GetCoin;
		/// <summary>
		/// Negative values are legal for an int but cost ten bytes each as a varint. A non-negative
		/// value below 128 fits in one byte; for example, 100 encodes as the single byte 0x64.
		/// </summary>
		[ProtoMember(4, IsRequired = true, Name=@"GetCoin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int GetCoin
		{
			get { return _GetCoin; }
			set { _GetCoin= value;  }
		}

			
		private int _GetNum;
		[ProtoMember(5, IsRequired = true, Name=@"GetNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int GetNum
		{
			get { return _GetNum; }
			set { _GetNum= value;  }
		}

			
		private int _GetTime;
		[ProtoMember(6, IsRequired = true, Name=@"GetTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int GetTime
		{
			get { return _GetTime; }
			set { _GetTime= value;  }
		}

			
		private int _RewardPerHour;
		[ProtoMember(7, IsRequired = true, Name=@"RewardPerHour", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int RewardPerHour
		{
			get { return _RewardPerHour; }
			set { _RewardPerHour= value;  }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing){ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
