/*
 * One row of the ArmsSkill table as a protobuf-net contract.
 * DBStore keys the rows by ArmSkillId, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  /// <summary>
  /// The key member is ArmSkillId, not ID, so it must stay on tag 1 for DBStore's lookup.
  /// </summary>
  [Serializable, ProtoContract(Name=@"ArmsSkill")]
  public class ArmsSkill : IExtensible
  {
    /// <summary>
    /// Required and varint-encoded, so 0 is still written explicitly.
    /// </summary>
    private int _ArmSkillId;
    [ProtoMember(1, IsRequired = true, Name=@"ArmSkillId", DataFormat = DataFormat.TwosComplement)]
    public int ArmSkillId
    {
      get { return _ArmSkillId; }
      set { _ArmSkillId = value; }
    }
    /// <summary>
    /// ArmType, Level, Power and UnlockLevel each hold the 32-bit range, and each is always
    /// written.
    /// </summary>
    private int _ArmType;
    [ProtoMember(2, IsRequired = true, Name=@"ArmType", DataFormat = DataFormat.TwosComplement)]
    public int ArmType
    {
      get { return _ArmType; }
      set { _ArmType = value; }
    }
    private string _Icon;
    [ProtoMember(3, IsRequired = true, Name=@"Icon", DataFormat = DataFormat.Default)]
    public string Icon
    {
      get { return _Icon; }
      set { _Icon = value; }
    }
    private int _Level;
    [ProtoMember(4, IsRequired = true, Name=@"Level", DataFormat = DataFormat.TwosComplement)]
    public int Level
    {
      get { return _Level; }
      set { _Level = value; }
    }
    /// <summary>
    /// Name and SkillDes are strings and use the default length-prefixed format, not a varint.
    /// </summary>
    private string _Name;
    [ProtoMember(5, IsRequired = true, Name=@"Name", DataFormat = DataFormat.Default)]
    public string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }
    private int _Power;
    [ProtoMember(6, IsRequired = true, Name=@"Power", DataFormat = DataFormat.TwosComplement)]
    public int Power
    {
      get { return _Power; }
      set { _Power = value; }
    }
    /// <summary>
    /// Prop is the only repeated member here. Each element is written as its own tag-7 field, and
    /// on reading each one is added to this list, which starts empty. A row without properties
    /// leaves it empty rather than null.
    /// </summary>
    private readonly List<IDCount> _Prop = new List<IDCount>();
    [ProtoMember(7, Name=@"Prop", DataFormat = DataFormat.Default)]
    public List<IDCount> Prop
    {
      get { return _Prop; }
    }
  
    private string _SkillDes;
    [ProtoMember(8, IsRequired = true, Name=@"SkillDes", DataFormat = DataFormat.Default)]
    public string SkillDes
    {
      get { return _SkillDes; }
      set { _SkillDes = value; }
    }
    /// <summary>
    /// Tag 9 is the highest declared tag. A newer table column on tag 10 or above ends up in the
    /// extension object.
    /// </summary>
    private int _UnlockLevel;
    [ProtoMember(9, IsRequired = true, Name=@"UnlockLevel", DataFormat = DataFormat.TwosComplement)]
    public int UnlockLevel
    {
      get { return _UnlockLevel; }
      set { _UnlockLevel = value; }
    }
    /// <summary>
    /// Holds undeclared tags between reads and writes, so a round trip through this class keeps
    /// them.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
