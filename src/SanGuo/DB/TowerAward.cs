/*
 * One row of the TowerAward table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  [Serializable, ProtoContract(Name=@"TowerAward")]
  public class TowerAward : IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private int _TowerId;
    [ProtoMember(2, IsRequired = true, Name=@"TowerId", DataFormat = DataFormat.TwosComplement)]
    public int TowerId
    {
      get { return _TowerId; }
      set { _TowerId = value; }
    }
    private readonly List<IDCount> _WinAward = new List<IDCount>();
    [ProtoMember(3, Name=@"WinAward", DataFormat = DataFormat.Default)]
    public List<IDCount> WinAward
    {
      get { return _WinAward; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
