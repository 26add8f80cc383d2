/*
 * One row of the HomeChallenge table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  /// <summary>
  /// Holds one HomeChallenge config row for protobuf-net: an integer id and per-soldier cost, two
  /// strings, a list of strings and two IDCount reward lists. The int members are marked required,
  /// so a zero value is still written to the stream. The three lists are optional, and an empty
  /// list adds nothing.
  /// </summary>
  [Serializable, ProtoContract(Name=@"HomeChallenge")]
  public class HomeChallenge : IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private int _CostPerSoldier;
    [ProtoMember(2, IsRequired = true, Name=@"CostPerSoldier", DataFormat = DataFormat.TwosComplement)]
    public int CostPerSoldier
    {
      get { return _CostPerSoldier; }
      set { _CostPerSoldier = value; }
    }
    /// <summary>
    /// Readonly and created with the object, so the list is never null. It has no setter, so
    /// protobuf-net fills this same list on load, and callers change rewards by editing its
    /// contents.
    /// </summary>
    private readonly List<IDCount> _FirstPassAward = new List<IDCount>();
    [ProtoMember(3, Name=@"FirstPassAward", DataFormat = DataFormat.Default)]
    public List<IDCount> FirstPassAward
    {
      get { return _FirstPassAward; }
    }
  
    private string _Name;
    [ProtoMember(4, IsRequired = true, Name=@"Name", DataFormat = DataFormat.Default)]
    public string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }
    private string _PreName;
    [ProtoMember(5, IsRequired = true, Name=@"PreName", DataFormat = DataFormat.Default)]
    public string PreName
    {
      get { return _PreName; }
      set { _PreName = value; }
    }
    private readonly List<string> _ShowRandomList = new List<string>();
    [ProtoMember(6, Name=@"ShowRandomList", DataFormat = DataFormat.Default)]
    public List<string> ShowRandomList
    {
      get { return _ShowRandomList; }
    }
  
    private readonly List<IDCount> _StandAward = new List<IDCount>();
    [ProtoMember(7, Name=@"StandAward", DataFormat = DataFormat.Default)]
    public List<IDCount> StandAward
    {
      get { return _StandAward; }
    }
  
    /// <summary>
    /// Stays null until protobuf-net meets an unknown tag or a caller asks with createIfMissing
    /// true. Extensible.GetExtensionObject then creates it lazily through the ref.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
