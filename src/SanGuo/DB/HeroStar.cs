/*
 * Holds one star step for a hero as a protobuf-net message. HeroID and Star place the row, five
 * required integers give stat growth, and two IDCount lists carry gift items and costs. Every
 * integer is a varint that is written even when zero. Both lists are filled during decoding by
 * appending through their getter-only properties.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SanGuo.DB
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HeroStar")]
  public partial class HeroStar : global::ProtoBuf.IExtensible
  {
    private int _ID;
    private int _HeroID;
    private int _Star;
    /// <summary>
    /// The list is created at construction and never reassigned, so callers may add to it directly.
    /// Serializing writes whatever it holds at that moment under field 4.
    /// </summary>
    private readonly System.Collections.Generic.List<IDCount> _GiftItemClient = new System.Collections.Generic.List<IDCount>();
    /// <summary>
    /// The five growth fields take field numbers 5 to 9 in declaration order. Each is marked
    /// required, so a growth of zero still appears in the encoded data.
    /// </summary>
    private int _HpGrowth;
    private int _PatkGrowth;
    private int _PdefGrowth;
    private int _MatkGrowth;
    private int _MdefGrowth;
    /// <summary>
    /// Field 10 is the highest number used here. Any member added to this partial class must take a
    /// field number not already used, or decoding would mix the two values.
    /// </summary>
    private readonly System.Collections.Generic.List<IDCount> _Cost = new System.Collections.Generic.List<IDCount>();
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
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Star
    {
      get { return _Star; }
      set { _Star = value; }
    }
    [global::ProtoBuf.ProtoMember(4, Name=@"GiftItemClient", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<IDCount> GiftItemClient
    {
      get { return _GiftItemClient; }
    }

    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"HpGrowth", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int HpGrowth
    {
      get { return _HpGrowth; }
      set { _HpGrowth = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"PatkGrowth", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int PatkGrowth
    {
      get { return _PatkGrowth; }
      set { _PatkGrowth = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"PdefGrowth", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int PdefGrowth
    {
      get { return _PdefGrowth; }
      set { _PdefGrowth = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"MatkGrowth", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int MatkGrowth
    {
      get { return _MatkGrowth; }
      set { _MatkGrowth = value; }
    }
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"MdefGrowth", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int MdefGrowth
    {
      get { return _MdefGrowth; }
      set { _MdefGrowth = value; }
    }
    [global::ProtoBuf.ProtoMember(10, Name=@"Cost", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<IDCount> Cost
    {
      get { return _Cost; }
    }

    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
