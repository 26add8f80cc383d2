#pragma warning disable 1591, 0612
// NGAck* answers D-F
using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
namespace SanGuo.Protocol {
  
  /// <summary>
  /// Has one repeated field. Each TDamageRank element is written as its own field-1 entry, in list
  /// order, so a list of three gives three tagged records. An empty list writes nothing at all.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckDamangeRank")]
  public class NGAckDamangeRank : pb::IExtensible {
    /// <summary>
    /// Readonly and created when the object is built, so the getter never returns null.
    /// Deserialization adds decoded entries into this same list rather than assigning a new one,
    /// which is why the property needs no setter.
    /// </summary>
    private readonly scg::List<TDamageRank> _getstarrank = new scg::List<TDamageRank>();
    [global::ProtoBuf.ProtoMember(1, Name=@"getstarrank", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TDamageRank> getstarrank
    {
      // Returns the live list, so whatever a caller adds through it is exactly what gets
      // serialized.
      get { return _getstarrank; }
    }
      
    /// <summary>
    /// Holds any fields from the input that this class does not declare. It stays null until the
    /// serializer first has such data to store.
    /// </summary>
    private pb::IExtension extensionObject;
    /// <summary>
    /// Explicit interface implementation, so it can only be reached through an IExtensible
    /// reference. Extensible.GetExtensionObject creates the store in the ref field when
    /// createIfMissing is true, and otherwise returns whatever is there, which may be null.
    /// </summary>
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Field 1 is a packed varint list: one key byte 0x0A (field 1, wire type 2), then a length, then
  /// the ids back to back. The ids {5, 300} become 0A 03 05 AC 02 rather than one key per id.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckDelEquipOneOrMore")]
  public class NGAckDelEquipOneOrMore : pb::IExtensible {
    private readonly scg::List<ulong> _vecDelEquipList = new scg::List<ulong>();
    /// <summary>
    /// TwosComplement on ulong means plain unsigned varints, so small ids cost one byte and an id
    /// at or above 2^63 takes the full ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"vecDelEquipList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Options = global::ProtoBuf.MemberSerializationOptions.Packed)]
    public scg::List<ulong> vecDelEquipList
    {
      get { return _vecDelEquipList; }
    }
      
    private pb::IExtension extensionObject;
    /// <summary>
    /// Passing the field by ref lets the helper write a newly created store back into this
    /// instance, so a later call reuses it instead of creating another.
    /// </summary>
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Holds one optional uint. When drawid is 0 nothing is written, so a fresh instance serializes
  /// to zero bytes and a reader cannot tell a sent 0 from an omitted field.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckDrawingCombine")]
  public class NGAckDrawingCombine : pb::IExtensible {
    private uint _drawid = default(uint);
    /// <summary>
    /// Written as field 1 with wire type 0 (key byte 0x08), so a value of 300 becomes 08 AC 02.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"drawid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint drawid
    {
      get { return _drawid; }
      set { _drawid = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Mixes a repeated field with a scalar. The reader matches fields by number, not position, so
  /// field 2 arriving between or before the list entries still lands in heroid.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckEmployData")]
  public class NGAckEmployData : pb::IExtensible {
    private readonly scg::List<NGTEmployee> _employees = new scg::List<NGTEmployee>();
    /// <summary>
    /// Written only when nonzero; for example, 7 is encoded as 10 07, the field-2 varint key
    /// followed by the value.
    /// </summary>
    private uint _heroid = default(uint);
    [global::ProtoBuf.ProtoMember(1, Name=@"employees", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<NGTEmployee> employees
    {
      get { return _employees; }
    }
      
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint heroid
    {
      get { return _heroid; }
      set { _heroid = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries only a list of MsgEmployForm entries under field 1. The wire format depends on field
  /// numbers alone, so renaming the class or property leaves compatibility intact, but changing the
  /// number 1 does not.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckEmployForm")]
  public class NGAckEmployForm : pb::IExtensible {
    private readonly scg::List<MsgEmployForm> _mefs = new scg::List<MsgEmployForm>();
    [global::ProtoBuf.ProtoMember(1, Name=@"mefs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<MsgEmployForm> mefs
    {
      get { return _mefs; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Has a single repeated field of NGTEmployHero under tag 1. A reply is built by adding to hero,
  /// because the list instance itself cannot be replaced.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckEmployObserve")]
  public class NGAckEmployObserve : pb::IExtensible {
    private readonly scg::List<NGTEmployHero> _hero = new scg::List<NGTEmployHero>();
    [global::ProtoBuf.ProtoMember(1, Name=@"hero", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<NGTEmployHero> hero
    {
      get { return _hero; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Holds a list of IdCount entries under field 1, each written as its own record. Input that
  /// carries field 1 in separate groups still ends up as one list, with the entries in the order
  /// they were read.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckEquipAutoStrength")]
  public class NGAckEquipAutoStrength : pb::IExtensible {
    private readonly scg::List<IdCount> _equips = new scg::List<IdCount>();
    [global::ProtoBuf.ProtoMember(1, Name=@"equips", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<IdCount> equips
    {
      get { return _equips; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Pairs one equipment id with a list of AutoWashValInfo entries. The id is skipped when zero and
  /// an empty list contributes nothing, so a fresh instance serializes to no bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckEquipAutoWash")]
  public class NGAckEquipAutoWash : pb::IExtensible {
    /// <summary>
    /// As a ulong varint, an id of 2^32 already needs five bytes, and the largest ids need ten.
    /// </summary>
    private ulong _qwEquipId = default(ulong);
    private readonly scg::List<AutoWashValInfo> _vecPropVal = new scg::List<AutoWashValInfo>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"qwEquipId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong qwEquipId
    {
      get { return _qwEquipId; }
      set { _qwEquipId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, Name=@"vecPropVal", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<AutoWashValInfo> vecPropVal
    {
      get { return _vecPropVal; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Puts NGTEquipBuyAwardInfo entries in field 1 and a uint count in field 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckEquipBuyBaseInfo")]
  public class NGAckEquipBuyBaseInfo : pb::IExtensible {
    private readonly scg::List<NGTEquipBuyAwardInfo> _awards = new scg::List<NGTEquipBuyAwardInfo>();
    /// <summary>
    /// A buyTimes of 130 is written as 10 82 01: the key, then the low seven bits with the
    /// continuation bit set, then the remaining 1.
    /// </summary>
    private uint _buyTimes = default(uint);
    [global::ProtoBuf.ProtoMember(1, Name=@"awards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<NGTEquipBuyAwardInfo> awards
    {
      get { return _awards; }
    }
      
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"buyTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint buyTimes
    {
      get { return _buyTimes; }
      set { _buyTimes = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Three fields: the rank list, a uint awardFlag and a uint endRankSeconds. Each scalar is
  /// independent, so a reply may set endRankSeconds without awardFlag, and awardFlag then reads
  /// back as 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckEquipBuyRankInfo")]
  public class NGAckEquipBuyRankInfo : pb::IExtensible {
    private readonly scg::List<NGTEquipBuyRankInfo> _rankInfos = new scg::List<NGTEquipBuyRankInfo>();
    private uint _awardFlag = default(uint);
    /// <summary>
    /// Field 3 uses key byte 0x18, so a value of 3600 is sent as 18 90 1C.
    /// </summary>
    private uint _endRankSeconds = default(uint);
    [global::ProtoBuf.ProtoMember(1, Name=@"rankInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<NGTEquipBuyRankInfo> rankInfos
    {
      get { return _rankInfos; }
    }
      
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"awardFlag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint awardFlag
    {
      get { return _awardFlag; }
      set { _awardFlag = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"endRankSeconds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint endRankSeconds
    {
      get { return _endRankSeconds; }
      set { _endRankSeconds = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Returns a uint result plus two lists. The StEquipIdCount entries in field 2 are each written
  /// as a separate record, while the ulong ids in field 3 are packed into one length-prefixed
  /// block; the difference comes only from the Packed option.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckEquipCompound")]
  public class NGAckEquipCompound : pb::IExtensible {
    private uint _dwCompoundResult = default(uint);
    private readonly scg::List<StEquipIdCount> _vecItemId = new scg::List<StEquipIdCount>();
    private readonly scg::List<ulong> _vecEquipId = new scg::List<ulong>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dwCompoundResult", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwCompoundResult
    {
      get { return _dwCompoundResult; }
      set { _dwCompoundResult = value; }
    }
    [global::ProtoBuf.ProtoMember(2, Name=@"vecItemId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<StEquipIdCount> vecItemId
    {
      get { return _vecItemId; }
    }
      
    /// <summary>
    /// protobuf readers accept both packed and unpacked input for a repeated scalar, so a peer
    /// sending one key per id still fills vecEquipId.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"vecEquipId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Options = global::ProtoBuf.MemberSerializationOptions.Packed)]
    public scg::List<ulong> vecEquipId
    {
      get { return _vecEquipId; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Holds a hero number in field 1 and a list of GemItem entries in field 2. Only hero has a
  /// setter; gems changes only by editing the list it returns.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckEquipGemInsert")]
  public class NGAckEquipGemInsert : pb::IExtensible {
    private uint _hero = default(uint);
    private readonly scg::List<GemItem> _gems = new scg::List<GemItem>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hero", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint hero
    {
      get { return _hero; }
      set { _hero = value; }
    }
    [global::ProtoBuf.ProtoMember(2, Name=@"gems", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<GemItem> gems
    {
      get { return _gems; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Four independent optional uint fields numbered 1 to 4. Any that hold 0 are left out, so a
  /// reply with only gemID set costs two bytes when gemID is below 128: key 0x20, then the value.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckEquipGemUpgrade")]
  public class NGAckEquipGemUpgrade : pb::IExtensible {
    private uint _hero = default(uint);
    private uint _part = default(uint);
    private uint _index = default(uint);
    private uint _gemID = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hero", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint hero
    {
      get { return _hero; }
      set { _hero = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"part", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint part
    {
      get { return _part; }
      set { _part = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint index
    {
      get { return _index; }
      set { _index = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"gemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
  /// Two ulong varints with keys 0x08 and 0x10. Each is skipped when zero, so an id of 0 cannot be
  /// told apart from an absent one.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckEquipInherit")]
  public class NGAckEquipInherit : pb::IExtensible {
    private ulong _qwEquipIdInHeritBefore = default(ulong);
    private ulong _qwEquipIdInheritAfter = default(ulong);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"qwEquipIdInHeritBefore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong qwEquipIdInHeritBefore
    {
      get { return _qwEquipIdInHeritBefore; }
      set { _qwEquipIdInHeritBefore = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"qwEquipIdInheritAfter", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong qwEquipIdInheritAfter
    {
      get { return _qwEquipIdInheritAfter; }
      set { _qwEquipIdInheritAfter = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Has the same field layout as NGAckEquipListOneOrMore, with StEquipInfo entries under field 1.
  /// Bytes written from one class deserialize into the other, and only the contract name separates
  /// them.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckEquipList")]
  public class NGAckEquipList : pb::IExtensible {
    /// <summary>
    /// Entries keep the order they had on the wire, and reading into an instance that already holds
    /// items appends to them.
    /// </summary>
    private readonly scg::List<StEquipInfo> _vecEquipList = new scg::List<StEquipInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"vecEquipList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<StEquipInfo> vecEquipList
    {
      get { return _vecEquipList; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Uses the same layout as NGAckEquipList; the ProtoContract name is the only difference.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckEquipListOneOrMore")]
  public class NGAckEquipListOneOrMore : pb::IExtensible {
    private readonly scg::List<StEquipInfo> _vecEquipList = new scg::List<StEquipInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"vecEquipList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<StEquipInfo> vecEquipList
    {
      get { return _vecEquipList; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Five fields mixing scalars and lists. The quenches entries go one record each under field 3,
  /// keys form a packed uint block under field 4, and times is a small varint in field 5.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckEquipQuench")]
  public class NGAckEquipQuench : pb::IExtensible {
    private uint _hero = default(uint);
    private uint _part = default(uint);
    private readonly scg::List<Quenches> _quenches = new scg::List<Quenches>();
    /// <summary>
    /// Packed uint keys: the list {1, 2, 3} costs 22 03 01 02 03, five bytes, where an unpacked
    /// form would take six (20 01 20 02 20 03).
    /// </summary>
    private readonly scg::List<uint> _keys = new scg::List<uint>();
    /// <summary>
    /// Stored as ushort, though the wire form is a varint. A value of 0 is omitted, values of 128
    /// or more take two bytes, and values from 16384 take three.
    /// </summary>
    private ushort _times = default(ushort);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hero", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint hero
    {
      get { return _hero; }
      set { _hero = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"part", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint part
    {
      get { return _part; }
      set { _part = value; }
    }
    [global::ProtoBuf.ProtoMember(3, Name=@"quenches", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<Quenches> quenches
    {
      get { return _quenches; }
    }
      
    [global::ProtoBuf.ProtoMember(4, Name=@"keys", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Options = global::ProtoBuf.MemberSerializationOptions.Packed)]
    public scg::List<uint> keys
    {
      get { return _keys; }
    }
      
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ushort))]
    public ushort times
    {
      get { return _times; }
      set { _times = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Holds only a list of StEquipIdCount entries under field 1, the same element type that
  /// NGAckEquipCompound uses in its field 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckEquipRecycle")]
  public class NGAckEquipRecycle : pb::IExtensible {
    private readonly scg::List<StEquipIdCount> _vecItemRecycle = new scg::List<StEquipIdCount>();
    [global::ProtoBuf.ProtoMember(1, Name=@"vecItemRecycle", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<StEquipIdCount> vecItemRecycle
    {
      get { return _vecItemRecycle; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Declares no fields, so a new instance serializes to zero bytes. When reading, every field
  /// present in the input is unknown to this class and is kept through the extension object below
  /// rather than dropped.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckEquipSell")]
  public class NGAckEquipSell : pb::IExtensible {
    private pb::IExtension extensionObject;
    /// <summary>
    /// For a class with no declared members, this store is the only place where read data ends up.
    /// </summary>
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Seven fields: an equipment id, three numeric values, a byte flag and two StEquipIdCount lists.
  /// Each scalar is omitted while it is 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckEquipStar")]
  public class NGAckEquipStar : pb::IExtensible {
    private ulong _qwEquipId = default(ulong);
    private uint _dwCurrentStar = default(uint);
    /// <summary>
    /// Signed int with TwosComplement: nonnegative values encode as they would for uint, but any
    /// negative value is sign-extended to 64 bits and always takes ten bytes, so -1 becomes nine FF
    /// bytes followed by 01.
    /// </summary>
    private int _dwStarBenediction = default(int);
    private uint _dwStarType = default(uint);
    /// <summary>
    /// A byte sent as a varint: 0 is omitted, 1 to 127 take one byte, and 128 to 255 take two.
    /// </summary>
    private byte _byAutoStarFlag = default(byte);
    /// <summary>
    /// Shares its element type with vecCostItem. The two lists are kept apart only by the field
    /// numbers 6 and 7, so swapping those numbers would silently swap their contents when
    /// exchanging data with an unchanged peer.
    /// </summary>
    private readonly scg::List<StEquipIdCount> _vecCurrency = new scg::List<StEquipIdCount>();
    private readonly scg::List<StEquipIdCount> _vecCostItem = new scg::List<StEquipIdCount>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"qwEquipId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong qwEquipId
    {
      get { return _qwEquipId; }
      set { _qwEquipId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dwCurrentStar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwCurrentStar
    {
      get { return _dwCurrentStar; }
      set { _dwCurrentStar = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dwStarBenediction", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dwStarBenediction
    {
      get { return _dwStarBenediction; }
      set { _dwStarBenediction = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"dwStarType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwStarType
    {
      get { return _dwStarType; }
      set { _dwStarType = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"byAutoStarFlag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte byAutoStarFlag
    {
      get { return _byAutoStarFlag; }
      set { _byAutoStarFlag = value; }
    }
    [global::ProtoBuf.ProtoMember(6, Name=@"vecCurrency", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<StEquipIdCount> vecCurrency
    {
      get { return _vecCurrency; }
    }
      
    [global::ProtoBuf.ProtoMember(7, Name=@"vecCostItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<StEquipIdCount> vecCostItem
    {
      get { return _vecCostItem; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// An equipment id in field 1 and a uint level in field 2, both optional varints that are left
  /// out while 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckEquipStrength")]
  public class NGAckEquipStrength : pb::IExtensible {
    private ulong _qwEquipId = default(ulong);
    private uint _dwCurrentLevel = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"qwEquipId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong qwEquipId
    {
      get { return _qwEquipId; }
      set { _qwEquipId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dwCurrentLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwCurrentLevel
    {
      get { return _dwCurrentLevel; }
      set { _dwCurrentLevel = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Holds a hero number and a list of EquipPartResInfo entries, with one field-2 record per entry
  /// in the order they were added.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckEquipUpgrade")]
  public class NGAckEquipUpgrade : pb::IExtensible {
    private uint _hero = default(uint);
    private readonly scg::List<EquipPartResInfo> _parts = new scg::List<EquipPartResInfo>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hero", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint hero
    {
      get { return _hero; }
      set { _hero = value; }
    }
    [global::ProtoBuf.ProtoMember(2, Name=@"parts", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<EquipPartResInfo> parts
    {
      get { return _parts; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Three uint scalars, hero, part and times, numbered 1 to 3. Unlike times in NGAckEquipQuench,
  /// this times is a full uint.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckEquipUpLevel")]
  public class NGAckEquipUpLevel : pb::IExtensible {
    private uint _hero = default(uint);
    private uint _part = default(uint);
    private uint _times = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hero", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint hero
    {
      get { return _hero; }
      set { _hero = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"part", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint part
    {
      get { return _part; }
      set { _part = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint times
    {
      get { return _times; }
      set { _times = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// An equipment id, a uint wash type and a StEquipIdCount list in fields 1 to 3. Only the two
  /// scalars have setters.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckEquipWash")]
  public class NGAckEquipWash : pb::IExtensible {
    private ulong _qwEquipId = default(ulong);
    private uint _dwWashType = default(uint);
    private readonly scg::List<StEquipIdCount> _vecProperty = new scg::List<StEquipIdCount>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"qwEquipId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong qwEquipId
    {
      get { return _qwEquipId; }
      set { _qwEquipId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dwWashType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwWashType
    {
      get { return _dwWashType; }
      set { _dwWashType = value; }
    }
    [global::ProtoBuf.ProtoMember(3, Name=@"vecProperty", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<StEquipIdCount> vecProperty
    {
      get { return _vecProperty; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A TExpShopItem list in field 1 and a uint curExp in field 2. curExp is left out when 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckExpShopInfo")]
  public class NGAckExpShopInfo : pb::IExtensible {
    private readonly scg::List<TExpShopItem> _itemList = new scg::List<TExpShopItem>();
    private uint _curExp = default(uint);
    [global::ProtoBuf.ProtoMember(1, Name=@"itemList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TExpShopItem> itemList
    {
      get { return _itemList; }
    }
      
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"curExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint curExp
    {
      get { return _curExp; }
      set { _curExp = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A uint id in field 1 and two lists of different element types in fields 2 and 3. Each entry
  /// carries its own tag, so entries of the two lists may interleave on the wire and still land in
  /// the right list.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckFashionBuyInfo")]
  public class NGAckFashionBuyInfo : pb::IExtensible {
    private uint _dwHeroId = default(uint);
    private readonly scg::List<sHeroFashionInfo> _vecHeroFashionInfo = new scg::List<sHeroFashionInfo>();
    private readonly scg::List<SFashionHas> _vecFashionHas = new scg::List<SFashionHas>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dwHeroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwHeroId
    {
      get { return _dwHeroId; }
      set { _dwHeroId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, Name=@"vecHeroFashionInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<sHeroFashionInfo> vecHeroFashionInfo
    {
      get { return _vecHeroFashionInfo; }
    }
      
    [global::ProtoBuf.ProtoMember(3, Name=@"vecFashionHas", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<SFashionHas> vecFashionHas
    {
      get { return _vecFashionHas; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Holds only a packed list of uint values under field 1, with key byte 0x0A followed by one
  /// length and then the varints.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckFashionICon")]
  public class NGAckFashionICon : pb::IExtensible {
    private readonly scg::List<uint> _heroIcon = new scg::List<uint>();
    [global::ProtoBuf.ProtoMember(1, Name=@"heroIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Options = global::ProtoBuf.MemberSerializationOptions.Packed)]
    public scg::List<uint> heroIcon
    {
      get { return _heroIcon; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Declares no fields; like NGAckEquipSell, its payload is empty unless the extension object
  /// holds data.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckFeedLeagueBossMonster")]
  public class NGAckFeedLeagueBossMonster : pb::IExtensible {
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Two uint varints, tid and grow, in fields 1 and 2; a field holding 0 is not written.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckFeedMount")]
  public class NGAckFeedMount : pb::IExtensible {
    private uint _tid = default(uint);
    private uint _grow = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"tid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint tid
    {
      get { return _tid; }
      set { _tid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"grow", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint grow
    {
      get { return _grow; }
      set { _grow = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A uint result and a list of raw byte arrays. The arrays are opaque at this level and are
  /// stored as received.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckFightHigherTarget")]
  public class NGAckFightHigherTarget : pb::IExtensible {
    private uint _result = default(uint);
    /// <summary>
    /// Each byte[] is its own length-delimited field-2 record: key 0x12, then the length, then the
    /// bytes. Byte arrays cannot be packed, so no Packed option applies.
    /// </summary>
    private readonly scg::List<byte[]> _reports = new scg::List<byte[]>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint result
    {
      get { return _result; }
      set { _result = value; }
    }
    [global::ProtoBuf.ProtoMember(2, Name=@"reports", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<byte[]> reports
    {
      get { return _reports; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Holds only a list of TLeagueFightHistory entries under field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckFightHistory")]
  public class NGAckFightHistory : pb::IExtensible {
    private readonly scg::List<TLeagueFightHistory> _wHistory = new scg::List<TLeagueFightHistory>();
    [global::ProtoBuf.ProtoMember(1, Name=@"wHistory", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TLeagueFightHistory> wHistory
    {
      get { return _wHistory; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Holds a single optional byte array in field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckFightLeagueBossMonster")]
  public class NGAckFightLeagueBossMonster : pb::IExtensible {
    /// <summary>
    /// Starts null, and with DefaultValue(null) a null buffer is not written. A reader that
    /// receives no field 1 leaves it null, so consumers must check for null before use.
    /// </summary>
    private byte[] _battleReportBuf = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"battleReportBuf", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] battleReportBuf
    {
      get { return _battleReportBuf; }
      set { _battleReportBuf = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckFightLeaguePve")]
  public class NGAckFightLeaguePve : pb::IExtensible {
    /// <summary>
    /// The setter stores the caller's array reference as it is, so later edits to that array also
    /// show up through buff.
    /// </summary>
    private byte[] _buff = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"buff", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] buff
    {
      get { return _buff; }
      set { _buff = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Declares no fields; the only state it can carry is extension data.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckFightPvebossBattleGround")]
  public class NGAckFightPvebossBattleGround : pb::IExtensible {
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Three uint fields numbered 1 to 3, all optional varints that are left out while 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckFightSoulLevelUp")]
  public class NGAckFightSoulLevelUp : pb::IExtensible {
    private uint _dwHeroId = default(uint);
    private uint _dwSkillId = default(uint);
    private uint _dwCurrentLevel = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dwHeroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwHeroId
    {
      get { return _dwHeroId; }
      set { _dwHeroId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dwSkillId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwSkillId
    {
      get { return _dwSkillId; }
      set { _dwSkillId = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dwCurrentLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwCurrentLevel
    {
      get { return _dwCurrentLevel; }
      set { _dwCurrentLevel = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Declares no fields; a new instance serializes to zero bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckFightwbossBattleCommit")]
  public class NGAckFightwbossBattleCommit : pb::IExtensible {
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Holds only a list of TLPVESPOTRecord entries under field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckFigthSpotLog")]
  public class NGAckFigthSpotLog : pb::IExtensible {
    private readonly scg::List<TLPVESPOTRecord> _SpotLogList = new scg::List<TLPVESPOTRecord>();
    [global::ProtoBuf.ProtoMember(1, Name=@"SpotLogList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TLPVESPOTRecord> SpotLogList
    {
      get { return _SpotLogList; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A packed uint list under field 1. Duplicate values are kept, because the list is filled
  /// exactly as read.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckFindLeague")]
  public class NGAckFindLeague : pb::IExtensible {
    private readonly scg::List<uint> _leagueList = new scg::List<uint>();
    [global::ProtoBuf.ProtoMember(1, Name=@"leagueList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Options = global::ProtoBuf.MemberSerializationOptions.Packed)]
    public scg::List<uint> leagueList
    {
      get { return _leagueList; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Same two-field shape as NGAckFriendData, with an NGTFriend list in field 1 and resetrefscnt in
  /// field 2, so the two classes can read each other's bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckFirendRefs")]
  public class NGAckFirendRefs : pb::IExtensible {
    private readonly scg::List<NGTFriend> _refsList = new scg::List<NGTFriend>();
    private uint _resetrefscnt = default(uint);
    [global::ProtoBuf.ProtoMember(1, Name=@"refsList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<NGTFriend> refsList
    {
      get { return _refsList; }
    }
      
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"resetrefscnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint resetrefscnt
    {
      get { return _resetrefscnt; }
      set { _resetrefscnt = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Holds only a list of NGTDrop entries under field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckFirstAward")]
  public class NGAckFirstAward : pb::IExtensible {
    private readonly scg::List<NGTDrop> _awards = new scg::List<NGTDrop>();
    [global::ProtoBuf.ProtoMember(1, Name=@"awards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<NGTDrop> awards
    {
      get { return _awards; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Similar to fields 2 and 3 of NGAckEquipCompound, but numbered 1 and 2 and using IdCount
  /// elements, so the two classes are not interchangeable on the wire.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckForge")]
  public class NGAckForge : pb::IExtensible {
    private readonly scg::List<IdCount> _vecItemId = new scg::List<IdCount>();
    private readonly scg::List<ulong> _vecEquipId = new scg::List<ulong>();
    [global::ProtoBuf.ProtoMember(1, Name=@"vecItemId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<IdCount> vecItemId
    {
      get { return _vecItemId; }
    }
      
    [global::ProtoBuf.ProtoMember(2, Name=@"vecEquipId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Options = global::ProtoBuf.MemberSerializationOptions.Packed)]
    public scg::List<ulong> vecEquipId
    {
      get { return _vecEquipId; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// An NGTFriend list in field 1 and a uint in field 2. resetrefscnt reads back as 0 whenever the
  /// sender left it out.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckFriendData")]
  public class NGAckFriendData : pb::IExtensible {
    private readonly scg::List<NGTFriend> _friendsList = new scg::List<NGTFriend>();
    private uint _resetrefscnt = default(uint);
    [global::ProtoBuf.ProtoMember(1, Name=@"friendsList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<NGTFriend> friendsList
    {
      get { return _friendsList; }
    }
      
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"resetrefscnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint resetrefscnt
    {
      get { return _resetrefscnt; }
      set { _resetrefscnt = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Holds only an NGTFriend list under field 1, without the count field that NGAckFriendData
  /// carries.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckFriendGetRefs")]
  public class NGAckFriendGetRefs : pb::IExtensible {
    private readonly scg::List<NGTFriend> _refList = new scg::List<NGTFriend>();
    [global::ProtoBuf.ProtoMember(1, Name=@"refList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<NGTFriend> refList
    {
      get { return _refList; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Holds only a list of NGTInviter entries under field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckFriendRecvs")]
  public class NGAckFriendRecvs : pb::IExtensible {
    private readonly scg::List<NGTInviter> _recvsList = new scg::List<NGTInviter>();
    [global::ProtoBuf.ProtoMember(1, Name=@"recvsList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<NGTInviter> recvsList
    {
      get { return _recvsList; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A uint status in field 1 and a list of STFundReward entries in field 2. A status of 0 is not
  /// written, and an empty reward list adds no bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckFundStatus")]
  public class NGAckFundStatus : pb::IExtensible {
    private uint _status = default(uint);
    private readonly scg::List<STFundReward> _rewards = new scg::List<STFundReward>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint status
    {
      get { return _status; }
      set { _status = value; }
    }
    [global::ProtoBuf.ProtoMember(2, Name=@"rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<STFundReward> rewards
    {
      get { return _rewards; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
