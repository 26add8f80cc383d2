/*
 * One row of the ArtifactStar table as a protobuf-net contract.
 * DBStore keys the rows by Id, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  /// <summary>
  /// Each property maps to a fixed field tag, and the wire identifies a value only by tag and wire
  /// type. Renaming a property is harmless, but renumbering a tag makes rows that are already
  /// encoded decode into the wrong member.
  /// </summary>
  [Serializable, ProtoContract(Name=@"ArtifactStar")]
  public class ArtifactStar : IExtensible
  {
    private int _Id;
    /// <summary>
    /// IsRequired makes protobuf-net write this field even when Id is 0. For example, Id 5 encodes
    /// as the bytes 08 05, which are key (1 &lt;&lt; 3) | 0 followed by the varint value.
    /// </summary>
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
    private int _Star;
    [ProtoMember(3, IsRequired = true, Name=@"Star", DataFormat = DataFormat.TwosComplement)]
    public int Star
    {
      get { return _Star; }
      set { _Star = value; }
    }
    private int _ArtifactStrengthenBlessMax;
    [ProtoMember(4, IsRequired = true, Name=@"ArtifactStrengthenBlessMax", DataFormat = DataFormat.TwosComplement)]
    public int ArtifactStrengthenBlessMax
    {
      get { return _ArtifactStrengthenBlessMax; }
      set { _ArtifactStrengthenBlessMax = value; }
    }
    /// <summary>
    /// The list is readonly and getter-only, so protobuf-net fills it through the getter. Each
    /// occurrence of tag 5 appends one decoded IDCount. An absent field leaves the list empty
    /// rather than null, and decoding into an existing instance adds to the entries already
    /// present.
    /// </summary>
    private readonly List<IDCount> _CostItem = new List<IDCount>();
    [ProtoMember(5, Name=@"CostItem", DataFormat = DataFormat.Default)]
    public List<IDCount> CostItem
    {
      get { return _CostItem; }
    }
  
    private readonly List<IDCount> _CostItem2 = new List<IDCount>();
    [ProtoMember(6, Name=@"CostItem2", DataFormat = DataFormat.Default)]
    public List<IDCount> CostItem2
    {
      get { return _CostItem2; }
    }
  
    /// <summary>
    /// Follows the same list rules as CostItem. An empty list writes nothing, so it cannot be told
    /// apart from a missing field.
    /// </summary>
    private readonly List<IDCount> _CostResourse = new List<IDCount>();
    [ProtoMember(7, Name=@"CostResourse", DataFormat = DataFormat.Default)]
    public List<IDCount> CostResourse
    {
      get { return _CostResourse; }
    }
  
    private int _GrowthRate;
    [ProtoMember(8, IsRequired = true, Name=@"GrowthRate", DataFormat = DataFormat.TwosComplement)]
    public int GrowthRate
    {
      get { return _GrowthRate; }
      set { _GrowthRate = value; }
    }
    private readonly List<IDCount> _PropID = new List<IDCount>();
    [ProtoMember(9, Name=@"PropID", DataFormat = DataFormat.Default)]
    public List<IDCount> PropID
    {
      get { return _PropID; }
    }
  
    /// <summary>
    /// A string under tag 10 uses wire type 2. It is written as key byte 0x52, then its length,
    /// then its UTF-8 bytes.
    /// </summary>
    private string _RateShow;
    [ProtoMember(10, IsRequired = true, Name=@"RateShow", DataFormat = DataFormat.Default)]
    public string RateShow
    {
      get { return _RateShow; }
      set { _RateShow = value; }
    }
    private int _RequiredStrengthenLevel;
    [ProtoMember(11, IsRequired = true, Name=@"RequiredStrengthenLevel", DataFormat = DataFormat.TwosComplement)]
    public int RequiredStrengthenLevel
    {
      get { return _RequiredStrengthenLevel; }
      set { _RequiredStrengthenLevel = value; }
    }
    /// <summary>
    /// The list is not marked packed, so each integer goes out with its own key. For example,
    /// SkillId [3, 7] encodes as 60 03 60 07.
    /// </summary>
    private readonly List<int> _SkillId = new List<int>();
    [ProtoMember(12, Name=@"SkillId", DataFormat = DataFormat.TwosComplement)]
    public List<int> SkillId
    {
      get { return _SkillId; }
    }
  
    private int _SkillPower;
    [ProtoMember(13, IsRequired = true, Name=@"SkillPower", DataFormat = DataFormat.TwosComplement)]
    public int SkillPower
    {
      get { return _SkillPower; }
      set { _SkillPower = value; }
    }
    private int _SpeSkillId;
    [ProtoMember(14, IsRequired = true, Name=@"SpeSkillId", DataFormat = DataFormat.TwosComplement)]
    public int SpeSkillId
    {
      get { return _SpeSkillId; }
      set { _SpeSkillId = value; }
    }
    private int _SpeSkillPower;
    /// <summary>
    /// Tag 15 is the highest tag here and the last whose key fits in one byte, since (15 &lt;&lt;
    /// 3) | 0 = 120. Tags from 16 upward take two-byte keys.
    /// </summary>
    [ProtoMember(15, IsRequired = true, Name=@"SpeSkillPower", DataFormat = DataFormat.TwosComplement)]
    public int SpeSkillPower
    {
      get { return _SpeSkillPower; }
      set { _SpeSkillPower = value; }
    }
    /// <summary>
    /// The field starts null and is created on the first call with createIfMissing true. A row that
    /// carries no unknown tags therefore holds no extension storage.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
