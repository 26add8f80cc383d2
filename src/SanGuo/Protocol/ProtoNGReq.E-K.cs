#pragma warning disable 1591, 0612
// NGReq* requests E-K
using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
namespace SanGuo.Protocol {
  
  /// <summary>
  /// Carries one byte at field 1 and a repeated MsgEmployForm at field 2. Each list entry is nested
  /// as its own length-delimited record, so an empty list puts nothing on the wire and the receiver
  /// still ends up with an empty list, not null, because the list is created at construction.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqEmployForm")]
  public class NGReqEmployForm : pb::IExtensible {
    /// <summary>
    /// Starts at 0, and the DefaultValue below is also 0, so protobuf-net leaves the field out
    /// while it is 0; a receiver cannot tell an explicit 0 from a field that was never set.
    /// </summary>
    private byte _type = default(byte);
    /// <summary>
    /// Created once and never replaced, since the field is readonly and the property has no setter;
    /// merging into an existing instance appends entries to this list rather than swapping it out.
    /// </summary>
    private readonly scg::List<MsgEmployForm> _mefs = new scg::List<MsgEmployForm>();
    /// <summary>
    /// TwosComplement writes the byte as a plain varint: 0 to 127 take one byte after the tag, 128
    /// to 255 take two, so type = 200 is sent as tag 0x08 followed by 0xC8 0x01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// DataFormat.Default on a list of message types nests each MsgEmployForm as a length-delimited
    /// submessage under tag 0x12 (field 2, wire type 2); the inner bytes follow the MsgEmployForm
    /// contract.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"mefs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<MsgEmployForm> mefs
    {
      // Returns the same instance on every call, so callers clear or add to it instead of
      // assigning a new list.
      get { return _mefs; }
    }
      
    /// <summary>
    /// Stays null until protobuf-net asks for it with createIfMissing set, which is how field
    /// numbers this class does not declare are kept after deserializing, so they can be written out
    /// again.
    /// </summary>
    private pb::IExtension extensionObject;
    /// <summary>
    /// Explicit interface implementation, reachable only through an IExtensible reference;
    /// Extensible.GetExtensionObject creates the store through the ref field when createIfMissing
    /// is true and otherwise returns what is already there, which may be null.
    /// </summary>
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Holds a single repeated uint at field 1. Without IsPacked each element is written with its own
  /// tag, so the list {5, 300} becomes 0x08 0x05 0x08 0xAC 0x02 rather than one packed block.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqEmployObserve")]
  public class NGReqEmployObserve : pb::IExtensible {
    /// <summary>
    /// Order and duplicates are kept exactly as added; nothing in the class sorts, checks or
    /// de-duplicates the values.
    /// </summary>
    private readonly scg::List<uint> _uids = new scg::List<uint>();
    [global::ProtoBuf.ProtoMember(1, Name=@"uids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public scg::List<uint> uids
    {
      get { return _uids; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Three optional scalars: uint heroid, ulong equipID and byte all at field numbers 1 to 3. Only
  /// the numbers identify values on the wire, so renaming a property changes nothing for the peer,
  /// while renumbering breaks how it reads the message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqEquipAutoStrength")]
  public class NGReqEquipAutoStrength : pb::IExtensible {
    private uint _heroid = default(uint);
    /// <summary>
    /// A ulong varint takes one to ten bytes: values below 128 need one byte after the tag,
    /// ulong.MaxValue needs ten.
    /// </summary>
    private ulong _equipID = default(ulong);
    private byte _all = default(byte);
    /// <summary>
    /// With IsRequired false and a default of 0, a freshly constructed instance with nothing set
    /// serializes to zero bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint heroid
    {
      get { return _heroid; }
      set { _heroid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"equipID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong equipID
    {
      get { return _equipID; }
      set { _equipID = value; }
    }
    /// <summary>
    /// Written under tag 0x18 (field 3, varint) only when nonzero; the byte type limits what a
    /// caller can set to 0 through 255.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"all", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte all
    {
      get { return _all; }
      set { _all = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Two scalars followed by a repeated uint at field 3. The list field is declared after the
  /// properties, but protobuf-net writes members in ascending field-number order, 1, 2, 3, whatever
  /// their place in the class.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqEquipAutoWash")]
  public class NGReqEquipAutoWash : pb::IExtensible {
    /// <summary>
    /// A uint, so it holds 0 through uint.MaxValue and is omitted while 0.
    /// </summary>
    private uint _dwWashType = default(uint);
    private ulong _qwEquipId = default(ulong);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dwWashType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwWashType
    {
      get { return _dwWashType; }
      set { _dwWashType = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"qwEquipId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong qwEquipId
    {
      get { return _qwEquipId; }
      set { _qwEquipId = value; }
    }
    /// <summary>
    /// Initialised with the other field initialisers when the object is built, so vecPropId is
    /// non-null before any property is read even though it is declared further down.
    /// </summary>
    private readonly scg::List<uint> _vecPropId = new scg::List<uint>();
    /// <summary>
    /// Each uint is its own field 3 entry under tag 0x18; an entry of 0 is still written, because
    /// default skipping applies to single scalars, not to list items.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"vecPropId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public scg::List<uint> vecPropId
    {
      get { return _vecPropId; }
    }
    /// <summary>
    /// Same lazily created extension store as the other contracts; it holds nothing unless
    /// protobuf-net meets an undeclared field number here.
    /// </summary>
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A single optional uint, indexID, at field 1. Setting it to 0 yields the same empty payload as
  /// a new instance, so 0 cannot be told apart from unset.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqEquipAward")]
  public class NGReqEquipAward : pb::IExtensible {
    private uint _indexID = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"indexID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint indexID
    {
      get { return _indexID; }
      set { _indexID = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries only a repeated ulong at field 1; each value becomes a varint of one to ten bytes
  /// under tag 0x08, and an empty list serializes to an empty message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqEquipCompound")]
  public class NGReqEquipCompound : pb::IExtensible {
    private readonly scg::List<ulong> _vecEquipId = new scg::List<ulong>();
    [global::ProtoBuf.ProtoMember(1, Name=@"vecEquipId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public scg::List<ulong> vecEquipId
    {
      get { return _vecEquipId; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Pairs an optional ulong hero at field 1 with a repeated GemItem at field 2; each GemItem is
  /// nested as a length-delimited record whose inner layout comes from the GemItem contract.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqEquipGemInsert")]
  public class NGReqEquipGemInsert : pb::IExtensible {
    private ulong _hero = default(ulong);
    /// <summary>
    /// Readonly like the other lists, so the GemItem entries are added in place and keep the order
    /// in which they were added.
    /// </summary>
    private readonly scg::List<GemItem> _gems = new scg::List<GemItem>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hero", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong hero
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
  /// Three independent optional scalars: ulong hero, uint part and uint index. protobuf-net does no
  /// range checking, so any value up to each type's maximum is sent unchanged.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqEquipGemUpgrade")]
  public class NGReqEquipGemUpgrade : pb::IExtensible {
    private ulong _hero = default(ulong);
    private uint _part = default(uint);
    private uint _index = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hero", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong hero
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
    /// <summary>
    /// index at field 3 is encoded under tag 0x18; for example index = 2 adds the two bytes 0x18
    /// 0x02.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint index
    {
      get { return _index; }
      set { _index = value; }
    }
    /// <summary>
    /// Extension store for undeclared fields, created only on demand.
    /// </summary>
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Two ulong values at fields 1 and 2 with the same encoding, so a payload does not show which is
  /// which except by field number; swapping values at a call site goes unnoticed on the wire.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqEquipInherit")]
  public class NGReqEquipInherit : pb::IExtensible {
    private ulong _qwEquipIdInHeritBefore = default(ulong);
    private ulong _qwEquipIdInheritAfter = default(ulong);
    /// <summary>
    /// The Name here only labels the member in protobuf-net's contract description; the wire
    /// carries the number 1.
    /// </summary>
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
  /// A repeated ulong at field 1, encoded like the lists in NGReqEquipCompound; the class itself
  /// sets no lower or upper bound on the number of entries.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqEquipListOneOrMore")]
  public class NGReqEquipListOneOrMore : pb::IExtensible {
    private readonly scg::List<ulong> _vecEquipIdList = new scg::List<ulong>();
    [global::ProtoBuf.ProtoMember(1, Name=@"vecEquipIdList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public scg::List<ulong> vecEquipIdList
    {
      get { return _vecEquipIdList; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Three optional scalars and a repeated byte list at field 4. hero and part match the first two
  /// fields of NGReqEquipUpgrade in number and type, but times here is a ushort.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqEquipQuench")]
  public class NGReqEquipQuench : pb::IExtensible {
    private ulong _hero = default(ulong);
    private uint _part = default(uint);
    /// <summary>
    /// A ushort caps times at 65535, which encodes as a varint of at most three bytes after the
    /// tag.
    /// </summary>
    private ushort _times = default(ushort);
    /// <summary>
    /// A list of single bytes, not a byte[]: every entry is its own varint field 4, so {1, 0, 1}
    /// costs six bytes (0x20 0x01 0x20 0x00 0x20 0x01), whereas a byte[] would be one
    /// length-prefixed block.
    /// </summary>
    private readonly scg::List<byte> _states = new scg::List<byte>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hero", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong hero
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
    [global::System.ComponentModel.DefaultValue(default(ushort))]
    public ushort times
    {
      get { return _times; }
      set { _times = value; }
    }
    [global::ProtoBuf.ProtoMember(4, Name=@"states", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public scg::List<byte> states
    {
      get { return _states; }
    }
      
    /// <summary>
    /// Unknown fields received for this contract land here, alongside the four declared ones.
    /// </summary>
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Same shape as NGReqEquipCompound and NGReqEquipSell, a single repeated ulong at field 1, so
  /// the bytes are identical for the same list; only the contract type chosen when sending and when
  /// reading tells them apart.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqEquipRecycle")]
  public class NGReqEquipRecycle : pb::IExtensible {
    private readonly scg::List<ulong> _vecEquipId = new scg::List<ulong>();
    [global::ProtoBuf.ProtoMember(1, Name=@"vecEquipId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public scg::List<ulong> vecEquipId
    {
      get { return _vecEquipId; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Combines a signed int flag, a ulong at field 2 and a repeated StEquipIdCount at field 3, each
  /// entry nested as a length-delimited record under tag 0x1A.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqEquipSaveWashProperty")]
  public class NGReqEquipSaveWashProperty : pb::IExtensible {
    /// <summary>
    /// A signed int encoded as TwosComplement, not ZigZag: a negative value is sign-extended to 64
    /// bits, so -1 costs ten bytes (nine 0xFF then 0x01) after the tag, while 1 costs a single
    /// byte.
    /// </summary>
    private int _bySaveFlag = default(int);
    private ulong _qwEquipId = default(ulong);
    /// <summary>
    /// The readonly list keeps one instance for the object's lifetime; entries appear on the wire
    /// in list order.
    /// </summary>
    private readonly scg::List<StEquipIdCount> _vecPropertyToSave = new scg::List<StEquipIdCount>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"bySaveFlag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int bySaveFlag
    {
      get { return _bySaveFlag; }
      set { _bySaveFlag = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"qwEquipId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong qwEquipId
    {
      get { return _qwEquipId; }
      set { _qwEquipId = value; }
    }
    [global::ProtoBuf.ProtoMember(3, Name=@"vecPropertyToSave", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<StEquipIdCount> vecPropertyToSave
    {
      get { return _vecPropertyToSave; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A single repeated ulong at field 1, byte-for-byte the same layout as NGReqEquipRecycle and
  /// NGReqEquipCompound.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqEquipSell")]
  public class NGReqEquipSell : pb::IExtensible {
    private readonly scg::List<ulong> _vecEquipId = new scg::List<ulong>();
    [global::ProtoBuf.ProtoMember(1, Name=@"vecEquipId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public scg::List<ulong> vecEquipId
    {
      get { return _vecEquipId; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// ulong qwEquipId at field 1 and two uints at fields 2 and 3. Each is left out while 0, so a
  /// message with only dwCurrentStar = 4 encodes as 0x18 0x04.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqEquipStar")]
  public class NGReqEquipStar : pb::IExtensible {
    private ulong _qwEquipId = default(ulong);
    private uint _dwStarType = default(uint);
    private uint _dwCurrentStar = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"qwEquipId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong qwEquipId
    {
      get { return _qwEquipId; }
      set { _qwEquipId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dwStarType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwStarType
    {
      get { return _dwStarType; }
      set { _dwStarType = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dwCurrentStar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwCurrentStar
    {
      get { return _dwCurrentStar; }
      set { _dwCurrentStar = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One optional ulong at field 1; the same layout as field 1 of NGReqEquipStar and field 2 of
  /// NGReqEquipWash differs only in number, so these payloads are not interchangeable.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqEquipStrength")]
  public class NGReqEquipStrength : pb::IExtensible {
    private ulong _qwEquipId = default(ulong);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"qwEquipId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong qwEquipId
    {
      get { return _qwEquipId; }
      set { _qwEquipId = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// ulong hero at field 1 and uint part at field 2, the same first two fields as NGReqEquipUpLevel
  /// and NGReqEquipQuench; bytes of this message read as either of those leave their later fields
  /// at 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqEquipUpgrade")]
  public class NGReqEquipUpgrade : pb::IExtensible {
    private ulong _hero = default(ulong);
    private uint _part = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hero", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong hero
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
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Extends the hero/part pair with a uint times at field 3; unlike NGReqEquipQuench, times here
  /// is a uint, so values above 65535 fit.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqEquipUpLevel")]
  public class NGReqEquipUpLevel : pb::IExtensible {
    private ulong _hero = default(ulong);
    private uint _part = default(uint);
    /// <summary>
    /// Starts at 0 and is omitted while 0, like every scalar field declared here.
    /// </summary>
    private uint _times = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hero", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong hero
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
  /// uint dwWashType and ulong qwEquipId at fields 1 and 2, the same numbers and types as the first
  /// two fields of NGReqEquipAutoWash, so an NGReqEquipAutoWash with an empty vecPropId serializes
  /// to the same bytes as this class.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqEquipWash")]
  public class NGReqEquipWash : pb::IExtensible {
    private uint _dwWashType = default(uint);
    private ulong _qwEquipId = default(ulong);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dwWashType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwWashType
    {
      get { return _dwWashType; }
      set { _dwWashType = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"qwEquipId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong qwEquipId
    {
      get { return _qwEquipId; }
      set { _qwEquipId = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A single optional byte at field 1; NGReqHeroRecruit declares the same field with the same
  /// type, so the two encode identically.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqEventHeroRecruit")]
  public class NGReqEventHeroRecruit : pb::IExtensible {
    private byte _ten = default(byte);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ten", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte ten
    {
      get { return _ten; }
      set { _ten = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One optional uint at field 1; NGReqGetLoginPaySumReward has the same layout and property name.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqExchangeItem")]
  public class NGReqExchangeItem : pb::IExtensible {
    private uint _id = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
  /// Two optional uints at fields 1 and 2. With unItemID = 7 and count = 3 the payload is 0x08 0x07
  /// 0x10 0x03; with count left at 0 only the first two bytes are sent.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqExpShoping")]
  public class NGReqExpShoping : pb::IExtensible {
    private uint _unItemID = default(uint);
    private uint _count = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unItemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unItemID
    {
      get { return _unItemID; }
      set { _unItemID = value; }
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
  /// A single optional uint at field 1 under tag 0x08, omitted while 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqFashionBuyInfo")]
  public class NGReqFashionBuyInfo : pb::IExtensible {
    private uint _dwHeroId = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dwHeroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwHeroId
    {
      get { return _dwHeroId; }
      set { _dwHeroId = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One optional byte at field 1, restricted by its type to 0 through 255.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqFeedLeagueBossMonster")]
  public class NGReqFeedLeagueBossMonster : pb::IExtensible {
    private byte _nType = default(byte);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte nType
    {
      get { return _nType; }
      set { _nType = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One optional byte at field 1; the property name auto_Max is the wire-level contract name as
  /// written, and only the number 1 is sent.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqFeedMount")]
  public class NGReqFeedMount : pb::IExtensible {
    private byte _auto_Max = default(byte);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"auto_Max", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte auto_Max
    {
      get { return _auto_Max; }
      set { _auto_Max = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// An optional uint at field 1 and a nested EmbattleHeros at field 2. The nested message starts
  /// null and, with a null default, is left out unless the caller assigns an instance; an assigned
  /// but empty EmbattleHeros is still written as tag 0x12 with length 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqFightBoss")]
  public class NGReqFightBoss : pb::IExtensible {
    private uint _bossid = default(uint);
    /// <summary>
    /// Held by reference: the setter stores the caller's object, so changes made to it afterwards
    /// appear in what is serialized.
    /// </summary>
    private EmbattleHeros _heros = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"bossid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint bossid
    {
      get { return _bossid; }
      set { _bossid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"heros", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public EmbattleHeros heros
    {
      get { return _heros; }
      set { _heros = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A single optional uint at field 1, the same layout as NGReqGetOnlineReward and several other
  /// one-uint contracts in this file.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqFightLeaguePve")]
  public class NGReqFightLeaguePve : pb::IExtensible {
    private uint _unPveID = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unPveID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unPveID
    {
      get { return _unPveID; }
      set { _unPveID = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// uint bossid at field 1, ushort bufLen at field 2 and raw bytes at field 3. The byte array
  /// carries its own length prefix on the wire, and nothing in the class derives bufLen from
  /// buf.Length, so callers that fill buf set bufLen themselves.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqFightPvebossBattleCommit")]
  public class NGReqFightPvebossBattleCommit : pb::IExtensible {
    private uint _bossid = default(uint);
    private ushort _bufLen = default(ushort);
    /// <summary>
    /// Starts null; a null array leaves field 3 out, and the setter keeps a reference to the
    /// caller's array rather than a copy.
    /// </summary>
    private byte[] _buf = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"bossid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint bossid
    {
      get { return _bossid; }
      set { _bossid = value; }
    }
    /// <summary>
    /// ushort limits bufLen to 65535, while buf itself has no such limit in this class.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"bufLen", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ushort))]
    public ushort bufLen
    {
      get { return _bufLen; }
      set { _bufLen = value; }
    }
    /// <summary>
    /// DataFormat.Default on byte[] writes the bytes unchanged behind tag 0x1A and a varint length,
    /// e.g. three bytes go out as 0x1A 0x03 then the three bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"buf", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] buf
    {
      get { return _buf; }
      set { _buf = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Same layout as NGReqFightBoss: uint at field 1 and EmbattleHeros at field 2, so identical
  /// values produce identical bytes for both types.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqFightPvebossBattleGround")]
  public class NGReqFightPvebossBattleGround : pb::IExtensible {
    private uint _bossid = default(uint);
    private EmbattleHeros _heros = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"bossid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint bossid
    {
      get { return _bossid; }
      set { _bossid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"heros", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public EmbattleHeros heros
    {
      get { return _heros; }
      set { _heros = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Three optional uints at fields 1 to 3; each is sent only when nonzero, so setting just
  /// dwSkillId = 9 yields 0x18 0x09.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqFightSoulLevelUp")]
  public class NGReqFightSoulLevelUp : pb::IExtensible {
    private uint _dwCurrentLevel = default(uint);
    private uint _dwHeroId = default(uint);
    private uint _dwSkillId = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dwCurrentLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwCurrentLevel
    {
      get { return _dwCurrentLevel; }
      set { _dwCurrentLevel = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dwHeroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwHeroId
    {
      get { return _dwHeroId; }
      set { _dwHeroId = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dwSkillId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwSkillId
    {
      get { return _dwSkillId; }
      set { _dwSkillId = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Six optional scalars, three bytes at fields 1 to 3 and three uints at fields 4 to 6. Only
  /// nonzero fields are written, so setting just dwTargetUserId = 5 produces the two bytes 0x30
  /// 0x05.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqFightTarget")]
  public class NGReqFightTarget : pb::IExtensible {
    /// <summary>
    /// Field 1 here has the same number and type as byCityId in NGReqInnerCityInfo.
    /// </summary>
    private byte _byCityId = default(byte);
    private byte _byCityStep = default(byte);
    private byte _byStrongPointId = default(byte);
    private uint _dwMonsterId = default(uint);
    private uint _dwTargetCopyId = default(uint);
    private uint _dwTargetUserId = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"byCityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte byCityId
    {
      get { return _byCityId; }
      set { _byCityId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"byCityStep", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte byCityStep
    {
      get { return _byCityStep; }
      set { _byCityStep = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"byStrongPointId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte byStrongPointId
    {
      get { return _byStrongPointId; }
      set { _byStrongPointId = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"dwMonsterId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwMonsterId
    {
      get { return _dwMonsterId; }
      set { _dwMonsterId = value; }
    }
    /// <summary>
    /// dwTargetCopyId and dwTargetUserId are both uints, so the class does not stop both being set
    /// at once; each nonzero one is written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"dwTargetCopyId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwTargetCopyId
    {
      get { return _dwTargetCopyId; }
      set { _dwTargetCopyId = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"dwTargetUserId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwTargetUserId
    {
      get { return _dwTargetUserId; }
      set { _dwTargetUserId = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// ushort bufLen at field 1, bytes at field 2 and uint wbossid at field 3. The numbering differs
  /// from NGReqFightPvebossBattleCommit, where the id is field 1 and the bytes field 3, so the two
  /// payloads cannot be read as each other.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqFightwbossBattleCommit")]
  public class NGReqFightwbossBattleCommit : pb::IExtensible {
    private ushort _bufLen = default(ushort);
    /// <summary>
    /// Null by default and left out while null; as with the other byte arrays, bufLen is not kept
    /// in step with it here.
    /// </summary>
    private byte[] _buf = null;
    private uint _wbossid = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"bufLen", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ushort))]
    public ushort bufLen
    {
      get { return _bufLen; }
      set { _bufLen = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"buf", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] buf
    {
      get { return _buf; }
      set { _buf = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"wbossid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint wbossid
    {
      get { return _wbossid; }
      set { _wbossid = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A repeated uint at field 1 followed by an optional uint at field 2. Each list entry, including
  /// 0, is written under tag 0x08, and wbossid follows under 0x10 only when nonzero.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqFightwbossBattleGround")]
  public class NGReqFightwbossBattleGround : pb::IExtensible {
    /// <summary>
    /// The readonly list is filled in place; its order on the wire is the order of the Add calls.
    /// </summary>
    private readonly scg::List<uint> _form = new scg::List<uint>();
    private uint _wbossid = default(uint);
    [global::ProtoBuf.ProtoMember(1, Name=@"form", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public scg::List<uint> form
    {
      get { return _form; }
    }
      
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"wbossid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint wbossid
    {
      get { return _wbossid; }
      set { _wbossid = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A single optional uint pageindex at field 1, the same layout as NGReqGetStarRank; pageindex =
  /// 0 sends an empty payload.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqFigthSpotLog")]
  public class NGReqFigthSpotLog : pb::IExtensible {
    private uint _pageindex = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pageindex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint pageindex
    {
      get { return _pageindex; }
      set { _pageindex = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One string at field 1, written as a length prefix followed by UTF-8 bytes, so "ab" becomes
  /// 0x0A 0x02 0x61 0x62; a null string leaves the field out.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqFindLeague")]
  public class NGReqFindLeague : pb::IExtensible {
    private string _name = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// An optional uint at field 1 and a repeated cosumeforge at field 2, each nested as a
  /// length-delimited record whose inner layout is set by the cosumeforge contract.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqForge")]
  public class NGReqForge : pb::IExtensible {
    private uint _draw = default(uint);
    /// <summary>
    /// Readonly and created up front, so equiplist is never null even when a received message had
    /// no field 2 entries.
    /// </summary>
    private readonly scg::List<cosumeforge> _equiplist = new scg::List<cosumeforge>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"draw", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint draw
    {
      get { return _draw; }
      set { _draw = value; }
    }
    [global::ProtoBuf.ProtoMember(2, Name=@"equiplist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<cosumeforge> equiplist
    {
      get { return _equiplist; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One optional uint at field 1; the class places no meaning or range on the value beyond what a
  /// uint holds.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqFriendRecvs")]
  public class NGReqFriendRecvs : pb::IExtensible {
    private uint _latesttime = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"latesttime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint latesttime
    {
      get { return _latesttime; }
      set { _latesttime = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A single optional uint at field 1 under tag 0x08.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqGetActiveFightStarList")]
  public class NGReqGetActiveFightStarList : pb::IExtensible {
    private uint _unActID = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unActID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unActID
    {
      get { return _unActID; }
      set { _unActID = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One optional byte at field 1, limited to 0 through 255 and omitted while 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqGetActivityList")]
  public class NGReqGetActivityList : pb::IExtensible {
    private byte _nActType = default(byte);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nActType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte nActType
    {
      get { return _nActType; }
      set { _nActType = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// uint at field 1 and EmbattleHeros at field 2, the same layout as NGReqFightBoss,
  /// NGReqFightPvebossBattleGround and NGReqGetGround.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqGetCommPveBattleGround")]
  public class NGReqGetCommPveBattleGround : pb::IExtensible {
    private uint _spotid = default(uint);
    private EmbattleHeros _heros = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"spotid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint spotid
    {
      get { return _spotid; }
      set { _spotid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"heros", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public EmbattleHeros heros
    {
      get { return _heros; }
      set { _heros = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A single signed int at field 1 in TwosComplement form, so negative values cost ten bytes after
  /// the tag and 0 is not sent.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqGetCostSum")]
  public class NGReqGetCostSum : pb::IExtensible {
    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Field 1 matches NGReqGetCostSum in number and type, so bytes from an NGReqGetCostSum read as
  /// this class give the same type and costnum 0; costnum adds a uint at field 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqGetCostSumGift")]
  public class NGReqGetCostSumGift : pb::IExtensible {
    private int _type = default(int);
    private uint _costnum = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"costnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint costnum
    {
      get { return _costnum; }
      set { _costnum = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A byte at field 1 and a ushort at field 2; days = 300 is sent as 0x10 0xAC 0x02.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqGetDailyLoginGift")]
  public class NGReqGetDailyLoginGift : pb::IExtensible {
    private byte _type = default(byte);
    private ushort _days = default(ushort);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte type
    {
      get { return _type; }
      set { _type = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"days", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ushort))]
    public ushort days
    {
      get { return _days; }
      set { _days = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One optional byte at field 1. NGReqGetVipGift uses the same number for a uint, so the byte
  /// version only covers 0 through 255.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqGetFundReward")]
  public class NGReqGetFundReward : pb::IExtensible {
    private byte _level = default(byte);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte level
    {
      get { return _level; }
      set { _level = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// uint monsterID at field 1 and EmbattleHeros at field 2. NGReqInvadeGetGround carries an
  /// EmbattleHeros too, but at field 1, so the two layouts differ.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqGetGround")]
  public class NGReqGetGround : pb::IExtensible {
    private uint _monsterID = default(uint);
    private EmbattleHeros _heros = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"monsterID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint monsterID
    {
      get { return _monsterID; }
      set { _monsterID = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"heros", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public EmbattleHeros heros
    {
      get { return _heros; }
      set { _heros = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One optional uint at field 1, encoded exactly like NGReqExchangeItem.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqGetLoginPaySumReward")]
  public class NGReqGetLoginPaySumReward : pb::IExtensible {
    private uint _id = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
  /// A single optional uint at field 1, omitted while 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqGetOnlineReward")]
  public class NGReqGetOnlineReward : pb::IExtensible {
    private uint _unGearID = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unGearID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unGearID
    {
      get { return _unGearID; }
      set { _unGearID = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One uint at field 1; NGReqGetDailyLoginGift also has a days field, but as a ushort at field 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqGetPaySumDaysReward")]
  public class NGReqGetPaySumDaysReward : pb::IExtensible {
    private uint _days = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"days", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint days
    {
      get { return _days; }
      set { _days = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A single optional uint at field 1 under tag 0x08.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqGetRecruitGift")]
  public class NGReqGetRecruitGift : pb::IExtensible {
    private uint _unRecruitCount = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unRecruitCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unRecruitCount
    {
      get { return _unRecruitCount; }
      set { _unRecruitCount = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Four optional uints at fields 1 to 4. Fields 1 and 2 match NGReqGetStarCommitFight and
  /// NGReqGetStarFight in number and type, so their leading bytes look the same for equal values.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqGetStarBattleReport")]
  public class NGReqGetStarBattleReport : pb::IExtensible {
    private uint _unLayer = default(uint);
    private uint _unMonsterID = default(uint);
    private uint _uid = default(uint);
    private uint _unType = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unLayer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unLayer
    {
      get { return _unLayer; }
      set { _unLayer = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"unMonsterID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unMonsterID
    {
      get { return _unMonsterID; }
      set { _unMonsterID = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"unType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unType
    {
      get { return _unType; }
      set { _unType = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// uint unLayer and unMonsterID at fields 1 and 2, raw bytes at field 3 and a ushort length at
  /// field 4; the bytes carry their own length prefix and the class does not tie bufLen to
  /// fightbuf.Length.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqGetStarCommitFight")]
  public class NGReqGetStarCommitFight : pb::IExtensible {
    private uint _unLayer = default(uint);
    private uint _unMonsterID = default(uint);
    /// <summary>
    /// Null until assigned; the setter stores the caller's array reference, and null leaves field 3
    /// out.
    /// </summary>
    private byte[] _fightbuf = null;
    private ushort _bufLen = default(ushort);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unLayer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unLayer
    {
      get { return _unLayer; }
      set { _unLayer = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"unMonsterID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unMonsterID
    {
      get { return _unMonsterID; }
      set { _unMonsterID = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"fightbuf", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] fightbuf
    {
      get { return _fightbuf; }
      set { _fightbuf = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"bufLen", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ushort))]
    public ushort bufLen
    {
      get { return _bufLen; }
      set { _bufLen = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Three optional uints at fields 1 to 3 and a repeated uint at field 4, so a message with
  /// unLayer = 1 and Form = {2, 3} encodes as 0x08 0x01 0x20 0x02 0x20 0x03.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqGetStarFight")]
  public class NGReqGetStarFight : pb::IExtensible {
    private uint _unLayer = default(uint);
    private uint _unMonsterID = default(uint);
    private uint _unGiftID = default(uint);
    /// <summary>
    /// Readonly list at field 4; entries of 0 are still written, unlike the scalar fields.
    /// </summary>
    private readonly scg::List<uint> _Form = new scg::List<uint>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unLayer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unLayer
    {
      get { return _unLayer; }
      set { _unLayer = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"unMonsterID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unMonsterID
    {
      get { return _unMonsterID; }
      set { _unMonsterID = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"unGiftID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unGiftID
    {
      get { return _unGiftID; }
      set { _unGiftID = value; }
    }
    [global::ProtoBuf.ProtoMember(4, Name=@"Form", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public scg::List<uint> Form
    {
      get { return _Form; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A single uint unLayer at field 1; NGReqGetStarGift has the identical layout.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqGetStarFightLog")]
  public class NGReqGetStarFightLog : pb::IExtensible {
    private uint _unLayer = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unLayer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unLayer
    {
      get { return _unLayer; }
      set { _unLayer = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Same single-uint layout as NGReqGetStarFightLog; a value of 0 sends nothing.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqGetStarGift")]
  public class NGReqGetStarGift : pb::IExtensible {
    private uint _unLayer = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unLayer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unLayer
    {
      get { return _unLayer; }
      set { _unLayer = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One optional uint pageindex at field 1, matching NGReqFigthSpotLog byte for byte.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqGetStarRank")]
  public class NGReqGetStarRank : pb::IExtensible {
    private uint _pageindex = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pageindex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint pageindex
    {
      get { return _pageindex; }
      set { _pageindex = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A uint level at field 1; compared with the byte level in NGReqGetFundReward, values above 255
  /// fit here.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqGetVipGift")]
  public class NGReqGetVipGift : pb::IExtensible {
    private uint _level = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint level
    {
      get { return _level; }
      set { _level = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One uint at field 1; NGReqGiftLevelUp starts with the same field, so this payload read as that
  /// class leaves dwGiftId and times at 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqGiftAutoLevelUp")]
  public class NGReqGiftAutoLevelUp : pb::IExtensible {
    private uint _dwHeroID = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dwHeroID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwHeroID
    {
      get { return _dwHeroID; }
      set { _dwHeroID = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Three optional uints at fields 1 to 3; setting dwHeroID = 1 and times = 10 produces 0x08 0x01
  /// 0x18 0x0A, with field 2 left out while 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqGiftLevelUp")]
  public class NGReqGiftLevelUp : pb::IExtensible {
    private uint _dwHeroID = default(uint);
    private uint _dwGiftId = default(uint);
    private uint _times = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dwHeroID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwHeroID
    {
      get { return _dwHeroID; }
      set { _dwHeroID = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dwGiftId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwGiftId
    {
      get { return _dwGiftId; }
      set { _dwGiftId = value; }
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
  /// Holds only a repeated uint at field 1, with no packing, so n entries cost n tags plus their
  /// varints.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqGroupInfo")]
  public class NGReqGroupInfo : pb::IExtensible {
    private readonly scg::List<uint> _groupid = new scg::List<uint>();
    [global::ProtoBuf.ProtoMember(1, Name=@"groupid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public scg::List<uint> groupid
    {
      get { return _groupid; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A single optional uint hid at field 1; NGReqHeroArmsSkillSel begins with the same field.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqHeroArmsLevelUp")]
  public class NGReqHeroArmsLevelUp : pb::IExtensible {
    private uint _hid = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint hid
    {
      get { return _hid; }
      set { _hid = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// uint hid at field 1 and uint skillid at field 2; each is omitted while 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqHeroArmsSkillSel")]
  public class NGReqHeroArmsSkillSel : pb::IExtensible {
    private uint _hid = default(uint);
    private uint _skillid = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint hid
    {
      get { return _hid; }
      set { _hid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"skillid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint skillid
    {
      get { return _skillid; }
      set { _skillid = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One optional uint at field 1, the same layout as NGReqHeroEvolve and NGReqHeroRebirth.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqHeroAwake")]
  public class NGReqHeroAwake : pb::IExtensible {
    private uint _heroID = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"heroID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint heroID
    {
      get { return _heroID; }
      set { _heroID = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A single uint at field 1 under tag 0x08; the property name differs from NGReqHeroAwake, but
  /// the bytes are the same.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqHeroEvolve")]
  public class NGReqHeroEvolve : pb::IExtensible {
    private uint _dwHeroID = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dwHeroID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwHeroID
    {
      get { return _dwHeroID; }
      set { _dwHeroID = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One ushort at field 1, so pos ranges over 0 through 65535 and is left out while 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqHeroLeveCamp")]
  public class NGReqHeroLeveCamp : pb::IExtensible {
    private ushort _pos = default(ushort);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ushort))]
    public ushort pos
    {
      get { return _pos; }
      set { _pos = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// ulong uid at field 1 and ushort max_lv at field 2; uid can need up to ten varint bytes, max_lv
  /// at most three.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqHeroLevelUp")]
  public class NGReqHeroLevelUp : pb::IExtensible {
    private ulong _uid = default(ulong);
    private ushort _max_lv = default(ushort);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"max_lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ushort))]
    public ushort max_lv
    {
      get { return _max_lv; }
      set { _max_lv = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A single optional uint at field 1, laid out like NGReqHeroAwake.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqHeroRebirth")]
  public class NGReqHeroRebirth : pb::IExtensible {
    private uint _heroID = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"heroID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint heroID
    {
      get { return _heroID; }
      set { _heroID = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One optional byte at field 1, identical on the wire to NGReqEventHeroRecruit.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqHeroRecruit")]
  public class NGReqHeroRecruit : pb::IExtensible {
    private byte _ten = default(byte);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ten", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte ten
    {
      get { return _ten; }
      set { _ten = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A single ulong at field 1; it has the same number and type as uid in NGReqHeroLevelUp, so this
  /// payload read as that class leaves max_lv at 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqHeroStarUp")]
  public class NGReqHeroStarUp : pb::IExtensible {
    private ulong _uid = default(ulong);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One optional byte at field 1, matching byCityId in NGReqFightTarget.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqInnerCityInfo")]
  public class NGReqInnerCityInfo : pb::IExtensible {
    private byte _byCityId = default(byte);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"byCityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte byCityId
    {
      get { return _byCityId; }
      set { _byCityId = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A single optional uint at field 1 under tag 0x08.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqInvadeBuyAlive")]
  public class NGReqInvadeBuyAlive : pb::IExtensible {
    private uint _hid = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint hid
    {
      get { return _hid; }
      set { _hid = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Raw bytes at field 1 and a ushort at field 2, the reverse of NGReqKeyBuff, where the length is
  /// field 2 and the bytes field 3. buffLen is not derived from record.Length here.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqInvadeCommitGround")]
  public class NGReqInvadeCommitGround : pb::IExtensible {
    /// <summary>
    /// Null until assigned; a null array is left out and the setter keeps the caller's reference.
    /// </summary>
    private byte[] _record = null;
    private ushort _buffLen = default(ushort);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"record", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] record
    {
      get { return _record; }
      set { _record = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"buffLen", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ushort))]
    public ushort buffLen
    {
      get { return _buffLen; }
      set { _buffLen = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A single optional byte at field 1, limited to 0 through 255.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqInvadeFriendAndRank")]
  public class NGReqInvadeFriendAndRank : pb::IExtensible {
    private byte _type = default(byte);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte type
    {
      get { return _type; }
      set { _type = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One optional uint at field 1; fightnum = 0 produces an empty payload.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqInvadeGetFightAward")]
  public class NGReqInvadeGetFightAward : pb::IExtensible {
    private uint _fightnum = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"fightnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint fightnum
    {
      get { return _fightnum; }
      set { _fightnum = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// EmbattleHeros at field 1 and uint mid at field 2, the reverse of NGReqGetGround, so the two
  /// cannot read each other's bytes. A null heros leaves field 1 out.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqInvadeGetGround")]
  public class NGReqInvadeGetGround : pb::IExtensible {
    private EmbattleHeros _heros = null;
    private uint _mid = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"heros", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public EmbattleHeros heros
    {
      get { return _heros; }
      set { _heros = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint mid
    {
      get { return _mid; }
      set { _mid = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A single uint mid at field 1, the same number as mid in NGReqInvadeGetGround is not; there it
  /// is field 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqInvadePreBattle")]
  public class NGReqInvadePreBattle : pb::IExtensible {
    private uint _mid = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint mid
    {
      get { return _mid; }
      set { _mid = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Two optional uints at fields 1 and 2; line = 1 and waveid = 2 encode as 0x08 0x01 0x10 0x02.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqInvadeWaveInfo")]
  public class NGReqInvadeWaveInfo : pb::IExtensible {
    private uint _line = default(uint);
    private uint _waveid = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"line", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint line
    {
      get { return _line; }
      set { _line = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"waveid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint waveid
    {
      get { return _waveid; }
      set { _waveid = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One optional uint at field 1 under tag 0x08, omitted while 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqJoinModule")]
  public class NGReqJoinModule : pb::IExtensible {
    private uint _module = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"module", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint module
    {
      get { return _module; }
      set { _module = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A single uint at field 1; with userID left at 0 the message serializes to zero bytes, which is
  /// still a valid protobuf message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqKeepAlive")]
  public class NGReqKeepAlive : pb::IExtensible {
    private uint _userID = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"userID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint userID
    {
      get { return _userID; }
      set { _userID = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// uint key at field 1, ushort buffLen at field 2 and raw bytes at field 3. The byte array
  /// carries its own length prefix, and nothing in the class keeps buffLen equal to buff.Length.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqKeyBuff")]
  public class NGReqKeyBuff : pb::IExtensible {
    private uint _key = default(uint);
    private ushort _buffLen = default(ushort);
    /// <summary>
    /// Null until assigned; null omits field 3, and a set array is written unchanged behind tag
    /// 0x1A and its length.
    /// </summary>
    private byte[] _buff = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint key
    {
      get { return _key; }
      set { _key = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"buffLen", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ushort))]
    public ushort buffLen
    {
      get { return _buffLen; }
      set { _buffLen = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"buff", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
  
}
