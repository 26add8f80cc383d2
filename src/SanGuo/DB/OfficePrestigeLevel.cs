/*
 * One row of the OfficePrestigeLevel table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  [Serializable, ProtoContract(Name=@"OfficePrestigeLevel")]
  public class OfficePrestigeLevel : IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private readonly List<IDCount> _BasePercent = new List<IDCount>();
    [ProtoMember(2, Name=@"BasePercent", DataFormat = DataFormat.Default)]
    public List<IDCount> BasePercent
    {
      get { return _BasePercent; }
    }
  
    private readonly List<IDCount> _Percent = new List<IDCount>();
    [ProtoMember(3, Name=@"Percent", DataFormat = DataFormat.Default)]
    public List<IDCount> Percent
    {
      get { return _Percent; }
    }
  
    private readonly List<IDCount> _Value = new List<IDCount>();
    [ProtoMember(4, Name=@"Value", DataFormat = DataFormat.Default)]
    public List<IDCount> Value
    {
      get { return _Value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
