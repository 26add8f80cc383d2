/*
 * One row of the SkillTree table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  /// <summary>
  /// Protobuf-net maps this class to the message named "SkillTree"; the tag numbers in the
  /// ProtoMember attributes, not the property names or their order, set the wire layout, so stored
  /// rows stay readable only while each tag keeps its number and type.
  /// </summary>
  [Serializable, ProtoContract(Name=@"SkillTree")]
  public class SkillTree : IExtensible
  {
    private int _ID;
    /// <summary>
    /// IsRequired makes protobuf-net write the ID even when it is zero; as a varint under tag byte
    /// 0x08, an ID of 300 encodes as 08 AC 02.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    /// <summary>
    /// The list is created up front and has no setter, so it is never null; protobuf-net adds
    /// decoded items through the getter, and a row with no CostPoint entries gives an empty list.
    /// </summary>
    private readonly List<int> _CostPoint = new List<int>();
    /// <summary>
    /// The list is not packed, so each cost carries its own tag: costs 5 and 10 encode as 10 05 10
    /// 0A.
    /// </summary>
    [ProtoMember(2, Name=@"CostPoint", DataFormat = DataFormat.TwosComplement)]
    public List<int> CostPoint
    {
      get { return _CostPoint; }
    }
  
    private int _PositionID;
    [ProtoMember(3, IsRequired = true, Name=@"PositionID", DataFormat = DataFormat.TwosComplement)]
    public int PositionID
    {
      get { return _PositionID; }
      set { _PositionID = value; }
    }
    private int _PrePositionID;
    [ProtoMember(4, IsRequired = true, Name=@"PrePositionID", DataFormat = DataFormat.TwosComplement)]
    public int PrePositionID
    {
      get { return _PrePositionID; }
      set { _PrePositionID = value; }
    }
    private readonly List<IDCount> _SkillId = new List<IDCount>();
    /// <summary>
    /// Each element is a nested IDCount message, length-prefixed under tag 5.
    /// </summary>
    [ProtoMember(5, Name=@"SkillId", DataFormat = DataFormat.Default)]
    public List<IDCount> SkillId
    {
      get { return _SkillId; }
    }
  
    private readonly List<IDCount> _SkillLvLimit = new List<IDCount>();
    [ProtoMember(6, Name=@"SkillLvLimit", DataFormat = DataFormat.Default)]
    public List<IDCount> SkillLvLimit
    {
      get { return _SkillLvLimit; }
    }
  
    private int _SkillType;
    [ProtoMember(7, IsRequired = true, Name=@"SkillType", DataFormat = DataFormat.TwosComplement)]
    public int SkillType
    {
      get { return _SkillType; }
      set { _SkillType = value; }
    }
    private readonly List<int> _PostPositionID = new List<int>();
    [ProtoMember(8, Name=@"PostPositionID", DataFormat = DataFormat.TwosComplement)]
    public List<int> PostPositionID
    {
      get { return _PostPositionID; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
