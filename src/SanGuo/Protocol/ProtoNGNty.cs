/*
 * Declares the protobuf-net message classes whose names start with NGNty, turning off
 * missing-XML-doc and obsolete-member warnings for the file. Each class is a plain holder: a
 * private field per member, and a property whose ProtoMember attribute fixes the field tag, wire
 * format and default. Each class also has an extension slot for fields it does not recognize. No
 * class holds logic or shares state with another, so the serializer works only from these
 * attributes. Changing a tag number, a DataFormat or a DefaultValue therefore changes the bytes
 * exchanged with peers that hold the same contract.
 */
#pragma warning disable 1591, 0612
// NGNty* notifications
using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
namespace SanGuo.Protocol {
  
  /// <summary>
  /// Carries a list of hero cards as repeated nested messages under tag 1; the contract name given
  /// here, not the class name, is what schema tools see, so the class can be renamed without
  /// touching the wire.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGNtyAddHero")]
  public class NGNtyAddHero : pb::IExtensible {
    /// <summary>
    /// Readonly and created at construction, so the list is never null and callers fill it with Add
    /// rather than assigning a new one. When protobuf-net merges into an existing instance,
    /// incoming cards are appended to whatever the list already holds.
    /// </summary>
    private readonly scg::List<THeroCard> _heroList = new scg::List<THeroCard>();
    /// <summary>
    /// DataFormat.Default on a message-typed list writes each card as its own length-delimited
    /// entry with tag 1. An empty list writes nothing, so an empty list and an absent field decode
    /// the same way.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"heroList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<THeroCard> heroList
    {
      get { return _heroList; }
    }
      
    /// <summary>
    /// Starts null and is filled only when the serializer asks with createIfMissing true. Instances
    /// that never meet an unknown field allocate nothing here.
    /// </summary>
    private pb::IExtension extensionObject;
    /// <summary>
    /// protobuf-net calls this while reading to stash fields whose tags this class does not
    /// declare, and calls it again while writing so those fields go back out. A message from a peer
    /// with a newer contract can therefore pass through this class without losing data.
    /// </summary>
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries a single repeated int field under tag 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGNtyCampActs")]
  public class NGNtyCampActs : pb::IExtensible {
    private readonly scg::List<int> _acts = new scg::List<int>();
    /// <summary>
    /// Packed puts all values under one key and one length prefix instead of one key per value.
    /// TwosComplement writes plain varints, so a non-negative act such as 5 takes one byte, while a
    /// negative one such as -1 is sign-extended and takes ten.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"acts", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Options = global::ProtoBuf.MemberSerializationOptions.Packed)]
    public scg::List<int> acts
    {
      get { return _acts; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Pairs a numeric item id (tag 1) with a string order id (tag 2); both are optional on the wire.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGNtyChargeSuccess")]
  public class NGNtyChargeSuccess : pb::IExtensible {
    private uint _itemID = default(uint);
    /// <summary>
    /// Initialised to the same value as its DefaultValue attribute, so a field left out of the
    /// payload and a field holding that value read back the same.
    /// </summary>
    private string _orderID = "";
    /// <summary>
    /// With IsRequired false and a default of zero, protobuf-net skips writing itemID when it is 0.
    /// A receiver cannot tell a zero id from a missing one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"itemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint itemID
    {
      get { return _itemID; }
      set { _itemID = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"orderID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string orderID
    {
      get { return _orderID; }
      set { _orderID = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries a packed list of uint values under tag 1; the contract name is kept exactly as written
  /// because it is the name schema tools match on.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGNtyChpaterBox")]
  public class NGNtyChpaterBox : pb::IExtensible {
    private readonly scg::List<uint> _boxes = new scg::List<uint>();
    /// <summary>
    /// Packed layout for a list such as {1, 300}: key byte 0x0A (tag 1, length-delimited), length
    /// 3, then 0x01 and the two-byte varint 0xAC 0x02. Values must be decoded in the same packed
    /// form.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"boxes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Options = global::ProtoBuf.MemberSerializationOptions.Packed)]
    public scg::List<uint> boxes
    {
      get { return _boxes; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Same shape as NGNtyChpaterBox (one packed uint list under tag 1) but a separate contract, so
  /// the two are not interchangeable at the type level.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGNtyDelHero")]
  public class NGNtyDelHero : pb::IExtensible {
    private readonly scg::List<uint> _heroIdList = new scg::List<uint>();
    [global::ProtoBuf.ProtoMember(1, Name=@"heroIdList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Options = global::ProtoBuf.MemberSerializationOptions.Packed)]
    public scg::List<uint> heroIdList
    {
      get { return _heroIdList; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Six independent uint members on tags 1 to 6, each omitted from the payload when zero. Nothing
  /// in the class relates one member to another; any pairing of the o- and n-prefixed values is
  /// left to the code that reads them.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGNtyLevelUp")]
  public class NGNtyLevelUp : pb::IExtensible {
    private uint _oLevel = default(uint);
    private uint _nLevel = default(uint);
    private uint _oAp = default(uint);
    private uint _nAp = default(uint);
    private uint _oStamina = default(uint);
    private uint _nStamina = default(uint);
    /// <summary>
    /// Every uint member in this class follows the same rule: TwosComplement varint encoding,
    /// default 0 and not written when 0. So a value of 0 and an absent field look identical after
    /// decoding.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"oLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint oLevel
    {
      get { return _oLevel; }
      set { _oLevel = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint nLevel
    {
      get { return _nLevel; }
      set { _nLevel = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"oAp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint oAp
    {
      get { return _oAp; }
      set { _oAp = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nAp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint nAp
    {
      get { return _nAp; }
      set { _nAp = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"oStamina", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint oStamina
    {
      get { return _oStamina; }
      set { _oStamina = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"nStamina", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint nStamina
    {
      get { return _nStamina; }
      set { _nStamina = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A flat snapshot of 36 members on tags 1 to 36 with no gaps. Most are uint, with a few int,
  /// byte and string members and one nested TRecoverTime message. Every member is optional and
  /// defaults to zero, empty or null, so only non-default values cost bytes on the wire.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGNtyLoginInitInfo")]
  public class NGNtyLoginInitInfo : pb::IExtensible {
    private string _name = "";
    private uint _mainRoleID = default(uint);
    private uint _playerPicID = default(uint);
    /// <summary>
    /// Declared int rather than uint, like vipLevel, heroCount and resurrection. With
    /// TwosComplement a negative value here is written as a ten-byte varint, while 0 to 127 fits in
    /// one byte.
    /// </summary>
    private int _level = default(int);
    private uint _exp = default(uint);
    private int _vipLevel = default(int);
    private uint _power = default(uint);
    private uint _powerMax = default(uint);
    private uint _stamina = default(uint);
    private uint _staminaMax = default(uint);
    private uint _silver = default(uint);
    private uint _diamond = default(uint);
    private uint _jade = default(uint);
    private uint _gong = default(uint);
    private uint _honour = default(uint);
    private uint _vipExp = default(uint);
    private int _heroCount = default(int);
    /// <summary>
    /// byte members are still sent as varints, so 200 takes two bytes on the wire. The C# type
    /// keeps the decoded value within 0 to 255.
    /// </summary>
    private byte _campCount = default(byte);
    private byte _campTotalCount = default(byte);
    private uint _dwHeroCoin = default(uint);
    /// <summary>
    /// Null by default and matched by DefaultValue(null), so a snapshot without recovery timing
    /// omits tag 21 entirely. Readers must check for null before using it.
    /// </summary>
    private TRecoverTime _stRecoverTime = null;
    private uint _userID = default(uint);
    private uint _soul = default(uint);
    private uint _exploit = default(uint);
    private int _resurrection = default(int);
    private uint _fodder = default(uint);
    private uint _nationContribute = default(uint);
    private uint _dwEquipBenediction = default(uint);
    private uint _leagueID = default(uint);
    private uint _campID = default(uint);
    private uint _campScore = default(uint);
    private uint _campGrainCar = default(uint);
    private uint _guildFlagLevel = default(uint);
    private byte _powerBuyCount = default(byte);
    private byte _staminaBuyCount = default(byte);
    private byte _goldBuyCount = default(byte);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"mainRoleID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint mainRoleID
    {
      get { return _mainRoleID; }
      set { _mainRoleID = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"playerPicID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint playerPicID
    {
      get { return _playerPicID; }
      set { _playerPicID = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint exp
    {
      get { return _exp; }
      set { _exp = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"vipLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int vipLevel
    {
      get { return _vipLevel; }
      set { _vipLevel = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint power
    {
      get { return _power; }
      set { _power = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"powerMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint powerMax
    {
      get { return _powerMax; }
      set { _powerMax = value; }
    }
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"stamina", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint stamina
    {
      get { return _stamina; }
      set { _stamina = value; }
    }
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"staminaMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint staminaMax
    {
      get { return _staminaMax; }
      set { _staminaMax = value; }
    }
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"silver", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint silver
    {
      get { return _silver; }
      set { _silver = value; }
    }
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint diamond
    {
      get { return _diamond; }
      set { _diamond = value; }
    }
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"jade", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint jade
    {
      get { return _jade; }
      set { _jade = value; }
    }
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"gong", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint gong
    {
      get { return _gong; }
      set { _gong = value; }
    }
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"honour", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint honour
    {
      get { return _honour; }
      set { _honour = value; }
    }
    /// <summary>
    /// Tags 16 and above need a two-byte key, while tags 1 to 15 fit in one. Members from vipExp
    /// onward therefore each cost one extra byte whenever they are written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"vipExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint vipExp
    {
      get { return _vipExp; }
      set { _vipExp = value; }
    }
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"heroCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int heroCount
    {
      get { return _heroCount; }
      set { _heroCount = value; }
    }
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"campCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte campCount
    {
      get { return _campCount; }
      set { _campCount = value; }
    }
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"campTotalCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte campTotalCount
    {
      get { return _campTotalCount; }
      set { _campTotalCount = value; }
    }
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"dwHeroCoin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwHeroCoin
    {
      get { return _dwHeroCoin; }
      set { _dwHeroCoin = value; }
    }
    /// <summary>
    /// A nested message written length-delimited under tag 21. If several tag-21 entries arrive,
    /// protobuf-net merges them into the one object rather than replacing it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"stRecoverTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public TRecoverTime stRecoverTime
    {
      get { return _stRecoverTime; }
      set { _stRecoverTime = value; }
    }
    [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"userID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint userID
    {
      get { return _userID; }
      set { _userID = value; }
    }
    [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"soul", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint soul
    {
      get { return _soul; }
      set { _soul = value; }
    }
    [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"exploit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint exploit
    {
      get { return _exploit; }
      set { _exploit = value; }
    }
    [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"resurrection", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int resurrection
    {
      get { return _resurrection; }
      set { _resurrection = value; }
    }
    [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"fodder", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint fodder
    {
      get { return _fodder; }
      set { _fodder = value; }
    }
    [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"nationContribute", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint nationContribute
    {
      get { return _nationContribute; }
      set { _nationContribute = value; }
    }
    [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name=@"dwEquipBenediction", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwEquipBenediction
    {
      get { return _dwEquipBenediction; }
      set { _dwEquipBenediction = value; }
    }
    [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name=@"leagueID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint leagueID
    {
      get { return _leagueID; }
      set { _leagueID = value; }
    }
    [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"campID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint campID
    {
      get { return _campID; }
      set { _campID = value; }
    }
    [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name=@"campScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint campScore
    {
      get { return _campScore; }
      set { _campScore = value; }
    }
    [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name=@"campGrainCar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint campGrainCar
    {
      get { return _campGrainCar; }
      set { _campGrainCar = value; }
    }
    [global::ProtoBuf.ProtoMember(33, IsRequired = false, Name=@"guildFlagLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint guildFlagLevel
    {
      get { return _guildFlagLevel; }
      set { _guildFlagLevel = value; }
    }
    [global::ProtoBuf.ProtoMember(34, IsRequired = false, Name=@"powerBuyCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte powerBuyCount
    {
      get { return _powerBuyCount; }
      set { _powerBuyCount = value; }
    }
    [global::ProtoBuf.ProtoMember(35, IsRequired = false, Name=@"staminaBuyCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte staminaBuyCount
    {
      get { return _staminaBuyCount; }
      set { _staminaBuyCount = value; }
    }
    [global::ProtoBuf.ProtoMember(36, IsRequired = false, Name=@"goldBuyCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte goldBuyCount
    {
      get { return _goldBuyCount; }
      set { _goldBuyCount = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries a list of IdCount entries under tag 1, each written as its own nested message; the
  /// contract name is spelled exactly as declared because peers match on it.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGNtyOnlinStatus")]
  public class NGNtyOnlinStatus : pb::IExtensible {
    private readonly scg::List<IdCount> _users = new scg::List<IdCount>();
    [global::ProtoBuf.ProtoMember(1, Name=@"users", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<IdCount> users
    {
      get { return _users; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A single int member on tag 1; a title id of 0 is not written, and a negative one would take
  /// ten bytes because TwosComplement sign-extends.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGNtySelfTitle")]
  public class NGNtySelfTitle : pb::IExtensible {
    private int _titleId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"titleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int titleId
    {
      get { return _titleId; }
      set { _titleId = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Combines a repeated list of NGTPVEDrop messages (tag 1) with a uint lucky value (tag 2). The
  /// list cannot be null, while lucky is dropped from the payload when 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGNtyStaminaReward")]
  public class NGNtyStaminaReward : pb::IExtensible {
    private readonly scg::List<NGTPVEDrop> _drops = new scg::List<NGTPVEDrop>();
    private uint _lucky = default(uint);
    [global::ProtoBuf.ProtoMember(1, Name=@"drops", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<NGTPVEDrop> drops
    {
      get { return _drops; }
    }
      
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"lucky", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint lucky
    {
      get { return _lucky; }
      set { _lucky = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Holds one repeated nested-message field under tag 1. An empty list writes nothing, so an empty
  /// message and one with no entries decode the same.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGNtyTrialsCurCampInfo")]
  public class NGNtyTrialsCurCampInfo : pb::IExtensible {
    private readonly scg::List<TTrialsCurCampHero> _curCampInfoList = new scg::List<TTrialsCurCampHero>();
    [global::ProtoBuf.ProtoMember(1, Name=@"curCampInfoList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TTrialsCurCampHero> curCampInfoList
    {
      get { return _curCampInfoList; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGNtyUpdateMail")]
  public class NGNtyUpdateMail : pb::IExtensible {
    /// <summary>
    /// ulong ids are written as unsigned varints, so an id needs anywhere from one byte up to ten
    /// for values of 2^63 and above. Packed keeps them in one length-delimited block under tag 1.
    /// </summary>
    private readonly scg::List<ulong> _mailsID = new scg::List<ulong>();
    [global::ProtoBuf.ProtoMember(1, Name=@"mailsID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Options = global::ProtoBuf.MemberSerializationOptions.Packed)]
    public scg::List<ulong> mailsID
    {
      get { return _mailsID; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
