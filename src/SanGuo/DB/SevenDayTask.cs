/*
 * Holds one day's task group as a protobuf-net message with required ID, Day and Title fields and
 * a repeated list of integer task references.
 */
namespace SanGuo.DB
{
	using global::System;
	using global::System.IO;
	using global::System.Reflection;
	using global::System.Collections.Generic;
	using global::ProtoBuf;

	[Serializable]
	[ProtoContract(Name=@"SevenDayTask")]
	public class SevenDayTask : IExtensible
	{
		private int _ID;
		private int _Day;
		private readonly List<int> _Task = new List<int>();
		private string _Title;
		private IExtension extensionObject;
		[ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"Day", DataFormat = DataFormat.TwosComplement)]
		public int Day
		{
			get { return _Day; }
			set { _Day = value; }
		}
		/// <summary>
		/// Task carries tag 4 and Title carries tag 3, so Title is written first despite its later
		/// declaration. Task is never null and is empty when the stream has no tag-4 entries.
		/// </summary>
		[ProtoMember(4, Name=@"Task", DataFormat = DataFormat.TwosComplement)]
		public List<int> Task
		{
			get { return _Task; }
		}
		[ProtoMember(3, IsRequired = true, Name=@"Title", DataFormat = DataFormat.Default)]
		public string Title
		{
			get { return _Title; }
			set { _Title = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
