#pragma warning disable 1591, 0612
// Camp rank and turntable parts (NGAckCampScores, NGAckCampTitles, NGAckCampTurnItems)
using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
namespace SanGuo.Protocol {
  
  /// <summary>
  /// A role with roleId 5 and score 300 encodes as 08 05 10 AC 02. Tag 0x08 is field 1 as a varint,
  /// tag 0x10 is field 2, and 300 needs two varint bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RoleAndScore")]
  public class RoleAndScore : pb::IExtensible {
    private uint _roleId = default(uint);
    private uint _score = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint roleId
    {
      get { return _roleId; }
      set { _roleId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint score
    {
      get { return _score; }
      set { _score = value; }
    }
    /// <summary>
    /// protobuf-net fills this lazily with fields whose numbers the contract does not declare, and
    /// writes them back when the object is serialised again.
    /// </summary>
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries a single role id. A roleId of 0 equals the declared default, so it is not written and
  /// the message serialises to zero bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RoleTitle")]
  public class RoleTitle : pb::IExtensible {
    private uint _roleId = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint roleId
    {
      get { return _roleId; }
      set { _roleId = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// All three members default to 0, and any member left at 0 is not written. A reader therefore
  /// gets 0 for an absent position (field 3, tag 0x18) and cannot tell it from an explicit 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CampTurnItem")]
  public class CampTurnItem : pb::IExtensible {
    private uint _itemId = default(uint);
    private uint _itemCount = default(uint);
    private uint _position = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint itemId
    {
      get { return _itemId; }
      set { _itemId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"itemCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint itemCount
    {
      get { return _itemCount; }
      set { _itemCount = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint position
    {
      get { return _position; }
      set { _position = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
