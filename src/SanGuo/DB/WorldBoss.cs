/*
 * One row of the WorldBoss table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  /// <summary>
  /// Each member below is identified in the binary data by its ProtoMember tag, not by its property
  /// name, so changing or reusing a tag makes rows written earlier decode into the wrong field.
  /// </summary>
  [Serializable, ProtoContract(Name=@"WorldBoss")]
  public class WorldBoss : IExtensible
  {
    private int _ID;
    /// <summary>
    /// IsRequired makes protobuf-net write the member even when it holds the default, so an ID of 0
    /// still appears on the wire; TwosComplement stores a plain varint, so a negative ID costs ten
    /// bytes.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private string _BossDes;
    /// <summary>
    /// Strings use DataFormat.Default, which is length-prefixed UTF-8 text.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name=@"BossDes", DataFormat = DataFormat.Default)]
    public string BossDes
    {
      get { return _BossDes; }
      set { _BossDes = value; }
    }
    private string _BossInfo;
    [ProtoMember(3, IsRequired = true, Name=@"BossInfo", DataFormat = DataFormat.Default)]
    public string BossInfo
    {
      get { return _BossInfo; }
      set { _BossInfo = value; }
    }
    private string _BossSkillDes;
    [ProtoMember(4, IsRequired = true, Name=@"BossSkillDes", DataFormat = DataFormat.Default)]
    public string BossSkillDes
    {
      get { return _BossSkillDes; }
      set { _BossSkillDes = value; }
    }
    private string _BuffHeroDes;
    [ProtoMember(5, IsRequired = true, Name=@"BuffHeroDes", DataFormat = DataFormat.Default)]
    public string BuffHeroDes
    {
      get { return _BuffHeroDes; }
      set { _BuffHeroDes = value; }
    }
    /// <summary>
    /// The list is readonly and has no setter, so protobuf-net appends decoded elements to this
    /// existing instance; a row with no entries leaves it empty, never null. Without IsPacked, each
    /// int is written under its own tag.
    /// </summary>
    private readonly List<int> _BuffHeroList = new List<int>();
    [ProtoMember(6, Name=@"BuffHeroList", DataFormat = DataFormat.TwosComplement)]
    public List<int> BuffHeroList
    {
      get { return _BuffHeroList; }
    }
  
    /// <summary>
    /// Each IDCount element is a nested message, written and read in list order.
    /// </summary>
    private readonly List<IDCount> _ChallengeAward = new List<IDCount>();
    [ProtoMember(7, Name=@"ChallengeAward", DataFormat = DataFormat.Default)]
    public List<IDCount> ChallengeAward
    {
      get { return _ChallengeAward; }
    }
  
    /// <summary>
    /// ClickSound and ClickSoundDelay are single ints, while OpenSound and OpenSoundDelay at tags
    /// 13 and 14 are lists; nothing in this class keeps those two lists the same length.
    /// </summary>
    private int _ClickSound;
    [ProtoMember(8, IsRequired = true, Name=@"ClickSound", DataFormat = DataFormat.TwosComplement)]
    public int ClickSound
    {
      get { return _ClickSound; }
      set { _ClickSound = value; }
    }
    private int _ClickSoundDelay;
    [ProtoMember(9, IsRequired = true, Name=@"ClickSoundDelay", DataFormat = DataFormat.TwosComplement)]
    public int ClickSoundDelay
    {
      get { return _ClickSoundDelay; }
      set { _ClickSoundDelay = value; }
    }
    private readonly List<IDCount> _KillAward = new List<IDCount>();
    [ProtoMember(10, Name=@"KillAward", DataFormat = DataFormat.Default)]
    public List<IDCount> KillAward
    {
      get { return _KillAward; }
    }
  
    private int _MonsterID;
    [ProtoMember(11, IsRequired = true, Name=@"MonsterID", DataFormat = DataFormat.TwosComplement)]
    public int MonsterID
    {
      get { return _MonsterID; }
      set { _MonsterID = value; }
    }
    private string _Name;
    [ProtoMember(12, IsRequired = true, Name=@"Name", DataFormat = DataFormat.Default)]
    public string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }
    private readonly List<int> _OpenSound = new List<int>();
    [ProtoMember(13, Name=@"OpenSound", DataFormat = DataFormat.TwosComplement)]
    public List<int> OpenSound
    {
      get { return _OpenSound; }
    }
  
    private readonly List<int> _OpenSoundDelay = new List<int>();
    [ProtoMember(14, Name=@"OpenSoundDelay", DataFormat = DataFormat.TwosComplement)]
    public List<int> OpenSoundDelay
    {
      get { return _OpenSoundDelay; }
    }
  
    /// <summary>
    /// FixedSize gives the float the 4-byte fixed32 wire type, so it always takes four bytes
    /// whatever its value.
    /// </summary>
    private float _Zoom;
    [ProtoMember(15, IsRequired = true, Name=@"Zoom", DataFormat = DataFormat.FixedSize)]
    public float Zoom
    {
      get { return _Zoom; }
      set { _Zoom = value; }
    }
    /// <summary>
    /// Starts null and is only created by Extensible.GetExtensionObject when protobuf-net asks with
    /// createIfMissing true; a call with false while it is null returns null.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
