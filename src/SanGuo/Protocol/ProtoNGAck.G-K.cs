#pragma warning disable 1591, 0612
// NGAck* answers G-K
using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
namespace SanGuo.Protocol {
  
  /// <summary>
  /// Carries one unsigned value at field 1. When unActID is 0 the encoded message is empty, so a
  /// reader cannot tell a sent 0 from a missing field.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckGetActiveFightStartList")]
  public class NGAckGetActiveFightStartList : pb::IExtensible {
    private uint _unActID = default(uint);
    /// <summary>
    /// Field 1 is a varint with tag byte (1 &lt;&lt; 3) | 0 = 0x08. A value of 300 follows as 0xAC
    /// 0x02, so that whole message is three bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unActID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unActID
    {
      get { return _unActID; }
      set { _unActID = value; }
    }
    /// <summary>
    /// Holds wire fields whose numbers this class does not declare. It stays null until
    /// protobuf-net asks with createIfMissing set, so a message without unknown fields allocates
    /// nothing extra.
    /// </summary>
    private pb::IExtension extensionObject;
    /// <summary>
    /// This is an explicit interface member, reachable only through an IExtensible reference. It
    /// passes the field by ref so the library helper can create the extension and store it back
    /// into this instance.
    /// </summary>
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Pairs a scalar at tag 1 with a repeated nested message at tag 2. The two are encoded
  /// independently, and nothing here checks that the entries in ActArray match nActType.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckGetActivityList")]
  public class NGAckGetActivityList : pb::IExtensible {
    private uint _nActType = default(uint);
    /// <summary>
    /// The list is readonly and initialised here, so ActArray is never null. Decoding adds each
    /// tActivity in wire order, and merging into an instance that already has entries appends after
    /// them instead of replacing them.
    /// </summary>
    private readonly scg::List<tActivity> _ActArray = new scg::List<tActivity>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nActType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint nActType
    {
      get { return _nActType; }
      set { _nActType = value; }
    }
    /// <summary>
    /// Each tActivity is written as its own length-delimited entry with header (2 &lt;&lt; 3) | 2 =
    /// 0x12. An empty list writes nothing, so an empty list and an absent field decode the same
    /// way.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"ActArray", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<tActivity> ActArray
    {
      get { return _ActArray; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Holds two repeated nested-message fields. awards and rank are separate lists, and nothing in
  /// this class links an award to a rank entry by position or count.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckGetChargeRankInfo")]
  public class NGAckGetChargeRankInfo : pb::IExtensible {
    private readonly scg::List<ActiveChargeRankAward> _awards = new scg::List<ActiveChargeRankAward>();
    private readonly scg::List<ActiveRankScore> _rank = new scg::List<ActiveRankScore>();
    /// <summary>
    /// Each ActiveChargeRankAward is encoded under header 0x0A. The entries keep the order they had
    /// in the list, and decoding rebuilds them in that same order.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"awards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<ActiveChargeRankAward> awards
    {
      get { return _awards; }
    }
      
    [global::ProtoBuf.ProtoMember(2, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<ActiveRankScore> rank
    {
      get { return _rank; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Sends a scalar at tag 1 followed by a list of TOneCimelia at tag 2. If fusion is 0 it is
  /// omitted, so a message with an empty list and a zero fusion encodes to no bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckGetCimeliaList")]
  public class NGAckGetCimeliaList : pb::IExtensible {
    private uint _fusion = default(uint);
    /// <summary>
    /// This list is created with the object and has no setter. To replace its contents, callers
    /// clear it and add items, because they cannot assign a new list.
    /// </summary>
    private readonly scg::List<TOneCimelia> _cmlist = new scg::List<TOneCimelia>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"fusion", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint fusion
    {
      get { return _fusion; }
      set { _fusion = value; }
    }
    [global::ProtoBuf.ProtoMember(2, Name=@"cmlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TOneCimelia> cmlist
    {
      get { return _cmlist; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Declares no fields, so encoding writes zero bytes unless an earlier decode captured extension
  /// data. Any fields that are received are kept only in the extension object.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckGetCommPveBattleGround")]
  public class NGAckGetCommPveBattleGround : pb::IExtensible {
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Same layout as NGAckGetChargeRankInfo: tag 1 holds ActiveChargeRankAward and tag 2 holds
  /// ActiveRankScore. The same bytes therefore decode into either class, and only the type the
  /// caller picks tells the two apart.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckGetConsumeRankInfo")]
  public class NGAckGetConsumeRankInfo : pb::IExtensible {
    private readonly scg::List<ActiveChargeRankAward> _awards = new scg::List<ActiveChargeRankAward>();
    private readonly scg::List<ActiveRankScore> _rank = new scg::List<ActiveRankScore>();
    [global::ProtoBuf.ProtoMember(1, Name=@"awards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<ActiveChargeRankAward> awards
    {
      get { return _awards; }
    }
      
    [global::ProtoBuf.ProtoMember(2, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<ActiveRankScore> rank
    {
      get { return _rank; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// The list takes tag 1 and costsum takes tag 2, so costsum's varint header is 0x10. protobuf-net
  /// writes members in tag order, and the order of the field declarations below does not change the
  /// wire order.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckGetCostSum")]
  public class NGAckGetCostSum : pb::IExtensible {
    private readonly scg::List<NGTCostSumData> _costSumInfo = new scg::List<NGTCostSumData>();
    private uint _costsum = default(uint);
    [global::ProtoBuf.ProtoMember(1, Name=@"costSumInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<NGTCostSumData> costSumInfo
    {
      get { return _costSumInfo; }
    }
      
    /// <summary>
    /// When costsum is 0 it is skipped on write. A decoded 0 can therefore mean either that the
    /// field was sent as zero or that it was not sent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"costsum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint costsum
    {
      get { return _costsum; }
      set { _costsum = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Combines two narrow scalars with a list of DailyData. The byte and ushort members are still
  /// carried as varints on the wire; only the C# member type limits their range.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckGetDailyLogin")]
  public class NGAckGetDailyLogin : pb::IExtensible {
    /// <summary>
    /// This byte holds 0 through 255 and is encoded as a varint. A value of 200 needs two bytes on
    /// the wire (0xC8 0x01), even though it fits in one byte in memory.
    /// </summary>
    private byte _type = default(byte);
    /// <summary>
    /// This ushort holds 0 through 65535. The maximum, 65535, encodes as three varint bytes, 0xFF
    /// 0xFF 0x03, after header 0x10.
    /// </summary>
    private ushort _logindays = default(ushort);
    private readonly scg::List<DailyData> _dailyData = new scg::List<DailyData>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte type
    {
      get { return _type; }
      set { _type = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"logindays", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ushort))]
    public ushort logindays
    {
      get { return _logindays; }
      set { _logindays = value; }
    }
    /// <summary>
    /// Tag 3 carries the DailyData entries, one length-delimited record each, under header 0x1A.
    /// Their order on the wire is kept in the list.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"dailyData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<DailyData> dailyData
    {
      get { return _dailyData; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries only a list of STExchange at tag 1. An empty list produces an empty message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckGetExChangeRecord")]
  public class NGAckGetExChangeRecord : pb::IExtensible {
    private readonly scg::List<STExchange> _items = new scg::List<STExchange>();
    [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<STExchange> items
    {
      get { return _items; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries one id at tag 1. An id of 0 is not written, so 0 cannot be sent in a way that is
  /// distinct from absence.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckGetLoginPaySumReward")]
  public class NGAckGetLoginPaySumReward : pb::IExtensible {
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
  /// Three varint scalars at tags 1 to 3, followed by an opaque byte array at tag 4. This class
  /// does not look inside vecEquips; any structure in those bytes is read by other code.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckGetMountInfo")]
  public class NGAckGetMountInfo : pb::IExtensible {
    private uint _dwStar = default(uint);
    private uint _dwGrade = default(uint);
    private uint _nskin = default(uint);
    /// <summary>
    /// Starts as null and stays null when field 4 is absent, so readers must check for null before
    /// using its length or contents.
    /// </summary>
    private byte[] _vecEquips = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dwStar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwStar
    {
      get { return _dwStar; }
      set { _dwStar = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dwGrade", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwGrade
    {
      get { return _dwGrade; }
      set { _dwGrade = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nskin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint nskin
    {
      get { return _nskin; }
      set { _nskin = value; }
    }
    /// <summary>
    /// Field 4 is length-delimited: header (4 &lt;&lt; 3) | 2 = 0x22, then the byte count as a
    /// varint, then the raw bytes. A three-byte array is encoded as 0x22 0x03 followed by those
    /// three bytes. When vecEquips is null, nothing is written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"vecEquips", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] vecEquips
    {
      get { return _vecEquips; }
      set { _vecEquips = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A single repeated field of RecruitData at tag 1. This class has no scalar summary, so the
  /// count is recruitData.Count.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckGetRecruit")]
  public class NGAckGetRecruit : pb::IExtensible {
    private readonly scg::List<RecruitData> _recruitData = new scg::List<RecruitData>();
    [global::ProtoBuf.ProtoMember(1, Name=@"recruitData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<RecruitData> recruitData
    {
      get { return _recruitData; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Interleaves scalars and lists by tag: tags 1 and 3 are varints, and tags 2, 4 and 5 are
  /// repeated messages. vecHeros uses the same TTrialsCampHistory element type as
  /// NGAckGetTrialsCampHistoryList.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckGetStarBaseInfo")]
  public class NGAckGetStarBaseInfo : pb::IExtensible {
    private uint _unRemainSweetCount = default(uint);
    private readonly scg::List<TGiftList> _vecGift = new scg::List<TGiftList>();
    /// <summary>
    /// unCurLayer sits at tag 3, between two lists, and is written between them because output
    /// follows tag order. A value of 0 is omitted.
    /// </summary>
    private uint _unCurLayer = default(uint);
    private readonly scg::List<TCurMonsterList> _vecMonster = new scg::List<TCurMonsterList>();
    /// <summary>
    /// Lists are filled during decoding and are not cleared first. Reusing one instance for a
    /// second decode adds the new heroes after the old ones.
    /// </summary>
    private readonly scg::List<TTrialsCampHistory> _vecHeros = new scg::List<TTrialsCampHistory>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unRemainSweetCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unRemainSweetCount
    {
      get { return _unRemainSweetCount; }
      set { _unRemainSweetCount = value; }
    }
    [global::ProtoBuf.ProtoMember(2, Name=@"vecGift", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TGiftList> vecGift
    {
      get { return _vecGift; }
    }
      
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"unCurLayer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unCurLayer
    {
      get { return _unCurLayer; }
      set { _unCurLayer = value; }
    }
    [global::ProtoBuf.ProtoMember(4, Name=@"vecMonster", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TCurMonsterList> vecMonster
    {
      get { return _vecMonster; }
    }
      
    [global::ProtoBuf.ProtoMember(5, Name=@"vecHeros", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TTrialsCampHistory> vecHeros
    {
      get { return _vecHeros; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Wraps a single byte array at tag 1 with header 0x0A. The bytes are passed through unchanged,
  /// and buf is null when the field is absent.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckGetStarBattleReport")]
  public class NGAckGetStarBattleReport : pb::IExtensible {
    private byte[] _buf = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"buf", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
  /// A single repeated TFightLog field at tag 1, kept under the member name vecFihtLogList as it is
  /// spelled here and in the contract.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckGetStarFightLog")]
  public class NGAckGetStarFightLog : pb::IExtensible {
    private readonly scg::List<TFightLog> _vecFihtLogList = new scg::List<TFightLog>();
    [global::ProtoBuf.ProtoMember(1, Name=@"vecFihtLogList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TFightLog> vecFihtLogList
    {
      get { return _vecFihtLogList; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries one unLayer value at tag 1. A value of 0 is not written.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckGetStarGift")]
  public class NGAckGetStarGift : pb::IExtensible {
    private uint _unLayer = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unLayer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
  /// A single repeated TGetStarRank field. Entries keep the order in which they were sent; this
  /// class does not sort them.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckGetStarRank")]
  public class NGAckGetStarRank : pb::IExtensible {
    private readonly scg::List<TGetStarRank> _starrankList = new scg::List<TGetStarRank>();
    [global::ProtoBuf.ProtoMember(1, Name=@"starrankList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TGetStarRank> starrankList
    {
      get { return _starrankList; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Has no declared fields, so its encoded form is empty unless extension data is present.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckGetStarSweet")]
  public class NGAckGetStarSweet : pb::IExtensible {
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Repeated TTrialsCampHistory at tag 1. This is the same element type as
  /// NGAckGetStarBaseInfo.vecHeros, so entries from either can be handled by the same code.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckGetTrialsCampHistoryList")]
  public class NGAckGetTrialsCampHistoryList : pb::IExtensible {
    private readonly scg::List<TTrialsCampHistory> _vecCampHistroyList = new scg::List<TTrialsCampHistory>();
    [global::ProtoBuf.ProtoMember(1, Name=@"vecCampHistroyList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TTrialsCampHistory> vecCampHistroyList
    {
      get { return _vecCampHistroyList; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Has no declared fields. Like the other empty replies, it encodes to zero bytes unless unknown
  /// fields were captured.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckGetVipDayGiftAck")]
  public class NGAckGetVipDayGiftAck : pb::IExtensible {
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// The member len holds NGTGift entries, not a number; use len.Count to find how many arrived.
  /// daygift is a byte scalar at tag 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckGetVitGiftListAck")]
  public class NGAckGetVitGiftListAck : pb::IExtensible {
    private readonly scg::List<NGTGift> _len = new scg::List<NGTGift>();
    private byte _daygift = default(byte);
    [global::ProtoBuf.ProtoMember(1, Name=@"len", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<NGTGift> len
    {
      get { return _len; }
    }
      
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"daygift", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte daygift
    {
      // daygift ranges from 0 to 255 and is omitted when it is 0.
      get { return _daygift; }
      set { _daygift = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Pairs a list of THeroGiftLevel at tag 1 with dwHeroID at tag 2. Nothing here requires the list
  /// to be non-empty when dwHeroID is set.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckGiftAutoLevelUp")]
  public class NGAckGiftAutoLevelUp : pb::IExtensible {
    private readonly scg::List<THeroGiftLevel> _giftS = new scg::List<THeroGiftLevel>();
    private uint _dwHeroID = default(uint);
    [global::ProtoBuf.ProtoMember(1, Name=@"giftS", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<THeroGiftLevel> giftS
    {
      get { return _giftS; }
    }
      
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dwHeroID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwHeroID
    {
      get { return _dwHeroID; }
      set { _dwHeroID = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Three independent uint scalars at tags 1 to 3. Any of them that is 0 is left out, so a message
  /// with every value at 0 encodes to nothing.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckGiftLevelUp")]
  public class NGAckGiftLevelUp : pb::IExtensible {
    private uint _dwHeroID = default(uint);
    private uint _dwGiftId = default(uint);
    private uint _dwGiftLv = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dwHeroID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwHeroID
    {
      get { return _dwHeroID; }
      set { _dwHeroID = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dwGiftId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwGiftId
    {
      get { return _dwGiftId; }
      set { _dwGiftId = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dwGiftLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwGiftLv
    {
      // dwGiftLv is read and written as an unsigned varint. The largest uint, 4294967295, takes
      // five bytes after header 0x18.
      get { return _dwGiftLv; }
      set { _dwGiftLv = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries a single repeated TopActive field named Opactlist. Its capital first letter is the
  /// contract field name and must not change, or peers that match by name would see a different
  /// field.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckGMTActiveList")]
  public class NGAckGMTActiveList : pb::IExtensible {
    private readonly scg::List<TopActive> _Opactlist = new scg::List<TopActive>();
    [global::ProtoBuf.ProtoMember(1, Name=@"Opactlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TopActive> Opactlist
    {
      get { return _Opactlist; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A single repeated PeakednessGroup field at tag 1, filled in wire order.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckGroupInfo")]
  public class NGAckGroupInfo : pb::IExtensible {
    private readonly scg::List<PeakednessGroup> _groups = new scg::List<PeakednessGroup>();
    [global::ProtoBuf.ProtoMember(1, Name=@"groups", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<PeakednessGroup> groups
    {
      get { return _groups; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Three uint scalars. dwOpenCountDown, award and store are each encoded separately, and each is
  /// skipped when it is 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckHasAward")]
  public class NGAckHasAward : pb::IExtensible {
    private uint _dwOpenCountDown = default(uint);
    private uint _award = default(uint);
    private uint _store = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dwOpenCountDown", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwOpenCountDown
    {
      get { return _dwOpenCountDown; }
      set { _dwOpenCountDown = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"award", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint award
    {
      get { return _award; }
      set { _award = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"store", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint store
    {
      get { return _store; }
      set { _store = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries hid at tag 1 and level at tag 2 (headers 0x08 and 0x10). For example, hid 5 with level
  /// 12 encodes as 08 05 10 0C.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckHeroArmsLevelUp")]
  public class NGAckHeroArmsLevelUp : pb::IExtensible {
    private uint _hid = default(uint);
    private uint _level = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint hid
    {
      get { return _hid; }
      set { _hid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
  /// Same shape as NGAckHeroArmsLevelUp, but tag 2 holds skillid. Bytes from one would decode into
  /// the other with that value placed in the other name.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckHeroArmsSkillSel")]
  public class NGAckHeroArmsSkillSel : pb::IExtensible {
    private uint _hid = default(uint);
    private uint _skillid = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint hid
    {
      get { return _hid; }
      set { _hid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"skillid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint skillid
    {
      get { return _skillid; }
      set { _skillid = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries two scalars, heroID and awakeLv, at tags 1 and 2, both omitted when they are 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckHeroAwake")]
  public class NGAckHeroAwake : pb::IExtensible {
    private uint _heroID = default(uint);
    private uint _awakeLv = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"heroID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint heroID
    {
      get { return _heroID; }
      set { _heroID = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"awakeLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint awakeLv
    {
      get { return _awakeLv; }
      set { _awakeLv = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries dwHeroID and evolveid at tags 1 and 2, each written as an unsigned varint.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckHeroEvolve")]
  public class NGAckHeroEvolve : pb::IExtensible {
    private uint _dwHeroID = default(uint);
    private uint _evolveid = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dwHeroID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwHeroID
    {
      get { return _dwHeroID; }
      set { _dwHeroID = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"evolveid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint evolveid
    {
      get { return _evolveid; }
      set { _evolveid = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Three scalars: uid, level and exp. With uid 1, level 0 and exp 150, only tags 1 and 3 are
  /// written: 08 01 18 96 01.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckHeroLevelUp")]
  public class NGAckHeroLevelUp : pb::IExtensible {
    private uint _uid = default(uint);
    private uint _level = default(uint);
    private uint _exp = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint level
    {
      get { return _level; }
      set { _level = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint exp
    {
      get { return _exp; }
      set { _exp = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A single repeated THeroCard field at tag 1. Each card is a nested message, encoded with its
  /// own length prefix.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckHeroList")]
  public class NGAckHeroList : pb::IExtensible {
    private readonly scg::List<THeroCard> _heroList = new scg::List<THeroCard>();
    [global::ProtoBuf.ProtoMember(1, Name=@"heroList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<THeroCard> heroList
    {
      get { return _heroList; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Holds one nested THeroCard at tag 1 instead of a list.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckHeroRebirth")]
  public class NGAckHeroRebirth : pb::IExtensible {
    /// <summary>
    /// This is null until field 1 arrives, and a null value is not written on encode. Readers must
    /// handle a message that decodes with heroData still null.
    /// </summary>
    private THeroCard _heroData = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"heroData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public THeroCard heroData
    {
      get { return _heroData; }
      set { _heroData = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// The member len holds NGTRecruitHero entries, not a count. The number of recruits is len.Count.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckHeroRecruit")]
  public class NGAckHeroRecruit : pb::IExtensible {
    private readonly scg::List<NGTRecruitHero> _len = new scg::List<NGTRecruitHero>();
    [global::ProtoBuf.ProtoMember(1, Name=@"len", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<NGTRecruitHero> len
    {
      get { return _len; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries a single last_time value at tag 1. A value of 0 is dropped on write.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckHeroRecruitInfo")]
  public class NGAckHeroRecruitInfo : pb::IExtensible {
    private uint _last_time = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"last_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint last_time
    {
      get { return _last_time; }
      set { _last_time = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries uid and star at tags 1 and 2. It has the same wire shape as NGAckHeroArmsLevelUp,
  /// differing only in member names.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckHeroStarUp")]
  public class NGAckHeroStarUp : pb::IExtensible {
    private uint _uid = default(uint);
    private uint _star = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint star
    {
      get { return _star; }
      set { _star = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Ten fields at tags 1 to 10: nine scalars and, at tag 8, one list of STStrongPointInfo. Each
  /// scalar that is 0 is skipped.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckInnerCityInfo")]
  public class NGAckInnerCityInfo : pb::IExtensible {
    /// <summary>
    /// This field is a byte, so its range is 0 to 255, even though it is encoded as a varint like
    /// the uint fields.
    /// </summary>
    private byte _byCityId = default(byte);
    private uint _dwCountDown = default(uint);
    private uint _dwLeagueRank = default(uint);
    private uint _dwUserRank = default(uint);
    private uint _dwCurrentHp = default(uint);
    private uint _dwHpMax = default(uint);
    private uint _propDebuff = default(uint);
    /// <summary>
    /// The list at tag 8 is written between the scalars at tags 7 and 9, because protobuf-net emits
    /// members in tag order.
    /// </summary>
    private readonly scg::List<STStrongPointInfo> _wStrongPoint = new scg::List<STStrongPointInfo>();
    private uint _dwInnerStartCountDown = default(uint);
    /// <summary>
    /// This field is declared as uint, not byte, so it holds values above 255 in full.
    /// </summary>
    private uint _bySelfState = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"byCityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte byCityId
    {
      get { return _byCityId; }
      set { _byCityId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dwCountDown", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwCountDown
    {
      get { return _dwCountDown; }
      set { _dwCountDown = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dwLeagueRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwLeagueRank
    {
      get { return _dwLeagueRank; }
      set { _dwLeagueRank = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"dwUserRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwUserRank
    {
      get { return _dwUserRank; }
      set { _dwUserRank = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"dwCurrentHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwCurrentHp
    {
      get { return _dwCurrentHp; }
      set { _dwCurrentHp = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"dwHpMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwHpMax
    {
      get { return _dwHpMax; }
      set { _dwHpMax = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"propDebuff", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint propDebuff
    {
      get { return _propDebuff; }
      set { _propDebuff = value; }
    }
    [global::ProtoBuf.ProtoMember(8, Name=@"wStrongPoint", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<STStrongPointInfo> wStrongPoint
    {
      get { return _wStrongPoint; }
    }
      
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"dwInnerStartCountDown", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwInnerStartCountDown
    {
      get { return _dwInnerStartCountDown; }
      set { _dwInnerStartCountDown = value; }
    }
    /// <summary>
    /// Tag 10 uses header (10 &lt;&lt; 3) | 0 = 0x50, which is still a single byte. Tags up to 15
    /// keep a one-byte header.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"bySelfState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint bySelfState
    {
      get { return _bySelfState; }
      set { _bySelfState = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Seven uint scalars at tags 1 to 7, followed by a repeated TInvadeWave at tag 8. The scalars
  /// and the list are encoded independently.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckInvadeBasicInfo")]
  public class NGAckInvadeBasicInfo : pb::IExtensible {
    private uint _castlehp = default(uint);
    private uint _nexttime = default(uint);
    private uint _waveidx = default(uint);
    private uint _friendnum = default(uint);
    private uint _estoptime = default(uint);
    private uint _ebuftime = default(uint);
    private uint _eventid = default(uint);
    /// <summary>
    /// The waves are kept in the order they were received. Nothing here ties waveidx to a position
    /// in this list.
    /// </summary>
    private readonly scg::List<TInvadeWave> _wave = new scg::List<TInvadeWave>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"castlehp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint castlehp
    {
      get { return _castlehp; }
      set { _castlehp = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nexttime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint nexttime
    {
      get { return _nexttime; }
      set { _nexttime = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"waveidx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint waveidx
    {
      get { return _waveidx; }
      set { _waveidx = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"friendnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint friendnum
    {
      get { return _friendnum; }
      set { _friendnum = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"estoptime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint estoptime
    {
      get { return _estoptime; }
      set { _estoptime = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"ebuftime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint ebuftime
    {
      get { return _ebuftime; }
      set { _ebuftime = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"eventid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint eventid
    {
      get { return _eventid; }
      set { _eventid = value; }
    }
    [global::ProtoBuf.ProtoMember(8, Name=@"wave", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TInvadeWave> wave
    {
      get { return _wave; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries a single hid at tag 1. A value of 0 is not written.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckInvadeBuyAlive")]
  public class NGAckInvadeBuyAlive : pb::IExtensible {
    private uint _hid = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint hid
    {
      get { return _hid; }
      set { _hid = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Repeated TInvadeMonster at tag 1. This is the same element type as
  /// NGAckInvadeWaveInfo.monsters, but under a different member name.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckInvadeEventInfo")]
  public class NGAckInvadeEventInfo : pb::IExtensible {
    private readonly scg::List<TInvadeMonster> _monster = new scg::List<TInvadeMonster>();
    [global::ProtoBuf.ProtoMember(1, Name=@"monster", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TInvadeMonster> monster
    {
      get { return _monster; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries fightnum at tag 1 and a packed list of uint values at tag 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckInvadeFightAwardStatus")]
  public class NGAckInvadeFightAwardStatus : pb::IExtensible {
    private uint _fightnum = default(uint);
    private readonly scg::List<uint> _fightaward = new scg::List<uint>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"fightnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint fightnum
    {
      get { return _fightnum; }
      set { _fightnum = value; }
    }
    /// <summary>
    /// Packed means every value shares one length-delimited record. For the values 1, 2 and 300,
    /// the encoding is 0x12 0x04 0x01 0x02 0xAC 0x02, where the length 4 counts the varint bytes
    /// that follow.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"fightaward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Options = global::ProtoBuf.MemberSerializationOptions.Packed)]
    public scg::List<uint> fightaward
    {
      get { return _fightaward; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries two scalars, win at tag 1 and line at tag 2. Either one is omitted when it is 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckInvadeFinish")]
  public class NGAckInvadeFinish : pb::IExtensible {
    private uint _win = default(uint);
    private uint _line = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"win", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint win
    {
      get { return _win; }
      set { _win = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"line", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint line
    {
      get { return _line; }
      set { _line = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A single repeated InvadeRankInfo field named list, filled in wire order.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckInvadeFriendAndRank")]
  public class NGAckInvadeFriendAndRank : pb::IExtensible {
    private readonly scg::List<InvadeRankInfo> _list = new scg::List<InvadeRankInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<InvadeRankInfo> list
    {
      get { return _list; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries only fightnum, at tag 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckInvadeGetFightAward")]
  public class NGAckInvadeGetFightAward : pb::IExtensible {
    private uint _fightnum = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"fightnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint fightnum
    {
      get { return _fightnum; }
      set { _fightnum = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Has no declared fields and encodes to zero bytes unless extension data is present.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckInvadeGetGround")]
  public class NGAckInvadeGetGround : pb::IExtensible {
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Repeated TInvadeHeroKill at tag 1. The same element type appears at tag 3 of
  /// NGAckInvadePreBattle.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckInvadeHeroDeadList")]
  public class NGAckInvadeHeroDeadList : pb::IExtensible {
    private readonly scg::List<TInvadeHeroKill> _kill = new scg::List<TInvadeHeroKill>();
    [global::ProtoBuf.ProtoMember(1, Name=@"kill", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TInvadeHeroKill> kill
    {
      get { return _kill; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Three separate lists: enemy at tag 1, self at tag 2 and kill at tag 3. Their lengths are
  /// independent, and nothing here pairs an enemy with a self entry.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckInvadePreBattle")]
  public class NGAckInvadePreBattle : pb::IExtensible {
    private readonly scg::List<InvadeMonsterHero> _enemy = new scg::List<InvadeMonsterHero>();
    private readonly scg::List<HeroHP> _self = new scg::List<HeroHP>();
    private readonly scg::List<TInvadeHeroKill> _kill = new scg::List<TInvadeHeroKill>();
    [global::ProtoBuf.ProtoMember(1, Name=@"enemy", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<InvadeMonsterHero> enemy
    {
      get { return _enemy; }
    }
      
    [global::ProtoBuf.ProtoMember(2, Name=@"self", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<HeroHP> self
    {
      get { return _self; }
    }
      
    /// <summary>
    /// Uses the same element type as NGAckInvadeHeroDeadList.kill, but here at tag 3 rather than
    /// tag 1, so the raw bytes of the two messages are not interchangeable.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"kill", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TInvadeHeroKill> kill
    {
      get { return _kill; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Seven uint scalars and a packed uint list. fightnum and fightaward also appear in
  /// NGAckInvadeFightAwardStatus, but here they use tags 7 and 8 instead of 1 and 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckInvadeStatus")]
  public class NGAckInvadeStatus : pb::IExtensible {
    private uint _open = default(uint);
    private uint _leavetime = default(uint);
    private uint _isjoin = default(uint);
    private uint _castlehp = default(uint);
    private uint _killwave = default(uint);
    private uint _closetime = default(uint);
    private uint _fightnum = default(uint);
    private readonly scg::List<uint> _fightaward = new scg::List<uint>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"open", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint open
    {
      get { return _open; }
      set { _open = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"leavetime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint leavetime
    {
      get { return _leavetime; }
      set { _leavetime = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"isjoin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint isjoin
    {
      get { return _isjoin; }
      set { _isjoin = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"castlehp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint castlehp
    {
      get { return _castlehp; }
      set { _castlehp = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"killwave", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint killwave
    {
      get { return _killwave; }
      set { _killwave = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"closetime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint closetime
    {
      get { return _closetime; }
      set { _closetime = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"fightnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint fightnum
    {
      get { return _fightnum; }
      set { _fightnum = value; }
    }
    /// <summary>
    /// This is a packed list at tag 8, with header (8 &lt;&lt; 3) | 2 = 0x42. An empty list writes
    /// no header at all.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, Name=@"fightaward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Options = global::ProtoBuf.MemberSerializationOptions.Packed)]
    public scg::List<uint> fightaward
    {
      get { return _fightaward; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries castlehp at tag 1 and a list of InvadeWaveInfoBoom at tag 2. A castlehp of 0 is left
  /// off the wire.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckInvadeWaveBoom")]
  public class NGAckInvadeWaveBoom : pb::IExtensible {
    private uint _castlehp = default(uint);
    private readonly scg::List<InvadeWaveInfoBoom> _wave = new scg::List<InvadeWaveInfoBoom>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"castlehp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint castlehp
    {
      get { return _castlehp; }
      set { _castlehp = value; }
    }
    [global::ProtoBuf.ProtoMember(2, Name=@"wave", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<InvadeWaveInfoBoom> wave
    {
      get { return _wave; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A single repeated TInvadeMonster at tag 1, using the same element type as
  /// NGAckInvadeEventInfo.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckInvadeWaveInfo")]
  public class NGAckInvadeWaveInfo : pb::IExtensible {
    private readonly scg::List<TInvadeMonster> _monsters = new scg::List<TInvadeMonster>();
    [global::ProtoBuf.ProtoMember(1, Name=@"monsters", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TInvadeMonster> monsters
    {
      get { return _monsters; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Two uint scalars, nowTime and nowToday, at tags 1 and 2. Each is written only when it is
  /// non-zero.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckKeepAlive")]
  public class NGAckKeepAlive : pb::IExtensible {
    private uint _nowTime = default(uint);
    private uint _nowToday = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nowTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint nowTime
    {
      // As a uint varint, a value near 1,700,000,000 takes five bytes after header 0x08, because
      // each byte carries seven bits.
      get { return _nowTime; }
      set { _nowTime = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nowToday", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint nowToday
    {
      get { return _nowToday; }
      set { _nowToday = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Pairs a uint key at tag 1 with an opaque byte array at tag 2. The bytes are carried as they
  /// are, and nothing here links them to key.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckKeyBuff")]
  public class NGAckKeyBuff : pb::IExtensible {
    private uint _key = default(uint);
    private byte[] _buff = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint key
    {
      get { return _key; }
      set { _key = value; }
    }
    /// <summary>
    /// Field 2 is length-delimited with header 0x12. buff stays null when the field is absent and
    /// is not written while it is null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"buff", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
  
}
