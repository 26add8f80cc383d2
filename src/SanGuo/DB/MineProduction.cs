/*
 * One row of the MineProduction table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  /// <summary>
  /// The tag numbers, not the property names, identify each value on the wire, so renaming a
  /// property is harmless, but renumbering a tag or changing a member's type makes stored rows load
  /// into the wrong members.
  /// </summary>
  [Serializable, ProtoContract(Name=@"MineProduction")]
  public class MineProduction : IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private int _MineType;
    [ProtoMember(2, IsRequired = true, Name=@"MineType", DataFormat = DataFormat.TwosComplement)]
    public int MineType
    {
      get { return _MineType; }
      set { _MineType = value; }
    }
    private int _Level;
    [ProtoMember(3, IsRequired = true, Name=@"Level", DataFormat = DataFormat.TwosComplement)]
    public int Level
    {
      get { return _Level; }
      set { _Level = value; }
    }
    /// <summary>
    /// Getter-only and created with the object, so it is never null; the deserializer appends
    /// entries to this instance, and an empty list writes nothing to the stream.
    /// </summary>
    private readonly List<IDCount> _UpgradeCost = new List<IDCount>();
    [ProtoMember(4, Name=@"UpgradeCost", DataFormat = DataFormat.Default)]
    public List<IDCount> UpgradeCost
    {
      get { return _UpgradeCost; }
    }
  
    private int _DropRatio;
    /// <summary>
    /// With TwosComplement, a value such as 300 is written as the two varint bytes 0xAC 0x02, while
    /// any negative value takes ten bytes because it is sign-extended to 64 bits.
    /// </summary>
    [ProtoMember(5, IsRequired = true, Name=@"DropRatio", DataFormat = DataFormat.TwosComplement)]
    public int DropRatio
    {
      get { return _DropRatio; }
      set { _DropRatio = value; }
    }
    private int _MaxTime;
    [ProtoMember(6, IsRequired = true, Name=@"MaxTime", DataFormat = DataFormat.TwosComplement)]
    public int MaxTime
    {
      get { return _MaxTime; }
      set { _MaxTime = value; }
    }
    private int _RequiredLv;
    [ProtoMember(7, IsRequired = true, Name=@"RequiredLv", DataFormat = DataFormat.TwosComplement)]
    public int RequiredLv
    {
      get { return _RequiredLv; }
      set { _RequiredLv = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
