/*
 * One row of the ArtifactStrengthen table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  /// <summary>
  /// Uses tags 1 to 6, all below 16, so every field key in this row is a single byte.
  /// </summary>
  [Serializable, ProtoContract(Name=@"ArtifactStrengthen")]
  public class ArtifactStrengthen : IExtensible
  {
    private int _ID;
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
    /// <summary>
    /// TwosComplement is a plain varint. Level 30 takes one byte after its key 0x18, while a
    /// negative value takes ten bytes.
    /// </summary>
    private int _Level;
    [ProtoMember(3, IsRequired = true, Name=@"Level", DataFormat = DataFormat.TwosComplement)]
    public int Level
    {
      get { return _Level; }
      set { _Level = value; }
    }
    /// <summary>
    /// Each occurrence of tag 4 appends one IDCount, and file order is kept. If no cost entries are
    /// present, the list stays empty.
    /// </summary>
    private readonly List<IDCount> _CostResourse = new List<IDCount>();
    [ProtoMember(4, Name=@"CostResourse", DataFormat = DataFormat.Default)]
    public List<IDCount> CostResourse
    {
      get { return _CostResourse; }
    }
  
    private readonly List<IDCount> _Prop = new List<IDCount>();
    [ProtoMember(5, Name=@"Prop", DataFormat = DataFormat.Default)]
    public List<IDCount> Prop
    {
      get { return _Prop; }
    }
  
    private int _RequiredLevel;
    [ProtoMember(6, IsRequired = true, Name=@"RequiredLevel", DataFormat = DataFormat.TwosComplement)]
    public int RequiredLevel
    {
      get { return _RequiredLevel; }
      set { _RequiredLevel = value; }
    }
    /// <summary>
    /// Stays null until protobuf-net meets an undeclared tag or a caller asks for it with
    /// createIfMissing true.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
