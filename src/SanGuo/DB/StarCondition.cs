/*
 * Holds one star-rating condition row as a protobuf-net message: an integer Id and Type plus two
 * integer lists. protobuf-net builds an instance through the parameterless constructor, fills the
 * scalar fields through their setters, and appends decoded items into the lists the object already
 * owns. Wire fields it does not recognise go into an extension buffer, so they come back out when
 * the record is written again.
 */
namespace SanGuo.DB
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StarCondition")]
  public class StarCondition : global::ProtoBuf.IExtensible
  {
    public StarCondition() {}
    
    /// <summary>
    /// IsRequired makes protobuf-net write Id even when it is 0. Without it, a zero id would be
    /// left off the wire as a default value.
    /// </summary>
    private int _Id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Id
    {
      get { return _Id; }
      set { _Id = value; }
    }
    private int _Type;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Type
    {
      get { return _Type; }
      set { _Type = value; }
    }
    /// <summary>
    /// The list is created with the object and has no setter, so it is never null. Repeated field 3
    /// is not packed, so each value is written with its own tag, and an empty list writes nothing
    /// for field 3.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _Value1 = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(3, Name=@"Value1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> Value1
    {
      get { return _Value1; }
    }

    private readonly global::System.Collections.Generic.List<int> _Value2 = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(4, Name=@"Value2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> Value2
    {
      get { return _Value2; }
    }

    /// <summary>
    /// Starts null and is created only when GetExtensionObject is called with createIfMissing set
    /// to true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
