/*
 * Holds one row of a required PersonalRank number and an Award list of IDCount entries, as a
 * protobuf-net message with field numbers 1 and 2. Unknown fields read from the data are kept in
 * extensionObject for round-tripping.
 */
namespace SanGuo.DB
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildBattleSeverPersonRank")]
  public class GuildBattleSeverPersonRank : global::ProtoBuf.IExtensible
  {
    private int _PersonalRank;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"PersonalRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int PersonalRank
    {
      get { return _PersonalRank; }
      set { _PersonalRank = value; }
    }
    /// <summary>
    /// Never null: it is created with the object, and protobuf-net adds the loaded entries to it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<IDCount> _Award = new global::System.Collections.Generic.List<IDCount>();
    [global::ProtoBuf.ProtoMember(2, Name=@"Award", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<IDCount> Award
    {
      get { return _Award; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
