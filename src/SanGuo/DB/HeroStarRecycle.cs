/*
 * Holds one star recycling row as a protobuf-net message of four required varint integers under
 * field numbers 1 to 4. Unknown fields are kept in the extension object so they survive a round
 * trip.
 */
using System;
using ProtoBuf;

namespace SanGuo.DB
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HeroStarRecycle")]
  public partial class HeroStarRecycle : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// This is spelled Id where the other rows use ID. protobuf-net decodes by field number 1, so
    /// the spelling does not affect stored data.
    /// </summary>
    private int _Id;
    private int _Star;
    private int _Quality;
    private int _Frag;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Id
    {
      get { return _Id; }
      set { _Id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Star
    {
      get { return _Star; }
      set { _Star = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Quality
    {
      get { return _Quality; }
      set { _Quality = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Frag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Frag
    {
      get { return _Frag; }
      set { _Frag = value; }
    }

    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
