/*
 * One row of the ActivityOpen table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  [Serializable, ProtoContract(Name=@"ActivityOpen")]
  public class ActivityOpen : IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private readonly List<IDCount> _Activity1ID = new List<IDCount>();
    [ProtoMember(2, Name=@"Activity1ID", DataFormat = DataFormat.Default)]
    public List<IDCount> Activity1ID
    {
      get { return _Activity1ID; }
    }
  
    private readonly List<IDCount> _Activity2ID = new List<IDCount>();
    [ProtoMember(3, Name=@"Activity2ID", DataFormat = DataFormat.Default)]
    public List<IDCount> Activity2ID
    {
      get { return _Activity2ID; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
