/*
 * One row of the TowerNormalAward table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  [Serializable, ProtoContract(Name=@"TowerNormalAward")]
  public class TowerNormalAward : IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private readonly List<IDCount> _FirstWinAward = new List<IDCount>();
    [ProtoMember(2, Name=@"FirstWinAward", DataFormat = DataFormat.Default)]
    public List<IDCount> FirstWinAward
    {
      get { return _FirstWinAward; }
    }
  
    private readonly List<IDCount> _VipAward = new List<IDCount>();
    [ProtoMember(3, Name=@"VipAward", DataFormat = DataFormat.Default)]
    public List<IDCount> VipAward
    {
      get { return _VipAward; }
    }
  
    private readonly List<IDCount> _WinAward = new List<IDCount>();
    [ProtoMember(4, Name=@"WinAward", DataFormat = DataFormat.Default)]
    public List<IDCount> WinAward
    {
      get { return _WinAward; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
