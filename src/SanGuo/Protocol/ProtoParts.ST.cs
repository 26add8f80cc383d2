/*
 * Declares eleven protobuf-net message classes that only hold data: scalar fields behind get/set
 * properties, and repeated fields exposed as get-only lists created once at construction. Some
 * nest others: StEquipInfo holds two lists of StEquipIdCount, and STExchange and STFundReward hold
 * lists of IdCount. A scalar equal to its DefaultValue is skipped on write, and a reader that sees
 * no such tag leaves the initializer value in place. List members have no setter, so
 * deserialization adds items to the existing list instead of replacing it; an empty list writes
 * nothing and reads back as empty, not null. Unknown tags are held in each class's extension
 * object and written again on output.
 */
#pragma warning disable 1591, 0612
// Protocol parts: ST*/St* structs
using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
namespace SanGuo.Protocol {
  
  /// <summary>
  /// Nine scalars at tags 1 to 9, one of them a string. byCityId is a byte, so the property only
  /// holds 0 to 255. The int members are written with TwosComplement as plain varints, so a
  /// negative value such as -1 goes out as ten bytes, while small positive values take one.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"STCityInfo")]
  public class STCityInfo : pb::IExtensible {
    private byte _byCityId = default(byte);
    private int _byCityStep = default(int);
    private int _byHasDefendAward = default(int);
    private uint _dwUserNum = default(uint);
    private int _dwDefendLegueId = default(int);
    private int _byInnerCity = default(int);
    /// <summary>
    /// Initialized to the empty string to match its DefaultValue. An empty name is therefore not
    /// written, and a reader that gets no tag 7 still sees "" rather than null.
    /// </summary>
    private string _wLeagueName = "";
    /// <summary>
    /// Tags 8 and 9 are independent ints. Nothing here keeps the current value at or below
    /// dwGateMaxHp, so a caller computing a ratio must handle a dwGateMaxHp of 0 itself.
    /// </summary>
    private int _dwGateCurrenHp = default(int);
    private int _dwGateMaxHp = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"byCityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte byCityId
    {
      get { return _byCityId; }
      set { _byCityId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"byCityStep", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int byCityStep
    {
      get { return _byCityStep; }
      set { _byCityStep = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"byHasDefendAward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int byHasDefendAward
    {
      get { return _byHasDefendAward; }
      set { _byHasDefendAward = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"dwUserNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwUserNum
    {
      get { return _dwUserNum; }
      set { _dwUserNum = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"dwDefendLegueId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dwDefendLegueId
    {
      get { return _dwDefendLegueId; }
      set { _dwDefendLegueId = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"byInnerCity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int byInnerCity
    {
      get { return _byInnerCity; }
      set { _byInnerCity = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"wLeagueName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string wLeagueName
    {
      get { return _wLeagueName; }
      set { _wLeagueName = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"dwGateCurrenHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dwGateCurrenHp
    {
      get { return _dwGateCurrenHp; }
      set { _dwGateCurrenHp = value; }
    }
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"dwGateMaxHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dwGateMaxHp
    {
      get { return _dwGateMaxHp; }
      set { _dwGateMaxHp = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A single uint at tag 1. A message whose recordtime is 0 serializes to zero bytes, and reading
  /// zero bytes gives back an instance with recordtime 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"STDefendRecordCampRes")]
  public class STDefendRecordCampRes : pb::IExtensible {
    private uint _recordtime = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"recordtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint recordtime
    {
      get { return _recordtime; }
      set { _recordtime = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A pair of uints at tags 1 and 2, used as the element type of both lists in StEquipInfo. Each
  /// element is written there as its own length-delimited submessage, so a pair with dwId 5 and
  /// dwCount 3 costs four content bytes, plus two for the outer key and length.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StEquipIdCount")]
  public class StEquipIdCount : pb::IExtensible {
    private uint _dwId = default(uint);
    private uint _dwCount = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dwId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwId
    {
      get { return _dwId; }
      set { _dwId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dwCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
  /// Mixes scalars with two StEquipIdCount lists at tags 5 and 6. The lists are separate, and
  /// nothing links or deduplicates entries between them. qwEquipId is a ulong varint, so an id with
  /// the top bit set still encodes but takes the full ten bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StEquipInfo")]
  public class StEquipInfo : pb::IExtensible {
    private uint _dwStar = default(uint);
    private int _dwStarBenediction = default(int);
    private uint _dwStrength = default(uint);
    private ulong _qwEquipId = default(ulong);
    /// <summary>
    /// readonly and get-only, so callers change it with Add or Clear, never by assignment.
    /// Deserializing into an instance that already has entries appends to what is here.
    /// </summary>
    private readonly scg::List<StEquipIdCount> _vecSteelInfoTemp = new scg::List<StEquipIdCount>();
    private readonly scg::List<StEquipIdCount> _vecSteelInfo = new scg::List<StEquipIdCount>();
    /// <summary>
    /// dwItemId is a signed int, while the neighbouring id fields are uint. Both are plain varints
    /// for non-negative values, so the bytes are the same for values from 0 up to int.MaxValue.
    /// </summary>
    private int _dwItemId = default(int);
    private uint _dwStrengthBenediction = default(uint);
    private uint _dwHeroId = default(uint);
    private uint _dwWearPosition = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dwStar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwStar
    {
      get { return _dwStar; }
      set { _dwStar = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dwStarBenediction", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dwStarBenediction
    {
      get { return _dwStarBenediction; }
      set { _dwStarBenediction = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dwStrength", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwStrength
    {
      get { return _dwStrength; }
      set { _dwStrength = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"qwEquipId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong qwEquipId
    {
      get { return _qwEquipId; }
      set { _qwEquipId = value; }
    }
    /// <summary>
    /// With no setter and no DefaultValue, the list is written element by element whenever it is
    /// non-empty and cannot be swapped for another list instance.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, Name=@"vecSteelInfoTemp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<StEquipIdCount> vecSteelInfoTemp
    {
      get { return _vecSteelInfoTemp; }
    }
      
    [global::ProtoBuf.ProtoMember(6, Name=@"vecSteelInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<StEquipIdCount> vecSteelInfo
    {
      get { return _vecSteelInfo; }
    }
      
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"dwItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dwItemId
    {
      get { return _dwItemId; }
      set { _dwItemId = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"dwStrengthBenediction", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwStrengthBenediction
    {
      get { return _dwStrengthBenediction; }
      set { _dwStrengthBenediction = value; }
    }
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"dwHeroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwHeroId
    {
      get { return _dwHeroId; }
      set { _dwHeroId = value; }
    }
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"dwWearPosition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwWearPosition
    {
      get { return _dwWearPosition; }
      set { _dwWearPosition = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// An ID plus a list of IdCount at tag 2. An exchange with no cost items writes only the ID, and
  /// one with ID 0 and no items writes nothing at all.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"STExchange")]
  public class STExchange : pb::IExtensible {
    private uint _ID = default(uint);
    private readonly scg::List<IdCount> _CostItem = new scg::List<IdCount>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    [global::ProtoBuf.ProtoMember(2, Name=@"CostItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<IdCount> CostItem
    {
      get { return _CostItem; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// The repeated rewards list is at tag 1, followed by status and level as signed ints.
  /// protobuf-net writes in tag order, but a reader matches values by tag in any order, so
  /// declaration order does not affect compatibility.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"STFundReward")]
  public class STFundReward : pb::IExtensible {
    private readonly scg::List<IdCount> _rewards = new scg::List<IdCount>();
    private int _status = default(int);
    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(1, Name=@"rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<IdCount> rewards
    {
      get { return _rewards; }
    }
      
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int status
    {
      get { return _status; }
      set { _status = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Holds the same two uints as StEquipIdCount, but with the tags swapped: dwCount is tag 1 and
  /// dwId is tag 2. Bytes written as one type and read as the other exchange the values; for
  /// example, dwId 7 and dwCount 2 read back as dwId 2 and dwCount 7.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"STLFIdCount")]
  public class STLFIdCount : pb::IExtensible {
    private uint _dwCount = default(uint);
    private uint _dwId = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dwCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwCount
    {
      get { return _dwCount; }
      set { _dwCount = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dwId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwId
    {
      get { return _dwId; }
      set { _dwId = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// dwCurrentHp is an int varint, while dwMaxHp is a float at tag 2 with FixedSize. The float
  /// therefore always takes four bytes (wire type 5) whatever its value, and a fractional value
  /// such as 1500.5 survives exactly, whereas dwCurrentHp only holds whole numbers.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"STLFUserInfo")]
  public class STLFUserInfo : pb::IExtensible {
    private int _dwCurrentHp = default(int);
    private float _dwMaxHp = default(float);
    private uint _dwPower = default(uint);
    private uint _dwUserId = default(uint);
    private uint _dwCopyId = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dwCurrentHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dwCurrentHp
    {
      get { return _dwCurrentHp; }
      set { _dwCurrentHp = value; }
    }
    /// <summary>
    /// FixedSize is what selects the 32-bit wire form for this float. A value of 0.0 equals the
    /// DefaultValue and is omitted, so a reader then keeps the initializer 0.0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dwMaxHp", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float dwMaxHp
    {
      get { return _dwMaxHp; }
      set { _dwMaxHp = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dwPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwPower
    {
      get { return _dwPower; }
      set { _dwPower = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"dwUserId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwUserId
    {
      get { return _dwUserId; }
      set { _dwUserId = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"dwCopyId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwCopyId
    {
      get { return _dwCopyId; }
      set { _dwCopyId = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Five uints at tags 1 to 5. The time-named fields are opaque numbers here: there is no clock
  /// conversion and no ordering check between last_reward_time, last_item_time and speed_end_time.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"STMineDetail")]
  public class STMineDetail : pb::IExtensible {
    private uint _last_reward_time = default(uint);
    private uint _last_item_time = default(uint);
    private uint _type = default(uint);
    private uint _speed_end_time = default(uint);
    private uint _id = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"last_reward_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint last_reward_time
    {
      get { return _last_reward_time; }
      set { _last_reward_time = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"last_item_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint last_item_time
    {
      get { return _last_item_time; }
      set { _last_item_time = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint type
    {
      get { return _type; }
      set { _type = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"speed_end_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint speed_end_time
    {
      get { return _speed_end_time; }
      set { _speed_end_time = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
  /// Carries two similarly named pairs, dwTime/time and dwType/type, at different tags (2 and 4, 3
  /// and 6), with dwType signed and type unsigned. They are separate fields, and setting one does
  /// not change the other.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"STMsgNotice")]
  public class STMsgNotice : pb::IExtensible {
    private string _name = "";
    private uint _dwTime = default(uint);
    private int _dwType = default(int);
    private uint _time = default(uint);
    /// <summary>
    /// A repeated uint without IsPacked, so each value is written with its own one-byte key; three
    /// small params such as 1, 2 and 3 take six bytes in total.
    /// </summary>
    private readonly scg::List<uint> _params = new scg::List<uint>();
    private uint _type = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dwTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwTime
    {
      get { return _dwTime; }
      set { _dwTime = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dwType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dwType
    {
      get { return _dwType; }
      set { _dwType = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint time
    {
      get { return _time; }
      set { _time = value; }
    }
    [global::ProtoBuf.ProtoMember(5, Name=@"params", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public scg::List<uint> @params
    {
      get { return _params; }
    }
      
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
  /// One signed int at tag 1. A value of 0 is omitted, positive values up to 127 take a single
  /// byte, and negative values take ten.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"STStrongPointInfo")]
  public class STStrongPointInfo : pb::IExtensible {
    private int _byPointID = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"byPointID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int byPointID
    {
      get { return _byPointID; }
      set { _byPointID = value; }
    }
    /// <summary>
    /// Unknown tags read into this object are emitted again on write, so fields this class does not
    /// declare are not lost when an instance is read and then forwarded.
    /// </summary>
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
