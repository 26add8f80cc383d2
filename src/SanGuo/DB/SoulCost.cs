/*
 * One row of the SoulCost table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  [Serializable, ProtoContract(Name=@"SoulCost")]
  public class SoulCost : IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private int _CostType;
    [ProtoMember(2, IsRequired = true, Name=@"CostType", DataFormat = DataFormat.TwosComplement)]
    public int CostType
    {
      get { return _CostType; }
      set { _CostType = value; }
    }
    private int _SkillLv;
    [ProtoMember(3, IsRequired = true, Name=@"SkillLv", DataFormat = DataFormat.TwosComplement)]
    public int SkillLv
    {
      get { return _SkillLv; }
      set { _SkillLv = value; }
    }
    private int _RecycleResource;
    [ProtoMember(4, IsRequired = true, Name=@"RecycleResource", DataFormat = DataFormat.TwosComplement)]
    public int RecycleResource
    {
      get { return _RecycleResource; }
      set { _RecycleResource = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
