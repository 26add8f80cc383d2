#pragma warning disable 1591, 0612
// Parts held only by the NGAck*/NGNty* messages
using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
namespace SanGuo.Protocol {
  
  /// <summary>
  /// Message with a single field: rank is field 1, a varint. With rank 5 the whole encoding is the
  /// two bytes 08 05. With rank 0 nothing is written at all, because protobuf-net omits a member
  /// equal to its DefaultValue, so an empty payload decodes back to rank 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ActiveChargeRankAward")]
  public class ActiveChargeRankAward : pb::IExtensible {
    /// <summary>
    /// This initializer matches the DefaultValue attribute below, and the two must stay equal: an
    /// omitted field leaves this initial value in place after decoding.
    /// </summary>
    private uint _rank = default(uint);
    /// <summary>
    /// TwosComplement on a uint is a plain varint, the same encoding protobuf uses for uint32. It
    /// would only differ from ZigZag for negative signed values, which a uint cannot hold.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    /// <summary>
    /// Per-instance holder for field numbers this contract does not declare. It is filled while
    /// decoding and written back out on re-encoding, so fields added by a newer peer survive a
    /// round trip.
    /// </summary>
    private pb::IExtension extensionObject;
    /// <summary>
    /// protobuf-net calls this explicit IExtensible member. Extensible.GetExtensionObject creates
    /// the store in extensionObject only when createIfMissing is true, so an instance that never
    /// meets an unknown field keeps it null.
    /// </summary>
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Two varint fields, rank (1) and uid (2). For example, rank 1 and uid 300 encode as 08 01 10 AC
  /// 02, five bytes. 300 splits into the 7-bit groups 0x2C and 0x02, and the first group carries a
  /// continuation bit, which makes it AC. Readers match fields by number, so reordering the
  /// properties in source changes nothing on the wire.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ActiveRankScore")]
  public class ActiveRankScore : pb::IExtensible {
    private uint _rank = default(uint);
    private uint _uid = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    /// <summary>
    /// The field number is the only key carried in the encoding, so uid always travels behind key
    /// 0x10. Renumbering it breaks compatibility with any peer still using the old number.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
  /// Pairs a flag value with a repeated sub-message list. bySaveFlag is field 1, a varint.
  /// vecProperty is field 2: each StEquipIdCount element is written as its own length-prefixed
  /// record under key 0x12, so three entries produce three 0x12 records in list order. An empty
  /// list writes nothing.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AutoWashValInfo")]
  public class AutoWashValInfo : pb::IExtensible {
    private uint _bySaveFlag = default(uint);
    /// <summary>
    /// Created once and readonly, so vecProperty is never null. Callers add or clear items rather
    /// than assigning a new list. Deserializing into an instance that already holds entries appends
    /// to them instead of replacing them.
    /// </summary>
    private readonly scg::List<StEquipIdCount> _vecProperty = new scg::List<StEquipIdCount>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"bySaveFlag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint bySaveFlag
    {
      get { return _bySaveFlag; }
      set { _bySaveFlag = value; }
    }
    /// <summary>
    /// Repeated fields carry no DefaultValue or IsRequired. Their presence is just the element
    /// count, and an empty list and a missing field decode the same way.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"vecProperty", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<StEquipIdCount> vecProperty
    {
      get { return _vecProperty; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Three independent varint fields numbered 1 to 3. Each uint costs one key byte plus one to five
  /// value bytes: values below 128 fit in one byte, and 4294967295 takes five (FF FF FF FF 0F). A
  /// fully populated record is therefore at most 18 bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BetInfo")]
  public class BetInfo : pb::IExtensible {
    private uint _uid = default(uint);
    private uint _bettype = default(uint);
    private uint _level = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    /// <summary>
    /// bettype is stored as given. Nothing in this class restricts it to a set of values, so any
    /// value a sender writes decodes unchanged.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"bettype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint bettype
    {
      get { return _bettype; }
      set { _bettype = value; }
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
  /// Wraps one varint, teamid, as field 1. The decoder reads teamid 0 both when the sender set 0
  /// and when the field was absent, so the receiving side cannot tell the two cases apart.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CampNewBattleGhostData")]
  public class CampNewBattleGhostData : pb::IExtensible {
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
  /// Holds id (field 1) and score (field 2). Here each backing field sits beside its property
  /// rather than grouped at the top, which only affects source layout, because protobuf-net works
  /// from the attributes. For example, id 7 with score 0 encodes as just 08 07, since the zero
  /// score is skipped.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CampNewBattleRankData")]
  public class CampNewBattleRankData : pb::IExtensible {
    private uint _id = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint id
    {
      get { return _id; }
      set { _id = value; }
    }
    private uint _score = default(uint);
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
  
  /// <summary>
  /// Mixes varints with one string. uid, formid and camp are fields 1, 2 and 4 as varints. name is
  /// field 3, written as UTF-8 under key 0x1A with a length prefix; for example, name "ab" becomes
  /// 1A 02 61 62.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CampNewBattlePointTeam")]
  public class CampNewBattlePointTeam : pb::IExtensible {
    private uint _uid = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    private uint _formid = default(uint);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"formid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint formid
    {
      get { return _formid; }
      set { _formid = value; }
    }
    /// <summary>
    /// Starts as the empty string to match DefaultValue(""). An empty name is therefore not
    /// written, and a message without field 3 reads back as empty, not null. The length prefix
    /// counts UTF-8 bytes, so any character outside ASCII adds more than one to it.
    /// </summary>
    private string _name = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private uint _camp = default(uint);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"camp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint camp
    {
      get { return _camp; }
      set { _camp = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// roleName is field 1 (length-delimited, key 0x0A) and itemId is field 2 (varint, key 0x10).
  /// Both start at their empty values and are omitted while empty, so an all-default event
  /// serializes to zero bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CampTurnEvent")]
  public class CampTurnEvent : pb::IExtensible {
    private string _roleName = "";
    private uint _itemId = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string roleName
    {
      get { return _roleName; }
      set { _roleName = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint itemId
    {
      get { return _itemId; }
      set { _itemId = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Three varints: id (1), camp (2) and status (3). As with every scalar here, a zero in any of
  /// them is not sent, so the decoder sees 0 both for an explicit zero and for a missing field.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CityStatus")]
  public class CityStatus : pb::IExtensible {
    private uint _id = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint id
    {
      get { return _id; }
      set { _id = value; }
    }
    private uint _camp = default(uint);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"camp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint camp
    {
      get { return _camp; }
      set { _camp = value; }
    }
    private uint _status = default(uint);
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
  /// Combines a repeated IdCount list (field 1) with days (field 2) and status (field 3). days is
  /// the only signed member among these records, which changes how its negative values are sized on
  /// the wire.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DailyData")]
  public class DailyData : pb::IExtensible {
    /// <summary>
    /// Readonly and exposed through a getter only, so the list is never null. Each IdCount element
    /// is sent as a separate length-prefixed record under key 0x0A, in list order.
    /// </summary>
    private readonly scg::List<IdCount> _itemarray = new scg::List<IdCount>();
    private int _days = default(int);
    private uint _status = default(uint);
    [global::ProtoBuf.ProtoMember(1, Name=@"itemarray", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<IdCount> itemarray
    {
      get { return _itemarray; }
    }
      
    /// <summary>
    /// days is a signed int written with TwosComplement, not ZigZag. Small positive values stay
    /// short, but a negative value is sign-extended to 64 bits and always takes ten bytes: -1
    /// encodes as 10 FF FF FF FF FF FF FF FF FF 01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"days", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int days
    {
      get { return _days; }
      set { _days = value; }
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
  /// Two varints, partID (1) and tid (2). For example, partID 3 and tid 1000 encode as 08 03 10 E8
  /// 07. 1000 splits into the groups 0x68 and 0x07, and the first gets its continuation bit, which
  /// makes it E8.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EquipPartResInfo")]
  public class EquipPartResInfo : pb::IExtensible {
    private uint _partID = default(uint);
    private uint _tid = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"partID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint partID
    {
      get { return _partID; }
      set { _partID = value; }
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
  /// winCount, atk and def are varints 1 to 3. PeakednessGroup.groups holds these as elements,
  /// nesting each one as a length-prefixed record. A GroupInfoFight with all three at zero still
  /// appears there as the two bytes 1A 00, so the element count survives the round trip.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GroupInfoFight")]
  public class GroupInfoFight : pb::IExtensible {
    private uint _winCount = default(uint);
    private uint _atk = default(uint);
    private uint _def = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"winCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint winCount
    {
      get { return _winCount; }
      set { _winCount = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"atk", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint atk
    {
      get { return _atk; }
      set { _atk = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"def", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint def
    {
      get { return _def; }
      set { _def = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// The widest record here, with ten varints numbered 1 to 10. Every number stays at 15 or below,
  /// so each key fits in one byte (win is 0x40, defform is 0x50). A fully populated record is at
  /// most 60 bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GroupLog")]
  public class GroupLog : pb::IExtensible {
    private uint _id = default(uint);
    private uint _atkuid = default(uint);
    private uint _defuid = default(uint);
    private uint _atkpower = default(uint);
    private uint _defpower = default(uint);
    private uint _groupid = default(uint);
    private uint _groupsize = default(uint);
    /// <summary>
    /// win is a full uint rather than a bool, so any value is accepted and carried unchanged. A
    /// value of 0 is omitted from the encoding like any other default.
    /// </summary>
    private uint _win = default(uint);
    private uint _atkform = default(uint);
    private uint _defform = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint id
    {
      get { return _id; }
      set { _id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"atkuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint atkuid
    {
      get { return _atkuid; }
      set { _atkuid = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"defuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint defuid
    {
      get { return _defuid; }
      set { _defuid = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"atkpower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint atkpower
    {
      get { return _atkpower; }
      set { _atkpower = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"defpower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint defpower
    {
      get { return _defpower; }
      set { _defpower = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"groupid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint groupid
    {
      get { return _groupid; }
      set { _groupid = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"groupsize", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint groupsize
    {
      get { return _groupsize; }
      set { _groupsize = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"win", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint win
    {
      get { return _win; }
      set { _win = value; }
    }
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"atkform", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint atkform
    {
      get { return _atkform; }
      set { _atkform = value; }
    }
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"defform", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint defform
    {
      get { return _defform; }
      set { _defform = value; }
    }
    private pb::IExtension extensionObject;
    /// <summary>
    /// The unknown-field store keeps data under numbers outside 1 to 10 intact when a GroupLog is
    /// decoded and sent on again.
    /// </summary>
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Nine fields numbered 1 to 9: eight are uint and pos is a byte. hp and maxhp are separate
  /// varints (4 and 7), and no setter compares them, so a record with hp above maxhp encodes and
  /// decodes unchanged.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HeroHP")]
  public class HeroHP : pb::IExtensible {
    private uint _hid = default(uint);
    private uint _awakeLv = default(uint);
    private uint _anger = default(uint);
    private uint _hp = default(uint);
    private uint _evolveid = default(uint);
    private uint _level = default(uint);
    private uint _maxhp = default(uint);
    /// <summary>
    /// pos is a byte but is still encoded as a varint, so values 128 to 255 take two bytes: 200
    /// becomes 40 C8 01, key included. A byte can never exceed 255 on the sending side.
    /// </summary>
    private byte _pos = default(byte);
    private uint _armsLv = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint hid
    {
      get { return _hid; }
      set { _hid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"awakeLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint awakeLv
    {
      get { return _awakeLv; }
      set { _awakeLv = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"anger", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint anger
    {
      get { return _anger; }
      set { _anger = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint hp
    {
      get { return _hp; }
      set { _hp = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"evolveid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint evolveid
    {
      get { return _evolveid; }
      set { _evolveid = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint level
    {
      get { return _level; }
      set { _level = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"maxhp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint maxhp
    {
      get { return _maxhp; }
      set { _maxhp = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte pos
    {
      get { return _pos; }
      set { _pos = value; }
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
  /// Five varints numbered 1 to 5: id, leveluptime, leve, harvesttime and speedtime. Only the
  /// numbers travel, so key 0x18 always means leve whatever the C# property is called. The three
  /// time-named fields are plain uints with no unit conversion in this class.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NewCampResData")]
  public class NewCampResData : pb::IExtensible {
    private uint _id = default(uint);
    private uint _leveluptime = default(uint);
    private uint _leve = default(uint);
    private uint _harvesttime = default(uint);
    private uint _speedtime = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint id
    {
      get { return _id; }
      set { _id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"leveluptime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint leveluptime
    {
      get { return _leveluptime; }
      set { _leveluptime = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"leve", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint leve
    {
      get { return _leve; }
      set { _leve = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"harvesttime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint harvesttime
    {
      get { return _harvesttime; }
      set { _harvesttime = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"speedtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
  /// The contract name is kept lower-case, identical to the class name, and carries id, heroId and
  /// lv as varints 1 to 3. For example, id 2, heroId 0 and lv 10 encode as 08 02 18 0A. heroId is
  /// skipped, and lv keeps its own key 0x18 despite the gap.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"officelist")]
  public class officelist : pb::IExtensible {
    private uint _id = default(uint);
    private uint _heroId = default(uint);
    private uint _lv = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint id
    {
      get { return _id; }
      set { _id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint heroId
    {
      get { return _heroId; }
      set { _heroId = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint lv
    {
      get { return _lv; }
      set { _lv = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Groups a header value with two lists. groupid is field 1, members is field 2 (a packed list of
  /// uint) and groups is field 3 (a list of GroupInfoFight records). The two lists are independent:
  /// nothing in the class ties members.Count to groups.Count.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PeakednessGroup")]
  public class PeakednessGroup : pb::IExtensible {
    private uint _groupid = default(uint);
    private readonly scg::List<uint> _members = new scg::List<uint>();
    private readonly scg::List<GroupInfoFight> _groups = new scg::List<GroupInfoFight>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"groupid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint groupid
    {
      get { return _groupid; }
      set { _groupid = value; }
    }
    /// <summary>
    /// Packed means the whole list is one length-delimited block of concatenated varints rather
    /// than one keyed entry per value. For example, members 1 and 300 become 12 03 01 AC 02. On
    /// longer lists this saves one key byte per extra value. An empty list writes nothing, and
    /// element order is preserved.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"members", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Options = global::ProtoBuf.MemberSerializationOptions.Packed)]
    public scg::List<uint> members
    {
      get { return _members; }
    }
      
    /// <summary>
    /// Sub-messages cannot be packed, so each GroupInfoFight is its own length-prefixed record
    /// under key 0x1A, written in list order.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"groups", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<GroupInfoFight> groups
    {
      get { return _groups; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// dwID (1) and dwCount (3) are varints, with a repeated IdCount list between them as field 2.
  /// dwCount is a separate number, not derived from PkgIdCount.Count: the two can differ, and
  /// neither is checked against the other.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PkgLimitCharge")]
  public class PkgLimitCharge : pb::IExtensible {
    private uint _dwID = default(uint);
    private readonly scg::List<IdCount> _PkgIdCount = new scg::List<IdCount>();
    private uint _dwCount = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dwID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwID
    {
      get { return _dwID; }
      set { _dwID = value; }
    }
    /// <summary>
    /// Repeated IdCount records go under key 0x12. List order is wire order, and duplicate entries
    /// are kept as separate records rather than merged.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"PkgIdCount", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<IdCount> PkgIdCount
    {
      get { return _PkgIdCount; }
    }
      
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dwCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwCount
    {
      get { return _dwCount; }
      set { _dwCount = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A list of IdCount (field 1) plus two varints, unRecruitCount (2) and status (3). Unlike the
  /// int days in DailyData, unRecruitCount is unsigned, so its encoding never exceeds five bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RecruitData")]
  public class RecruitData : pb::IExtensible {
    private readonly scg::List<IdCount> _itemarray = new scg::List<IdCount>();
    private uint _unRecruitCount = default(uint);
    private uint _status = default(uint);
    /// <summary>
    /// Getter-only and backed by a readonly list, so decoding into a reused RecruitData appends the
    /// new items after any left from before.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"itemarray", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<IdCount> itemarray
    {
      get { return _itemarray; }
    }
      
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"unRecruitCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unRecruitCount
    {
      get { return _unRecruitCount; }
      set { _unRecruitCount = value; }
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
  /// dwFashionId, byForeverFlag and dwTimeRemain are varints 1 to 3. byForeverFlag is declared
  /// uint, so any value is accepted, not only 0 and 1. A zero in any field is omitted from the
  /// encoding.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SFashionHas")]
  public class SFashionHas : pb::IExtensible {
    private uint _dwFashionId = default(uint);
    private uint _byForeverFlag = default(uint);
    private uint _dwTimeRemain = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dwFashionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwFashionId
    {
      get { return _dwFashionId; }
      set { _dwFashionId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"byForeverFlag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint byForeverFlag
    {
      get { return _byForeverFlag; }
      set { _byForeverFlag = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dwTimeRemain", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwTimeRemain
    {
      get { return _dwTimeRemain; }
      set { _dwTimeRemain = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Three varints (1 to 3) followed by vecCost, a repeated IdCount list as field 4 under key 0x22.
  /// For example, dwPrimaryKey 1 with two cost entries and the rest zero encodes as 08 01, then two
  /// 0x22-keyed records in list order.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"sHeroFashionInfo")]
  public class sHeroFashionInfo : pb::IExtensible {
    private uint _dwPrimaryKey = default(uint);
    private uint _dwFashionHeroId = default(uint);
    private uint _byForeverFlag = default(uint);
    private readonly scg::List<IdCount> _vecCost = new scg::List<IdCount>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dwPrimaryKey", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwPrimaryKey
    {
      get { return _dwPrimaryKey; }
      set { _dwPrimaryKey = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dwFashionHeroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwFashionHeroId
    {
      get { return _dwFashionHeroId; }
      set { _dwFashionHeroId = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"byForeverFlag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint byForeverFlag
    {
      get { return _byForeverFlag; }
      set { _byForeverFlag = value; }
    }
    /// <summary>
    /// Like the other lists here, vecCost cannot be replaced, only filled, and an empty list leaves
    /// no trace in the bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name=@"vecCost", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<IdCount> vecCost
    {
      get { return _vecCost; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// id and status are varints 1 and 2. A zero status is omitted, so a gift with status 0 encodes
  /// as just 08 followed by the id's varint.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TActAccChargeGift")]
  public class TActAccChargeGift : pb::IExtensible {
    private uint _id = default(uint);
    private uint _status = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint id
    {
      get { return _id; }
      set { _id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
  /// The list ItemReward is field 1, and the scalars id and sum are fields 2 and 3. sum is carried
  /// as sent rather than computed from ItemReward, and an empty reward list adds no bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TActAccChargeReward")]
  public class TActAccChargeReward : pb::IExtensible {
    private readonly scg::List<IdCount> _ItemReward = new scg::List<IdCount>();
    private uint _id = default(uint);
    private uint _sum = default(uint);
    /// <summary>
    /// Each IdCount is length-prefixed under key 0x0A and written in list order. Duplicate entries
    /// remain separate records.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"ItemReward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<IdCount> ItemReward
    {
      get { return _ItemReward; }
    }
      
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint id
    {
      get { return _id; }
      set { _id = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"sum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint sum
    {
      get { return _sum; }
      set { _sum = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Five varints numbered 1 to 5: unActID, unTimeOutSec, unState, unRemainFightNum and unWeedDay.
  /// All are uint, so none can hold a negative value: unchecked C# arithmetic that takes
  /// unRemainFightNum below zero wraps it to 4294967295 instead.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"tActivity")]
  public class tActivity : pb::IExtensible {
    private uint _unActID = default(uint);
    private uint _unTimeOutSec = default(uint);
    private uint _unState = default(uint);
    private uint _unRemainFightNum = default(uint);
    private uint _unWeedDay = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unActID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unActID
    {
      get { return _unActID; }
      set { _unActID = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"unTimeOutSec", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unTimeOutSec
    {
      get { return _unTimeOutSec; }
      set { _unTimeOutSec = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"unState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unState
    {
      get { return _unState; }
      set { _unState = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"unRemainFightNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unRemainFightNum
    {
      get { return _unRemainFightNum; }
      set { _unRemainFightNum = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"unWeedDay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unWeedDay
    {
      get { return _unWeedDay; }
      set { _unWeedDay = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// leader, exp, tid and level are varints 1 to 4. exp is a plain uint, so values of 2^28
  /// (268435456) and above take the full five bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TBattleHeroInfo")]
  public class TBattleHeroInfo : pb::IExtensible {
    private uint _leader = default(uint);
    private uint _exp = default(uint);
    private uint _tid = default(uint);
    private uint _level = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"leader", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint leader
    {
      get { return _leader; }
      set { _leader = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint exp
    {
      get { return _exp; }
      set { _exp = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"tid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint tid
    {
      get { return _tid; }
      set { _tid = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
  /// type (1) and reward (2) are varints. For example, type 2 with reward 50 encodes as 08 02 10
  /// 32. The lower-case property name type compiles because C# is case-sensitive and does not clash
  /// with System.Type.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TCampStreakRecord")]
  public class TCampStreakRecord : pb::IExtensible {
    private uint _type = default(uint);
    private uint _reward = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint type
    {
      get { return _type; }
      set { _type = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint reward
    {
      get { return _reward; }
      set { _reward = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// formid (1) plus path, a packed uint list (2). path keeps elements in the order given and does
  /// not merge repeats: [5, 9, 12] encodes as 12 03 05 09 0C, and [5, 5] as 12 02 05 05.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Teamstatus")]
  public class Teamstatus : pb::IExtensible {
    private uint _formid = default(uint);
    /// <summary>
    /// Readonly and getter-only, so callers fill path with Add or AddRange. A decode into a reused
    /// instance appends to what is already there.
    /// </summary>
    private readonly scg::List<uint> _path = new scg::List<uint>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"formid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint formid
    {
      get { return _formid; }
      set { _formid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, Name=@"path", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Options = global::ProtoBuf.MemberSerializationOptions.Packed)]
    public scg::List<uint> path
    {
      get { return _path; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// shopitemid (1) and hadbuycount (2) are varints. For example, shopitemid 12 with hadbuycount 3
  /// encodes as 08 0C 10 03, while hadbuycount 0 drops the second pair entirely.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TExpShopItem")]
  public class TExpShopItem : pb::IExtensible {
    private uint _shopitemid = default(uint);
    private uint _hadbuycount = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"shopitemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint shopitemid
    {
      get { return _shopitemid; }
      set { _shopitemid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"hadbuycount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint hadbuycount
    {
      get { return _hadbuycount; }
      set { _hadbuycount = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// dwGiftId (1) and dwGiftLv (2) are varints. A level of 0 is omitted, so a record holding only
  /// an id is key 08 followed by the id's varint.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"THeroGiftLevel")]
  public class THeroGiftLevel : pb::IExtensible {
    private uint _dwGiftId = default(uint);
    private uint _dwGiftLv = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dwGiftId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwGiftId
    {
      get { return _dwGiftId; }
      set { _dwGiftId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dwGiftLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwGiftLv
    {
      get { return _dwGiftLv; }
      set { _dwGiftLv = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Killtime (1) and hid (2) are varints. Killtime is a 32-bit unsigned value in the range 0 to
  /// 4294967295. The class does no conversion, so any time base is whatever the sender put in.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TInvadeHeroKill")]
  public class TInvadeHeroKill : pb::IExtensible {
    private uint _Killtime = default(uint);
    private uint _hid = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Killtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint Killtime
    {
      get { return _Killtime; }
      set { _Killtime = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"hid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
  /// Nine fields: eight varints plus name, field 7, sent length-delimited under key 0x3A. hp and
  /// maxhp (3 and 6) are independent values, and so are lockuid and lockTime (4 and 5), so clearing
  /// one does not clear its partner.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TInvadeMonster")]
  public class TInvadeMonster : pb::IExtensible {
    private uint _fightid = default(uint);
    private uint _level = default(uint);
    private uint _hp = default(uint);
    private uint _lockuid = default(uint);
    private uint _lockTime = default(uint);
    private uint _maxhp = default(uint);
    /// <summary>
    /// Empty by default to match DefaultValue(""), so a monster without a name sends no field 7 and
    /// reads back as "" rather than null.
    /// </summary>
    private string _name = "";
    private uint _pic = default(uint);
    private uint _mid = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"fightid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint fightid
    {
      get { return _fightid; }
      set { _fightid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint level
    {
      get { return _level; }
      set { _level = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint hp
    {
      get { return _hp; }
      set { _hp = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"lockuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint lockuid
    {
      get { return _lockuid; }
      set { _lockuid = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"lockTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint lockTime
    {
      get { return _lockTime; }
      set { _lockTime = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"maxhp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint maxhp
    {
      get { return _maxhp; }
      set { _maxhp = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"pic", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint pic
    {
      get { return _pic; }
      set { _pic = value; }
    }
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint mid
    {
      get { return _mid; }
      set { _mid = value; }
    }
    /// <summary>
    /// Not a ProtoMember. protobuf-net reaches it only through the IExtensible method below, so it
    /// never appears as a numbered field of its own.
    /// </summary>
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TInvadeWave")]
  public class TInvadeWave : pb::IExtensible {
    private uint _waveid = default(uint);
    private uint _alivecount = default(uint);
    private uint _borntime = default(uint);
    private uint _line = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"waveid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint waveid
    {
      get { return _waveid; }
      set { _waveid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"alivecount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint alivecount
    {
      get { return _alivecount; }
      set { _alivecount = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"borntime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint borntime
    {
      get { return _borntime; }
      set { _borntime = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"line", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
  /// byType is a byte varint (1), ctime is a uint varint (2) and strName is a UTF-8 string (3, key
  /// 0x1A). As with HeroHP.pos, byType values above 127 need two bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TLeagueFightHistory")]
  public class TLeagueFightHistory : pb::IExtensible {
    private byte _byType = default(byte);
    private uint _ctime = default(uint);
    private string _strName = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"byType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte byType
    {
      get { return _byType; }
      set { _byType = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ctime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint ctime
    {
      get { return _ctime; }
      set { _ctime = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"strName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string strName
    {
      get { return _strName; }
      set { _strName = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Four varints and one string: dwId (1), dwRank (2), dwScore (3), wName (4, length-delimited
  /// under key 0x22) and dwLeaugeId (5). dwRank and dwScore are separate fields; the class neither
  /// sorts entries nor derives one value from the other.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TLeagueFightRank")]
  public class TLeagueFightRank : pb::IExtensible {
    private uint _dwId = default(uint);
    private uint _dwRank = default(uint);
    private uint _dwScore = default(uint);
    private string _wName = "";
    private uint _dwLeaugeId = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dwId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwId
    {
      get { return _dwId; }
      set { _dwId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dwRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwRank
    {
      get { return _dwRank; }
      set { _dwRank = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dwScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwScore
    {
      get { return _dwScore; }
      set { _dwScore = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"wName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string wName
    {
      get { return _wName; }
      set { _wName = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"dwLeaugeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwLeaugeId
    {
      get { return _dwLeaugeId; }
      set { _dwLeaugeId = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Seven varints numbered 1 to 7: activeID, passday, state, startTime, timetag, timesec and
  /// endTime. startTime and endTime are independent uints: nothing here requires one to precede the
  /// other, and a zero in either is simply not sent.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TopActive")]
  public class TopActive : pb::IExtensible {
    private uint _activeID = default(uint);
    private uint _passday = default(uint);
    private uint _state = default(uint);
    private uint _startTime = default(uint);
    private uint _timetag = default(uint);
    private uint _timesec = default(uint);
    private uint _endTime = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"activeID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint activeID
    {
      get { return _activeID; }
      set { _activeID = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"passday", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint passday
    {
      get { return _passday; }
      set { _passday = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint state
    {
      get { return _state; }
      set { _state = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"startTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint startTime
    {
      get { return _startTime; }
      set { _startTime = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"timetag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint timetag
    {
      get { return _timetag; }
      set { _timetag = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"timesec", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint timesec
    {
      get { return _timesec; }
      set { _timesec = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint endTime
    {
      get { return _endTime; }
      set { _endTime = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// win (1), def (2) and atk (3) are varints. The numbering differs from GroupInfoFight, where atk
  /// is 2 and def is 3, so the two classes are not interchangeable on the wire even though their
  /// fields look alike.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TRace1SummaryItem")]
  public class TRace1SummaryItem : pb::IExtensible {
    private uint _win = default(uint);
    private uint _def = default(uint);
    private uint _atk = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"win", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint win
    {
      get { return _win; }
      set { _win = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"def", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint def
    {
      get { return _def; }
      set { _def = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"atk", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint atk
    {
      get { return _atk; }
      set { _atk = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// rank, uid, ud and score are varints 1 to 4. For example, rank 1, uid 5, ud 0 and score 1000
  /// encode as 08 01 10 05 20 E8 07: ud is omitted, and score keeps its key 0x20.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TRankListData")]
  public class TRankListData : pb::IExtensible {
    private uint _rank = default(uint);
    private uint _uid = default(uint);
    private uint _ud = default(uint);
    private uint _score = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"ud", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint ud
    {
      get { return _ud; }
      set { _ud = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
  /// recoverStartTime (1), apRecoverGap (2) and staminaRecoverGap (3) are varints. The class only
  /// carries the three numbers; any elapsed-time arithmetic happens in the code that reads them. A
  /// zero gap arrives as an absent field.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TRecoverTime")]
  public class TRecoverTime : pb::IExtensible {
    private uint _recoverStartTime = default(uint);
    private uint _apRecoverGap = default(uint);
    private uint _staminaRecoverGap = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"recoverStartTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint recoverStartTime
    {
      get { return _recoverStartTime; }
      set { _recoverStartTime = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"apRecoverGap", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint apRecoverGap
    {
      get { return _apRecoverGap; }
      set { _apRecoverGap = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"staminaRecoverGap", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint staminaRecoverGap
    {
      get { return _staminaRecoverGap; }
      set { _staminaRecoverGap = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// isMainHero, curHP, isRelive and tid are varints 1 to 4. isMainHero and isRelive are uints
  /// rather than bools, so the class accepts any value, and a 0 in either is left out of the bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TTrialsCurCampHero")]
  public class TTrialsCurCampHero : pb::IExtensible {
    private uint _isMainHero = default(uint);
    private uint _curHP = default(uint);
    private uint _isRelive = default(uint);
    private uint _tid = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"isMainHero", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint isMainHero
    {
      get { return _isMainHero; }
      set { _isMainHero = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"curHP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint curHP
    {
      get { return _curHP; }
      set { _curHP = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"isRelive", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint isRelive
    {
      get { return _isRelive; }
      set { _isRelive = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"tid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
  
}
