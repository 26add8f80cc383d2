/*
 * Holds one flag-level row of three required integers (GuildFlagLv, GuildLvLimit, UpCost) as a
 * protobuf-net message with field numbers 1 to 3. All three are always written, and unknown fields
 * are kept in extensionObject.
 */
namespace SanGuo.DB
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildFlag")]
  public class GuildFlag : global::ProtoBuf.IExtensible
  {
    private int _GuildFlagLv;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"GuildFlagLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int GuildFlagLv
    {
      get { return _GuildFlagLv; }
      set { _GuildFlagLv = value; }
    }
    private int _GuildLvLimit;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"GuildLvLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int GuildLvLimit
    {
      get { return _GuildLvLimit; }
      set { _GuildLvLimit = value; }
    }
    /// <summary>
    /// Plain int with no range check; a negative value is stored as given and takes ten bytes as a
    /// varint.
    /// </summary>
    private int _UpCost;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"UpCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int UpCost
    {
      get { return _UpCost; }
      set { _UpCost = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
