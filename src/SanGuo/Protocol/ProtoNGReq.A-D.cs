/*
 * Declares the protobuf-net message classes whose names begin with NGReq and run alphabetically
 * from A through D. Each class is a data holder: fields with matching defaults, properties whose
 * ProtoMember attributes fix tag number, wire format and default, and an extension slot for
 * unrecognised fields. Nothing here validates values or links one member to another, so ranges,
 * pairings such as a buffer and its length, and meanings of type or cost codes are up to the code
 * that fills the instances. A few classes declare no members at all and carry an empty body.
 */
#pragma warning disable 1591, 0612
// NGReq* requests A-D
using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
namespace SanGuo.Protocol {
  
  /// <summary>
  /// Three members: two uint ids on tags 1 and 2 and a repeated uint list on tag 3. The ids are
  /// omitted when 0; the list is readonly, so callers add to it rather than replacing it.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqAcitivityBattleGround")]
  public class NGReqAcitivityBattleGround : pb::IExtensible {
    private uint _unActID = default(uint);
    private uint _unFightID = default(uint);
    private readonly scg::List<uint> _form = new scg::List<uint>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unActID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unActID
    {
      get { return _unActID; }
      set { _unActID = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"unFightID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unFightID
    {
      get { return _unFightID; }
      set { _unFightID = value; }
    }
    /// <summary>
    /// Unlike the packed lists in the NGNty classes, this one has no Packed option, so each element
    /// is written with its own key. For {5, 6, 7} that is 0x18 05 0x18 06 0x18 07, six bytes, where
    /// a packed block would take five.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"form", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public scg::List<uint> form
    {
      get { return _form; }
    }
      
    /// <summary>
    /// Holds fields from a newer contract that this class does not declare. The serializer fills it
    /// while reading and writes it back out while writing, so relaying an instance keeps those
    /// fields.
    /// </summary>
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Sends two uint ids together with a byte buffer and a separate ushort length field, each on its
  /// own tag from 1 to 4.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqAcitivityBattleSubmit")]
  public class NGReqAcitivityBattleSubmit : pb::IExtensible {
    private uint _unActID = default(uint);
    private uint _unFightID = default(uint);
    /// <summary>
    /// Stored and sent independently of cBattleBuf: the class neither derives it from the array nor
    /// checks it against the array. Whoever builds the message sets both, and the ushort type
    /// limits the value to 65535.
    /// </summary>
    private ushort _nBattleBufLen = default(ushort);
    private byte[] _cBattleBuf = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unActID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unActID
    {
      get { return _unActID; }
      set { _unActID = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"unFightID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unFightID
    {
      get { return _unFightID; }
      set { _unFightID = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nBattleBufLen", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ushort))]
    public ushort nBattleBufLen
    {
      get { return _nBattleBufLen; }
      set { _nBattleBufLen = value; }
    }
    /// <summary>
    /// byte[] with DataFormat.Default is written as a length-delimited block, so the wire already
    /// carries the array length apart from nBattleBufLen. A null array is left out; after decoding,
    /// an absent tag 4 leaves the property null, not an empty array.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"cBattleBuf", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] cBattleBuf
    {
      get { return _cBattleBuf; }
      set { _cBattleBuf = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries one uint uid on tag 1; a uid of 0 is not written and reads back as 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqAckEmployChange")]
  public class NGReqAckEmployChange : pb::IExtensible {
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
  /// Same layout as NGReqAckEmployChange, a single uint uid on tag 1, but a distinct contract, so
  /// the serializer will not accept one type in place of the other.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqAckFriendInvite")]
  public class NGReqAckFriendInvite : pb::IExtensible {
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
  /// A uint uid on tag 1 plus a byte cmd on tag 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqAckFriendReply")]
  public class NGReqAckFriendReply : pb::IExtensible {
    private uint _uid = default(uint);
    private byte _cmd = default(byte);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    /// <summary>
    /// The byte type bounds cmd to 0 to 255, and 0 is the omitted default, so a cmd of 0 does not
    /// appear in the payload at all. Its values are interpreted only by whoever reads the message.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"cmd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte cmd
    {
      get { return _cmd; }
      set { _cmd = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Wraps one nested NGTFriend message on tag 1. With the null default, an instance whose friend
  /// is unset serializes to an empty body, and readers get null back.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqAckFriendSearch")]
  public class NGReqAckFriendSearch : pb::IExtensible {
    private NGTFriend _friend = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"friend", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public NGTFriend friend
    {
      get { return _friend; }
      set { _friend = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A single uint key on tag 1, written as a varint: 0 is omitted, values up to 127 take one byte
  /// and the largest uint takes five.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqAckKey")]
  public class NGReqAckKey : pb::IExtensible {
    private uint _key = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint key
    {
      get { return _key; }
      set { _key = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// times is a signed int with TwosComplement, so 0 is omitted, small positive counts take one
  /// byte and any negative count is sent as ten bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqAckPayFighttimes")]
  public class NGReqAckPayFighttimes : pb::IExtensible {
    private int _times = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int times
    {
      get { return _times; }
      set { _times = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries only a uint sceneID on tag 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqAckResetFight")]
  public class NGReqAckResetFight : pb::IExtensible {
    private uint _sceneID = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sceneID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
  /// Carries only a uint id on tag 1; an id of 0 is indistinguishable from no id.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqActAccGift")]
  public class NGReqActAccGift : pb::IExtensible {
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
  /// Two byte members, type on tag 1 and day on tag 2, each limited to 0 to 255 by its C# type and
  /// each dropped from the payload when 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqActGetGift")]
  public class NGReqActGetGift : pb::IExtensible {
    private byte _type = default(byte);
    private byte _day = default(byte);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte type
    {
      get { return _type; }
      set { _type = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte day
    {
      get { return _day; }
      set { _day = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Both members are signed int on tags 1 and 2. A count of 0 is not sent, and a negative id or
  /// count would be sign-extended to ten bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqActGetGiftBonus")]
  public class NGReqActGetGiftBonus : pb::IExtensible {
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
  /// Two ushort members on tags 1 and 2, so each is limited to 0 to 65535 and travels as a varint
  /// of at most three bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqActGetLevelGift")]
  public class NGReqActGetLevelGift : pb::IExtensible {
    private ushort _type = default(ushort);
    private ushort _Index = default(ushort);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ushort))]
    public ushort type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// The member name keeps its capital letter because the Name in the attribute is what schema
    /// tools match; the wire itself uses only tag 2.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ushort))]
    public ushort Index
    {
      get { return _Index; }
      set { _Index = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A single byte type on tag 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqActGiftRecord")]
  public class NGReqActGiftRecord : pb::IExtensible {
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
  /// An item id and an item count, both uint on tags 1 and 2. A count of 0 is omitted like any
  /// other default, so the receiver sees the same value as if no count were given.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqActiveShopping")]
  public class NGReqActiveShopping : pb::IExtensible {
    private uint _itemID = default(uint);
    private uint _itemCount = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"itemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint itemID
    {
      get { return _itemID; }
      set { _itemID = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"itemCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint itemCount
    {
      get { return _itemCount; }
      set { _itemCount = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Identical in layout to NGReqActGiftRecord (a byte type on tag 1); only the contract name
  /// separates them.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqActLevelGiftRecord")]
  public class NGReqActLevelGiftRecord : pb::IExtensible {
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
  /// A uint rank, a uint userID and a byte costType on tags 1 to 3. The three are carried side by
  /// side with no check that they agree with each other.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqArenaBattle")]
  public class NGReqArenaBattle : pb::IExtensible {
    private uint _rank = default(uint);
    private uint _userID = default(uint);
    private byte _costType = default(byte);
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
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"costType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte costType
    {
      get { return _costType; }
      set { _costType = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries one uint version on tag 1. A version of 0 is not written, so a request with version 0
  /// and one without a version look the same to the reader.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqArenaResult")]
  public class NGReqArenaResult : pb::IExtensible {
    private uint _version = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint version
    {
      get { return _version; }
      set { _version = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Four uint members on tags 1 to 4, each written only when non-zero.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqBattlePVE")]
  public class NGReqBattlePVE : pb::IExtensible {
    private uint _type = default(uint);
    private uint _id = default(uint);
    private uint _chapterID = default(uint);
    private uint _sceneID = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint type
    {
      get { return _type; }
      set { _type = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint id
    {
      get { return _id; }
      set { _id = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"chapterID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint chapterID
    {
      get { return _chapterID; }
      set { _chapterID = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"sceneID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
  /// Three uint members: bettype on tag 1, uidsrc on tag 2 and uiddst on tag 3.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqBetChange")]
  public class NGReqBetChange : pb::IExtensible {
    private uint _bettype = default(uint);
    private uint _uidsrc = default(uint);
    private uint _uiddst = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"bettype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint bettype
    {
      get { return _bettype; }
      set { _bettype = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"uidsrc", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint uidsrc
    {
      get { return _uidsrc; }
      set { _uidsrc = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"uiddst", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint uiddst
    {
      get { return _uiddst; }
      set { _uiddst = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Tag order differs from NGReqBetChange: here betlevel is tag 1 and bettype tag 2. Copying
  /// members between the two classes by tag number rather than by name would mix the values.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqBetDo")]
  public class NGReqBetDo : pb::IExtensible {
    private uint _betlevel = default(uint);
    private uint _bettype = default(uint);
    private uint _uid = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"betlevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint betlevel
    {
      get { return _betlevel; }
      set { _betlevel = value; }
    }
    /// <summary>
    /// bettype sits on tag 2 in this class but on tag 1 in NGReqBetChange.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"bettype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint bettype
    {
      get { return _bettype; }
      set { _bettype = value; }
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
  /// A single uint count on tag 1; 0 is omitted.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqBuyCampGrainRobCount")]
  public class NGReqBuyCampGrainRobCount : pb::IExtensible {
    private uint _count = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
  /// Two uint members, dwHeroId on tag 1 and dwPaimaryKey on tag 2, whose names are kept as
  /// declared because they appear in the contract.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqBuyHeroFashion")]
  public class NGReqBuyHeroFashion : pb::IExtensible {
    private uint _dwHeroId = default(uint);
    private uint _dwPaimaryKey = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dwHeroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwHeroId
    {
      get { return _dwHeroId; }
      set { _dwHeroId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dwPaimaryKey", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwPaimaryKey
    {
      get { return _dwPaimaryKey; }
      set { _dwPaimaryKey = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One ushort count on tag 1, capped at 65535 by its type.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqBuyRelive")]
  public class NGReqBuyRelive : pb::IExtensible {
    private ushort _nBuyCount = default(ushort);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nBuyCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ushort))]
    public ushort nBuyCount
    {
      get { return _nBuyCount; }
      set { _nBuyCount = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A single ushort actId on tag 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqCampActCampRank")]
  public class NGReqCampActCampRank : pb::IExtensible {
    private ushort _actId = default(ushort);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"actId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ushort))]
    public ushort actId
    {
      get { return _actId; }
      set { _actId = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A ushort actId, a ushort campId and a uint version on tags 1 to 3; the ushort members are
  /// limited to 0 to 65535 while version has the full uint range.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqCampActRoleRank")]
  public class NGReqCampActRoleRank : pb::IExtensible {
    private ushort _actId = default(ushort);
    private ushort _campId = default(ushort);
    private uint _version = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"actId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ushort))]
    public ushort actId
    {
      get { return _actId; }
      set { _actId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"campId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ushort))]
    public ushort campId
    {
      get { return _campId; }
      set { _campId = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint version
    {
      get { return _version; }
      set { _version = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Same single-member layout as NGReqCampActCampRank, a ushort actId on tag 1, under a separate
  /// contract name.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqCampActSelfRank")]
  public class NGReqCampActSelfRank : pb::IExtensible {
    private ushort _actId = default(ushort);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"actId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ushort))]
    public ushort actId
    {
      get { return _actId; }
      set { _actId = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Declares no members, so an instance serializes to an empty body unless its extension slot
  /// holds fields captured from an earlier read. The request carries no data of its own.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqCampFightRecord")]
  public class NGReqCampFightRecord : pb::IExtensible {
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A single byte refresh on tag 1; a value of 0 is the default and is left out of the payload.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqCampFightSelect")]
  public class NGReqCampFightSelect : pb::IExtensible {
    private byte _refresh = default(byte);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"refresh", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte refresh
    {
      get { return _refresh; }
      set { _refresh = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries one byte costType on tag 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqCampFightTarget")]
  public class NGReqCampFightTarget : pb::IExtensible {
    private byte _costType = default(byte);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"costType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte costType
    {
      get { return _costType; }
      set { _costType = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// version here is a signed int, while the other version members in this file are uint. A
  /// negative version would be sent as ten bytes, and the two types are not interchangeable without
  /// a cast. refresh is a byte on tag 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqCampGrainInfo")]
  public class NGReqCampGrainInfo : pb::IExtensible {
    private int _version = default(int);
    private byte _refresh = default(byte);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int version
    {
      get { return _version; }
      set { _version = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"refresh", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte refresh
    {
      get { return _refresh; }
      set { _refresh = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A uint roleId on tag 1 and a byte costType on tag 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqCampGrainRob")]
  public class NGReqCampGrainRob : pb::IExtensible {
    private uint _roleId = default(uint);
    private byte _costType = default(byte);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint roleId
    {
      get { return _roleId; }
      set { _roleId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"costType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte costType
    {
      get { return _costType; }
      set { _costType = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries one uint version on tag 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqCampGrainSelfCar")]
  public class NGReqCampGrainSelfCar : pb::IExtensible {
    private uint _version = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint version
    {
      get { return _version; }
      set { _version = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries one ushort carId on tag 1, limited to 0 to 65535.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqCampGrainStart")]
  public class NGReqCampGrainStart : pb::IExtensible {
    private ushort _carId = default(ushort);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"carId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ushort))]
    public ushort carId
    {
      get { return _carId; }
      set { _carId = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A ushort campId on tag 1 and a byte flag on tag 2; a flag of 0 is not written, so it decodes
  /// as 0 whether it was sent or not.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqCampJoin")]
  public class NGReqCampJoin : pb::IExtensible {
    private ushort _campId = default(ushort);
    private byte _flag = default(byte);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"campId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ushort))]
    public ushort campId
    {
      get { return _campId; }
      set { _campId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte flag
    {
      get { return _flag; }
      set { _flag = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// on is a signed int rather than a byte or bool. Any non-zero value is written, while 0 is
  /// omitted, so switching it to 0 sends an empty body.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqCampNewBattleChangeSign")]
  public class NGReqCampNewBattleChangeSign : pb::IExtensible {
    private int _on = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"on", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int on
    {
      get { return _on; }
      set { _on = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries one uint teamid on tag 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqCampNewBattleDeleteGhost")]
  public class NGReqCampNewBattleDeleteGhost : pb::IExtensible {
    private uint _teamid = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"teamid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint teamid
    {
      get { return _teamid; }
      set { _teamid = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries one uint cityid on tag 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqCampNewBattleHit")]
  public class NGReqCampNewBattleHit : pb::IExtensible {
    private uint _cityid = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cityid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint cityid
    {
      get { return _cityid; }
      set { _cityid = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Another memberless request; its body is empty apart from any extension fields it has picked
  /// up.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqCampNewBattleInitData")]
  public class NGReqCampNewBattleInitData : pb::IExtensible {
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries one uint formid on tag 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqCampNewBattleOneGroupData")]
  public class NGReqCampNewBattleOneGroupData : pb::IExtensible {
    private uint _formid = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"formid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
  /// Same layout as NGReqCampNewBattleHit (one uint cityid on tag 1); only the contract name tells
  /// them apart.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqCampNewBattleOnePointData")]
  public class NGReqCampNewBattleOnePointData : pb::IExtensible {
    private uint _cityid = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cityid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint cityid
    {
      get { return _cityid; }
      set { _cityid = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A byte acktype on tag 1 and three uint members on tags 2 to 4. Each is omitted when 0, so a
  /// target uid or team id of 0 reads back the same as one that was never set.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqCampNewBattleProvocation")]
  public class NGReqCampNewBattleProvocation : pb::IExtensible {
    private byte _acktype = default(byte);
    private uint _ackformid = default(uint);
    private uint _targetuid = default(uint);
    private uint _targetteamid = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"acktype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte acktype
    {
      get { return _acktype; }
      set { _acktype = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ackformid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint ackformid
    {
      get { return _ackformid; }
      set { _ackformid = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"targetuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint targetuid
    {
      get { return _targetuid; }
      set { _targetuid = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"targetteamid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint targetteamid
    {
      get { return _targetteamid; }
      set { _targetteamid = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A uint cityid on tag 1 and a uint formid on tag 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqCampNewBattlePutPhantom")]
  public class NGReqCampNewBattlePutPhantom : pb::IExtensible {
    private uint _cityid = default(uint);
    private uint _formid = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cityid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint cityid
    {
      get { return _cityid; }
      set { _cityid = value; }
    }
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
  /// A uint formid on tag 1 and an ordered list of uint values on tag 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqCampNewBattleStartFind")]
  public class NGReqCampNewBattleStartFind : pb::IExtensible {
    private uint _formid = default(uint);
    private readonly scg::List<uint> _path = new scg::List<uint>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"formid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint formid
    {
      get { return _formid; }
      set { _formid = value; }
    }
    /// <summary>
    /// Not packed, so each entry gets its own key byte. protobuf-net appends entries in the order
    /// they arrive, so the list order on the wire is the order the reader sees.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"path", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public scg::List<uint> path
    {
      get { return _path; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Declares no members; an instance serializes to an empty body unless extension data was
  /// captured.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqCampRolesNum")]
  public class NGReqCampRolesNum : pb::IExtensible {
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A ushort campId on tag 1 and a uint version on tag 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqCampScores")]
  public class NGReqCampScores : pb::IExtensible {
    private ushort _campId = default(ushort);
    private uint _version = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"campId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ushort))]
    public ushort campId
    {
      get { return _campId; }
      set { _campId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint version
    {
      get { return _version; }
      set { _version = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Same members and tags as NGReqCampScores, a ushort campId and a uint version, under its own
  /// contract name.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqCampTitles")]
  public class NGReqCampTitles : pb::IExtensible {
    private ushort _campId = default(ushort);
    private uint _version = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"campId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ushort))]
    public ushort campId
    {
      get { return _campId; }
      set { _campId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint version
    {
      get { return _version; }
      set { _version = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries one uint version on tag 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqCampTurnEvent")]
  public class NGReqCampTurnEvent : pb::IExtensible {
    private uint _version = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint version
    {
      get { return _version; }
      set { _version = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries one uint version on tag 1, the same shape as NGReqCampTurnEvent.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqCampTurnItems")]
  public class NGReqCampTurnItems : pb::IExtensible {
    private uint _version = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint version
    {
      get { return _version; }
      set { _version = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Three uint members on tags 1 to 3, matching the first three of NGReqCarbonBattleSubmit by name
  /// and tag.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqCarbonBattleGround")]
  public class NGReqCarbonBattleGround : pb::IExtensible {
    private uint _type = default(uint);
    private uint _chapterID = default(uint);
    private uint _sceneID = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint type
    {
      get { return _type; }
      set { _type = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"chapterID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint chapterID
    {
      get { return _chapterID; }
      set { _chapterID = value; }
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
  /// Repeats the three ids of NGReqCarbonBattleGround on tags 1 to 3 and adds a ushort length on
  /// tag 4 and a byte buffer on tag 5.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqCarbonBattleSubmit")]
  public class NGReqCarbonBattleSubmit : pb::IExtensible {
    private uint _type = default(uint);
    private uint _chapterID = default(uint);
    private uint _sceneID = default(uint);
    private ushort _buffLen = default(ushort);
    private byte[] _buff = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint type
    {
      get { return _type; }
      set { _type = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"chapterID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint chapterID
    {
      get { return _chapterID; }
      set { _chapterID = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"sceneID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint sceneID
    {
      get { return _sceneID; }
      set { _sceneID = value; }
    }
    /// <summary>
    /// Like the other length members in this file, buffLen is a separate value that nothing here
    /// compares with buff.Length. A buffer longer than 65535 bytes cannot have its size stated in
    /// it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"buffLen", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ushort))]
    public ushort buffLen
    {
      get { return _buffLen; }
      set { _buffLen = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"buff", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
  /// Carries one byte shape on tag 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqChangeLeagueFlag")]
  public class NGReqChangeLeagueFlag : pb::IExtensible {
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
  /// A single string on tag 1, written as UTF-8 bytes with a length prefix. It keeps its
  /// empty-string default and is left out when it equals that default.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqChangeLeagueName")]
  public class NGReqChangeLeagueName : pb::IExtensible {
    private string _broad = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"broad", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string broad
    {
      get { return _broad; }
      set { _broad = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries one uint nskin on tag 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqChangeSkin")]
  public class NGReqChangeSkin : pb::IExtensible {
    private uint _nskin = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nskin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint nskin
    {
      get { return _nskin; }
      set { _nskin = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries only a repeated uint list on tag 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqCimeliaFusion")]
  public class NGReqCimeliaFusion : pb::IExtensible {
    private readonly scg::List<uint> _cmuuid = new scg::List<uint>();
    /// <summary>
    /// No Packed option, so each uid is written with its own key byte 0x08 followed by its varint.
    /// The list is readonly and never null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"cmuuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public scg::List<uint> cmuuid
    {
      get { return _cmuuid; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqCimeliaOpenBox")]
  public class NGReqCimeliaOpenBox : pb::IExtensible {
    private uint _type = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
  /// Four uint members on tags 1 to 4 whose order on the wire is toHeroID, towearoff, fromwearoff,
  /// fromHeroid, not grouped by prefix. Each is omitted when 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqCimeliaReplace")]
  public class NGReqCimeliaReplace : pb::IExtensible {
    private uint _toHeroID = default(uint);
    private uint _towearoff = default(uint);
    private uint _fromwearoff = default(uint);
    private uint _fromHeroid = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"toHeroID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint toHeroID
    {
      get { return _toHeroID; }
      set { _toHeroID = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"towearoff", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint towearoff
    {
      get { return _towearoff; }
      set { _towearoff = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"fromwearoff", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint fromwearoff
    {
      get { return _fromwearoff; }
      set { _fromwearoff = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"fromHeroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint fromHeroid
    {
      get { return _fromHeroid; }
      set { _fromHeroid = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One uint cmuuid on tag 1 plus an unpacked repeated uint list on tag 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqCimeliaUpgrade")]
  public class NGReqCimeliaUpgrade : pb::IExtensible {
    private uint _cmuuid = default(uint);
    private readonly scg::List<uint> _costuuid = new scg::List<uint>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cmuuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint cmuuid
    {
      get { return _cmuuid; }
      set { _cmuuid = value; }
    }
    /// <summary>
    /// Each entry is written under its own tag-2 key; deserializing into an instance that already
    /// holds entries appends to them.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"costuuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public scg::List<uint> costuuid
    {
      get { return _costuuid; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries one byte byCityId on tag 1, limited to 0 to 255 by its type.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqCityInfo")]
  public class NGReqCityInfo : pb::IExtensible {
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
  /// A uint tid on tag 1 and a ushort count on tag 2, so the count is capped at 65535.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqCombineFrag")]
  public class NGReqCombineFrag : pb::IExtensible {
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
  /// A uint spotid, a ushort bufLen and a byte buffer on tags 1 to 3. As with the other buffer
  /// messages, bufLen is not tied to the array by this class.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqCommitCommPveBattle")]
  public class NGReqCommitCommPveBattle : pb::IExtensible {
    private uint _spotid = default(uint);
    private ushort _bufLen = default(ushort);
    private byte[] _buf = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"spotid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint spotid
    {
      get { return _spotid; }
      set { _spotid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"bufLen", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ushort))]
    public ushort bufLen
    {
      get { return _bufLen; }
      set { _bufLen = value; }
    }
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
  /// Puts the byte buffer first (tag 1) and its ushort length second (tag 2), the reverse of the
  /// other buffer messages, followed by a uint monsterID on tag 3. A null record is left out.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqCommitGround")]
  public class NGReqCommitGround : pb::IExtensible {
    private byte[] _record = null;
    private ushort _buffLen = default(ushort);
    private uint _monsterID = default(uint);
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
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"monsterID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint monsterID
    {
      get { return _monsterID; }
      set { _monsterID = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A string name on tag 1, a byte autoAgree on tag 2 and a nested NGTLeagueFlag message on tag 3.
  /// Each is optional, so leaving flag null sends only the first two.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqCreateLeague")]
  public class NGReqCreateLeague : pb::IExtensible {
    private string _name = "";
    private byte _autoAgree = default(byte);
    private NGTLeagueFlag _flag = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"autoAgree", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte autoAgree
    {
      get { return _autoAgree; }
      set { _autoAgree = value; }
    }
    /// <summary>
    /// Written as a length-delimited nested message under tag 3 when set. It stays null after
    /// decoding if tag 3 is absent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"flag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public NGTLeagueFlag flag
    {
      get { return _flag; }
      set { _flag = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A uint selectID on tag 1 and the nickname as raw bytes on tag 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqCreateRole")]
  public class NGReqCreateRole : pb::IExtensible {
    private uint _selectID = default(uint);
    private byte[] _nickName = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"selectID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint selectID
    {
      get { return _selectID; }
      set { _selectID = value; }
    }
    /// <summary>
    /// Declared byte[] rather than string, so protobuf-net copies the bytes as-is; the text
    /// encoding is whatever the caller used to produce them.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nickName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] nickName
    {
      get { return _nickName; }
      set { _nickName = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries one uint pageindex on tag 1. A page index of 0 is not written, so it and an absent
  /// index both decode to 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqDamangeRank")]
  public class NGReqDamangeRank : pb::IExtensible {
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
  /// Carries one uint drawid on tag 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqDrawingCombine")]
  public class NGReqDrawingCombine : pb::IExtensible {
    private uint _drawid = default(uint);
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
  
}
