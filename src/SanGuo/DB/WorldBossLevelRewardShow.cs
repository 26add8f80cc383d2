/*
 * One row of the WorldBossLevelRewardShow table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  [Serializable, ProtoContract(Name=@"WorldBossLevelRewardShow")]
  public class WorldBossLevelRewardShow : IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private int _BossId;
    [ProtoMember(2, IsRequired = true, Name=@"BossId", DataFormat = DataFormat.TwosComplement)]
    public int BossId
    {
      get { return _BossId; }
      set { _BossId = value; }
    }
    private int _BossLevel;
    [ProtoMember(3, IsRequired = true, Name=@"BossLevel", DataFormat = DataFormat.TwosComplement)]
    public int BossLevel
    {
      get { return _BossLevel; }
      set { _BossLevel = value; }
    }
    private readonly List<IDCount> _ServerReward = new List<IDCount>();
    [ProtoMember(4, Name=@"ServerReward", DataFormat = DataFormat.Default)]
    public List<IDCount> ServerReward
    {
      get { return _ServerReward; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
