/*
 * One row of the TreasureLevel table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  /// <summary>
  /// Describes one TreasureLevel row to protobuf-net. Scalar ints sit under tags 1 to 3 and 6 to 9,
  /// and two IDCount lists sit under tags 4 and 5. The lists are created with the object and have
  /// no setter, so the deserializer fills them in place rather than assigning new ones.
  /// </summary>
  [Serializable, ProtoContract(Name=@"TreasureLevel")]
  public class TreasureLevel : IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private int _TemplateId;
    [ProtoMember(2, IsRequired = true, Name=@"TemplateId", DataFormat = DataFormat.TwosComplement)]
    public int TemplateId
    {
      get { return _TemplateId; }
      set { _TemplateId = value; }
    }
    private int _Level;
    [ProtoMember(3, IsRequired = true, Name=@"Level", DataFormat = DataFormat.TwosComplement)]
    public int Level
    {
      get { return _Level; }
      set { _Level = value; }
    }
    private readonly List<IDCount> _CostItem = new List<IDCount>();
    /// <summary>
    /// The list is not packed: each element goes out as its own tag-4 entry. An empty list writes
    /// nothing, so empty and absent read back the same way.
    /// </summary>
    [ProtoMember(4, Name=@"CostItem", DataFormat = DataFormat.Default)]
    public List<IDCount> CostItem
    {
      get { return _CostItem; }
    }
  
    /// <summary>
    /// Readonly fixes the list instance for the object's life. Deserializing into an object that
    /// already holds entries appends to them rather than replacing them.
    /// </summary>
    private readonly List<IDCount> _CostResourse = new List<IDCount>();
    [ProtoMember(5, Name=@"CostResourse", DataFormat = DataFormat.Default)]
    public List<IDCount> CostResourse
    {
      get { return _CostResourse; }
    }
  
    private int _CostTreasure;
    /// <summary>
    /// Declared after the two lists but tagged 6. protobuf-net orders members by tag number, so
    /// their position in the class source does not decide wire order.
    /// </summary>
    [ProtoMember(6, IsRequired = true, Name=@"CostTreasure", DataFormat = DataFormat.TwosComplement)]
    public int CostTreasure
    {
      get { return _CostTreasure; }
      set { _CostTreasure = value; }
    }
    private int _GrowthRate;
    [ProtoMember(7, IsRequired = true, Name=@"GrowthRate", DataFormat = DataFormat.TwosComplement)]
    public int GrowthRate
    {
      get { return _GrowthRate; }
      set { _GrowthRate = value; }
    }
    private int _SkillId;
    [ProtoMember(8, IsRequired = true, Name=@"SkillId", DataFormat = DataFormat.TwosComplement)]
    public int SkillId
    {
      get { return _SkillId; }
      set { _SkillId = value; }
    }
    private int _SkillPower;
    [ProtoMember(9, IsRequired = true, Name=@"SkillPower", DataFormat = DataFormat.TwosComplement)]
    public int SkillPower
    {
      get { return _SkillPower; }
      set { _SkillPower = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
