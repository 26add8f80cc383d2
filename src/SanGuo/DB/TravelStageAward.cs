/*
 * One row of the TravelStageAward table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  [Serializable, ProtoContract(Name=@"TravelStageAward")]
  public class TravelStageAward : IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private readonly List<IDCount> _Award = new List<IDCount>();
    [ProtoMember(2, Name=@"Award", DataFormat = DataFormat.Default)]
    public List<IDCount> Award
    {
      get { return _Award; }
    }
  
    private int _TowerId;
    [ProtoMember(3, IsRequired = true, Name=@"TowerId", DataFormat = DataFormat.TwosComplement)]
    public int TowerId
    {
      get { return _TowerId; }
      set { _TowerId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
