/*
 * One row of the TeamChallengeReward table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  [Serializable, ProtoContract(Name=@"TeamChallengeReward")]
  public class TeamChallengeReward : IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private int _LevelId;
    [ProtoMember(2, IsRequired = true, Name=@"LevelId", DataFormat = DataFormat.TwosComplement)]
    public int LevelId
    {
      get { return _LevelId; }
      set { _LevelId = value; }
    }
    private int _PlayerNum;
    [ProtoMember(3, IsRequired = true, Name=@"PlayerNum", DataFormat = DataFormat.TwosComplement)]
    public int PlayerNum
    {
      get { return _PlayerNum; }
      set { _PlayerNum = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
