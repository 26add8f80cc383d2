/*
 * Describes one talent skill row. It holds an ID, a SkillLv string, two lists of IDCount entries
 * labelled Absolute and Percent, a SkillID and SkillPower, and the display strings TalentName,
 * SkillDes, a list of EffectDes, and TalentIcon. All of these are serialized by protobuf-net under
 * field numbers 1 to 10. Scalars are set through setters, and lists are filled by appending to the
 * instances the object already owns. Unknown fields are kept in the extension buffer.
 */
namespace SanGuo.DB
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TalentSkill")]
  public class TalentSkill : global::ProtoBuf.IExtensible
  {
    public TalentSkill() {}
    
    private int _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    /// <summary>
    /// SkillLv is stored as a string, not an int. Any numeric meaning has to be parsed by the
    /// caller, and this class does no parsing or validation.
    /// </summary>
    private string _SkillLv;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"SkillLv", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string SkillLv
    {
      get { return _SkillLv; }
      set { _SkillLv = value; }
    }
    /// <summary>
    /// Absolute and Percent are separate repeated nested messages under tags 3 and 4. Nothing here
    /// relates their lengths or entries to each other.
    /// </summary>
    private readonly global::System.Collections.Generic.List<IDCount> _Absolute = new global::System.Collections.Generic.List<IDCount>();
    [global::ProtoBuf.ProtoMember(3, Name=@"Absolute", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<IDCount> Absolute
    {
      get { return _Absolute; }
    }

    private readonly global::System.Collections.Generic.List<IDCount> _Percent = new global::System.Collections.Generic.List<IDCount>();
    [global::ProtoBuf.ProtoMember(4, Name=@"Percent", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<IDCount> Percent
    {
      get { return _Percent; }
    }

    private int _SkillID;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"SkillID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int SkillID
    {
      get { return _SkillID; }
      set { _SkillID = value; }
    }
    /// <summary>
    /// A required varint, so it is written even when it is 0. A negative value would take ten bytes
    /// on the wire.
    /// </summary>
    private int _SkillPower;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"SkillPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int SkillPower
    {
      get { return _SkillPower; }
      set { _SkillPower = value; }
    }
    private string _TalentName;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"TalentName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string TalentName
    {
      get { return _TalentName; }
      set { _TalentName = value; }
    }
    private string _SkillDes;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"SkillDes", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string SkillDes
    {
      get { return _SkillDes; }
      set { _SkillDes = value; }
    }
    /// <summary>
    /// A list of strings written as repeated length-delimited fields under tag 9, one per entry.
    /// Order is kept on a round trip.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _EffectDes = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(9, Name=@"EffectDes", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> EffectDes
    {
      get { return _EffectDes; }
    }

    /// <summary>
    /// A required string, written even when empty. This class does not check whether it names an
    /// existing icon.
    /// </summary>
    private string _TalentIcon;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"TalentIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string TalentIcon
    {
      get { return _TalentIcon; }
      set { _TalentIcon = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
