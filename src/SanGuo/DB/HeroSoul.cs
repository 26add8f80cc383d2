/*
 * Holds one soul skill row as a protobuf-net message. SkillID, Cost and Type are varint integers,
 * and the five text fields are length-prefixed strings. All are marked required, so each is
 * written even when it is zero or an empty string. A string stays null when the decoded data
 * carries no value for it, so readers should not assume it is set.
 */
using System;
using ProtoBuf;

namespace SanGuo.DB
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HeroSoul")]
  public partial class HeroSoul : global::ProtoBuf.IExtensible
  {
    private int _SkillID;
    private string _SkillName;
    private string _SkillDesc;
    private string _Desc;
    private string _SkillIcon;
    private string _ShowTime;
    private int _Cost;
    private int _Type;
    /// <summary>
    /// TwosComplement is plain varint encoding: a value below 128 takes one byte, 300 takes two,
    /// and any negative value takes ten, so negative values cost far more space.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"SkillID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int SkillID
    {
      get { return _SkillID; }
      set { _SkillID = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"SkillName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string SkillName
    {
      get { return _SkillName; }
      set { _SkillName = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"SkillDesc", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string SkillDesc
    {
      get { return _SkillDesc; }
      set { _SkillDesc = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Desc
    {
      get { return _Desc; }
      set { _Desc = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"SkillIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string SkillIcon
    {
      get { return _SkillIcon; }
      set { _SkillIcon = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"ShowTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string ShowTime
    {
      get { return _ShowTime; }
      set { _ShowTime = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"Cost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Cost
    {
      get { return _Cost; }
      set { _Cost = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Type
    {
      get { return _Type; }
      set { _Type = value; }
    }

    /// <summary>
    /// This stays null until protobuf-net meets a field number the class does not declare, or until
    /// a caller asks with createIfMissing set to true. The shared helper then creates it through
    /// the ref argument, and later calls reuse it.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
