#pragma warning disable 1591, 0612
// Protocol parts shared by several messages
using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
namespace SanGuo.Protocol {
  
  /// <summary>
  /// A message with no declared fields, so an instance writes an empty body. Any field the peer
  /// sends is unknown here and lands in the extension store, which lets it survive a read followed
  /// by a write unchanged.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AccGift")]
  public class AccGift : pb::IExtensible {
    /// <summary>
    /// Stays null until protobuf-net meets an unknown field or a caller asks for the store with
    /// createIfMissing set to true, so instances with nothing unknown never allocate one.
    /// </summary>
    private pb::IExtension extensionObject;
    /// <summary>
    /// This is an explicit interface implementation, so only code holding an IExtensible reference
    /// can call it. Extensible.GetExtensionObject builds the store on demand and assigns it back
    /// through the ref parameter, which is why the field cannot be readonly.
    /// </summary>
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Pairs a uint key with one nested CimeliaProValue message. The nested value travels as a
  /// length-delimited field 2, whose tag byte is 0x12 because (2 &lt;&lt; 3) | 2 = 18, followed by
  /// a length and then the child's own encoded fields.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CimeliaPro")]
  public class CimeliaPro : pb::IExtensible {
    /// <summary>
    /// Field 1 is a varint, so proid 5 encodes as tag 0x08 followed by 0x05. Proid 0 equals the
    /// declared default and writes nothing, so a reader cannot tell an explicit 0 from an absent
    /// field.
    /// </summary>
    private uint _proid = default(uint);
    /// <summary>
    /// While this is null, field 2 is not written at all. After reading a message that lacks field
    /// 2 it is still null, so callers must check it before touching value or color.
    /// </summary>
    private CimeliaProValue _climeliaPro = null;
    /// <summary>
    /// Only the number 1 goes on the wire, and Name just labels the contract. Renaming the C#
    /// property leaves the bytes unchanged, but changing the number makes peers misread the field.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"proid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint proid
    {
      get { return _proid; }
      set { _proid = value; }
    }
    /// <summary>
    /// DataFormat.Default on a class-typed member means an embedded, length-prefixed message. A
    /// non-null child is written even when all of its own fields are default, as 0x12 0x00.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"climeliaPro", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CimeliaProValue climeliaPro
    {
      get { return _climeliaPro; }
      set { _climeliaPro = value; }
    }
    /// <summary>
    /// This store belongs to the instance. Copying the public properties into a fresh CimeliaPro
    /// does not carry the unknown fields across.
    /// </summary>
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Two unsigned varint fields. An all-default instance encodes to zero bytes, yet the parent
  /// still marks its presence with an empty field 2, so null and empty stay distinguishable one
  /// level up.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CimeliaProValue")]
  public class CimeliaProValue : pb::IExtensible {
    /// <summary>
    /// Values up to 127 take one varint byte. For example, 300 becomes 0xAC 0x02: the low seven
    /// bits with the continuation bit set, then the remaining bits.
    /// </summary>
    private uint _value = default(uint);
    private uint _color = default(uint);
    /// <summary>
    /// Being unsigned, value can never carry a negative number. Anything the peer wants to express
    /// below zero would have to be encoded differently.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint value
    {
      get { return _value; }
      set { _value = value; }
    }
    /// <summary>
    /// Color is field 2 with tag 0x10, and like value it is skipped on write when it is 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"color", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint color
    {
      get { return _color; }
      set { _color = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Three fields of different widths: a 64-bit equipid, a signed count and an unsigned cost,
  /// numbered 1 to 3. All of them are optional on the wire.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"cosumeforge")]
  public class cosumeforge : pb::IExtensible {
    /// <summary>
    /// A ulong varint needs up to ten bytes for large ids, while ids below 128 still fit in one
    /// byte after the tag.
    /// </summary>
    private ulong _equipid = default(ulong);
    /// <summary>
    /// TwosComplement on a signed int sign-extends negatives to 64 bits. A count of -1 therefore
    /// goes out as nine 0xFF bytes followed by 0x01, ten bytes in all.
    /// </summary>
    private int _count = default(int);
    private uint _cost = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"equipid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong equipid
    {
      get { return _equipid; }
      set { _equipid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int count
    {
      get { return _count; }
      set { _count = value; }
    }
    /// <summary>
    /// Cost is unsigned, so the property can never hold a negative amount, whatever the peer
    /// intends.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"cost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint cost
    {
      get { return _cost; }
      set { _cost = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Six separate uint fields instead of one repeated list. id1 to id6 map to field numbers 1 to 6,
  /// and any of them holding 0 is left off the wire, so a zero id and an unsent id read back the
  /// same.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EmbattleHeros")]
  public class EmbattleHeros : pb::IExtensible {
    private uint _id1 = default(uint);
    private uint _id2 = default(uint);
    private uint _id3 = default(uint);
    private uint _id4 = default(uint);
    private uint _id5 = default(uint);
    private uint _id6 = default(uint);
    /// <summary>
    /// Field numbers follow the suffix, so id1 is tag 0x08 and id6 is tag 0x30, because (6 &lt;&lt;
    /// 3) | 0 = 48.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint id1
    {
      get { return _id1; }
      set { _id1 = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint id2
    {
      get { return _id2; }
      set { _id2 = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"id3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint id3
    {
      get { return _id3; }
      set { _id3 = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"id4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint id4
    {
      get { return _id4; }
      set { _id4 = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"id5", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint id5
    {
      get { return _id5; }
      set { _id5 = value; }
    }
    /// <summary>
    /// This is the highest number in the class. Another id would need an unused number, because
    /// reusing 1 to 6 would collide with data already encoded under them.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"id6", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint id6
    {
      get { return _id6; }
      set { _id6 = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Wraps a single Equipment message with a signed position. When equipment is null only pos is
  /// written, and pos 0 is skipped too, which leaves an empty body.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EquipKV")]
  public class EquipKV : pb::IExtensible {
    /// <summary>
    /// Starts as null and remains null after reading bytes that lack field 1, so readers must check
    /// before walking into stones or quenches.
    /// </summary>
    private Equipment _equipment = null;
    /// <summary>
    /// Signed, so a negative pos is accepted and costs ten bytes on the wire. Nothing in this class
    /// limits its range.
    /// </summary>
    private int _pos = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"equipment", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Equipment equipment
    {
      get { return _equipment; }
      set { _equipment = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int pos
    {
      get { return _pos; }
      set { _pos = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Two scalars and two repeated fields, numbered 1 to 4. protobuf-net writes in field-number
  /// order, so tid, every stone, level and then every quenches record appear in that sequence.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Equipment")]
  public class Equipment : pb::IExtensible {
    private uint _tid = default(uint);
    /// <summary>
    /// The list is created once and never replaced, since the property has no setter. Callers
    /// change its contents with Add or Clear, and decoding adds elements to this same instance.
    /// </summary>
    private readonly scg::List<uint> _stones = new scg::List<uint>();
    private uint _level = default(uint);
    /// <summary>
    /// Each Quenches element is written as its own length-delimited field 4 record with tag 0x22,
    /// because (4 &lt;&lt; 3) | 2 = 34.
    /// </summary>
    private readonly scg::List<Quenches> _quenches = new scg::List<Quenches>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"tid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint tid
    {
      get { return _tid; }
      set { _tid = value; }
    }
    /// <summary>
    /// A repeated member has no IsRequired or DefaultValue, so an empty list writes nothing.
    /// Without IsPacked each element carries its own tag: stones [3, 7] encodes as 0x10 0x03 0x10
    /// 0x07.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"stones", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public scg::List<uint> stones
    {
      get { return _stones; }
    }
      
    /// <summary>
    /// Level sits between the two lists in numbering but is an ordinary optional uint. Level 0 is
    /// not sent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint level
    {
      get { return _level; }
      set { _level = value; }
    }
    /// <summary>
    /// Merging bytes into an Equipment that already holds quenches appends the decoded records to
    /// the existing ones rather than replacing them.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name=@"quenches", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<Quenches> quenches
    {
      get { return _quenches; }
    }
      
    /// <summary>
    /// Unknown fields met while reading an Equipment nested inside EquipKV are stored here, on the
    /// inner object, not on the EquipKV.
    /// </summary>
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Here equipment is a plain uint, unlike the Equipment message of the same name in EquipKV.
  /// states is a repeated list of byte-sized values attached to it.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EquipQuenchesData")]
  public class EquipQuenchesData : pb::IExtensible {
    private uint _equipment = default(uint);
    /// <summary>
    /// Each element is a byte, so the list can only hold values from 0 to 255. Its order on the
    /// wire is the order of the list.
    /// </summary>
    private readonly scg::List<byte> _states = new scg::List<byte>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"equipment", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint equipment
    {
      get { return _equipment; }
      set { _equipment = value; }
    }
    /// <summary>
    /// Like the other repeated members it has no setter. A fresh instance exposes an empty list,
    /// never null, so callers can iterate it without a check.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"states", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public scg::List<byte> states
    {
      get { return _states; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Two independent uint fields. An instance with both at 0 encodes to an empty body, and nothing
  /// here ties uid to formid.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FormInfo")]
  public class FormInfo : pb::IExtensible {
    private uint _uid = default(uint);
    private uint _formid = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    /// <summary>
    /// Formid is field 2 with tag 0x10, and it is omitted whenever it is 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"formid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint formid
    {
      get { return _formid; }
      set { _formid = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Three uint values written as fields 1, 2 and 3. A gem with part 0 and index 0 sends only its
  /// gemID, because the other two equal their defaults and are skipped.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GemItem")]
  public class GemItem : pb::IExtensible {
    private uint _part = default(uint);
    private uint _index = default(uint);
    private uint _gemID = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"part", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint part
    {
      get { return _part; }
      set { _part = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint index
    {
      get { return _index; }
      set { _index = value; }
    }
    /// <summary>
    /// If gemID is 0 it is omitted too, so an all-zero GemItem encodes to nothing and reads back
    /// with all three fields at 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"gemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint gemID
    {
      get { return _gemID; }
      set { _gemID = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// The repeated field comes first in numbering. quencheDatas is field 1 and hero is field 2, so
  /// on write every EquipQuenchesData record precedes the hero value.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HeroQuenchesData")]
  public class HeroQuenchesData : pb::IExtensible {
    /// <summary>
    /// Each element is an EquipQuenchesData written as a separate length-delimited field 1 record
    /// with tag 0x0A, because (1 &lt;&lt; 3) | 2 = 10.
    /// </summary>
    private readonly scg::List<EquipQuenchesData> _quencheDatas = new scg::List<EquipQuenchesData>();
    private uint _hero = default(uint);
    [global::ProtoBuf.ProtoMember(1, Name=@"quencheDatas", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<EquipQuenchesData> quencheDatas
    {
      get { return _quencheDatas; }
    }
      
    /// <summary>
    /// A hero value of 0 is not sent, while the list is still written whenever it has elements.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"hero", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint hero
    {
      get { return _hero; }
      set { _hero = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Seven display attributes. star and level are signed ints while the other five are unsigned, so
  /// a negative star or level survives a round trip at a cost of ten bytes each.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HeroShowInfo")]
  public class HeroShowInfo : pb::IExtensible {
    /// <summary>
    /// This class is also the element type of the heros lists in RoleFormInfoWithPowerStar and
    /// UserBattleInfo, so changing a number or type here changes the bytes of all three.
    /// </summary>
    private uint _dwFashionId = default(uint);
    private int _star = default(int);
    private int _level = default(int);
    private uint _evolveid = default(uint);
    private uint _awakeLv = default(uint);
    private uint _armsLv = default(uint);
    private uint _tid = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dwFashionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwFashionId
    {
      get { return _dwFashionId; }
      set { _dwFashionId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int star
    {
      get { return _star; }
      set { _star = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"evolveid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint evolveid
    {
      get { return _evolveid; }
      set { _evolveid = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"awakeLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint awakeLv
    {
      get { return _awakeLv; }
      set { _awakeLv = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"armsLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint armsLv
    {
      get { return _armsLv; }
      set { _armsLv = value; }
    }
    /// <summary>
    /// Tid is the last field, number 7, and like the others it is skipped when 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"tid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint tid
    {
      get { return _tid; }
      set { _tid = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Same layout as IdCount: count is field 1 and id is field 2, both uint varints. Bytes written
  /// from one class therefore decode into the other.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"IDCCampRes")]
  public class IDCCampRes : pb::IExtensible {
    private uint _count = default(uint);
    private uint _id = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint count
    {
      get { return _count; }
      set { _count = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint id
    {
      get { return _id; }
      set { _id = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Count is numbered before id. For example, count 2 with id 9 encodes as 0x08 0x02 0x10 0x09,
  /// and count 0 with id 9 encodes as 0x10 0x09 alone.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"IdCount")]
  public class IdCount : pb::IExtensible {
    /// <summary>
    /// This type also travels inside PIDCOUNT as field 2, where a null reference omits it entirely.
    /// </summary>
    private uint _count = default(uint);
    private uint _id = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint count
    {
      get { return _count; }
      set { _count = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint id
    {
      get { return _id; }
      set { _id = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Nine fields mixing widths: level is a ushort, pos a signed int and the rest uint. No rule
  /// links hp to maxHp here, so an hp above maxHp is stored as given.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"InvadeMonsterHero")]
  public class InvadeMonsterHero : pb::IExtensible {
    private uint _hid = default(uint);
    private uint _awakeLv = default(uint);
    private uint _anger = default(uint);
    private uint _hp = default(uint);
    private uint _evolveid = default(uint);
    /// <summary>
    /// The property is 16 bits wide, so it holds values from 0 to 65535, although the wire carries
    /// it as an ordinary varint.
    /// </summary>
    private ushort _level = default(ushort);
    private uint _maxHp = default(uint);
    /// <summary>
    /// Signed, unlike every other field in the class, so a negative pos is representable and costs
    /// ten bytes.
    /// </summary>
    private int _pos = default(int);
    private uint _armsLv = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint hid
    {
      get { return _hid; }
      set { _hid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"awakeLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint awakeLv
    {
      get { return _awakeLv; }
      set { _awakeLv = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"anger", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint anger
    {
      get { return _anger; }
      set { _anger = value; }
    }
    /// <summary>
    /// Hp 0 is not written, so a hero with no hp and one whose hp was never sent read back alike.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint hp
    {
      get { return _hp; }
      set { _hp = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"evolveid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint evolveid
    {
      get { return _evolveid; }
      set { _evolveid = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ushort))]
    public ushort level
    {
      get { return _level; }
      set { _level = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"maxHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint maxHp
    {
      get { return _maxHp; }
      set { _maxHp = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int pos
    {
      get { return _pos; }
      set { _pos = value; }
    }
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"armsLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint armsLv
    {
      get { return _armsLv; }
      set { _armsLv = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Three fields. killnum and killtime are signed ints carried as sign-extended varints, and uid
  /// is unsigned.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"InvadeRankInfo")]
  public class InvadeRankInfo : pb::IExtensible {
    private uint _uid = default(uint);
    private int _killnum = default(int);
    private int _killtime = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    /// <summary>
    /// A killnum of 0 is omitted from the wire and reads back as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"killnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int killnum
    {
      get { return _killnum; }
      set { _killnum = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"killtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int killtime
    {
      get { return _killtime; }
      set { _killtime = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Two fields: an unsigned line and a signed waveid. Both are left off when they are 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"InvadeWaveInfoBoom")]
  public class InvadeWaveInfoBoom : pb::IExtensible {
    private uint _line = default(uint);
    private int _waveid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"line", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint line
    {
      get { return _line; }
      set { _line = value; }
    }
    /// <summary>
    /// Because waveid is signed, a value of -1 would take ten bytes on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"waveid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int waveid
    {
      get { return _waveid; }
      set { _waveid = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Three fields: an unsigned heroID, a signed pos and an unsigned uid, numbered 1, 2 and 3. An
  /// all-zero instance encodes to an empty body.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgEmployForm")]
  public class MsgEmployForm : pb::IExtensible {
    private uint _heroID = default(uint);
    private int _pos = default(int);
    private uint _uid = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"heroID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint heroID
    {
      get { return _heroID; }
      set { _heroID = value; }
    }
    /// <summary>
    /// Pos uses the same signed encoding as the pos fields in EquipKV and InvadeMonsterHero, each
    /// under its own field number in its own message.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int pos
    {
      get { return _pos; }
      set { _pos = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Holds a single TCampFightRecord message as field 1, with tag 0x0A. When records is null the
  /// body is empty, the same bytes as an instance with no fields at all.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NtyCampFightRecord")]
  public class NtyCampFightRecord : pb::IExtensible {
    /// <summary>
    /// Null by default, and still null after reading a message without field 1.
    /// </summary>
    private TCampFightRecord _records = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"records", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public TCampFightRecord records
    {
      get { return _records; }
      set { _records = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A single byte-typed status. Status 0 is not sent, so an empty message reads back with status
  /// 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NtyCampNewBattleTaskOver")]
  public class NtyCampNewBattleTaskOver : pb::IExtensible {
    private byte _status = default(byte);
    /// <summary>
    /// The property holds one byte, so its values range from 0 to 255, while the wire uses a
    /// varint.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte status
    {
      get { return _status; }
      set { _status = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries only a repeated list of TOneCimelia messages. An empty list produces an empty message,
  /// and on receipt the list exists but is empty rather than null, since it is created with the
  /// object.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NtyNewCimelia")]
  public class NtyNewCimelia : pb::IExtensible {
    private readonly scg::List<TOneCimelia> _newaddlist = new scg::List<TOneCimelia>();
    /// <summary>
    /// Each element is written as its own length-delimited field 1 record, in list order.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"newaddlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TOneCimelia> newaddlist
    {
      get { return _newaddlist; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Four fields: zoneId and diamond are signed, while rank and promotionDiamond are unsigned. A
  /// negative diamond can be represented here, but promotionDiamond cannot go below 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NtyTopRankReward")]
  public class NtyTopRankReward : pb::IExtensible {
    private int _zoneId = default(int);
    private uint _rank = default(uint);
    private int _diamond = default(int);
    private uint _promotionDiamond = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"zoneId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int zoneId
    {
      get { return _zoneId; }
      set { _zoneId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    /// <summary>
    /// Diamond 0 is skipped on write, just like the other three fields when they are at their
    /// defaults.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int diamond
    {
      get { return _diamond; }
      set { _diamond = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"promotionDiamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint promotionDiamond
    {
      get { return _promotionDiamond; }
      set { _promotionDiamond = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Holds an id, a name and a signed modelid. Name is a string field written as UTF-8 behind a
  /// length prefix.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PersonInfo")]
  public class PersonInfo : pb::IExtensible {
    private uint _uid = default(uint);
    /// <summary>
    /// It starts as the empty string, and an empty name equals the declared default, so it is not
    /// written. A reader therefore gets "" rather than null when no name was sent.
    /// </summary>
    private string _name = "";
    private int _modelid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"modelid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int modelid
    {
      get { return _modelid; }
      set { _modelid = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Attaches a slot number to an IdCount. When ic is null field 2 is omitted, so a slot without a
  /// payload encodes as just tag 0x08 and the slot varint, or as nothing if slot is 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PIDCOUNT")]
  public class PIDCOUNT : pb::IExtensible {
    private uint _slot = default(uint);
    /// <summary>
    /// A non-null IdCount is written even when both its fields are 0, as 0x12 0x00, so an empty
    /// payload stays distinguishable from a missing one.
    /// </summary>
    private IdCount _ic = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"slot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint slot
    {
      get { return _slot; }
      set { _slot = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ic", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public IdCount ic
    {
      get { return _ic; }
      set { _ic = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Two signed ints: propID and percent. Nothing in this class bounds percent to any range, so any
  /// int value is stored and sent as given.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Quenches")]
  public class Quenches : pb::IExtensible {
    private int _propID = default(int);
    private int _percent = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"propID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int propID
    {
      get { return _propID; }
      set { _propID = value; }
    }
    /// <summary>
    /// A negative percent is legal here and takes ten bytes on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"percent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int percent
    {
      get { return _percent; }
      set { _percent = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Two uint fields: uid is field 1 and wincount is field 2. Both are skipped when 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Race1Rank")]
  public class Race1Rank : pb::IExtensible {
    private uint _uid = default(uint);
    private uint _wincount = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"wincount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint wincount
    {
      get { return _wincount; }
      set { _wincount = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Another message with no declared fields. It always writes an empty body apart from any unknown
  /// fields kept from a previous read.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Race1Summary")]
  public class Race1Summary : pb::IExtensible {
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Two uint fields, fragmentID and count. Count is unsigned, so it cannot express a negative
  /// amount.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqAckChangeFragConvert")]
  public class ReqAckChangeFragConvert : pb::IExtensible {
    private uint _fragmentID = default(uint);
    private uint _count = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"fragmentID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint fragmentID
    {
      get { return _fragmentID; }
      set { _fragmentID = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint count
    {
      get { return _count; }
      set { _count = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Two repeated fields followed by three scalars. form is a list of 64-bit values and heros is a
  /// list of HeroShowInfo messages, and no relation between their lengths is enforced here.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RoleFormInfoWithPowerStar")]
  public class RoleFormInfoWithPowerStar : pb::IExtensible {
    /// <summary>
    /// Each ulong element is written with its own tag 0x08 and can take up to ten varint bytes.
    /// </summary>
    private readonly scg::List<ulong> _form = new scg::List<ulong>();
    private readonly scg::List<HeroShowInfo> _heros = new scg::List<HeroShowInfo>();
    private int _dwFormPower = default(int);
    private int _dwFormSpeed = default(int);
    private uint _dwFormId = default(uint);
    /// <summary>
    /// No setter: decoding fills the existing list, and callers rebuild it through Clear and Add.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"form", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public scg::List<ulong> form
    {
      get { return _form; }
    }
      
    [global::ProtoBuf.ProtoMember(2, Name=@"heros", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<HeroShowInfo> heros
    {
      get { return _heros; }
    }
      
    /// <summary>
    /// dwFormPower and dwFormSpeed are signed, while dwFormId is unsigned. Each of the three is
    /// omitted when it is 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dwFormPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dwFormPower
    {
      get { return _dwFormPower; }
      set { _dwFormPower = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"dwFormSpeed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dwFormSpeed
    {
      get { return _dwFormSpeed; }
      set { _dwFormSpeed = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"dwFormId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwFormId
    {
      get { return _dwFormId; }
      set { _dwFormId = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A user id plus a repeated list of uint values. An empty list sends only dwUserId, and sends
  /// nothing at all when the id is 0 as well.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RoleFormReqForms")]
  public class RoleFormReqForms : pb::IExtensible {
    private uint _dwUserId = default(uint);
    private readonly scg::List<uint> _vecForms = new scg::List<uint>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dwUserId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwUserId
    {
      get { return _dwUserId; }
      set { _dwUserId = value; }
    }
    /// <summary>
    /// Elements go out unpacked, each with tag 0x10. For example, vecForms [1, 2] encodes as 0x10
    /// 0x01 0x10 0x02.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"vecForms", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public scg::List<uint> vecForms
    {
      get { return _vecForms; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Fourteen fields numbered 1 to 14. Field numbers up to 15 fit in a one-byte tag, so each field
  /// present costs a single tag byte before its value.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RoleShowInfo")]
  public class RoleShowInfo : pb::IExtensible {
    private int _leagueFlag = default(int);
    private uint _avatarId = default(uint);
    /// <summary>
    /// The empty-string default means an instance with no leagueName sends nothing for field 3, and
    /// readers see "".
    /// </summary>
    private string _leagueName = "";
    /// <summary>
    /// RoleName is field 4, encoded the same way as leagueName.
    /// </summary>
    private string _roleName = "";
    private int _campTitle = default(int);
    private uint _roleId = default(uint);
    private int _level = default(int);
    private int _campId = default(int);
    private uint _arenaZoneRank = default(uint);
    private uint _mainFormPower = default(uint);
    private uint _leagueId = default(uint);
    private uint _vipLevel = default(uint);
    private uint _leagueTitle = default(uint);
    private uint _arenaZoneId = default(uint);
    /// <summary>
    /// leagueFlag, campTitle, level and campId are signed, and the other scalars are unsigned.
    /// Negative values are possible only in those four.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"leagueFlag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int leagueFlag
    {
      get { return _leagueFlag; }
      set { _leagueFlag = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"avatarId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint avatarId
    {
      get { return _avatarId; }
      set { _avatarId = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"leagueName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string leagueName
    {
      get { return _leagueName; }
      set { _leagueName = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"roleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string roleName
    {
      get { return _roleName; }
      set { _roleName = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"campTitle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int campTitle
    {
      get { return _campTitle; }
      set { _campTitle = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint roleId
    {
      get { return _roleId; }
      set { _roleId = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"campId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int campId
    {
      get { return _campId; }
      set { _campId = value; }
    }
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"arenaZoneRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint arenaZoneRank
    {
      get { return _arenaZoneRank; }
      set { _arenaZoneRank = value; }
    }
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"mainFormPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint mainFormPower
    {
      get { return _mainFormPower; }
      set { _mainFormPower = value; }
    }
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"leagueId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint leagueId
    {
      get { return _leagueId; }
      set { _leagueId = value; }
    }
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"vipLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint vipLevel
    {
      get { return _vipLevel; }
      set { _vipLevel = value; }
    }
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"leagueTitle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint leagueTitle
    {
      get { return _leagueTitle; }
      set { _leagueTitle = value; }
    }
    /// <summary>
    /// arenaZoneId is the highest number in use here. The next field added would take 15, the last
    /// number whose tag still fits in one byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"arenaZoneId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint arenaZoneId
    {
      get { return _arenaZoneId; }
      set { _arenaZoneId = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Combines one RoleShowInfo in field 1, which may be null, with a repeated
  /// RoleFormInfoWithPowerStar list in field 3. dwUserId in field 2 is stored separately, and
  /// nothing here ties it to showInfo.roleId.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ShowInfoWithFormsList")]
  public class ShowInfoWithFormsList : pb::IExtensible {
    /// <summary>
    /// It stays null after reading a message that lacks field 1, even when the list in field 3 has
    /// entries.
    /// </summary>
    private RoleShowInfo _showInfo = null;
    private uint _dwUserId = default(uint);
    /// <summary>
    /// Each element is a nested message that itself holds two lists, so one entry can make up a
    /// large share of the encoded size.
    /// </summary>
    private readonly scg::List<RoleFormInfoWithPowerStar> _vecFormDetial = new scg::List<RoleFormInfoWithPowerStar>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"showInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public RoleShowInfo showInfo
    {
      get { return _showInfo; }
      set { _showInfo = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dwUserId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwUserId
    {
      get { return _dwUserId; }
      set { _dwUserId = value; }
    }
    [global::ProtoBuf.ProtoMember(3, Name=@"vecFormDetial", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<RoleFormInfoWithPowerStar> vecFormDetial
    {
      get { return _vecFormDetial; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A fight log entry. dwTime is a 64-bit unsigned varint, and strUserId is a uint despite its
  /// prefix. byBeAttack, byWin and dwRank are signed ints.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TopArenaFightLog")]
  public class TopArenaFightLog : pb::IExtensible {
    private ulong _dwTime = default(ulong);
    /// <summary>
    /// This member holds a number, not text, and is encoded as a varint under field 2.
    /// </summary>
    private uint _strUserId = default(uint);
    private int _byBeAttack = default(int);
    private int _byWin = default(int);
    private int _dwRank = default(int);
    private uint _dwIndex = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dwTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong dwTime
    {
      get { return _dwTime; }
      set { _dwTime = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"strUserId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint strUserId
    {
      get { return _strUserId; }
      set { _strUserId = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"byBeAttack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int byBeAttack
    {
      get { return _byBeAttack; }
      set { _byBeAttack = value; }
    }
    /// <summary>
    /// byWin is an int rather than a bool, so any int value is carried, and 0 is omitted from the
    /// wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"byWin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int byWin
    {
      get { return _byWin; }
      set { _byWin = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"dwRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dwRank
    {
      get { return _dwRank; }
      set { _dwRank = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"dwIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwIndex
    {
      get { return _dwIndex; }
      set { _dwIndex = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Describes one team. vecTeamHero is a single nested NGReqSaveCamp message, not a list, and a
  /// null value omits field 3 entirely.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TopArenaOneTeam")]
  public class TopArenaOneTeam : pb::IExtensible {
    private int _byGiftId = default(int);
    private int _dwTeamPower = default(int);
    /// <summary>
    /// Null by default. Readers must check it before use, because a message without field 3 leaves
    /// it null.
    /// </summary>
    private NGReqSaveCamp _vecTeamHero = null;
    private uint _dwFormId = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"byGiftId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int byGiftId
    {
      get { return _byGiftId; }
      set { _byGiftId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dwTeamPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dwTeamPower
    {
      get { return _dwTeamPower; }
      set { _dwTeamPower = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"vecTeamHero", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public NGReqSaveCamp vecTeamHero
    {
      get { return _vecTeamHero; }
      set { _vecTeamHero = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"dwFormId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwFormId
    {
      get { return _dwFormId; }
      set { _dwFormId = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Holds a rank, a user id, a victory count, a power value and a string. strSelfNotify is the
  /// only length-delimited field, and the empty string is not sent.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TopArenaTargetInfo")]
  public class TopArenaTargetInfo : pb::IExtensible {
    private uint _dwRank = default(uint);
    private uint _dwUserId = default(uint);
    private uint _dwVictoryNum = default(uint);
    private uint _dwPower = default(uint);
    private string _strSelfNotify = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dwRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwRank
    {
      get { return _dwRank; }
      set { _dwRank = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dwUserId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwUserId
    {
      get { return _dwUserId; }
      set { _dwUserId = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dwVictoryNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwVictoryNum
    {
      get { return _dwVictoryNum; }
      set { _dwVictoryNum = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"dwPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwPower
    {
      get { return _dwPower; }
      set { _dwPower = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"strSelfNotify", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string strSelfNotify
    {
      get { return _strSelfNotify; }
      set { _strSelfNotify = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A signed fight type plus a repeated list of TopArenaOneTeam messages, so one TopArenaType can
  /// carry several teams, each encoded as its own field 2 record.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TopArenaType")]
  public class TopArenaType : pb::IExtensible {
    private int _byFightType = default(int);
    /// <summary>
    /// The list is readonly and created with the object, so it is never null. Merging decoded bytes
    /// into an existing instance appends further teams to it.
    /// </summary>
    private readonly scg::List<TopArenaOneTeam> _vecTeams = new scg::List<TopArenaOneTeam>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"byFightType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int byFightType
    {
      get { return _byFightType; }
      set { _byFightType = value; }
    }
    [global::ProtoBuf.ProtoMember(2, Name=@"vecTeams", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TopArenaOneTeam> vecTeams
    {
      get { return _vecTeams; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A player summary: role id, name, level, power and a list of HeroShowInfo. level is a uint
  /// here, while HeroShowInfo.level is a signed int.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserBattleInfo")]
  public class UserBattleInfo : pb::IExtensible {
    private uint _roleId = default(uint);
    private string _roleName = "";
    private uint _level = default(uint);
    private uint _battlePower = default(uint);
    private readonly scg::List<HeroShowInfo> _heros = new scg::List<HeroShowInfo>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint roleId
    {
      get { return _roleId; }
      set { _roleId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"roleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string roleName
    {
      get { return _roleName; }
      set { _roleName = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint level
    {
      get { return _level; }
      set { _level = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"battlePower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint battlePower
    {
      get { return _battlePower; }
      set { _battlePower = value; }
    }
    /// <summary>
    /// Field 5 is the only repeated member here. Each hero is written as a separate
    /// length-delimited record with tag 0x2A, because (5 &lt;&lt; 3) | 2 = 42.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, Name=@"heros", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<HeroShowInfo> heros
    {
      get { return _heros; }
    }
      
    /// <summary>
    /// Unknown fields from a peer that knows more about UserBattleInfo are kept here and written
    /// back when the object is serialized again.
    /// </summary>
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
