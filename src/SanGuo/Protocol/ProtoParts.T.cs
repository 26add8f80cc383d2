/*
 * Declares the T-prefixed protobuf-net contracts. Most are flat records of ids, counters, names
 * and statuses; a few nest others: TChatMsg holds a TChatUser, TRelicsBase a list of TRelicsSub,
 * THeroCard lists of IDCCampRes and EquipKV, TOneCimelia a list of CimeliaPro, and several reward
 * records lists of IdCount. The classes carry no logic; protobuf-net reads and writes their
 * backing fields through the properties by tag number. A scalar equal to its DefaultValue is not
 * written, and when a tag is absent the reader leaves the field initializer in place, so
 * initializers and DefaultValue attributes must stay equal. Repeated members are get-only lists
 * built at construction that reading appends to, and every class keeps unknown tags in an
 * extension object for re-emission.
 */
#pragma warning disable 1591, 0612
// Protocol parts: T* structs
using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
namespace SanGuo.Protocol {
  
  /// <summary>
  /// Tag 1 status is a signed int and tag 2 ID an unsigned one, both plain varints. A status of -1
  /// therefore costs ten bytes on the wire while 1 costs one, and a gift with status 0 and ID 0
  /// serializes to nothing.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TBackGift")]
  public class TBackGift : pb::IExtensible {
    private int _status = default(int);
    private uint _ID = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int status
    {
      get { return _status; }
      set { _status = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Pairs each id with a name string: the attacker at tags 1 and 2, the defender at tags 3 and 4.
  /// Nothing ties a name to its id, so a reader must not assume both halves arrived. win is a uint
  /// at tag 5 that is omitted at 0, which leaves the reader's value at 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TCampFightRecord")]
  public class TCampFightRecord : pb::IExtensible {
    private uint _attackerId = default(uint);
    /// <summary>
    /// Strings are written as length-prefixed UTF-8. A two-character ASCII name takes the one-byte
    /// key, one length byte and two content bytes; an empty name is skipped because it equals the
    /// DefaultValue.
    /// </summary>
    private string _attackerName = "";
    private uint _defenderId = default(uint);
    private string _defenderName = "";
    private uint _win = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"attackerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint attackerId
    {
      get { return _attackerId; }
      set { _attackerId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"attackerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string attackerName
    {
      get { return _attackerName; }
      set { _attackerName = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"defenderId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint defenderId
    {
      get { return _defenderId; }
      set { _defenderId = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"defenderName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string defenderName
    {
      get { return _defenderName; }
      set { _defenderName = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"win", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint win
    {
      get { return _win; }
      set { _win = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// left is a signed int at tag 1, so it can carry negative values, each costing ten bytes as a
  /// varint; tid is unsigned at tag 2. Both default to 0 and are dropped from the output while at
  /// 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TChargeStatus")]
  public class TChargeStatus : pb::IExtensible {
    private int _left = default(int);
    private uint _tid = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"left", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int left
    {
      get { return _left; }
      set { _left = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"tid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
  /// Nests a TChatUser at tag 1 as a length-delimited submessage, followed by the text, the stime
  /// uint and the type uint. user starts null and stays null after reading a message that lacks tag
  /// 1, so code that reads user.name must check for null first.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TChatMsg")]
  public class TChatMsg : pb::IExtensible {
    /// <summary>
    /// A null user is simply not written. A non-null one is written even when all of its own fields
    /// are at their defaults, as a zero-length submessage, and then reads back as a non-null
    /// TChatUser.
    /// </summary>
    private TChatUser _user = null;
    /// <summary>
    /// text defaults to "" and is omitted when empty. A message carrying only a user and no text
    /// reads back with text equal to "", never null.
    /// </summary>
    private string _text = "";
    private uint _stime = default(uint);
    private uint _type = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"user", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public TChatUser user
    {
      get { return _user; }
      set { _user = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"text", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string text
    {
      get { return _text; }
      set { _text = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"stime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint stime
    {
      get { return _stime; }
      set { _stime = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
  /// Six scalars: uints at tags 1, 4 and 5, the name string at tag 2, a ushort level at tag 3 and a
  /// signed vipLevel at tag 6. tid and id are distinct fields at different tags, and this class
  /// does not keep them in step.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TChatUser")]
  public class TChatUser : pb::IExtensible {
    private uint _tid = default(uint);
    private string _name = "";
    /// <summary>
    /// A ushort caps the property at 65535. On the wire a level of 200 is a two-byte varint, since
    /// only values up to 127 fit in one.
    /// </summary>
    private ushort _level = default(ushort);
    private uint _id = default(uint);
    private uint _tetile = default(uint);
    private int _vipLevel = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"tid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint tid
    {
      get { return _tid; }
      set { _tid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ushort))]
    public ushort level
    {
      get { return _level; }
      set { _level = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint id
    {
      get { return _id; }
      set { _id = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"tetile", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint tetile
    {
      get { return _tetile; }
      set { _tetile = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"vipLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
  /// A single entry of two fields: a uint id at tag 1 and a signed int status at tag 2. It holds no
  /// collection itself, so a sequence of these has to be carried by a repeated field in some
  /// enclosing message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TCurMonsterList")]
  public class TCurMonsterList : pb::IExtensible {
    private uint _unMosterID = default(uint);
    private int _unMosterStatus = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unMosterID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unMosterID
    {
      get { return _unMosterID; }
      set { _unMosterID = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"unMosterStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int unMosterStatus
    {
      get { return _unMosterStatus; }
      set { _unMosterStatus = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Has the same three uint fields as TGetStarRank but in a different tag order: here rank is 1,
  /// score 2 and uid 3, while there uid is 1, rank 2 and score 3. Bytes from one decoded as the
  /// other shuffle the values; rank 1, score 500, uid 42 written here read there as uid 1, rank
  /// 500, score 42.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TDamageRank")]
  public class TDamageRank : pb::IExtensible {
    private uint _rank = default(uint);
    private uint _score = default(uint);
    private uint _uid = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint score
    {
      get { return _score; }
      set { _score = value; }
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
  /// A single signed slotid at tag 1. An instance with slotid 0 writes zero bytes, so as an element
  /// of a repeated field it still appears, as an entry with an empty body.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TExtGiftRwd")]
  public class TExtGiftRwd : pb::IExtensible {
    private int _slotid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"slotid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int slotid
    {
      get { return _slotid; }
      set { _slotid = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One uint id at tag 1. Values 1 to 127 fit in one byte after the key, 128 to 16383 in two, and
  /// 0 is not written at all.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TExtractGiftItem")]
  public class TExtractGiftItem : pb::IExtensible {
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
  /// A uint id with two signed ints, level and endtimes. endtimes is an int, so it cannot hold
  /// anything above 2147483647, and a negative value is allowed but takes ten bytes when written.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TFamilyBuild")]
  public class TFamilyBuild : pb::IExtensible {
    private uint _id = default(uint);
    private int _level = default(int);
    private int _endtimes = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint id
    {
      get { return _id; }
      set { _id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"endtimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int endtimes
    {
      get { return _endtimes; }
      set { _endtimes = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Six fields, with the szName string at tag 2 between uints. unType at tag 6 and unTypeValue at
  /// tag 3 are separate fields, and nothing here checks that one is present only when the other is.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TFightLog")]
  public class TFightLog : pb::IExtensible {
    private uint _unMonster = default(uint);
    private string _szName = "";
    private uint _unTypeValue = default(uint);
    private uint _unLayer = default(uint);
    private uint _unID = default(uint);
    private uint _unType = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unMonster", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unMonster
    {
      get { return _unMonster; }
      set { _unMonster = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"szName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string szName
    {
      get { return _szName; }
      set { _szName = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"unTypeValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unTypeValue
    {
      get { return _unTypeValue; }
      set { _unTypeValue = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"unLayer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unLayer
    {
      get { return _unLayer; }
      set { _unLayer = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"unID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unID
    {
      get { return _unID; }
      set { _unID = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"unType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
  /// uid at tag 1, rank at tag 2 and score at tag 3, all uints omitted at 0. A rank of 0 therefore
  /// cannot be told apart from a missing rank on the receiving side.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TGetStarRank")]
  public class TGetStarRank : pb::IExtensible {
    private uint _uid = default(uint);
    private uint _rank = default(uint);
    private uint _score = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint score
    {
      get { return _score; }
      set { _score = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A signed unStatus at tag 1 and an unsigned unLayer at tag 2. TOnlineRewardRecord and
  /// TRewardRecord share the two-field shape but use other names and types, so the three are not
  /// interchangeable in code even where the wire bytes for small positive values match.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TGiftList")]
  public class TGiftList : pb::IExtensible {
    private int _unStatus = default(int);
    private uint _unLayer = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int unStatus
    {
      get { return _unStatus; }
      set { _unStatus = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"unLayer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
  /// count at tag 1 and itemid at tag 3 are signed ints, with the szName string at tag 2.
  /// TRouletteBase also uses tags 1 and 3 for count and itemid, but its tag 2 is a uint varint
  /// where this class has a length-delimited string, so the two cannot decode each other's bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TGlobalRouletteLog")]
  public class TGlobalRouletteLog : pb::IExtensible {
    private int _count = default(int);
    private string _szName = "";
    private int _itemid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int count
    {
      get { return _count; }
      set { _count = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"szName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string szName
    {
      get { return _szName; }
      set { _szName = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"itemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int itemid
    {
      get { return _itemid; }
      set { _itemid = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// The widest record here: twenty tags mixing byte, bool, uint and ulong scalars with four
  /// repeated fields. Tags 1 to 15 fit in a one-byte key, but tags 16 to 20 need two; for gifts at
  /// tag 16 the length-delimited key is (16 &lt;&lt; 3) | 2 = 130, written as 0x82 0x01.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"THeroCard")]
  public class THeroCard : pb::IExtensible {
    /// <summary>
    /// pos, star and level are bytes, so those properties cap at 255 even though the wire carries a
    /// general varint; a value of 200 is two varint bytes.
    /// </summary>
    private byte _pos = default(byte);
    /// <summary>
    /// A ulong varint: small values stay short, but any id with the top bit set takes the full ten
    /// bytes.
    /// </summary>
    private ulong _uuid = default(ulong);
    private uint _tid = default(uint);
    private uint _dwFashionId = default(uint);
    private byte _star = default(byte);
    /// <summary>
    /// state and is_leader are bools with DataFormat.Default, written as varint 1 only when true.
    /// false is the default and is left off, so a reader cannot distinguish false from absent.
    /// </summary>
    private bool _state = default(bool);
    private bool _is_leader = default(bool);
    private uint _quenchCount = default(uint);
    private byte _level = default(byte);
    /// <summary>
    /// Entries are written in list order and read back in the same order. Nothing here enforces
    /// unique keys, so duplicate entries survive a round trip unchanged.
    /// </summary>
    private readonly scg::List<IDCCampRes> _umapSkillLevel = new scg::List<IDCCampRes>();
    private uint _exp = default(uint);
    /// <summary>
    /// EquipKV entries at tag 12. Like every list in this class it has no setter, so replacing the
    /// equipment means Clear and then Add, and reading into an already filled card appends rather
    /// than overwrites.
    /// </summary>
    private readonly scg::List<EquipKV> _equips = new scg::List<EquipKV>();
    private uint _awakeLv = default(uint);
    private uint _evolveid = default(uint);
    /// <summary>
    /// fetters and gifts share the element type IDCCampRes with umapSkillLevel but sit at tags 15
    /// and 16; the tag, not the type, decides which list a decoded entry lands in.
    /// </summary>
    private readonly scg::List<IDCCampRes> _fetters = new scg::List<IDCCampRes>();
    private readonly scg::List<IDCCampRes> _gifts = new scg::List<IDCCampRes>();
    /// <summary>
    /// talentExp, talentLv, armslevel and armsSkill occupy tags 17 to 20, each needing a two-byte
    /// key, and each is omitted entirely while at 0.
    /// </summary>
    private uint _talentExp = default(uint);
    private uint _talentLv = default(uint);
    private uint _armslevel = default(uint);
    private uint _armsSkill = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte pos
    {
      get { return _pos; }
      set { _pos = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"uuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong uuid
    {
      get { return _uuid; }
      set { _uuid = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"tid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint tid
    {
      get { return _tid; }
      set { _tid = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"dwFashionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwFashionId
    {
      get { return _dwFashionId; }
      set { _dwFashionId = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte star
    {
      get { return _star; }
      set { _star = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool state
    {
      get { return _state; }
      set { _state = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"is_leader", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool is_leader
    {
      get { return _is_leader; }
      set { _is_leader = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"quenchCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint quenchCount
    {
      get { return _quenchCount; }
      set { _quenchCount = value; }
    }
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte level
    {
      get { return _level; }
      set { _level = value; }
    }
    [global::ProtoBuf.ProtoMember(10, Name=@"umapSkillLevel", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<IDCCampRes> umapSkillLevel
    {
      get { return _umapSkillLevel; }
    }
      
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint exp
    {
      get { return _exp; }
      set { _exp = value; }
    }
    [global::ProtoBuf.ProtoMember(12, Name=@"equips", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<EquipKV> equips
    {
      get { return _equips; }
    }
      
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"awakeLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint awakeLv
    {
      get { return _awakeLv; }
      set { _awakeLv = value; }
    }
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"evolveid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint evolveid
    {
      get { return _evolveid; }
      set { _evolveid = value; }
    }
    [global::ProtoBuf.ProtoMember(15, Name=@"fetters", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<IDCCampRes> fetters
    {
      get { return _fetters; }
    }
      
    [global::ProtoBuf.ProtoMember(16, Name=@"gifts", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<IDCCampRes> gifts
    {
      get { return _gifts; }
    }
      
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"talentExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint talentExp
    {
      get { return _talentExp; }
      set { _talentExp = value; }
    }
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"talentLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint talentLv
    {
      get { return _talentLv; }
      set { _talentLv = value; }
    }
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"armslevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint armslevel
    {
      get { return _armslevel; }
      set { _armslevel = value; }
    }
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"armsSkill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint armsSkill
    {
      get { return _armsSkill; }
      set { _armsSkill = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// nState, unTimeSeconds and remainfightnum are signed ints, while unPveID and progress are
  /// uints. unTimeSeconds is declared int, so it holds at most 2147483647, and a negative value is
  /// accepted and sent in ten bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TLeaguePve")]
  public class TLeaguePve : pb::IExtensible {
    private int _nState = default(int);
    private int _unTimeSeconds = default(int);
    private uint _unPveID = default(uint);
    private uint _progress = default(uint);
    private int _remainfightnum = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nState
    {
      get { return _nState; }
      set { _nState = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"unTimeSeconds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int unTimeSeconds
    {
      get { return _unTimeSeconds; }
      set { _unTimeSeconds = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"unPveID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unPveID
    {
      get { return _unPveID; }
      set { _unPveID = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"progress", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint progress
    {
      get { return _progress; }
      set { _progress = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"remainfightnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int remainfightnum
    {
      get { return _remainfightnum; }
      set { _remainfightnum = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A rank with a list of IdCount awards at tag 2. An entry for rank 0 that has awards still
  /// writes the award list, so an omitted rank does not mean the record is empty.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TLegendRankAward")]
  public class TLegendRankAward : pb::IExtensible {
    private uint _rank = default(uint);
    private readonly scg::List<IdCount> _award = new scg::List<IdCount>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    [global::ProtoBuf.ProtoMember(2, Name=@"award", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<IdCount> award
    {
      get { return _award; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// boxid and status are signed ints at tags 1 and 2, followed by the IdCount rewards list at tag
  /// 3. The list reads back empty, not null, when no rewards were sent.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TLegendRecruitBox")]
  public class TLegendRecruitBox : pb::IExtensible {
    private int _boxid = default(int);
    private int _status = default(int);
    /// <summary>
    /// Filled by appending during a read. A caller reusing one instance for several boxes must
    /// Clear it between uses, or rewards from earlier boxes remain.
    /// </summary>
    private readonly scg::List<IdCount> _rewards = new scg::List<IdCount>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"boxid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int boxid
    {
      get { return _boxid; }
      set { _boxid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int status
    {
      get { return _status; }
      set { _status = value; }
    }
    [global::ProtoBuf.ProtoMember(3, Name=@"rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<IdCount> rewards
    {
      get { return _rewards; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// heroid, changed and type are uints, and count is a signed int. A count of 0 is dropped on
  /// write like the others, so a receiver sees 0 whether or not the sender set it.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TLegendRecruitReward")]
  public class TLegendRecruitReward : pb::IExtensible {
    private uint _heroid = default(uint);
    private int _count = default(int);
    private uint _changed = default(uint);
    private uint _type = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint heroid
    {
      get { return _heroid; }
      set { _heroid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int count
    {
      get { return _count; }
      set { _count = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"changed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint changed
    {
      get { return _changed; }
      set { _changed = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
  /// Seven fields: uid and level unsigned, name a string, and spotid, picid, camptitleid and stars
  /// signed ints. A default instance writes nothing; setting only name to "ab" writes four bytes
  /// (key 0x12, length 2, then the two characters).
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TLPVESPOTRecord")]
  public class TLPVESPOTRecord : pb::IExtensible {
    private uint _uid = default(uint);
    private string _name = "";
    private uint _level = default(uint);
    private int _spotid = default(int);
    private int _picid = default(int);
    private int _camptitleid = default(int);
    private int _stars = default(int);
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
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint level
    {
      get { return _level; }
      set { _level = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"spotid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int spotid
    {
      get { return _spotid; }
      set { _spotid = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"picid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int picid
    {
      get { return _picid; }
      set { _picid = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"camptitleid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int camptitleid
    {
      get { return _camptitleid; }
      set { _camptitleid = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"stars", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int stars
    {
      get { return _stars; }
      set { _stars = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Three uint scalars, the list of CimeliaPro at tag 4, then upgradeLv and wearheroid. The list
  /// is get-only, so a caller rebuilding an item's entries must Clear it first, or the new entries
  /// are appended after the old ones.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TOneCimelia")]
  public class TOneCimelia : pb::IExtensible {
    private uint _cmlgid = default(uint);
    private uint _color = default(uint);
    private uint _itemid = default(uint);
    private readonly scg::List<CimeliaPro> _cimeliaPro = new scg::List<CimeliaPro>();
    private uint _upgradeLv = default(uint);
    private uint _wearheroid = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cmlgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint cmlgid
    {
      get { return _cmlgid; }
      set { _cmlgid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"color", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint color
    {
      get { return _color; }
      set { _color = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"itemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint itemid
    {
      get { return _itemid; }
      set { _itemid = value; }
    }
    [global::ProtoBuf.ProtoMember(4, Name=@"cimeliaPro", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<CimeliaPro> cimeliaPro
    {
      get { return _cimeliaPro; }
    }
      
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"upgradeLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint upgradeLv
    {
      get { return _upgradeLv; }
      set { _upgradeLv = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"wearheroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint wearheroid
    {
      get { return _wearheroid; }
      set { _wearheroid = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// unTimeSecondsGear is a uint at tag 1 and unStatus a signed int at tag 2. The same bytes decode
  /// as TRewardRecord's day and status as long as both values stay between 0 and int.MaxValue,
  /// because all four fields are plain varints.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TOnlineRewardRecord")]
  public class TOnlineRewardRecord : pb::IExtensible {
    private uint _unTimeSecondsGear = default(uint);
    private int _unStatus = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unTimeSecondsGear", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unTimeSecondsGear
    {
      get { return _unTimeSecondsGear; }
      set { _unTimeSecondsGear = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"unStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int unStatus
    {
      get { return _unStatus; }
      set { _unStatus = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// tid and count, both uints at tags 1 and 2. An entry with count 0 writes only its tid, and one
  /// with tid 0 and count 0 writes nothing.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TPackItem")]
  public class TPackItem : pb::IExtensible {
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
  /// days is a signed int, rewardlist a list of IdCount at tag 2, and status a uint at tag 3.
  /// TPPaySum declares its status as a signed int instead, so code copying between the two must
  /// convert the type.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TPaySumDaySta")]
  public class TPaySumDaySta : pb::IExtensible {
    private int _days = default(int);
    private readonly scg::List<IdCount> _rewardlist = new scg::List<IdCount>();
    private uint _status = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"days", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int days
    {
      get { return _days; }
      set { _days = value; }
    }
    [global::ProtoBuf.ProtoMember(2, Name=@"rewardlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<IdCount> rewardlist
    {
      get { return _rewardlist; }
    }
      
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
  /// The rewards list comes first at tag 1, with id and status after it. Declaration order only
  /// sets write order; a reader matches each value by its tag wherever it appears in the stream.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TPPaySum")]
  public class TPPaySum : pb::IExtensible {
    private readonly scg::List<IdCount> _rewards = new scg::List<IdCount>();
    private uint _id = default(uint);
    private int _status = default(int);
    [global::ProtoBuf.ProtoMember(1, Name=@"rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<IdCount> rewards
    {
      get { return _rewards; }
    }
      
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint id
    {
      get { return _id; }
      set { _id = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
  /// stars at tag 1 and spotid at tag 2, both uint. TLPVESPOTRecord declares spotid and stars as
  /// signed ints at tags 4 and 7, so values moved between the two types need a cast.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TPVEBossSpot")]
  public class TPVEBossSpot : pb::IExtensible {
    private uint _stars = default(uint);
    private uint _spotid = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"stars", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint stars
    {
      get { return _stars; }
      set { _stars = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"spotid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint spotid
    {
      get { return _spotid; }
      set { _spotid = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Three uints plus a nested list of TRelicsSub at tag 4. Each sub-entry is its own
  /// length-delimited message, so a TRelicsSub with only relicsSlotID 2 set costs two content bytes
  /// plus one key byte and one length byte in the parent.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TRelicsBase")]
  public class TRelicsBase : pb::IExtensible {
    private uint _relicsid = default(uint);
    private uint _state = default(uint);
    private uint _grade = default(uint);
    private readonly scg::List<TRelicsSub> _relicsSubList = new scg::List<TRelicsSub>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"relicsid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint relicsid
    {
      get { return _relicsid; }
      set { _relicsid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint state
    {
      get { return _state; }
      set { _state = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"grade", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint grade
    {
      get { return _grade; }
      set { _grade = value; }
    }
    [global::ProtoBuf.ProtoMember(4, Name=@"relicsSubList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TRelicsSub> relicsSubList
    {
      get { return _relicsSubList; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// relicsSlotID, level and curexp are uints at tags 1 to 3. The class does not check curexp
  /// against level; it only carries the numbers.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TRelicsSub")]
  public class TRelicsSub : pb::IExtensible {
    private uint _relicsSlotID = default(uint);
    private uint _level = default(uint);
    private uint _curexp = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"relicsSlotID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint relicsSlotID
    {
      get { return _relicsSlotID; }
      set { _relicsSlotID = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint level
    {
      get { return _level; }
      set { _level = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"curexp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint curexp
    {
      get { return _curexp; }
      set { _curexp = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// day and status are signed ints at tags 1 and 2, omitted at 0, so a record for day 0 with
  /// status 0 is empty on the wire.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TRewardRecord")]
  public class TRewardRecord : pb::IExtensible {
    private int _day = default(int);
    private int _status = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int day
    {
      get { return _day; }
      set { _day = value; }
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
  /// Only an id is declared, at tag 1. Any further tags a sender includes are kept in the extension
  /// object rather than dropped, and they are written out again with the id.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TRobItemCount")]
  public class TRobItemCount : pb::IExtensible {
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
  /// count and itemid are signed ints at tags 1 and 3, and slotid is a uint at tag 2. A negative
  /// count can be represented and costs ten bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TRouletteBase")]
  public class TRouletteBase : pb::IExtensible {
    private int _count = default(int);
    private uint _slotid = default(uint);
    private int _itemid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int count
    {
      get { return _count; }
      set { _count = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"slotid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint slotid
    {
      get { return _slotid; }
      set { _slotid = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"itemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int itemid
    {
      get { return _itemid; }
      set { _itemid = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// unItemID and nBuyCount are uints, while nCostType and nCostNum are signed ints. Nothing here
  /// multiplies or checks cost against count; the class only transports the four values.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TSpecialShopping")]
  public class TSpecialShopping : pb::IExtensible {
    private uint _unItemID = default(uint);
    private int _nCostType = default(int);
    private uint _nBuyCount = default(uint);
    private int _nCostNum = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unItemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unItemID
    {
      get { return _unItemID; }
      set { _unItemID = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nCostType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nCostType
    {
      get { return _nCostType; }
      set { _nCostType = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nBuyCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint nBuyCount
    {
      get { return _nBuyCount; }
      set { _nBuyCount = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nCostNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nCostNum
    {
      get { return _nCostNum; }
      set { _nCostNum = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Nine scalars: npos is a byte limited to 0 to 255, nLevel is a signed int, and the rest are
  /// uints. nCurHp and nOriHp are independent fields, with no check that the current value stays
  /// within the original.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TTrialsAttr")]
  public class TTrialsAttr : pb::IExtensible {
    private uint _unHeroTid = default(uint);
    private byte _npos = default(byte);
    private uint _nCurHp = default(uint);
    private int _nLevel = default(int);
    private uint _nAnger = default(uint);
    private uint _nOriHp = default(uint);
    private uint _awakeLv = default(uint);
    private uint _nevolvoid = default(uint);
    private uint _armsLv = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unHeroTid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unHeroTid
    {
      get { return _unHeroTid; }
      set { _unHeroTid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"npos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte npos
    {
      get { return _npos; }
      set { _npos = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nCurHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint nCurHp
    {
      get { return _nCurHp; }
      set { _nCurHp = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nLevel
    {
      get { return _nLevel; }
      set { _nLevel = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"nAnger", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint nAnger
    {
      get { return _nAnger; }
      set { _nAnger = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"nOriHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint nOriHp
    {
      get { return _nOriHp; }
      set { _nOriHp = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"awakeLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint awakeLv
    {
      get { return _awakeLv; }
      set { _awakeLv = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"nevolvoid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint nevolvoid
    {
      get { return _nevolvoid; }
      set { _nevolvoid = value; }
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
  /// unHeroID is a ulong at tag 1, wider than the uint unHeroTid in TTrialsAttr, so copying it into
  /// a uint needs an explicit cast that drops the high 32 bits. unAnger and unCurHP are uints
  /// omitted at 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TTrialsCampHistory")]
  public class TTrialsCampHistory : pb::IExtensible {
    private ulong _unHeroID = default(ulong);
    private uint _unAnger = default(uint);
    private uint _unCurHP = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unHeroID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong unHeroID
    {
      get { return _unHeroID; }
      set { _unHeroID = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"unAnger", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unAnger
    {
      get { return _unAnger; }
      set { _unAnger = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"unCurHP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unCurHP
    {
      get { return _unCurHP; }
      set { _unCurHP = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// nState is unsigned here, unlike the signed nState of TLeaguePve, and sits beside the uints
  /// unUserID and unCampTitle; all three are omitted at 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TTrialsRecod")]
  public class TTrialsRecod : pb::IExtensible {
    private uint _nState = default(uint);
    private uint _unUserID = default(uint);
    private uint _unCampTitle = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint nState
    {
      get { return _nState; }
      set { _nState = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"unUserID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unUserID
    {
      get { return _unUserID; }
      set { _unUserID = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"unCampTitle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unCampTitle
    {
      get { return _unCampTitle; }
      set { _unCampTitle = value; }
    }
    /// <summary>
    /// As in the other classes, this starts null and is created only when a call passes
    /// createIfMissing as true, so an instance read from a message with no unknown tags carries no
    /// extension storage.
    /// </summary>
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
