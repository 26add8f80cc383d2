/*
 * A one-field protobuf-net contract that carries strSelfNotify as field 1, a length-prefixed UTF-8
 * string that is not written when it equals its empty default, with unknown fields kept in
 * extensionObject so they survive a round trip.
 */
#pragma warning disable 1591, 0612
// top-arena declaration request (id TopArenaReqSaveSelfNotify)
using pb = global::ProtoBuf;
namespace SanGuo.Protocol {
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TopArenaReqSaveSelfNotify")]
  public class TopArenaReqSaveSelfNotify : pb::IExtensible {
    private string _strSelfNotify = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"strSelfNotify", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string strSelfNotify
    {
      get { return _strSelfNotify; }
      set { _strSelfNotify = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
