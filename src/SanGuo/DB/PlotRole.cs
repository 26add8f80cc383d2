/*
 * Holds one PlotRole row: an int PlotRoleID of the same type as the entries in Plot.PlotRoleID,
 * plus NameID and Model as strings. Nothing here loads a model or resolves a name; the strings are
 * handed on exactly as read.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace SanGuo.DB
{
	[ProtoContract(Name=@"PlotRole")]
	[Serializable()]
	public class PlotRole : global::ProtoBuf.IExtensible
	{
		
			
		private int _PlotRoleID;
		[ProtoMember(1, IsRequired = true, Name=@"PlotRoleID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int PlotRoleID
		{
			get { return _PlotRoleID; }
			set { _PlotRoleID= value;  }
		}

			
		private string _NameID;
		/// <summary>
		/// NameID is a string, not an int, so any lookup with it compares text, and case or stray
		/// spaces in the data change the result.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name=@"NameID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string NameID
		{
			get { return _NameID; }
			set { _NameID= value;  }
		}

			
		private string _Model;
		[ProtoMember(3, IsRequired = true, Name=@"Model", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Model
		{
			get { return _Model; }
			set { _Model= value;  }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing){ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
