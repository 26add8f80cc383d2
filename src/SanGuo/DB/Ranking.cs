/*
 * One row of the Ranking table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  [Serializable, ProtoContract(Name=@"Ranking")]
  public class Ranking : IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private int _RankingMax;
    [ProtoMember(2, IsRequired = true, Name=@"RankingMax", DataFormat = DataFormat.TwosComplement)]
    public int RankingMax
    {
      get { return _RankingMax; }
      set { _RankingMax = value; }
    }
    private int _RankingMin;
    [ProtoMember(3, IsRequired = true, Name=@"RankingMin", DataFormat = DataFormat.TwosComplement)]
    public int RankingMin
    {
      get { return _RankingMin; }
      set { _RankingMin = value; }
    }
    private readonly List<IDCount> _RankingReward = new List<IDCount>();
    [ProtoMember(4, Name=@"RankingReward", DataFormat = DataFormat.Default)]
    public List<IDCount> RankingReward
    {
      get { return _RankingReward; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
