/*
 * Holds one guild-rank row as a protobuf-net message: two required integers (GuildRank, GuildRate)
 * and two lists of IDCount entries (Award, DropBox). The integers are always written. The lists
 * are written only when non-empty and are appended to during loading. Unknown fields from the data
 * are preserved in extensionObject.
 */
namespace SanGuo.DB
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildBattleRank")]
  public class GuildBattleRank : global::ProtoBuf.IExtensible
  {
    private int _GuildRank;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"GuildRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int GuildRank
    {
      get { return _GuildRank; }
      set { _GuildRank = value; }
    }
    private readonly global::System.Collections.Generic.List<IDCount> _Award = new global::System.Collections.Generic.List<IDCount>();
    [global::ProtoBuf.ProtoMember(2, Name=@"Award", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<IDCount> Award
    {
      get { return _Award; }
    }
  
    private int _GuildRate;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"GuildRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int GuildRate
    {
      get { return _GuildRate; }
      set { _GuildRate = value; }
    }
    /// <summary>
    /// Like Award, it is get-only and owned by this object, so callers change it only by adding or
    /// removing items. Loading it twice into the same object doubles its entries.
    /// </summary>
    private readonly global::System.Collections.Generic.List<IDCount> _DropBox = new global::System.Collections.Generic.List<IDCount>();
    [global::ProtoBuf.ProtoMember(4, Name=@"DropBox", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<IDCount> DropBox
    {
      get { return _DropBox; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
