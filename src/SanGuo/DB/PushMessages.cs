/*
 * Holds one PushMessages row decoded by protobuf-net: an int MessagesID, a Key string, a
 * MessagesDes string and an int Time, all required.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace SanGuo.DB
{
	[ProtoContract(Name=@"PushMessages")]
	[Serializable()]
	public class PushMessages : global::ProtoBuf.IExtensible
	{
		
			
		private int _MessagesID;
		[ProtoMember(1, IsRequired = true, Name=@"MessagesID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int MessagesID
		{
			get { return _MessagesID; }
			set { _MessagesID= value;  }
		}

			
		private string _Key;
		[ProtoMember(2, IsRequired = true, Name=@"Key", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Key
		{
			get { return _Key; }
			set { _Key= value;  }
		}

			
		private string _MessagesDes;
		[ProtoMember(3, IsRequired = true, Name=@"MessagesDes", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string MessagesDes
		{
			get { return _MessagesDes; }
			set { _MessagesDes= value;  }
		}

			
		private int _Time;
		/// <summary>
		/// Time is a bare int with no unit or time-zone type attached, so its meaning is set only
		/// by the code that uses it. Because the field is required, a Time of zero is still
		/// written.
		/// </summary>
		[ProtoMember(4, IsRequired = true, Name=@"Time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Time
		{
			get { return _Time; }
			set { _Time= value;  }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing){ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
