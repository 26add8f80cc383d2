/*
 * One row of the Gem table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  /// <summary>
  /// Holds one Gem row for protobuf-net, binding eight members to tags 1 to 8. Integers go out as
  /// varints and strings as length-prefixed text. The two lists are filled in place through their
  /// getters.
  /// </summary>
  [Serializable, ProtoContract(Name=@"Gem")]
  public class Gem : IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    /// <summary>
    /// Des is required, so tag 2 is written even when the string is empty.
    /// </summary>
    private string _Des;
    [ProtoMember(2, IsRequired = true, Name=@"Des", DataFormat = DataFormat.Default)]
    public string Des
    {
      get { return _Des; }
      set { _Des = value; }
    }
    /// <summary>
    /// This is a repeated string field. Each entry is written under tag 3 by itself, in list order,
    /// and read back by appending in the same order.
    /// </summary>
    private readonly List<string> _Effect = new List<string>();
    [ProtoMember(3, Name=@"Effect", DataFormat = DataFormat.Default)]
    public List<string> Effect
    {
      get { return _Effect; }
    }
  
    private int _H;
    [ProtoMember(4, IsRequired = true, Name=@"H", DataFormat = DataFormat.TwosComplement)]
    public int H
    {
      get { return _H; }
      set { _H = value; }
    }
    private int _Level;
    [ProtoMember(5, IsRequired = true, Name=@"Level", DataFormat = DataFormat.TwosComplement)]
    public int Level
    {
      get { return _Level; }
      set { _Level = value; }
    }
    /// <summary>
    /// PropID is a single varint at tag 6, separate on the wire from the PropValue list at tag 7.
    /// </summary>
    private int _PropID;
    [ProtoMember(6, IsRequired = true, Name=@"PropID", DataFormat = DataFormat.TwosComplement)]
    public int PropID
    {
      get { return _PropID; }
      set { _PropID = value; }
    }
    /// <summary>
    /// Follows the same in-place rule as Effect, with IDCount elements. An empty list writes
    /// nothing for tag 7.
    /// </summary>
    private readonly List<IDCount> _PropValue = new List<IDCount>();
    [ProtoMember(7, Name=@"PropValue", DataFormat = DataFormat.Default)]
    public List<IDCount> PropValue
    {
      get { return _PropValue; }
    }
  
    private int _S;
    [ProtoMember(8, IsRequired = true, Name=@"S", DataFormat = DataFormat.TwosComplement)]
    public int S
    {
      get { return _S; }
      set { _S = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
