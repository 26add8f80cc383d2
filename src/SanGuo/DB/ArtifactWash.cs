/*
 * One row of the ArtifactWash table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  [Serializable, ProtoContract(Name=@"ArtifactWash")]
  public class ArtifactWash : IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private readonly List<IDCount> _CostItem = new List<IDCount>();
    [ProtoMember(2, Name=@"CostItem", DataFormat = DataFormat.Default)]
    public List<IDCount> CostItem
    {
      get { return _CostItem; }
    }
  
    private readonly List<IDCount> _CostResourse = new List<IDCount>();
    [ProtoMember(3, Name=@"CostResourse", DataFormat = DataFormat.Default)]
    public List<IDCount> CostResourse
    {
      get { return _CostResourse; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
