#pragma warning disable 1591, 0612
// NGAck* answers S-Z
using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
namespace SanGuo.Protocol {
  
  /// <summary>
  /// Carries no data members, so a fresh instance serializes to zero bytes, and any fields a sender
  /// includes land in the extension object rather than in a property.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckSaveForm")]
  public class NGAckSaveForm : pb::IExtensible {
    /// <summary>
    /// Null until first needed; Extensible.GetExtensionObject creates it through this ref only when
    /// createIfMissing is true, so a message that never meets unknown fields allocates nothing
    /// extra.
    /// </summary>
    private pb::IExtension extensionObject;
    /// <summary>
    /// Implemented explicitly, so it is reachable only through an IExtensible reference; the
    /// serializer calls it to store fields whose numbers match no ProtoMember and to write them
    /// back out, which keeps them through a read-then-write round trip.
    /// </summary>
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Holds a single repeated IdCount field; with the list empty nothing at all is written, so an
  /// instance with no items serializes to zero bytes, the same as a member-less message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckSaveSpotStars")]
  public class NGAckSaveSpotStars : pb::IExtensible {
    /// <summary>
    /// Readonly and created with the object so the serializer never finds a null list; it adds
    /// decoded elements to this same instance, so deserializing into an object that already holds
    /// items appends to them instead of replacing them.
    /// </summary>
    private readonly scg::List<IdCount> _items = new scg::List<IdCount>();
    /// <summary>
    /// Field 1, not packed: each IdCount goes out as its own entry of key 0x0A ((1 &lt;&lt; 3) |
    /// 2), a length prefix and the element's bytes, so three items mean three tagged entries.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<IdCount> items
    {
      // Returns the list itself rather than a copy, so callers change the message contents by
      // adding to or clearing what this getter hands back.
      get { return _items; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Mixes three optional scalars with one repeated message field; the order of members in the
  /// class does not matter on the wire, only the numbers 1 to 4 in the ProtoMember attributes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckSelfInfo")]
  public class NGAckSelfInfo : pb::IExtensible {
    /// <summary>
    /// Keeps 0 when field 1 is absent from the incoming bytes, because the serializer runs no
    /// setter for a field it does not see.
    /// </summary>
    private uint _dwUserCountDown = default(uint);
    private uint _dwCountDown = default(uint);
    /// <summary>
    /// Elements keep the order their entries appear in the bytes; repeated identical entries stay
    /// as separate elements rather than being merged.
    /// </summary>
    private readonly scg::List<STCityInfo> _wCity = new scg::List<STCityInfo>();
    private byte _byCityId = default(byte);
    /// <summary>
    /// Optional with DefaultValue 0: a 0 is not written at all, while 300 is written as key 0x08
    /// followed by varint bytes 0xAC 0x02, low seven bits first.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dwUserCountDown", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwUserCountDown
    {
      get { return _dwUserCountDown; }
      // Setting 0 makes the field vanish from the next serialization, because the value then
      // equals its DefaultValue.
      set { _dwUserCountDown = value; }
    }
    /// <summary>
    /// Field 2, key 0x10; follows the same varint rules as dwUserCountDown, so values under 128
    /// cost one byte after the key.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dwCountDown", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwCountDown
    {
      get { return _dwCountDown; }
      set { _dwCountDown = value; }
    }
    /// <summary>
    /// Field 3 carries nested STCityInfo messages, each written length-delimited under key 0x1A ((3
    /// &lt;&lt; 3) | 2).
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"wCity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<STCityInfo> wCity
    {
      get { return _wCity; }
    }
      
    /// <summary>
    /// Declared byte but still encoded as a varint under key 0x20: values 0 to 127 take one byte,
    /// and 200 takes two, 0xC8 0x01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"byCityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
  /// Like NGAckSaveForm it declares no members, so serializing a new instance yields an empty byte
  /// sequence.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckSendMail")]
  public class NGAckSendMail : pb::IExtensible {
    /// <summary>
    /// Each instance keeps its own slot; copying a message by setting properties on a new object
    /// does not carry over what was stored here.
    /// </summary>
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Two optional unsigned scalars at fields 1 and 2; when both are 0 the instance writes nothing,
  /// and reading those empty bytes gives back the same all-zero state.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckShareInfo")]
  public class NGAckShareInfo : pb::IExtensible {
    /// <summary>
    /// Starts at 0, matching its DefaultValue, so an unset field and one explicitly set to 0
    /// serialize the same way.
    /// </summary>
    private uint _shareStatus = default(uint);
    private uint _shareOpen = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"shareStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint shareStatus
    {
      get { return _shareStatus; }
      set { _shareStatus = value; }
    }
    /// <summary>
    /// Field 2, key 0x10; read independently of shareStatus, so either can be present in the bytes
    /// without the other.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"shareOpen", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint shareOpen
    {
      get { return _shareOpen; }
      set { _shareOpen = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Its list elements are NGAckShopItems, declared further down in this file, so changing that
  /// class's field numbers changes how unItemList decodes here.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckShopData")]
  public class NGAckShopData : pb::IExtensible {
    /// <summary>
    /// Signed int encoded as a plain varint, not zigzag: 5 costs one byte, but -1 is sign-extended
    /// and takes ten.
    /// </summary>
    private int _nMysteryFreeRefreshUsedCount = default(int);
    /// <summary>
    /// Same encoding as nMysteryFreeRefreshUsedCount; the setter accepts a negative value, which
    /// then travels as ten bytes.
    /// </summary>
    private int _nTimeOut = default(int);
    private readonly scg::List<NGAckShopItems> _unItemList = new scg::List<NGAckShopItems>();
    private uint _nShopType = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nMysteryFreeRefreshUsedCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nMysteryFreeRefreshUsedCount
    {
      get { return _nMysteryFreeRefreshUsedCount; }
      set { _nMysteryFreeRefreshUsedCount = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nTimeOut", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nTimeOut
    {
      get { return _nTimeOut; }
      set { _nTimeOut = value; }
    }
    /// <summary>
    /// Field 3 repeats once per element under key 0x1A, in list order; an empty list puts nothing
    /// on the wire, so a reader ends with an empty list either way.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"unItemList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<NGAckShopItems> unItemList
    {
      get { return _unItemList; }
    }
      
    /// <summary>
    /// Field numbers, not declaration order, identify members, so a reader accepts field 4 before
    /// or after the list entries.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nShopType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint nShopType
    {
      get { return _nShopType; }
      set { _nShopType = value; }
    }
    private pb::IExtension extensionObject;
    /// <summary>
    /// Unknown fields read into a shop reply are held here and written back out on the next
    /// serialization of the same instance.
    /// </summary>
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Three optional scalars; nShopType reuses the name from NGAckShopData but sits at field 3 here
  /// rather than 4, since numbering is per message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckShoping")]
  public class NGAckShoping : pb::IExtensible {
    private uint _unItemID = default(uint);
    /// <summary>
    /// int here while NGAckShopItems declares nBuyCount as uint; for nonnegative counts the varint
    /// bytes are the same, so 3 is 0x03 in both.
    /// </summary>
    private int _nBuyCount = default(int);
    private uint _nShopType = default(uint);
    /// <summary>
    /// Key 0x08; a value of 0 is omitted, so a reader cannot tell item ID 0 from an ID that was
    /// never set.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unItemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unItemID
    {
      get { return _unItemID; }
      set { _unItemID = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nBuyCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nBuyCount
    {
      get { return _nBuyCount; }
      set { _nBuyCount = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nShopType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint nShopType
    {
      get { return _nShopType; }
      set { _nShopType = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Element of NGAckShopData.unItemList; each instance is encoded inside the parent's length
  /// prefix, so its own keys 0x08 and 0x10 start afresh within that block.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckShopItems")]
  public class NGAckShopItems : pb::IExtensible {
    private uint _unItemID = default(uint);
    /// <summary>
    /// uint, unlike the int nBuyCount in NGAckShoping, so no negative count is possible and the
    /// largest, 4294967295, is a five-byte varint.
    /// </summary>
    private uint _nBuyCount = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unItemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unItemID
    {
      get { return _unItemID; }
      set { _unItemID = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nBuyCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint nBuyCount
    {
      get { return _nBuyCount; }
      set { _nBuyCount = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries a list of raw byte arrays that the serializer passes through without interpreting
  /// their contents.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckSingleRecordReport")]
  public class NGAckSingleRecordReport : pb::IExtensible {
    /// <summary>
    /// Each array becomes its own field 1 entry of key, length and bytes: a 5-byte array costs 1 +
    /// 1 + 5 = 7 bytes on the wire.
    /// </summary>
    private readonly scg::List<byte[]> _report = new scg::List<byte[]>();
    /// <summary>
    /// DataFormat.Default on byte[] elements means length-delimited bytes, one entry per array, not
    /// a packed block.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"report", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<byte[]> report
    {
      get { return _report; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Three optional unsigned values at fields 1 to 3; any of them left at 0 is dropped when written
  /// and reads back as 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckSnowAwsQuestion")]
  public class NGAckSnowAwsQuestion : pb::IExtensible {
    private uint _questionid = default(uint);
    /// <summary>
    /// The wire knows this member only as field 2, so renaming the C# property while keeping the
    /// number leaves the bytes unchanged.
    /// </summary>
    private uint _anwsstatus = default(uint);
    private uint _score = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"questionid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint questionid
    {
      get { return _questionid; }
      set { _questionid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"anwsstatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint anwsstatus
    {
      get { return _anwsstatus; }
      set { _anwsstatus = value; }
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
  /// Combines a packed uint list at field 1 with five optional uint scalars at fields 2 to 6.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckSnowBaseInfo")]
  public class NGAckSnowBaseInfo : pb::IExtensible {
    /// <summary>
    /// Filled by appending, so reading the same bytes into one instance twice doubles the entries.
    /// </summary>
    private readonly scg::List<uint> _ques = new scg::List<uint>();
    private uint _status = default(uint);
    private uint _curquestid = default(uint);
    private uint _curquesstatus = default(uint);
    private uint _curremaintime = default(uint);
    private uint _curscore = default(uint);
    /// <summary>
    /// Packed: all values share one length-delimited block under key 0x0A, so [1, 2, 300] is 0x0A
    /// 0x04 0x01 0x02 0xAC 0x02, six bytes where separate entries would take seven.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"ques", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Options = global::ProtoBuf.MemberSerializationOptions.Packed)]
    public scg::List<uint> ques
    {
      get { return _ques; }
    }
      
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint status
    {
      get { return _status; }
      set { _status = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"curquestid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint curquestid
    {
      get { return _curquestid; }
      set { _curquestid = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"curquesstatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint curquesstatus
    {
      get { return _curquesstatus; }
      set { _curquesstatus = value; }
    }
    /// <summary>
    /// Field 5, key 0x28; like the other scalars in this message it is left out of the output when
    /// 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"curremaintime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint curremaintime
    {
      get { return _curremaintime; }
      set { _curremaintime = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"curscore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint curscore
    {
      get { return _curscore; }
      set { _curscore = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Two scalars, a repeated TSpecialShopping list at field 3, then one more scalar at field 4.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckSpecialShopList")]
  public class NGAckSpecialShopList : pb::IExtensible {
    private uint _unType = default(uint);
    /// <summary>
    /// A uint, so it holds 0 to 4294967295; values of 2^28 and above take the full five varint
    /// bytes.
    /// </summary>
    private uint _unRemianTimestamp = default(uint);
    private readonly scg::List<TSpecialShopping> _ShopItemList = new scg::List<TSpecialShopping>();
    private uint _unRemainRereshCount = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unType
    {
      get { return _unType; }
      set { _unType = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"unRemianTimestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unRemianTimestamp
    {
      get { return _unRemianTimestamp; }
      set { _unRemianTimestamp = value; }
    }
    /// <summary>
    /// Key 0x1A per element; elements keep the order in which they were read or added.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"ShopItemList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TSpecialShopping> ShopItemList
    {
      get { return _ShopItemList; }
    }
      
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"unRemainRereshCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unRemainRereshCount
    {
      get { return _unRemainRereshCount; }
      set { _unRemainRereshCount = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Three optional uints; unType is field 3 here, whereas NGAckSpecialShopList puts its unType at
  /// field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckSpecialShopping")]
  public class NGAckSpecialShopping : pb::IExtensible {
    private uint _unShopItemID = default(uint);
    private uint _unBuyCount = default(uint);
    private uint _unType = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unShopItemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unShopItemID
    {
      get { return _unShopItemID; }
      set { _unShopItemID = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"unBuyCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unBuyCount
    {
      get { return _unBuyCount; }
      set { _unBuyCount = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"unType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
  /// Single optional uint; with unType 0 the message serializes to nothing, the same bytes a
  /// member-less message gives.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckSpecialShopReset")]
  public class NGAckSpecialShopReset : pb::IExtensible {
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
  /// Interleaves scalars with two repeated fields at 2 and 5; each list is filled from its own
  /// tagged entries, whatever order they arrive in.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckStartCampThrough")]
  public class NGAckStartCampThrough : pb::IExtensible {
    /// <summary>
    /// Signed int as varint; 1 takes a single byte after key 0x08, and 0 is not written.
    /// </summary>
    private int _isClearance = default(int);
    private readonly scg::List<NGTRunalotteryRecord> _records = new scg::List<NGTRunalotteryRecord>();
    private uint _tollgateID = default(uint);
    private uint _extraCoinReward = default(uint);
    private readonly scg::List<NGTDrop> _itemArray = new scg::List<NGTDrop>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"isClearance", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int isClearance
    {
      get { return _isClearance; }
      set { _isClearance = value; }
    }
    /// <summary>
    /// NGTRunalotteryRecord elements, each a length-delimited sub-message under key 0x12 ((2
    /// &lt;&lt; 3) | 2).
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"records", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<NGTRunalotteryRecord> records
    {
      get { return _records; }
    }
      
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"tollgateID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint tollgateID
    {
      get { return _tollgateID; }
      set { _tollgateID = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"extraCoinReward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint extraCoinReward
    {
      get { return _extraCoinReward; }
      set { _extraCoinReward = value; }
    }
    /// <summary>
    /// Field 5, key 0x2A; NGTDrop elements are appended in arrival order.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, Name=@"itemArray", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<NGTDrop> itemArray
    {
      get { return _itemArray; }
    }
      
    private pb::IExtension extensionObject;
    /// <summary>
    /// Extension data here is per instance; a second reply read into a fresh object starts with an
    /// empty slot.
    /// </summary>
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Single optional uint heroID at field 1; a heroID of 0 leaves the serialized message empty.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckTakeOffTheHeroEquip")]
  public class NGAckTakeOffTheHeroEquip : pb::IExtensible {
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
  /// heroID, talentLv and talentExp at fields 1 to 3; each one that is 0 is skipped on write.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckTalentLevelUp")]
  public class NGAckTalentLevelUp : pb::IExtensible {
    private uint _heroID = default(uint);
    private uint _talentLv = default(uint);
    private uint _talentExp = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"heroID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint heroID
    {
      get { return _heroID; }
      set { _heroID = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"talentLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint talentLv
    {
      get { return _talentLv; }
      set { _talentLv = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"talentExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint talentExp
    {
      get { return _talentExp; }
      set { _talentExp = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One optional uint; buycount 0 is not written, so a reader gets 0 from the field initializer
  /// instead.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckTopArenaBuyFightCount")]
  public class NGAckTopArenaBuyFightCount : pb::IExtensible {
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
  /// Holds a packed uint list, heros, and an unpacked IdCount list, monster: scalar lists can be
  /// packed into one block, message lists cannot.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckTravelBasicInfo")]
  public class NGAckTravelBasicInfo : pb::IExtensible {
    private readonly scg::List<uint> _heros = new scg::List<uint>();
    private uint _towerlevel = default(uint);
    private readonly scg::List<IdCount> _monster = new scg::List<IdCount>();
    private uint _gotaward = default(uint);
    /// <summary>
    /// Packed under key 0x0A: one length prefix followed by the values as back-to-back varints.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"heros", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Options = global::ProtoBuf.MemberSerializationOptions.Packed)]
    public scg::List<uint> heros
    {
      get { return _heros; }
    }
      
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"towerlevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint towerlevel
    {
      get { return _towerlevel; }
      set { _towerlevel = value; }
    }
    /// <summary>
    /// Key 0x1A per IdCount; unlike heros, each element carries its own key and length.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"monster", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<IdCount> monster
    {
      get { return _monster; }
    }
      
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"gotaward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint gotaward
    {
      get { return _gotaward; }
      set { _gotaward = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Two optional uints, start and stop, at fields 1 and 2; each is read on its own, and no
  /// relation between the two is enforced in this class.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckTravelGetLevelAward")]
  public class NGAckTravelGetLevelAward : pb::IExtensible {
    private uint _start = default(uint);
    private uint _stop = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"start", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint start
    {
      get { return _start; }
      set { _start = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"stop", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint stop
    {
      get { return _stop; }
      set { _stop = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Single optional uint tower at field 1; 0 yields an empty message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckTravelGetStageAward")]
  public class NGAckTravelGetStageAward : pb::IExtensible {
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
  /// One repeated IdCount field; each element is its own length-delimited entry under key 0x0A.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckTravelRank")]
  public class NGAckTravelRank : pb::IExtensible {
    private readonly scg::List<IdCount> _uid = new scg::List<IdCount>();
    [global::ProtoBuf.ProtoMember(1, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<IdCount> uid
    {
      get { return _uid; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries one opaque byte buffer that the serializer passes through without parsing.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckTravelReport")]
  public class NGAckTravelReport : pb::IExtensible {
    /// <summary>
    /// Starts null, matching DefaultValue(null), so an unset buffer is not written; a message
    /// without field 1 decodes with reportBuff still null, so callers must test for null before
    /// reading its Length.
    /// </summary>
    private byte[] _reportBuff = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"reportBuff", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] reportBuff
    {
      get { return _reportBuff; }
      // Stores the array reference as given, so later changes to that array show through this
      // property.
      set { _reportBuff = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A repeated field of TravelReportSummary elements under key 0x0A; with no entries present the
  /// list simply stays empty.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckTravelReportSummary")]
  public class NGAckTravelReportSummary : pb::IExtensible {
    private readonly scg::List<TravelReportSummary> _monster = new scg::List<TravelReportSummary>();
    [global::ProtoBuf.ProtoMember(1, Name=@"monster", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TravelReportSummary> monster
    {
      get { return _monster; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One packed uint list; three values below 128 cost 2 + 3 = 5 bytes: key, length, then one byte
  /// each.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckTravelStageAwardStatus")]
  public class NGAckTravelStageAwardStatus : pb::IExtensible {
    private readonly scg::List<uint> _got = new scg::List<uint>();
    [global::ProtoBuf.ProtoMember(1, Name=@"got", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Options = global::ProtoBuf.MemberSerializationOptions.Packed)]
    public scg::List<uint> got
    {
      get { return _got; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// The widest reply here: a repeated TTrialsRecod list plus ten optional scalars at fields 2 to
  /// 11; every field number stays below 16, so each key fits in one byte.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckTrials")]
  public class NGAckTrials : pb::IExtensible {
    /// <summary>
    /// Entries are appended, one per field 1 occurrence under key 0x0A.
    /// </summary>
    private readonly scg::List<TTrialsRecod> _TrialsRecordList = new scg::List<TTrialsRecod>();
    private int _nHistoryCount = default(int);
    private uint _unDropBoxID = default(uint);
    private int _nFreeReliveUsedCount = default(int);
    private int _nZone = default(int);
    private uint _unZoneRank = default(uint);
    /// <summary>
    /// Signed int; negative values are accepted and cost ten bytes on the wire, positive ones one
    /// to five.
    /// </summary>
    private int _reliveNum = default(int);
    private int _nhelpCount = default(int);
    private uint _nBoxState = default(uint);
    private uint _sweetcount = default(uint);
    private uint _lasttpoint = default(uint);
    [global::ProtoBuf.ProtoMember(1, Name=@"TrialsRecordList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TTrialsRecod> TrialsRecordList
    {
      get { return _TrialsRecordList; }
    }
      
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nHistoryCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nHistoryCount
    {
      get { return _nHistoryCount; }
      set { _nHistoryCount = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"unDropBoxID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unDropBoxID
    {
      get { return _unDropBoxID; }
      set { _unDropBoxID = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nFreeReliveUsedCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nFreeReliveUsedCount
    {
      get { return _nFreeReliveUsedCount; }
      set { _nFreeReliveUsedCount = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"nZone", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nZone
    {
      get { return _nZone; }
      set { _nZone = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"unZoneRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unZoneRank
    {
      get { return _unZoneRank; }
      set { _unZoneRank = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"reliveNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int reliveNum
    {
      get { return _reliveNum; }
      set { _reliveNum = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"nhelpCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nhelpCount
    {
      get { return _nhelpCount; }
      set { _nhelpCount = value; }
    }
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"nBoxState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint nBoxState
    {
      get { return _nBoxState; }
      set { _nBoxState = value; }
    }
    /// <summary>
    /// Field 10, key 0x50; like the rest it is omitted when 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"sweetcount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint sweetcount
    {
      get { return _sweetcount; }
      set { _sweetcount = value; }
    }
    /// <summary>
    /// Field 11, key 0x58; a member numbered 16 or higher would need a two-byte key.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"lasttpoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint lasttpoint
    {
      get { return _lasttpoint; }
      set { _lasttpoint = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Ten optional scalars, one string and a repeated TTrialsAttr list at field 11; szName is the
  /// only text member.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckTrialsItemDetail")]
  public class NGAckTrialsItemDetail : pb::IExtensible {
    private int _nVipLevel = default(int);
    private int _nLevel = default(int);
    private int _nZone = default(int);
    private uint _unBattlePower = default(uint);
    private uint _nspeed = default(uint);
    private uint _unPicID = default(uint);
    private uint _unUserID = default(uint);
    private uint _unZoneRank = default(uint);
    /// <summary>
    /// Starts as the empty string, matching DefaultValue(""), so an empty name is not written and a
    /// message without field 9 leaves it empty rather than null.
    /// </summary>
    private string _szName = "";
    private uint _umMount = default(uint);
    private readonly scg::List<TTrialsAttr> _CampHeroTIDList = new scg::List<TTrialsAttr>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nVipLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nVipLevel
    {
      get { return _nVipLevel; }
      set { _nVipLevel = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nLevel
    {
      get { return _nLevel; }
      set { _nLevel = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nZone", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nZone
    {
      get { return _nZone; }
      set { _nZone = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"unBattlePower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unBattlePower
    {
      get { return _unBattlePower; }
      set { _unBattlePower = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"nspeed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint nspeed
    {
      get { return _nspeed; }
      set { _nspeed = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"unPicID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unPicID
    {
      get { return _unPicID; }
      set { _unPicID = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"unUserID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unUserID
    {
      get { return _unUserID; }
      set { _unUserID = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"unZoneRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unZoneRank
    {
      get { return _unZoneRank; }
      set { _unZoneRank = value; }
    }
    /// <summary>
    /// Field 9, key 0x4A; a non-empty name goes out as UTF-8 bytes behind their byte count, so
    /// three characters of two UTF-8 bytes each have length 6.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"szName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string szName
    {
      get { return _szName; }
      set { _szName = value; }
    }
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"umMount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint umMount
    {
      get { return _umMount; }
      set { _umMount = value; }
    }
    /// <summary>
    /// Key 0x5A per element; TTrialsAttr is the same element type NGAckTrialsStoreData uses for
    /// vecAttr.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, Name=@"CampHeroTIDList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TTrialsAttr> CampHeroTIDList
    {
      get { return _CampHeroTIDList; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Single optional uint heroID; same shape and field number as NGAckTakeOffTheHeroEquip, so the
  /// bytes alone do not say which of the two was sent.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckTrialsReliveHero")]
  public class NGAckTrialsReliveHero : pb::IExtensible {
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
  /// One repeated TTrialsAttr field under key 0x0A, filled by appending like every list here.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckTrialsStoreData")]
  public class NGAckTrialsStoreData : pb::IExtensible {
    private readonly scg::List<TTrialsAttr> _vecAttr = new scg::List<TTrialsAttr>();
    [global::ProtoBuf.ProtoMember(1, Name=@"vecAttr", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TTrialsAttr> vecAttr
    {
      get { return _vecAttr; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Single repeated IdCount field; same wire shape as NGAckSaveSpotStars and NGAckWBSSReward, so
  /// bytes written by one parse under the others.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckTrialsSweet")]
  public class NGAckTrialsSweet : pb::IExtensible {
    private readonly scg::List<IdCount> _rewardList = new scg::List<IdCount>();
    [global::ProtoBuf.ProtoMember(1, Name=@"rewardList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<IdCount> rewardList
    {
      get { return _rewardList; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One optional uint tid at field 1; 0 yields an empty message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckUnMount")]
  public class NGAckUnMount : pb::IExtensible {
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
  /// byGrade is declared uint, so 300 is accepted and goes out as 0x08 0xAC 0x02.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckUpgradeGrade")]
  public class NGAckUpgradeGrade : pb::IExtensible {
    private uint _byGrade = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"byGrade", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint byGrade
    {
      get { return _byGrade; }
      set { _byGrade = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Same single-uint shape as NGAckUpgradeGrade; byStar 0 leaves the message empty.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckUpgradeStar")]
  public class NGAckUpgradeStar : pb::IExtensible {
    private uint _byStar = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"byStar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint byStar
    {
      get { return _byStar; }
      set { _byStar = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One optional uint nOpType; the values it may take are not checked in this class.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckUpLeagueFlag")]
  public class NGAckUpLeagueFlag : pb::IExtensible {
    private uint _nOpType = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nOpType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint nOpType
    {
      get { return _nOpType; }
      set { _nOpType = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A byte and a uint; byPostion is held to 0-255 by its C# type before it reaches the wire.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckUpMount")]
  public class NGAckUpMount : pb::IExtensible {
    /// <summary>
    /// Encoded under key 0x08 as a varint; 128 to 255 take two bytes.
    /// </summary>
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
  /// Declares no members, so its serialized form is empty unless extension data was picked up on
  /// read.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckUpMountEquip")]
  public class NGAckUpMountEquip : pb::IExtensible {
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Two lists of the same element type, NGTPVEDrop; only the field number, 1 or 2, decides whether
  /// a decoded drop lands in coinDrops or itemDrops.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckUseItem")]
  public class NGAckUseItem : pb::IExtensible {
    private readonly scg::List<NGTPVEDrop> _coinDrops = new scg::List<NGTPVEDrop>();
    private readonly scg::List<NGTPVEDrop> _itemDrops = new scg::List<NGTPVEDrop>();
    /// <summary>
    /// Key 0x0A for coinDrops entries, against 0x12 for itemDrops entries.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"coinDrops", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<NGTPVEDrop> coinDrops
    {
      get { return _coinDrops; }
    }
      
    [global::ProtoBuf.ProtoMember(2, Name=@"itemDrops", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<NGTPVEDrop> itemDrops
    {
      get { return _itemDrops; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Three optional uints plus one string, strAttackName, at fields 1 to 4.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckUserDead")]
  public class NGAckUserDead : pb::IExtensible {
    private uint _dwCountDown = default(uint);
    private uint _byBeAttack = default(uint);
    /// <summary>
    /// Empty by default; as with szName, an empty string is omitted and a missing field 3 leaves it
    /// empty.
    /// </summary>
    private string _strAttackName = "";
    private uint _dwBuyAliveNum = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dwCountDown", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwCountDown
    {
      get { return _dwCountDown; }
      set { _dwCountDown = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"byBeAttack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint byBeAttack
    {
      get { return _byBeAttack; }
      set { _byBeAttack = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"strAttackName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string strAttackName
    {
      get { return _strAttackName; }
      set { _strAttackName = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"dwBuyAliveNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwBuyAliveNum
    {
      get { return _dwBuyAliveNum; }
      set { _dwBuyAliveNum = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Four repeated fields in two pairs: GroupLog and FormInfo lists for race1 at fields 1 and 2,
  /// the same types for race2 at fields 3 and 4; the field number alone routes each entry to its
  /// list.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckUserGroupLog")]
  public class NGAckUserGroupLog : pb::IExtensible {
    private readonly scg::List<GroupLog> _race1logs = new scg::List<GroupLog>();
    private readonly scg::List<FormInfo> _race1form = new scg::List<FormInfo>();
    private readonly scg::List<GroupLog> _race2logs = new scg::List<GroupLog>();
    private readonly scg::List<FormInfo> _race2form = new scg::List<FormInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"race1logs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<GroupLog> race1logs
    {
      get { return _race1logs; }
    }
      
    [global::ProtoBuf.ProtoMember(2, Name=@"race1form", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<FormInfo> race1form
    {
      get { return _race1form; }
    }
      
    [global::ProtoBuf.ProtoMember(3, Name=@"race2logs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<GroupLog> race2logs
    {
      get { return _race2logs; }
    }
      
    [global::ProtoBuf.ProtoMember(4, Name=@"race2form", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<FormInfo> race2form
    {
      get { return _race2form; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Seven byte scalars, a uint and a repeated STLFUserInfo list; the byte members carry the 0-255
  /// limit of their C# type, while on the wire each is an ordinary varint.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckUserList")]
  public class NGAckUserList : pb::IExtensible {
    /// <summary>
    /// byCityId is field 1 here but field 4 in NGAckSelfInfo, since numbering is per message.
    /// </summary>
    private byte _byCityId = default(byte);
    private byte _byStrongPoint = default(byte);
    /// <summary>
    /// byPage and byMaxPage are separate fields; no relation between them is enforced in this
    /// class.
    /// </summary>
    private byte _byPage = default(byte);
    private byte _byAttackOrDefend = default(byte);
    private byte _byCanStand = default(byte);
    private byte _byMaxPage = default(byte);
    private byte _byStep = default(byte);
    /// <summary>
    /// Field 8, key 0x40; a uint, unlike the byte members around it.
    /// </summary>
    private uint _dwCopyNeedMoeny = default(uint);
    private readonly scg::List<STLFUserInfo> _wUserList = new scg::List<STLFUserInfo>();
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
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"byAttackOrDefend", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte byAttackOrDefend
    {
      get { return _byAttackOrDefend; }
      set { _byAttackOrDefend = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"byCanStand", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte byCanStand
    {
      get { return _byCanStand; }
      set { _byCanStand = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"byMaxPage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte byMaxPage
    {
      get { return _byMaxPage; }
      set { _byMaxPage = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"byStep", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte byStep
    {
      get { return _byStep; }
      set { _byStep = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"dwCopyNeedMoeny", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwCopyNeedMoeny
    {
      get { return _dwCopyNeedMoeny; }
      set { _dwCopyNeedMoeny = value; }
    }
    /// <summary>
    /// Field 9, key 0x4A; STLFUserInfo elements are appended in arrival order.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, Name=@"wUserList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<STLFUserInfo> wUserList
    {
      get { return _wUserList; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Nine optional uint scalars followed by a packed uint list at field 10 and an IdCount list at
  /// field 11.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckWBossBaseInfo")]
  public class NGAckWBossBaseInfo : pb::IExtensible {
    private uint _remainfightcount = default(uint);
    private uint _remainTimeSec = default(uint);
    /// <summary>
    /// hp and orihp are separate fields; each is omitted when 0, so a reader sees 0 both for an hp
    /// of zero and for one never sent.
    /// </summary>
    private uint _hp = default(uint);
    private uint _orihp = default(uint);
    private uint _buytimes = default(uint);
    private uint _lv = default(uint);
    private uint _bossid = default(uint);
    private uint _curDamage = default(uint);
    private uint _curRank = default(uint);
    private readonly scg::List<uint> _heroList = new scg::List<uint>();
    private readonly scg::List<IdCount> _GifList = new scg::List<IdCount>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"remainfightcount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint remainfightcount
    {
      get { return _remainfightcount; }
      set { _remainfightcount = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"remainTimeSec", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint remainTimeSec
    {
      get { return _remainTimeSec; }
      set { _remainTimeSec = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint hp
    {
      get { return _hp; }
      set { _hp = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"orihp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint orihp
    {
      get { return _orihp; }
      set { _orihp = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"buytimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint buytimes
    {
      get { return _buytimes; }
      set { _buytimes = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint lv
    {
      get { return _lv; }
      set { _lv = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"bossid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint bossid
    {
      get { return _bossid; }
      set { _bossid = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"curDamage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint curDamage
    {
      get { return _curDamage; }
      set { _curDamage = value; }
    }
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"curRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint curRank
    {
      get { return _curRank; }
      set { _curRank = value; }
    }
    /// <summary>
    /// Packed under key 0x52 ((10 &lt;&lt; 3) | 2): one length prefix, then the hero values as
    /// back-to-back varints.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, Name=@"heroList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Options = global::ProtoBuf.MemberSerializationOptions.Packed)]
    public scg::List<uint> heroList
    {
      get { return _heroList; }
    }
      
    /// <summary>
    /// Unpacked message list under key 0x5A, one entry per IdCount.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, Name=@"GifList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<IdCount> GifList
    {
      get { return _GifList; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Member-less like NGAckSaveForm; an instance serializes to zero bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckWBSSBuyFightTimes")]
  public class NGAckWBSSBuyFightTimes : pb::IExtensible {
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A uint pageindex at field 1 and a repeated TGetStarRank list at field 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckWBSSDamangeRank")]
  public class NGAckWBSSDamangeRank : pb::IExtensible {
    private uint _pageindex = default(uint);
    private readonly scg::List<TGetStarRank> _getstarrank = new scg::List<TGetStarRank>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pageindex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint pageindex
    {
      get { return _pageindex; }
      set { _pageindex = value; }
    }
    /// <summary>
    /// Key 0x12 per element; element order is the order entries were read or added, with no sorting
    /// in this class.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"getstarrank", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TGetStarRank> getstarrank
    {
      get { return _getstarrank; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One repeated IdCount field, reward, under key 0x0A.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckWBSSReward")]
  public class NGAckWBSSReward : pb::IExtensible {
    private readonly scg::List<IdCount> _reward = new scg::List<IdCount>();
    [global::ProtoBuf.ProtoMember(1, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<IdCount> reward
    {
      get { return _reward; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Three optional uints, commuuid, type and heroid, at fields 1 to 3.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckWearCimelia")]
  public class NGAckWearCimelia : pb::IExtensible {
    private uint _commuuid = default(uint);
    private uint _type = default(uint);
    private uint _heroid = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"commuuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint commuuid
    {
      get { return _commuuid; }
      set { _commuuid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint type
    {
      get { return _type; }
      set { _type = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
  /// Mixes uint and ulong scalars; the two ulong IDs are the only 64-bit members in this file.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckWearEquip")]
  public class NGAckWearEquip : pb::IExtensible {
    private uint _byWearFlag = default(uint);
    /// <summary>
    /// ulong varint: values under 128 take one byte after key 0x10, and the largest value,
    /// 18446744073709551615, takes ten.
    /// </summary>
    private ulong _qwEquipId = default(ulong);
    /// <summary>
    /// Field 3, key 0x18; 0 is omitted, so an absent ID and ID 0 read the same.
    /// </summary>
    private ulong _qwEquipIdTakeOff = default(ulong);
    private uint _dwHeroId = default(uint);
    private uint _dwPostion = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"byWearFlag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint byWearFlag
    {
      get { return _byWearFlag; }
      set { _byWearFlag = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"qwEquipId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong qwEquipId
    {
      get { return _qwEquipId; }
      set { _qwEquipId = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"qwEquipIdTakeOff", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong qwEquipIdTakeOff
    {
      get { return _qwEquipIdTakeOff; }
      set { _qwEquipIdTakeOff = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"dwHeroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwHeroId
    {
      get { return _dwHeroId; }
      set { _dwHeroId = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"dwPostion", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwPostion
    {
      get { return _dwPostion; }
      set { _dwPostion = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One optional uint heroID, the same shape as NGAckTakeOffTheHeroEquip and
  /// NGAckTrialsReliveHero.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckWearHeroAllEquip")]
  public class NGAckWearHeroAllEquip : pb::IExtensible {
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
  /// Two optional uints, dwHeroID and dwFashionID, at fields 1 and 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckWearHeroFashion")]
  public class NGAckWearHeroFashion : pb::IExtensible {
    private uint _dwHeroID = default(uint);
    private uint _dwFashionID = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dwHeroID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwHeroID
    {
      get { return _dwHeroID; }
      set { _dwHeroID = value; }
    }
    /// <summary>
    /// Field 2, key 0x10; bytes that carry only field 1 leave dwFashionID at 0.
    /// </summary>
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
