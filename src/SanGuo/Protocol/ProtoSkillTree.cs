/*
 * protobuf-net message bodies for skill data. NGAckGetRoleSkills and NGReqUpdateRoleSkills share
 * tags 1 to 4 (giftId, giftPoint, skills, eqSkills) with identical types, so lists read from one
 * can be copied into the other without re-mapping tags. Only the acknowledgement adds tag 5, and
 * NGReqGetRoleSkills carries just giftId at tag 1.
 */
#pragma warning disable 1591, 0612
// Messages of SkillTreeProxy: the role's skill tree, equipped skills and talent
using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
namespace SanGuo.Protocol {
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqGetRoleSkills")]
  public class NGReqGetRoleSkills : pb::IExtensible {
    private uint _giftId = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"giftId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint giftId
    {
      get { return _giftId; }
      set { _giftId = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// giftId and giftPoint are optional uints omitted when 0, skills is a list of NGTRoleSkill
  /// sub-messages, and the two uint lists follow at tags 4 and 5.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckGetRoleSkills")]
  public class NGAckGetRoleSkills : pb::IExtensible {
    private uint _giftId = default(uint);
    private uint _giftPoint = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"giftId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint giftId
    {
      get { return _giftId; }
      set { _giftId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"giftPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint giftPoint
    {
      get { return _giftPoint; }
      set { _giftPoint = value; }
    }
    private readonly scg::List<NGTRoleSkill> _skills = new scg::List<NGTRoleSkill>();
    [global::ProtoBuf.ProtoMember(3, Name=@"skills", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<NGTRoleSkill> skills
    {
      get { return _skills; }
    }
  
    /// <summary>
    /// eqSkills and eqSkillOpenLevel are separate lists; the class neither checks that they have
    /// equal length nor pairs their entries, so any positional link between them is left to the
    /// reader.
    /// </summary>
    private readonly scg::List<uint> _eqSkills = new scg::List<uint>();
    [global::ProtoBuf.ProtoMember(4, Name=@"eqSkills", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public scg::List<uint> eqSkills
    {
      get { return _eqSkills; }
    }
  
    private readonly scg::List<uint> _eqSkillOpenLevel = new scg::List<uint>();
    [global::ProtoBuf.ProtoMember(5, Name=@"eqSkillOpenLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public scg::List<uint> eqSkillOpenLevel
    {
      get { return _eqSkillOpenLevel; }
    }
  
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries the same tags 1 to 4 as NGAckGetRoleSkills but has no eqSkillOpenLevel; if an
  /// acknowledgement's bytes are parsed as this type, its tag 5 data is kept in the extension
  /// object rather than dropped.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqUpdateRoleSkills")]
  public class NGReqUpdateRoleSkills : pb::IExtensible {
    private uint _giftId = default(uint);
    private uint _giftPoint = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"giftId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint giftId
    {
      get { return _giftId; }
      set { _giftId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"giftPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint giftPoint
    {
      get { return _giftPoint; }
      set { _giftPoint = value; }
    }
    private readonly scg::List<NGTRoleSkill> _skills = new scg::List<NGTRoleSkill>();
    [global::ProtoBuf.ProtoMember(3, Name=@"skills", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<NGTRoleSkill> skills
    {
      get { return _skills; }
    }
  
    /// <summary>
    /// Each equipped id is written as its own tag-4 varint; an empty list writes nothing, so the
    /// receiver cannot tell an empty selection from an absent field.
    /// </summary>
    private readonly scg::List<uint> _eqSkills = new scg::List<uint>();
    [global::ProtoBuf.ProtoMember(4, Name=@"eqSkills", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public scg::List<uint> eqSkills
    {
      get { return _eqSkills; }
    }
  
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
