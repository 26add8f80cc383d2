/*
 * One row of the ActiveReward table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  [Serializable, ProtoContract(Name=@"ActiveReward")]
  public class ActiveReward : IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private readonly List<IDCount> _ItemReward = new List<IDCount>();
    [ProtoMember(2, Name=@"ItemReward", DataFormat = DataFormat.Default)]
    public List<IDCount> ItemReward
    {
      get { return _ItemReward; }
    }
  
    private int _Time;
    [ProtoMember(3, IsRequired = true, Name=@"Time", DataFormat = DataFormat.TwosComplement)]
    public int Time
    {
      get { return _Time; }
      set { _Time = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
