/*
 * Holds one row of a key/value settings table that protobuf-net decodes. Each row has an int ID
 * and three strings, Key, Value and Des, under fixed field numbers 1 to 4. Because Value is kept
 * as text, any numeric setting has to be parsed by whoever reads the row. The nested EnumKeys
 * gives named constants 1 to 39 in the same contract space, but nothing in the class ties them to
 * ID or Key. Fields the contract does not know are kept in the extension object, so writing the
 * row back out keeps them.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace SanGuo.DB
{
	/// <summary>
	/// The ProtoMember numbers below, not the C# names, decide which bytes fill which property.
	/// Renumbering a member makes existing data files decode into the wrong property.
	/// </summary>
	[ProtoContract(Name=@"PeakArenaBase")]
	[Serializable()]
	public class PeakArenaBase : global::ProtoBuf.IExtensible
	{
		
			
		private int _ID;
		/// <summary>
		/// TwosComplement writes the int as a plain varint, so a small positive ID takes one or two
		/// bytes and a negative one takes ten. IsRequired makes the field be written even when it
		/// is zero.
		/// </summary>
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
		/// Value stays a string whatever it holds, so a count or time stored here must be parsed by
		/// the caller. A bad entry then fails at parse time, not when the table is loaded.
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

		/// <summary>
		/// Holds any fields found in the data that have no matching ProtoMember, so they are not
		/// lost when the object is serialized again.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// protobuf-net reaches the store through this method. With createIfMissing false it can
		/// return null; with true it allocates the store into the field above on first use, through
		/// the ref parameter.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing){ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	
		/// <summary>
		/// Each ProtoEnum Value equals its C# constant, so reordering members changes nothing on
		/// the wire, but renumbering one does. The values run 1 to 39 with no gaps and no zero
		/// member, so default(EnumKeys) is not a named key.
		/// </summary>
		[ProtoContract(Name=@"EnumKeys")]
		public enum EnumKeys
		{
			[ProtoEnum(Name=@"PEAKARENABASE_CHALLENGESTAMINA", Value=1)]
			PEAKARENABASE_CHALLENGESTAMINA = 1,
			
			[ProtoEnum(Name=@"PEAKARENABASE_UPLOCKLEVEL", Value=2)]
			PEAKARENABASE_UPLOCKLEVEL = 2,
			
			[ProtoEnum(Name=@"PEAKARENABASE_PEAKARENAREPORTNUM", Value=3)]
			PEAKARENABASE_PEAKARENAREPORTNUM = 3,
			
			[ProtoEnum(Name=@"PEAKARENABASE_PEAKARENAWARSCENE", Value=4)]
			PEAKARENABASE_PEAKARENAWARSCENE = 4,
			
			[ProtoEnum(Name=@"PEAKARENABASE_PEAKARENAWARSCENEID", Value=5)]
			PEAKARENABASE_PEAKARENAWARSCENEID = 5,
			
			[ProtoEnum(Name=@"PEAKARENABASE_DOWNMATCHINGNUM", Value=6)]
			PEAKARENABASE_DOWNMATCHINGNUM = 6,
			
			[ProtoEnum(Name=@"PEAKARENABASE_UPMATCHINGNUM", Value=7)]
			PEAKARENABASE_UPMATCHINGNUM = 7,
			
			[ProtoEnum(Name=@"PEAKARENABASE_SUBUPMATCHINGNUM", Value=8)]
			PEAKARENABASE_SUBUPMATCHINGNUM = 8,
			
			[ProtoEnum(Name=@"PEAKARENABASE_REPORTPRESERVETIME", Value=9)]
			PEAKARENABASE_REPORTPRESERVETIME = 9,
			
			[ProtoEnum(Name=@"PEAKARENABASE_MAXRANK", Value=10)]
			PEAKARENABASE_MAXRANK = 10,
			
			[ProtoEnum(Name=@"PEAKARENABASE_MATCHRANK", Value=11)]
			PEAKARENABASE_MATCHRANK = 11,
			
			[ProtoEnum(Name=@"PEAKARENABASE_PEAKARENA1", Value=12)]
			PEAKARENABASE_PEAKARENA1 = 12,
			
			[ProtoEnum(Name=@"PEAKARENABASE_PEAKARENA2", Value=13)]
			PEAKARENABASE_PEAKARENA2 = 13,
			
			[ProtoEnum(Name=@"PEAKARENABASE_PEAKARENA3", Value=14)]
			PEAKARENABASE_PEAKARENA3 = 14,
			
			[ProtoEnum(Name=@"PEAKARENABASE_PEAKARENANAME11", Value=15)]
			PEAKARENABASE_PEAKARENANAME11 = 15,
			
			[ProtoEnum(Name=@"PEAKARENABASE_PEAKARENANAME12", Value=16)]
			PEAKARENABASE_PEAKARENANAME12 = 16,
			
			[ProtoEnum(Name=@"PEAKARENABASE_PEAKARENANAME13", Value=17)]
			PEAKARENABASE_PEAKARENANAME13 = 17,
			
			[ProtoEnum(Name=@"PEAKARENABASE_MAXPECKICON", Value=18)]
			PEAKARENABASE_MAXPECKICON = 18,
			
			[ProtoEnum(Name=@"PEAKARENABASE_PROMOTION", Value=19)]
			PEAKARENABASE_PROMOTION = 19,
			
			[ProtoEnum(Name=@"PEAKARENABASE_ADDPEOPLE", Value=20)]
			PEAKARENABASE_ADDPEOPLE = 20,
			
			[ProtoEnum(Name=@"PEAKARENABASE_CLEARINGTIME", Value=21)]
			PEAKARENABASE_CLEARINGTIME = 21,
			
			[ProtoEnum(Name=@"PEAKARENABASE_NUMBER", Value=22)]
			PEAKARENABASE_NUMBER = 22,
			
			[ProtoEnum(Name=@"PEAKARENABASE_SUBNUMBER", Value=23)]
			PEAKARENABASE_SUBNUMBER = 23,
			
			[ProtoEnum(Name=@"PEAKARENABASE_RESETTIME", Value=24)]
			PEAKARENABASE_RESETTIME = 24,
			
			[ProtoEnum(Name=@"PEAKARENABASE_PEERLESS", Value=25)]
			PEAKARENABASE_PEERLESS = 25,
			
			[ProtoEnum(Name=@"PEAKARENABASE_MAXIMUM", Value=26)]
			PEAKARENABASE_MAXIMUM = 26,
			
			[ProtoEnum(Name=@"PEAKARENABASE_TRIGGERVALUE", Value=27)]
			PEAKARENABASE_TRIGGERVALUE = 27,
			
			[ProtoEnum(Name=@"PEAKARENABASE_CHARACTERLIMIT", Value=28)]
			PEAKARENABASE_CHARACTERLIMIT = 28,
			
			[ProtoEnum(Name=@"PEAKARENABASE_DEFAULTPOSITION", Value=29)]
			PEAKARENABASE_DEFAULTPOSITION = 29,
			
			[ProtoEnum(Name=@"PEAKARENABASE_BUTTONHIDE", Value=30)]
			PEAKARENABASE_BUTTONHIDE = 30,
			
			[ProtoEnum(Name=@"PEAKARENABASE_PEERLESSITEM", Value=31)]
			PEAKARENABASE_PEERLESSITEM = 31,
			
			[ProtoEnum(Name=@"PEAKARENABASE_SIGNATUREHIDE", Value=32)]
			PEAKARENABASE_SIGNATUREHIDE = 32,
			
			[ProtoEnum(Name=@"PEAKARENABASE_PEAKARENATIPSTIMES", Value=33)]
			PEAKARENABASE_PEAKARENATIPSTIMES = 33,
			
			[ProtoEnum(Name=@"PEAKARENABASE_PEAKARENATIPSRESETTIME", Value=34)]
			PEAKARENABASE_PEAKARENATIPSRESETTIME = 34,
			
			[ProtoEnum(Name=@"PEAKARENABASE_CHALLENGETIMEGAIN", Value=35)]
			PEAKARENABASE_CHALLENGETIMEGAIN = 35,
			
			[ProtoEnum(Name=@"PEAKARENABASE_CHALLENGETIMESMAX", Value=36)]
			PEAKARENABASE_CHALLENGETIMESMAX = 36,
			
			[ProtoEnum(Name=@"PEAKARENABASE_INITIALCHALLENGETIMES", Value=37)]
			PEAKARENABASE_INITIALCHALLENGETIMES = 37,
			
			[ProtoEnum(Name=@"PEAKARENABASE_CHALLENGETIMEPRICE", Value=38)]
			PEAKARENABASE_CHALLENGETIMEPRICE = 38,
			
			[ProtoEnum(Name=@"PEAKARENABASE_CHALLENGETIMERESETTIME", Value=39)]
			PEAKARENABASE_CHALLENGETIMERESETTIME = 39
		}
	}
	
}
