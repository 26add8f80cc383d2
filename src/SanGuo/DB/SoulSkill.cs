/*
 * One row of the SoulSkill table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  [Serializable, ProtoContract(Name=@"SoulSkill")]
  public class SoulSkill : IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private int _SkillID;
    [ProtoMember(2, IsRequired = true, Name=@"SkillID", DataFormat = DataFormat.TwosComplement)]
    public int SkillID
    {
      get { return _SkillID; }
      set { _SkillID = value; }
    }
    private int _SkillLv;
    [ProtoMember(3, IsRequired = true, Name=@"SkillLv", DataFormat = DataFormat.TwosComplement)]
    public int SkillLv
    {
      get { return _SkillLv; }
      set { _SkillLv = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
