/*
 * Declares four protobuf-net contracts that only carry data: a request with account and password
 * bytes plus a uint, a reply of five numeric fields, a registration request of five byte arrays,
 * and a record of three uint ids. None of these classes validates or transforms anything.
 * protobuf-net reads and writes the private backing fields through the public properties, keyed by
 * the ProtoMember tag numbers. A field marked IsRequired = false with a DefaultValue is left off
 * the wire while it holds that default, and a reader that finds the tag missing keeps the field
 * initializer, so the initializer and the attribute must stay equal. Every class also keeps
 * unrecognized tags in an extension object, so they survive a read-then-write round trip.
 */
#pragma warning disable 1591, 0612
// NL* lobby messages: account login and register, and the channel record sent to the lobby
using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
namespace SanGuo.Protocol {
  
  /// <summary>
  /// Tags 1 and 2 are length-delimited byte arrays, so the account and password travel as raw bytes
  /// with no text encoding applied here; the sender picks the encoding and the receiver must use
  /// the same one. A null array is not written, and a reader that gets no such tag leaves the
  /// property null rather than an empty array.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NLReqMsgLoginLobby")]
  public class NLReqMsgLoginLobby : pb::IExtensible {
    private byte[] _strAccount = null;
    private byte[] _strPassword = null;
    /// <summary>
    /// Written as a plain varint after a one-byte key. The value 0 is the default and is omitted, 1
    /// to 127 take one byte, and larger values take more; for example, 300 encodes as 0xAC 0x02.
    /// </summary>
    private uint _gameServerType = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"strAccount", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] strAccount
    {
      get { return _strAccount; }
      set { _strAccount = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"strPassword", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] strPassword
    {
      get { return _strPassword; }
      set { _strPassword = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"gameServerType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint gameServerType
    {
      get { return _gameServerType; }
      set { _gameServerType = value; }
    }
    /// <summary>
    /// Starts null and is filled only when GetExtensionObject is called with createIfMissing true.
    /// protobuf-net stores tags this class does not declare there, and those bytes are written back
    /// out on the next serialize.
    /// </summary>
    private pb::IExtension extensionObject;
    /// <summary>
    /// Explicit interface implementation, so it is reachable only through an IExtensible reference.
    /// It passes the field by ref so the helper can create and store the extension on first demand,
    /// or return whatever is already stored.
    /// </summary>
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Five numeric fields at tags 1 to 5, all varint-encoded. Any field still at 0 is skipped when
  /// writing, so a reply with userID 0 and one with no userID at all look the same to a reader.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NLAckMsgLoginLobby")]
  public class NLAckMsgLoginLobby : pb::IExtensible {
    /// <summary>
    /// userID, sessionID and userKey are three separate uints; nothing here derives one from
    /// another or checks that they are non-zero.
    /// </summary>
    private uint _userID = default(uint);
    private uint _sessionID = default(uint);
    private uint _userKey = default(uint);
    /// <summary>
    /// Held as a single uint, so this class does no address parsing or byte-order conversion;
    /// whatever packing the two peers agree on passes through unchanged.
    /// </summary>
    private uint _gameServerIP = default(uint);
    /// <summary>
    /// A ushort limits the value to 0 to 65535. On the wire it is still a varint, so a value such
    /// as 8000 costs two bytes plus the key.
    /// </summary>
    private ushort _gameServerPort = default(ushort);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"userID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint userID
    {
      get { return _userID; }
      set { _userID = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sessionID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint sessionID
    {
      get { return _sessionID; }
      set { _sessionID = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"userKey", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint userKey
    {
      get { return _userKey; }
      set { _userKey = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"gameServerIP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint gameServerIP
    {
      get { return _gameServerIP; }
      set { _gameServerIP = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"gameServerPort", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ushort))]
    public ushort gameServerPort
    {
      get { return _gameServerPort; }
      set { _gameServerPort = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// All five members are byte arrays at tags 1 to 5 with a null default, so any combination may be
  /// sent and unset ones cost nothing on the wire. Nothing in this class requires account and
  /// password to come together or the two guest fields to be paired.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NLReqMsgRegisterAccount")]
  public class NLReqMsgRegisterAccount : pb::IExtensible {
    private byte[] _strAccount = null;
    private byte[] _strPassword = null;
    /// <summary>
    /// Carried as bytes like the other four, so digits or letters arrive exactly as the sender
    /// encoded them; no numeric parsing happens here.
    /// </summary>
    private byte[] _strInviteNumber = null;
    private byte[] _strGuestUniqueID = null;
    private byte[] _strGuestPassword = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"strAccount", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] strAccount
    {
      get { return _strAccount; }
      set { _strAccount = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"strPassword", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] strPassword
    {
      get { return _strPassword; }
      set { _strPassword = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"strInviteNumber", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] strInviteNumber
    {
      get { return _strInviteNumber; }
      set { _strInviteNumber = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"strGuestUniqueID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] strGuestUniqueID
    {
      get { return _strGuestUniqueID; }
      set { _strGuestUniqueID = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"strGuestPassword", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] strGuestPassword
    {
      get { return _strGuestPassword; }
      set { _strGuestPassword = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Three uint identifiers at tags 1 to 3, with no relationship enforced between them. A 0 in any
  /// of them cannot be told apart on the wire from a field that was never set.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NLServerRecordDitchInfo")]
  public class NLServerRecordDitchInfo : pb::IExtensible {
    private uint _unUserID = default(uint);
    private uint _unDitchUserID = default(uint);
    private uint _unDitchID = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unUserID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unUserID
    {
      get { return _unUserID; }
      set { _unUserID = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"unDitchUserID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unDitchUserID
    {
      get { return _unDitchUserID; }
      set { _unDitchUserID = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"unDitchID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unDitchID
    {
      get { return _unDitchID; }
      set { _unDitchID = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
