/*
 * One row of the MountsStar table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  [Serializable, ProtoContract(Name=@"MountsStar")]
  public class MountsStar : IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private readonly List<IDCount> _GrowthRate = new List<IDCount>();
    [ProtoMember(2, Name=@"GrowthRate", DataFormat = DataFormat.Default)]
    public List<IDCount> GrowthRate
    {
      get { return _GrowthRate; }
    }
  
    private int _MountStar;
    [ProtoMember(3, IsRequired = true, Name=@"MountStar", DataFormat = DataFormat.TwosComplement)]
    public int MountStar
    {
      get { return _MountStar; }
      set { _MountStar = value; }
    }
    private readonly List<IDCount> _RequiredItem = new List<IDCount>();
    [ProtoMember(4, Name=@"RequiredItem", DataFormat = DataFormat.Default)]
    public List<IDCount> RequiredItem
    {
      get { return _RequiredItem; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
