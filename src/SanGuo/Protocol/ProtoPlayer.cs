#pragma warning disable 1591, 0612
// Messages of PlayerProxy: nickname, avatar, redeem code, push switches, buns, purchase milestone, module tips, role attribute updates
using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
namespace SanGuo.Protocol {
  
  /// <summary>
  /// Shares its shape with NGAckModNick: one string at tag 1, written length-delimited, so with
  /// name "abc" the body is the key byte 0x0A, the length 3, then the three UTF-8 bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqModNick")]
  public class NGReqModNick : pb::IExtensible {
    /// <summary>
    /// Starts as an empty string, so a message read without tag 1 still yields "" rather than null;
    /// because DefaultValue is also "", protobuf-net leaves an empty name off the wire.
    /// </summary>
    private string _name = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private pb::IExtension extensionObject;
    /// <summary>
    /// Gives protobuf-net a place to keep fields whose tags this class does not declare; the helper
    /// creates that store lazily and only when createIfMissing is true, so a message with no
    /// unknown fields never allocates one. Every class in this file repeats this pattern.
    /// </summary>
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Same layout as NGReqModNick, so code that reads either message sees name as "" whenever the
  /// field was left out.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckModNick")]
  public class NGAckModNick : pb::IExtensible {
    private string _name = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqModPic")]
  public class NGReqModPic : pb::IExtensible {
    private uint _picID = default(uint);
    /// <summary>
    /// TwosComplement on a uint writes a plain varint: picID 5 takes one byte after the key 0x08,
    /// while 300 takes two bytes (0xAC 0x02). A picID of 0 equals the DefaultValue and is not
    /// written at all, so a reader cannot tell an explicit 0 from an absent field.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"picID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint picID
    {
      get { return _picID; }
      set { _picID = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckModPic")]
  public class NGAckModPic : pb::IExtensible {
    private uint _picID = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"picID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint picID
    {
      get { return _picID; }
      set { _picID = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One optional string at tag 1; an empty code is not written, so the whole message then
  /// serialises to zero bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqActCode")]
  public class NGReqActCode : pb::IExtensible {
    private string _code = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string code
    {
      get { return _code; }
      set { _code = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckActCode")]
  public class NGAckActCode : pb::IExtensible {
    /// <summary>
    /// The list is created once and never replaced, so protobuf-net adds decoded elements to it in
    /// wire order. An absent field leaves it empty rather than null, and duplicates are kept as
    /// separate entries.
    /// </summary>
    private readonly scg::List<NGTCodeBackItem> _items = new scg::List<NGTCodeBackItem>();
    [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<NGTCodeBackItem> items
    {
      get { return _items; }
    }
  
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Uses the same NGTCodeBackItem element type as NGAckActCode, NGAckEnablePush and NGAckPushList,
  /// so any change to that type's tags affects all four messages at once.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqEnablePush")]
  public class NGReqEnablePush : pb::IExtensible {
    private readonly scg::List<NGTCodeBackItem> _items = new scg::List<NGTCodeBackItem>();
    [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<NGTCodeBackItem> items
    {
      get { return _items; }
    }
  
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckEnablePush")]
  public class NGAckEnablePush : pb::IExtensible {
    private readonly scg::List<NGTCodeBackItem> _items = new scg::List<NGTCodeBackItem>();
    [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<NGTCodeBackItem> items
    {
      get { return _items; }
    }
  
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckPushList")]
  public class NGAckPushList : pb::IExtensible {
    private readonly scg::List<NGTCodeBackItem> _items = new scg::List<NGTCodeBackItem>();
    [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<NGTCodeBackItem> items
    {
      get { return _items; }
    }
  
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Two independent optional uints at tags 1 and 2, each omitted when 0; with both at 0 the
  /// message is empty on the wire and decodes back to 0 and 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckGetBunState")]
  public class NGAckGetBunState : pb::IExtensible {
    private uint _bunStateAM = default(uint);
    private uint _bunStatePM = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"bunStateAM", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint bunStateAM
    {
      get { return _bunStateAM; }
      set { _bunStateAM = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"bunStatePM", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint bunStatePM
    {
      get { return _bunStatePM; }
      set { _bunStatePM = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckGetBun")]
  public class NGAckGetBun : pb::IExtensible {
    /// <summary>
    /// power is a signed int sent as TwosComplement rather than ZigZag, so a negative value such as
    /// -1 is sign-extended and costs ten bytes on the wire, while small positive values take one or
    /// two.
    /// </summary>
    private int _power = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int power
    {
      get { return _power; }
      set { _power = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Five optional scalars at tags 1 to 5 are followed by a repeated IdCount list at tag 6; the
  /// reader matches by tag, so the order of the private fields below does not affect the wire
  /// layout.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckWareFareStatus")]
  public class NGAckWareFareStatus : pb::IExtensible {
    private uint _status = default(uint);
    private uint _rewardStatus = default(uint);
    /// <summary>
    /// current, need and leftDays are signed ints, so the ten-byte cost of negatives applies to
    /// them too; the class does not compare or clamp them against each other.
    /// </summary>
    private int _current = default(int);
    private int _need = default(int);
    private int _leftDays = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint status
    {
      get { return _status; }
      set { _status = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rewardStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint rewardStatus
    {
      get { return _rewardStatus; }
      set { _rewardStatus = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"current", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int current
    {
      get { return _current; }
      set { _current = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"need", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int need
    {
      get { return _need; }
      set { _need = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"leftDays", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int leftDays
    {
      get { return _leftDays; }
      set { _leftDays = value; }
    }
    /// <summary>
    /// Although it is declared after the scalars, this is still a getter-only list, so entries
    /// decoded from tag 6 are appended to this same instance.
    /// </summary>
    private readonly scg::List<IdCount> _items = new scg::List<IdCount>();
    [global::ProtoBuf.ProtoMember(6, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<IdCount> items
    {
      get { return _items; }
    }
  
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckWareFareReward")]
  public class NGAckWareFareReward : pb::IExtensible {
    private readonly scg::List<IdCount> _items = new scg::List<IdCount>();
    [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<IdCount> items
    {
      get { return _items; }
    }
  
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqCollectModuleTips")]
  public class NGReqCollectModuleTips : pb::IExtensible {
    /// <summary>
    /// This repeated uint has no IsPacked setting, so each tip is written as its own tag-1 varint:
    /// for tips {3, 7} the body is 0x08 0x03 0x08 0x07. An empty list writes nothing.
    /// </summary>
    private readonly scg::List<uint> _tips = new scg::List<uint>();
    [global::ProtoBuf.ProtoMember(1, Name=@"tips", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public scg::List<uint> tips
    {
      get { return _tips; }
    }
  
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckCollectModuleTips")]
  public class NGAckCollectModuleTips : pb::IExtensible {
    private readonly scg::List<uint> _tips = new scg::List<uint>();
    [global::ProtoBuf.ProtoMember(1, Name=@"tips", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public scg::List<uint> tips
    {
      get { return _tips; }
    }
  
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One attribute entry: a uint type at tag 1 and a signed int value at tag 2, each omitted when
  /// it is 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGTRoleAttrValue")]
  public class NGTRoleAttrValue : pb::IExtensible {
    private uint _type = default(uint);
    private int _value = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint type
    {
      get { return _type; }
      set { _type = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int value
    {
      get { return _value; }
      // Inside this setter, value is the implicit setter parameter, not the property of the same
      // name, so the assignment stores the incoming number.
      set { _value = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGNtyUpdateRoleInfo")]
  public class NGNtyUpdateRoleInfo : pb::IExtensible {
    /// <summary>
    /// Each NGTRoleAttrValue is written as a length-delimited sub-message under tag 1, so an update
    /// carrying two attributes yields two tag-1 entries. protobuf-net appends them here in order
    /// and keeps repeated entries of the same type.
    /// </summary>
    private readonly scg::List<NGTRoleAttrValue> _attrs = new scg::List<NGTRoleAttrValue>();
    [global::ProtoBuf.ProtoMember(1, Name=@"attrs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<NGTRoleAttrValue> attrs
    {
      get { return _attrs; }
    }
  
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
