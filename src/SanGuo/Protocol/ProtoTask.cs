/*
 * protobuf-net message bodies for task lists, task rewards and a shop keyed by day. Several
 * messages reuse shared element types: NGTTaskItem for task lists, IdCount for granted items and
 * NGTBuyDay for purchase records, so changing one of those types changes every message that holds
 * it. The requests carry one optional uint (taskID, day or level) that is left off the wire when
 * it is 0. NGAckTaskReward and NGAckASevenDayTaskBox repeat that key next to the items they
 * return.
 */
#pragma warning disable 1591, 0612
// Messages of TaskProxy: main and daily tasks, the seven-day tasks and shop, the activity seven-day tasks
using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
namespace SanGuo.Protocol {
  
  /// <summary>
  /// Holds only a repeated NGTTaskItem field at tag 1; NGAckDailyTasks has the identical layout, so
  /// the same bytes parse as either type.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckTaskList")]
  public class NGAckTaskList : pb::IExtensible {
    private readonly scg::List<NGTTaskItem> _tasks = new scg::List<NGTTaskItem>();
    [global::ProtoBuf.ProtoMember(1, Name=@"tasks", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<NGTTaskItem> tasks
    {
      get { return _tasks; }
    }
  
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqTaskReward")]
  public class NGReqTaskReward : pb::IExtensible {
    /// <summary>
    /// A taskID of 0 equals the DefaultValue and is not serialised, so the request body is empty
    /// and the reader sees 0 again.
    /// </summary>
    private uint _taskID = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"taskID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint taskID
    {
      get { return _taskID; }
      set { _taskID = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Tag 1 repeats the taskID and tag 2 lists the IdCount items as sub-messages; with no items the
  /// list stays empty rather than null.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckTaskReward")]
  public class NGAckTaskReward : pb::IExtensible {
    private uint _taskID = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"taskID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint taskID
    {
      get { return _taskID; }
      set { _taskID = value; }
    }
    private readonly scg::List<IdCount> _items = new scg::List<IdCount>();
    [global::ProtoBuf.ProtoMember(2, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<IdCount> items
    {
      get { return _items; }
    }
  
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckDailyTasks")]
  public class NGAckDailyTasks : pb::IExtensible {
    private readonly scg::List<NGTTaskItem> _tasks = new scg::List<NGTTaskItem>();
    [global::ProtoBuf.ProtoMember(1, Name=@"tasks", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<NGTTaskItem> tasks
    {
      get { return _tasks; }
    }
  
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckSevenDayTasks")]
  public class NGAckSevenDayTasks : pb::IExtensible {
    /// <summary>
    /// left_time and today are uints, so a reader never receives a negative value, and both read as
    /// 0 when absent. With left_time = 86400 the varint is three bytes (0x80 0xA3 0x05) after the
    /// key 0x08.
    /// </summary>
    private uint _left_time = default(uint);
    private uint _today = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint left_time
    {
      get { return _left_time; }
      set { _left_time = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"today", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint today
    {
      get { return _today; }
      set { _today = value; }
    }
    /// <summary>
    /// haveBuyDay at tag 3 uses the same NGTBuyDay element as tag 1 of NGAckBuySevenDayShop, so
    /// records in a purchase reply have the same type as the ones listed here, even though they sit
    /// under different tag numbers.
    /// </summary>
    private readonly scg::List<NGTBuyDay> _haveBuyDay = new scg::List<NGTBuyDay>();
    [global::ProtoBuf.ProtoMember(3, Name=@"haveBuyDay", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<NGTBuyDay> haveBuyDay
    {
      get { return _haveBuyDay; }
    }
  
    private readonly scg::List<NGTTaskItem> _tasks = new scg::List<NGTTaskItem>();
    [global::ProtoBuf.ProtoMember(4, Name=@"tasks", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<NGTTaskItem> tasks
    {
      get { return _tasks; }
    }
  
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A day of 0 is omitted, as taskID is in NGReqTaskReward, so zero cannot be sent as a value
  /// distinct from an absent field.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqBuySevenDayShop")]
  public class NGReqBuySevenDayShop : pb::IExtensible {
    private uint _day = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint day
    {
      get { return _day; }
      set { _day = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Returns only the purchase list with no day field, so the reply itself does not say which day
  /// the request named.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckBuySevenDayShop")]
  public class NGAckBuySevenDayShop : pb::IExtensible {
    private readonly scg::List<NGTBuyDay> _haveBuyDay = new scg::List<NGTBuyDay>();
    [global::ProtoBuf.ProtoMember(1, Name=@"haveBuyDay", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<NGTBuyDay> haveBuyDay
    {
      get { return _haveBuyDay; }
    }
  
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Element type of boxRewards: a uint level at tag 1 plus its own IdCount list at tag 2, with
  /// each box written as a nested length-delimited sub-message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGTASevenTaskBox")]
  public class NGTASevenTaskBox : pb::IExtensible {
    private uint _level = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint level
    {
      get { return _level; }
      set { _level = value; }
    }
    private readonly scg::List<IdCount> _rewards = new scg::List<IdCount>();
    [global::ProtoBuf.ProtoMember(2, Name=@"rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<IdCount> rewards
    {
      get { return _rewards; }
    }
  
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Four scalars at tags 1 to 4 are followed by four lists at tags 5 to 8. curYuanBao and
  /// totalYuanBao are independent uints, and nothing here keeps one at or below the other.
  /// qianJinState is signed, so a negative state costs ten bytes on the wire.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckASevenDayTasks")]
  public class NGAckASevenDayTasks : pb::IExtensible {
    private uint _left_time = default(uint);
    private uint _curYuanBao = default(uint);
    private uint _totalYuanBao = default(uint);
    private int _qianJinState = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint left_time
    {
      get { return _left_time; }
      set { _left_time = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"curYuanBao", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint curYuanBao
    {
      get { return _curYuanBao; }
      set { _curYuanBao = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"totalYuanBao", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint totalYuanBao
    {
      get { return _totalYuanBao; }
      set { _totalYuanBao = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"qianJinState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int qianJinState
    {
      get { return _qianJinState; }
      set { _qianJinState = value; }
    }
    /// <summary>
    /// qianJinRewards and taskBoxs both hold IdCount, so the same item-pair handling serves either
    /// list.
    /// </summary>
    private readonly scg::List<IdCount> _qianJinRewards = new scg::List<IdCount>();
    [global::ProtoBuf.ProtoMember(5, Name=@"qianJinRewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<IdCount> qianJinRewards
    {
      get { return _qianJinRewards; }
    }
  
    /// <summary>
    /// taskBoxs holds plain IdCount pairs, while boxRewards at tag 8 holds NGTASevenTaskBox entries
    /// with a level and nested rewards; the two lists are filled independently and the class does
    /// not link their entries.
    /// </summary>
    private readonly scg::List<IdCount> _taskBoxs = new scg::List<IdCount>();
    [global::ProtoBuf.ProtoMember(6, Name=@"taskBoxs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<IdCount> taskBoxs
    {
      get { return _taskBoxs; }
    }
  
    private readonly scg::List<NGTTaskItem> _tasks = new scg::List<NGTTaskItem>();
    [global::ProtoBuf.ProtoMember(7, Name=@"tasks", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<NGTTaskItem> tasks
    {
      get { return _tasks; }
    }
  
    private readonly scg::List<NGTASevenTaskBox> _boxRewards = new scg::List<NGTASevenTaskBox>();
    [global::ProtoBuf.ProtoMember(8, Name=@"boxRewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<NGTASevenTaskBox> boxRewards
    {
      get { return _boxRewards; }
    }
  
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Asks by level at tag 1, and a level of 0 is omitted; NGAckASevenDayTaskBox returns that level
  /// together with the granted items.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGReqASevenDayTaskBox")]
  public class NGReqASevenDayTaskBox : pb::IExtensible {
    private uint _level = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint level
    {
      get { return _level; }
      set { _level = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckASevenDayTaskBox")]
  public class NGAckASevenDayTaskBox : pb::IExtensible {
    private uint _level = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint level
    {
      get { return _level; }
      set { _level = value; }
    }
    private readonly scg::List<IdCount> _items = new scg::List<IdCount>();
    /// <summary>
    /// Items decoded from tag 2 are appended in wire order, duplicates included; an empty list
    /// writes no tag-2 entries.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<IdCount> items
    {
      get { return _items; }
    }
  
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries qianJinState at tag 1 and IdCount items at tag 2; qianJinState has the same signed int
  /// type as tag 4 of NGAckASevenDayTasks, so a reader can store it into that field without
  /// conversion.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NGAckASevenDayTaskQianJin")]
  public class NGAckASevenDayTaskQianJin : pb::IExtensible {
    private int _qianJinState = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"qianJinState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int qianJinState
    {
      get { return _qianJinState; }
      set { _qianJinState = value; }
    }
    private readonly scg::List<IdCount> _items = new scg::List<IdCount>();
    [global::ProtoBuf.ProtoMember(2, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<IdCount> items
    {
      get { return _items; }
    }
  
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
