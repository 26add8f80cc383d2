/*
 * One row of the Item table as a protobuf-net contract.
 * DBStore keys the rows by ItemID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  /// <summary>
  /// Describes one item config row: display strings, numeric type, colour, limits and properties,
  /// several IDCount lists for combine costs and requirements, property costs and recycle returns,
  /// and a plain int list. protobuf-net maps each member to its tag, from 1 to 24. The int members
  /// are required, so a zero value still reaches the stream, while the lists are optional. The list
  /// members have getters only, so loading appends into lists created with the object, and code
  /// that changes costs must edit them in place.
  /// </summary>
  [Serializable, ProtoContract(Name=@"Item")]
  public class Item : IExtensible
  {
    private int _ItemID;
    [ProtoMember(1, IsRequired = true, Name=@"ItemID", DataFormat = DataFormat.TwosComplement)]
    public int ItemID
    {
      get { return _ItemID; }
      set { _ItemID = value; }
    }
    /// <summary>
    /// Each IDCount is written as its own length-prefixed message under tag 2, so a list of three
    /// entries gives three tag-2 records and an empty list gives none.
    /// </summary>
    private readonly List<IDCount> _CombineCost = new List<IDCount>();
    [ProtoMember(2, Name=@"CombineCost", DataFormat = DataFormat.Default)]
    public List<IDCount> CombineCost
    {
      get { return _CombineCost; }
    }
  
    private int _CombineCount;
    /// <summary>
    /// Required with TwosComplement, so 0 is still written as two bytes (key 0x18 for tag 3, then
    /// 0x00) instead of being left out.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name=@"CombineCount", DataFormat = DataFormat.TwosComplement)]
    public int CombineCount
    {
      get { return _CombineCount; }
      set { _CombineCount = value; }
    }
    private readonly List<IDCount> _CombineRequire = new List<IDCount>();
    [ProtoMember(4, Name=@"CombineRequire", DataFormat = DataFormat.Default)]
    public List<IDCount> CombineRequire
    {
      get { return _CombineRequire; }
    }
  
    private int _CombineResult;
    [ProtoMember(5, IsRequired = true, Name=@"CombineResult", DataFormat = DataFormat.TwosComplement)]
    public int CombineResult
    {
      get { return _CombineResult; }
      set { _CombineResult = value; }
    }
    private int _Frame;
    [ProtoMember(6, IsRequired = true, Name=@"Frame", DataFormat = DataFormat.TwosComplement)]
    public int Frame
    {
      get { return _Frame; }
      set { _Frame = value; }
    }
    private int _ItemColor;
    [ProtoMember(7, IsRequired = true, Name=@"ItemColor", DataFormat = DataFormat.TwosComplement)]
    public int ItemColor
    {
      get { return _ItemColor; }
      set { _ItemColor = value; }
    }
    /// <summary>
    /// Strings go out as length-prefixed UTF-8, so a 10-byte text under tag 8 takes 12 bytes: one
    /// key byte, one length byte, then the text.
    /// </summary>
    private string _ItemDes;
    [ProtoMember(8, IsRequired = true, Name=@"ItemDes", DataFormat = DataFormat.Default)]
    public string ItemDes
    {
      get { return _ItemDes; }
      set { _ItemDes = value; }
    }
    private string _ItemDes1;
    [ProtoMember(9, IsRequired = true, Name=@"ItemDes1", DataFormat = DataFormat.Default)]
    public string ItemDes1
    {
      get { return _ItemDes1; }
      set { _ItemDes1 = value; }
    }
    private int _ItemEffectValue;
    [ProtoMember(10, IsRequired = true, Name=@"ItemEffectValue", DataFormat = DataFormat.TwosComplement)]
    public int ItemEffectValue
    {
      get { return _ItemEffectValue; }
      set { _ItemEffectValue = value; }
    }
    private string _ItemIcon;
    [ProtoMember(11, IsRequired = true, Name=@"ItemIcon", DataFormat = DataFormat.Default)]
    public string ItemIcon
    {
      get { return _ItemIcon; }
      set { _ItemIcon = value; }
    }
    private string _ItemName;
    [ProtoMember(12, IsRequired = true, Name=@"ItemName", DataFormat = DataFormat.Default)]
    public string ItemName
    {
      get { return _ItemName; }
      set { _ItemName = value; }
    }
    private readonly List<IDCount> _ItemPropCost = new List<IDCount>();
    [ProtoMember(13, Name=@"ItemPropCost", DataFormat = DataFormat.Default)]
    public List<IDCount> ItemPropCost
    {
      get { return _ItemPropCost; }
    }
  
    private int _ItemPropLimit;
    [ProtoMember(14, IsRequired = true, Name=@"ItemPropLimit", DataFormat = DataFormat.TwosComplement)]
    public int ItemPropLimit
    {
      get { return _ItemPropLimit; }
      set { _ItemPropLimit = value; }
    }
    private int _ItemPropType;
    [ProtoMember(15, IsRequired = true, Name=@"ItemPropType", DataFormat = DataFormat.TwosComplement)]
    public int ItemPropType
    {
      get { return _ItemPropType; }
      set { _ItemPropType = value; }
    }
    private int _ItemPropValue;
    /// <summary>
    /// From tag 16 on, the field key no longer fits in one byte: tag 16 as a varint gives key 128,
    /// written as two bytes, so this and every later member costs an extra byte.
    /// </summary>
    [ProtoMember(16, IsRequired = true, Name=@"ItemPropValue", DataFormat = DataFormat.TwosComplement)]
    public int ItemPropValue
    {
      get { return _ItemPropValue; }
      set { _ItemPropValue = value; }
    }
    private int _ItemSave;
    [ProtoMember(17, IsRequired = true, Name=@"ItemSave", DataFormat = DataFormat.TwosComplement)]
    public int ItemSave
    {
      get { return _ItemSave; }
      set { _ItemSave = value; }
    }
    private int _ItemSequence;
    [ProtoMember(18, IsRequired = true, Name=@"ItemSequence", DataFormat = DataFormat.TwosComplement)]
    public int ItemSequence
    {
      get { return _ItemSequence; }
      set { _ItemSequence = value; }
    }
    private int _ItemType;
    [ProtoMember(19, IsRequired = true, Name=@"ItemType", DataFormat = DataFormat.TwosComplement)]
    public int ItemType
    {
      get { return _ItemType; }
      set { _ItemType = value; }
    }
    private int _MaxUse;
    [ProtoMember(20, IsRequired = true, Name=@"MaxUse", DataFormat = DataFormat.TwosComplement)]
    public int MaxUse
    {
      get { return _MaxUse; }
      set { _MaxUse = value; }
    }
    private int _Prop;
    [ProtoMember(21, IsRequired = true, Name=@"Prop", DataFormat = DataFormat.TwosComplement)]
    public int Prop
    {
      get { return _Prop; }
      set { _Prop = value; }
    }
    /// <summary>
    /// Same shape as the other IDCount lists but under tag 22, so each entry carries the two-byte
    /// key.
    /// </summary>
    private readonly List<IDCount> _RecycleItem = new List<IDCount>();
    [ProtoMember(22, Name=@"RecycleItem", DataFormat = DataFormat.Default)]
    public List<IDCount> RecycleItem
    {
      get { return _RecycleItem; }
    }
  
    private int _CombineType;
    [ProtoMember(23, IsRequired = true, Name=@"CombineType", DataFormat = DataFormat.TwosComplement)]
    public int CombineType
    {
      get { return _CombineType; }
      set { _CombineType = value; }
    }
    /// <summary>
    /// Packing is not requested, so every int goes out as its own tag-24 varint record. The list
    /// [5, 7] writes key, 5, key, 7 rather than one length-prefixed block.
    /// </summary>
    private readonly List<int> _Recycle = new List<int>();
    [ProtoMember(24, Name=@"Recycle", DataFormat = DataFormat.TwosComplement)]
    public List<int> Recycle
    {
      get { return _Recycle; }
    }
  
    /// <summary>
    /// Null until first needed. Extensible.GetExtensionObject allocates it through the ref only
    /// when createIfMissing is true, so rows without unknown tags carry no extra object.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
