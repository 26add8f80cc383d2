/*
 * Pairs an int Level with an int Transformation, one pair per message, as required varint fields
 * numbered 1 and 2.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace SanGuo.DB
{
	[ProtoContract(Name=@"PropTransformation")]
	[Serializable()]
	public class PropTransformation : global::ProtoBuf.IExtensible
	{
		
			
		private int _Level;
		[ProtoMember(1, IsRequired = true, Name=@"Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Level
		{
			get { return _Level; }
			set { _Level= value;  }
		}

			
		private int _Transformation;
		/// <summary>
		/// Nothing here keeps Level unique or sorted, so a lookup by Level has to decide how
		/// repeated or missing levels in the data are handled.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name=@"Transformation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Transformation
		{
			get { return _Transformation; }
			set { _Transformation= value;  }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing){ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
