/*
 * One row of the TeamChallengeLevel table as a protobuf-net contract.
 * DBStore keys the rows by Id, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  /// <summary>
  /// The key member is spelled Id here, unlike the ID of the other tables, and its wire name "Id"
  /// matches it.
  /// </summary>
  [Serializable, ProtoContract(Name=@"TeamChallengeLevel")]
  public class TeamChallengeLevel : IExtensible
  {
    private int _Id;
    [ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = DataFormat.TwosComplement)]
    public int Id
    {
      get { return _Id; }
      set { _Id = value; }
    }
    private string _Icon;
    [ProtoMember(2, IsRequired = true, Name=@"Icon", DataFormat = DataFormat.Default)]
    public string Icon
    {
      get { return _Icon; }
      set { _Icon = value; }
    }
    private readonly List<int> _LevelChoose = new List<int>();
    /// <summary>
    /// LevelChoose and MonsterGroup are plain repeated varints with one tag byte per element:
    /// LevelChoose [2, 3] becomes 18 02 18 03.
    /// </summary>
    [ProtoMember(3, Name=@"LevelChoose", DataFormat = DataFormat.TwosComplement)]
    public List<int> LevelChoose
    {
      get { return _LevelChoose; }
    }
  
    private int _MaxPlayerNum;
    /// <summary>
    /// MaxPlayerNum is required, so a value of 0 is still written, as 20 00.
    /// </summary>
    [ProtoMember(4, IsRequired = true, Name=@"MaxPlayerNum", DataFormat = DataFormat.TwosComplement)]
    public int MaxPlayerNum
    {
      get { return _MaxPlayerNum; }
      set { _MaxPlayerNum = value; }
    }
    private readonly List<int> _MonsterGroup = new List<int>();
    /// <summary>
    /// An absent MonsterGroup field leaves the list empty, never null, because it is created with
    /// the object.
    /// </summary>
    [ProtoMember(5, Name=@"MonsterGroup", DataFormat = DataFormat.TwosComplement)]
    public List<int> MonsterGroup
    {
      get { return _MonsterGroup; }
    }
  
    private string _Name;
    [ProtoMember(6, IsRequired = true, Name=@"Name", DataFormat = DataFormat.Default)]
    public string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }
    private int _RequiredLevel;
    /// <summary>
    /// RequiredLevel is a required varint under tag 7 with tag byte 0x38; zero is written like any
    /// other value.
    /// </summary>
    [ProtoMember(7, IsRequired = true, Name=@"RequiredLevel", DataFormat = DataFormat.TwosComplement)]
    public int RequiredLevel
    {
      get { return _RequiredLevel; }
      set { _RequiredLevel = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
