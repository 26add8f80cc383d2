#pragma warning disable 1591, 0612
// Messages of HomeProxy: the home's buildings, resources, appointed heroes, market and challenges (a
// challenge's fight asked for with the line-up's heroes, and its submit with the played report)
using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
namespace SanGuo.Protocol {
  
  /// <summary>
  /// Pairs one hero id with one building id; the NGAckFamilyInfo heroes list carries these entries.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGTFamilyHero")]
  public class NGTFamilyHero : pb::IExtensible {
    /// <summary>
    /// Fields start at their type's default, and the matching DefaultValue attribute lets
    /// protobuf-net skip writing a member that still equals it. A heroId of 0 therefore sends no
    /// bytes, and the reader cannot tell it apart from a field that was never set.
    /// </summary>
    private uint _heroId = default(uint);
    private uint _buildid = default(uint);
    /// <summary>
    /// The field number, not the Name string, is what goes on the wire, so renumbering a member
    /// breaks compatibility with any peer still using the old number. TwosComplement on a uint is a
    /// plain varint: for example, 300 encodes as the two bytes 0xAC 0x02.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint heroId
    {
      get { return _heroId; }
      set { _heroId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"buildid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint buildid
    {
      get { return _buildid; }
      set { _buildid = value; }
    }
    /// <summary>
    /// Created only when protobuf-net asks with createIfMissing set. It holds field numbers this
    /// class does not declare, so they are written back out again on reserialization.
    /// </summary>
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A full snapshot in one message: two building lists, the hero placements, four long resource
  /// totals, three uint counts and three int challenge values. Fields 4–7 share names with
  /// NGAckFamilyMarket's 1–4, and fields 12–14 share names with NGAckFamilyChallenge's 1–3. The
  /// numbers differ, so values must be copied property by property, not as raw bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckFamilyInfo")]
  public class NGAckFamilyInfo : pb::IExtensible {
    private long _wood = default(long);
    private long _stone = default(long);
    private long _iron = default(long);
    private long _food = default(long);
    private uint _bow = default(uint);
    private uint _gun = default(uint);
    private uint _dragoon = default(uint);
    private uint _cdqcnt = default(uint);
    private int _leftoverRakedCount = default(int);
    private int _lastSweepGetTime = default(int);
    private int _curBattleID = default(int);
    /// <summary>
    /// The list is readonly with no setter, so protobuf-net adds decoded items to this existing
    /// instance. Merging a second payload into the same object appends to the list instead of
    /// replacing it. An empty list writes nothing, and wire order is kept.
    /// </summary>
    private readonly scg::List<TFamilyBuild> _builds = new scg::List<TFamilyBuild>();
    [global::ProtoBuf.ProtoMember(1, Name=@"builds", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TFamilyBuild> builds
    {
      get { return _builds; }
    }
  
    /// <summary>
    /// Uses the same element type as builds but is a separate field (number 2), so entries in the
    /// two lists are decoded independently.
    /// </summary>
    private readonly scg::List<TFamilyBuild> _ranks = new scg::List<TFamilyBuild>();
    [global::ProtoBuf.ProtoMember(2, Name=@"ranks", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TFamilyBuild> ranks
    {
      get { return _ranks; }
    }
  
    private readonly scg::List<NGTFamilyHero> _heroes = new scg::List<NGTFamilyHero>();
    [global::ProtoBuf.ProtoMember(3, Name=@"heroes", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<NGTFamilyHero> heroes
    {
      get { return _heroes; }
    }
  
    /// <summary>
    /// A long with TwosComplement is a varint: 1000 takes two bytes (0xE8 0x07), while any negative
    /// value takes ten because it is sign-extended to 64 bits.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"wood", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long wood
    {
      get { return _wood; }
      set { _wood = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"stone", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long stone
    {
      get { return _stone; }
      set { _stone = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"iron", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long iron
    {
      get { return _iron; }
      set { _iron = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"food", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long food
    {
      get { return _food; }
      set { _food = value; }
    }
    /// <summary>
    /// The uint counts (bow, gun, dragoon, cdqcnt) cannot be negative; a zero value is omitted from
    /// the payload by the DefaultValue rule.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"bow", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint bow
    {
      get { return _bow; }
      set { _bow = value; }
    }
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"gun", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint gun
    {
      get { return _gun; }
      set { _gun = value; }
    }
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"dragoon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dragoon
    {
      get { return _dragoon; }
      set { _dragoon = value; }
    }
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"cdqcnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint cdqcnt
    {
      get { return _cdqcnt; }
      set { _cdqcnt = value; }
    }
    /// <summary>
    /// A negative int also costs ten bytes on the wire, since protobuf int32 sign-extends to 64
    /// bits before varint encoding; -1 becomes ten bytes, while 5 stays one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"leftoverRakedCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int leftoverRakedCount
    {
      get { return _leftoverRakedCount; }
      set { _leftoverRakedCount = value; }
    }
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"lastSweepGetTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int lastSweepGetTime
    {
      get { return _lastSweepGetTime; }
      set { _lastSweepGetTime = value; }
    }
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"curBattleID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int curBattleID
    {
      get { return _curBattleID; }
      set { _curBattleID = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries only a building id. A buildid of 0 produces an empty payload, which decodes the same
  /// as an unset request.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqFamilyBuild")]
  public class NGReqFamilyBuild : pb::IExtensible {
    private uint _buildid = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"buildid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint buildid
    {
      get { return _buildid; }
      set { _buildid = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckFamilyBuild")]
  public class NGAckFamilyBuild : pb::IExtensible {
    private uint _buildid = default(uint);
    /// <summary>
    /// Defaults to null, and a null nested message is not written. A receiver that gets no field 2
    /// sees build still null, so callers must check it before reading it.
    /// </summary>
    private TFamilyBuild _build = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"buildid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint buildid
    {
      get { return _buildid; }
      set { _buildid = value; }
    }
    /// <summary>
    /// DataFormat.Default on a class-typed member encodes it as a length-prefixed embedded message,
    /// decoded into a TFamilyBuild.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"build", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public TFamilyBuild build
    {
      get { return _build; }
      set { _build = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Has the same two fields and numbers as NGAckFamilyBuild but its own contract name, so the two
  /// share a byte layout while staying distinct types for dispatch.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGNtyFamilyBuild")]
  public class NGNtyFamilyBuild : pb::IExtensible {
    private uint _buildid = default(uint);
    private TFamilyBuild _build = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"buildid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint buildid
    {
      get { return _buildid; }
      set { _buildid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"build", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public TFamilyBuild build
    {
      get { return _build; }
      set { _build = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Sends a building id, a hero id and the up value. Each one is dropped from the payload when it
  /// is 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqFamilyAppoint")]
  public class NGReqFamilyAppoint : pb::IExtensible {
    private uint _buildid = default(uint);
    private uint _heroId = default(uint);
    private uint _up = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"buildid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint buildid
    {
      get { return _buildid; }
      set { _buildid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint heroId
    {
      get { return _heroId; }
      set { _heroId = value; }
    }
    /// <summary>
    /// up is a uint with default 0, so only non-zero values travel, and an absent field reads back
    /// as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"up", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint up
    {
      get { return _up; }
      set { _up = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Uses the same three field numbers and types as NGReqFamilyAppoint, so the bytes of one decode
  /// cleanly as the other.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckFamilyAppoint")]
  public class NGAckFamilyAppoint : pb::IExtensible {
    private uint _buildid = default(uint);
    private uint _heroId = default(uint);
    private uint _up = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"buildid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint buildid
    {
      get { return _buildid; }
      set { _buildid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint heroId
    {
      get { return _heroId; }
      set { _heroId = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"up", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint up
    {
      get { return _up; }
      set { _up = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Three uint fields named from, to and count. As with the others, any that is 0 is left out of
  /// the encoded message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqFamilyMarket")]
  public class NGReqFamilyMarket : pb::IExtensible {
    private uint _from = default(uint);
    private uint _to = default(uint);
    private uint _count = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"from", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint from
    {
      get { return _from; }
      set { _from = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"to", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint to
    {
      get { return _to; }
      set { _to = value; }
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
  /// Carries the same four long totals as NGAckFamilyInfo's fields 4–7, but numbered 1–4, because
  /// field numbers are scoped to each message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckFamilyMarket")]
  public class NGAckFamilyMarket : pb::IExtensible {
    private long _wood = default(long);
    private long _stone = default(long);
    private long _iron = default(long);
    private long _food = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"wood", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long wood
    {
      get { return _wood; }
      set { _wood = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"stone", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long stone
    {
      get { return _stone; }
      set { _stone = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"iron", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long iron
    {
      get { return _iron; }
      set { _iron = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"food", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long food
    {
      get { return _food; }
      set { _food = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries the three challenge values that NGAckFamilyInfo also holds, plus a list of IdCount
  /// entries.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckFamilyChallenge")]
  public class NGAckFamilyChallenge : pb::IExtensible {
    private int _leftoverRakedCount = default(int);
    private int _lastSweepGetTime = default(int);
    private int _curBattleID = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"leftoverRakedCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int leftoverRakedCount
    {
      get { return _leftoverRakedCount; }
      set { _leftoverRakedCount = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"lastSweepGetTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int lastSweepGetTime
    {
      get { return _lastSweepGetTime; }
      set { _lastSweepGetTime = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"curBattleID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int curBattleID
    {
      get { return _curBattleID; }
      set { _curBattleID = value; }
    }
    /// <summary>
    /// The items list is declared after the scalars but is field 4; declaration order in the class
    /// has no effect on encoding, only the number does.
    /// </summary>
    private readonly scg::List<IdCount> _items = new scg::List<IdCount>();
    [global::ProtoBuf.ProtoMember(4, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<IdCount> items
    {
      get { return _items; }
    }
  
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Names a battle id and lists the hero ids to send with it; the list keeps both order and
  /// duplicates.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqFamilyFight")]
  public class NGReqFamilyFight : pb::IExtensible {
    private uint _battleid = default(uint);
    private readonly scg::List<uint> _heros = new scg::List<uint>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"battleid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint battleid
    {
      get { return _battleid; }
      set { _battleid = value; }
    }
    /// <summary>
    /// IsPacked is not set, so each element is written with its own tag. For example, heros [5, 7,
    /// 9] encodes as 0x10 0x05 0x10 0x07 0x10 0x09, six bytes in all.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"heros", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public scg::List<uint> heros
    {
      get { return _heros; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries a battle id and an opaque byte array named record; nothing in this class inspects or
  /// checks the array's contents.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqFamilyBCommit")]
  public class NGReqFamilyBCommit : pb::IExtensible {
    private uint _battleid = default(uint);
    /// <summary>
    /// The setter stores the caller's array reference itself, so changes made to that array before
    /// serialization appear in the encoded output. A null array is omitted.
    /// </summary>
    private byte[] _record = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"battleid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint battleid
    {
      get { return _battleid; }
      set { _battleid = value; }
    }
    /// <summary>
    /// A byte[] with DataFormat.Default is length-delimited. For example, a three-byte record
    /// encodes as tag 0x12, length 0x03, then the three bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"record", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] record
    {
      get { return _record; }
      set { _record = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
