/*
 * One row of the Mounts table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  /// <summary>
  /// The seven int members are all required and always written, while the two lists, Power and
  /// PropsCost, contribute bytes only when they hold entries.
  /// </summary>
  [Serializable, ProtoContract(Name=@"Mounts")]
  public class Mounts : IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private int _EquipCount;
    [ProtoMember(2, IsRequired = true, Name=@"EquipCount", DataFormat = DataFormat.TwosComplement)]
    public int EquipCount
    {
      get { return _EquipCount; }
      set { _EquipCount = value; }
    }
    private int _FeedCost;
    [ProtoMember(3, IsRequired = true, Name=@"FeedCost", DataFormat = DataFormat.TwosComplement)]
    public int FeedCost
    {
      get { return _FeedCost; }
      set { _FeedCost = value; }
    }
    private int _Growing;
    [ProtoMember(4, IsRequired = true, Name=@"Growing", DataFormat = DataFormat.TwosComplement)]
    public int Growing
    {
      get { return _Growing; }
      set { _Growing = value; }
    }
    /// <summary>
    /// Power has no setter, so a new list cannot be assigned; to replace its contents, clear the
    /// existing list and add entries to it.
    /// </summary>
    private readonly List<IDCount> _Power = new List<IDCount>();
    [ProtoMember(5, Name=@"Power", DataFormat = DataFormat.Default)]
    public List<IDCount> Power
    {
      get { return _Power; }
    }
  
    private readonly List<int> _PropsCost = new List<int>();
    /// <summary>
    /// PropsCost is not marked packed, so each integer goes out with its own tag byte and varint:
    /// the values 5, 10 and 200 cost 2, 2 and 3 bytes, 7 in all.
    /// </summary>
    [ProtoMember(6, Name=@"PropsCost", DataFormat = DataFormat.TwosComplement)]
    public List<int> PropsCost
    {
      get { return _PropsCost; }
    }
  
    private int _MaxLevel;
    [ProtoMember(7, IsRequired = true, Name=@"MaxLevel", DataFormat = DataFormat.TwosComplement)]
    public int MaxLevel
    {
      get { return _MaxLevel; }
      set { _MaxLevel = value; }
    }
    private int _Star;
    [ProtoMember(8, IsRequired = true, Name=@"Star", DataFormat = DataFormat.TwosComplement)]
    public int Star
    {
      get { return _Star; }
      set { _Star = value; }
    }
    private int _UpgradeID;
    /// <summary>
    /// UpgradeID, MaxLevel and Star are stored exactly as given; this class enforces no range on
    /// them and no relation between them.
    /// </summary>
    [ProtoMember(9, IsRequired = true, Name=@"UpgradeID", DataFormat = DataFormat.TwosComplement)]
    public int UpgradeID
    {
      get { return _UpgradeID; }
      set { _UpgradeID = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
