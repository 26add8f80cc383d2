/*
 * Links one PlotID to an ordered list of PlotRoleID ints, decoded by protobuf-net. The list is
 * created with the object and filled through its getter.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace SanGuo.DB
{
	[ProtoContract(Name=@"Plot")]
	[Serializable()]
	public class Plot : global::ProtoBuf.IExtensible
	{
		
			
		private int _PlotID;
		[ProtoMember(1, IsRequired = true, Name=@"PlotID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int PlotID
		{
			get { return _PlotID; }
			set { _PlotID= value;  }
		}

			
		/// <summary>
		/// Duplicates are kept as they appear in the data, because a List does no de-duplication.
		/// An absent field leaves the list empty, not null.
		/// </summary>
		private readonly List<int> _PlotRoleID = new List<int>();
		[ProtoMember(2, Name=@"PlotRoleID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<int> PlotRoleID
		{
			get { return _PlotRoleID; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing){ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
