/*
 * Holds one QuenchProp row of five required ints: ID, Index, PropID, PropTopValue and PropWeight.
 * The class only carries the numbers; any cap or weighted choice based on PropTopValue or
 * PropWeight is made by the code that reads the rows.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace SanGuo.DB
{
	[ProtoContract(Name=@"QuenchProp")]
	[Serializable()]
	public class QuenchProp : global::ProtoBuf.IExtensible
	{
		
			
		private int _ID;
		[ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID; }
			set { _ID= value;  }
		}

			
		private int _Index;
		[ProtoMember(2, IsRequired = true, Name=@"Index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Index
		{
			get { return _Index; }
			set { _Index= value;  }
		}

			
		private int _PropID;
		[ProtoMember(3, IsRequired = true, Name=@"PropID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int PropID
		{
			get { return _PropID; }
			set { _PropID= value;  }
		}

			
		private int _PropTopValue;
		[ProtoMember(4, IsRequired = true, Name=@"PropTopValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int PropTopValue
		{
			get { return _PropTopValue; }
			set { _PropTopValue= value;  }
		}

			
		private int _PropWeight;
		/// <summary>
		/// PropWeight is a plain int, so zero and negative values decode without complaint. If rows
		/// are picked in proportion to weight, then weights 10 and 30 give the first row one chance
		/// in four.
		/// </summary>
		[ProtoMember(5, IsRequired = true, Name=@"PropWeight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int PropWeight
		{
			get { return _PropWeight; }
			set { _PropWeight= value;  }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing){ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
