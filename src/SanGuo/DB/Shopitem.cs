/*
 * One row of the Shopitem table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  /// <summary>
  /// Contract for one Shopitem row with ten tagged members: the tag-1 key, six more required ints
  /// and three repeated int lists.
  /// </summary>
  [Serializable, ProtoContract(Name=@"Shopitem")]
  public class Shopitem : IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    /// <summary>
    /// ShopID and ShopItemID are stored as given; nothing here ties them to Shopturn.ShopID or to
    /// any other row.
    /// </summary>
    private int _ShopID;
    [ProtoMember(2, IsRequired = true, Name=@"ShopID", DataFormat = DataFormat.TwosComplement)]
    public int ShopID
    {
      get { return _ShopID; }
      set { _ShopID = value; }
    }
    private int _ShopItemID;
    [ProtoMember(3, IsRequired = true, Name=@"ShopItemID", DataFormat = DataFormat.TwosComplement)]
    public int ShopItemID
    {
      get { return _ShopItemID; }
      set { _ShopItemID = value; }
    }
    /// <summary>
    /// CostValue, Limit and PayValue are unpacked repeated varints; the class sets no rule on their
    /// lengths, so each may be empty or differ in length from the others.
    /// </summary>
    private readonly List<int> _CostValue = new List<int>();
    [ProtoMember(4, Name=@"CostValue", DataFormat = DataFormat.TwosComplement)]
    public List<int> CostValue
    {
      get { return _CostValue; }
    }
  
    /// <summary>
    /// Count is a plain int with no range check; a negative value loads as written and takes ten
    /// bytes in TwosComplement form.
    /// </summary>
    private int _Count;
    [ProtoMember(5, IsRequired = true, Name=@"Count", DataFormat = DataFormat.TwosComplement)]
    public int Count
    {
      get { return _Count; }
      set { _Count = value; }
    }
    private int _CountCondition;
    [ProtoMember(6, IsRequired = true, Name=@"CountCondition", DataFormat = DataFormat.TwosComplement)]
    public int CountCondition
    {
      get { return _CountCondition; }
      set { _CountCondition = value; }
    }
    private readonly List<int> _Limit = new List<int>();
    [ProtoMember(7, Name=@"Limit", DataFormat = DataFormat.TwosComplement)]
    public List<int> Limit
    {
      get { return _Limit; }
    }
  
    /// <summary>
    /// Like the other lists, PayValue keeps its entries in the order they were written, so
    /// positions within it survive a save and reload.
    /// </summary>
    private readonly List<int> _PayValue = new List<int>();
    [ProtoMember(8, Name=@"PayValue", DataFormat = DataFormat.TwosComplement)]
    public List<int> PayValue
    {
      get { return _PayValue; }
    }
  
    private int _Show;
    [ProtoMember(9, IsRequired = true, Name=@"Show", DataFormat = DataFormat.TwosComplement)]
    public int Show
    {
      get { return _Show; }
      set { _Show = value; }
    }
    private int _ShowLevel;
    /// <summary>
    /// Tag 10 is the highest in this contract; its key byte is 0x50, from (10 &lt;&lt; 3) | 0, and
    /// still fits in one byte because tags up to 15 do.
    /// </summary>
    [ProtoMember(10, IsRequired = true, Name=@"ShowLevel", DataFormat = DataFormat.TwosComplement)]
    public int ShowLevel
    {
      get { return _ShowLevel; }
      set { _ShowLevel = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
