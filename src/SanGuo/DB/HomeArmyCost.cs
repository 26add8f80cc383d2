/*
 * Describes one row of a troop cost table as a protobuf-net contract: a numeric ID, a text Key, a
 * list of IDCount entries and a description. A nested EnumKeys names three key numbers, and fields
 * this contract does not know are kept in an extension object so they are written back unchanged.
 */
namespace SanGuo.DB
{
  [System.Serializable, ProtoBuf.ProtoContract(Name=@"HomeArmyCost")]
  public class HomeArmyCost : ProtoBuf.IExtensible
  {
    private int _ID;
    /// <summary>
    /// The numbers 1 to 4 are the wire tags, and changing one stops previously stored tables from
    /// filling that property.
    /// </summary>
    [ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private string _Key;
    [ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Key", DataFormat = ProtoBuf.DataFormat.Default)]
    public string Key
    {
      get { return _Key; }
      set { _Key = value; }
    }
    /// <summary>
    /// The list is read-only with no setter, so protobuf-net adds into this existing list while
    /// reading. A row without entries leaves it empty, never null.
    /// </summary>
    private readonly System.Collections.Generic.List<SanGuo.DB.IDCount> _Value = new System.Collections.Generic.List<SanGuo.DB.IDCount>();
    [ProtoBuf.ProtoMember(3, Name=@"Value", DataFormat = ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<SanGuo.DB.IDCount> Value
    {
      get { return _Value; }
    }
  
    private string _Des;
    [ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Des", DataFormat = ProtoBuf.DataFormat.Default)]
    public string Des
    {
      get { return _Des; }
      set { _Des = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoContract(Name=@"EnumKeys")]
    public enum EnumKeys
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"HOMEARMYCOST_PERBOWCOST", Value=24)]
      HOMEARMYCOST_PERBOWCOST = 24,
            
      [global::ProtoBuf.ProtoEnum(Name=@"HOMEARMYCOST_PERSPEARCOST", Value=23)]
      HOMEARMYCOST_PERSPEARCOST = 23,
            
      [global::ProtoBuf.ProtoEnum(Name=@"HOMEARMYCOST_PERHORSECOST", Value=25)]
      HOMEARMYCOST_PERHORSECOST = 25
    }

    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
