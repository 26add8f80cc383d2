/*
 * One row of the CampGrain table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  [Serializable, ProtoContract(Name=@"CampGrain")]
  public class CampGrain : IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private string _GrainName;
    [ProtoMember(2, IsRequired = true, Name=@"GrainName", DataFormat = DataFormat.Default)]
    public string GrainName
    {
      get { return _GrainName; }
      set { _GrainName = value; }
    }
    private int _PayNum;
    [ProtoMember(3, IsRequired = true, Name=@"PayNum", DataFormat = DataFormat.TwosComplement)]
    public int PayNum
    {
      get { return _PayNum; }
      set { _PayNum = value; }
    }
    private int _PayType;
    [ProtoMember(4, IsRequired = true, Name=@"PayType", DataFormat = DataFormat.TwosComplement)]
    public int PayType
    {
      get { return _PayType; }
      set { _PayType = value; }
    }
    private readonly List<IDCount> _RewardNum = new List<IDCount>();
    [ProtoMember(5, Name=@"RewardNum", DataFormat = DataFormat.Default)]
    public List<IDCount> RewardNum
    {
      get { return _RewardNum; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
