/*
 * Holds one word-list row as a protobuf-net message made of a required integer ID and a required
 * string.
 */
namespace SanGuo.DB
{
	using global::System;
	using global::System.IO;
	using global::System.Reflection;
	using global::System.Collections.Generic;
	using global::ProtoBuf;

	[Serializable]
	[ProtoContract(Name=@"ShieldWord")]
	public class ShieldWord : IExtensible
	{
		private int _ID;
		private string _Words;
		private IExtension extensionObject;
		[ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		/// <summary>
		/// Words is a single string per row; this class does no splitting or matching on it.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name=@"Words", DataFormat = DataFormat.Default)]
		public string Words
		{
			get { return _Words; }
			set { _Words = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
