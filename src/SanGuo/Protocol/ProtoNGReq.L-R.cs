/*
 * Declares protobuf-net message contracts for client requests. Each class holds some mix of
 * optional integer, string, byte-array, nested-message and repeated members, each bound to a fixed
 * field number. A caller builds an instance, sets its properties and passes it to a protobuf-net
 * serializer. The serializer reads the ProtoContract and ProtoMember attributes to decide how each
 * member is encoded. The classes share no state and need no call order: they only carry values,
 * plus an extension store through which protobuf-net can keep fields a contract does not map.
 */
#pragma warning disable 1591, 0612
// NGReq* requests L-R
using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
namespace SanGuo.Protocol {
  
  /// <summary>
  /// The Name given to ProtoContract labels the message in schemas that protobuf-net produces, but
  /// it is not written into the encoded bytes, so a receiver tells messages apart by some other
  /// means than this name. [Serializable] concerns the .NET runtime serializers only; protobuf-net
  /// works from the ProtoContract attribute. The body here is a single optional byte at field 1:
  /// nType = 5 encodes as 08 05, where 08 is field 1 with the varint wire type, and nType = 0
  /// produces an empty body.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqLeagueBossMonsterRank")]
  public class NGReqLeagueBossMonsterRank : pb::IExtensible {
    /// <summary>
    /// The initializer equals the DefaultValue given below, so a message whose field was left out
    /// on the wire reads back the same value as a freshly constructed one.
    /// </summary>
    private byte _nType = default(byte);
    /// <summary>
    /// IsRequired = false together with DefaultValue lets protobuf-net skip the member when it
    /// holds 0. TwosComplement writes the byte as a plain varint, so values from 128 up take two
    /// bytes: 200 becomes C8 01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte nType
    {
      get { return _nType; }
      set { _nType = value; }
    }
    /// <summary>
    /// Holds null until protobuf-net asks for the store with createIfMissing true. At that point
    /// Extensible.GetExtensionObject creates it through the ref and assigns it here, so later calls
    /// return the same store.
    /// </summary>
    private pb::IExtension extensionObject;
    /// <summary>
    /// This is an explicit interface implementation, so the store is reachable only through an
    /// IExtensible reference and does not appear among the message's public members.
    /// </summary>
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One optional byte, named type, at field 1. As with every scalar member in this file, a value
  /// of 0 is not sent, so the receiver cannot tell an explicit 0 from a member that was never set.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqLeagueDonate")]
  public class NGReqLeagueDonate : pb::IExtensible {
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
  /// Two optional varints, byType at field 1 and dwPage at field 2, each omitted when 0. With
  /// byType = 1 and dwPage = 3 the body is 08 01 10 03; 10 is the tag for field 2, computed as (2
  /// &lt;&lt; 3) | 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqLeagueFightRank")]
  public class NGReqLeagueFightRank : pb::IExtensible {
    private byte _byType = default(byte);
    /// <summary>
    /// A uint runs up to 4294967295, which needs five varint bytes. Nothing in this class bounds
    /// the page number.
    /// </summary>
    private uint _dwPage = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"byType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte byType
    {
      get { return _byType; }
      set { _byType = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dwPage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwPage
    {
      get { return _dwPage; }
      set { _dwPage = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Six optional members: five numbers plus a nested NGTCondition at field 3. Every member is
  /// independent, and the class performs no check that a particular operation comes with a
  /// condition or a reason.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqLeagueLeaderOP")]
  public class NGReqLeagueLeaderOP : pb::IExtensible {
    private uint _uid = default(uint);
    private byte _rights = default(byte);
    /// <summary>
    /// Starts null. protobuf-net writes nothing for a null sub-message, and when reading it creates
    /// an NGTCondition only if field 3 is present in the input.
    /// </summary>
    private NGTCondition _condition = null;
    private byte _operation = default(byte);
    private byte _autoAgree = default(byte);
    private byte _reason = default(byte);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rights", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte rights
    {
      get { return _rights; }
      set { _rights = value; }
    }
    /// <summary>
    /// DataFormat.Default on a class-typed member means an embedded, length-delimited message. It
    /// is written as tag 1A (field 3, wire type 2), then a length varint, then NGTCondition's own
    /// encoded fields.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"condition", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public NGTCondition condition
    {
      get { return _condition; }
      set { _condition = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"operation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte operation
    {
      get { return _operation; }
      set { _operation = value; }
    }
    /// <summary>
    /// autoAgree and reason are bytes like rights and operation. Any value from 0 to 255 fits, and
    /// values of 128 or more cost a second varint byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"autoAgree", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte autoAgree
    {
      get { return _autoAgree; }
      set { _autoAgree = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"reason", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte reason
    {
      get { return _reason; }
      set { _reason = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Pairs a page number at field 1 with a version at field 2, both optional uint varints that are
  /// left out when 0. For page = 2 and version = 0 the body is just 08 02.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqLeagueList")]
  public class NGReqLeagueList : pb::IExtensible {
    private uint _page = default(uint);
    /// <summary>
    /// Sent exactly as the caller sets it; this class never compares or changes the value.
    /// </summary>
    private uint _version = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"page", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint page
    {
      get { return _page; }
      set { _page = value; }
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
  /// Carries one repeated uint member. The list field is readonly and the property has no setter,
  /// so callers fill it with Add. On deserialization protobuf-net adds the decoded items into this
  /// same list instance.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqLeagueLobbyInfoOther")]
  public class NGReqLeagueLobbyInfoOther : pb::IExtensible {
    /// <summary>
    /// Created at construction, so dwLeagueId is never null. With no IsPacked option, each id is
    /// written with its own tag: ids 7 and 300 encode as 08 07 08 AC 02, and an empty list writes
    /// nothing.
    /// </summary>
    private readonly scg::List<uint> _dwLeagueId = new scg::List<uint>();
    /// <summary>
    /// No IsRequired or DefaultValue is given because a repeated member has no single default.
    /// Items keep the order they were added in, and duplicates are sent as they are.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"dwLeagueId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public scg::List<uint> dwLeagueId
    {
      get { return _dwLeagueId; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// The only member is a signed int, unlike the uint version members elsewhere in this file.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqLeagueLogList")]
  public class NGReqLeagueLogList : pb::IExtensible {
    /// <summary>
    /// Under TwosComplement a negative int is sign-extended to 64 bits before varint encoding. So
    /// version = -1 takes ten bytes after the tag, while version = 1 takes one.
    /// </summary>
    private int _version = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int version
    {
      get { return _version; }
      set { _version = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Uses the same field numbers and types as NGReqLeagueList. For equal values the two bodies are
  /// therefore byte-for-byte identical, and only their contract names differ.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqLeagueMemberList")]
  public class NGReqLeagueMemberList : pb::IExtensible {
    private uint _page = default(uint);
    private uint _version = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"page", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint page
    {
      get { return _page; }
      set { _page = value; }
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
  /// leagueID at field 1 and a byte operation at field 2. With leagueID = 1001 and operation = 2
  /// the body is 08 E9 07 10 02, because 1001 splits into the 7-bit groups 105 and 7.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqLeagueMemberOP")]
  public class NGReqLeagueMemberOP : pb::IExtensible {
    private uint _leagueID = default(uint);
    private byte _operation = default(byte);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"leagueID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint leagueID
    {
      get { return _leagueID; }
      set { _leagueID = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"operation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte operation
    {
      get { return _operation; }
      set { _operation = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One optional string at field 1, written as UTF-8 behind a length prefix: "abc" becomes 0A 03
  /// 61 62 63. A null value is not written.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqLeagueSetBroad")]
  public class NGReqLeagueSetBroad : pb::IExtensible {
    private string _broad = "";
    /// <summary>
    /// The length prefix counts UTF-8 bytes, not characters. Characters outside ASCII take two to
    /// four bytes each, so the prefix grows faster than the string's Length.
    /// </summary>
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
  /// Three independent uints at fields 1 to 3. Nothing here ties dwGoodsCount to dwGoodsId or
  /// rejects a count of 0, and a count of 0 is simply left off the wire.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqLeagueStoreDistribute")]
  public class NGReqLeagueStoreDistribute : pb::IExtensible {
    private uint _dwUserId = default(uint);
    private uint _dwGoodsId = default(uint);
    private uint _dwGoodsCount = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dwUserId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwUserId
    {
      get { return _dwUserId; }
      set { _dwUserId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dwGoodsId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwGoodsId
    {
      get { return _dwGoodsId; }
      set { _dwGoodsId = value; }
    }
    /// <summary>
    /// dwGoodsCount shares the uint range of the other two members; a count of 128 already needs
    /// two varint bytes, 80 01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dwGoodsCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwGoodsCount
    {
      get { return _dwGoodsCount; }
      set { _dwGoodsCount = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One optional uint, module, at field 1. The same member name and field number appear in
  /// NGReqPullModulePersons, so a value set here encodes to the same bytes as field 1 there.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqLeaveModule")]
  public class NGReqLeaveModule : pb::IExtensible {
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
  /// One optional uint, dwID, at field 1; dwID = 0 leaves the body empty.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqLimitChargeAward")]
  public class NGReqLimitChargeAward : pb::IExtensible {
    private uint _dwID = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dwID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwID
    {
      get { return _dwID; }
      set { _dwID = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Three optional uints at fields 1 to 3. Each one is dropped when 0, so a receiver sees the same
  /// thing whether a member was set to 0 or never set.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqLoginGame")]
  public class NGReqLoginGame : pb::IExtensible {
    private uint _userID = default(uint);
    private uint _sessionID = default(uint);
    /// <summary>
    /// userKey is encoded like the other two members, as a plain varint with no transformation
    /// applied by this class.
    /// </summary>
    private uint _userKey = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"userID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint userID
    {
      get { return _userID; }
      set { _userID = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sessionID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint sessionID
    {
      get { return _sessionID; }
      set { _sessionID = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"userKey", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint userKey
    {
      get { return _userKey; }
      set { _userKey = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Two optional bytes, type at field 1 and useItem at field 2. With type = 1 and useItem = 0 only
  /// 08 01 is sent.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqMagicalBox")]
  public class NGReqMagicalBox : pb::IExtensible {
    private byte _type = default(byte);
    private byte _useItem = default(byte);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte type
    {
      get { return _type; }
      set { _type = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"useItem", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte useItem
    {
      get { return _useItem; }
      set { _useItem = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries one repeated ulong member, which is filled by Add because the property has no setter.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqMailInfo")]
  public class NGReqMailInfo : pb::IExtensible {
    /// <summary>
    /// Each id is a varint, and ulong values of 2^63 or more take ten bytes. Because the list is
    /// not packed, every id also carries a one-byte tag: three ids below 128 make six bytes in all.
    /// </summary>
    private readonly scg::List<ulong> _mailsID = new scg::List<ulong>();
    [global::ProtoBuf.ProtoMember(1, Name=@"mailsID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public scg::List<ulong> mailsID
    {
      get { return _mailsID; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One optional uint, dwType, at field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqMatrixFrom")]
  public class NGReqMatrixFrom : pb::IExtensible {
    private uint _dwType = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dwType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwType
    {
      get { return _dwType; }
      set { _dwType = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One optional uint, mineid, at field 1. NGReqMineLevelUp and NGReqMineUnlock use the same
  /// layout, so the body alone does not tell these three requests apart.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqMineHarvest")]
  public class NGReqMineHarvest : pb::IExtensible {
    private uint _mineid = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mineid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint mineid
    {
      get { return _mineid; }
      set { _mineid = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Same single mineid member at field 1 as NGReqMineHarvest; mineid = 3 encodes as 08 03 in
  /// either class.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqMineLevelUp")]
  public class NGReqMineLevelUp : pb::IExtensible {
    private uint _mineid = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mineid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint mineid
    {
      get { return _mineid; }
      set { _mineid = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Extends the single-mineid layout with a uint type at field 2. mineid = 3 and type = 1 encode
  /// as 08 03 10 01.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqMineSpeedUp")]
  public class NGReqMineSpeedUp : pb::IExtensible {
    private uint _mineid = default(uint);
    private uint _type = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mineid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint mineid
    {
      get { return _mineid; }
      set { _mineid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
  /// Same single mineid member as NGReqMineHarvest and NGReqMineLevelUp, omitted when 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqMineUnlock")]
  public class NGReqMineUnlock : pb::IExtensible {
    private uint _mineid = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mineid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint mineid
    {
      get { return _mineid; }
      set { _mineid = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One optional uint, monsterID, at field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqMonsterDetail")]
  public class NGReqMonsterDetail : pb::IExtensible {
    private uint _monsterID = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"monsterID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
  /// One optional uint, userID, at field 1. It uses the same number and type as userID in
  /// NGReqLoginGame, so for equal ids the bytes match that message's field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqMsgLogoutGame")]
  public class NGReqMsgLogoutGame : pb::IExtensible {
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
  /// One optional uint, version, at field 1. A version of 0 sends an empty body.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqNewArenaMatchList")]
  public class NGReqNewArenaMatchList : pb::IExtensible {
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
  /// zoneId at field 1 and version at field 2, both uints omitted when 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqNewArenaZoneRanks")]
  public class NGReqNewArenaZoneRanks : pb::IExtensible {
    private uint _zoneId = default(uint);
    private uint _version = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"zoneId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint zoneId
    {
      get { return _zoneId; }
      set { _zoneId = value; }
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
  /// officeid at field 1 and officelv at field 2. Field numbers belong to each message separately:
  /// officeid is field 1 here but field 3 in NGReqOfficialPosition.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqOfficeOpen")]
  public class NGReqOfficeOpen : pb::IExtensible {
    private uint _officeid = default(uint);
    private uint _officelv = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"officeid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint officeid
    {
      get { return _officeid; }
      set { _officeid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"officelv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint officelv
    {
      get { return _officelv; }
      set { _officelv = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Three optional uints: type, heroId and officeid at fields 1, 2 and 3. A heroId of 0 is not
  /// sent, so the receiver reads 0 either way.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqOfficialPosition")]
  public class NGReqOfficialPosition : pb::IExtensible {
    private uint _type = default(uint);
    private uint _heroId = default(uint);
    private uint _officeid = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint type
    {
      get { return _type; }
      set { _type = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint heroId
    {
      get { return _heroId; }
      set { _heroId = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"officeid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint officeid
    {
      get { return _officeid; }
      set { _officeid = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One optional byte, costType, at field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqOnceMoreNum")]
  public class NGReqOnceMoreNum : pb::IExtensible {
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
  /// One optional uint, unPveID, at field 1. NGReqOpenLeaguePve has the same layout.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqOnLeaguePveBattleGround")]
  public class NGReqOnLeaguePveBattleGround : pb::IExtensible {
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
  /// Three optional members: unPveID, a ushort bufLen and a raw byte array. A ushort caps bufLen at
  /// 65535, which takes three varint bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqOnLeaguePveBattleSubmit")]
  public class NGReqOnLeaguePveBattleSubmit : pb::IExtensible {
    private uint _unPveID = default(uint);
    /// <summary>
    /// The class keeps bufLen as its own field and never derives it from cBattleBuf.Length. The
    /// bytes field already carries its own length on the wire, so the two values match only when
    /// the caller sets both.
    /// </summary>
    private ushort _bufLen = default(ushort);
    /// <summary>
    /// Starts null, and protobuf-net writes nothing for a null array. A non-null array goes out as
    /// a length-delimited bytes field at field 3 with tag 1A.
    /// </summary>
    private byte[] _cBattleBuf = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unPveID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unPveID
    {
      get { return _unPveID; }
      set { _unPveID = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"bufLen", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ushort))]
    public ushort bufLen
    {
      get { return _bufLen; }
      set { _bufLen = value; }
    }
    /// <summary>
    /// A byte[] with DataFormat.Default is encoded as one bytes field, not as a repeated list of
    /// single bytes. Four bytes of data cost one tag, one length byte and the four data bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"cBattleBuf", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
  /// Two optional uints, type at field 1 and npram at field 2, each dropped when 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqOPBackAll")]
  public class NGReqOPBackAll : pb::IExtensible {
    private uint _type = default(uint);
    private uint _npram = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint type
    {
      get { return _type; }
      set { _type = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"npram", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint npram
    {
      get { return _npram; }
      set { _npram = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One optional uint, unBoxID, at field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqOpenBox")]
  public class NGReqOpenBox : pb::IExtensible {
    private uint _unBoxID = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unBoxID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unBoxID
    {
      get { return _unBoxID; }
      set { _unBoxID = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Three optional uints: boxid, boxindex and count at fields 1 to 3. With boxid = 10, boxindex =
  /// 0 and count = 5 the body is 08 0A 18 05; field 2 is skipped and 18 is the tag for field 3.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqOpenBoxN")]
  public class NGReqOpenBoxN : pb::IExtensible {
    private uint _boxid = default(uint);
    private uint _boxindex = default(uint);
    private uint _count = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"boxid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint boxid
    {
      get { return _boxid; }
      set { _boxid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"boxindex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint boxindex
    {
      get { return _boxindex; }
      set { _boxindex = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
  /// One optional uint, boxID, at field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqOpenChapterBox")]
  public class NGReqOpenChapterBox : pb::IExtensible {
    private uint _boxID = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"boxID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint boxID
    {
      get { return _boxID; }
      set { _boxID = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Same layout as NGReqOnLeaguePveBattleGround: unPveID at field 1, left out when 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqOpenLeaguePve")]
  public class NGReqOpenLeaguePve : pb::IExtensible {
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
  /// One optional uint, pvebosslv, at field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqOpenPveboss")]
  public class NGReqOpenPveboss : pb::IExtensible {
    private uint _pvebosslv = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pvebosslv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint pvebosslv
    {
      get { return _pvebosslv; }
      set { _pvebosslv = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A repeated ulong at field 1 plus a uint operation at field 2. With mails {5, 6} and operation
  /// = 1 the body is 08 05 08 06 10 01.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqOperateMail")]
  public class NGReqOperateMail : pb::IExtensible {
    /// <summary>
    /// The list is readonly and created at construction, so mails is never null and is filled by
    /// Add. Each entry carries its own tag because the member is not packed.
    /// </summary>
    private readonly scg::List<ulong> _mails = new scg::List<ulong>();
    private uint _operation = default(uint);
    [global::ProtoBuf.ProtoMember(1, Name=@"mails", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public scg::List<ulong> mails
    {
      get { return _mails; }
    }
      
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"operation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint operation
    {
      get { return _operation; }
      set { _operation = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One optional uint, type, at field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqPaySumDaysInfo")]
  public class NGReqPaySumDaysInfo : pb::IExtensible {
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
  /// One optional uint, reportid, at field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqPeakednessFightReport")]
  public class NGReqPeakednessFightReport : pb::IExtensible {
    private uint _reportid = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"reportid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint reportid
    {
      get { return _reportid; }
      set { _reportid = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One optional uint, reporttype, at field 1. NGReqPraiseCommentReport and
  /// NGReqPraiseCommentReward share this exact layout, so the body does not distinguish among the
  /// three.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqPraiseCommentInfo")]
  public class NGReqPraiseCommentInfo : pb::IExtensible {
    private uint _reporttype = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"reporttype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint reporttype
    {
      get { return _reporttype; }
      set { _reporttype = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Same reporttype member at field 1 as NGReqPraiseCommentInfo; reporttype = 2 encodes as 08 02
  /// here too.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqPraiseCommentReport")]
  public class NGReqPraiseCommentReport : pb::IExtensible {
    private uint _reporttype = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"reporttype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint reporttype
    {
      get { return _reporttype; }
      set { _reporttype = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Same single reporttype layout again, omitted when 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqPraiseCommentReward")]
  public class NGReqPraiseCommentReward : pb::IExtensible {
    private uint _reporttype = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"reporttype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint reporttype
    {
      get { return _reporttype; }
      set { _reporttype = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One optional uint, version, at field 1, with the same encoding as NGReqNewArenaMatchList.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqProLeagueList")]
  public class NGReqProLeagueList : pb::IExtensible {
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
  /// module at field 1 and count at field 2. A count of 0 is left off the wire, so the receiver
  /// reads the same 0 it would get if count were never set.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqPullModulePersons")]
  public class NGReqPullModulePersons : pb::IExtensible {
    private uint _module = default(uint);
    private uint _count = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"module", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint module
    {
      get { return _module; }
      set { _module = value; }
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
  /// One optional uint, count, at field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqPullOfflinePersons")]
  public class NGReqPullOfflinePersons : pb::IExtensible {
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
  /// chapterID and sceneID as uints at fields 1 and 2, plus a ushort count at field 3. Declaring
  /// count as a ushort limits it to 65535 on the sending side only, because the wire carries a
  /// plain varint.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqPVESweep")]
  public class NGReqPVESweep : pb::IExtensible {
    private uint _chapterID = default(uint);
    private uint _sceneID = default(uint);
    private ushort _count = default(ushort);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"chapterID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint chapterID
    {
      get { return _chapterID; }
      set { _chapterID = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sceneID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint sceneID
    {
      get { return _sceneID; }
      set { _sceneID = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
  /// One optional uint, index, at field 1; index = 0 produces an empty body.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqRace1Summary")]
  public class NGReqRace1Summary : pb::IExtensible {
    private uint _index = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint index
    {
      get { return _index; }
      set { _index = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A byte type at field 1 and a uint range, from and to, at fields 2 and 3. type is meant to hold
  /// one of the Ranktype constants below.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqRankList")]
  public class NGReqRankList : pb::IExtensible {
    private byte _type = default(byte);
    private uint _from = default(uint);
    private uint _to = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// from and to are independent uints. Nothing in the class orders them or checks that from is
    /// at most to, and a from of 0 is not written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"from", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint from
    {
      get { return _from; }
      set { _from = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"to", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint to
    {
      get { return _to; }
      set { _to = value; }
    }
    // Rank types, numbered as ModuleJumpManager.MODULE.ID_MODULE_RANK1..14 that RankProxy pairs each with.
    public const int Ranktype_summaryCOMBAT = 1;
    /// <summary>
    /// The constants are not ProtoMember members, so they add nothing to the encoded message. Being
    /// compile-time ints within byte range, they convert implicitly, so req.type = Ranktype_ARENA
    /// sets type to 5 without a cast.
    /// </summary>
    public const int Ranktype_summaryLEVEL = 2;
    public const int Ranktype_summaryWINCUR = 3;
    public const int Ranktype_summaryWINMAX = 4;
    public const int Ranktype_ARENA = 5;
    public const int Ranktype_ARENACdChallenge = 6;
    public const int Ranktype_ARENALeaderCity = 7;
    public const int Ranktype_ARENALeaderCityPrevious = 8;
    public const int Ranktype_ARENALeaderCityNow = 9;
    /// <summary>
    /// Values 10 to 14 continue the sequence without gaps, and each still fits in one varint byte:
    /// 14 encodes as 08 0E.
    /// </summary>
    public const int Ranktype_RANKS2_ALL = 10;
    public const int Ranktype_RANKS2_RES = 11;
    public const int Ranktype_RANKS2_CAMP_ADM = 12;
    public const int Ranktype_RANKS2_CURR_ADM = 13;
    public const int Ranktype_RANKS2_PAST_ADM = 14;
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One optional ushort, nShopType, at field 1. NGReqResetShopBuyCount declares its shop type as a
  /// uint, but both are varints, so the bytes match for any value up to 65535.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqRefreshShopList")]
  public class NGReqRefreshShopList : pb::IExtensible {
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
  /// One optional uint, relicsid, at field 1. NGReqRelicsUnlock uses the same layout.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqRelicsGrade")]
  public class NGReqRelicsGrade : pb::IExtensible {
    private uint _relicsid = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"relicsid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint relicsid
    {
      get { return _relicsid; }
      set { _relicsid = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// relicsid at field 1 and count at field 2. relicsid = 4 and count = 1 encode as 08 04 10 01.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqRelicsStrond")]
  public class NGReqRelicsStrond : pb::IExtensible {
    private uint _relicsid = default(uint);
    private uint _count = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"relicsid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint relicsid
    {
      get { return _relicsid; }
      set { _relicsid = value; }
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
  /// Same single relicsid member at field 1 as NGReqRelicsGrade.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqRelicsUnlock")]
  public class NGReqRelicsUnlock : pb::IExtensible {
    private uint _relicsid = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"relicsid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint relicsid
    {
      get { return _relicsid; }
      set { _relicsid = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One optional string at field 1, length-prefixed UTF-8 like NGReqLeagueSetBroad. The whole text
  /// goes as one field, and nothing here limits its length beyond what the receiver accepts.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqReportDeviceInfo")]
  public class NGReqReportDeviceInfo : pb::IExtensible {
    private string _allInfo = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"allInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string allInfo
    {
      get { return _allInfo; }
      set { _allInfo = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One optional byte, pointid, at field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqReportGuildPoint")]
  public class NGReqReportGuildPoint : pb::IExtensible {
    private byte _pointid = default(byte);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pointid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte pointid
    {
      get { return _pointid; }
      set { _pointid = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One optional uint, unCurLottery, at field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqRequestLottery")]
  public class NGReqRequestLottery : pb::IExtensible {
    private uint _unCurLottery = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unCurLottery", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unCurLottery
    {
      get { return _unCurLottery; }
      set { _unCurLottery = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One optional uint, unShopType, at field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqResetShopBuyCount")]
  public class NGReqResetShopBuyCount : pb::IExtensible {
    private uint _unShopType = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unShopType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unShopType
    {
      get { return _unShopType; }
      set { _unShopType = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A session uint at field 1, a byte flag at field 2 and a repeated embedded message at field 3.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqRoleFormsInfo")]
  public class NGReqRoleFormsInfo : pb::IExtensible {
    private uint _dwSessionId = default(uint);
    private byte _byShowInfoOnly = default(byte);
    /// <summary>
    /// The list is readonly and filled by Add. Each RoleFormReqForms item is written as its own
    /// length-delimited sub-message with tag 1A, so three items produce three tag-length-body
    /// groups.
    /// </summary>
    private readonly scg::List<RoleFormReqForms> _vecUserId = new scg::List<RoleFormReqForms>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dwSessionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwSessionId
    {
      get { return _dwSessionId; }
      set { _dwSessionId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"byShowInfoOnly", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte byShowInfoOnly
    {
      get { return _byShowInfoOnly; }
      set { _byShowInfoOnly = value; }
    }
    /// <summary>
    /// DataFormat.Default here applies to each list item, giving nested messages rather than
    /// scalars; an empty list writes no field 3 at all.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"vecUserId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<RoleFormReqForms> vecUserId
    {
      get { return _vecUserId; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A repeated uint at field 1, then dwModuleId at field 2 and sessionId at field 3. roleIds {1,
  /// 2} with sessionId = 9 encodes as 08 01 08 02 18 09, with field 2 skipped.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqRolesFormInfo")]
  public class NGReqRolesFormInfo : pb::IExtensible {
    private readonly scg::List<uint> _roleIds = new scg::List<uint>();
    private uint _dwModuleId = default(uint);
    private uint _sessionId = default(uint);
    [global::ProtoBuf.ProtoMember(1, Name=@"roleIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public scg::List<uint> roleIds
    {
      get { return _roleIds; }
    }
      
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dwModuleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwModuleId
    {
      get { return _dwModuleId; }
      set { _dwModuleId = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"sessionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint sessionId
    {
      get { return _sessionId; }
      set { _sessionId = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A repeated uint at field 1 and sessionId at field 2. In NGReqRolesFormInfo sessionId is field
  /// 3, so the two bodies differ even for equal values.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqRolesShowInfo")]
  public class NGReqRolesShowInfo : pb::IExtensible {
    private readonly scg::List<uint> _roleIds = new scg::List<uint>();
    private uint _sessionId = default(uint);
    [global::ProtoBuf.ProtoMember(1, Name=@"roleIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public scg::List<uint> roleIds
    {
      get { return _roleIds; }
    }
      
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sessionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint sessionId
    {
      get { return _sessionId; }
      set { _sessionId = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Here each backing field sits next to its property, unlike the other classes. Declaration order
  /// has no effect on the wire; only the field numbers 1 to 4 in the ProtoMember attributes do.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqRoomCreate")]
  public class NGReqRoomCreate : pb::IExtensible {
    private uint _bossid = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"bossid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint bossid
    {
      get { return _bossid; }
      set { _bossid = value; }
    }
    private uint _limitlv = default(uint);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"limitlv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint limitlv
    {
      get { return _limitlv; }
      set { _limitlv = value; }
    }
    /// <summary>
    /// showinLobby is a byte, so it can hold any value from 0 to 255, and 0 is omitted like every
    /// other default.
    /// </summary>
    private byte _showinLobby = default(byte);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"showinLobby", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte showinLobby
    {
      get { return _showinLobby; }
      set { _showinLobby = value; }
    }
    private uint _advanceID = default(uint);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"advanceID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint advanceID
    {
      get { return _advanceID; }
      set { _advanceID = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// roomId at field 1 and bossid at field 2, both uints left out when 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqRoomJoin")]
  public class NGReqRoomJoin : pb::IExtensible {
    private uint _roomId = default(uint);
    private uint _bossid = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roomId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint roomId
    {
      get { return _roomId; }
      set { _roomId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"bossid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint bossid
    {
      get { return _bossid; }
      set { _bossid = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// uid at field 1 and a byte forbbiden at field 2. uid = 300 with forbbiden = 1 encodes as 08 AC
  /// 02 10 01.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqRoomKick")]
  public class NGReqRoomKick : pb::IExtensible {
    private uint _uid = default(uint);
    private byte _forbbiden = default(byte);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"forbbiden", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte forbbiden
    {
      get { return _forbbiden; }
      set { _forbbiden = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// bossid at field 1 and a byte refresh at field 2. A refresh of 0 is not sent.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqRoomList")]
  public class NGReqRoomList : pb::IExtensible {
    private uint _bossid = default(uint);
    private byte _refresh = default(byte);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"bossid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint bossid
    {
      get { return _bossid; }
      set { _bossid = value; }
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
  /// One optional byte, status, at field 1. status = 0 and an unset status give the same empty
  /// body.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqRoomReady")]
  public class NGReqRoomReady : pb::IExtensible {
    private byte _status = default(byte);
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
  /// One repeated uint, roomids, at field 1, unpacked and filled by Add. An empty list sends an
  /// empty body.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqRoomSummary")]
  public class NGReqRoomSummary : pb::IExtensible {
    private readonly scg::List<uint> _roomids = new scg::List<uint>();
    [global::ProtoBuf.ProtoMember(1, Name=@"roomids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public scg::List<uint> roomids
    {
      get { return _roomids; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
