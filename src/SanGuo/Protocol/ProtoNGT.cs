#pragma warning disable 1591, 0612
// NGT* parts and top-arena messages
using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
namespace SanGuo.Protocol {
  
  /// <summary>
  /// Single-field message. With questionid at 0 nothing is written and the message is zero bytes
  /// long. With questionid 5 it is the two bytes 08 05: the tag for field 1 as a varint, then the
  /// value.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGTAckSnowStartQuestion")]
  public class NGTAckSnowStartQuestion : pb::IExtensible {
    /// <summary>
    /// A decoded instance starts from this initializer, so a sender that leaves questionid out and
    /// one that sends 0 produce the same object.
    /// </summary>
    private uint _questionid = default(uint);
    /// <summary>
    /// Only the number 1 reaches the wire; the Name string labels the field in generated schema.
    /// Renaming the property is harmless, but renumbering it breaks any peer that still uses 1.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"questionid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint questionid
    {
      get { return _questionid; }
      set { _questionid = value; }
    }
    /// <summary>
    /// Holds fields read from the wire that this class doesn't declare.
    /// Extensible.GetExtensionObject creates it on demand when createIfMissing is true, so fields
    /// from a peer with a newer layout are written out again when this instance is re-serialized.
    /// </summary>
    private pb::IExtension extensionObject;
    /// <summary>
    /// Implemented explicitly, so the extension store is reached through IExtensible, the path
    /// protobuf-net uses, and does not show on the class's own surface.
    /// </summary>
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Eight scalar fields numbered 1 to 8. Only serverstore, pricenow and hot are signed and can
  /// hold negatives. With every member at zero the message encodes as no bytes at all.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGTActiveShop")]
  public class NGTActiveShop : pb::IExtensible {
    private uint _itemID = default(uint);
    private uint _perlimitnum = default(uint);
    private uint _personhadbuy = default(uint);
    private uint _servernum = default(uint);
    /// <summary>
    /// Signed varint. A negative value is sign-extended to 64 bits and costs ten bytes: -1 goes out
    /// as nine 0xFF bytes and a final 0x01, eleven bytes with its tag, where +1 needs two.
    /// </summary>
    private int _serverstore = default(int);
    private uint _viplimit = default(uint);
    /// <summary>
    /// Same signed varint rule as serverstore. A price of 127 fits in one value byte and 128 needs
    /// two (80 01).
    /// </summary>
    private int _pricenow = default(int);
    private int _hot = default(int);
    /// <summary>
    /// Varint size grows by one byte per seven bits. An itemID below 128 takes one byte, 1001 takes
    /// two (E9 07), and only values of 2^28 or more reach the five-byte maximum of a uint.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"itemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint itemID
    {
      get { return _itemID; }
      set { _itemID = value; }
    }
    /// <summary>
    /// Unsigned, so perlimitnum ranges from 0 to 4,294,967,295; the class places no cap on it
    /// beyond that.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"perlimitnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint perlimitnum
    {
      get { return _perlimitnum; }
      set { _perlimitnum = value; }
    }
    /// <summary>
    /// Stored as sent. No relation to perlimitnum is checked here, so a personhadbuy larger than
    /// perlimitnum is kept unchanged.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"personhadbuy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint personhadbuy
    {
      get { return _personhadbuy; }
      set { _personhadbuy = value; }
    }
    /// <summary>
    /// Kept apart from serverstore, which is signed; each is written on its own and left out when
    /// zero.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"servernum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint servernum
    {
      get { return _servernum; }
      set { _servernum = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"serverstore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int serverstore
    {
      get { return _serverstore; }
      set { _serverstore = value; }
    }
    /// <summary>
    /// A uint varint; viplimit 0 equals the DefaultValue and is omitted, so a receiver reads 0
    /// either way.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"viplimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint viplimit
    {
      get { return _viplimit; }
      set { _viplimit = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"pricenow", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int pricenow
    {
      get { return _pricenow; }
      set { _pricenow = value; }
    }
    /// <summary>
    /// Zero is the DefaultValue, so a receiver can't tell a hot of 0 from a sender that left the
    /// field out.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"hot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int hot
    {
      get { return _hot; }
      set { _hot = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Seven fields: six numbers and a string name at field 4. uid is the only unsigned member. A
  /// fresh instance has an empty name and zeros, which is also what a receiver sees for any field
  /// the sender left at default.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGTApplySummary")]
  public class NGTApplySummary : pb::IExtensible {
    private int _battlePower = default(int);
    private int _act_id = default(int);
    private int _level = default(int);
    /// <summary>
    /// Starts as the empty string rather than null, so reading name on a new or sparsely decoded
    /// instance doesn't yield null. An empty name equals its DefaultValue and is not written.
    /// </summary>
    private string _name = "";
    private int _camp_id = default(int);
    private uint _uid = default(uint);
    private int _vipLevel = default(int);
    /// <summary>
    /// Signed int varint at field 1; a negative battlePower costs ten bytes, one from 0 to 127
    /// costs one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"battlePower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int battlePower
    {
      get { return _battlePower; }
      set { _battlePower = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"act_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int act_id
    {
      get { return _act_id; }
      set { _act_id = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    /// <summary>
    /// Strings use the length-delimited wire type. A name of three ASCII letters is written as tag
    /// 0x22, length 0x03 and the three UTF-8 bytes, five bytes in all.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      // protobuf-net doesn't write a null assigned here, so the receiver keeps its empty-string
      // initializer. On this side the property stays null until it is reassigned.
      set { _name = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"camp_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int camp_id
    {
      get { return _camp_id; }
      set { _camp_id = value; }
    }
    /// <summary>
    /// Field 6 comes after camp_id. The number, not the position in the class, identifies uid on
    /// the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"vipLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int vipLevel
    {
      get { return _vipLevel; }
      set { _vipLevel = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Wraps a single roleId as field 1, so it can be sent as its own message or repeated inside
  /// another. roleId 0 serializes to nothing.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGTArenaRankUid")]
  public class NGTArenaRankUid : pb::IExtensible {
    /// <summary>
    /// Unsigned 32-bit, range 0 to 4,294,967,295; values of 2^28 and up take five varint bytes.
    /// </summary>
    private uint _roleId = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint roleId
    {
      get { return _roleId; }
      set { _roleId = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Mixes scalars with one nested message. attacker is written under field 3 as a length-delimited
  /// NGTRoleFormInfo sub-message and is skipped entirely when null.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGTArenaResult")]
  public class NGTArenaResult : pb::IExtensible {
    /// <summary>
    /// Kept as a uint varint and not interpreted in this class; a zero is omitted like any other
    /// default.
    /// </summary>
    private uint _timeStamp = default(uint);
    /// <summary>
    /// Signed int here, while NGTEquipBuyRankInfo.rank is unsigned. The two encode identically for
    /// values from 0 to 2^31 - 1.
    /// </summary>
    private int _rank = default(int);
    /// <summary>
    /// Starts null rather than as an empty NGTRoleFormInfo. Code that reads attacker after decoding
    /// must check for null in case the sender left it out.
    /// </summary>
    private NGTRoleFormInfo _attacker = null;
    /// <summary>
    /// A ulong varint. Values up to 2^63 - 1 need at most nine bytes, and any value with the top
    /// bit set takes ten.
    /// </summary>
    private ulong _reportID = default(ulong);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"timeStamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint timeStamp
    {
      get { return _timeStamp; }
      set { _timeStamp = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    /// <summary>
    /// DataFormat.Default is the only format for a sub-message. If the input carries field 3 twice,
    /// protobuf-net merges the second sub-message into the first instead of replacing it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"attacker", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public NGTRoleFormInfo attacker
    {
      get { return _attacker; }
      set { _attacker = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"reportID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
  /// Two signed ints, taskID at 1 and count at 2. taskID 3 with count 2 encodes as 08 03 10 02,
  /// four bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGTBuyDay")]
  public class NGTBuyDay : pb::IExtensible {
    private int _taskID = default(int);
    /// <summary>
    /// Signed, so a negative count is accepted and costs ten bytes on the wire; zero is left out.
    /// </summary>
    private int _count = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"taskID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int taskID
    {
      get { return _taskID; }
      set { _taskID = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int count
    {
      get { return _count; }
      set { _count = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Holds a role name and id, a repeated list of NGTCampGrainHero entries and a signed 64-bit
  /// timeOut. The heroes are written one field-3 sub-message per element, in list order.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGTCampGrainCar")]
  public class NGTCampGrainCar : pb::IExtensible {
    private string _roleName = "";
    private uint _roleId = default(uint);
    /// <summary>
    /// Readonly and created with the object, so heros is never null. protobuf-net fills this same
    /// list on decode instead of assigning a new one, which is why the property has no setter.
    /// </summary>
    private readonly scg::List<NGTCampGrainHero> _heros = new scg::List<NGTCampGrainHero>();
    /// <summary>
    /// A long in varint form. A negative timeOut costs ten bytes; a positive one below 2^35 costs
    /// at most five.
    /// </summary>
    private long _timeOut = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string roleName
    {
      get { return _roleName; }
      set { _roleName = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint roleId
    {
      get { return _roleId; }
      set { _roleId = value; }
    }
    [global::ProtoBuf.ProtoMember(3, Name=@"heros", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<NGTCampGrainHero> heros
    {
      // Returns the live list, so callers add or clear entries directly. Decoding into an instance
      // that already holds heroes appends to them rather than replacing them.
      get { return _heros; }
    }
      
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"timeOut", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long timeOut
    {
      get { return _timeOut; }
      set { _timeOut = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Pair of uints used as the element type of NGTCampGrainCar.heros, where each instance becomes
  /// one length-delimited entry. An element with both values at zero is still listed, with an empty
  /// body of length 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGTCampGrainHero")]
  public class NGTCampGrainHero : pb::IExtensible {
    /// <summary>
    /// Field 1 varint; a dwFashionId of 300 is written as 08 AC 02.
    /// </summary>
    private uint _dwFashionId = default(uint);
    private uint _iconId = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dwFashionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwFashionId
    {
      get { return _dwFashionId; }
      set { _dwFashionId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"iconId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint iconId
    {
      get { return _iconId; }
      set { _iconId = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Declares no fields, so on its own it serializes to zero bytes. Anything a peer sends under any
  /// field number is kept in the extension object and written out again if this instance is
  /// re-serialized.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGTCampMineZoneState")]
  public class NGTCampMineZoneState : pb::IExtensible {
    /// <summary>
    /// The only state this class has; it stays null until protobuf-net meets an unknown field or
    /// asks for it with createIfMissing true.
    /// </summary>
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Same empty shape as NGTCampMineZoneState. The contract name gives it its own identity in
  /// schema output, but its wire content is only what the extension object kept.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGTCampResRoleInfo")]
  public class NGTCampResRoleInfo : pb::IExtensible {
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// roleName at field 1 as a string and robCount at field 2 as a uint varint. An event with an
  /// empty name and a zero count encodes as nothing at all.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGTCampRobbedEvent")]
  public class NGTCampRobbedEvent : pb::IExtensible {
    private string _roleName = "";
    /// <summary>
    /// Unsigned, so robCount can't go below zero. 128 robbed items would encode as 10 80 01.
    /// </summary>
    private uint _robCount = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string roleName
    {
      get { return _roleName; }
      set { _roleName = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"robCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint robCount
    {
      get { return _robCount; }
      set { _robCount = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Same layout as NGTCampRobbedEvent, a string at 1 and a uint at 2, but under its own contract
  /// name. A damage value of 300 goes out as 10 AC 02.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGTChallengeBossMonsterRank")]
  public class NGTChallengeBossMonsterRank : pb::IExtensible {
    private string _roleName = "";
    /// <summary>
    /// Unsigned 32-bit, range 0 to 4,294,967,295; anything larger has to be kept in range by
    /// whoever fills it.
    /// </summary>
    private uint _nDamage = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string roleName
    {
      get { return _roleName; }
      set { _roleName = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nDamage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint nDamage
    {
      get { return _nDamage; }
      set { _nDamage = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// sceneID and chapterID are uints at fields 1 and 3, with the signed plot between them at 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGTChapRecord")]
  public class NGTChapRecord : pb::IExtensible {
    private uint _sceneID = default(uint);
    /// <summary>
    /// Signed int; plot 0 is omitted, and a negative plot costs ten varint bytes.
    /// </summary>
    private int _plot = default(int);
    private uint _chapterID = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sceneID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint sceneID
    {
      get { return _sceneID; }
      set { _sceneID = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"plot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int plot
    {
      get { return _plot; }
      set { _plot = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"chapterID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint chapterID
    {
      get { return _chapterID; }
      set { _chapterID = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// tid and count as uints. tid 1001 with count 2 encodes as 08 E9 07 10 02, five bytes, because
  /// 1001 needs two varint bytes: 1001 = 7*128 + 105, so 105 with the continuation bit becomes E9
  /// and 7 becomes 07.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGTCodeBackItem")]
  public class NGTCodeBackItem : pb::IExtensible {
    private uint _tid = default(uint);
    private uint _count = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"tid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint tid
    {
      get { return _tid; }
      set { _tid = value; }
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
  /// Three uints: lmin, lmax and battle_power. The class keeps them independently, so any ordering
  /// between lmin and lmax is up to the code that fills and reads it. A zero in any of them is not
  /// sent.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGTCondition")]
  public class NGTCondition : pb::IExtensible {
    private uint _lmin = default(uint);
    private uint _lmax = default(uint);
    /// <summary>
    /// Unsigned here, while battlePower in NGTApplySummary and NGTLeagueMember is an int. Both are
    /// varints, so the same non-negative number encodes to identical bytes.
    /// </summary>
    private uint _battle_power = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"lmin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint lmin
    {
      get { return _lmin; }
      set { _lmin = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"lmax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint lmax
    {
      get { return _lmax; }
      set { _lmax = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"battle_power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint battle_power
    {
      get { return _battle_power; }
      set { _battle_power = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A signed costsum, a uint status, and a repeated itemarray of IdCount sub-messages at field 3.
  /// With no items and zero scalars the message is empty.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGTCostSumData")]
  public class NGTCostSumData : pb::IExtensible {
    /// <summary>
    /// Signed int varint; a negative costsum costs ten bytes, one up to 16,383 at most two.
    /// </summary>
    private int _costsum = default(int);
    private uint _status = default(uint);
    /// <summary>
    /// Never null and never replaced. To send a different set of items, clear this list and refill
    /// it before serializing.
    /// </summary>
    private readonly scg::List<IdCount> _itemarray = new scg::List<IdCount>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"costsum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int costsum
    {
      get { return _costsum; }
      set { _costsum = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint status
    {
      get { return _status; }
      set { _status = value; }
    }
    [global::ProtoBuf.ProtoMember(3, Name=@"itemarray", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<IdCount> itemarray
    {
      // Hands out the backing list itself, so two holders of the same NGTCostSumData see each
      // other's additions.
      get { return _itemarray; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// tid is signed here, unlike the uint tid of NGTPVEDrop, NGTCodeBackItem and NGTMailAttach. For
  /// values from 0 to 2^31 - 1 the bytes are the same, but a negative tid costs ten bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGTDrop")]
  public class NGTDrop : pb::IExtensible {
    private int _tid = default(int);
    /// <summary>
    /// Unsigned count at field 2; count 2 is the two bytes 10 02.
    /// </summary>
    private uint _count = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"tid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int tid
    {
      get { return _tid; }
      set { _tid = value; }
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
  /// Two uints, uid and fighttimes. uid 7 with fighttimes 0 encodes as just 08 07, because the zero
  /// is dropped.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGTEmployee")]
  public class NGTEmployee : pb::IExtensible {
    private uint _uid = default(uint);
    private uint _fighttimes = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"fighttimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint fighttimes
    {
      get { return _fighttimes; }
      set { _fighttimes = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Ten scalar fields: six uints at 1 to 6 and four ints at 7 to 10. Field numbers up to 15 fit a
  /// one-byte tag, so each set member costs one tag byte plus its varint; nAnger at field 10 uses
  /// tag 0x50.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGTEmployHero")]
  public class NGTEmployHero : pb::IExtensible {
    private uint _heroid = default(uint);
    private uint _evolveid = default(uint);
    private uint _awakeLv = default(uint);
    private uint _uid = default(uint);
    private uint _armsLv = default(uint);
    private uint _herolv = default(uint);
    private int _star = default(int);
    /// <summary>
    /// Signed. A negative power costs ten varint bytes, while any value from 0 to 127 costs one.
    /// </summary>
    private int _power = default(int);
    private int _speed = default(int);
    private int _nAnger = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint heroid
    {
      get { return _heroid; }
      set { _heroid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"evolveid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint evolveid
    {
      get { return _evolveid; }
      set { _evolveid = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"awakeLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint awakeLv
    {
      get { return _awakeLv; }
      set { _awakeLv = value; }
    }
    /// <summary>
    /// Field 4 sits between awakeLv and armsLv; the number, not the position in the class,
    /// identifies uid on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"armsLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint armsLv
    {
      get { return _armsLv; }
      set { _armsLv = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"herolv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint herolv
    {
      get { return _herolv; }
      set { _herolv = value; }
    }
    /// <summary>
    /// star is a signed int, unlike the unsigned level fields above it; zero is omitted.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int star
    {
      get { return _star; }
      set { _star = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int power
    {
      get { return _power; }
      set { _power = value; }
    }
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"speed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int speed
    {
      get { return _speed; }
      set { _speed = value; }
    }
    /// <summary>
    /// Field 10, the highest number in this message; its tag 0x50 still fits one byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"nAnger", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nAnger
    {
      get { return _nAnger; }
      set { _nAnger = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// needCounts as a uint, awardFlag as an int, and a repeated awardItems list of IdCount
  /// sub-messages. The class keeps no link between needCounts and the items; each is written
  /// independently.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGTEquipBuyAwardInfo")]
  public class NGTEquipBuyAwardInfo : pb::IExtensible {
    private uint _needCounts = default(uint);
    /// <summary>
    /// Signed flag; values 0 and 1 take one varint byte each, and 0 is not sent.
    /// </summary>
    private int _awardFlag = default(int);
    /// <summary>
    /// Created empty with the instance. Decoding a message with three field-3 entries yields a list
    /// of three, in the order they appear on the wire.
    /// </summary>
    private readonly scg::List<IdCount> _awardItems = new scg::List<IdCount>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"needCounts", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint needCounts
    {
      get { return _needCounts; }
      set { _needCounts = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"awardFlag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int awardFlag
    {
      get { return _awardFlag; }
      set { _awardFlag = value; }
    }
    [global::ProtoBuf.ProtoMember(3, Name=@"awardItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<IdCount> awardItems
    {
      get { return _awardItems; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// rank and userID, both uints. A zero in either is omitted, so an entry with rank 0 looks the
  /// same on the wire as one with no rank.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGTEquipBuyRankInfo")]
  public class NGTEquipBuyRankInfo : pb::IExtensible {
    private uint _rank = default(uint);
    /// <summary>
    /// Field 2; userID 300 is written as 10 AC 02.
    /// </summary>
    private uint _userID = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"userID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
  /// A name and a float. nEnergy uses FixedSize, the 32-bit wire type, so any non-zero value costs
  /// exactly five bytes with its tag 0x15, whatever its size.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGTFeedBossMonsterRank")]
  public class NGTFeedBossMonsterRank : pb::IExtensible {
    private string _roleName = "";
    /// <summary>
    /// float keeps about seven significant digits, so 1234567.8f is stored as roughly 1234568; 0.0f
    /// equals the DefaultValue and is not written.
    /// </summary>
    private float _nEnergy = default(float);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string roleName
    {
      get { return _roleName; }
      set { _roleName = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nEnergy", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float nEnergy
    {
      get { return _nEnergy; }
      set { _nEnergy = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Holds a nested NGTFriendIDName for uid and name, then display fields, and a double offline at
  /// field 8. idnm starts null, so a friend decoded without field 1 has no uid or name to read.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGTFriend")]
  public class NGTFriend : pb::IExtensible {
    /// <summary>
    /// Null until set or decoded; code that reads idnm.uid must first handle the null case.
    /// </summary>
    private NGTFriendIDName _idnm = null;
    private uint _avatar = default(uint);
    private int _userLv = default(int);
    /// <summary>
    /// Unsigned here, unlike the signed battlePower in NGTLeagueMember; non-negative values encode
    /// the same under either type.
    /// </summary>
    private uint _power = default(uint);
    /// <summary>
    /// Empty by default and then not sent, so a friend with no league and one whose league name
    /// wasn't sent decode alike.
    /// </summary>
    private string _leagueName = "";
    private int _flag = default(int);
    private int _campID = default(int);
    /// <summary>
    /// A double sent as FixedSize, the 64-bit wire type: tag 0x41 plus eight bytes, nine in all for
    /// any non-zero value.
    /// </summary>
    private double _offline = default(double);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"idnm", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public NGTFriendIDName idnm
    {
      get { return _idnm; }
      set { _idnm = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"avatar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint avatar
    {
      get { return _avatar; }
      set { _avatar = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"userLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int userLv
    {
      get { return _userLv; }
      set { _userLv = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint power
    {
      get { return _power; }
      set { _power = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"leagueName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string leagueName
    {
      get { return _leagueName; }
      set { _leagueName = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int flag
    {
      get { return _flag; }
      set { _flag = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"campID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int campID
    {
      get { return _campID; }
      set { _campID = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"offline", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(double))]
    public double offline
    {
      get { return _offline; }
      set { _offline = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// uid and name as one sub-message. NGTFriend carries it at field 1, so on the wire the pair sits
  /// in a length-delimited block inside NGTFriend's bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGTFriendIDName")]
  public class NGTFriendIDName : pb::IExtensible {
    private uint _uid = default(uint);
    /// <summary>
    /// Starts as the empty string; a decoded instance keeps it when field 2 is absent.
    /// </summary>
    private string _name = "";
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
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// level and status, both signed ints at fields 1 and 2. level 10 with status 1 encodes as 08 0A
  /// 10 01.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGTGift")]
  public class NGTGift : pb::IExtensible {
    private int _level = default(int);
    private int _status = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int status
    {
      get { return _status; }
      set { _status = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Two scalars and four repeated uint lists at fields 3 to 6. Each list is written and read
  /// independently, and a list left empty contributes no bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGTGuideData")]
  public class NGTGuideData : pb::IExtensible {
    private uint _forceID = default(uint);
    private int _forceEnd = default(int);
    /// <summary>
    /// Readonly list fields exist from construction, and protobuf-net adds into them on decode.
    /// They are never null, but they grow if an already-filled instance is decoded into again.
    /// </summary>
    private readonly scg::List<uint> _nf_tips = new scg::List<uint>();
    private readonly scg::List<uint> _nf_hands = new scg::List<uint>();
    private readonly scg::List<uint> _nf_funcs = new scg::List<uint>();
    private readonly scg::List<uint> _fightSkills = new scg::List<uint>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"forceID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint forceID
    {
      get { return _forceID; }
      set { _forceID = value; }
    }
    /// <summary>
    /// Signed int; forceEnd 0 equals its default and isn't written, so the receiver can't tell it
    /// from an absent value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"forceEnd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int forceEnd
    {
      get { return _forceEnd; }
      set { _forceEnd = value; }
    }
    /// <summary>
    /// Entries keep their order and their duplicates; nothing here removes repeats, so an id sent
    /// twice appears twice.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"nf_tips", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public scg::List<uint> nf_tips
    {
      get { return _nf_tips; }
    }
      
    [global::ProtoBuf.ProtoMember(4, Name=@"nf_hands", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public scg::List<uint> nf_hands
    {
      get { return _nf_hands; }
    }
      
    [global::ProtoBuf.ProtoMember(5, Name=@"nf_funcs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public scg::List<uint> nf_funcs
    {
      get { return _nf_funcs; }
    }
      
    /// <summary>
    /// Same shape as the three nf_ lists, but at field 6; its entries are varint uints, each 0 to
    /// 4,294,967,295.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, Name=@"fightSkills", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public scg::List<uint> fightSkills
    {
      get { return _fightSkills; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Holds only a repeated list of HeroQuenchesData sub-messages at field 1; an empty list makes an
  /// empty message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGTHeroQuench")]
  public class NGTHeroQuench : pb::IExtensible {
    private readonly scg::List<HeroQuenchesData> _heroQuenchsData = new scg::List<HeroQuenchesData>();
    [global::ProtoBuf.ProtoMember(1, Name=@"heroQuenchsData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<HeroQuenchesData> heroQuenchsData
    {
      // Returned without copying, so adding to it changes what the next serialize of this instance
      // writes.
      get { return _heroQuenchsData; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Wraps a single NGTFriend, which in turn wraps NGTFriendIDName, giving three levels of nesting,
  /// each length-delimited. With inviter null, field 1 is left out and the message is empty.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGTInviter")]
  public class NGTInviter : pb::IExtensible {
    private NGTFriend _inviter = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"inviter", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public NGTFriend inviter
    {
      get { return _inviter; }
      set { _inviter = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// shape is a byte here but an int in NGTLeagueFlagInfo. Both use field 1 as a varint, so for
  /// values 0 to 255 the two messages are byte-for-byte identical. NGTLeagueSummary embeds this
  /// byte form.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGTLeagueFlag")]
  public class NGTLeagueFlag : pb::IExtensible {
    /// <summary>
    /// Range 0 to 255. Values of 128 and above need two varint bytes: 200 is written as C8 01.
    /// </summary>
    private byte _shape = default(byte);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"shape", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte shape
    {
      get { return _shape; }
      set { _shape = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Same field 1 as NGTLeagueFlag but as a signed int, so it can carry negative values and values
  /// over 255, which the byte form can't hold.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGTLeagueFlagInfo")]
  public class NGTLeagueFlagInfo : pb::IExtensible {
    private int _shape = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"shape", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int shape
    {
      get { return _shape; }
      set { _shape = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Log entry with a uid and name, a type, four uint parameters and a ctime. The class gives
  /// params1 to params4 no meaning of its own; how they are read is left to the consumer of the
  /// entry.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGTLeagueLog")]
  public class NGTLeagueLog : pb::IExtensible {
    private uint _uid = default(uint);
    private string _name = "";
    /// <summary>
    /// uint type at field 3; the class doesn't check it against any list of known values.
    /// </summary>
    private uint _type = default(uint);
    private uint _params1 = default(uint);
    private uint _params2 = default(uint);
    private uint _params3 = default(uint);
    private uint _params4 = default(uint);
    /// <summary>
    /// A uint varint stored as given and not converted here; values from 2^28 upward take five
    /// bytes.
    /// </summary>
    private uint _ctime = default(uint);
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
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint type
    {
      get { return _type; }
      set { _type = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"params1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint params1
    {
      get { return _params1; }
      set { _params1 = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"params2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint params2
    {
      get { return _params2; }
      set { _params2 = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"params3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint params3
    {
      get { return _params3; }
      set { _params3 = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"params4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint params4
    {
      get { return _params4; }
      set { _params4 = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"ctime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint ctime
    {
      get { return _ctime; }
      set { _ctime = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Twelve fields, the largest message in this group. Fields 1 to 12 all fit one-byte tags, with
  /// contrib at field 12 using tag 0x60.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGTLeagueMember")]
  public class NGTLeagueMember : pb::IExtensible {
    private int _iconID = default(int);
    /// <summary>
    /// Field 2 string; empty means not sent, and a decoded instance then keeps the empty
    /// initializer.
    /// </summary>
    private string _name = "";
    private uint _uid = default(uint);
    private int _level = default(int);
    private int _campid = default(int);
    private int _oposition = default(int);
    private int _vipLevel = default(int);
    private int _battlePower = default(int);
    /// <summary>
    /// status is a byte, so 0 to 255; anything above 127 takes two varint bytes.
    /// </summary>
    private byte _status = default(byte);
    /// <summary>
    /// A long. A positive offline_time below 2^35 takes at most five bytes, a negative one ten.
    /// </summary>
    private long _offline_time = default(long);
    /// <summary>
    /// Signed, so league_gong can carry negatives at ten bytes each; zero is omitted.
    /// </summary>
    private int _league_gong = default(int);
    /// <summary>
    /// Unsigned, unlike league_gong just above it.
    /// </summary>
    private uint _contrib = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"iconID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int iconID
    {
      get { return _iconID; }
      set { _iconID = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"campid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int campid
    {
      get { return _campid; }
      set { _campid = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"oposition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int oposition
    {
      get { return _oposition; }
      set { _oposition = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"vipLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int vipLevel
    {
      get { return _vipLevel; }
      set { _vipLevel = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"battlePower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int battlePower
    {
      get { return _battlePower; }
      set { _battlePower = value; }
    }
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte status
    {
      get { return _status; }
      set { _status = value; }
    }
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"offline_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long offline_time
    {
      get { return _offline_time; }
      set { _offline_time = value; }
    }
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"league_gong", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int league_gong
    {
      get { return _league_gong; }
      set { _league_gong = value; }
    }
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"contrib", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint contrib
    {
      get { return _contrib; }
      set { _contrib = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Summary that combines scalars with two nested messages: condition (NGTCondition) at field 7
  /// and leagueFlag (NGTLeagueFlag) at field 10. Both start null and are omitted while null, so a
  /// decoded summary must be null-checked before lmin or shape is read.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGTLeagueSummary")]
  public class NGTLeagueSummary : pb::IExtensible {
    private uint _rank = default(uint);
    private string _name = "";
    private string _leaderName = "";
    private int _level = default(int);
    /// <summary>
    /// count and max_count are stored separately and not compared, so a count above max_count is
    /// kept exactly as sent.
    /// </summary>
    private int _count = default(int);
    private int _max_count = default(int);
    /// <summary>
    /// Null by default, not an empty NGTCondition; setting an empty NGTCondition instead writes
    /// field 7 with length 0.
    /// </summary>
    private NGTCondition _condition = null;
    private uint _id = default(uint);
    /// <summary>
    /// Signed int field; autoAgree 1 encodes as 48 01 with the field-9 tag.
    /// </summary>
    private int _autoAgree = default(int);
    /// <summary>
    /// Null by default, like condition; the nested shape byte is sent only when this is non-null
    /// and shape is non-zero.
    /// </summary>
    private NGTLeagueFlag _leagueFlag = null;
    private uint _power = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"leaderName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string leaderName
    {
      get { return _leaderName; }
      set { _leaderName = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int count
    {
      get { return _count; }
      set { _count = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"max_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int max_count
    {
      get { return _max_count; }
      set { _max_count = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"condition", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public NGTCondition condition
    {
      get { return _condition; }
      set { _condition = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint id
    {
      get { return _id; }
      set { _id = value; }
    }
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"autoAgree", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int autoAgree
    {
      get { return _autoAgree; }
      set { _autoAgree = value; }
    }
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"leagueFlag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public NGTLeagueFlag leagueFlag
    {
      get { return _leagueFlag; }
      set { _leagueFlag = value; }
    }
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint power
    {
      get { return _power; }
      set { _power = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// id and count, both signed ints. It has the same layout as NGTBuyDay apart from the names, so
  /// id 3 with count 2 gives 08 03 10 02.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGTMagicalBoxIdCount")]
  public class NGTMagicalBoxIdCount : pb::IExtensible {
    private int _id = default(int);
    private int _count = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int count
    {
      get { return _count; }
      set { _count = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// tid and count as uints, the element type of NGTMailEntity.attachs; each attachment becomes one
  /// field-5 entry there.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGTMailAttach")]
  public class NGTMailAttach : pb::IExtensible {
    private uint _tid = default(uint);
    private uint _count = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"tid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint tid
    {
      get { return _tid; }
      set { _tid = value; }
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
  /// Mail record: type, tag, opaque info bytes, a long time, a list of NGTMailAttach, a ulong id
  /// and a uint status. info is carried as raw bytes that this class doesn't parse.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGTMailEntity")]
  public class NGTMailEntity : pb::IExtensible {
    private int _type = default(int);
    private uint _tag = default(uint);
    /// <summary>
    /// Starts null and is omitted while null. When set it is written length-delimited, so a 10-byte
    /// array costs 12 bytes: tag 0x1A, length 0x0A and the ten bytes.
    /// </summary>
    private byte[] _info = null;
    /// <summary>
    /// A long varint; a positive time below 2^35 takes at most five bytes, a negative one ten.
    /// </summary>
    private long _time = default(long);
    /// <summary>
    /// Attachments in wire order; an empty list writes nothing under field 5.
    /// </summary>
    private readonly scg::List<NGTMailAttach> _attachs = new scg::List<NGTMailAttach>();
    /// <summary>
    /// Declared after the list but numbered 6. As a ulong it can take up to ten varint bytes.
    /// </summary>
    private ulong _id = default(ulong);
    private uint _status = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"tag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint tag
    {
      get { return _tag; }
      set { _tag = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] info
    {
      // Returns the very array that was set, so changing its bytes afterwards changes what a later
      // serialize sends.
      get { return _info; }
      set { _info = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long time
    {
      get { return _time; }
      set { _time = value; }
    }
    [global::ProtoBuf.ProtoMember(5, Name=@"attachs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<NGTMailAttach> attachs
    {
      get { return _attachs; }
    }
      
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong id
    {
      get { return _id; }
      set { _id = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint status
    {
      get { return _status; }
      set { _status = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A name/value pair of strings. NGTMailTemplate holds a list of these, and this class doesn't
  /// require names to be unique.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGTMailParameter")]
  public class NGTMailParameter : pb::IExtensible {
    private string _name = "";
    private string _value = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string value
    {
      get { return _value; }
      // Here value is the setter's implicit parameter and is stored in _value; the property of the
      // same name reads that field back.
      set { _value = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A templateID and an ordered list of NGTMailParameter entries at field 2. Parameters with the
  /// same name stay as separate entries because nothing here merges them.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGTMailTemplate")]
  public class NGTMailTemplate : pb::IExtensible {
    private int _templateID = default(int);
    /// <summary>
    /// Readonly, so the property only exposes the list to fill; it is never null, even when the
    /// message carried no parameters.
    /// </summary>
    private readonly scg::List<NGTMailParameter> _parameters = new scg::List<NGTMailParameter>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"templateID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int templateID
    {
      get { return _templateID; }
      set { _templateID = value; }
    }
    [global::ProtoBuf.ProtoMember(2, Name=@"parameters", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<NGTMailParameter> parameters
    {
      get { return _parameters; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Three strings. Each empty one is omitted, so a text with only a title encodes as a single
  /// field-2 string.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGTMailText")]
  public class NGTMailText : pb::IExtensible {
    private string _senderName = "";
    private string _title = "";
    private string _body = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"senderName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string senderName
    {
      get { return _senderName; }
      set { _senderName = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string title
    {
      get { return _title; }
      set { _title = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"body", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string body
    {
      get { return _body; }
      set { _body = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// No declared fields, like NGTCampMineZoneState; its serialized form is empty unless the
  /// extension object holds data from an earlier decode.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGTMineRolePair")]
  public class NGTMineRolePair : pb::IExtensible {
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries only a repeated list of TopArenaFightLog sub-messages at field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGTopArenaAckFightLog")]
  public class NGTopArenaAckFightLog : pb::IExtensible {
    private readonly scg::List<TopArenaFightLog> _vecFightLog = new scg::List<TopArenaFightLog>();
    [global::ProtoBuf.ProtoMember(1, Name=@"vecFightLog", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TopArenaFightLog> vecFightLog
    {
      get { return _vecFightLog; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A list of raw byte arrays at field 1, each written as a separate length-delimited entry; the
  /// class doesn't look inside them.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGTopArenaAckFightReport")]
  public class NGTopArenaAckFightReport : pb::IExtensible {
    /// <summary>
    /// Each element is its own array. The class doesn't copy them, so the arrays added are the ones
    /// that get serialized.
    /// </summary>
    private readonly scg::List<byte[]> _reports = new scg::List<byte[]>();
    [global::ProtoBuf.ProtoMember(1, Name=@"reports", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<byte[]> reports
    {
      get { return _reports; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Target user id, a bool result, and the same kind of raw report list as
  /// NGTopArenaAckFightReport, here at field 3.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGTopArenaAckFightTarget")]
  public class NGTopArenaAckFightTarget : pb::IExtensible {
    private uint _dwTargetUserId = default(uint);
    /// <summary>
    /// A bool with DataFormat.Default is a varint 0 or 1. true goes out as 10 01; false is the
    /// default and is not written.
    /// </summary>
    private bool _bWin = default(bool);
    private readonly scg::List<byte[]> _reports = new scg::List<byte[]>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dwTargetUserId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwTargetUserId
    {
      get { return _dwTargetUserId; }
      set { _dwTargetUserId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"bWin", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool bWin
    {
      get { return _bWin; }
      set { _bWin = value; }
    }
    [global::ProtoBuf.ProtoMember(3, Name=@"reports", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<byte[]> reports
    {
      get { return _reports; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Paging reply: byZoneId, dwCurrentPage, dwMaxPage and the rows in vecRankInfo. The page numbers
  /// are kept as sent; their relation and the number of rows are not checked here.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGTopArenaAckRank")]
  public class NGTopArenaAckRank : pb::IExtensible {
    /// <summary>
    /// Byte zone id, 0 to 255; zone 0 is the default and is not sent.
    /// </summary>
    private byte _byZoneId = default(byte);
    private uint _dwCurrentPage = default(uint);
    private uint _dwMaxPage = default(uint);
    /// <summary>
    /// Rows in the order received; an empty page writes no field-4 entries.
    /// </summary>
    private readonly scg::List<TopArenaTargetInfo> _vecRankInfo = new scg::List<TopArenaTargetInfo>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"byZoneId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte byZoneId
    {
      get { return _byZoneId; }
      set { _byZoneId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dwCurrentPage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwCurrentPage
    {
      get { return _dwCurrentPage; }
      set { _dwCurrentPage = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dwMaxPage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwMaxPage
    {
      get { return _dwMaxPage; }
      set { _dwMaxPage = value; }
    }
    [global::ProtoBuf.ProtoMember(4, Name=@"vecRankInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TopArenaTargetInfo> vecRankInfo
    {
      get { return _vecRankInfo; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Eight fields: fight type, zone, rank, points, a list of TopArenaOneTeam at 5, two counters,
  /// and a string at 8. byFightType is an int at field 1 here but a byte at field 3 in
  /// NGTopArenaAckTarget.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGTopArenaAckSelfInfo")]
  public class NGTopArenaAckSelfInfo : pb::IExtensible {
    private int _byFightType = default(int);
    private byte _byZoneId = default(byte);
    private uint _dwUserRank = default(uint);
    /// <summary>
    /// Declared int, so dwPointCanAward can be negative, in which case it costs ten bytes.
    /// </summary>
    private int _dwPointCanAward = default(int);
    private readonly scg::List<TopArenaOneTeam> _vecTeams = new scg::List<TopArenaOneTeam>();
    /// <summary>
    /// canUseCount and hadBuyCount are separate uints; the class doesn't derive one from the other.
    /// </summary>
    private uint _canUseCount = default(uint);
    private uint _hadBuyCount = default(uint);
    /// <summary>
    /// Empty by default and then omitted; a non-empty value is sent as UTF-8 with a length prefix
    /// under tag 0x42.
    /// </summary>
    private string _strSelfNotify = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"byFightType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int byFightType
    {
      get { return _byFightType; }
      set { _byFightType = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"byZoneId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte byZoneId
    {
      get { return _byZoneId; }
      set { _byZoneId = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dwUserRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwUserRank
    {
      get { return _dwUserRank; }
      set { _dwUserRank = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"dwPointCanAward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dwPointCanAward
    {
      get { return _dwPointCanAward; }
      set { _dwPointCanAward = value; }
    }
    [global::ProtoBuf.ProtoMember(5, Name=@"vecTeams", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TopArenaOneTeam> vecTeams
    {
      get { return _vecTeams; }
    }
      
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"canUseCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint canUseCount
    {
      get { return _canUseCount; }
      set { _canUseCount = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"hadBuyCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint hadBuyCount
    {
      get { return _hadBuyCount; }
      set { _hadBuyCount = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"strSelfNotify", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
  /// byUpgradeFight as an int at 1, the target rows at 2, and byFightType as a byte at 3.
  /// NGTopArenaReqTarget sends byUpgradeFight as a byte at field 1; both are varints, so values 0
  /// to 255 read the same either way.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGTopArenaAckTarget")]
  public class NGTopArenaAckTarget : pb::IExtensible {
    private int _byUpgradeFight = default(int);
    /// <summary>
    /// Target rows in wire order; the list is never null and starts empty.
    /// </summary>
    private readonly scg::List<TopArenaTargetInfo> _vecTargetList = new scg::List<TopArenaTargetInfo>();
    private byte _byFightType = default(byte);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"byUpgradeFight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int byUpgradeFight
    {
      get { return _byUpgradeFight; }
      set { _byUpgradeFight = value; }
    }
    [global::ProtoBuf.ProtoMember(2, Name=@"vecTargetList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TopArenaTargetInfo> vecTargetList
    {
      get { return _vecTargetList; }
    }
      
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"byFightType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte byFightType
    {
      get { return _byFightType; }
      set { _byFightType = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A list of TopArenaType at field 1, the same layout as NGTopArenaReqSaveTeamInfo. Only the
  /// contract name differs, so their bytes are the same for the same content.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGTopArenaAckTeamInfo")]
  public class NGTopArenaAckTeamInfo : pb::IExtensible {
    private readonly scg::List<TopArenaType> _vecTeamInfo = new scg::List<TopArenaType>();
    [global::ProtoBuf.ProtoMember(1, Name=@"vecTeamInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TopArenaType> vecTeamInfo
    {
      get { return _vecTeamInfo; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A single dwIndex at field 1. Index 0 is the default and sends an empty message, so a receiver
  /// reads 0 whether or not it was set.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGTopArenaReqFightReport")]
  public class NGTopArenaReqFightReport : pb::IExtensible {
    private uint _dwIndex = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dwIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
  /// Request with a nested TopArenaType at 1, the target user and rank, and a byte byUpgradeFight
  /// at 4. With stFightInfo null, field 1 is left out.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGTopArenaReqFightTarget")]
  public class NGTopArenaReqFightTarget : pb::IExtensible {
    private TopArenaType _stFightInfo = null;
    private uint _dwTargetUserId = default(uint);
    /// <summary>
    /// uint rank at field 3; a rank of 200 encodes as 18 C8 01.
    /// </summary>
    private uint _dwTargetRank = default(uint);
    /// <summary>
    /// Byte at field 4, 0 to 255, where NGTopArenaAckTarget uses an int at field 1 for the same
    /// name.
    /// </summary>
    private byte _byUpgradeFight = default(byte);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"stFightInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public TopArenaType stFightInfo
    {
      get { return _stFightInfo; }
      set { _stFightInfo = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dwTargetUserId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwTargetUserId
    {
      get { return _dwTargetUserId; }
      set { _dwTargetUserId = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dwTargetRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwTargetRank
    {
      get { return _dwTargetRank; }
      set { _dwTargetRank = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"byUpgradeFight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte byUpgradeFight
    {
      get { return _byUpgradeFight; }
      set { _byUpgradeFight = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Same fields as the start of NGTopArenaAckRank but with the numbers swapped: dwCurrentPage is
  /// field 1 and byZoneId field 2 here, while the reply has byZoneId at 1 and dwCurrentPage at 2.
  /// One message therefore can't be decoded as the other.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGTopArenaReqRank")]
  public class NGTopArenaReqRank : pb::IExtensible {
    private uint _dwCurrentPage = default(uint);
    private byte _byZoneId = default(byte);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dwCurrentPage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwCurrentPage
    {
      get { return _dwCurrentPage; }
      set { _dwCurrentPage = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"byZoneId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte byZoneId
    {
      get { return _byZoneId; }
      set { _byZoneId = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Same layout as NGTopArenaAckTeamInfo: one repeated TopArenaType list at field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGTopArenaReqSaveTeamInfo")]
  public class NGTopArenaReqSaveTeamInfo : pb::IExtensible {
    private readonly scg::List<TopArenaType> _vecTeamInfo = new scg::List<TopArenaType>();
    [global::ProtoBuf.ProtoMember(1, Name=@"vecTeamInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TopArenaType> vecTeamInfo
    {
      get { return _vecTeamInfo; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGTopArenaReqTarget")]
  public class NGTopArenaReqTarget : pb::IExtensible {
    private byte _byUpgradeFight = default(byte);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"byUpgradeFight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte byUpgradeFight
    {
      get { return _byUpgradeFight; }
      set { _byUpgradeFight = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A repeated list of bytes at field 1 in varint form, each entry from 0 to 255.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGTopArenaReqTeamInfo")]
  public class NGTopArenaReqTeamInfo : pb::IExtensible {
    private readonly scg::List<byte> _vecFightType = new scg::List<byte>();
    [global::ProtoBuf.ProtoMember(1, Name=@"vecFightType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public scg::List<byte> vecFightType
    {
      get { return _vecFightType; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// uint tid and count, laid out on the wire like NGTCodeBackItem and NGTMailAttach, which use the
  /// same numbers and types.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGTPVEDrop")]
  public class NGTPVEDrop : pb::IExtensible {
    private uint _tid = default(uint);
    private uint _count = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"tid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint tid
    {
      get { return _tid; }
      set { _tid = value; }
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
  /// Three separate uint lists, maps, scenes and chapters, at fields 1 to 3. The class keeps no
  /// link between entries at the same index in different lists.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGTPVERecordInfo")]
  public class NGTPVERecordInfo : pb::IExtensible {
    private readonly scg::List<uint> _maps = new scg::List<uint>();
    private readonly scg::List<uint> _scenes = new scg::List<uint>();
    private readonly scg::List<uint> _chapters = new scg::List<uint>();
    [global::ProtoBuf.ProtoMember(1, Name=@"maps", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public scg::List<uint> maps
    {
      get { return _maps; }
    }
      
    [global::ProtoBuf.ProtoMember(2, Name=@"scenes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public scg::List<uint> scenes
    {
      get { return _scenes; }
    }
      
    [global::ProtoBuf.ProtoMember(3, Name=@"chapters", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public scg::List<uint> chapters
    {
      get { return _chapters; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A uint tid followed by three signed ints: status, type and count.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGTRecruitHero")]
  public class NGTRecruitHero : pb::IExtensible {
    private uint _tid = default(uint);
    /// <summary>
    /// Signed; a status of 0 isn't sent, and a negative one costs ten bytes.
    /// </summary>
    private int _status = default(int);
    private int _type = default(int);
    private int _count = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"tid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint tid
    {
      get { return _tid; }
      set { _tid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int status
    {
      get { return _status; }
      set { _status = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int count
    {
      get { return _count; }
      set { _count = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries a RoleShowInfo, a speed, a list of uint form entries, a list of HeroShowInfo heroes,
  /// an optional HeroShowInfo employ and its employ_power. NGTArenaResult nests it as attacker. The
  /// class doesn't tie form and heros together, so they may hold different counts.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGTRoleFormInfo")]
  public class NGTRoleFormInfo : pb::IExtensible {
    /// <summary>
    /// Null by default and omitted while null; readers must check it before use.
    /// </summary>
    private RoleShowInfo _showInfo = null;
    private uint _speed = default(uint);
    /// <summary>
    /// uint entries in wire order, duplicates kept; an empty list adds no bytes.
    /// </summary>
    private readonly scg::List<uint> _form = new scg::List<uint>();
    private readonly scg::List<HeroShowInfo> _heros = new scg::List<HeroShowInfo>();
    /// <summary>
    /// employ starts null and is left out when null. employ_power is separate and is still sent
    /// when non-zero, even if employ is null.
    /// </summary>
    private HeroShowInfo _employ = null;
    private uint _employ_power = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"showInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public RoleShowInfo showInfo
    {
      get { return _showInfo; }
      set { _showInfo = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"speed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint speed
    {
      get { return _speed; }
      set { _speed = value; }
    }
    [global::ProtoBuf.ProtoMember(3, Name=@"form", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public scg::List<uint> form
    {
      get { return _form; }
    }
      
    [global::ProtoBuf.ProtoMember(4, Name=@"heros", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<HeroShowInfo> heros
    {
      get { return _heros; }
    }
      
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"employ", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public HeroShowInfo employ
    {
      get { return _employ; }
      set { _employ = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"employ_power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint employ_power
    {
      get { return _employ_power; }
      set { _employ_power = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Two bytes, level and pos. level 5 with pos 2 encodes as 08 05 10 02.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGTRoleSkill")]
  public class NGTRoleSkill : pb::IExtensible {
    private byte _level = default(byte);
    private byte _pos = default(byte);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte level
    {
      get { return _level; }
      set { _level = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte pos
    {
      get { return _pos; }
      set { _pos = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Three signed ints: pos, type and count. Each is omitted at zero and costs ten bytes when
  /// negative.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGTRunalotteryRecord")]
  public class NGTRunalotteryRecord : pb::IExtensible {
    private int _pos = default(int);
    private int _type = default(int);
    private int _count = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int pos
    {
      get { return _pos; }
      set { _pos = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int count
    {
      get { return _count; }
      set { _count = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Two signed counters and a uint sceneID at field 3, after the counters.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGTSceneReset")]
  public class NGTSceneReset : pb::IExtensible {
    private int _curResetCount = default(int);
    private int _curFightCount = default(int);
    private uint _sceneID = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"curResetCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int curResetCount
    {
      get { return _curResetCount; }
      set { _curResetCount = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"curFightCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int curFightCount
    {
      get { return _curFightCount; }
      set { _curFightCount = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"sceneID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint sceneID
    {
      get { return _sceneID; }
      set { _sceneID = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// uint id with a byte count at field 2; count is limited to 0 to 255.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGTSceneStar")]
  public class NGTSceneStar : pb::IExtensible {
    private uint _id = default(uint);
    private byte _count = default(byte);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint id
    {
      get { return _id; }
      set { _id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte count
    {
      get { return _count; }
      set { _count = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// status comes first at field 1, then taskID as a uint at 2 and two ints. Here the leading field
  /// is status, unlike NGTBuyDay, where taskID is field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGTTaskItem")]
  public class NGTTaskItem : pb::IExtensible {
    private int _status = default(int);
    private uint _taskID = default(uint);
    private int _count = default(int);
    private int _subType = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int status
    {
      get { return _status; }
      set { _status = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"taskID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint taskID
    {
      get { return _taskID; }
      set { _taskID = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int count
    {
      get { return _count; }
      set { _count = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"subType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int subType
    {
      get { return _subType; }
      set { _subType = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A name and a uint unDiamondCount at field 2. A three-byte ASCII name with count 1 encodes as
  /// 0A 03, the three bytes, then 10 01: seven bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGTUserLottery")]
  public class NGTUserLottery : pb::IExtensible {
    private string _name = "";
    private uint _unDiamondCount = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"unDiamondCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unDiamondCount
    {
      get { return _unDiamondCount; }
      set { _unDiamondCount = value; }
    }
    /// <summary>
    /// Same extension store as every other message here; unknown fields from the peer are kept and
    /// written out again with this record.
    /// </summary>
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
