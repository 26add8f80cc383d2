/*
 * Declares protobuf-net message contracts, and each class only holds data. Scalars and strings are
 * optional fields keyed by ProtoMember number and skipped on write when equal to their declared
 * default, so a reader gets the default both for an explicit default and for a missing field.
 * Repeated members are get-only lists created with the instance, so they are never null, and
 * decoding into an existing instance appends to them. Each class keeps a lazily created extension
 * object that holds fields it does not declare, so they survive a read and rewrite.
 */
#pragma warning disable 1591, 0612
// NGAck* answers A-C
using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
namespace SanGuo.Protocol {
  
  /// <summary>
  /// Three tags: repeated messages on 1 and 3 around a uint on 2. A peer matches fields by these
  /// numbers, so properties can be reordered or renamed in C#, but a tag number or field type must
  /// not change unless the other side changes too.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckActAccCharge")]
  public class NGAckActAccCharge : pb::IExtensible {
    /// <summary>
    /// Readonly and created inline, so rewards is never null and cannot be swapped out; the
    /// deserializer fills it through the getter by calling Add once per entry received.
    /// </summary>
    private readonly scg::List<TActAccChargeReward> _rewards = new scg::List<TActAccChargeReward>();
    private uint _amount = default(uint);
    private readonly scg::List<TActAccChargeGift> _gifts = new scg::List<TActAccChargeGift>();
    /// <summary>
    /// Repeated message without packing: each element is written as its own entry with key byte
    /// 0x0A (field 1, wire type 2) and a length prefix, and an empty list writes no bytes at all.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TActAccChargeReward> rewards
    {
      get { return _rewards; }
    }
      
    /// <summary>
    /// Optional varint: with IsRequired false and a DefaultValue of 0, an amount of 0 is left out.
    /// A value of 300 goes out as 0x10 (field 2, varint) and then 0xAC 0x02. The low seven bits
    /// come first, with the continuation bit set.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"amount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint amount
    {
      get { return _amount; }
      set { _amount = value; }
    }
    /// <summary>
    /// Same element handling as rewards but on tag 3, whose key byte is 0x1A; entries from tags 1
    /// and 3 never mix, because each tag feeds only its own list.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"gifts", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TActAccChargeGift> gifts
    {
      get { return _gifts; }
    }
      
    /// <summary>
    /// Stays null until protobuf-net meets a tag this class does not declare while reading, or
    /// until a caller asks with createIfMissing true. Fields stored here are written back out on
    /// the next serialization, so unknown data survives a round trip.
    /// </summary>
    private pb::IExtension extensionObject;
    /// <summary>
    /// Explicit interface implementation, so it is visible only through an IExtensible reference;
    /// passing the field by ref lets the shared helper create the extension object and store it in
    /// this instance on first need.
    /// </summary>
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Seven optional fields on tags 1 to 7: one byte, five uints and a repeated TRewardRecord on tag
  /// 3. Day and Days differ by one letter yet sit on tags 4 and 6, so swapping their numbers would
  /// silently exchange their values between peers.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckActGiftRecord")]
  public class NGAckActGiftRecord : pb::IExtensible {
    /// <summary>
    /// Byte-typed, but the wire format has no one-byte integer, so it is carried as a varint like
    /// the uints around it.
    /// </summary>
    private byte _type = default(byte);
    private uint _sign_times = default(uint);
    private readonly scg::List<TRewardRecord> _sign = new scg::List<TRewardRecord>();
    private uint _Day = default(uint);
    private uint _Mon = default(uint);
    private uint _Days = default(uint);
    private uint _qian = default(uint);
    /// <summary>
    /// Values up to 127 take one data byte, and from 128 on the varint needs two, so a type of 200
    /// is written as 0x08 0xC8 0x01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// sign_times on tag 2 is separate from the sign list on tag 3, and nothing here ties its value
    /// to the list length.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sign_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint sign_times
    {
      get { return _sign_times; }
      set { _sign_times = value; }
    }
    /// <summary>
    /// Each TRewardRecord is its own length-delimited submessage behind key 0x1A; entries are
    /// appended in the order they arrive, so the list keeps the sender's order.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"sign", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TRewardRecord> sign
    {
      get { return _sign; }
    }
      
    /// <summary>
    /// Day on tag 4, Mon on tag 5 and Days on tag 6 are independent optional uints with no range
    /// checks in this class.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint Day
    {
      get { return _Day; }
      set { _Day = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"Mon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint Mon
    {
      get { return _Mon; }
      set { _Mon = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"Days", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint Days
    {
      get { return _Days; }
      set { _Days = value; }
    }
    /// <summary>
    /// As with the other uints here, a qian of 0 is never written, so a receiver cannot tell an
    /// explicit 0 from a field the sender left out.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"qian", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint qian
    {
      get { return _qian; }
      set { _qian = value; }
    }
    /// <summary>
    /// Holds any tag outside 1 to 7 found in the input, so that it is not lost when the object is
    /// serialized again.
    /// </summary>
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A repeated NGTActiveShop on tag 1 and a uint on tag 2. With the list empty and the uint 0, the
  /// encoded message is empty apart from any retained extension data. Like every class here it is
  /// also marked Serializable, which lets .NET runtime serializers handle it alongside
  /// protobuf-net.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckActiveShopInfo")]
  public class NGAckActiveShopInfo : pb::IExtensible {
    /// <summary>
    /// Created with the instance: callers add to it before serializing and readers iterate it
    /// afterwards, and it is never null even when tag 1 was absent.
    /// </summary>
    private readonly scg::List<NGTActiveShop> _itemList = new scg::List<NGTActiveShop>();
    private uint _timeOutSeconds = default(uint);
    [global::ProtoBuf.ProtoMember(1, Name=@"itemList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<NGTActiveShop> itemList
    {
      get { return _itemList; }
    }
      
    /// <summary>
    /// Only the raw number is carried; nothing in this class converts or checks it, and 0 is both
    /// the default and what a missing field decodes to.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"timeOutSeconds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint timeOutSeconds
    {
      get { return _timeOutSeconds; }
      set { _timeOutSeconds = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Two lists of the same levelgift type on tags 1 and 2, plus four uints on tags 3 to 6. The
  /// members come in pairs that differ only by a trailing 1, so the tag numbers are the only thing
  /// keeping each pair apart on the wire.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckActLevelGiftRecord")]
  public class NGAckActLevelGiftRecord : pb::IExtensible {
    /// <summary>
    /// Two separate list instances: adding to one never affects the other, and neither can be
    /// replaced, because the properties have no setter.
    /// </summary>
    private readonly scg::List<levelgift> _lgrecord = new scg::List<levelgift>();
    private readonly scg::List<levelgift> _lgrecord1 = new scg::List<levelgift>();
    private uint _nowday = default(uint);
    private uint _paynum = default(uint);
    private uint _endtoday = default(uint);
    private uint _endtoday1 = default(uint);
    /// <summary>
    /// Key 0x0A precedes each lgrecord entry.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"lgrecord", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<levelgift> lgrecord
    {
      get { return _lgrecord; }
    }
    /// <summary>
    /// Key 0x12 for tag 2; entries here stay apart from lgrecord even though the element type is
    /// the same.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"lgrecord1", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<levelgift> lgrecord1
    {
      get { return _lgrecord1; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nowday", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint nowday
    {
      get { return _nowday; }
      set { _nowday = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"paynum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint paynum
    {
      get { return _paynum; }
      set { _paynum = value; }
    }
    /// <summary>
    /// Omitted when 0. A value of 20000 needs three varint bytes after the key 0x28, since it lies
    /// between 2 to the 14th and 2 to the 21st.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"endtoday", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint endtoday
    {
      get { return _endtoday; }
      set { _endtoday = value; }
    }
    /// <summary>
    /// endtoday1 is linked to endtoday only by name; each is optional on its own tag, 6 and 5.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"endtoday1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint endtoday1
    {
      get { return _endtoday1; }
      set { _endtoday1 = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Wraps a single repeated uint. The Packed option changes only the byte layout, and in C# the
  /// member is an ordinary list.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckApplyList")]
  public class NGAckApplyList : pb::IExtensible {
    /// <summary>
    /// Never null and never reassigned, so a caller can add ids straight into it before the message
    /// is serialized.
    /// </summary>
    private readonly scg::List<uint> _applyList = new scg::List<uint>();
    /// <summary>
    /// Packed encoding writes every value into one length-delimited block, so [1, 2, 300] becomes
    /// key 0x0A, length 4, then 01 02 AC 02. Decoders for a repeated scalar accept both packed and
    /// unpacked input for the tag.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"applyList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Options = global::ProtoBuf.MemberSerializationOptions.Packed)]
    public scg::List<uint> applyList
    {
      get { return _applyList; }
    }
      
    private pb::IExtension extensionObject;
    /// <summary>
    /// Same lazy extension store as the other classes; asking with createIfMissing false returns
    /// null while nothing has been stored.
    /// </summary>
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A uint on tag 1 and a list of byte arrays on tag 2. The arrays are opaque to this class, and
  /// whatever structure they hold is decoded elsewhere.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckArenaBattle")]
  public class NGAckArenaBattle : pb::IExtensible {
    private uint _result = default(uint);
    /// <summary>
    /// Each array is one element. An empty list writes nothing for tag 2, and a decoded message
    /// without that tag leaves the list empty.
    /// </summary>
    private readonly scg::List<byte[]> _reports = new scg::List<byte[]>();
    /// <summary>
    /// result is only stored and carried; no value has a meaning defined in this class, and 0 is
    /// omitted on write.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint result
    {
      get { return _result; }
      set { _result = value; }
    }
    /// <summary>
    /// Every array is written as its own entry with key 0x12 and a length prefix, so a 300-byte
    /// array costs one key byte, two length bytes and the 300 data bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"reports", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<byte[]> reports
    {
      get { return _reports; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A uint on tag 1 paired with a repeated NGTArenaResult on tag 2, the same two-member pattern
  /// used by several classes in this file.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckArenaResult")]
  public class NGAckArenaResult : pb::IExtensible {
    private uint _version = default(uint);
    private readonly scg::List<NGTArenaResult> _arenaResults = new scg::List<NGTArenaResult>();
    /// <summary>
    /// version sits on tag 1 and is omitted when 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint version
    {
      get { return _version; }
      set { _version = value; }
    }
    /// <summary>
    /// Decoding a second payload into an instance that already holds entries appends the new ones
    /// after the old, so code that reuses an instance has to clear this list first.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"arenaResults", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<NGTArenaResult> arenaResults
    {
      get { return _arenaResults; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Three uints on tags 1 to 3 followed by three lists of TBackGift on tags 4 to 6. The lists
  /// share an element type and are told apart only by tag, so a sender that swapped two tags would
  /// move data between lists without any error.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckBackGift")]
  public class NGAckBackGift : pb::IExtensible {
    private uint _actlevel = default(uint);
    private uint _endingtime = default(uint);
    private uint _totalcharge = default(uint);
    private readonly scg::List<TBackGift> _bglistlogin = new scg::List<TBackGift>();
    private readonly scg::List<TBackGift> _bglistchrge = new scg::List<TBackGift>();
    private readonly scg::List<TBackGift> _bglistgift = new scg::List<TBackGift>();
    /// <summary>
    /// actlevel is on tag 1; all three leading uints are skipped when 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"actlevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint actlevel
    {
      get { return _actlevel; }
      set { _actlevel = value; }
    }
    /// <summary>
    /// A plain uint with no unit or range enforced here; 0 is skipped on write like every other
    /// default.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"endingtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint endingtime
    {
      get { return _endingtime; }
      set { _endingtime = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"totalcharge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint totalcharge
    {
      get { return _totalcharge; }
      set { _totalcharge = value; }
    }
    /// <summary>
    /// Tags 4, 5 and 6 put the key bytes 0x22, 0x2A and 0x32 in front of each element of these
    /// three lists.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name=@"bglistlogin", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TBackGift> bglistlogin
    {
      get { return _bglistlogin; }
    }
      
    [global::ProtoBuf.ProtoMember(5, Name=@"bglistchrge", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TBackGift> bglistchrge
    {
      get { return _bglistchrge; }
    }
      
    [global::ProtoBuf.ProtoMember(6, Name=@"bglistgift", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TBackGift> bglistgift
    {
      get { return _bglistgift; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Wraps one repeated TPackItem on tag 1 so a list can be sent as a message; an empty list
  /// encodes to zero bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckBagList")]
  public class NGAckBagList : pb::IExtensible {
    private readonly scg::List<TPackItem> _items = new scg::List<TPackItem>();
    [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TPackItem> items
    {
      get { return _items; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Here each backing field is declared next to its property instead of at the top. That layout
  /// has no effect on serialization, which follows the ProtoMember tags 1 to 5.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckBasicInfo")]
  public class NGAckBasicInfo : pb::IExtensible {
    private uint _surplusNum = default(uint);
    /// <summary>
    /// surplusNum is on tag 1, the first of four optional uints before the rewards list.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"surplusNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint surplusNum
    {
      get { return _surplusNum; }
      set { _surplusNum = value; }
    }
    private uint _refreshTime = default(uint);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"refreshTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint refreshTime
    {
      get { return _refreshTime; }
      set { _refreshTime = value; }
    }
    /// <summary>
    /// roomId, like every uint here, reads back as 0 whether the sender set 0 or left it out; code
    /// that needs to tell those cases apart cannot do so from this message alone.
    /// </summary>
    private uint _roomId = default(uint);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"roomId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint roomId
    {
      get { return _roomId; }
      set { _roomId = value; }
    }
    private uint _advance = default(uint);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"advance", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint advance
    {
      get { return _advance; }
      set { _advance = value; }
    }
    /// <summary>
    /// Created with the instance like every repeated member, so a message without tag 5 leaves an
    /// empty list instead of null.
    /// </summary>
    private readonly scg::List<NGTDrop> _rewards = new scg::List<NGTDrop>();
    [global::ProtoBuf.ProtoMember(5, Name=@"rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<NGTDrop> rewards
    {
      get { return _rewards; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Two strings, a nested NGTLeagueFlagInfo and a uint. The strings travel as UTF-8 bytes behind a
  /// length prefix.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckBattleLeagueLobbyInfo")]
  public class NGAckBattleLeagueLobbyInfo : pb::IExtensible {
    /// <summary>
    /// Strings start out initialised rather than null, so an absent tag leaves a non-null value; a
    /// value equal to the declared default is not written.
    /// </summary>
    private string _leaderName = "";
    /// <summary>
    /// Nested message, null by default and skipped on write while null. A message without tag 2
    /// leaves it null, so readers have to check it before use.
    /// </summary>
    private NGTLeagueFlagInfo _leagueFlag = null;
    private string _name = "";
    private uint _id = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"leaderName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string leaderName
    {
      get { return _leaderName; }
      set { _leaderName = value; }
    }
    /// <summary>
    /// When a payload is merged into an instance whose leagueFlag is already set, protobuf-net
    /// decodes into that existing object instead of replacing it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"leagueFlag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public NGTLeagueFlagInfo leagueFlag
    {
      get { return _leagueFlag; }
      set { _leagueFlag = value; }
    }
    /// <summary>
    /// name on tag 3 is a separate string from leaderName on tag 1.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    /// <summary>
    /// Tag 4 is declared after the strings; the order of members in the class does not matter, only
    /// these numbers.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint id
    {
      get { return _id; }
      set { _id = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Three uints on tags 1 to 3 with no lists; if all three are 0, the encoded message is empty.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckBetChange")]
  public class NGAckBetChange : pb::IExtensible {
    private uint _bettype = default(uint);
    private uint _uidsrc = default(uint);
    private uint _uiddst = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"bettype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint bettype
    {
      get { return _bettype; }
      set { _bettype = value; }
    }
    /// <summary>
    /// uidsrc and uiddst are separate tags, and nothing here checks that they differ or are
    /// non-zero.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"uidsrc", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint uidsrc
    {
      get { return _uidsrc; }
      set { _uidsrc = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"uiddst", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint uiddst
    {
      get { return _uiddst; }
      set { _uiddst = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Three uints on tags 1 to 3, the same wire shape as the previous class. Bytes from either type
  /// decode into the other without error, with tags 2 and 3 landing under the other class's member
  /// names, so the receiver must know which type it expects.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckBetDo")]
  public class NGAckBetDo : pb::IExtensible {
    private uint _bettype = default(uint);
    private uint _uid = default(uint);
    private uint _betlevel = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"bettype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint bettype
    {
      get { return _bettype; }
      set { _bettype = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"betlevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint betlevel
    {
      get { return _betlevel; }
      set { _betlevel = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A single repeated BetInfo on tag 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckBetInfo")]
  public class NGAckBetInfo : pb::IExtensible {
    /// <summary>
    /// Never null, so readers can iterate it directly after decoding even when no entries were
    /// sent.
    /// </summary>
    private readonly scg::List<BetInfo> _info = new scg::List<BetInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<BetInfo> info
    {
      get { return _info; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Declares no fields. A fresh instance encodes to zero bytes, and any fields found in the input
  /// are kept only in the extension object.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckBuyCampGrainRobCount")]
  public class NGAckBuyCampGrainRobCount : pb::IExtensible {
    /// <summary>
    /// The only state of this class, so re-serializing a decoded instance writes back just the
    /// unknown fields it received.
    /// </summary>
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One uint on tag 1: a consumableType of 5 encodes as the two bytes 0x08 0x05, while 0 produces
  /// an empty message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckBuyConsumable")]
  public class NGAckBuyConsumable : pb::IExtensible {
    private uint _consumableType = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"consumableType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint consumableType
    {
      get { return _consumableType; }
      set { _consumableType = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Two uints on tags 1 and 2. The Name in each ProtoMember fixes the contract field name
  /// separately from the C# property, but the bytes on the wire carry only the tag numbers.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckBuyHeroFashion")]
  public class NGAckBuyHeroFashion : pb::IExtensible {
    private uint _dwHeroId = default(uint);
    private uint _dwPaimaryKey = default(uint);
    /// <summary>
    /// dwHeroId, like every uint field, is written as a varint of one to five bytes depending on
    /// its size.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dwHeroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwHeroId
    {
      get { return _dwHeroId; }
      set { _dwHeroId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dwPaimaryKey", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwPaimaryKey
    {
      get { return _dwPaimaryKey; }
      set { _dwPaimaryKey = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A uint on tag 1 and a repeated NGCampScore on tag 2; entries stay in the order the sender
  /// wrote them, and nothing here sorts them.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckCampActCampRank")]
  public class NGAckCampActCampRank : pb::IExtensible {
    /// <summary>
    /// actId is on tag 1 here and in the two classes that follow, so all three start with the same
    /// field.
    /// </summary>
    private uint _actId = default(uint);
    private readonly scg::List<NGCampScore> _ranks = new scg::List<NGCampScore>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"actId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint actId
    {
      get { return _actId; }
      set { _actId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, Name=@"ranks", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<NGCampScore> ranks
    {
      get { return _ranks; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Like the previous class, but with an extra uint on tag 2 and the list moved to tag 3 with
  /// NGRoleScore elements. Tag 2 is a list in one class and a varint in the other, so the two are
  /// not interchangeable.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckCampActRoleRank")]
  public class NGAckCampActRoleRank : pb::IExtensible {
    private uint _actId = default(uint);
    private uint _version = default(uint);
    private readonly scg::List<NGRoleScore> _ranks = new scg::List<NGRoleScore>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"actId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint actId
    {
      get { return _actId; }
      set { _actId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint version
    {
      get { return _version; }
      set { _version = value; }
    }
    /// <summary>
    /// Key 0x1A comes before each NGRoleScore entry.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"ranks", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<NGRoleScore> ranks
    {
      get { return _ranks; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Three uints. A score or rank of 0 is not transmitted, so 0 on the reading side means either
  /// the value 0 or an absent field.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckCampActSelfRank")]
  public class NGAckCampActSelfRank : pb::IExtensible {
    private uint _actId = default(uint);
    private uint _score = default(uint);
    private uint _rank = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"actId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint actId
    {
      get { return _actId; }
      set { _actId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint score
    {
      get { return _score; }
      set { _score = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A single repeated TCampFightRecord on tag 1; the list is empty when the tag is absent.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckCampFightRecord")]
  public class NGAckCampFightRecord : pb::IExtensible {
    /// <summary>
    /// Never null, so it can be iterated directly after decoding.
    /// </summary>
    private readonly scg::List<TCampFightRecord> _records = new scg::List<TCampFightRecord>();
    [global::ProtoBuf.ProtoMember(1, Name=@"records", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TCampFightRecord> records
    {
      get { return _records; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A nested UserBattleInfo on tag 1 followed by two uints; only the nested member can be null.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckCampFightSelect")]
  public class NGAckCampFightSelect : pb::IExtensible {
    /// <summary>
    /// Null by default and not written while null; decoding a message without tag 1 leaves it null.
    /// </summary>
    private UserBattleInfo _target = null;
    private uint _score = default(uint);
    private uint _winNum = default(uint);
    /// <summary>
    /// The setter stores the reference it is given without copying, so later changes to that object
    /// show up when this message is serialized.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"target", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public UserBattleInfo target
    {
      get { return _target; }
      set { _target = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint score
    {
      get { return _score; }
      set { _score = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"winNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint winNum
    {
      get { return _winNum; }
      set { _winNum = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries score and winNum on tags 2 and 3 as the previous class does, with remainFightCount on
  /// tag 1 where that class has the nested message. Tag 1 is a varint here and a submessage there,
  /// so the two types are not interchangeable.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckCampFightSelf")]
  public class NGAckCampFightSelf : pb::IExtensible {
    private uint _remainFightCount = default(uint);
    private uint _score = default(uint);
    private uint _winNum = default(uint);
    /// <summary>
    /// remainFightCount is on tag 1, and 0 is not sent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"remainFightCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint remainFightCount
    {
      get { return _remainFightCount; }
      set { _remainFightCount = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint score
    {
      get { return _score; }
      set { _score = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"winNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint winNum
    {
      get { return _winNum; }
      set { _winNum = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Holds only a list of opaque byte arrays on tag 1, the same element type as the arena class
  /// above but on a different tag.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckCampFightTarget")]
  public class NGAckCampFightTarget : pb::IExtensible {
    /// <summary>
    /// Never null; an empty list means no tag 1 entries were present.
    /// </summary>
    private readonly scg::List<byte[]> _reports = new scg::List<byte[]>();
    [global::ProtoBuf.ProtoMember(1, Name=@"reports", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<byte[]> reports
    {
      get { return _reports; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Another contract with no fields; serializing it gives zero bytes unless extension data was
  /// retained.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckCampGrainGet")]
  public class NGAckCampGrainGet : pb::IExtensible {
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Six uints on tags 1 to 6 and a repeated NGTCampGrainCar on tag 7. refleshCount and refresh sit
  /// on tags 3 and 6, and nothing here links them.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckCampGrainInfo")]
  public class NGAckCampGrainInfo : pb::IExtensible {
    private uint _version = default(uint);
    private uint _robCount = default(uint);
    private uint _refleshCount = default(uint);
    private uint _status = default(uint);
    private uint _scounts = default(uint);
    private uint _refresh = default(uint);
    private readonly scg::List<NGTCampGrainCar> _cars = new scg::List<NGTCampGrainCar>();
    /// <summary>
    /// version is on tag 1, the first of six uints that are each omitted when 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint version
    {
      get { return _version; }
      set { _version = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"robCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint robCount
    {
      get { return _robCount; }
      set { _robCount = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"refleshCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint refleshCount
    {
      get { return _refleshCount; }
      set { _refleshCount = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint status
    {
      get { return _status; }
      set { _status = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"scounts", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint scounts
    {
      get { return _scounts; }
      set { _scounts = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"refresh", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint refresh
    {
      get { return _refresh; }
      set { _refresh = value; }
    }
    /// <summary>
    /// Each car entry is preceded by key 0x3A (field 7, wire type 2).
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, Name=@"cars", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<NGTCampGrainCar> cars
    {
      get { return _cars; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries a single byte array on tag 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckCampGrainRob")]
  public class NGAckCampGrainRob : pb::IExtensible {
    /// <summary>
    /// Null by default and skipped on write while null; a decoded message without tag 1 leaves it
    /// null, so check it before reading its Length.
    /// </summary>
    private byte[] _battle = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"battle", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] battle
    {
      get { return _battle; }
      set { _battle = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Three uints on tags 1 to 3 and a repeated NGTCampRobbedEvent on tag 4; nothing here ties the
  /// counts to the number of events in the list.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckCampGrainSelfCar")]
  public class NGAckCampGrainSelfCar : pb::IExtensible {
    private uint _version = default(uint);
    private uint _robbedCount = default(uint);
    private uint _remainCount = default(uint);
    /// <summary>
    /// Created with the instance; events arrive in order on tag 4 behind key 0x22.
    /// </summary>
    private readonly scg::List<NGTCampRobbedEvent> _robEvents = new scg::List<NGTCampRobbedEvent>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint version
    {
      get { return _version; }
      set { _version = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"robbedCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint robbedCount
    {
      get { return _robbedCount; }
      set { _robbedCount = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"remainCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint remainCount
    {
      get { return _remainCount; }
      set { _remainCount = value; }
    }
    [global::ProtoBuf.ProtoMember(4, Name=@"robEvents", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<NGTCampRobbedEvent> robEvents
    {
      get { return _robEvents; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A single uint on tag 1; a carId of 0 leaves the message empty.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckCampGrainStart")]
  public class NGAckCampGrainStart : pb::IExtensible {
    private uint _carId = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"carId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint carId
    {
      get { return _carId; }
      set { _carId = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One signed int on tag 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckCampJoin")]
  public class NGAckCampJoin : pb::IExtensible {
    /// <summary>
    /// Signed and encoded as a plain varint, not ZigZag: 3 takes one byte, while a negative value
    /// such as -1 is sign-extended to 64 bits and takes ten.
    /// </summary>
    private int _campId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"campId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int campId
    {
      get { return _campId; }
      set { _campId = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// No declared fields.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckCampMineJoin")]
  public class NGAckCampMineJoin : pb::IExtensible {
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Also has no fields, so it and the class above produce identical bytes; only the type the
  /// caller picks tells them apart.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckCampMineRob")]
  public class NGAckCampMineRob : pb::IExtensible {
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One uint on tag 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckCampNewBattleDeleteGhost")]
  public class NGAckCampNewBattleDeleteGhost : pb::IExtensible {
    private uint _teamid = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"teamid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint teamid
    {
      get { return _teamid; }
      set { _teamid = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One uint on tag 1, the same wire shape as the class above, so the bytes of either decode as
  /// the other without error.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckCampNewBattleFullHp")]
  public class NGAckCampNewBattleFullHp : pb::IExtensible {
    private uint _formid = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"formid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint formid
    {
      get { return _formid; }
      set { _formid = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A repeated CampNewBattleGhostData on tag 1; the capitalised property name is also the name
  /// given in its ProtoMember.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckCampNewBattleGhostInfo")]
  public class NGAckCampNewBattleGhostInfo : pb::IExtensible {
    /// <summary>
    /// Never null, and filled through the getter while decoding.
    /// </summary>
    private readonly scg::List<CampNewBattleGhostData> _GhostList = new scg::List<CampNewBattleGhostData>();
    [global::ProtoBuf.ProtoMember(1, Name=@"GhostList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<CampNewBattleGhostData> GhostList
    {
      get { return _GhostList; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// No declared fields; only retained extension data can make its encoding non-empty.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckCampNewBattleHit")]
  public class NGAckCampNewBattleHit : pb::IExtensible {
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Two lists of different element types on tags 1 and 2 and a uint on tag 3; each list is filled
  /// on its own, and no count is checked against another.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckCampNewBattleInitData")]
  public class NGAckCampNewBattleInitData : pb::IExtensible {
    /// <summary>
    /// Teamstatus entries come on tag 1 behind key 0x0A.
    /// </summary>
    private readonly scg::List<Teamstatus> _team = new scg::List<Teamstatus>();
    private readonly scg::List<CityStatus> _city = new scg::List<CityStatus>();
    private uint _ghostnr = default(uint);
    [global::ProtoBuf.ProtoMember(1, Name=@"team", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<Teamstatus> team
    {
      get { return _team; }
    }
      
    /// <summary>
    /// Key 0x12 comes before each CityStatus entry.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"city", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<CityStatus> city
    {
      get { return _city; }
    }
      
    /// <summary>
    /// ghostnr on tag 3 is a varint behind key 0x18.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"ghostnr", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint ghostnr
    {
      get { return _ghostnr; }
      set { _ghostnr = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One uint on tag 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckCampNewBattleNationalTask")]
  public class NGAckCampNewBattleNationalTask : pb::IExtensible {
    private uint _status = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
  
  /// <summary>
  /// Holds a single Teamstatus on tag 1, where the init-data class above carries a list of them.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckCampNewBattleOneGroupData")]
  public class NGAckCampNewBattleOneGroupData : pb::IExtensible {
    /// <summary>
    /// Null when tag 1 is absent, so readers check it before use.
    /// </summary>
    private Teamstatus _team = null;
    /// <summary>
    /// Setting team stores the reference, and it is written as a submessage only while it is
    /// non-null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"team", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Teamstatus team
    {
      get { return _team; }
      set { _team = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Backing fields sit beside their properties; tags 1 to 3 are uints and tag 4 is a repeated
  /// CampNewBattlePointTeam.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckCampNewBattleOnePointData")]
  public class NGAckCampNewBattleOnePointData : pb::IExtensible {
    private uint _cityid = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cityid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint cityid
    {
      get { return _cityid; }
      set { _cityid = value; }
    }
    private uint _camp = default(uint);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"camp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint camp
    {
      get { return _camp; }
      set { _camp = value; }
    }
    private uint _status = default(uint);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint status
    {
      get { return _status; }
      set { _status = value; }
    }
    /// <summary>
    /// Created with the instance, so teams is empty rather than null when tag 4 is absent.
    /// </summary>
    private readonly scg::List<CampNewBattlePointTeam> _teams = new scg::List<CampNewBattlePointTeam>();
    [global::ProtoBuf.ProtoMember(4, Name=@"teams", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<CampNewBattlePointTeam> teams
    {
      get { return _teams; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A single byte array on tag 1, null when absent.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckCampNewBattleProvocation")]
  public class NGAckCampNewBattleProvocation : pb::IExtensible {
    /// <summary>
    /// An assigned array is stored by reference, so changes made to it before serializing are what
    /// get written.
    /// </summary>
    private byte[] _report = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"report", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] report
    {
      get { return _report; }
      set { _report = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Two uints. ghostnr here and ghostnr in the init-data class share a name but sit on different
  /// tags, 1 here and 3 there.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckCampNewBattlePutPhantom")]
  public class NGAckCampNewBattlePutPhantom : pb::IExtensible {
    private uint _ghostnr = default(uint);
    private uint _cityid = default(uint);
    /// <summary>
    /// The keys are 0x08 for ghostnr and 0x10 for cityid.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ghostnr", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint ghostnr
    {
      get { return _ghostnr; }
      set { _ghostnr = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"cityid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint cityid
    {
      get { return _cityid; }
      set { _cityid = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A repeated CampNewBattleRankData on tag 1, kept in the order received.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckCampNewBattleRank")]
  public class NGAckCampNewBattleRank : pb::IExtensible {
    /// <summary>
    /// Never null.
    /// </summary>
    private readonly scg::List<CampNewBattleRankData> _list = new scg::List<CampNewBattleRankData>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<CampNewBattleRankData> list
    {
      get { return _list; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One uint on tag 1; a taskid of 0 leaves the encoded message empty.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckCampNewBattleSelfTaskData")]
  public class NGAckCampNewBattleSelfTaskData : pb::IExtensible {
    private uint _taskid = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"taskid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint taskid
    {
      get { return _taskid; }
      set { _taskid = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A uint on tag 1 and a packed uint list on tag 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckCampNewBattleStartFind")]
  public class NGAckCampNewBattleStartFind : pb::IExtensible {
    private uint _formid = default(uint);
    /// <summary>
    /// Never null; the packed option leaves the list API unchanged.
    /// </summary>
    private readonly scg::List<uint> _path = new scg::List<uint>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"formid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint formid
    {
      get { return _formid; }
      set { _formid = value; }
    }
    /// <summary>
    /// Packed, so the whole list is one block: [12, 13, 14] is written as key 0x12, length 3, then
    /// 0C 0D 0E, and the order is kept when read back.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"path", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Options = global::ProtoBuf.MemberSerializationOptions.Packed)]
    public scg::List<uint> path
    {
      get { return _path; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Reuses the NGCampScore element of the camp-rank class, here on tag 1 under the name data.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckCampRolesNum")]
  public class NGAckCampRolesNum : pb::IExtensible {
    /// <summary>
    /// Filled through the getter during decoding.
    /// </summary>
    private readonly scg::List<NGCampScore> _data = new scg::List<NGCampScore>();
    [global::ProtoBuf.ProtoMember(1, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<NGCampScore> data
    {
      get { return _data; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A uint on tag 1 and a repeated RoleAndScore on tag 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckCampScores")]
  public class NGAckCampScores : pb::IExtensible {
    private uint _version = default(uint);
    /// <summary>
    /// Decoding appends to this list.
    /// </summary>
    private readonly scg::List<RoleAndScore> _scores = new scg::List<RoleAndScore>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint version
    {
      get { return _version; }
      set { _version = value; }
    }
    [global::ProtoBuf.ProtoMember(2, Name=@"scores", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<RoleAndScore> scores
    {
      get { return _scores; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Mixes uint and int fields after a repeated NGTRunalotteryRecord on tag 1. The int members use
  /// plain varints, so a negative value costs ten bytes, and, as with the uints, only non-zero
  /// values are written.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckCampThroughInfo")]
  public class NGAckCampThroughInfo : pb::IExtensible {
    /// <summary>
    /// Key 0x0A comes before each record.
    /// </summary>
    private readonly scg::List<NGTRunalotteryRecord> _records = new scg::List<NGTRunalotteryRecord>();
    private uint _curTollgateID = default(uint);
    private int _isClearance = default(int);
    private uint _remainTimeofNums = default(uint);
    private uint _onceMoreCount = default(uint);
    private int _resetNums = default(int);
    private int _isGetReward = default(int);
    [global::ProtoBuf.ProtoMember(1, Name=@"records", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<NGTRunalotteryRecord> records
    {
      get { return _records; }
    }
      
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"curTollgateID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint curTollgateID
    {
      get { return _curTollgateID; }
      set { _curTollgateID = value; }
    }
    /// <summary>
    /// Typed as int, not bool: any 32-bit value is carried, and nothing here limits it to 0 or 1.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"isClearance", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int isClearance
    {
      get { return _isClearance; }
      set { _isClearance = value; }
    }
    /// <summary>
    /// remainTimeofNums and onceMoreCount on tags 4 and 5 are uints, unlike the neighbouring int
    /// fields, so they cannot hold negative values.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"remainTimeofNums", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint remainTimeofNums
    {
      get { return _remainTimeofNums; }
      set { _remainTimeofNums = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"onceMoreCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint onceMoreCount
    {
      get { return _onceMoreCount; }
      set { _onceMoreCount = value; }
    }
    /// <summary>
    /// Signed like isClearance; a resetNums of -1 would encode as ten bytes after the key 0x30.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"resetNums", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int resetNums
    {
      get { return _resetNums; }
      set { _resetNums = value; }
    }
    /// <summary>
    /// isGetReward on tag 7 is an int like isClearance and is omitted when 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"isGetReward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int isGetReward
    {
      get { return _isGetReward; }
      set { _isGetReward = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A uint on tag 1 and a repeated RoleTitle on tag 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckCampTitles")]
  public class NGAckCampTitles : pb::IExtensible {
    private uint _version = default(uint);
    /// <summary>
    /// Never null.
    /// </summary>
    private readonly scg::List<RoleTitle> _titles = new scg::List<RoleTitle>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint version
    {
      get { return _version; }
      set { _version = value; }
    }
    [global::ProtoBuf.ProtoMember(2, Name=@"titles", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<RoleTitle> titles
    {
      get { return _titles; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A uint on tag 1 and a repeated CampTurnEvent on tag 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckCampTurnEvent")]
  public class NGAckCampTurnEvent : pb::IExtensible {
    private uint _version = default(uint);
    /// <summary>
    /// Filled during decoding.
    /// </summary>
    private readonly scg::List<CampTurnEvent> _events = new scg::List<CampTurnEvent>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint version
    {
      get { return _version; }
      set { _version = value; }
    }
    [global::ProtoBuf.ProtoMember(2, Name=@"events", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<CampTurnEvent> events
    {
      get { return _events; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Four members: a uint, a repeated CampTurnItem, then two more uints on tags 3 and 4; the list
  /// in the middle does not shift the later tags.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckCampTurnItems")]
  public class NGAckCampTurnItems : pb::IExtensible {
    private uint _version = default(uint);
    /// <summary>
    /// showItems sits on tag 2, between version and closeTimeout.
    /// </summary>
    private readonly scg::List<CampTurnItem> _showItems = new scg::List<CampTurnItem>();
    private uint _closeTimeout = default(uint);
    private uint _turnCount = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint version
    {
      get { return _version; }
      set { _version = value; }
    }
    [global::ProtoBuf.ProtoMember(2, Name=@"showItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<CampTurnItem> showItems
    {
      get { return _showItems; }
    }
      
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"closeTimeout", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint closeTimeout
    {
      get { return _closeTimeout; }
      set { _closeTimeout = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"turnCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint turnCount
    {
      get { return _turnCount; }
      set { _turnCount = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A uint on tag 1 and two lists of NGReqActGetGiftBonus on tags 2 and 3, told apart only by tag.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckCampTurnRoll")]
  public class NGAckCampTurnRoll : pb::IExtensible {
    private uint _position = default(uint);
    /// <summary>
    /// items is on tag 2, behind key 0x12.
    /// </summary>
    private readonly scg::List<NGReqActGetGiftBonus> _items = new scg::List<NGReqActGetGiftBonus>();
    private readonly scg::List<NGReqActGetGiftBonus> _bonus = new scg::List<NGReqActGetGiftBonus>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint position
    {
      get { return _position; }
      set { _position = value; }
    }
    [global::ProtoBuf.ProtoMember(2, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<NGReqActGetGiftBonus> items
    {
      get { return _items; }
    }
      
    /// <summary>
    /// Key 0x1A; entries land here only when they arrive on tag 3, never from tag 2.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"bonus", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<NGReqActGetGiftBonus> bonus
    {
      get { return _bonus; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One uint on tag 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckCarbonBattleSubmit")]
  public class NGAckCarbonBattleSubmit : pb::IExtensible {
    private uint _sceneID = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sceneID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint sceneID
    {
      get { return _sceneID; }
      set { _sceneID = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A single string on tag 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckChangeLeagueName")]
  public class NGAckChangeLeagueName : pb::IExtensible {
    /// <summary>
    /// Strings are written as UTF-8 after a length prefix, so four characters from the CJK range
    /// take twelve data bytes.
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
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One uint on tag 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckChangeSkin")]
  public class NGAckChangeSkin : pb::IExtensible {
    private uint _nskin = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nskin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint nskin
    {
      get { return _nskin; }
      set { _nskin = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Five repeated members and no scalars: packed uint lists on tags 1 and 4 and message lists on
  /// tags 2, 3 and 5. With every list empty, the message encodes to nothing.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckChapterList")]
  public class NGAckChapterList : pb::IExtensible {
    private readonly scg::List<uint> _boxes = new scg::List<uint>();
    private readonly scg::List<NGTSceneStar> _sceneStars = new scg::List<NGTSceneStar>();
    private readonly scg::List<NGTSceneReset> _sceneResetInfo = new scg::List<NGTSceneReset>();
    private readonly scg::List<uint> _passChapters = new scg::List<uint>();
    private readonly scg::List<NGTChapRecord> _curChapters = new scg::List<NGTChapRecord>();
    /// <summary>
    /// Packed uint list under key 0x0A; values up to 127 take one byte each inside the block.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"boxes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Options = global::ProtoBuf.MemberSerializationOptions.Packed)]
    public scg::List<uint> boxes
    {
      get { return _boxes; }
    }
      
    /// <summary>
    /// The message lists on tags 2, 3 and 5 use keys 0x12, 0x1A and 0x2A.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"sceneStars", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<NGTSceneStar> sceneStars
    {
      get { return _sceneStars; }
    }
      
    [global::ProtoBuf.ProtoMember(3, Name=@"sceneResetInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<NGTSceneReset> sceneResetInfo
    {
      get { return _sceneResetInfo; }
    }
      
    /// <summary>
    /// Also packed, on tag 4 with key 0x22, and independent of boxes even though both hold uints.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name=@"passChapters", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Options = global::ProtoBuf.MemberSerializationOptions.Packed)]
    public scg::List<uint> passChapters
    {
      get { return _passChapters; }
    }
      
    [global::ProtoBuf.ProtoMember(5, Name=@"curChapters", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<NGTChapRecord> curChapters
    {
      get { return _curChapters; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One uint on tag 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckCimeliaFusion")]
  public class NGAckCimeliaFusion : pb::IExtensible {
    private uint _fusion = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"fusion", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint fusion
    {
      get { return _fusion; }
      set { _fusion = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// The previous class's shape plus a repeated IdCount on tag 2, so bytes from that class decode
  /// here with an empty rwdlist.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckCimeliaOpenBox")]
  public class NGAckCimeliaOpenBox : pb::IExtensible {
    private uint _fusion = default(uint);
    /// <summary>
    /// Never null.
    /// </summary>
    private readonly scg::List<IdCount> _rwdlist = new scg::List<IdCount>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"fusion", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint fusion
    {
      get { return _fusion; }
      set { _fusion = value; }
    }
    [global::ProtoBuf.ProtoMember(2, Name=@"rwdlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<IdCount> rwdlist
    {
      get { return _rwdlist; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Three uints on tags 1 to 3.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckCimeliaUpgrade")]
  public class NGAckCimeliaUpgrade : pb::IExtensible {
    private uint _rbkfusion = default(uint);
    private uint _cmuuid = default(uint);
    private uint _newgradelv = default(uint);
    /// <summary>
    /// rbkfusion, cmuuid and newgradelv are independent optional uints, and none is validated here.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rbkfusion", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint rbkfusion
    {
      get { return _rbkfusion; }
      set { _rbkfusion = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"cmuuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint cmuuid
    {
      get { return _cmuuid; }
      set { _cmuuid = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"newgradelv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint newgradelv
    {
      get { return _newgradelv; }
      set { _newgradelv = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// byCityId is an int here, while LFReqBuyAlive types its byCityId as a byte; both are varints on
  /// tag 1, and values 0 to 255 encode identically in either.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckCityChange")]
  public class NGAckCityChange : pb::IExtensible {
    private int _byCityId = default(int);
    private uint _byStepAfter = default(uint);
    private uint _byStepBefore = default(uint);
    private uint _byType = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"byCityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int byCityId
    {
      get { return _byCityId; }
      set { _byCityId = value; }
    }
    /// <summary>
    /// byStepAfter on tag 2 comes before byStepBefore on tag 3; peers match them by these numbers,
    /// so keep the numbers when editing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"byStepAfter", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint byStepAfter
    {
      get { return _byStepAfter; }
      set { _byStepAfter = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"byStepBefore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint byStepBefore
    {
      get { return _byStepBefore; }
      set { _byStepBefore = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"byType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint byType
    {
      get { return _byType; }
      set { _byType = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Fifteen scalar fields on tags 1 to 15. Each key fits in one byte, because a key is the tag
  /// times 8 plus the wire type and 15 times 8 is 120; a sixteenth tag would need a two-byte key.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckCityInfo")]
  public class NGAckCityInfo : pb::IExtensible {
    /// <summary>
    /// Each of the fifteen backing fields starts at its type's default, which is also what an
    /// absent tag leaves in place.
    /// </summary>
    private byte _byCityId = default(byte);
    private uint _dwCountDown = default(uint);
    private uint _dwLeagueRank = default(uint);
    private uint _dwUserRank = default(uint);
    private uint _dwCurrentHp = default(uint);
    private uint _dwHpMax = default(uint);
    private uint _propDebuff = default(uint);
    private uint _byAttackOrDefend = default(uint);
    private uint _dwAttackNum = default(uint);
    private uint _dwDefendNum = default(uint);
    private uint _dwGateHp = default(uint);
    private uint _dwGateHpMax = default(uint);
    private uint _dwNextAttackCountDown = default(uint);
    private byte _byCityStep = default(byte);
    private uint _dwGateMonsterId = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"byCityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte byCityId
    {
      get { return _byCityId; }
      set { _byCityId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dwCountDown", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwCountDown
    {
      get { return _dwCountDown; }
      set { _dwCountDown = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dwLeagueRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwLeagueRank
    {
      get { return _dwLeagueRank; }
      set { _dwLeagueRank = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"dwUserRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwUserRank
    {
      get { return _dwUserRank; }
      set { _dwUserRank = value; }
    }
    /// <summary>
    /// dwCurrentHp and dwHpMax are separate tags, and nothing here keeps one at or below the other;
    /// code dividing by dwHpMax has to handle 0, which is also what an absent field decodes to.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"dwCurrentHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwCurrentHp
    {
      get { return _dwCurrentHp; }
      set { _dwCurrentHp = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"dwHpMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwHpMax
    {
      get { return _dwHpMax; }
      set { _dwHpMax = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"propDebuff", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint propDebuff
    {
      get { return _propDebuff; }
      set { _propDebuff = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"byAttackOrDefend", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint byAttackOrDefend
    {
      get { return _byAttackOrDefend; }
      set { _byAttackOrDefend = value; }
    }
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"dwAttackNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwAttackNum
    {
      get { return _dwAttackNum; }
      set { _dwAttackNum = value; }
    }
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"dwDefendNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwDefendNum
    {
      get { return _dwDefendNum; }
      set { _dwDefendNum = value; }
    }
    /// <summary>
    /// The gate pair on tags 11 and 12 follows the same rule as the hp pair above: each value is
    /// optional and independent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"dwGateHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwGateHp
    {
      get { return _dwGateHp; }
      set { _dwGateHp = value; }
    }
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"dwGateHpMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwGateHpMax
    {
      get { return _dwGateHpMax; }
      set { _dwGateHpMax = value; }
    }
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"dwNextAttackCountDown", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwNextAttackCountDown
    {
      get { return _dwNextAttackCountDown; }
      set { _dwNextAttackCountDown = value; }
    }
    /// <summary>
    /// Byte-typed like byCityId on tag 1, but still a varint on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"byCityStep", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(byte))]
    public byte byCityStep
    {
      get { return _byCityStep; }
      set { _byCityStep = value; }
    }
    /// <summary>
    /// Tag 15, key 0x78, the highest tag in this file.
    /// </summary>
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"dwGateMonsterId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dwGateMonsterId
    {
      get { return _dwGateMonsterId; }
      set { _dwGateMonsterId = value; }
    }
    private pb::IExtension extensionObject;
    /// <summary>
    /// The extension helper is the only method in the class; everything else is field access.
    /// </summary>
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Two uints, stars on tag 1 and spotid on tag 2; a stars value of 0 is not sent.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckCommitCommPveBattle")]
  public class NGAckCommitCommPveBattle : pb::IExtensible {
    private uint _stars = default(uint);
    private uint _spotid = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"stars", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint stars
    {
      get { return _stars; }
      set { _stars = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"spotid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint spotid
    {
      get { return _spotid; }
      set { _spotid = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
