/*
 * Holds one row of per-level experience settings as a protobuf-net message made of eight required
 * 32-bit integer fields on tags 1 to 8. Each field sits behind a plain get/set property with no
 * checks. Serialization is driven only by the attributes: protobuf-net writes each field under its
 * tag number, and any tags it does not recognise are kept in the extension object instead of being
 * dropped.
 */
namespace SanGuo.DB
{
	using global::System;
	using global::System.IO;
	using global::System.Reflection;
	using global::System.Collections.Generic;
	using global::ProtoBuf;

	/// <summary>
	/// Serializable also lets the row go through the .NET binary serializers. ProtoContract makes
	/// protobuf-net map the class by the tag numbers on its members, so renaming a property leaves
	/// the wire format unchanged, while renumbering a tag breaks existing data.
	/// </summary>
	[Serializable]
	[ProtoContract(Name=@"RoleExp")]
	public class RoleExp : IExtensible
	{
		/// <summary>
		/// Every field is sent as a TwosComplement varint, so a negative value costs ten bytes on
		/// the wire. IsRequired makes protobuf-net write the field even when it is 0.
		/// </summary>
		private int _Level;
		private int _ExpNeed;
		private int _ExpGetPerSpirit;
		private int _ExpGetPerStamina;
		private int _ExpGetTask;
		private int _GoldGetTask;
		private int _ExpSpiritHero;
		private int _ExpStaminaHero;
		/// <summary>
		/// Created lazily by protobuf-net to hold fields read from the stream whose tags this class
		/// does not declare, so they survive a read-then-write round trip.
		/// </summary>
		private IExtension extensionObject;
		/// <summary>等级</summary>
		[ProtoMember(1, IsRequired = true, Name=@"Level", DataFormat = DataFormat.TwosComplement)]
		public int Level
		{
			get { return _Level; }
			set { _Level = value; }
		}
		/// <summary>经验需求</summary>
		[ProtoMember(2, IsRequired = true, Name=@"ExpNeed", DataFormat = DataFormat.TwosComplement)]
		public int ExpNeed
		{
			get { return _ExpNeed; }
			set { _ExpNeed = value; }
		}
		/// <summary>一滴精气能获得的经验</summary>
		[ProtoMember(3, IsRequired = true, Name=@"ExpGetPerSpirit", DataFormat = DataFormat.TwosComplement)]
		public int ExpGetPerSpirit
		{
			get { return _ExpGetPerSpirit; }
			set { _ExpGetPerSpirit = value; }
		}
		/// <summary>一滴体力能获得的经验</summary>
		[ProtoMember(4, IsRequired = true, Name=@"ExpGetPerStamina", DataFormat = DataFormat.TwosComplement)]
		public int ExpGetPerStamina
		{
			get { return _ExpGetPerStamina; }
			set { _ExpGetPerStamina = value; }
		}
		/// <summary>成就任务获得经验系数</summary>
		[ProtoMember(5, IsRequired = true, Name=@"ExpGetTask", DataFormat = DataFormat.TwosComplement)]
		public int ExpGetTask
		{
			get { return _ExpGetTask; }
			set { _ExpGetTask = value; }
		}
		/// <summary>成就任务获得银币系数</summary>
		[ProtoMember(6, IsRequired = true, Name=@"GoldGetTask", DataFormat = DataFormat.TwosComplement)]
		public int GoldGetTask
		{
			get { return _GoldGetTask; }
			set { _GoldGetTask = value; }
		}
		/// <summary>一个精力获得的武将经验</summary>
		[ProtoMember(7, IsRequired = true, Name=@"ExpSpiritHero", DataFormat = DataFormat.TwosComplement)]
		public int ExpSpiritHero
		{
			get { return _ExpSpiritHero; }
			set { _ExpSpiritHero = value; }
		}
		/// <summary>一个体力获得的武将经验</summary>
		[ProtoMember(8, IsRequired = true, Name=@"ExpStaminaHero", DataFormat = DataFormat.TwosComplement)]
		public int ExpStaminaHero
		{
			get { return _ExpStaminaHero; }
			set { _ExpStaminaHero = value; }
		}
		/// <summary>
		/// Explicit IExtensible member. With createIfMissing false it returns null when no unknown
		/// fields were read; with true it allocates the store on first use.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
