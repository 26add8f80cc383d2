/*
 * One row of the LoginActReward table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  [Serializable, ProtoContract(Name=@"LoginActReward")]
  public class LoginActReward : IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private int _Days;
    [ProtoMember(2, IsRequired = true, Name=@"Days", DataFormat = DataFormat.TwosComplement)]
    public int Days
    {
      get { return _Days; }
      set { _Days = value; }
    }
    private readonly List<IDCount> _ItemReward = new List<IDCount>();
    [ProtoMember(3, Name=@"ItemReward", DataFormat = DataFormat.Default)]
    public List<IDCount> ItemReward
    {
      get { return _ItemReward; }
    }
  
    private int _RewardType;
    [ProtoMember(4, IsRequired = true, Name=@"RewardType", DataFormat = DataFormat.TwosComplement)]
    public int RewardType
    {
      get { return _RewardType; }
      set { _RewardType = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
