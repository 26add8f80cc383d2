/*
 * Holds one boss record as a protobuf-net message: a required BossId, five required strings (Name,
 * Model, CameraDepth, FightDes, Icon) and a ChallengeAwardShow list of IDCount entries. The
 * strings are stored exactly as read, and any conversion is left to their users. The list starts
 * empty, and loading adds to it. Fields not known here are preserved in extensionObject.
 */
namespace SanGuo.DB
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildDungeonBoss")]
  public class GuildDungeonBoss : global::ProtoBuf.IExtensible
  {
    private int _BossId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"BossId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int BossId
    {
      get { return _BossId; }
      set { _BossId = value; }
    }
    private string _Name;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }
    private string _Model;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Model", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Model
    {
      get { return _Model; }
      set { _Model = value; }
    }
    /// <summary>
    /// Stored as a string, not a number, so any numeric use needs parsing and a plan for text that
    /// does not parse.
    /// </summary>
    private string _CameraDepth;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"CameraDepth", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string CameraDepth
    {
      get { return _CameraDepth; }
      set { _CameraDepth = value; }
    }
    private string _FightDes;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"FightDes", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string FightDes
    {
      get { return _FightDes; }
      set { _FightDes = value; }
    }
    private string _Icon;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Icon
    {
      get { return _Icon; }
      set { _Icon = value; }
    }
    /// <summary>
    /// Get-only and created with the object, so it is never null. Deserializing into an existing
    /// instance appends entries instead of replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<IDCount> _ChallengeAwardShow = new global::System.Collections.Generic.List<IDCount>();
    [global::ProtoBuf.ProtoMember(7, Name=@"ChallengeAwardShow", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<IDCount> ChallengeAwardShow
    {
      get { return _ChallengeAwardShow; }
    }
  
    /// <summary>
    /// Null until protobuf-net reads an unknown field or GetExtensionObject is called with
    /// createIfMissing true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
