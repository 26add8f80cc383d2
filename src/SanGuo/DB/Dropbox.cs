/*
 * Binds a required DropboxID to a repeated Items list of IDCount entries for protobuf-net, under
 * tags 1 and 2.
 */
using System;
using System.Collections.Generic;

namespace SanGuo.DB
{
  [global::ProtoBuf.ProtoContract(Name=@"Dropbox")]
  [global::System.Serializable]
  public class Dropbox : global::ProtoBuf.IExtensible
  {
    private int _DropboxID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"DropboxID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int DropboxID
    {
      get { return _DropboxID; }
      set { _DropboxID = value; }
    }
    /// <summary>
    /// Items is never null: it starts empty, has no setter, and deserialization appends entries in
    /// wire order, so a row with no items reads back as an empty list.
    /// </summary>
    private readonly List<IDCount> _Items = new List<IDCount>();
    [global::ProtoBuf.ProtoMember(2, Name=@"Items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<IDCount> Items
    {
      get { return _Items; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
