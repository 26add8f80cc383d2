/*
 * One row of the Forge table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  /// <summary>
  /// Holds one Forge row for protobuf-net, with tags 1 to 5 bound to its members. The serializer
  /// sets the four scalars through their setters and fills Material1 in place.
  /// </summary>
  [Serializable, ProtoContract(Name=@"Forge")]
  public class Forge : IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    /// <summary>
    /// This is a required string, so tag 2 is written on every serialize as length-prefixed UTF-8,
    /// even when the string is empty.
    /// </summary>
    private string _Explan;
    [ProtoMember(2, IsRequired = true, Name=@"Explan", DataFormat = DataFormat.Default)]
    public string Explan
    {
      get { return _Explan; }
      set { _Explan = value; }
    }
    private int _Forgetype;
    [ProtoMember(3, IsRequired = true, Name=@"Forgetype", DataFormat = DataFormat.TwosComplement)]
    public int Forgetype
    {
      get { return _Forgetype; }
      set { _Forgetype = value; }
    }
    private int _ForgetypePara;
    [ProtoMember(4, IsRequired = true, Name=@"ForgetypePara", DataFormat = DataFormat.TwosComplement)]
    public int ForgetypePara
    {
      get { return _ForgetypePara; }
      set { _ForgetypePara = value; }
    }
    /// <summary>
    /// The list is created once with the row and never replaced, so every caller gets the same list
    /// the serializer filled and can change it.
    /// </summary>
    private readonly List<IDCount> _Material1 = new List<IDCount>();
    [ProtoMember(5, Name=@"Material1", DataFormat = DataFormat.Default)]
    public List<IDCount> Material1
    {
      get { return _Material1; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
