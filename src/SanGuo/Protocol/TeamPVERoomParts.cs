/*
 * Two protobuf-net contracts, where TeamRoomSummary nests a list of TeamRoomMember entries as its
 * field 7, so one message carries a room together with its roster. Scalars are optional with zero
 * or empty defaults, which protobuf-net leaves off the wire and restores on parse. The two
 * repeated fields are get-only lists that protobuf-net fills in place. Each member carries its own
 * uid, level and list of heroused ids, while the summary names its leader both as a string and as
 * an id.
 */
#pragma warning disable 1591, 0612
// team-PVE room parts: a room member and a room's lobby summary
using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
namespace SanGuo.Protocol {
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TeamRoomMember")]
  public class TeamRoomMember : pb::IExtensible {
    private uint _uid = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    private string _name = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private uint _level = default(uint);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint level
    {
      get { return _level; }
      set { _level = value; }
    }
    private uint _pic = default(uint);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"pic", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint pic
    {
      get { return _pic; }
      set { _pic = value; }
    }
    /// <summary>
    /// A byte in C# but a varint on the wire like the uint fields, so it costs one byte up to 127
    /// and two from 128 to 255.
    /// </summary>
    private byte _status = default(byte);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte status
    {
      get { return _status; }
      set { _status = value; }
    }
    private uint _attackNum = default(uint);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"attackNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint attackNum
    {
      get { return _attackNum; }
      set { _attackNum = value; }
    }
    /// <summary>
    /// Readonly and get-only: protobuf-net adds each parsed element to this existing list instead
    /// of replacing it, so parsing into an instance that already holds ids appends to them. No
    /// IsPacked is set, so each id gets its own field-7 tag; three ids cost three tags.
    /// </summary>
    private readonly scg::List<uint> _heroused = new scg::List<uint>();
    [global::ProtoBuf.ProtoMember(7, Name=@"heroused", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public scg::List<uint> heroused
    {
      get { return _heroused; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TeamRoomSummary")]
  public class TeamRoomSummary : pb::IExtensible {
    /// <summary>
    /// A roomId of 0 parses the same as a summary that carried no room id.
    /// </summary>
    private uint _roomId = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roomId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint roomId
    {
      get { return _roomId; }
      set { _roomId = value; }
    }
    private uint _bossid = default(uint);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"bossid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint bossid
    {
      get { return _bossid; }
      set { _bossid = value; }
    }
    /// <summary>
    /// Only field number 3 reaches the binary wire; the capitalised Name string plays no part in
    /// parsing.
    /// </summary>
    private string _Leadername = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Leadername", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Leadername
    {
      get { return _Leadername; }
      set { _Leadername = value; }
    }
    private uint _leaderid = default(uint);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"leaderid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint leaderid
    {
      get { return _leaderid; }
      set { _leaderid = value; }
    }
    private uint _advanceID = default(uint);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"advanceID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint advanceID
    {
      get { return _advanceID; }
      set { _advanceID = value; }
    }
    private uint _limitlv = default(uint);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"limitlv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint limitlv
    {
      get { return _limitlv; }
      set { _limitlv = value; }
    }
    /// <summary>
    /// Each TeamRoomMember is written as its own length-delimited sub-message under field 7. An
    /// empty roster writes nothing and parses back as this same empty list, never null, so callers
    /// can iterate it without a null check.
    /// </summary>
    private readonly scg::List<TeamRoomMember> _members = new scg::List<TeamRoomMember>();
    [global::ProtoBuf.ProtoMember(7, Name=@"members", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TeamRoomMember> members
    {
      get { return _members; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
#pragma warning restore 1591, 0612
