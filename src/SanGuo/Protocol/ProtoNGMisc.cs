/*
 * Declares protobuf-net contracts for battle results, camp standings and scores, PVE drops,
 * equipment actions and a daily-login request. Scalar fields are optional varints that are skipped
 * when equal to their DefaultValue, while nested messages, strings and byte arrays are
 * length-delimited. Lists are repeated fields exposed through getter-only properties over readonly
 * lists, which protobuf-net fills in place when decoding. NGBattleNotify nests lists of
 * NGBattleCurrency and NGBattleItem entries. NGPVEDropItem holds two lists of the same drop type
 * that only their field numbers tell apart.
 */
#pragma warning disable 1591, 0612
// NGBattle*, NGCamp*, NGLF*, NGP*, NGRep*, NGRole*, NGWear*, NGreq* messages
using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
namespace SanGuo.Protocol {
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGBattleCurrency")]
  public class NGBattleCurrency : pb::IExtensible {
    /// <summary>
    /// Both fields are omitted when 0, so an entry with type 0 and value 0 encodes as an empty
    /// message, yet it still takes its own slot when it sits in the enclosing list.
    /// </summary>
    private uint _type = default(uint);
    private uint _value = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint type
    {
      get { return _type; }
      set { _type = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint value
    {
      get { return _value; }
      set { _value = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGBattleErrReport")]
  public class NGBattleErrReport : pb::IExtensible {
    private uint _battleType = default(uint);
    /// <summary>
    /// buffLen is stored and sent as its own field; nothing in this class derives it from battleBuf
    /// or compares it with battleBuf.Length.
    /// </summary>
    private uint _buffLen = default(uint);
    private byte[] _battleBuf = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"battleType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint battleType
    {
      get { return _battleType; }
      set { _battleType = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"buffLen", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint buffLen
    {
      get { return _buffLen; }
      set { _buffLen = value; }
    }
    /// <summary>
    /// The bytes go out length-delimited; a null array matches DefaultValue(null) and is skipped,
    /// so a report without a buffer carries at most fields 1 and 2.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"battleBuf", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] battleBuf
    {
      get { return _battleBuf; }
      set { _battleBuf = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGBattleItem")]
  public class NGBattleItem : pb::IExtensible {
    private uint _id = default(uint);
    private uint _count = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint id
    {
      get { return _id; }
      set { _id = value; }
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
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGBattleNotify")]
  public class NGBattleNotify : pb::IExtensible {
    /// <summary>
    /// The byte is written as a varint: values 0 to 127 take one byte, 128 to 255 take two, and 0
    /// is omitted.
    /// </summary>
    private byte _star = default(byte);
    private uint _battleType = default(uint);
    /// <summary>
    /// These readonly lists are created per instance and never replaced, so callers add to them,
    /// and decoding appends into the same list objects.
    /// </summary>
    private readonly scg::List<NGBattleCurrency> _currencysInfo = new scg::List<NGBattleCurrency>();
    private readonly scg::List<NGBattleItem> _itemsInfo = new scg::List<NGBattleItem>();
    private readonly scg::List<TBattleHeroInfo> _herosInfo = new scg::List<TBattleHeroInfo>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte star
    {
      get { return _star; }
      set { _star = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"battleType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint battleType
    {
      get { return _battleType; }
      set { _battleType = value; }
    }
    /// <summary>
    /// Without IsRequired or DefaultValue, an empty list writes nothing, and each element becomes
    /// its own field-3 record; two currencies give two length-prefixed field-3 entries.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"currencysInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<NGBattleCurrency> currencysInfo
    {
      get { return _currencysInfo; }
    }
      
    [global::ProtoBuf.ProtoMember(4, Name=@"itemsInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<NGBattleItem> itemsInfo
    {
      get { return _itemsInfo; }
    }
      
    /// <summary>
    /// Repeated fields keep their order, so herosInfo[i] after decoding matches herosInfo[i] as
    /// sent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, Name=@"herosInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TBattleHeroInfo> herosInfo
    {
      get { return _herosInfo; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGCampFightStreakReward")]
  public class NGCampFightStreakReward : pb::IExtensible {
    /// <summary>
    /// The only field is this repeated list, so a reward with no records encodes to zero bytes.
    /// </summary>
    private readonly scg::List<TCampStreakRecord> _records = new scg::List<TCampStreakRecord>();
    [global::ProtoBuf.ProtoMember(1, Name=@"records", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TCampStreakRecord> records
    {
      get { return _records; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGCampInfo")]
  public class NGCampInfo : pb::IExtensible {
    /// <summary>
    /// campId is a signed int under TwosComplement: an id of 3 takes one byte, but a negative id is
    /// sign-extended to 64 bits and takes ten bytes.
    /// </summary>
    private int _campId = default(int);
    private uint _score = default(uint);
    /// <summary>
    /// Fields 1 and 2 match NGCampScore in number and type, so NGCampScore bytes decode here as the
    /// same camp and score with roleCount 0.
    /// </summary>
    private uint _roleCount = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"campId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int campId
    {
      get { return _campId; }
      set { _campId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint score
    {
      get { return _score; }
      set { _score = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"roleCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint roleCount
    {
      get { return _roleCount; }
      set { _roleCount = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGCampScore")]
  public class NGCampScore : pb::IExtensible {
    private int _campId = default(int);
    private uint _score = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"campId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int campId
    {
      get { return _campId; }
      set { _campId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGLFReqAwardDefend")]
  public class NGLFReqAwardDefend : pb::IExtensible {
    /// <summary>
    /// The city id is the only field, so byCityId 0 produces an empty payload.
    /// </summary>
    private uint _byCityId = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"byCityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint byCityId
    {
      get { return _byCityId; }
      set { _byCityId = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGPVEDropItem")]
  public class NGPVEDropItem : pb::IExtensible {
    /// <summary>
    /// Both experience values are omitted when 0, so a drop result without experience sends only
    /// its lists.
    /// </summary>
    private uint _role_exp = default(uint);
    private uint _hero_exp = default(uint);
    /// <summary>
    /// drops and coinDrops share the element type NGTPVEDrop and are told apart only by field
    /// numbers 3 and 4; swapping those numbers would move every entry into the other list on
    /// decode.
    /// </summary>
    private readonly scg::List<NGTPVEDrop> _drops = new scg::List<NGTPVEDrop>();
    private readonly scg::List<NGTPVEDrop> _coinDrops = new scg::List<NGTPVEDrop>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"role_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint role_exp
    {
      get { return _role_exp; }
      set { _role_exp = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"hero_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint hero_exp
    {
      get { return _hero_exp; }
      set { _hero_exp = value; }
    }
    [global::ProtoBuf.ProtoMember(3, Name=@"drops", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<NGTPVEDrop> drops
    {
      get { return _drops; }
    }
      
    [global::ProtoBuf.ProtoMember(4, Name=@"coinDrops", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<NGTPVEDrop> coinDrops
    {
      get { return _coinDrops; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGRepTakeOffTheHeroEquip")]
  public class NGRepTakeOffTheHeroEquip : pb::IExtensible {
    /// <summary>
    /// heroID is the only field, so heroID 0 encodes as an empty message.
    /// </summary>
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
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGreqGetDailyLogin")]
  public class NGreqGetDailyLogin : pb::IExtensible {
    /// <summary>
    /// type is the only field and is omitted when 0, so type 0 and an unset request look the same
    /// on the wire.
    /// </summary>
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
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGRoleScore")]
  public class NGRoleScore : pb::IExtensible {
    private uint _score = default(uint);
    /// <summary>
    /// The name starts as "", matching DefaultValue(""), so an unset name is not written and
    /// decodes back as ""; any other name is sent as length-prefixed UTF-8.
    /// </summary>
    private string _roleName = "";
    private uint _roleId = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint score
    {
      get { return _score; }
      set { _score = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"roleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string roleName
    {
      get { return _roleName; }
      set { _roleName = value; }
    }
    /// <summary>
    /// Readers match fields by number, not by their position in the class, so roleId decodes
    /// correctly whether or not roleName was sent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGWearEquipAI")]
  public class NGWearEquipAI : pb::IExtensible {
    private uint _pos = default(uint);
    /// <summary>
    /// equipid is a 64-bit unsigned varint: values of 2^63 and above take the full ten bytes, and 0
    /// is omitted.
    /// </summary>
    private ulong _equipid = default(ulong);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint pos
    {
      get { return _pos; }
      set { _pos = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"equipid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong equipid
    {
      get { return _equipid; }
      set { _equipid = value; }
    }
    /// <summary>
    /// As in every contract here, the extension object holds fields this class does not declare, so
    /// a newer peer's extra fields pass through a decode and re-encode intact.
    /// </summary>
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
