/*
 * Holds one spot record as a protobuf-net message: required SpotId, FightSetId, Power and
 * StarCondition integers, three required strings (SpotName, SpotDes, SpotDes2) and an AwardReview
 * list of IDCount entries. Every property stores its value unchecked, and scalars are always
 * written, even when 0. Unknown fields read from the data go to extensionObject and are written
 * back out.
 */
namespace SanGuo.DB
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildDungeonSpot")]
  public class GuildDungeonSpot : global::ProtoBuf.IExtensible
  {
    private int _SpotId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"SpotId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int SpotId
    {
      get { return _SpotId; }
      set { _SpotId = value; }
    }
    private int _FightSetId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"FightSetId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int FightSetId
    {
      get { return _FightSetId; }
      set { _FightSetId = value; }
    }
    private string _SpotName;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"SpotName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string SpotName
    {
      get { return _SpotName; }
      set { _SpotName = value; }
    }
    /// <summary>
    /// A string here, while GuildDungeon.SpotDes is an int; the two same-named values carry
    /// different types.
    /// </summary>
    private string _SpotDes;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"SpotDes", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string SpotDes
    {
      get { return _SpotDes; }
      set { _SpotDes = value; }
    }
    private int _Power;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Power
    {
      get { return _Power; }
      set { _Power = value; }
    }
    private int _StarCondition;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"StarCondition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int StarCondition
    {
      get { return _StarCondition; }
      set { _StarCondition = value; }
    }
    /// <summary>
    /// A separate string field with its own number 7; it does not overwrite SpotDes.
    /// </summary>
    private string _SpotDes2;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"SpotDes2", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string SpotDes2
    {
      get { return _SpotDes2; }
      set { _SpotDes2 = value; }
    }
    /// <summary>
    /// Written only when non-empty, one length-prefixed sub-message per entry; loading adds to
    /// whatever the list already holds.
    /// </summary>
    private readonly global::System.Collections.Generic.List<IDCount> _AwardReview = new global::System.Collections.Generic.List<IDCount>();
    [global::ProtoBuf.ProtoMember(8, Name=@"AwardReview", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<IDCount> AwardReview
    {
      get { return _AwardReview; }
    }
  
    /// <summary>
    /// Keeps fields from the data that have no matching property, so they survive a load-and-save.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
