/*
 * One row of the Awake table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  /// <summary>
  /// Declares fourteen tagged members numbered 1 to 14 without gaps. A new member needs a tag that
  /// is not already used here, or data that is already encoded will be read into the wrong
  /// property.
  /// </summary>
  [Serializable, ProtoContract(Name=@"Awake")]
  public class Awake : IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    /// <summary>
    /// Scalar int fields are varints keyed by (tag &lt;&lt; 3) | 0. AwakeID is tag 2, so its key is
    /// 0x10.
    /// </summary>
    private int _AwakeID;
    [ProtoMember(2, IsRequired = true, Name=@"AwakeID", DataFormat = DataFormat.TwosComplement)]
    public int AwakeID
    {
      get { return _AwakeID; }
      set { _AwakeID = value; }
    }
    private int _AwakeLv;
    [ProtoMember(3, IsRequired = true, Name=@"AwakeLv", DataFormat = DataFormat.TwosComplement)]
    public int AwakeLv
    {
      get { return _AwakeLv; }
      set { _AwakeLv = value; }
    }
    /// <summary>
    /// The five list members (Absolute, Coin, Effect, Material and Percent) follow one rule. Each
    /// is created empty with the object and filled only through its getter, and each repeated
    /// occurrence appends one element.
    /// </summary>
    private readonly List<IDCount> _Absolute = new List<IDCount>();
    [ProtoMember(4, Name=@"Absolute", DataFormat = DataFormat.Default)]
    public List<IDCount> Absolute
    {
      get { return _Absolute; }
    }
  
    private string _AwakeIcon;
    [ProtoMember(5, IsRequired = true, Name=@"AwakeIcon", DataFormat = DataFormat.Default)]
    public string AwakeIcon
    {
      get { return _AwakeIcon; }
      set { _AwakeIcon = value; }
    }
    private readonly List<IDCount> _Coin = new List<IDCount>();
    [ProtoMember(6, Name=@"Coin", DataFormat = DataFormat.Default)]
    public List<IDCount> Coin
    {
      get { return _Coin; }
    }
  
    /// <summary>
    /// Each Effect entry is a separate tag-7 field written as key 0x3A, its length, then its UTF-8
    /// bytes. Entry order is preserved.
    /// </summary>
    private readonly List<string> _Effect = new List<string>();
    [ProtoMember(7, Name=@"Effect", DataFormat = DataFormat.Default)]
    public List<string> Effect
    {
      get { return _Effect; }
    }
  
    private readonly List<IDCount> _Material = new List<IDCount>();
    [ProtoMember(8, Name=@"Material", DataFormat = DataFormat.Default)]
    public List<IDCount> Material
    {
      get { return _Material; }
    }
  
    private readonly List<IDCount> _Percent = new List<IDCount>();
    [ProtoMember(9, Name=@"Percent", DataFormat = DataFormat.Default)]
    public List<IDCount> Percent
    {
      get { return _Percent; }
    }
  
    /// <summary>
    /// A required string is written on every save. When it is empty it still costs two bytes: key
    /// 0x52 and length 0.
    /// </summary>
    private string _SkillDes;
    [ProtoMember(10, IsRequired = true, Name=@"SkillDes", DataFormat = DataFormat.Default)]
    public string SkillDes
    {
      get { return _SkillDes; }
      set { _SkillDes = value; }
    }
    private string _SkillNameLv;
    [ProtoMember(11, IsRequired = true, Name=@"SkillNameLv", DataFormat = DataFormat.Default)]
    public string SkillNameLv
    {
      get { return _SkillNameLv; }
      set { _SkillNameLv = value; }
    }
    private int _SkillPower;
    [ProtoMember(12, IsRequired = true, Name=@"SkillPower", DataFormat = DataFormat.TwosComplement)]
    public int SkillPower
    {
      get { return _SkillPower; }
      set { _SkillPower = value; }
    }
    private int _SkillType;
    [ProtoMember(13, IsRequired = true, Name=@"SkillType", DataFormat = DataFormat.TwosComplement)]
    public int SkillType
    {
      get { return _SkillType; }
      set { _SkillType = value; }
    }
    /// <summary>
    /// The key for tag 14 is 0x70, so every member of this row still fits in a one-byte key.
    /// </summary>
    private int _TalentLv;
    [ProtoMember(14, IsRequired = true, Name=@"TalentLv", DataFormat = DataFormat.TwosComplement)]
    public int TalentLv
    {
      get { return _TalentLv; }
      set { _TalentLv = value; }
    }
    /// <summary>
    /// Extension storage is created lazily. Unknown tags decoded into it are written back out on
    /// serialization, after the declared members.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
