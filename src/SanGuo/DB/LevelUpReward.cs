/*
 * One row of the LevelUpReward table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  [Serializable, ProtoContract(Name=@"LevelUpReward")]
  public class LevelUpReward : IExtensible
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
  
    private int _Level;
    [ProtoMember(3, IsRequired = true, Name=@"Level", DataFormat = DataFormat.TwosComplement)]
    public int Level
    {
      get { return _Level; }
      set { _Level = value; }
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
