#pragma warning disable 1591, 0612
// team-PVE monster state parts (lock, death, HP) that TeamPVECheckPoint applies per monster
using pb = global::ProtoBuf;
namespace SanGuo.Protocol {
  
  /// <summary>
  /// Only the field numbers in ProtoMember reach the binary wire, not the Name strings or property
  /// names, so renumbering a member breaks compatibility with the other side while renaming the C#
  /// property does not.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MonsterLock")]
  public class MonsterLock : pb::IExtensible {
    private uint _monsterID = default(uint);
    /// <summary>
    /// IsRequired = false with DefaultValue(0) makes protobuf-net leave the field off when it is 0,
    /// and an absent field reads back as 0, so a monsterID of 0 cannot be told apart from one never
    /// sent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"monsterID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint monsterID
    {
      get { return _monsterID; }
      set { _monsterID = value; }
    }
    private uint _pic = default(uint);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pic", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint pic
    {
      get { return _pic; }
      set { _pic = value; }
    }
    private uint _uid = default(uint);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    /// <summary>
    /// TwosComplement on a uint is a plain varint: a lockTime of 300 goes out as the tag followed
    /// by the two bytes 0xAC 0x02.
    /// </summary>
    private uint _lockTime = default(uint);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"lockTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint lockTime
    {
      get { return _lockTime; }
      set { _lockTime = value; }
    }
    /// <summary>
    /// Holds fields whose numbers this class does not declare, so protobuf-net keeps them on parse
    /// and writes them back on serialize; GetExtensionObject creates it only when createIfMissing
    /// is true.
    /// </summary>
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MonsterDead")]
  public class MonsterDead : pb::IExtensible {
    private uint _monsterID = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"monsterID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint monsterID
    {
      get { return _monsterID; }
      set { _monsterID = value; }
    }
    private uint _pic = default(uint);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pic", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint pic
    {
      get { return _pic; }
      set { _pic = value; }
    }
    private uint _uid = default(uint);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    /// <summary>
    /// DataFormat.Default on a string is length-prefixed UTF-8; as with the numbers, a value equal
    /// to its default is not written and reads back as that default.
    /// </summary>
    private string _attackName = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"attackName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string attackName
    {
      get { return _attackName; }
      set { _attackName = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// hp and maxHp are separate fields with nothing here keeping hp at or below maxHp; an unsent
  /// maxHp reads as 0, so a ratio of hp over maxHp needs a zero check.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MonsterHP")]
  public class MonsterHP : pb::IExtensible {
    private uint _monsterID = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"monsterID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint monsterID
    {
      get { return _monsterID; }
      set { _monsterID = value; }
    }
    private uint _hp = default(uint);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint hp
    {
      get { return _hp; }
      set { _hp = value; }
    }
    private uint _maxHp = default(uint);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"maxHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint maxHp
    {
      get { return _maxHp; }
      set { _maxHp = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
