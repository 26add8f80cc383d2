/*
 * One row of the ActivityFight table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  /// <summary>
  /// Every scalar member is required, so each row carries tags 1, 3, 4 and 5 even when their values
  /// are 0 or empty.
  /// </summary>
  [Serializable, ProtoContract(Name=@"ActivityFight")]
  public class ActivityFight : IExtensible
  {
    /// <summary>
    /// A negative ID takes ten bytes as a varint, while small positive IDs take one.
    /// </summary>
    private int _ID;
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    /// <summary>
    /// Award is written as one tag-2 field per element. Deserializing into an existing instance
    /// appends to what the list already holds.
    /// </summary>
    private readonly List<int> _Award = new List<int>();
    [ProtoMember(2, Name=@"Award", DataFormat = DataFormat.TwosComplement)]
    public List<int> Award
    {
      get { return _Award; }
    }
  
    /// <summary>
    /// Icon, MonsterIcon and Name are length-prefixed UTF-8 strings.
    /// </summary>
    private string _Icon;
    [ProtoMember(3, IsRequired = true, Name=@"Icon", DataFormat = DataFormat.Default)]
    public string Icon
    {
      get { return _Icon; }
      set { _Icon = value; }
    }
    private string _MonsterIcon;
    [ProtoMember(4, IsRequired = true, Name=@"MonsterIcon", DataFormat = DataFormat.Default)]
    public string MonsterIcon
    {
      get { return _MonsterIcon; }
      set { _MonsterIcon = value; }
    }
    private string _Name;
    [ProtoMember(5, IsRequired = true, Name=@"Name", DataFormat = DataFormat.Default)]
    public string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }
    /// <summary>
    /// RewardNum has no setter, so it always holds a list object, possibly empty.
    /// </summary>
    private readonly List<IDCount> _RewardNum = new List<IDCount>();
    [ProtoMember(6, Name=@"RewardNum", DataFormat = DataFormat.Default)]
    public List<IDCount> RewardNum
    {
      get { return _RewardNum; }
    }
  
    /// <summary>
    /// Stays null until an undeclared tag is read or a caller asks with createIfMissing set to
    /// true.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
