/*
 * A two-field protobuf-net contract that pairs a level with a status, both uint varints under
 * fields 1 and 2. A value of 0 is not written, so a record whose status is 0 arrives holding only
 * its level and reads status back as 0.
 */
#pragma warning disable 1591, 0612
// level-gift record entry (element of NGAckActLevelGiftRecord.lgrecord / lgrecord1)
using pb = global::ProtoBuf;
namespace SanGuo.Protocol {
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"levelgift")]
  public class levelgift : pb::IExtensible {
    private uint _level = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint level
    {
      get { return _level; }
      set { _level = value; }
    }
    /// <summary>
    /// A uint, unlike the byte status of TeamRoomMember, so it holds any value up to 4294967295
    /// without narrowing.
    /// </summary>
    private uint _status = default(uint);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint status
    {
      get { return _status; }
      set { _status = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
