/*
 * Holds one chat-line record as a protobuf-net message: two required integers (ID, Type) and three
 * required strings (Key, Content, Des), each a plain property over a private field. The serializer
 * reads and writes the properties by their field numbers 1 to 5, not by name. Any field in
 * incoming data whose number matches no property goes into extensionObject, so it is kept and
 * written back out.
 */
namespace SanGuo.DB
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildBattleChat")]
  public class GuildBattleChat : global::ProtoBuf.IExtensible
  {
    private int _ID;
    /// <summary>
    /// The field number identifies this value in the data; changing it makes existing data load
    /// into the wrong property. IsRequired makes the value always written, even when it is 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private int _Type;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Type
    {
      get { return _Type; }
      set { _Type = value; }
    }
    private string _Key;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Key", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Key
    {
      get { return _Key; }
      set { _Key = value; }
    }
    private string _Content;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Content", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Content
    {
      get { return _Content; }
      set { _Content = value; }
    }
    private string _Des;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Des", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Des
    {
      get { return _Des; }
      set { _Des = value; }
    }
    /// <summary>
    /// Starts null and is created by protobuf-net only when unknown fields are read or
    /// createIfMissing is true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
