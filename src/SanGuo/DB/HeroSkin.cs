/*
 * Holds one hero skin row as a protobuf-net message, with each value bound to a fixed field
 * number: five required integers and two repeated IDCount lists. When the data is decoded, the
 * integers are filled through their setters and list items are appended through the list getters.
 * Any field number not declared here is kept in the extension object, so it survives a round trip.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SanGuo.DB
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HeroSkin")]
  public partial class HeroSkin : global::ProtoBuf.IExtensible
  {
    private int _ID;
    private int _HeroID;
    private int _SkinHeroID;
    private int _Time;
    private int _Marker;
    /// <summary>
    /// The list is readonly and created up front, so it is never null. Because the property has no
    /// setter, protobuf-net adds each decoded IDCount to this existing list, and merging into a
    /// filled object appends to it rather than replacing it.
    /// </summary>
    private readonly System.Collections.Generic.List<IDCount> _Price = new System.Collections.Generic.List<IDCount>();
    private readonly System.Collections.Generic.List<IDCount> _ItemPrice = new System.Collections.Generic.List<IDCount>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"HeroID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int HeroID
    {
      get { return _HeroID; }
      set { _HeroID = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"SkinHeroID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int SkinHeroID
    {
      get { return _SkinHeroID; }
      set { _SkinHeroID = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Time
    {
      get { return _Time; }
      set { _Time = value; }
    }
    [global::ProtoBuf.ProtoMember(5, Name=@"Price", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<IDCount> Price
    {
      get { return _Price; }
    }

    /// <summary>
    /// Marker is declared after Price, but on the wire only field number 6 identifies it, so
    /// reordering members changes nothing while renumbering would misread stored data.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"Marker", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Marker
    {
      get { return _Marker; }
      set { _Marker = value; }
    }
    [global::ProtoBuf.ProtoMember(7, Name=@"ItemPrice", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<IDCount> ItemPrice
    {
      get { return _ItemPrice; }
    }

    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
