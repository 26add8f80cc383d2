/*
 * Describes one building slot as a protobuf-net contract: its Id, the BuildingTypeId it holds, a
 * NameLanguage text key and a MaxLevel, with unknown fields kept in an extension object.
 */
namespace SanGuo.DB
{
  [System.Serializable, ProtoBuf.ProtoContract(Name=@"HomeBuildingSlot")]
  public class HomeBuildingSlot : ProtoBuf.IExtensible
  {
    private int _Id;
    [ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public int Id
    {
      get { return _Id; }
      set { _Id = value; }
    }
    private int _BuildingTypeId;
    [ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"BuildingTypeId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public int BuildingTypeId
    {
      get { return _BuildingTypeId; }
      set { _BuildingTypeId = value; }
    }
    /// <summary>
    /// DataFormat.Default on a string means the standard protobuf length-prefixed UTF-8 encoding.
    /// </summary>
    private string _NameLanguage;
    [ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"NameLanguage", DataFormat = ProtoBuf.DataFormat.Default)]
    public string NameLanguage
    {
      get { return _NameLanguage; }
      set { _NameLanguage = value; }
    }
    /// <summary>
    /// MaxLevel is stored as given; nothing in the class checks it against the BuildLevel values of
    /// HomeBuildingLevel rows.
    /// </summary>
    private int _MaxLevel;
    [ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"MaxLevel", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public int MaxLevel
    {
      get { return _MaxLevel; }
      set { _MaxLevel = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
