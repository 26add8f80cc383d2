#pragma warning disable 1591, 0612
// NGAck* answers L
using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
namespace SanGuo.Protocol {
  
  /// <summary>
  /// Message whose only payload is field 1, a list of unsigned ids. The contract Name only sets the
  /// message name used in schema output. The wire bytes carry field numbers, not names, so it is
  /// the ProtoMember numbers that must match the peer.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckLastInfo")]
  public class NGAckLastInfo : pb::IExtensible {
    /// <summary>
    /// Read-only and created with the instance, so the list is never null. The serializer adds
    /// decoded items to this same list rather than assigning a new one, so reading into an instance
    /// that already holds ids appends to them.
    /// </summary>
    private readonly scg::List<uint> _uids = new scg::List<uint>();
    /// <summary>
    /// Packed writes all ids as one length-delimited block under a single tag. For ids 1, 2 and 300
    /// that is 0A, length 04, then 01 02 AC 02: six bytes, against seven when each value carries
    /// its own 08 tag.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"uids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Options = global::ProtoBuf.MemberSerializationOptions.Packed)]
    public scg::List<uint> uids
    {
      // Getter only: protobuf-net fills a list property through its getter by adding items, so no
      // setter is needed.
      get { return _uids; }
    }
      
    /// <summary>
    /// Holds fields that arrive with numbers this class does not declare. It stays null until the
    /// serializer meets such a field, or until code asks for the store with createIfMissing set to
    /// true.
    /// </summary>
    private pb::IExtension extensionObject;
    /// <summary>
    /// Extensible.GetExtensionObject creates the store in extensionObject only when createIfMissing
    /// is true, and otherwise returns whatever is there, possibly null. Unknown fields kept in the
    /// store are written back out when the message is serialized again, so relaying a message does
    /// not drop them.
    /// </summary>
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Reply listing NGTApplySummary messages under field 1. Each item is written as its own
  /// length-delimited entry with its own tag, because nested messages are never packed.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckLeagueApplyList")]
  public class NGAckLeagueApplyList : pb::IExtensible {
    private readonly scg::List<NGTApplySummary> _members = new scg::List<NGTApplySummary>();
    [global::ProtoBuf.ProtoMember(1, Name=@"members", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<NGTApplySummary> members
    {
      get { return _members; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Four scalar fields numbered 1 to 4, each written as a varint and each skipped when it is 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckLeagueBossMonster")]
  public class NGAckLeagueBossMonster : pb::IExtensible {
    /// <summary>
    /// Every backing field starts at 0, which equals its DefaultValue, so a new instance serializes
    /// to no bytes at all until a field is set to something else.
    /// </summary>
    private int _nEnergy = default(int);
    private int _ncurrHp = default(int);
    private int _nTotalHp = default(int);
    private uint _nState = default(uint);
    /// <summary>
    /// TwosComplement on an int is a plain varint of the sign-extended value. 0 to 127 takes one
    /// byte and 300 takes two (AC 02), but any negative value, even -1, takes ten bytes. The peer
    /// decodes with the same format, so changing it breaks reading on that side.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nEnergy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nEnergy
    {
      get { return _nEnergy; }
      set { _nEnergy = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ncurrHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int ncurrHp
    {
      get { return _ncurrHp; }
      set { _ncurrHp = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nTotalHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nTotalHp
    {
      get { return _nTotalHp; }
      set { _nTotalHp = value; }
    }
    /// <summary>
    /// nState is the only unsigned member here. A uint varint is never sign-extended, so even its
    /// largest value, 4294967295, takes five bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint nState
    {
      get { return _nState; }
      set { _nState = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Holds two separate rank lists, feedRank in field 2 and challengeRank in field 3, plus nType in
  /// field 1. Nothing in this class links nType to which list is filled, so a reader should expect
  /// either list, or both, to be empty.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckLeagueBossMonsterRank")]
  public class NGAckLeagueBossMonsterRank : pb::IExtensible {
    /// <summary>
    /// nType starts at 0, equal to its DefaultValue, so it is not sent while it is 0.
    /// </summary>
    private uint _nType = default(uint);
    private readonly scg::List<NGTFeedBossMonsterRank> _feedRank = new scg::List<NGTFeedBossMonsterRank>();
    private readonly scg::List<NGTChallengeBossMonsterRank> _challengeRank = new scg::List<NGTChallengeBossMonsterRank>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint nType
    {
      get { return _nType; }
      set { _nType = value; }
    }
    /// <summary>
    /// Lists carry no DefaultValue or IsRequired. An empty list writes nothing, and a message
    /// without field 2 leaves feedRank empty rather than null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"feedRank", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<NGTFeedBossMonsterRank> feedRank
    {
      get { return _feedRank; }
    }
      
    [global::ProtoBuf.ProtoMember(3, Name=@"challengeRank", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<NGTChallengeBossMonsterRank> challengeRank
    {
      get { return _challengeRank; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries TChatMsg entries under field 1. Items are written in list order, and decoding adds
  /// them back in the order they arrive.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckLeagueChatLog")]
  public class NGAckLeagueChatLog : pb::IExtensible {
    private readonly scg::List<TChatMsg> _msg = new scg::List<TChatMsg>();
    [global::ProtoBuf.ProtoMember(1, Name=@"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TChatMsg> msg
    {
      get { return _msg; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Seven scalar fields numbered 1 to 7: two signed (oposition and level) and five unsigned. Any
  /// field equal to 0 is left off the wire.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckLeagueDonate")]
  public class NGAckLeagueDonate : pb::IExtensible {
    private int _oposition = default(int);
    private uint _money = default(uint);
    private uint _exp = default(uint);
    private int _level = default(int);
    private uint _gong_Exp = default(uint);
    private uint _goldSum = default(uint);
    private uint _coinSum = default(uint);
    /// <summary>
    /// oposition and level are int, so a negative value is accepted, but as a TwosComplement varint
    /// it costs ten bytes on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"oposition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int oposition
    {
      get { return _oposition; }
      set { _oposition = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint money
    {
      get { return _money; }
      set { _money = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint exp
    {
      get { return _exp; }
      set { _exp = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    /// <summary>
    /// The member name gong_Exp is also the attribute Name. As elsewhere, only the number 5 reaches
    /// the wire, so renaming the property does not change the bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"gong_Exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint gong_Exp
    {
      get { return _gong_Exp; }
      set { _gong_Exp = value; }
    }
    /// <summary>
    /// goldSum and coinSum are stored as sent; the class does not add them up from money or any
    /// other member.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"goldSum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint goldSum
    {
      get { return _goldSum; }
      set { _goldSum = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"coinSum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint coinSum
    {
      get { return _coinSum; }
      set { _coinSum = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One page of TLeagueFightRank entries in field 4, with byType, dwMaxPage and dwPage alongside.
  /// The class keeps no check that dwPage lies within dwMaxPage or that wRank fits one page, so
  /// these values are only what the sender set.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckLeagueFightRank")]
  public class NGAckLeagueFightRank : pb::IExtensible {
    /// <summary>
    /// byType is a byte sent as a varint: 0 to 127 take one byte and 128 to 255 take two. Like
    /// every default-valued scalar here, 0 is not written.
    /// </summary>
    private byte _byType = default(byte);
    private uint _dwMaxPage = default(uint);
    /// <summary>
    /// dwPage starts at 0, and page 0 is not sent, so a reader sees 0 whether the sender wrote 0 or
    /// left the field out.
    /// </summary>
    private uint _dwPage = default(uint);
    private readonly scg::List<TLeagueFightRank> _wRank = new scg::List<TLeagueFightRank>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"byType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte byType
    {
      get { return _byType; }
      set { _byType = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dwMaxPage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwMaxPage
    {
      get { return _dwMaxPage; }
      set { _dwMaxPage = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dwPage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwPage
    {
      get { return _dwPage; }
      set { _dwPage = value; }
    }
    /// <summary>
    /// Field 4 follows the three scalars. Each TLeagueFightRank entry is a nested message with its
    /// own length prefix.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name=@"wRank", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TLeagueFightRank> wRank
    {
      get { return _wRank; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Wraps a single nested NGTLeagueFlagInfo message in field 1, with no other members.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckLeagueFlagInfo")]
  public class NGAckLeagueFlagInfo : pb::IExtensible {
    /// <summary>
    /// Starts null and stays null when field 1 is absent. DefaultValue(null) also makes the
    /// serializer skip a null flag when writing, so callers must null-check flag before reading
    /// through it.
    /// </summary>
    private NGTLeagueFlagInfo _flag = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"flag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public NGTLeagueFlagInfo flag
    {
      get { return _flag; }
      set { _flag = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Five counters: two unsigned donation counts in fields 1 and 2, and three signed boss counts in
  /// fields 3 to 5. Each is skipped when 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckLeagueInfo")]
  public class NGAckLeagueInfo : pb::IExtensible {
    private uint _donateGoldNum = default(uint);
    private uint _donateCoinNum = default(uint);
    /// <summary>
    /// The boss counters are int while the donation counters are uint, so only the boss counters
    /// can hold negative values, each costing ten bytes on the wire.
    /// </summary>
    private int _bossFightNum = default(int);
    private int _bossCoinNum = default(int);
    private int _bossGoldNum = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"donateGoldNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint donateGoldNum
    {
      get { return _donateGoldNum; }
      set { _donateGoldNum = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"donateCoinNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint donateCoinNum
    {
      get { return _donateCoinNum; }
      set { _donateCoinNum = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"bossFightNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int bossFightNum
    {
      get { return _bossFightNum; }
      set { _bossFightNum = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"bossCoinNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int bossCoinNum
    {
      get { return _bossCoinNum; }
      set { _bossCoinNum = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"bossGoldNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int bossGoldNum
    {
      get { return _bossGoldNum; }
      set { _bossGoldNum = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Single uint operation in field 1. When operation is 0 and no extension data is stored, the
  /// encoded message is zero bytes long.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckLeagueLeaderOP")]
  public class NGAckLeagueLeaderOP : pb::IExtensible {
    private uint _operation = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"operation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
  /// A page of NGTLeagueSummary entries, with page and totalPage, plus mypower and version. The
  /// wire layout is fixed by the field numbers 1 to 5, not by where the members are declared.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckLeagueList")]
  public class NGAckLeagueList : pb::IExtensible {
    private uint _page = default(uint);
    private uint _totalPage = default(uint);
    private readonly scg::List<NGTLeagueSummary> _leagueList = new scg::List<NGTLeagueSummary>();
    private uint _mypower = default(uint);
    private uint _version = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"page", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint page
    {
      get { return _page; }
      set { _page = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"totalPage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint totalPage
    {
      get { return _totalPage; }
      set { _totalPage = value; }
    }
    /// <summary>
    /// leagueList sits in field 3, between the scalars. It is the only repeated member here, and
    /// each summary is written as its own nested entry.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"leagueList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<NGTLeagueSummary> leagueList
    {
      get { return _leagueList; }
    }
      
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"mypower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint mypower
    {
      get { return _mypower; }
      set { _mypower = value; }
    }
    /// <summary>
    /// version is a uint here, unlike the int version in NGAckLeagueLogList, so the two are not
    /// interchangeable without a cast.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
  /// The largest message in this group, with 17 fields: two packed uint lists, the nested
  /// NGTLeagueFlag and NGTCondition, three strings and scalars. Fields 16 and 17 need two-byte
  /// tags, since a tag is (number &lt;&lt; 3) | wire type. leaderName, a string at 16, gives 130,
  /// written 82 01; autoAgree, a varint at 17, gives 136, written 88 01.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckLeagueLobbyInfo")]
  public class NGAckLeagueLobbyInfo : pb::IExtensible {
    /// <summary>
    /// tleaders and brainmans are separate read-only lists. Nothing in this class checks that an id
    /// appears in only one of them, or that leaderID is among them.
    /// </summary>
    private readonly scg::List<uint> _tleaders = new scg::List<uint>();
    /// <summary>
    /// leaderID is a single uint held apart from the tleaders list.
    /// </summary>
    private uint _leaderID = default(uint);
    private readonly scg::List<uint> _brainmans = new scg::List<uint>();
    private int _level = default(int);
    private int _oposition = default(int);
    /// <summary>
    /// leagueFlag and condition start null and remain null when their fields are absent, so both
    /// need a null check before use.
    /// </summary>
    private NGTLeagueFlag _leagueFlag = null;
    /// <summary>
    /// The strings start as "" to match DefaultValue(""), so an unset name, broad or leaderName is
    /// not written and reads back as "". A written string is sent as length-prefixed UTF-8 bytes.
    /// </summary>
    private string _name = "";
    private string _broad = "";
    private uint _money = default(uint);
    private uint _exp = default(uint);
    private uint _gongExp = default(uint);
    private NGTCondition _condition = null;
    /// <summary>
    /// id is field 13. Numbers 1 to 15 still fit in a one-byte tag, so only the last two fields pay
    /// the extra byte.
    /// </summary>
    private uint _id = default(uint);
    private int _memberCount = default(int);
    /// <summary>
    /// leaderoffline_time is a uint stored exactly as sent; this class does no time conversion on
    /// it.
    /// </summary>
    private uint _leaderoffline_time = default(uint);
    private string _leaderName = "";
    private uint _autoAgree = default(uint);
    /// <summary>
    /// Packed, like uids in NGAckLastInfo: all leader ids go in one length-delimited block under
    /// field 1.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"tleaders", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Options = global::ProtoBuf.MemberSerializationOptions.Packed)]
    public scg::List<uint> tleaders
    {
      get { return _tleaders; }
    }
      
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"leaderID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint leaderID
    {
      get { return _leaderID; }
      set { _leaderID = value; }
    }
    [global::ProtoBuf.ProtoMember(3, Name=@"brainmans", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Options = global::ProtoBuf.MemberSerializationOptions.Packed)]
    public scg::List<uint> brainmans
    {
      get { return _brainmans; }
    }
      
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"oposition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int oposition
    {
      get { return _oposition; }
      set { _oposition = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"leagueFlag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public NGTLeagueFlag leagueFlag
    {
      get { return _leagueFlag; }
      set { _leagueFlag = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"broad", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string broad
    {
      get { return _broad; }
      set { _broad = value; }
    }
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint money
    {
      get { return _money; }
      set { _money = value; }
    }
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint exp
    {
      get { return _exp; }
      set { _exp = value; }
    }
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"gongExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint gongExp
    {
      get { return _gongExp; }
      set { _gongExp = value; }
    }
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"condition", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public NGTCondition condition
    {
      get { return _condition; }
      set { _condition = value; }
    }
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint id
    {
      get { return _id; }
      set { _id = value; }
    }
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"memberCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int memberCount
    {
      get { return _memberCount; }
      set { _memberCount = value; }
    }
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"leaderoffline_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint leaderoffline_time
    {
      get { return _leaderoffline_time; }
      set { _leaderoffline_time = value; }
    }
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"leaderName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string leaderName
    {
      get { return _leaderName; }
      set { _leaderName = value; }
    }
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"autoAgree", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint autoAgree
    {
      get { return _autoAgree; }
      set { _autoAgree = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Wraps a list of NGAckBattleLeagueLobbyInfo messages in field 1. Each is encoded as a nested
  /// length-delimited message, and an empty list encodes to nothing.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckLeagueLobbyInfoOther")]
  public class NGAckLeagueLobbyInfoOther : pb::IExtensible {
    private readonly scg::List<NGAckBattleLeagueLobbyInfo> _LeagueInfoList = new scg::List<NGAckBattleLeagueLobbyInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"LeagueInfoList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<NGAckBattleLeagueLobbyInfo> LeagueInfoList
    {
      get { return _LeagueInfoList; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Holds NGTLeagueLog entries in field 1 and a signed version in field 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckLeagueLogList")]
  public class NGAckLeagueLogList : pb::IExtensible {
    private readonly scg::List<NGTLeagueLog> _logs = new scg::List<NGTLeagueLog>();
    /// <summary>
    /// version is an int here, unlike the uint version in NGAckLeagueList and
    /// NGAckLeagueMemberList, so a negative value is possible and costs ten bytes.
    /// </summary>
    private int _version = default(int);
    [global::ProtoBuf.ProtoMember(1, Name=@"logs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<NGTLeagueLog> logs
    {
      get { return _logs; }
    }
      
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
  /// Declares no fields of its own, so serializing it writes nothing but any stored extension data.
  /// Every field a peer sends lands in the extension store, where it can be read only through the
  /// Extensible helpers.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckLeagueMainInfo")]
  public class NGAckLeagueMainInfo : pb::IExtensible {
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A page of NGTLeagueMember entries in field 2, with page, totalPage and version. As in
  /// NGAckLeagueList, page 0 is not sent, so page 0 and a missing page decode alike.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckLeagueMemberList")]
  public class NGAckLeagueMemberList : pb::IExtensible {
    private uint _page = default(uint);
    private readonly scg::List<NGTLeagueMember> _members = new scg::List<NGTLeagueMember>();
    private uint _totalPage = default(uint);
    private uint _version = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"page", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint page
    {
      get { return _page; }
      set { _page = value; }
    }
    /// <summary>
    /// members is field 2, placed between page and totalPage. Each NGTLeagueMember is written as
    /// its own nested entry.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"members", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<NGTLeagueMember> members
    {
      get { return _members; }
    }
      
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"totalPage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint totalPage
    {
      get { return _totalPage; }
      set { _totalPage = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
  /// Two uint fields, operation in field 1 and state in field 2. Each is dropped from the wire when
  /// it is 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckLeagueMemberOP")]
  public class NGAckLeagueMemberOP : pb::IExtensible {
    private uint _operation = default(uint);
    private uint _state = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"operation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint operation
    {
      get { return _operation; }
      set { _operation = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint state
    {
      get { return _state; }
      set { _state = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A single list of TLeaguePve entries in field 1. The list is never null and starts empty.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckLeaguePveList")]
  public class NGAckLeaguePveList : pb::IExtensible {
    private readonly scg::List<TLeaguePve> _LeaguePveList = new scg::List<TLeaguePve>();
    [global::ProtoBuf.ProtoMember(1, Name=@"LeaguePveList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TLeaguePve> LeaguePveList
    {
      get { return _LeaguePveList; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries one string, broad, in field 1. The same member name appears as field 8 of
  /// NGAckLeagueLobbyInfo, but the two messages are read independently.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAcKLeagueSetBroad")]
  public class NGAcKLeagueSetBroad : pb::IExtensible {
    /// <summary>
    /// Starts as "" to match DefaultValue(""), so an unset broad is not written and decodes as "".
    /// </summary>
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
  /// A list of STLFIdCount goods in field 1, plus byCanDistribute in field 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckLeagueStore")]
  public class NGAckLeagueStore : pb::IExtensible {
    private readonly scg::List<STLFIdCount> _wGoods = new scg::List<STLFIdCount>();
    /// <summary>
    /// byCanDistribute is a uint despite its name; it is sent as a varint and skipped when 0.
    /// </summary>
    private uint _byCanDistribute = default(uint);
    [global::ProtoBuf.ProtoMember(1, Name=@"wGoods", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<STLFIdCount> wGoods
    {
      get { return _wGoods; }
    }
      
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"byCanDistribute", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint byCanDistribute
    {
      get { return _byCanDistribute; }
      set { _byCanDistribute = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Two uint fields, fid and fpos, numbered 1 and 2. Both default to 0 and are not written while
  /// 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckLeveCamp")]
  public class NGAckLeveCamp : pb::IExtensible {
    private uint _fid = default(uint);
    private uint _fpos = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"fid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint fid
    {
      get { return _fid; }
      set { _fid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"fpos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint fpos
    {
      get { return _fpos; }
      set { _fpos = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Fight result: win as a bool in field 1, target ids in fields 2 and 3, and raw bytes in field
  /// 4.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckLFFightTarget")]
  public class NGAckLFFightTarget : pb::IExtensible {
    private bool _win = default(bool);
    private uint _dwTargetUserId = default(uint);
    private uint _dwTargetCopyId = default(uint);
    /// <summary>
    /// A bool is written as the varint 1 when true. With DefaultValue false, a false result is not
    /// written at all and decodes as false.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"win", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool win
    {
      get { return _win; }
      set { _win = value; }
    }
    /// <summary>
    /// dwTargetUserId and dwTargetCopyId are independent uints; nothing here checks that either is
    /// set, and an absent id reads as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dwTargetUserId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwTargetUserId
    {
      get { return _dwTargetUserId; }
      set { _dwTargetUserId = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dwTargetCopyId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwTargetCopyId
    {
      get { return _dwTargetCopyId; }
      set { _dwTargetCopyId = value; }
    }
    // The fight's battle report, which the fight's window plays in the battle scene (UI_LeagueBattleWnd).
    private byte[] _battle = null;
    /// <summary>
    /// A byte array is written length-delimited, with no parsing of its content in this class. A
    /// null array matches DefaultValue(null) and is skipped, so battle reads null after decoding
    /// when field 4 is absent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"battle", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
  /// A single list of PkgLimitCharge entries in field 1. Each entry is written as its own nested
  /// message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckLimitChargeList")]
  public class NGAckLimitChargeList : pb::IExtensible {
    private readonly scg::List<PkgLimitCharge> _vecList = new scg::List<PkgLimitCharge>();
    [global::ProtoBuf.ProtoMember(1, Name=@"vecList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<PkgLimitCharge> vecList
    {
      get { return _vecList; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Four uint fields numbered 1 to 4: monsterID, pic, uid and lockTime. This class stores lockTime
  /// as sent and does no unit or range conversion.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckLockTarget")]
  public class NGAckLockTarget : pb::IExtensible {
    private uint _monsterID = default(uint);
    private uint _pic = default(uint);
    private uint _uid = default(uint);
    private uint _lockTime = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"monsterID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint monsterID
    {
      get { return _monsterID; }
      set { _monsterID = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pic", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint pic
    {
      get { return _pic; }
      set { _pic = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"lockTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint lockTime
    {
      get { return _lockTime; }
      set { _lockTime = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A list of TPPaySum in field 1 and totalpay in field 2. The class does not compute totalpay
  /// from the list; it holds whatever value the sender wrote.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckLoginPaySum")]
  public class NGAckLoginPaySum : pb::IExtensible {
    private readonly scg::List<TPPaySum> _listpaysumstate = new scg::List<TPPaySum>();
    private uint _totalpay = default(uint);
    [global::ProtoBuf.ProtoMember(1, Name=@"listpaysumstate", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TPPaySum> listpaysumstate
    {
      get { return _listpaysumstate; }
    }
      
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"totalpay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint totalpay
    {
      get { return _totalpay; }
      set { _totalpay = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// unCurLottery and unRemainTimeSeconds are uints in fields 1 and 2. Field 3, unUserListSize, is
  /// a list of NGTUserLottery entries.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckLotteryInfo")]
  public class NGAckLotteryInfo : pb::IExtensible {
    private uint _unCurLottery = default(uint);
    /// <summary>
    /// unRemainTimeSeconds is a value as sent. This class neither counts it down nor checks it
    /// against anything.
    /// </summary>
    private uint _unRemainTimeSeconds = default(uint);
    /// <summary>
    /// Despite the member name, this is a read-only list like the others. Decoded NGTUserLottery
    /// items are added to it in arrival order.
    /// </summary>
    private readonly scg::List<NGTUserLottery> _unUserListSize = new scg::List<NGTUserLottery>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unCurLottery", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unCurLottery
    {
      get { return _unCurLottery; }
      set { _unCurLottery = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"unRemainTimeSeconds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unRemainTimeSeconds
    {
      get { return _unRemainTimeSeconds; }
      set { _unRemainTimeSeconds = value; }
    }
    [global::ProtoBuf.ProtoMember(3, Name=@"unUserListSize", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<NGTUserLottery> unUserListSize
    {
      get { return _unUserListSize; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A single list of IdCount entries, lucklist, in field 1. As with every list in this group, it
  /// is never null, starts empty, and is filled in place when a message is decoded.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckLucky")]
  public class NGAckLucky : pb::IExtensible {
    private readonly scg::List<IdCount> _lucklist = new scg::List<IdCount>();
    [global::ProtoBuf.ProtoMember(1, Name=@"lucklist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<IdCount> lucklist
    {
      get { return _lucklist; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
