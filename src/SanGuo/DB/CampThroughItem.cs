/*
 * One row of the CampThroughItem table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  [Serializable, ProtoContract(Name=@"CampThroughItem")]
  public class CampThroughItem : IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private int _Level;
    [ProtoMember(2, IsRequired = true, Name=@"Level", DataFormat = DataFormat.TwosComplement)]
    public int Level
    {
      get { return _Level; }
      set { _Level = value; }
    }
    private int _Through;
    [ProtoMember(3, IsRequired = true, Name=@"Through", DataFormat = DataFormat.TwosComplement)]
    public int Through
    {
      get { return _Through; }
      set { _Through = value; }
    }
    private readonly List<IDCount> _ItemGet = new List<IDCount>();
    [ProtoMember(4, Name=@"ItemGet", DataFormat = DataFormat.Default)]
    public List<IDCount> ItemGet
    {
      get { return _ItemGet; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
