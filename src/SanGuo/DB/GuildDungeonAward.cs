/*
 * Holds one award row as a protobuf-net message: required Id and Dungeon integers, a Rank list of
 * ints and an Award list of IDCount entries. Both lists are get-only, start empty and are appended
 * to on load. Unknown fields are kept in extensionObject.
 */
namespace SanGuo.DB
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildDungeonAward")]
  public class GuildDungeonAward : global::ProtoBuf.IExtensible
  {
    private int _Id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Id
    {
      get { return _Id; }
      set { _Id = value; }
    }
    private int _Dungeon;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Dungeon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Dungeon
    {
      get { return _Dungeon; }
      set { _Dungeon = value; }
    }
    /// <summary>
    /// Rank and Award are separate lists; nothing here ties their lengths or positions together.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _Rank = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(3, Name=@"Rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> Rank
    {
      get { return _Rank; }
    }
  
    /// <summary>
    /// Each IDCount is written as its own length-prefixed sub-message; an empty list writes
    /// nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<IDCount> _Award = new global::System.Collections.Generic.List<IDCount>();
    [global::ProtoBuf.ProtoMember(4, Name=@"Award", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<IDCount> Award
    {
      get { return _Award; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
