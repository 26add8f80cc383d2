#pragma warning disable 1591, 0612
// GS* messages
using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
namespace SanGuo.Protocol {
  
  /// <summary>
  /// uid is a signed int written as a plain varint, so 150 encodes as 08 96 01. A negative uid is
  /// sign-extended to ten bytes, and 0 is omitted.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GSNPVEAwardGetItem")]
  public class GSNPVEAwardGetItem : pb::IExtensible {
    private int _uid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    /// <summary>
    /// Holds fields with undeclared numbers found while reading. When createIfMissing is false and
    /// no such field has arrived, the call leaves the field null and returns null.
    /// </summary>
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Declares no members, so an instance serialises to zero bytes. Any field that does arrive in
  /// its body goes to the extension object.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GSNtyBossBorn")]
  public class GSNtyBossBorn : pb::IExtensible {
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// unType travels as an unsigned varint under tag 0x08. A zero value is not written, so an empty
  /// body reads back as unType 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GSNtySpecialShop")]
  public class GSNtySpecialShop : pb::IExtensible {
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
  /// user is a nested TChatUser written length-delimited as field 1 (tag 0x0A followed by its byte
  /// length). When it is null nothing is written, and reading a body without field 1 leaves user
  /// null.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GSTAckAddBlack")]
  public class GSTAckAddBlack : pb::IExtensible {
    private TChatUser _user = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"user", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public TChatUser user
    {
      get { return _user; }
      set { _user = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// battle is field 1 as raw length-delimited bytes. protobuf-net hands back exactly those bytes
  /// without interpreting them, and a null array is not written.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GSTAckBattleCampRes")]
  public class GSTAckBattleCampRes : pb::IExtensible {
    private byte[] _battle = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"battle", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] battle
    {
      get { return _battle; }
      set { _battle = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// The list is created with the object and has no setter, so protobuf-net adds each decoded
  /// TChatUser to it in arrival order. Merging into an instance that already has entries appends
  /// rather than replaces. An empty list writes nothing.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GSTAckBlackList")]
  public class GSTAckBlackList : pb::IExtensible {
    private readonly scg::List<TChatUser> _users = new scg::List<TChatUser>();
    [global::ProtoBuf.ProtoMember(1, Name=@"users", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TChatUser> users
    {
      get { return _users; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Has the same field numbers and types as GSTReqChangeType (mid at 1, type at 2), so bytes
  /// written from either class parse as the other. mid 7 with type 2 encodes as 08 07 10 02.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GSTAckChangeType")]
  public class GSTAckChangeType : pb::IExtensible {
    private uint _mid = default(uint);
    private uint _type = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint mid
    {
      get { return _mid; }
      set { _mid = value; }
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
  /// Declares no members, so its serialised body is empty. Any incoming fields are held in the
  /// extension object.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GSTAckChatInfo")]
  public class GSTAckChatInfo : pb::IExtensible {
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Declares no members and serialises to zero bytes. Unknown fields that arrive are kept for a
  /// later re-write.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GSTAckCommitCampRes")]
  public class GSTAckCommitCampRes : pb::IExtensible {
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries only an unsigned uid in field 1. A uid of 0 is dropped on write, leaving an empty
  /// body.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GSTAckDelBlack")]
  public class GSTAckDelBlack : pb::IExtensible {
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
  /// type (field 1) is a signed varint, so a negative type takes ten bytes. Each reward entry is
  /// its own length-delimited field 2 record. protobuf-net accepts the fields in any order, and
  /// rewardlist keeps the order in which entries arrive.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GSTAckExtractGift")]
  public class GSTAckExtractGift : pb::IExtensible {
    private int _type = default(int);
    /// <summary>
    /// Read-only and allocated here, so the getter never returns null. After decoding, an empty
    /// rewardlist means no field 2 entries were present.
    /// </summary>
    private readonly scg::List<TExtGiftRwd> _rewardlist = new scg::List<TExtGiftRwd>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    [global::ProtoBuf.ProtoMember(2, Name=@"rewardlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TExtGiftRwd> rewardlist
    {
      get { return _rewardlist; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// exgiftscore is field 1 as a signed varint. extractlist collects every field 2 record into one
  /// list, so three TExtractGiftItem records give a list of three in wire order.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GSTAckExtractGiftBaseInfo")]
  public class GSTAckExtractGiftBaseInfo : pb::IExtensible {
    private int _exgiftscore = default(int);
    private readonly scg::List<TExtractGiftItem> _extractlist = new scg::List<TExtractGiftItem>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"exgiftscore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int exgiftscore
    {
      get { return _exgiftscore; }
      set { _exgiftscore = value; }
    }
    [global::ProtoBuf.ProtoMember(2, Name=@"extractlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TExtractGiftItem> extractlist
    {
      get { return _extractlist; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A body with chat_times 3 and two messages encodes as 08 03 followed by two separate
  /// 0x1A-tagged, length-prefixed TChatMsg blocks. cchat_times (tag 0x10) is absent when 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GSTAckGetChatPrivate")]
  public class GSTAckGetChatPrivate : pb::IExtensible {
    private uint _chat_times = default(uint);
    private uint _cchat_times = default(uint);
    private readonly scg::List<TChatMsg> _msg = new scg::List<TChatMsg>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"chat_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint chat_times
    {
      get { return _chat_times; }
      set { _chat_times = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"cchat_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint cchat_times
    {
      get { return _cchat_times; }
      set { _cchat_times = value; }
    }
    [global::ProtoBuf.ProtoMember(3, Name=@"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TChatMsg> msg
    {
      get { return _msg; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// selfheros and otherheros are separate repeated fields 1 and 2. Their entries may interleave on
  /// the wire and still land in the right list by tag. The remaining members are optional scalars
  /// and strings that are omitted when they hold their defaults.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GSTAckGroundCampRes")]
  public class GSTAckGroundCampRes : pb::IExtensible {
    private readonly scg::List<TTrialsAttr> _selfheros = new scg::List<TTrialsAttr>();
    private readonly scg::List<TTrialsAttr> _otherheros = new scg::List<TTrialsAttr>();
    private int _unBattlePower = default(int);
    /// <summary>
    /// Starts as the empty string rather than null, so a body without field 4 leaves szName
    /// non-null. Set to a non-empty value, it is written as UTF-8 under tag 0x22.
    /// </summary>
    private string _szName = "";
    private string _gangName = "";
    private int _defendSpeed = default(int);
    /// <summary>
    /// unUserID is field 7 (tag 0x38) as an unsigned varint. It sits after the two string fields in
    /// number, but protobuf-net does not require that order on read.
    /// </summary>
    private uint _unUserID = default(uint);
    [global::ProtoBuf.ProtoMember(1, Name=@"selfheros", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TTrialsAttr> selfheros
    {
      get { return _selfheros; }
    }
      
    [global::ProtoBuf.ProtoMember(2, Name=@"otherheros", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TTrialsAttr> otherheros
    {
      get { return _otherheros; }
    }
      
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"unBattlePower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int unBattlePower
    {
      get { return _unBattlePower; }
      set { _unBattlePower = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"szName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string szName
    {
      get { return _szName; }
      set { _szName = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"gangName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string gangName
    {
      get { return _gangName; }
      set { _gangName = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"defendSpeed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int defendSpeed
    {
      get { return _defendSpeed; }
      set { _defendSpeed = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"unUserID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unUserID
    {
      get { return _unUserID; }
      set { _unUserID = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// The reward list comes first (field 1, one record per reward) and type second (field 2, signed
  /// varint). This is the reverse of GSTAckExtractGift, where type is field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GSTAckLegendRecruit")]
  public class GSTAckLegendRecruit : pb::IExtensible {
    private readonly scg::List<TLegendRecruitReward> _rewardlist = new scg::List<TLegendRecruitReward>();
    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(1, Name=@"rewardlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TLegendRecruitReward> rewardlist
    {
      get { return _rewardlist; }
    }
      
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
  /// Mixes seven scalar fields with three repeated ones (fields 7 to 9). pickCount sits at field 10
  /// after the lists, and totalPickCount at field 5.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GSTAckLegendRecruitInfo")]
  public class GSTAckLegendRecruitInfo : pb::IExtensible {
    private int _onceprice = default(int);
    private int _tenprice = default(int);
    private float _timeoutsec = default(float);
    private uint _heroid = default(uint);
    private int _totalPickCount = default(int);
    private int _ranklimitscore = default(int);
    private readonly scg::List<TLegendRecruitBox> _listboxInfo = new scg::List<TLegendRecruitBox>();
    private readonly scg::List<IdCount> _rank = new scg::List<IdCount>();
    private readonly scg::List<TLegendRankAward> _rankaward = new scg::List<TLegendRankAward>();
    private int _pickCount = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"onceprice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int onceprice
    {
      get { return _onceprice; }
      set { _onceprice = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"tenprice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int tenprice
    {
      get { return _tenprice; }
      set { _tenprice = value; }
    }
    /// <summary>
    /// FixedSize makes this float a fixed32 on the wire: tag 0x1D, then four little-endian bytes.
    /// For example, 1.5f is 1D 00 00 C0 3F. A value of 0.0f equals the default and is not written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"timeoutsec", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float timeoutsec
    {
      get { return _timeoutsec; }
      set { _timeoutsec = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint heroid
    {
      get { return _heroid; }
      set { _heroid = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"totalPickCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int totalPickCount
    {
      get { return _totalPickCount; }
      set { _totalPickCount = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"ranklimitscore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int ranklimitscore
    {
      get { return _ranklimitscore; }
      set { _ranklimitscore = value; }
    }
    [global::ProtoBuf.ProtoMember(7, Name=@"listboxInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TLegendRecruitBox> listboxInfo
    {
      get { return _listboxInfo; }
    }
      
    /// <summary>
    /// Each IdCount record is a separate field 8 entry and is appended in arrival order. Any
    /// ordering of the rank depends on the order of the records as sent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<IdCount> rank
    {
      get { return _rank; }
    }
      
    [global::ProtoBuf.ProtoMember(9, Name=@"rankaward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TLegendRankAward> rankaward
    {
      get { return _rankaward; }
    }
      
    /// <summary>
    /// Field 10 has tag byte 0x50. pickCount 12 encodes as 50 0C.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"pickCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int pickCount
    {
      get { return _pickCount; }
      set { _pickCount = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// campid and lessnum are signed varints (fields 1 and 4). mines and robcount are independent
  /// repeated fields 2 and 3, so either list can be empty while the other is filled.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GSTAckMatchMineCampRes")]
  public class GSTAckMatchMineCampRes : pb::IExtensible {
    private int _campid = default(int);
    private readonly scg::List<STMineDetail> _mines = new scg::List<STMineDetail>();
    private readonly scg::List<TRobItemCount> _robcount = new scg::List<TRobItemCount>();
    private int _lessnum = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"campid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int campid
    {
      get { return _campid; }
      set { _campid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, Name=@"mines", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<STMineDetail> mines
    {
      get { return _mines; }
    }
      
    [global::ProtoBuf.ProtoMember(3, Name=@"robcount", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TRobItemCount> robcount
    {
      get { return _robcount; }
    }
      
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"lessnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int lessnum
    {
      get { return _lessnum; }
      set { _lessnum = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Holds only a repeated list of defence records. A body with no field 1 entries decodes to an
  /// empty list, not null.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GSTAckMineDefRecordCampRes")]
  public class GSTAckMineDefRecordCampRes : pb::IExtensible {
    private readonly scg::List<STDefendRecordCampRes> _records = new scg::List<STDefendRecordCampRes>();
    [global::ProtoBuf.ProtoMember(1, Name=@"records", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<STDefendRecordCampRes> records
    {
      get { return _records; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// freeUpLvtime and be_rob_time are signed varints. A value of 0 is not written, so a decoded 0
  /// may mean either an explicit zero or an absent field.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GSTAckMineInfo")]
  public class GSTAckMineInfo : pb::IExtensible {
    private readonly scg::List<STMineDetail> _mines = new scg::List<STMineDetail>();
    private int _freeUpLvtime = default(int);
    private int _be_rob_time = default(int);
    [global::ProtoBuf.ProtoMember(1, Name=@"mines", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<STMineDetail> mines
    {
      get { return _mines; }
    }
      
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"freeUpLvtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int freeUpLvtime
    {
      get { return _freeUpLvtime; }
      set { _freeUpLvtime = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"be_rob_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int be_rob_time
    {
      get { return _be_rob_time; }
      set { _be_rob_time = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// The three unsigned times are plain varints. The largest uint, 4294967295, takes five bytes (FF
  /// FF FF FF 0F), while 0 is omitted. Rewards gathers every field 1 record.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GSTAckMineReward")]
  public class GSTAckMineReward : pb::IExtensible {
    private readonly scg::List<AccGift> _Rewards = new scg::List<AccGift>();
    private uint _mid = default(uint);
    private uint _last_item_time = default(uint);
    private uint _last_reward_time = default(uint);
    [global::ProtoBuf.ProtoMember(1, Name=@"Rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<AccGift> Rewards
    {
      get { return _Rewards; }
    }
      
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint mid
    {
      get { return _mid; }
      set { _mid = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"last_item_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint last_item_time
    {
      get { return _last_item_time; }
      set { _last_item_time = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"last_reward_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint last_reward_time
    {
      get { return _last_reward_time; }
      set { _last_reward_time = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries only rewardList, field 1 repeated. Each PIDCOUNT is written as its own
  /// length-delimited record, and an empty list produces an empty body.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GSTAckRoulette")]
  public class GSTAckRoulette : pb::IExtensible {
    private readonly scg::List<PIDCOUNT> _rewardList = new scg::List<PIDCOUNT>();
    [global::ProtoBuf.ProtoMember(1, Name=@"rewardList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<PIDCOUNT> rewardList
    {
      get { return _rewardList; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// unPrizeTickets (field 4) is a uint, while its neighbours are ints. A negative value in one of
  /// the int fields is sign-extended to ten bytes on the wire.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GSTAckRouletteBaseInfo")]
  public class GSTAckRouletteBaseInfo : pb::IExtensible {
    private readonly scg::List<TRouletteBase> _prizelist = new scg::List<TRouletteBase>();
    private int _unEachAdd = default(int);
    private int _unTopPrizeRate = default(int);
    private uint _unPrizeTickets = default(uint);
    private int _unOncePrice = default(int);
    private int _unTenPrice = default(int);
    /// <summary>
    /// Field 7, tag 0x38. GSTNtyRoulettePrizePool carries a member of the same name as its field 1,
    /// so bytes of one message do not parse into this member of the other.
    /// </summary>
    private int _unPrizePool = default(int);
    [global::ProtoBuf.ProtoMember(1, Name=@"prizelist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TRouletteBase> prizelist
    {
      get { return _prizelist; }
    }
      
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"unEachAdd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int unEachAdd
    {
      get { return _unEachAdd; }
      set { _unEachAdd = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"unTopPrizeRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int unTopPrizeRate
    {
      get { return _unTopPrizeRate; }
      set { _unTopPrizeRate = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"unPrizeTickets", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unPrizeTickets
    {
      get { return _unPrizeTickets; }
      set { _unPrizeTickets = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"unOncePrice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int unOncePrice
    {
      get { return _unOncePrice; }
      set { _unOncePrice = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"unTenPrice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int unTenPrice
    {
      get { return _unTenPrice; }
      set { _unTenPrice = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"unPrizePool", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int unPrizePool
    {
      get { return _unPrizePool; }
      set { _unPrizePool = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A single repeated field of log records. Deserialising into a fresh instance yields only the
  /// records in the body, in wire order.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GSTAckRouletteLog")]
  public class GSTAckRouletteLog : pb::IExtensible {
    private readonly scg::List<TGlobalRouletteLog> _listinfo = new scg::List<TGlobalRouletteLog>();
    [global::ProtoBuf.ProtoMember(1, Name=@"listinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TGlobalRouletteLog> listinfo
    {
      get { return _listinfo; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Declares no members, so it writes nothing. Fields that do arrive are kept in the extension
  /// object.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GSTAckSpeedMine")]
  public class GSTAckSpeedMine : pb::IExtensible {
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// detail is a nested STMineDetail under tag 0x0A. It stays null when field 1 is missing from the
  /// body, and a null detail is not written.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GSTAckUnlockMine")]
  public class GSTAckUnlockMine : pb::IExtensible {
    private STMineDetail _detail = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"detail", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public STMineDetail detail
    {
      get { return _detail; }
      set { _detail = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// channel here is a signed int at field 2, while GSTReqChat declares channel as a ushort at
  /// field 2. Both travel as varints, so equal non-negative values produce the same bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GSTNotifyChat")]
  public class GSTNotifyChat : pb::IExtensible {
    private readonly scg::List<TChatMsg> _msg = new scg::List<TChatMsg>();
    private int _channel = default(int);
    [global::ProtoBuf.ProtoMember(1, Name=@"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TChatMsg> msg
    {
      get { return _msg; }
    }
      
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"channel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int channel
    {
      get { return _channel; }
      set { _channel = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// mTChatNotice collects every field 1 record as an STMsgNotice. Several notices in one body give
  /// a list of that many entries in arrival order.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GSTNotifySystem")]
  public class GSTNotifySystem : pb::IExtensible {
    private readonly scg::List<STMsgNotice> _mTChatNotice = new scg::List<STMsgNotice>();
    [global::ProtoBuf.ProtoMember(1, Name=@"mTChatNotice", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<STMsgNotice> mTChatNotice
    {
      get { return _mTChatNotice; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A lone signed pool value at field 1. 1000 encodes as 08 E8 07, and 0 gives an empty body.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GSTNtyRoulettePrizePool")]
  public class GSTNtyRoulettePrizePool : pb::IExtensible {
    private int _unPrizePool = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unPrizePool", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int unPrizePool
    {
      get { return _unPrizePool; }
      set { _unPrizePool = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// score is a signed varint, so a negative score costs ten bytes. RoleAndScore keeps score as a
  /// uint at field 2 instead.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GSTNtySelfScore")]
  public class GSTNtySelfScore : pb::IExtensible {
    private int _score = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int score
    {
      get { return _score; }
      set { _score = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries one unsigned uid at field 1. Setting uid to 0 leaves the body empty, which reads back
  /// as uid 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GSTReqAddBlack")]
  public class GSTReqAddBlack : pb::IExtensible {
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
  /// mid is field 1. heros is a repeated unsigned 64-bit field 2 written unpacked, one tag per id,
  /// so ids 1 and 2 give 10 01 10 02.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GSTReqBattleCampRes")]
  public class GSTReqBattleCampRes : pb::IExtensible {
    private uint _mid = default(uint);
    /// <summary>
    /// Read-only and created with the object, so a sender fills it with Add. Assigning a new list
    /// is impossible because there is no setter.
    /// </summary>
    private readonly scg::List<ulong> _heros = new scg::List<ulong>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint mid
    {
      get { return _mid; }
      set { _mid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, Name=@"heros", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public scg::List<ulong> heros
    {
      get { return _heros; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GSTReqChangeType")]
  public class GSTReqChangeType : pb::IExtensible {
    private uint _mid = default(uint);
    private uint _type = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint mid
    {
      get { return _mid; }
      set { _mid = value; }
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
  /// text is written as UTF-8 with a length prefix under tag 0x0A. The ushort channel still travels
  /// as a varint, so channel 300 takes three bytes (10 AC 02).
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GSTReqChat")]
  public class GSTReqChat : pb::IExtensible {
    private string _text = "";
    private ushort _channel = default(ushort);
    private uint _uid = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"text", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string text
    {
      get { return _text; }
      set { _text = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"channel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ushort))]
    public ushort channel
    {
      get { return _channel; }
      set { _channel = value; }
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
  /// buffLen (field 2) and buff (field 3) are separate members. protobuf-net writes whatever each
  /// holds, and nothing in this class ties buffLen to buff's actual length.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GSTReqCommitCampRes")]
  public class GSTReqCommitCampRes : pb::IExtensible {
    private uint _mid = default(uint);
    private ushort _buffLen = default(ushort);
    /// <summary>
    /// A null buff is not written, while an empty non-null array is written as tag 0x1A with length
    /// 0.
    /// </summary>
    private byte[] _buff = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint mid
    {
      get { return _mid; }
      set { _mid = value; }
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
  
  /// <summary>
  /// Mirrors GSTReqAddBlack and GSTAckDelBlack: one unsigned uid at field 1, so the same bytes
  /// parse as any of the three.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GSTReqDelBlack")]
  public class GSTReqDelBlack : pb::IExtensible {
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
  /// type is a byte written as a varint, so values up to 127 take one byte and 128 to 255 take two.
  /// specialitem is an unsigned varint at field 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GSTReqExtractGift")]
  public class GSTReqExtractGift : pb::IExtensible {
    private byte _type = default(byte);
    private uint _specialitem = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte type
    {
      get { return _type; }
      set { _type = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"specialitem", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint specialitem
    {
      get { return _specialitem; }
      set { _specialitem = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Holds a single unsigned mid at field 1. With mid 0 the body is empty.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GSTReqGroundCampRes")]
  public class GSTReqGroundCampRes : pb::IExtensible {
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
  /// type is a uint at field 1 here, while GSTAckLegendRecruit carries a signed type at field 2.
  /// The same number reads differently depending on which class parses it.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GSTReqLegendRecruit")]
  public class GSTReqLegendRecruit : pb::IExtensible {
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
  /// boxid is the only member, an unsigned varint under tag 0x08. 200 encodes as 08 C8 01.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GSTReqLegendRecruitDropBox")]
  public class GSTReqLegendRecruitDropBox : pb::IExtensible {
    private uint _boxid = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"boxid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint boxid
    {
      get { return _boxid; }
      set { _boxid = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Roleid (field 1) and nid (field 2) are both unsigned varints. Either is left off the wire when
  /// 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GSTReqMatchMineCampRes")]
  public class GSTReqMatchMineCampRes : pb::IExtensible {
    private uint _Roleid = default(uint);
    private uint _nid = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Roleid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint Roleid
    {
      get { return _Roleid; }
      set { _Roleid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint nid
    {
      get { return _nid; }
      set { _nid = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A single unsigned mid, laid out the same as GSTReqGroundCampRes: identical field number and
  /// type, so their bytes are interchangeable.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GSTReqMineReward")]
  public class GSTReqMineReward : pb::IExtensible {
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
  /// type is a byte sent as a varint under tag 0x08. Setting it to 0 produces an empty body.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GSTReqRoulette")]
  public class GSTReqRoulette : pb::IExtensible {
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
  /// mid and id are unsigned varints at fields 1 and 2. mid 3 with id 9 encodes as 08 03 10 09.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GSTReqSpeedMine")]
  public class GSTReqSpeedMine : pb::IExtensible {
    private uint _mid = default(uint);
    private uint _id = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint mid
    {
      get { return _mid; }
      set { _mid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
  /// Has the same layout as GSTReqChangeType (mid at 1, type at 2, both uint), so equal values
  /// produce identical bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GSTReqUnlockMine")]
  public class GSTReqUnlockMine : pb::IExtensible {
    private uint _mid = default(uint);
    private uint _type = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint mid
    {
      get { return _mid; }
      set { _mid = value; }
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
  /// buytimes is a signed varint. 5 encodes as 08 05, while a negative count is sign-extended to
  /// ten bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GSTReqWBSSBuyFightTimes")]
  public class GSTReqWBSSBuyFightTimes : pb::IExtensible {
    private int _buytimes = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"buytimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int buytimes
    {
      get { return _buytimes; }
      set { _buytimes = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
