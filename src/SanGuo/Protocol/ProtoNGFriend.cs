#pragma warning disable 1591, 0612
// NGFriend* notifications
using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
namespace SanGuo.Protocol {
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGFrienddataNtf")]
  public class NGFrienddataNtf : pb::IExtensible {
    /// <summary>
    /// Null means the friend was not sent; because it matches DefaultValue(null), a null mf is left
    /// out of the wire entirely.
    /// </summary>
    private NGTFriend _mf = null;
    /// <summary>
    /// Field number 1 is the wire identity: renaming the property leaves the encoding unchanged,
    /// but renumbering it breaks decoding with any peer that uses the current number.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mf", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public NGTFriend mf
    {
      get { return _mf; }
      set { _mf = value; }
    }
    /// <summary>
    /// Created lazily by Extensible.GetExtensionObject only when createIfMissing is true; it stores
    /// undeclared fields met while reading so they are written back out unchanged.
    /// </summary>
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGFriendDeleteNtf")]
  public class NGFriendDeleteNtf : pb::IExtensible {
    private uint _uid = default(uint);
    /// <summary>
    /// TwosComplement on a uint gives a plain varint, so uid 300 takes two bytes; uid 0 equals the
    /// DefaultValue, is omitted, and reads back as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGFriendNewNtf")]
  public class NGFriendNewNtf : pb::IExtensible {
    private NGTFriend _newFriend = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"newFriend", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public NGTFriend newFriend
    {
      get { return _newFriend; }
      set { _newFriend = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGFriendRefsNtf")]
  public class NGFriendRefsNtf : pb::IExtensible {
    private NGTFriend _idnm = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"idnm", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public NGTFriend idnm
    {
      get { return _idnm; }
      set { _idnm = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGFriendRefuseNtf")]
  public class NGFriendRefuseNtf : pb::IExtensible {
    /// <summary>
    /// This notice carries an NGTFriendIDName, where its neighbours carry an NGTFriend, so the peer
    /// decodes field 1 with that contract.
    /// </summary>
    private NGTFriendIDName _refuse = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"refuse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public NGTFriendIDName refuse
    {
      get { return _refuse; }
      set { _refuse = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGFriendStatusNtf")]
  public class NGFriendStatusNtf : pb::IExtensible {
    private uint _uid = default(uint);
    private uint _cmd = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    /// <summary>
    /// uid and cmd are independent varints, so a message with both at 0 encodes to zero bytes, just
    /// like a freshly constructed instance.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"cmd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint cmd
    {
      get { return _cmd; }
      set { _cmd = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
