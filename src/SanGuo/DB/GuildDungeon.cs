/*
 * Holds one dungeon record as a protobuf-net message: required integers for the id, SpotDes, the
 * preceding dungeon, level and a power range, a required Difficulty string, two int lists
 * (BossGroup, Spot) and a ChallengeAward list of IDCount entries. The record only carries values.
 * Matching BossGroup and Spot entries to other records, or following PreDungeonId, is left to
 * callers. Scalars are always written, lists only when non-empty, and unknown fields are kept in
 * extensionObject.
 */
namespace SanGuo.DB
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildDungeon")]
  public class GuildDungeon : global::ProtoBuf.IExtensible
  {
    private int _DungeonId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"DungeonId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int DungeonId
    {
      get { return _DungeonId; }
      set { _DungeonId = value; }
    }
    /// <summary>
    /// A string, so the data may hold any text; comparing or ordering difficulties needs the
    /// caller's own parsing.
    /// </summary>
    private string _Difficulty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Difficulty", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Difficulty
    {
      get { return _Difficulty; }
      set { _Difficulty = value; }
    }
    /// <summary>
    /// Entries are plain ints kept in the order read. Duplicates are allowed, and nothing checks
    /// that they refer to existing records.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _BossGroup = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(3, Name=@"BossGroup", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> BossGroup
    {
      get { return _BossGroup; }
    }
  
    /// <summary>
    /// An int here, while GuildDungeonSpot.SpotDes is a string, so the two same-named values are
    /// not interchangeable.
    /// </summary>
    private int _SpotDes;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"SpotDes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int SpotDes
    {
      get { return _SpotDes; }
      set { _SpotDes = value; }
    }
    private readonly global::System.Collections.Generic.List<int> _Spot = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(5, Name=@"Spot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> Spot
    {
      get { return _Spot; }
    }
  
    private readonly global::System.Collections.Generic.List<IDCount> _ChallengeAward = new global::System.Collections.Generic.List<IDCount>();
    [global::ProtoBuf.ProtoMember(6, Name=@"ChallengeAward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<IDCount> ChallengeAward
    {
      get { return _ChallengeAward; }
    }
  
    /// <summary>
    /// Plain int; nothing here checks that a dungeon with this id exists or that the chain of
    /// predecessors ends.
    /// </summary>
    private int _PreDungeonId;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"PreDungeonId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int PreDungeonId
    {
      get { return _PreDungeonId; }
      set { _PreDungeonId = value; }
    }
    private int _LevelRequired;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"LevelRequired", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int LevelRequired
    {
      get { return _LevelRequired; }
      set { _LevelRequired = value; }
    }
    /// <summary>
    /// PowerLow and PowerHigh are independent required ints. Nothing keeps PowerLow at or below
    /// PowerHigh, so a reversed range loads as given.
    /// </summary>
    private int _PowerLow;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"PowerLow", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int PowerLow
    {
      get { return _PowerLow; }
      set { _PowerLow = value; }
    }
    private int _PowerHigh;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"PowerHigh", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int PowerHigh
    {
      get { return _PowerHigh; }
      set { _PowerHigh = value; }
    }
    /// <summary>
    /// Keeps fields from the data that have no matching property, so rewriting a loaded dungeon
    /// does not drop them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
