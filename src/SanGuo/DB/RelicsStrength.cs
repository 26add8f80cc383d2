/*
 * One row of the RelicsStrength table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  /// <summary>
  /// Contract for one RelicsStrength row; protobuf-net matches each member by its ProtoMember tag,
  /// not by property name or position, so the tag numbers fix the binary layout and must stay as
  /// they are for saved data to load.
  /// </summary>
  [Serializable, ProtoContract(Name=@"RelicsStrength")]
  public class RelicsStrength : IExtensible
  {
    private int _ID;
    /// <summary>
    /// IsRequired makes protobuf-net write this field even when it holds 0; TwosComplement writes a
    /// plain varint, so 5 takes one byte while -1 takes ten.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private int _Type;
    [ProtoMember(2, IsRequired = true, Name=@"Type", DataFormat = DataFormat.TwosComplement)]
    public int Type
    {
      get { return _Type; }
      set { _Type = value; }
    }
    private int _Level;
    [ProtoMember(3, IsRequired = true, Name=@"Level", DataFormat = DataFormat.TwosComplement)]
    public int Level
    {
      get { return _Level; }
      set { _Level = value; }
    }
    private string _DeskShow;
    [ProtoMember(4, IsRequired = true, Name=@"DeskShow", DataFormat = DataFormat.Default)]
    public string DeskShow
    {
      get { return _DeskShow; }
      set { _DeskShow = value; }
    }
    private int _ExpNeed;
    [ProtoMember(5, IsRequired = true, Name=@"ExpNeed", DataFormat = DataFormat.TwosComplement)]
    public int ExpNeed
    {
      get { return _ExpNeed; }
      set { _ExpNeed = value; }
    }
    /// <summary>
    /// Readonly and created with the object, so TotalValue is never null; loading adds the IDCount
    /// entries it reads to this list, and an empty list writes nothing.
    /// </summary>
    private readonly List<IDCount> _TotalValue = new List<IDCount>();
    [ProtoMember(6, Name=@"TotalValue", DataFormat = DataFormat.Default)]
    public List<IDCount> TotalValue
    {
      get { return _TotalValue; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
