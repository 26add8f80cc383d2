#pragma warning disable 1591, 0612
// NGAck* answers M-R
using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
namespace SanGuo.Protocol {
  
  /// <summary>
  /// Pairs a signed type code with a list of NGTMagicalBoxIdCount entries. The list is written as
  /// one length-delimited record per entry under tag 2, in list order.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckMagicalBox")]
  public class NGAckMagicalBox : pb::IExtensible {
    /// <summary>
    /// _type is the only signed int field among these classes. With TwosComplement, a negative
    /// value such as -1 is sign-extended to 64 bits and costs ten bytes on the wire, while 5 costs
    /// one byte.
    /// </summary>
    private int _type = default(int);
    /// <summary>
    /// Readonly and created at construction, so vecItemInfo is never null. An absent tag 2 leaves
    /// it empty, and deserializing into an instance that already holds entries appends to them
    /// rather than replacing them.
    /// </summary>
    private readonly scg::List<NGTMagicalBoxIdCount> _vecItemInfo = new scg::List<NGTMagicalBoxIdCount>();
    /// <summary>
    /// IsRequired = false together with DefaultValue(0) means a type of 0 is not written at all. A
    /// reader therefore cannot tell an explicit 0 from a missing field; both decode as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// Repeated fields carry no IsRequired or DefaultValue, because an empty list simply produces
    /// no bytes for tag 2.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"vecItemInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<NGTMagicalBoxIdCount> vecItemInfo
    {
      // Only a getter is exposed, so callers fill or reset the collection with Add and Clear; they
      // cannot assign a new list.
      get { return _vecItemInfo; }
    }
      
    /// <summary>
    /// Holds unknown-tag data captured during deserialization. It stays null until protobuf-net
    /// requests it with createIfMissing set.
    /// </summary>
    private pb::IExtension extensionObject;
    /// <summary>
    /// Implements IExtensible by passing the backing field by reference to
    /// Extensible.GetExtensionObject. That call creates the store on demand when createIfMissing is
    /// true; otherwise it returns whatever is already there, possibly null. This is what lets
    /// fields this class does not declare survive a read-then-write round trip.
    /// </summary>
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Six unsigned optional values at tags 1 through 6. The serializer writes them in tag order,
  /// whatever order the backing fields are declared in.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckMagicalBoxInfo")]
  public class NGAckMagicalBoxInfo : pb::IExtensible {
    /// <summary>
    /// The name silverOneToal is used as it stands, and the ProtoMember Name repeats it. Only tag 1
    /// travels on the wire, so renaming the property leaves the encoding unchanged, but changing
    /// the tag does not.
    /// </summary>
    private uint _silverOneToal = default(uint);
    private uint _silverRemainTimes = default(uint);
    private uint _diamRemainTimes = default(uint);
    /// <summary>
    /// Varint size grows with magnitude. A freeSilverSeconds of 90 fits in one byte, 3600 needs
    /// two, and 86400 needs three, because 86400 lies between 2^14 and 2^21.
    /// </summary>
    private uint _freeSilverSeconds = default(uint);
    private uint _freeDiamSeconds = default(uint);
    /// <summary>
    /// diaFirstFree follows the same rule as its neighbours: 0 is skipped on write, and a missing
    /// tag 6 reads back as 0.
    /// </summary>
    private uint _diaFirstFree = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"silverOneToal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint silverOneToal
    {
      get { return _silverOneToal; }
      set { _silverOneToal = value; }
    }
    /// <summary>
    /// silverRemainTimes and diamRemainTimes are separate counters at tags 2 and 3. The class never
    /// relates them to each other or to silverOneToal.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"silverRemainTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint silverRemainTimes
    {
      get { return _silverRemainTimes; }
      set { _silverRemainTimes = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"diamRemainTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint diamRemainTimes
    {
      get { return _diamRemainTimes; }
      set { _diamRemainTimes = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"freeSilverSeconds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint freeSilverSeconds
    {
      get { return _freeSilverSeconds; }
      set { _freeSilverSeconds = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"freeDiamSeconds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint freeDiamSeconds
    {
      get { return _freeDiamSeconds; }
      set { _freeDiamSeconds = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"diaFirstFree", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint diaFirstFree
    {
      get { return _diaFirstFree; }
      set { _diaFirstFree = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries only a repeated NGTMailEntity field. Each entry is written as its own tag 1 record, so
  /// an empty mails list makes the whole message zero bytes long unless extension data is attached.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckMailInfo")]
  public class NGAckMailInfo : pb::IExtensible {
    /// <summary>
    /// Entries are appended as tag 1 records are read, so the list keeps the order in which they
    /// appeared on the wire.
    /// </summary>
    private readonly scg::List<NGTMailEntity> _mails = new scg::List<NGTMailEntity>();
    /// <summary>
    /// The elements are full messages, so this field cannot be packed. Each NGTMailEntity is framed
    /// by its own key byte and length prefix.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"mails", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<NGTMailEntity> mails
    {
      get { return _mails; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries mail ids as 64-bit unsigned varints under one packed tag, unlike NGAckMailInfo, which
  /// sends whole NGTMailEntity messages.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckMailList")]
  public class NGAckMailList : pb::IExtensible {
    private readonly scg::List<ulong> _mailsID = new scg::List<ulong>();
    /// <summary>
    /// Packed writes every id in one length-delimited block. Ids 1, 2 and 3 become key 0x0A, length
    /// 3, then bytes 01 02 03: five bytes in total instead of six unpacked. Protobuf readers accept
    /// either layout for a repeated scalar, so decoding does not depend on whether the sender
    /// packed.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"mailsID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Options = global::ProtoBuf.MemberSerializationOptions.Packed)]
    public scg::List<ulong> mailsID
    {
      // A ulong id near the top of its range, such as 2^63, takes ten varint bytes, so large ids
      // grow the packed block quickly.
      get { return _mailsID; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// roomId at tag 1 and bossid at tag 2. NGAckRoomInfo opens with the same two tags and types, so
  /// NGAckRoomInfo bytes read as this class yield these two values and leave tags 3 to 10 in the
  /// extension object.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckMatchInfo")]
  public class NGAckMatchInfo : pb::IExtensible {
    /// <summary>
    /// Here each backing field is declared beside its property rather than grouped at the top.
    /// Declaration order has no effect on the encoding, which follows tag numbers.
    /// </summary>
    private uint _roomId = default(uint);
    /// <summary>
    /// A roomId of 0 cannot be told apart from a missing room id after decoding, since 0 is never
    /// written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roomId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint roomId
    {
      get { return _roomId; }
      set { _roomId = value; }
    }
    private uint _bossid = default(uint);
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
  /// Wraps a nested NGReqSaveCamp message together with two unsigned values. The nested message
  /// travels length-delimited under tag 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckMatrixFrom")]
  public class NGAckMatrixFrom : pb::IExtensible {
    /// <summary>
    /// _heros starts null, and with DefaultValue(null) it is omitted entirely while unset. After
    /// reading, it stays null if tag 1 was absent, so check it before dereferencing.
    /// </summary>
    private NGReqSaveCamp _heros = null;
    /// <summary>
    /// dwType and dwGiftId are independent optional varints at tags 2 and 3. Either can be 0, and
    /// therefore absent, without affecting the other.
    /// </summary>
    private uint _dwType = default(uint);
    private uint _dwGiftId = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"heros", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public NGReqSaveCamp heros
    {
      // The getter returns the stored reference directly, so edits made through it change the
      // message that will be serialized.
      get { return _heros; }
      set { _heros = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dwType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwType
    {
      get { return _dwType; }
      set { _dwType = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dwGiftId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwGiftId
    {
      get { return _dwGiftId; }
      set { _dwGiftId = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A mine id with an unsigned harvesttime. NGAckMineUnlock declares identical tags, types and
  /// names, so the encoded bodies of the two classes cannot be told apart from the bytes alone.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckMineHarvest")]
  public class NGAckMineHarvest : pb::IExtensible {
    private uint _mineid = default(uint);
    /// <summary>
    /// If harvesttime holds a value like 1,500,000,000, it needs five varint bytes, the most a uint
    /// can take; values under 128 need one.
    /// </summary>
    private uint _harvesttime = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mineid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint mineid
    {
      get { return _mineid; }
      set { _mineid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"harvesttime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint harvesttime
    {
      get { return _harvesttime; }
      set { _harvesttime = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Same shape as NGAckMineHarvest except that tag 2 is endtime. Because only tags travel, a
  /// reader of either class accepts the other's bytes and puts tag 2 into its own second property.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckMineLevelUp")]
  public class NGAckMineLevelUp : pb::IExtensible {
    private uint _mineid = default(uint);
    private uint _endtime = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mineid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint mineid
    {
      get { return _mineid; }
      set { _mineid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"endtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint endtime
    {
      get { return _endtime; }
      set { _endtime = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A single repeated NewCampResData field. Each element is a separate length-delimited record
  /// under tag 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckMineList")]
  public class NGAckMineList : pb::IExtensible {
    /// <summary>
    /// Starts empty and is never reassigned, so an absent field and an empty list look the same
    /// after decoding.
    /// </summary>
    private readonly scg::List<NewCampResData> _list = new scg::List<NewCampResData>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<NewCampResData> list
    {
      get { return _list; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// mineid and speedtime at tags 1 and 2, each omitted from the output when 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckMineSpeedUp")]
  public class NGAckMineSpeedUp : pb::IExtensible {
    private uint _mineid = default(uint);
    private uint _speedtime = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mineid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint mineid
    {
      get { return _mineid; }
      set { _mineid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"speedtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint speedtime
    {
      get { return _speedtime; }
      set { _speedtime = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Identical layout to NGAckMineHarvest: mineid at tag 1 and harvesttime at tag 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckMineUnlock")]
  public class NGAckMineUnlock : pb::IExtensible {
    private uint _mineid = default(uint);
    private uint _harvesttime = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mineid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint mineid
    {
      get { return _mineid; }
      set { _mineid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"harvesttime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint harvesttime
    {
      get { return _harvesttime; }
      set { _harvesttime = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Mixes scalars with a repeated HeroHP list. The list's tag 2 sits between monsterID at tag 1
  /// and power and speed at tags 3 and 4, and the writer emits all of them in that tag order.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckMonsterDetail")]
  public class NGAckMonsterDetail : pb::IExtensible {
    private uint _monsterID = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"monsterID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint monsterID
    {
      get { return _monsterID; }
      set { _monsterID = value; }
    }
    /// <summary>
    /// Each HeroHP element becomes one tag 2 record, and reading appends them in arrival order.
    /// </summary>
    private readonly scg::List<HeroHP> _heros = new scg::List<HeroHP>();
    [global::ProtoBuf.ProtoMember(2, Name=@"heros", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<HeroHP> heros
    {
      get { return _heros; }
    }
    /// <summary>
    /// power, like speed below it, is dropped from the output when 0 and reads back as 0 when
    /// absent.
    /// </summary>
    private uint _power = default(uint);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint power
    {
      get { return _power; }
      set { _power = value; }
    }
    private uint _speed = default(uint);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"speed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint speed
    {
      get { return _speed; }
      set { _speed = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Six optional unsigned scalars at tags 1 to 6, followed by a repeated NGTArenaRankUid list at
  /// tag 7. All backing fields are declared before the properties.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckNewArenaMatchList")]
  public class NGAckNewArenaMatchList : pb::IExtensible {
    /// <summary>
    /// version is a plain unsigned varint; the class neither compares nor interprets it.
    /// </summary>
    private uint _version = default(uint);
    private uint _rank = default(uint);
    private uint _zone = default(uint);
    private uint _leftFightTimes = default(uint);
    private uint _payTimes = default(uint);
    /// <summary>
    /// byRankDown uses the same optional varint rule as the other scalars, so 0 and absent are the
    /// same.
    /// </summary>
    private uint _byRankDown = default(uint);
    /// <summary>
    /// targets keeps the order in which NGTArenaRankUid records arrive under tag 7.
    /// </summary>
    private readonly scg::List<NGTArenaRankUid> _targets = new scg::List<NGTArenaRankUid>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint version
    {
      get { return _version; }
      set { _version = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"zone", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint zone
    {
      get { return _zone; }
      set { _zone = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"leftFightTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint leftFightTimes
    {
      get { return _leftFightTimes; }
      set { _leftFightTimes = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"payTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint payTimes
    {
      get { return _payTimes; }
      set { _payTimes = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"byRankDown", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint byRankDown
    {
      get { return _byRankDown; }
      set { _byRankDown = value; }
    }
    [global::ProtoBuf.ProtoMember(7, Name=@"targets", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<NGTArenaRankUid> targets
    {
      get { return _targets; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A zone id and a version, plus a packed list of unsigned role values under tag 3.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckNewZoneRanks")]
  public class NGAckNewZoneRanks : pb::IExtensible {
    private uint _zoneId = default(uint);
    private uint _version = default(uint);
    /// <summary>
    /// This is a list of plain uint values, not messages, and that scalar element type is what
    /// allows the Packed option on tag 3.
    /// </summary>
    private readonly scg::List<uint> _roles = new scg::List<uint>();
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
    /// <summary>
    /// Four roles 1, 200, 3 and 70000 pack into one block of 1 + 2 + 1 + 3 = 7 payload bytes,
    /// written after the key byte and a length of 7.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"roles", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Options = global::ProtoBuf.MemberSerializationOptions.Packed)]
    public scg::List<uint> roles
    {
      get { return _roles; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Prestige level and experience at tags 1 and 2, then a repeated officelist at tag 3.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckOfficeInfo")]
  public class NGAckOfficeInfo : pb::IExtensible {
    /// <summary>
    /// prestigelv is tag 1 here but tag 4 in NGAckOfficeOpen, and prestigeexp is tag 2 here but tag
    /// 3 there. Keep each class's tags as declared; do not copy them from one class to the other.
    /// </summary>
    private uint _prestigelv = default(uint);
    private uint _prestigeexp = default(uint);
    /// <summary>
    /// officelist is a message type used as the list element, so each entry is its own
    /// length-delimited tag 3 record.
    /// </summary>
    private readonly scg::List<officelist> _officiallist = new scg::List<officelist>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"prestigelv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint prestigelv
    {
      get { return _prestigelv; }
      set { _prestigelv = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"prestigeexp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint prestigeexp
    {
      get { return _prestigeexp; }
      set { _prestigeexp = value; }
    }
    [global::ProtoBuf.ProtoMember(3, Name=@"officiallist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<officelist> officiallist
    {
      get { return _officiallist; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Four optional unsigned values at tags 1 to 4. officeid and officelv come first, then the
  /// prestige pair, in the reverse order from NGAckOfficeInfo.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckOfficeOpen")]
  public class NGAckOfficeOpen : pb::IExtensible {
    private uint _officeid = default(uint);
    private uint _officelv = default(uint);
    private uint _prestigeexp = default(uint);
    private uint _prestigelv = default(uint);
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
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"prestigeexp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint prestigeexp
    {
      get { return _prestigeexp; }
      set { _prestigeexp = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"prestigelv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint prestigelv
    {
      get { return _prestigelv; }
      set { _prestigelv = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// An office id, a type code and a hero id, all unsigned and optional. A type of 0 is not sent
  /// but still decodes as 0, because zero and absence coincide.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckOfficialPosition")]
  public class NGAckOfficialPosition : pb::IExtensible {
    private uint _officeid = default(uint);
    private uint _type = default(uint);
    private uint _heroId = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"officeid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint officeid
    {
      get { return _officeid; }
      set { _officeid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint type
    {
      get { return _type; }
      set { _type = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint heroId
    {
      get { return _heroId; }
      set { _heroId = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Opens with a repeated TOnlineRewardRecord list at tag 1, followed by two unsigned scalars.
  /// Since the list has the lowest tag, its records are written before either scalar.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckOnlineRewardBaseInfo")]
  public class NGAckOnlineRewardBaseInfo : pb::IExtensible {
    private readonly scg::List<TOnlineRewardRecord> _RecordList = new scg::List<TOnlineRewardRecord>();
    /// <summary>
    /// The name unRemianTimeOutSec is kept exactly as declared, in the ProtoMember Name as well.
    /// </summary>
    private uint _unRemianTimeOutSec = default(uint);
    private uint _unGetLastTime = default(uint);
    [global::ProtoBuf.ProtoMember(1, Name=@"RecordList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TOnlineRewardRecord> RecordList
    {
      get { return _RecordList; }
    }
      
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"unRemianTimeOutSec", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unRemianTimeOutSec
    {
      get { return _unRemianTimeOutSec; }
      set { _unRemianTimeOutSec = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"unGetLastTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unGetLastTime
    {
      get { return _unGetLastTime; }
      set { _unGetLastTime = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A type code and an npram value at tags 1 and 2, both uint and omitted when 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckOPBackAll")]
  public class NGAckOPBackAll : pb::IExtensible {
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
  /// Holds only a boxdroplist of IdCount entries under tag 1, so an empty list yields an empty
  /// message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckOpenBoxN")]
  public class NGAckOpenBoxN : pb::IExtensible {
    private readonly scg::List<IdCount> _boxdroplist = new scg::List<IdCount>();
    [global::ProtoBuf.ProtoMember(1, Name=@"boxdroplist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<IdCount> boxdroplist
    {
      get { return _boxdroplist; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A packed list of 64-bit mail ids at tag 1 and an operation code at tag 2. Tag 1 has the same
  /// packed ulong layout as in NGAckMailList, so an NGAckMailList reader decodes these ids and
  /// keeps operation as extension data.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckOperateMail")]
  public class NGAckOperateMail : pb::IExtensible {
    private readonly scg::List<ulong> _mails = new scg::List<ulong>();
    private uint _operation = default(uint);
    [global::ProtoBuf.ProtoMember(1, Name=@"mails", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Options = global::ProtoBuf.MemberSerializationOptions.Packed)]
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
  /// A boss id with a repeated list of NGTDrop rewards at tag 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckPassBoss")]
  public class NGAckPassBoss : pb::IExtensible {
    private uint _bossid = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"bossid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint bossid
    {
      get { return _bossid; }
      set { _bossid = value; }
    }
    /// <summary>
    /// rewards is read-only, so a second deserialization into the same instance adds the new drops
    /// after the old ones rather than replacing them.
    /// </summary>
    private readonly scg::List<NGTDrop> _rewards = new scg::List<NGTDrop>();
    [global::ProtoBuf.ProtoMember(2, Name=@"rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<NGTDrop> rewards
    {
      get { return _rewards; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Two unsigned status values at tags 1 and 2. Because 0 is the declared default, a status of 0
  /// is never transmitted, and the receiver gets it from the field initializer.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckPayOpen")]
  public class NGAckPayOpen : pb::IExtensible {
    private uint _status = default(uint);
    private uint _cdkystatus = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint status
    {
      get { return _status; }
      set { _status = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"cdkystatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint cdkystatus
    {
      get { return _cdkystatus; }
      set { _cdkystatus = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A single repeated TChargeStatus list at tag 1; there are no scalar fields.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckPayStatus")]
  public class NGAckPayStatus : pb::IExtensible {
    private readonly scg::List<TChargeStatus> _data = new scg::List<TChargeStatus>();
    [global::ProtoBuf.ProtoMember(1, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TChargeStatus> data
    {
      get { return _data; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A single repeated TPaySumDaySta list at tag 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckPaySumDaysInfo")]
  public class NGAckPaySumDaysInfo : pb::IExtensible {
    private readonly scg::List<TPaySumDaySta> _rewardlist = new scg::List<TPaySumDaySta>();
    [global::ProtoBuf.ProtoMember(1, Name=@"rewardlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TPaySumDaySta> rewardlist
    {
      get { return _rewardlist; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries an opaque byte array and a uid. The bytes pass through as a length-delimited field,
  /// and the class never looks inside them.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckPeakednessFightReport")]
  public class NGAckPeakednessFightReport : pb::IExtensible {
    /// <summary>
    /// report defaults to null and, with DefaultValue(null), is left out of the output while null.
    /// A decoded message without tag 1 leaves it null, so check for null before reading its Length.
    /// </summary>
    private byte[] _report = null;
    private uint _defuid = default(uint);
    /// <summary>
    /// DataFormat.Default on a byte[] writes a varint length followed by the raw bytes. A 300-byte
    /// report costs one key byte, two length bytes and the 300 payload bytes, 303 in all.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"report", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] report
    {
      get { return _report; }
      // The setter stores the caller's array reference as it is, so later changes to that array
      // show up in the message.
      set { _report = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"defuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint defuid
    {
      get { return _defuid; }
      set { _defuid = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// status, reporttype and level at tags 1 to 3. reporttype appears alone at tag 1 in
  /// NGAckPraiseCommentReport and NGAckPraiseCommentReward, but here it is tag 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckPraiseCommentInfo")]
  public class NGAckPraiseCommentInfo : pb::IExtensible {
    private uint _status = default(uint);
    private uint _reporttype = default(uint);
    private uint _level = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint status
    {
      get { return _status; }
      set { _status = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reporttype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint reporttype
    {
      get { return _reporttype; }
      set { _reporttype = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
  /// A single reporttype at tag 1. NGAckPraiseCommentReward has exactly the same layout, so equal
  /// values give equal bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckPraiseCommentReport")]
  public class NGAckPraiseCommentReport : pb::IExtensible {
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
  /// Same one-field layout as NGAckPraiseCommentReport; a reporttype of 0 produces an empty
  /// message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckPraiseCommentReward")]
  public class NGAckPraiseCommentReward : pb::IExtensible {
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
  /// Five optional unsigned values, state, openTime, join, mode and loop, at tags 1 to 5. When all
  /// of them are 0, the encoded message is empty.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckProgress")]
  public class NGAckProgress : pb::IExtensible {
    private uint _state = default(uint);
    /// <summary>
    /// openTime is stored as a plain uint with no conversion. Any interpretation as a time is left
    /// to the reader.
    /// </summary>
    private uint _openTime = default(uint);
    private uint _join = default(uint);
    private uint _mode = default(uint);
    private uint _loop = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint state
    {
      get { return _state; }
      set { _state = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"openTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint openTime
    {
      get { return _openTime; }
      set { _openTime = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"join", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint join
    {
      get { return _join; }
      set { _join = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"mode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint mode
    {
      get { return _mode; }
      set { _mode = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"loop", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint loop
    {
      get { return _loop; }
      set { _loop = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A version number at tag 1 with a repeated NGTLeagueSummary list at tag 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckProLeagueList")]
  public class NGAckProLeagueList : pb::IExtensible {
    private uint _version = default(uint);
    private readonly scg::List<NGTLeagueSummary> _leagueList = new scg::List<NGTLeagueSummary>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint version
    {
      get { return _version; }
      set { _version = value; }
    }
    [global::ProtoBuf.ProtoMember(2, Name=@"leagueList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<NGTLeagueSummary> leagueList
    {
      get { return _leagueList; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A repeated PersonInfo list at tag 1 plus module and count scalars. count is sent on its own,
  /// and nothing in the class ties it to PersonInfolist.Count, so the two can differ.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckPullModulePersons")]
  public class NGAckPullModulePersons : pb::IExtensible {
    private readonly scg::List<PersonInfo> _PersonInfolist = new scg::List<PersonInfo>();
    private uint _module = default(uint);
    private uint _count = default(uint);
    [global::ProtoBuf.ProtoMember(1, Name=@"PersonInfolist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<PersonInfo> PersonInfolist
    {
      get { return _PersonInfolist; }
    }
      
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"module", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint module
    {
      get { return _module; }
      set { _module = value; }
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
  /// Only PersonInfolist at tag 1, with the same tag and element type as in NGAckPullModulePersons.
  /// Decoding NGAckPullModulePersons bytes into this class fills the list and keeps tags 2 and 3 in
  /// the extension object.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckPullOfflinePersons")]
  public class NGAckPullOfflinePersons : pb::IExtensible {
    private readonly scg::List<PersonInfo> _PersonInfolist = new scg::List<PersonInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"PersonInfolist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<PersonInfo> PersonInfolist
    {
      get { return _PersonInfolist; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Eight tags: four boss scalars, a repeated TPVEBossSpot list at tag 5, then three more scalars
  /// at tags 6 to 8.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckPvebossBaseInfo")]
  public class NGAckPvebossBaseInfo : pb::IExtensible {
    private uint _pvebosslv = default(uint);
    private uint _bossid = default(uint);
    /// <summary>
    /// bosshp and oribosshp are independent fields, and nothing in the class relates one to the
    /// other.
    /// </summary>
    private uint _bosshp = default(uint);
    private uint _bosscount = default(uint);
    /// <summary>
    /// SpotList keeps tag 5 even though it is declared among the scalars, so it is written between
    /// bosscount and savecount.
    /// </summary>
    private readonly scg::List<TPVEBossSpot> _SpotList = new scg::List<TPVEBossSpot>();
    private uint _savecount = default(uint);
    private uint _oribosshp = default(uint);
    private uint _resetusedcount = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pvebosslv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint pvebosslv
    {
      get { return _pvebosslv; }
      set { _pvebosslv = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"bossid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint bossid
    {
      get { return _bossid; }
      set { _bossid = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"bosshp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint bosshp
    {
      get { return _bosshp; }
      set { _bosshp = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"bosscount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint bosscount
    {
      get { return _bosscount; }
      set { _bosscount = value; }
    }
    [global::ProtoBuf.ProtoMember(5, Name=@"SpotList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TPVEBossSpot> SpotList
    {
      get { return _SpotList; }
    }
      
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"savecount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint savecount
    {
      get { return _savecount; }
      set { _savecount = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"oribosshp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint oribosshp
    {
      get { return _oribosshp; }
      set { _oribosshp = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"resetusedcount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint resetusedcount
    {
      get { return _resetusedcount; }
      set { _resetusedcount = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Only a list of NGPVEDropItem entries at tag 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckPVESweepDrop")]
  public class NGAckPVESweepDrop : pb::IExtensible {
    private readonly scg::List<NGPVEDropItem> _dropList = new scg::List<NGPVEDropItem>();
    [global::ProtoBuf.ProtoMember(1, Name=@"dropList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<NGPVEDropItem> dropList
    {
      get { return _dropList; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A repeated Race1Rank list at tag 1, appended in arrival order.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckRace1Rank")]
  public class NGAckRace1Rank : pb::IExtensible {
    private readonly scg::List<Race1Rank> _ranks = new scg::List<Race1Rank>();
    [global::ProtoBuf.ProtoMember(1, Name=@"ranks", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<Race1Rank> ranks
    {
      get { return _ranks; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// An index at tag 1 and a list of TRace1SummaryItem at tag 2. An index of 0 is not written.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckRace1Summary")]
  public class NGAckRace1Summary : pb::IExtensible {
    private uint _index = default(uint);
    private readonly scg::List<TRace1SummaryItem> _items = new scg::List<TRace1SummaryItem>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint index
    {
      get { return _index; }
      set { _index = value; }
    }
    [global::ProtoBuf.ProtoMember(2, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TRace1SummaryItem> items
    {
      get { return _items; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// type, total and selfscore at tags 1 to 3, with TRankListData entries at tag 4. total is a
  /// separate field and is not derived from listdata.Count.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckRankList")]
  public class NGAckRankList : pb::IExtensible {
    private uint _type = default(uint);
    private uint _total = default(uint);
    private uint _selfscore = default(uint);
    private readonly scg::List<TRankListData> _listdata = new scg::List<TRankListData>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint type
    {
      get { return _type; }
      set { _type = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"total", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint total
    {
      get { return _total; }
      set { _total = value; }
    }
    /// <summary>
    /// selfscore follows the optional rule, so a score of 0 leaves tag 3 out of the message.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"selfscore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint selfscore
    {
      get { return _selfscore; }
      set { _selfscore = value; }
    }
    [global::ProtoBuf.ProtoMember(4, Name=@"listdata", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TRankListData> listdata
    {
      get { return _listdata; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// monsterID, uid and win at tags 1 to 3. win is a uint, so a value of 0 leaves tag 3 out and
  /// reads back as 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckReleaseTarget")]
  public class NGAckReleaseTarget : pb::IExtensible {
    private uint _monsterID = default(uint);
    private uint _uid = default(uint);
    private uint _win = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"monsterID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint monsterID
    {
      get { return _monsterID; }
      set { _monsterID = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"win", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
  /// A repeated TRelicsBase list under tag 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckRelicsBaseInfo")]
  public class NGAckRelicsBaseInfo : pb::IExtensible {
    private readonly scg::List<TRelicsBase> _relicsBaseList = new scg::List<TRelicsBase>();
    [global::ProtoBuf.ProtoMember(1, Name=@"relicsBaseList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TRelicsBase> relicsBaseList
    {
      get { return _relicsBaseList; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// relicsid and curgrade at tags 1 and 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckRelicsGrade")]
  public class NGAckRelicsGrade : pb::IExtensible {
    private uint _relicsid = default(uint);
    private uint _curgrade = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"relicsid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint relicsid
    {
      get { return _relicsid; }
      set { _relicsid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"curgrade", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint curgrade
    {
      get { return _curgrade; }
      set { _curgrade = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A TRelicsSub list at tag 1 with relicsid at tag 2. Here relicsid is the second tag, while
  /// NGAckRelicsGrade and NGAckRelicsUnlock put it at tag 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckRelicsStrong")]
  public class NGAckRelicsStrong : pb::IExtensible {
    private readonly scg::List<TRelicsSub> _relicsSubList = new scg::List<TRelicsSub>();
    private uint _relicsid = default(uint);
    [global::ProtoBuf.ProtoMember(1, Name=@"relicsSubList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TRelicsSub> relicsSubList
    {
      get { return _relicsSubList; }
    }
      
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"relicsid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
  /// Only relicsid at tag 1, the same layout as the first field of NGAckRelicsGrade. Grade bytes
  /// read here fill relicsid and keep tag 2 as extension data.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckRelicsUnlock")]
  public class NGAckRelicsUnlock : pb::IExtensible {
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
  /// One unsigned unDiamondCount at tag 1, omitted when 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckRequestLottery")]
  public class NGAckRequestLottery : pb::IExtensible {
    private uint _unDiamondCount = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unDiamondCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unDiamondCount
    {
      get { return _unDiamondCount; }
      set { _unDiamondCount = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Declares no fields, so a fresh instance encodes to zero bytes. The only content it can write
  /// back out is unknown tags captured in its extension object.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckResetShopBuyCount")]
  public class NGAckResetShopBuyCount : pb::IExtensible {
    /// <summary>
    /// For this field-less class, the extension store is the only state an instance can carry.
    /// </summary>
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// dwSessionId at tag 1 and a repeated ShowInfoWithFormsList at tag 2. NGAckRolesFormInfo and
  /// NGAckRolesShowInfo use the same two-tag shape with different list element types.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckRoleFormsInfo")]
  public class NGAckRoleFormsInfo : pb::IExtensible {
    private uint _dwSessionId = default(uint);
    /// <summary>
    /// ShowInfoWithFormsList is itself a message type, so each entry becomes one length-delimited
    /// tag 2 record.
    /// </summary>
    private readonly scg::List<ShowInfoWithFormsList> _vecShowInfoWithForms = new scg::List<ShowInfoWithFormsList>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dwSessionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwSessionId
    {
      get { return _dwSessionId; }
      set { _dwSessionId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, Name=@"vecShowInfoWithForms", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<ShowInfoWithFormsList> vecShowInfoWithForms
    {
      get { return _vecShowInfoWithForms; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// sessionId at tag 1 and NGTRoleFormInfo entries at tag 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckRolesFormInfo")]
  public class NGAckRolesFormInfo : pb::IExtensible {
    private uint _sessionId = default(uint);
    private readonly scg::List<NGTRoleFormInfo> _roles = new scg::List<NGTRoleFormInfo>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sessionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint sessionId
    {
      get { return _sessionId; }
      set { _sessionId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, Name=@"roles", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<NGTRoleFormInfo> roles
    {
      get { return _roles; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// sessionId at tag 1 and RoleShowInfo entries at tag 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckRolesShowInfo")]
  public class NGAckRolesShowInfo : pb::IExtensible {
    private uint _sessionId = default(uint);
    private readonly scg::List<RoleShowInfo> _roles = new scg::List<RoleShowInfo>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sessionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint sessionId
    {
      get { return _sessionId; }
      set { _sessionId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, Name=@"roles", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<RoleShowInfo> roles
    {
      get { return _roles; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Only roomId at tag 1, so a room id of 0 produces an empty message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckRoomCreate")]
  public class NGAckRoomCreate : pb::IExtensible {
    private uint _roomId = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roomId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint roomId
    {
      get { return _roomId; }
      set { _roomId = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// The widest message here: six unsigned scalars at tags 1 to 6 and four repeated lists, members,
  /// locks, deads and hps, at tags 7 to 10. Each backing field sits beside its property, and the
  /// writer emits all fields in tag order.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckRoomInfo")]
  public class NGAckRoomInfo : pb::IExtensible {
    private uint _roomId = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roomId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint roomId
    {
      get { return _roomId; }
      set { _roomId = value; }
    }
    private uint _bossid = default(uint);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"bossid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint bossid
    {
      get { return _bossid; }
      set { _bossid = value; }
    }
    /// <summary>
    /// leaderid is a separate value, and nothing in the class ties it to any entry of members.
    /// </summary>
    private uint _leaderid = default(uint);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"leaderid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint leaderid
    {
      get { return _leaderid; }
      set { _leaderid = value; }
    }
    private uint _status = default(uint);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint status
    {
      get { return _status; }
      set { _status = value; }
    }
    private uint _advanceID = default(uint);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"advanceID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint advanceID
    {
      get { return _advanceID; }
      set { _advanceID = value; }
    }
    private uint _limitlv = default(uint);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"limitlv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint limitlv
    {
      get { return _limitlv; }
      set { _limitlv = value; }
    }
    /// <summary>
    /// The four lists are independent; nothing keeps their lengths or contents in step with each
    /// other.
    /// </summary>
    private readonly scg::List<TeamRoomMember> _members = new scg::List<TeamRoomMember>();
    [global::ProtoBuf.ProtoMember(7, Name=@"members", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TeamRoomMember> members
    {
      get { return _members; }
    }
    private readonly scg::List<MonsterLock> _locks = new scg::List<MonsterLock>();
    [global::ProtoBuf.ProtoMember(8, Name=@"locks", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<MonsterLock> locks
    {
      get { return _locks; }
    }
    private readonly scg::List<MonsterDead> _deads = new scg::List<MonsterDead>();
    [global::ProtoBuf.ProtoMember(9, Name=@"deads", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<MonsterDead> deads
    {
      get { return _deads; }
    }
    private readonly scg::List<MonsterHP> _hps = new scg::List<MonsterHP>();
    [global::ProtoBuf.ProtoMember(10, Name=@"hps", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<MonsterHP> hps
    {
      get { return _hps; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Wraps one TeamRoomMember as a length-delimited sub-message under tag 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckRoomJoin")]
  public class NGAckRoomJoin : pb::IExtensible {
    /// <summary>
    /// _member is null until it is set or tag 1 is read. With DefaultValue(null), a null member
    /// writes nothing, so an empty NGAckRoomJoin decodes with member still null.
    /// </summary>
    private TeamRoomMember _member = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"member", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public TeamRoomMember member
    {
      get { return _member; }
      set { _member = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// uid at tag 1, the same layout as NGAckRoomLeave and as the first field of NGAckRoomReady.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckRoomKick")]
  public class NGAckRoomKick : pb::IExtensible {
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
  /// uid at tag 1 only; a uid of 0 yields an empty message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckRoomLeave")]
  public class NGAckRoomLeave : pb::IExtensible {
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
  /// A TeamRoomSummary list at tag 1. NGAckRoomSummary declares the identical field, so equal lists
  /// encode to equal bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckRoomList")]
  public class NGAckRoomList : pb::IExtensible {
    private readonly scg::List<TeamRoomSummary> _roomlist = new scg::List<TeamRoomSummary>();
    [global::ProtoBuf.ProtoMember(1, Name=@"roomlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TeamRoomSummary> roomlist
    {
      get { return _roomlist; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// uid at tag 1 and a byte status at tag 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckRoomReady")]
  public class NGAckRoomReady : pb::IExtensible {
    private uint _uid = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    /// <summary>
    /// status is a byte, so it holds 0 to 255. As a varint, values up to 127 take one byte, 128 to
    /// 255 take two, and 0 is not written at all.
    /// </summary>
    private byte _status = default(byte);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
  /// The same single tag 1 TeamRoomSummary list as NGAckRoomList.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckRoomSummary")]
  public class NGAckRoomSummary : pb::IExtensible {
    private readonly scg::List<TeamRoomSummary> _roomlist = new scg::List<TeamRoomSummary>();
    [global::ProtoBuf.ProtoMember(1, Name=@"roomlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TeamRoomSummary> roomlist
    {
      get { return _roomlist; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
