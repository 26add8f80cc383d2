/*
 * Defines protobuf-net message contracts. Each class only holds scalars, strings, byte arrays or
 * lists, and its attributes map every property to a numbered wire field. A caller creates an
 * instance, sets scalars or fills the getter-only lists, and passes it to the protobuf-net
 * serializer. The serializer reads the attributes and skips scalars equal to their declared
 * default; reading reverses this, creating the instance, setting properties and appending to
 * lists. The only reference from one class here to another is NGReqSaveFromFormat embedding an
 * NGReqSaveCamp. Every class keeps an extension slot so fields it does not declare survive being
 * read and rewritten.
 */
#pragma warning disable 1591, 0612
// NGReq* requests S-Z
using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
namespace SanGuo.Protocol {
  
  /// <summary>
  /// Six independent optional 64-bit values numbered 1 to 6 in declaration order, also embedded as
  /// the form of NGReqSaveFromFormat. Each is written as a plain varint only when nonzero. A
  /// message with just id3 = 5 is two bytes: tag 0x18, which is field 3 shifted left three bits
  /// with varint wire type 0, then 0x05.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqSaveCamp")]
  public class NGReqSaveCamp : pb::IExtensible {
    /// <summary>
    /// Every backing field starts at zero, matching its DefaultValue attribute, so a freshly
    /// constructed instance serializes to zero bytes and the receiver cannot tell a zero from an
    /// absent value.
    /// </summary>
    private ulong _id1 = default(ulong);
    private ulong _id2 = default(ulong);
    private ulong _id3 = default(ulong);
    private ulong _id4 = default(ulong);
    private ulong _id5 = default(ulong);
    private ulong _id6 = default(ulong);
    /// <summary>
    /// The number 1, not the property name, is what the binary encoding carries, so renumbering
    /// breaks compatibility with the peer while renaming the property does not. Worked example: id1
    /// = 300 becomes tag 0x08 then varint 0xAC 0x02. The low seven bits 0x2C get the continuation
    /// bit, and the remaining 0x02 follows. A full ulong takes at most ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong id1
    {
      get { return _id1; }
      set { _id1 = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong id2
    {
      get { return _id2; }
      set { _id2 = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"id3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong id3
    {
      get { return _id3; }
      set { _id3 = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"id4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong id4
    {
      get { return _id4; }
      set { _id4 = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"id5", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong id5
    {
      get { return _id5; }
      set { _id5 = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"id6", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong id6
    {
      get { return _id6; }
      set { _id6 = value; }
    }
    /// <summary>
    /// Holds wire fields that match no ProtoMember in this class, so they are kept on read and
    /// written back out on re-serialization instead of being dropped.
    /// </summary>
    private pb::IExtension extensionObject;
    /// <summary>
    /// Explicit interface implementation, so it is reachable only through an IExtensible reference.
    /// With createIfMissing false and no unknown fields yet seen, the extension object stays null;
    /// with true, protobuf-net allocates it into the field by reference.
    /// </summary>
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Two unsigned scalars plus one nested message. Fields 1 and 2 are varints, and field 3 is
  /// length-delimited because it carries a whole NGReqSaveCamp.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqSaveFromFormat")]
  public class NGReqSaveFromFormat : pb::IExtensible {
    private uint _dwGiftId = default(uint);
    private uint _dwType = default(uint);
    /// <summary>
    /// Null by default, and a null form is left off the wire, so the receiver also sees null. An
    /// NGReqSaveCamp whose six ids are all zero is still written as tag 0x1A with length 0, so the
    /// receiver gets a non-null empty instance. This keeps "no camp" distinct from "camp of zeros".
    /// </summary>
    private NGReqSaveCamp _form = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dwGiftId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwGiftId
    {
      get { return _dwGiftId; }
      set { _dwGiftId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dwType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwType
    {
      get { return _dwType; }
      set { _dwType = value; }
    }
    /// <summary>
    /// DataFormat.Default on a contract type means an embedded message with wire type 2. The tag is
    /// therefore (3 &lt;&lt; 3) | 2 = 0x1A, followed by the nested message's byte length and its
    /// own fields.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"form", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public NGReqSaveCamp form
    {
      // Returns the stored reference itself, so changing ids on the returned object changes what
      // this message will serialize.
      get { return _form; }
      set { _form = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Two unsigned values in fields 1 and 2. For spotid = 1 and stars = 3 the encoding is 08 01 10
  /// 03. With stars = 0, only the first pair is written, and the receiver reads stars as 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqSaveSpotStars")]
  public class NGReqSaveSpotStars : pb::IExtensible {
    private uint _spotid = default(uint);
    private uint _stars = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"spotid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint spotid
    {
      get { return _spotid; }
      set { _spotid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"stars", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint stars
    {
      get { return _stars; }
      set { _stars = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries a single repeated unsigned field and no scalars, so an instance with an empty list
  /// serializes to an empty body.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqSellHero")]
  public class NGReqSellHero : pb::IExtensible {
    /// <summary>
    /// Created once and never replaced, because the property has no setter. Callers add or clear
    /// items instead of assigning a new list, and when an existing instance is merged into,
    /// incoming elements are appended after those already held. The receiver always gets a list,
    /// never null.
    /// </summary>
    private readonly scg::List<uint> _heroid = new scg::List<uint>();
    /// <summary>
    /// No IsPacked option is set, so each element is written with its own 0x08 tag. For heroid [7,
    /// 9] the bytes are 08 07 08 09, and duplicates and their order are kept exactly.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public scg::List<uint> heroid
    {
      get { return _heroid; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One repeated field whose elements are NGAckShopItems messages. Each element is written as its
  /// own length-prefixed record under tag 0x0A, so the list length is never sent and is recovered
  /// by counting records.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqSellItem")]
  public class NGReqSellItem : pb::IExtensible {
    /// <summary>
    /// Readonly so the list instance is shared between the serializer and the caller. Filling it
    /// before serializing is the only way to send items.
    /// </summary>
    private readonly scg::List<NGAckShopItems> _len = new scg::List<NGAckShopItems>();
    [global::ProtoBuf.ProtoMember(1, Name=@"len", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<NGAckShopItems> len
    {
      get { return _len; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Two text fields followed by a repeated 64-bit field. The strings are written as UTF-8 with a
  /// length prefix, and the list is written one tagged varint per element.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqSendMail")]
  public class NGReqSendMail : pb::IExtensible {
    /// <summary>
    /// Both strings start as the empty string, matching their DefaultValue, so an empty title or
    /// detail is not sent and the receiver sees "" either way. For example, title "Hi" encodes as
    /// 0A 02 48 69.
    /// </summary>
    private string _title = "";
    private string _detail = "";
    private readonly scg::List<ulong> _recversID = new scg::List<ulong>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string title
    {
      get { return _title; }
      set { _title = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"detail", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string detail
    {
      get { return _detail; }
      set { _detail = value; }
    }
    /// <summary>
    /// Each ulong is written separately under tag 0x18 (field 3, varint). A list [5, 6] gives 18 05
    /// 18 06, and an empty list adds nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"recversID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public scg::List<ulong> recversID
    {
      get { return _recversID; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A single unsigned 16-bit field, so its values lie in 0 to 65535 and need at most three varint
  /// bytes. Shop type 0 is omitted and yields an empty message body.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqShopData")]
  public class NGReqShopData : pb::IExtensible {
    private ushort _nShopType = default(ushort);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nShopType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ushort))]
    public ushort nShopType
    {
      get { return _nShopType; }
      set { _nShopType = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Mixes signed and unsigned fields, all plain varints. TwosComplement on an int means a negative
  /// value is sign-extended to 64 bits before encoding.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqShoping")]
  public class NGReqShoping : pb::IExtensible {
    private int _nShopType = default(int);
    private uint _unItemID = default(uint);
    /// <summary>
    /// A negative count such as -1 is encoded as ten bytes, FF FF FF FF FF FF FF FF FF 01, after
    /// tag 0x18. Non-negative counts below 128 take a single byte.
    /// </summary>
    private int _nBuyCount = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nShopType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nShopType
    {
      get { return _nShopType; }
      set { _nShopType = value; }
    }
    /// <summary>
    /// Unsigned, so unlike the two int fields around it this can never be written in the ten-byte
    /// sign-extended form.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"unItemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unItemID
    {
      get { return _unItemID; }
      set { _unItemID = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nBuyCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nBuyCount
    {
      get { return _nBuyCount; }
      set { _nBuyCount = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A repeated embedded-message field followed by a scalar. protobuf-net writes them in
  /// field-number order, but each is self-tagged, so a decoder accepts them in any order.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqSignUp")]
  public class NGReqSignUp : pb::IExtensible {
    /// <summary>
    /// Each EmbattleHeros element becomes its own tag 0x0A record with a length prefix. The list
    /// order on the wire is the order items were added.
    /// </summary>
    private readonly scg::List<EmbattleHeros> _forms = new scg::List<EmbattleHeros>();
    private uint _mode = default(uint);
    [global::ProtoBuf.ProtoMember(1, Name=@"forms", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<EmbattleHeros> forms
    {
      get { return _forms; }
    }
      
    /// <summary>
    /// Tag 0x10; when mode is zero it is not written, so a body holding only forms means mode 0 to
    /// the receiver.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"mode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint mode
    {
      get { return _mode; }
      set { _mode = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Holds one 64-bit identifier in field 1, so a request for report id 0 has an empty body.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqSingleRecordReport")]
  public class NGReqSingleRecordReport : pb::IExtensible {
    private ulong _reportID = default(ulong);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"reportID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong reportID
    {
      get { return _reportID; }
      set { _reportID = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Two unsigned ids in fields 1 and 2. questionid = 4 with anwsid = 2 encodes as 08 04 10 02.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqSnowAwsQuestion")]
  public class NGReqSnowAwsQuestion : pb::IExtensible {
    private uint _questionid = default(uint);
    private uint _anwsid = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"questionid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint questionid
    {
      get { return _questionid; }
      set { _questionid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"anwsid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint anwsid
    {
      get { return _anwsid; }
      set { _anwsid = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A repeated unsigned field written unpacked, one 0x08 tag per element, so three ids cost at
  /// least six bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqSnowReportQues")]
  public class NGReqSnowReportQues : pb::IExtensible {
    private readonly scg::List<uint> _ques = new scg::List<uint>();
    [global::ProtoBuf.ProtoMember(1, Name=@"ques", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public scg::List<uint> ques
    {
      get { return _ques; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Same single field 1 varint as questionid in NGReqSnowAwsQuestion. Its bytes therefore also
  /// decode as that message with anwsid 0, because the payload does not name its type; which class
  /// to read into must be known from outside the bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqSnowStartQuestion")]
  public class NGReqSnowStartQuestion : pb::IExtensible {
    private uint _questionid = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"questionid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint questionid
    {
      get { return _questionid; }
      set { _questionid = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A single unsigned type selector in field 1. The same layout appears in NGReqSpecialShopReset,
  /// so their encoded bodies are byte-identical for the same unType.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqSpecialShopList")]
  public class NGReqSpecialShopList : pb::IExtensible {
    private uint _unType = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
  /// Three unsigned values in fields 1 to 3. unType = 2, unShopItemID = 300 and unBuyCount = 1
  /// encode as 08 02 10 AC 02 18 01.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqSpecialShopping")]
  public class NGReqSpecialShopping : pb::IExtensible {
    private uint _unType = default(uint);
    private uint _unShopItemID = default(uint);
    private uint _unBuyCount = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unType
    {
      get { return _unType; }
      set { _unType = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"unShopItemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unShopItemID
    {
      get { return _unShopItemID; }
      set { _unShopItemID = value; }
    }
    /// <summary>
    /// Declared as uint, so a buy count here cannot be negative on the wire. A count of zero is
    /// omitted and read back as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"unBuyCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unBuyCount
    {
      get { return _unBuyCount; }
      set { _unBuyCount = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One unsigned field 1 with nothing else. Zero is omitted, so resetting type 0 sends an empty
  /// body.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqSpecialShopReset")]
  public class NGReqSpecialShopReset : pb::IExtensible {
    private uint _unType = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
  /// Two single-byte values and one uint. Bytes are still written as varints: values 0 to 127 take
  /// one byte, and 128 to 255 take two, for example 200 gives C8 01.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqStartCampThrough")]
  public class NGReqStartCampThrough : pb::IExtensible {
    private byte _type = default(byte);
    private byte _pos = default(byte);
    private uint _tollgateID = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte type
    {
      get { return _type; }
      set { _type = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte pos
    {
      get { return _pos; }
      set { _pos = value; }
    }
    /// <summary>
    /// Field 3 uses tag 0x18. With type and pos both zero, only this field is sent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"tollgateID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint tollgateID
    {
      get { return _tollgateID; }
      set { _tollgateID = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One scalar hero id plus a repeated list of IdCount messages, each written as a separate
  /// length-prefixed record under tag 0x12.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqTalentLevelUp")]
  public class NGReqTalentLevelUp : pb::IExtensible {
    private uint _heroID = default(uint);
    /// <summary>
    /// Getter-only and created at construction, so callers append IdCount entries. An empty list
    /// sends no field 2 at all.
    /// </summary>
    private readonly scg::List<IdCount> _useItem = new scg::List<IdCount>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"heroID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint heroID
    {
      get { return _heroID; }
      set { _heroID = value; }
    }
    [global::ProtoBuf.ProtoMember(2, Name=@"useItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<IdCount> useItem
    {
      get { return _useItem; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A single unsigned count in field 1. Zero is not written, so buying zero sends an empty body.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqTopArenaBuyFightCount")]
  public class NGReqTopArenaBuyFightCount : pb::IExtensible {
    private uint _buycount = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"buycount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint buycount
    {
      get { return _buycount; }
      set { _buycount = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A raw byte array plus a separate 16-bit length value. The array is length-delimited on the
  /// wire, so its own size travels with it regardless of buffLen, which is whatever the caller
  /// stores.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqTravelCommitGround")]
  public class NGReqTravelCommitGround : pb::IExtensible {
    /// <summary>
    /// Null until set, and a null array is left off the wire. A three-byte array is written as 0A
    /// 03 followed by its three bytes, unchanged.
    /// </summary>
    private byte[] _record = null;
    private ushort _buffLen = default(ushort);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"record", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] record
    {
      get { return _record; }
      /// <summary>
      /// Stores the caller's array reference, not a copy, so writing into that array afterwards
      /// changes what is later serialized.
      /// </summary>
      set { _record = value; }
    }
    /// <summary>
    /// An unsigned 16-bit value, so it can hold 0 to 65535. Nothing in this class derives it from
    /// record's length.
    /// </summary>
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
  /// Seven unsigned slots: six hero values in fields 1 to 6 and monster in field 7. Empty slots
  /// left at zero are skipped. With only hero1 = 10 and monster = 4 set, the body is 08 0A 38 04,
  /// where 0x38 is field 7 with varint wire type.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqTravelGetGround")]
  public class NGReqTravelGetGround : pb::IExtensible {
    private uint _hero1 = default(uint);
    private uint _hero2 = default(uint);
    private uint _hero3 = default(uint);
    private uint _hero4 = default(uint);
    private uint _hero5 = default(uint);
    private uint _hero6 = default(uint);
    private uint _monster = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hero1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint hero1
    {
      get { return _hero1; }
      set { _hero1 = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"hero2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint hero2
    {
      get { return _hero2; }
      set { _hero2 = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"hero3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint hero3
    {
      get { return _hero3; }
      set { _hero3 = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"hero4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint hero4
    {
      get { return _hero4; }
      set { _hero4 = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"hero5", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint hero5
    {
      get { return _hero5; }
      set { _hero5 = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"hero6", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint hero6
    {
      get { return _hero6; }
      set { _hero6 = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"monster", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint monster
    {
      get { return _monster; }
      set { _monster = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A single unsigned tower value in field 1. Tower 0 is not sent.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqTravelGetStageAward")]
  public class NGReqTravelGetStageAward : pb::IExtensible {
    private uint _tower = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"tower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint tower
    {
      get { return _tower; }
      set { _tower = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Three unsigned values in fields 1 to 3. Each is written only when nonzero, so the body ranges
  /// from zero to eighteen bytes, counting at most five varint bytes plus one tag byte per uint.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqTravelReport")]
  public class NGReqTravelReport : pb::IExtensible {
    private uint _tower = default(uint);
    private uint _monster = default(uint);
    private uint _mode = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"tower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint tower
    {
      get { return _tower; }
      set { _tower = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"monster", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint monster
    {
      get { return _monster; }
      set { _monster = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"mode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint mode
    {
      get { return _mode; }
      set { _mode = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One unsigned value in field 1. It is 32-bit here, whereas user ids in the Trials messages
  /// below are ulong, so the two are not interchangeable on the wire beyond 2^32 - 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqTravelReportSummary")]
  public class NGReqTravelReportSummary : pb::IExtensible {
    private uint _uid = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
  /// A single byte selector written as a varint in field 1. Zero is omitted, and values up to 255
  /// fit in two bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqTrials")]
  public class NGReqTrials : pb::IExtensible {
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
  /// A single 64-bit id in field 1. NGReqTrialsItemDetail and NGReqTrialsStoreData have the same
  /// layout, so equal ids produce identical bytes in all three.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqTrialsBattleGround")]
  public class NGReqTrialsBattleGround : pb::IExtensible {
    private ulong _unEnemyUserID = default(ulong);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unEnemyUserID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong unEnemyUserID
    {
      get { return _unEnemyUserID; }
      set { _unEnemyUserID = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A raw byte array with its own length prefix, a separate 16-bit length value, and the 64-bit
  /// enemy id. The enemy id sits in field 3 here rather than field 1 as in the neighbouring Trials
  /// messages; field numbers are scoped to each message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqTrialsBattleSubmit")]
  public class NGReqTrialsBattleSubmit : pb::IExtensible {
    /// <summary>
    /// Null by default and omitted when null. The setter stores the given array reference, so the
    /// caller's array is what gets written.
    /// </summary>
    private byte[] _buff = null;
    private ushort _buffLen = default(ushort);
    private ulong _unEnemyUserID = default(ulong);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"buff", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] buff
    {
      get { return _buff; }
      set { _buff = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"buffLen", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ushort))]
    public ushort buffLen
    {
      get { return _buffLen; }
      set { _buffLen = value; }
    }
    /// <summary>
    /// Tag 0x18 for field 3. An id of zero is omitted, leaving only the buffer fields.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"unEnemyUserID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong unEnemyUserID
    {
      get { return _unEnemyUserID; }
      set { _unEnemyUserID = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Same single ulong at field 1 as NGReqTrialsBattleGround. Only the message type chosen by the
  /// receiver tells the two apart.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqTrialsItemDetail")]
  public class NGReqTrialsItemDetail : pb::IExtensible {
    private ulong _unEnemyUserID = default(ulong);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unEnemyUserID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong unEnemyUserID
    {
      get { return _unEnemyUserID; }
      set { _unEnemyUserID = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A single unsigned hero id in field 1. Id 0 gives an empty body.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqTrialsReliveHero")]
  public class NGReqTrialsReliveHero : pb::IExtensible {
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
  /// A repeated unsigned field, unpacked, one 0x08 tag per entry. For example, [1, 2, 3] encodes as
  /// 08 01 08 02 08 03, keeping order and duplicates.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqTrialsSetCamp")]
  public class NGReqTrialsSetCamp : pb::IExtensible {
    private readonly scg::List<uint> _userCamp = new scg::List<uint>();
    [global::ProtoBuf.ProtoMember(1, Name=@"userCamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public scg::List<uint> userCamp
    {
      get { return _userCamp; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A single 64-bit user id in field 1, encoded exactly like the enemy id fields of the other
  /// Trials messages.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqTrialsStoreData")]
  public class NGReqTrialsStoreData : pb::IExtensible {
    private ulong _unUserID = default(ulong);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unUserID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong unUserID
    {
      get { return _unUserID; }
      set { _unUserID = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One unsigned id in field 1. NGReqUpMountEquip has the identical layout, so their bodies match
  /// byte for byte for equal tid.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqUnMount")]
  public class NGReqUnMount : pb::IExtensible {
    private uint _tid = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"tid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
  /// A single byte operation code in field 1. Zero sends nothing, and 128 to 255 need two varint
  /// bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqUpLeagueFlag")]
  public class NGReqUpLeagueFlag : pb::IExtensible {
    private byte _nOpType = default(byte);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nOpType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte nOpType
    {
      get { return _nOpType; }
      set { _nOpType = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A byte position in field 1 and an unsigned item id in field 2. byPostion = 2 with dwItemId =
  /// 1000 encodes as 08 02 10 E8 07.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqUpMount")]
  public class NGReqUpMount : pb::IExtensible {
    private byte _byPostion = default(byte);
    private uint _dwItemId = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"byPostion", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte byPostion
    {
      get { return _byPostion; }
      set { _byPostion = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dwItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwItemId
    {
      get { return _dwItemId; }
      set { _dwItemId = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One unsigned id in field 1, written as a varint and omitted when zero.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqUpMountEquip")]
  public class NGReqUpMountEquip : pb::IExtensible {
    private uint _tid = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"tid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
  /// An unsigned item id plus a 16-bit count. The count can be 0 to 65535, and a zero count is left
  /// off the wire and read back as 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqUseItem")]
  public class NGReqUseItem : pb::IExtensible {
    private uint _tid = default(uint);
    private ushort _count = default(ushort);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"tid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint tid
    {
      get { return _tid; }
      set { _tid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ushort))]
    public ushort count
    {
      get { return _count; }
      set { _count = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Two unsigned ids and one byte selector in fields 1 to 3. With select = 0, only the two ids are
  /// sent.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqUserGroupLog")]
  public class NGReqUserGroupLog : pb::IExtensible {
    private uint _atkuid = default(uint);
    private uint _defuid = default(uint);
    private byte _select = default(byte);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"atkuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint atkuid
    {
      get { return _atkuid; }
      set { _atkuid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"defuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint defuid
    {
      get { return _defuid; }
      set { _defuid = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"select", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte select
    {
      get { return _select; }
      set { _select = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Three byte values in fields 1 to 3. Each needs at most a one-byte tag plus a two-byte varint,
  /// so the body is never longer than nine bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqUserList")]
  public class NGReqUserList : pb::IExtensible {
    private byte _byCityId = default(byte);
    private byte _byStrongPoint = default(byte);
    private byte _byPage = default(byte);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"byCityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte byCityId
    {
      get { return _byCityId; }
      set { _byCityId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"byStrongPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte byStrongPoint
    {
      get { return _byStrongPoint; }
      set { _byStrongPoint = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"byPage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte byPage
    {
      get { return _byPage; }
      set { _byPage = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Four byte values in fields 1 to 4. Each zero value is omitted independently, so byCityId = 1
  /// alone encodes as 08 01.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqUserStatueInfo")]
  public class NGReqUserStatueInfo : pb::IExtensible {
    private byte _byCityId = default(byte);
    private byte _byStrongPointId = default(byte);
    private byte _byType = default(byte);
    private byte _byUseItem = default(byte);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"byCityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte byCityId
    {
      get { return _byCityId; }
      set { _byCityId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"byStrongPointId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte byStrongPointId
    {
      get { return _byStrongPointId; }
      set { _byStrongPointId = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"byType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte byType
    {
      get { return _byType; }
      set { _byType = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"byUseItem", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte byUseItem
    {
      get { return _byUseItem; }
      set { _byUseItem = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A single byte state in field 1, so state 0 produces an empty body.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqWatchOnlinStatus")]
  public class NGReqWatchOnlinStatus : pb::IExtensible {
    private byte _state = default(byte);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte state
    {
      get { return _state; }
      set { _state = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A single unsigned page index in field 1. Page 0 is not sent, and the receiver reads it as 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqWBSSDamangeRank")]
  public class NGReqWBSSDamangeRank : pb::IExtensible {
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
  /// A repeated unsigned field written one tagged varint per element. An empty list sends nothing,
  /// and the receiver gets an empty list, not null.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqWBSSReward")]
  public class NGReqWBSSReward : pb::IExtensible {
    private readonly scg::List<uint> _lv = new scg::List<uint>();
    [global::ProtoBuf.ProtoMember(1, Name=@"lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public scg::List<uint> lv
    {
      get { return _lv; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Three unsigned values in fields 1 to 3, each a plain varint omitted at zero.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqWearCimelia")]
  public class NGReqWearCimelia : pb::IExtensible {
    private uint _commuuid = default(uint);
    private uint _heroid = default(uint);
    private uint _type = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"commuuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint commuuid
    {
      get { return _commuuid; }
      set { _commuuid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint heroid
    {
      get { return _heroid; }
      set { _heroid = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint type
    {
      get { return _type; }
      set { _type = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A 64-bit equip id, two unsigned values and a signed int flag, in fields 1 to 4.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqWearEquip")]
  public class NGReqWearEquip : pb::IExtensible {
    private ulong _qwEquipId = default(ulong);
    private uint _dwHeroId = default(uint);
    private uint _dwPostion = default(uint);
    private int _byWearFlag = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"qwEquipId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong qwEquipId
    {
      get { return _qwEquipId; }
      set { _qwEquipId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dwHeroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwHeroId
    {
      get { return _dwHeroId; }
      set { _dwHeroId = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dwPostion", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwPostion
    {
      get { return _dwPostion; }
      set { _dwPostion = value; }
    }
    /// <summary>
    /// A signed int with TwosComplement, so a negative flag is sign-extended and costs ten bytes
    /// after tag 0x20. Values 0 to 127 take one byte, and 0 is omitted.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"byWearFlag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int byWearFlag
    {
      get { return _byWearFlag; }
      set { _byWearFlag = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One scalar hero id plus a repeated list of NGWearEquipAI messages. Each element is its own
  /// length-prefixed record under tag 0x12.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqWearHeroAllEquip")]
  public class NGReqWearHeroAllEquip : pb::IExtensible {
    private uint _heroID = default(uint);
    /// <summary>
    /// Readonly and created at construction, so entries are added to this instance and the receiver
    /// always gets a list, possibly empty.
    /// </summary>
    private readonly scg::List<NGWearEquipAI> _wearEquips = new scg::List<NGWearEquipAI>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"heroID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint heroID
    {
      get { return _heroID; }
      set { _heroID = value; }
    }
    [global::ProtoBuf.ProtoMember(2, Name=@"wearEquips", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<NGWearEquipAI> wearEquips
    {
      get { return _wearEquips; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Two unsigned ids in fields 1 and 2. dwHeroID = 5 with dwFashionID = 0 sends only 08 05, and
  /// the receiver reads the fashion id as 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqWearHeroFashion")]
  public class NGReqWearHeroFashion : pb::IExtensible {
    private uint _dwHeroID = default(uint);
    private uint _dwFashionID = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dwHeroID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwHeroID
    {
      get { return _dwHeroID; }
      set { _dwHeroID = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dwFashionID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwFashionID
    {
      get { return _dwFashionID; }
      set { _dwFashionID = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
