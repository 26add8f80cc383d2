/*
 * One row of the EquipRecycle table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  [Serializable, ProtoContract(Name=@"EquipRecycle")]
  public class EquipRecycle : IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private int _Job;
    [ProtoMember(2, IsRequired = true, Name=@"Job", DataFormat = DataFormat.TwosComplement)]
    public int Job
    {
      get { return _Job; }
      set { _Job = value; }
    }
    private readonly List<int> _MaterialGroup = new List<int>();
    [ProtoMember(3, Name=@"MaterialGroup", DataFormat = DataFormat.TwosComplement)]
    public List<int> MaterialGroup
    {
      get { return _MaterialGroup; }
    }
  
    private int _Part;
    [ProtoMember(4, IsRequired = true, Name=@"Part", DataFormat = DataFormat.TwosComplement)]
    public int Part
    {
      get { return _Part; }
      set { _Part = value; }
    }
    private int _Star;
    [ProtoMember(5, IsRequired = true, Name=@"Star", DataFormat = DataFormat.TwosComplement)]
    public int Star
    {
      get { return _Star; }
      set { _Star = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
