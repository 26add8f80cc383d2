/*
 * Maps a row ID to an ItemID as two required varint fields (tags 1 and 2), and keeps any unknown
 * wire fields in an extension buffer so they survive a round trip.
 */
namespace SanGuo.DB
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TalentDrawChooseItem")]
  public class TalentDrawChooseItem : global::ProtoBuf.IExtensible
  {
    public TalentDrawChooseItem() {}
    
    private int _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    /// <summary>
    /// Required, so the value is written even when it is 0.
    /// </summary>
    private int _ItemID;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ItemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ItemID
    {
      get { return _ItemID; }
      set { _ItemID = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
