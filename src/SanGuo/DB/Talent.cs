/*
 * Describes one talent row: its ID, type, level, experience and break level as required integers.
 * It also holds two lists of IDCount entries, for recycled items and talent properties, each
 * written as nested protobuf messages. protobuf-net fills the scalars through their setters and
 * appends decoded entries into the readonly lists. Unrecognised fields are kept in the extension
 * buffer.
 */
namespace SanGuo.DB
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Talent")]
  public class Talent : global::ProtoBuf.IExtensible
  {
    public Talent() {}
    
    private int _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private int _TalentType;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"TalentType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int TalentType
    {
      get { return _TalentType; }
      set { _TalentType = value; }
    }
    /// <summary>
    /// TalentLv and TalentExp are separate required fields. Nothing in this class derives one from
    /// the other or checks their range.
    /// </summary>
    private int _TalentLv;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"TalentLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int TalentLv
    {
      get { return _TalentLv; }
      set { _TalentLv = value; }
    }
    private int _TalentExp;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"TalentExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int TalentExp
    {
      get { return _TalentExp; }
      set { _TalentExp = value; }
    }
    /// <summary>
    /// Each entry is written as a length-delimited nested message under tag 5, once per item. The
    /// list itself is never null, and the serializer adds to it rather than replacing it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<IDCount> _RecycleItem = new global::System.Collections.Generic.List<IDCount>();
    [global::ProtoBuf.ProtoMember(5, Name=@"RecycleItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<IDCount> RecycleItem
    {
      get { return _RecycleItem; }
    }

    private readonly global::System.Collections.Generic.List<IDCount> _TalentProp = new global::System.Collections.Generic.List<IDCount>();
    [global::ProtoBuf.ProtoMember(6, Name=@"TalentProp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<IDCount> TalentProp
    {
      get { return _TalentProp; }
    }

    /// <summary>
    /// BreakLv uses tag 7 even though it is declared after the two lists. On the wire only the tag
    /// number matters, so the order of declaration has no effect.
    /// </summary>
    private int _BreakLv;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"BreakLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int BreakLv
    {
      get { return _BreakLv; }
      set { _BreakLv = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
