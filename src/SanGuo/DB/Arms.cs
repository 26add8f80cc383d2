/*
 * Describes one army unit type for protobuf-net: integer id, type and level, four required text
 * fields for name, description and two icons, cost and recycle lists of IDCount entries, and a
 * required hero level. Members travel by tag number, so renaming a property keeps existing data
 * readable, while renumbering or reusing a tag does not. Tags not declared here are kept in the
 * extension object across a read-write round trip.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  [Serializable, ProtoContract(Name=@"Arms")]
  public class Arms : IExtensible
  {
    private int _Id;
    [ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = DataFormat.TwosComplement)]
    public int Id
    {
      get { return _Id; }
      set { _Id = value; }
    }
    private int _Type;
    [ProtoMember(2, IsRequired = true, Name=@"Type", DataFormat = DataFormat.TwosComplement)]
    public int Type
    {
      get { return _Type; }
      set { _Type = value; }
    }
    private int _Level;
    [ProtoMember(3, IsRequired = true, Name=@"Level", DataFormat = DataFormat.TwosComplement)]
    public int Level
    {
      get { return _Level; }
      set { _Level = value; }
    }
    private string _ArmName;
    /// <summary>
    /// Because it is required, an empty string is still written, as a zero length prefix followed
    /// by no bytes.
    /// </summary>
    [ProtoMember(4, IsRequired = true, Name=@"ArmName", DataFormat = DataFormat.Default)]
    public string ArmName
    {
      get { return _ArmName; }
      set { _ArmName = value; }
    }
    private string _ArmDes;
    [ProtoMember(5, IsRequired = true, Name=@"ArmDes", DataFormat = DataFormat.Default)]
    public string ArmDes
    {
      get { return _ArmDes; }
      set { _ArmDes = value; }
    }
    private string _ArmIcon;
    [ProtoMember(6, IsRequired = true, Name=@"ArmIcon", DataFormat = DataFormat.Default)]
    public string ArmIcon
    {
      get { return _ArmIcon; }
      set { _ArmIcon = value; }
    }
    private string _ArmIconFight;
    [ProtoMember(7, IsRequired = true, Name=@"ArmIconFight", DataFormat = DataFormat.Default)]
    public string ArmIconFight
    {
      get { return _ArmIconFight; }
      set { _ArmIconFight = value; }
    }
    /// <summary>
    /// The list is readonly, so callers fill it in place rather than replacing it. It starts empty,
    /// and without IsRequired an empty list adds nothing to the output.
    /// </summary>
    private readonly List<IDCount> _CostMaterial = new List<IDCount>();
    [ProtoMember(8, Name=@"CostMaterial", DataFormat = DataFormat.Default)]
    public List<IDCount> CostMaterial
    {
      get { return _CostMaterial; }
    }
  
    private readonly List<IDCount> _RecycleItem = new List<IDCount>();
    [ProtoMember(9, Name=@"RecycleItem", DataFormat = DataFormat.Default)]
    public List<IDCount> RecycleItem
    {
      get { return _RecycleItem; }
    }
  
    private int _RequiredHeroLv;
    /// <summary>
    /// Tag 10 comes after the two list tags, so the field order on the wire follows the tag numbers
    /// rather than grouping the integers.
    /// </summary>
    [ProtoMember(10, IsRequired = true, Name=@"RequiredHeroLv", DataFormat = DataFormat.TwosComplement)]
    public int RequiredHeroLv
    {
      get { return _RequiredHeroLv; }
      set { _RequiredHeroLv = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
