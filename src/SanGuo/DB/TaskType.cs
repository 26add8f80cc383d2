/*
 * Describes one task type row: an ID, an integer CompleteType, a list of integer OpenTime values,
 * and two strings, ClientRule and LanguageID. These are serialized by protobuf-net under tags 1 to
 * 5. protobuf-net fills the scalars through setters and appends OpenTime values into the readonly
 * list. Unknown fields are kept in the extension buffer for round trips.
 */
namespace SanGuo.DB
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TaskType")]
  public class TaskType : global::ProtoBuf.IExtensible
  {
    public TaskType() {}
    
    private int _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private int _CompleteType;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"CompleteType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int CompleteType
    {
      get { return _CompleteType; }
      set { _CompleteType = value; }
    }
    /// <summary>
    /// The values are written unpacked under tag 3, one per entry, and an empty list writes
    /// nothing. This class does not check how many entries there are or how they are formatted.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _OpenTime = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(3, Name=@"OpenTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> OpenTime
    {
      get { return _OpenTime; }
    }

    private string _ClientRule;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"ClientRule", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string ClientRule
    {
      get { return _ClientRule; }
      set { _ClientRule = value; }
    }
    /// <summary>
    /// LanguageID is a string, not an int, so the value is kept exactly as stored, including any
    /// leading zeros or non-digits.
    /// </summary>
    private string _LanguageID;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"LanguageID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string LanguageID
    {
      get { return _LanguageID; }
      set { _LanguageID = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
