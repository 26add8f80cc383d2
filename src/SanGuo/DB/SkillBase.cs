/*
 * One row of the SkillBase table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  /// <summary>
  /// Contract for one SkillBase row in which three required strings sit between ints; since tags
  /// decide the matching, swapping the tags of two string members would swap their data without any
  /// load error.
  /// </summary>
  [Serializable, ProtoContract(Name=@"SkillBase")]
  public class SkillBase : IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private string _AttackEffect;
    [ProtoMember(2, IsRequired = true, Name=@"AttackEffect", DataFormat = DataFormat.Default)]
    public string AttackEffect
    {
      get { return _AttackEffect; }
      set { _AttackEffect = value; }
    }
    private string _BuffName;
    [ProtoMember(3, IsRequired = true, Name=@"BuffName", DataFormat = DataFormat.Default)]
    public string BuffName
    {
      get { return _BuffName; }
      set { _BuffName = value; }
    }
    /// <summary>
    /// FlySyle keeps this spelling in both the property and the contract Name; renaming only the
    /// property still loads tag 4 data, because binary reads go by tag, not name.
    /// </summary>
    private int _FlySyle;
    [ProtoMember(4, IsRequired = true, Name=@"FlySyle", DataFormat = DataFormat.TwosComplement)]
    public int FlySyle
    {
      get { return _FlySyle; }
      set { _FlySyle = value; }
    }
    private string _HittingEffect;
    [ProtoMember(5, IsRequired = true, Name=@"HittingEffect", DataFormat = DataFormat.Default)]
    public string HittingEffect
    {
      get { return _HittingEffect; }
      set { _HittingEffect = value; }
    }
    /// <summary>
    /// Target is a raw int; this class defines no allowed values for it.
    /// </summary>
    private int _Target;
    [ProtoMember(6, IsRequired = true, Name=@"Target", DataFormat = DataFormat.TwosComplement)]
    public int Target
    {
      get { return _Target; }
      set { _Target = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
