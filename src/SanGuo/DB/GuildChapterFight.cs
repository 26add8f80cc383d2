/*
 * Holds one chapter-fight record as a protobuf-net message: required integers for ID, FightID,
 * FightSequence, FightSetID, DropBoxID, MonsterID and SuggestFighting, plus an ItemID list of
 * ints. The properties are bare field wrappers. Lookups of the ids they hold and ordering by
 * FightSequence are left to the code that reads them. Unknown fields are kept in extensionObject.
 */
namespace SanGuo.DB
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildChapterFight")]
  public class GuildChapterFight : global::ProtoBuf.IExtensible
  {
    private int _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private int _FightID;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"FightID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int FightID
    {
      get { return _FightID; }
      set { _FightID = value; }
    }
    private int _FightSequence;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"FightSequence", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int FightSequence
    {
      get { return _FightSequence; }
      set { _FightSequence = value; }
    }
    private int _FightSetID;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"FightSetID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int FightSetID
    {
      get { return _FightSetID; }
      set { _FightSetID = value; }
    }
    private int _DropBoxID;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"DropBoxID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int DropBoxID
    {
      get { return _DropBoxID; }
      set { _DropBoxID = value; }
    }
    /// <summary>
    /// Declared before MonsterID but given field number 7 while MonsterID has 6. The data is
    /// matched by number, not by declaration order, so reordering the members changes nothing, but
    /// renumbering does.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _ItemID = new global::System.Collections.Generic.List<int>();
    /// <summary>
    /// Not packed, so each int is written with its own tag and varint. An empty list writes
    /// nothing, and loading appends to the existing list.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, Name=@"ItemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> ItemID
    {
      get { return _ItemID; }
    }
  
    private int _MonsterID;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"MonsterID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int MonsterID
    {
      get { return _MonsterID; }
      set { _MonsterID = value; }
    }
    /// <summary>
    /// A required int, always written even when 0.
    /// </summary>
    private int _SuggestFighting;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"SuggestFighting", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int SuggestFighting
    {
      get { return _SuggestFighting; }
      set { _SuggestFighting = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
