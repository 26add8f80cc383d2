/*
 * One row of the LoginLottery table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  [Serializable, ProtoContract(Name=@"LoginLottery")]
  public class LoginLottery : IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private readonly List<IDCount> _Cost = new List<IDCount>();
    [ProtoMember(2, Name=@"Cost", DataFormat = DataFormat.Default)]
    public List<IDCount> Cost
    {
      get { return _Cost; }
    }
  
    private int _VIP;
    [ProtoMember(3, IsRequired = true, Name=@"VIP", DataFormat = DataFormat.TwosComplement)]
    public int VIP
    {
      get { return _VIP; }
      set { _VIP = value; }
    }
    private int _Largest;
    [ProtoMember(4, IsRequired = true, Name=@"Largest", DataFormat = DataFormat.TwosComplement)]
    public int Largest
    {
      get { return _Largest; }
      set { _Largest = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
