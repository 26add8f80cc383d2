/*
 * One row of the RelicsTask table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  /// <summary>
  /// Contract for one RelicsTask row made only of required scalar members, each written on every
  /// save even at its default and matched on load by tag number alone.
  /// </summary>
  [Serializable, ProtoContract(Name=@"RelicsTask")]
  public class RelicsTask : IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private int _CompleteType;
    [ProtoMember(2, IsRequired = true, Name=@"CompleteType", DataFormat = DataFormat.TwosComplement)]
    public int CompleteType
    {
      get { return _CompleteType; }
      set { _CompleteType = value; }
    }
    /// <summary>
    /// TaskDes uses the Default format, a length-prefixed UTF-8 string; its key byte is 0x1A, from
    /// (3 &lt;&lt; 3) | 2 for tag 3 with the length-delimited wire type.
    /// </summary>
    private string _TaskDes;
    [ProtoMember(3, IsRequired = true, Name=@"TaskDes", DataFormat = DataFormat.Default)]
    public string TaskDes
    {
      get { return _TaskDes; }
      set { _TaskDes = value; }
    }
    /// <summary>
    /// Value1 to Value3 share the same varint encoding under tags 4 to 6; nothing in this class
    /// links them to CompleteType or to each other.
    /// </summary>
    private int _Value1;
    [ProtoMember(4, IsRequired = true, Name=@"Value1", DataFormat = DataFormat.TwosComplement)]
    public int Value1
    {
      get { return _Value1; }
      set { _Value1 = value; }
    }
    private int _Value2;
    [ProtoMember(5, IsRequired = true, Name=@"Value2", DataFormat = DataFormat.TwosComplement)]
    public int Value2
    {
      get { return _Value2; }
      set { _Value2 = value; }
    }
    private int _Value3;
    [ProtoMember(6, IsRequired = true, Name=@"Value3", DataFormat = DataFormat.TwosComplement)]
    public int Value3
    {
      get { return _Value3; }
      set { _Value3 = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
