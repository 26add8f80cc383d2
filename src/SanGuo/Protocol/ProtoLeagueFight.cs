#pragma warning disable 1591, 0612
// League fight requests
using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
namespace SanGuo.Protocol {
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LFReqBuyAlive")]
  public class LFReqBuyAlive : pb::IExtensible {
    private byte _byCityId = default(byte);
    private byte _byUseItem = default(byte);
    /// <summary>
    /// A byte still travels as a varint, so a value of 200 takes two data bytes, 0xC8 0x01, after
    /// the key 0x08.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"byCityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte byCityId
    {
      get { return _byCityId; }
      set { _byCityId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"byUseItem", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte byUseItem
    {
      get { return _byUseItem; }
      set { _byUseItem = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
