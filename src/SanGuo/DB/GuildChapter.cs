/*
 * Holds one chapter record as a protobuf-net message: required integers for ID, opening level and
 * cost, fight limits and FightID, required strings for Name, SuggestLv and DropDes, and an integer
 * LastTime. Every property is a plain field wrapper with no checks, so any value, including
 * negative or 0, is stored and written as given. Field numbers 1 to 10 fix the data layout.
 * Unrecognised fields are held in extensionObject and written back out.
 */
namespace SanGuo.DB
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildChapter")]
  public class GuildChapter : global::ProtoBuf.IExtensible
  {
    private int _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private string _Name;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }
    private int _OpenGuildLv;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"OpenGuildLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int OpenGuildLv
    {
      get { return _OpenGuildLv; }
      set { _OpenGuildLv = value; }
    }
    /// <summary>
    /// TwosComplement writes the int as a plain varint. Small non-negative values take one or two
    /// bytes, but any negative value takes ten.
    /// </summary>
    private int _OpenCost;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"OpenCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int OpenCost
    {
      get { return _OpenCost; }
      set { _OpenCost = value; }
    }
    /// <summary>
    /// Stored as given. Nothing here rejects 0 or a negative count, so any limit check lies with
    /// the code that reads it.
    /// </summary>
    private int _MaxFightNum;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"MaxFightNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int MaxFightNum
    {
      get { return _MaxFightNum; }
      set { _MaxFightNum = value; }
    }
    private int _FightCostExploit;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"FightCostExploit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int FightCostExploit
    {
      get { return _FightCostExploit; }
      set { _FightCostExploit = value; }
    }
    private int _FightID;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"FightID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int FightID
    {
      get { return _FightID; }
      set { _FightID = value; }
    }
    /// <summary>
    /// Stored as a string, not an int, so the data may hold any text here. Code that needs a number
    /// must parse it and handle text that does not parse.
    /// </summary>
    private string _SuggestLv;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"SuggestLv", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string SuggestLv
    {
      get { return _SuggestLv; }
      set { _SuggestLv = value; }
    }
    private string _DropDes;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"DropDes", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string DropDes
    {
      get { return _DropDes; }
      set { _DropDes = value; }
    }
    /// <summary>
    /// Limited to the int range; nothing here checks sign or bounds.
    /// </summary>
    private int _LastTime;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"LastTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int LastTime
    {
      get { return _LastTime; }
      set { _LastTime = value; }
    }
    /// <summary>
    /// Keeps any fields from the data that have no matching property, so saving a loaded chapter
    /// does not lose them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
