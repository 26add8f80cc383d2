/*
 * Holds one flag-level record as a protobuf-net message: required OwnFlagLv, FlagLv and UpCost
 * integers and two lists of IDCount entries, ProValue and SingleValueAdd. The lists are get-only,
 * start empty and are appended to during loading. The integers are always written. Fields with
 * unknown numbers are kept in extensionObject so they round-trip.
 */
namespace SanGuo.DB
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildFlagLv")]
  public class GuildFlagLv : global::ProtoBuf.IExtensible
  {
    private int _OwnFlagLv;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"OwnFlagLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int OwnFlagLv
    {
      get { return _OwnFlagLv; }
      set { _OwnFlagLv = value; }
    }
    private int _FlagLv;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"FlagLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int FlagLv
    {
      get { return _FlagLv; }
      set { _FlagLv = value; }
    }
    /// <summary>
    /// ProValue and SingleValueAdd are independent lists; nothing here checks that they match in
    /// length or order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<IDCount> _ProValue = new global::System.Collections.Generic.List<IDCount>();
    [global::ProtoBuf.ProtoMember(3, Name=@"ProValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<IDCount> ProValue
    {
      get { return _ProValue; }
    }
  
    /// <summary>
    /// Same number 4 is unrelated to GuildFlag.UpCost's number 3; each message has its own field
    /// numbering.
    /// </summary>
    private int _UpCost;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"UpCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int UpCost
    {
      get { return _UpCost; }
      set { _UpCost = value; }
    }
    private readonly global::System.Collections.Generic.List<IDCount> _SingleValueAdd = new global::System.Collections.Generic.List<IDCount>();
    [global::ProtoBuf.ProtoMember(5, Name=@"SingleValueAdd", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<IDCount> SingleValueAdd
    {
      get { return _SingleValueAdd; }
    }
  
    /// <summary>
    /// Created on demand by GetExtensionObject and holds fields from the data that have no matching
    /// property.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
