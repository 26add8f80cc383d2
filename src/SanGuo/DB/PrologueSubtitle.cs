/*
 * Holds one PrologueSubtitle row: an int ID, a Language string, three floats (Continue, Interval
 * and SoundID) and a Des string. The floats are stored as fixed four-byte values rather than
 * varints, so each costs the same space whatever it holds.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace SanGuo.DB
{
	[ProtoContract(Name=@"PrologueSubtitle")]
	[Serializable()]
	public class PrologueSubtitle : global::ProtoBuf.IExtensible
	{
		
			
		private int _ID;
		[ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID; }
			set { _ID= value;  }
		}

			
		private string _Language;
		[ProtoMember(2, IsRequired = true, Name=@"Language", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Language
		{
			get { return _Language; }
			set { _Language= value;  }
		}

			
		private float _Continue;
		/// <summary>
		/// FixedSize writes the 32-bit IEEE value as it is. For example, 1.5 decodes back as
		/// exactly 1.5, while 0.1 comes back as the nearest float, 0.100000001.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name=@"Continue", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float Continue
		{
			get { return _Continue; }
			set { _Continue= value;  }
		}

			
		private float _Interval;
		[ProtoMember(4, IsRequired = true, Name=@"Interval", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float Interval
		{
			get { return _Interval; }
			set { _Interval= value;  }
		}

			
		private float _SoundID;
		/// <summary>
		/// SoundID is a float like its neighbours, so code that needs an integer must convert it.
		/// Whole numbers up to 16777216 convert exactly.
		/// </summary>
		[ProtoMember(5, IsRequired = true, Name=@"SoundID", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float SoundID
		{
			get { return _SoundID; }
			set { _SoundID= value;  }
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
	}
	
}
