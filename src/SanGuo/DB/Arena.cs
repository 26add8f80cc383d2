/*
 * One row of the Arena table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  [Serializable, ProtoContract(Name=@"Arena")]
  public class Arena : IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private int _Level;
    [ProtoMember(2, IsRequired = true, Name=@"Level", DataFormat = DataFormat.TwosComplement)]
    public int Level
    {
      get { return _Level; }
      set { _Level = value; }
    }
    private string _Name;
    [ProtoMember(3, IsRequired = true, Name=@"Name", DataFormat = DataFormat.Default)]
    public string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }
    private int _RankRewardID;
    [ProtoMember(4, IsRequired = true, Name=@"RankRewardID", DataFormat = DataFormat.TwosComplement)]
    public int RankRewardID
    {
      get { return _RankRewardID; }
      set { _RankRewardID = value; }
    }
    private int _UpgradeNum;
    [ProtoMember(5, IsRequired = true, Name=@"UpgradeNum", DataFormat = DataFormat.TwosComplement)]
    public int UpgradeNum
    {
      get { return _UpgradeNum; }
      set { _UpgradeNum = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
