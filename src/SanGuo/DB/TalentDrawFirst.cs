/*
 * Holds a talent draw row as an ID plus two repeated fields: a list of IDCount entries under tag 2
 * and a list of integer chances under tag 3. protobuf-net appends decoded items into the readonly
 * lists and keeps unknown fields in the extension buffer.
 */
namespace SanGuo.DB
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TalentDrawFirst")]
  public class TalentDrawFirst : global::ProtoBuf.IExtensible
  {
    public TalentDrawFirst() {}
    
    private int _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    /// <summary>
    /// Nothing in this class keeps this list and DropChance the same length or pairs their entries
    /// by index. Any pairing is up to the code that reads both lists.
    /// </summary>
    private readonly global::System.Collections.Generic.List<IDCount> _DropBoxID = new global::System.Collections.Generic.List<IDCount>();
    [global::ProtoBuf.ProtoMember(2, Name=@"DropBoxID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<IDCount> DropBoxID
    {
      get { return _DropBoxID; }
    }

    /// <summary>
    /// The values are written unpacked, one tagged varint per value. An empty list is written as
    /// nothing at all.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _DropChance = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(3, Name=@"DropChance", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> DropChance
    {
      get { return _DropChance; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
