/*
 * One row of the RelicsUpgrade table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  /// <summary>
  /// Contract for one RelicsUpgrade row mixing required ints with three repeated IDCount lists; the
  /// lists are optional on the wire, so a row saved with empty lists loads with empty, non-null
  /// lists.
  /// </summary>
  [Serializable, ProtoContract(Name=@"RelicsUpgrade")]
  public class RelicsUpgrade : IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    /// <summary>
    /// RelicsId and RelicsLevel are plain ints; this class does not check them against any other
    /// table's rows.
    /// </summary>
    private int _RelicsId;
    [ProtoMember(2, IsRequired = true, Name=@"RelicsId", DataFormat = DataFormat.TwosComplement)]
    public int RelicsId
    {
      get { return _RelicsId; }
      set { _RelicsId = value; }
    }
    private int _RelicsLevel;
    [ProtoMember(3, IsRequired = true, Name=@"RelicsLevel", DataFormat = DataFormat.TwosComplement)]
    public int RelicsLevel
    {
      get { return _RelicsLevel; }
      set { _RelicsLevel = value; }
    }
    /// <summary>
    /// Each repeated member has only a getter, so callers change entries through the returned list
    /// but cannot replace it; reading into an existing instance appends to the list rather than
    /// clearing it first.
    /// </summary>
    private readonly List<IDCount> _BaseElements = new List<IDCount>();
    [ProtoMember(4, Name=@"BaseElements", DataFormat = DataFormat.Default)]
    public List<IDCount> BaseElements
    {
      get { return _BaseElements; }
    }
  
    private readonly List<IDCount> _ItemCost = new List<IDCount>();
    [ProtoMember(5, Name=@"ItemCost", DataFormat = DataFormat.Default)]
    public List<IDCount> ItemCost
    {
      get { return _ItemCost; }
    }
  
    private readonly List<IDCount> _LevelUpCost = new List<IDCount>();
    [ProtoMember(6, Name=@"LevelUpCost", DataFormat = DataFormat.Default)]
    public List<IDCount> LevelUpCost
    {
      get { return _LevelUpCost; }
    }
  
    /// <summary>
    /// UpgradeCondition comes after the lists at tag 7; any member added later needs a tag not yet
    /// used here, such as 8.
    /// </summary>
    private int _UpgradeCondition;
    [ProtoMember(7, IsRequired = true, Name=@"UpgradeCondition", DataFormat = DataFormat.TwosComplement)]
    public int UpgradeCondition
    {
      get { return _UpgradeCondition; }
      set { _UpgradeCondition = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
