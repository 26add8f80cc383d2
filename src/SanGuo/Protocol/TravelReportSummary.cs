/*
 * A flat protobuf-net contract with five optional fields, three uint varints and two strings, and
 * no logic between them. Fields 1 to 5 are numbered in declaration order, and every value equal to
 * its default is left off the wire and read back as that default.
 */
#pragma warning disable 1591, 0612
// travel replay list entry (element of NGAckTravelReportSummary.monster)
using pb = global::ProtoBuf;
namespace SanGuo.Protocol {
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TravelReportSummary")]
  public class TravelReportSummary : pb::IExtensible {
    /// <summary>
    /// A mid of 0 is never written, so a summary with mid 0 looks the same on the wire as one that
    /// lacks the field.
    /// </summary>
    private uint _mid = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint mid
    {
      get { return _mid; }
      set { _mid = value; }
    }
    private string _powername = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"powername", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string powername
    {
      get { return _powername; }
      set { _powername = value; }
    }
    private uint _power = default(uint);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint power
    {
      get { return _power; }
      set { _power = value; }
    }
    private string _roundname = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"roundname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string roundname
    {
      get { return _roundname; }
      set { _roundname = value; }
    }
    /// <summary>
    /// A round of 1 encodes as the two bytes 0x28 0x01: the tag, computed as 5 shifted left by 3
    /// with wire type 0, followed by the varint value.
    /// </summary>
    private uint _round = default(uint);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"round", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint round
    {
      get { return _round; }
      set { _round = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
