/*
 * Describes one task row for protobuf-net, with properties mapped to fixed wire tags 1 to 12.
 * Scalar ints and strings carry IsRequired, so they are written even when zero or empty. The
 * NextTask and Parameters int lists and the RewardNum and RewardItem IDCount lists are written
 * only when they hold entries. Fields with tags not declared here are kept in the extension object
 * so a round trip does not drop them.
 */
using System;
using System.Collections.Generic;

namespace SanGuo.DB
{
  [global::ProtoBuf.ProtoContract(Name=@"DailyTask")]
  [global::System.Serializable]
  public class DailyTask : global::ProtoBuf.IExtensible
  {
    private int _TaskID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"TaskID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int TaskID
    {
      get { return _TaskID; }
      set { _TaskID = value; }
    }
    /// <summary>
    /// Not packed, so each id goes out with its own tag and varint; an empty list writes nothing
    /// and reads back as an empty list, never null.
    /// </summary>
    private readonly List<int> _NextTask = new List<int>();
    [global::ProtoBuf.ProtoMember(2, Name=@"NextTask", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> NextTask
    {
      get { return _NextTask; }
    }
  
    private int _TypeID;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"TypeID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int TypeID
    {
      get { return _TypeID; }
      set { _TypeID = value; }
    }
    /// <summary>
    /// TwosComplement writes each value as a plain varint, so a negative parameter takes ten bytes
    /// on the wire while small positive ones take one.
    /// </summary>
    private readonly List<int> _Parameters = new List<int>();
    [global::ProtoBuf.ProtoMember(4, Name=@"Parameters", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> Parameters
    {
      get { return _Parameters; }
    }
  
    private int _TaskType;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"TaskType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int TaskType
    {
      get { return _TaskType; }
      set { _TaskType = value; }
    }
    /// <summary>
    /// The setter stores the string as given; nothing here checks for null or empty text.
    /// </summary>
    private string _TaskIcon;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"TaskIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string TaskIcon
    {
      get { return _TaskIcon; }
      set { _TaskIcon = value; }
    }
    private int _JumpUI;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"JumpUI", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int JumpUI
    {
      get { return _JumpUI; }
      set { _JumpUI = value; }
    }
    private string _TaskTips;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"TaskTips", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string TaskTips
    {
      get { return _TaskTips; }
      set { _TaskTips = value; }
    }
    private string _TaskName;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"TaskName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string TaskName
    {
      get { return _TaskName; }
      set { _TaskName = value; }
    }
    private string _TaskDes;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"TaskDes", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string TaskDes
    {
      get { return _TaskDes; }
      set { _TaskDes = value; }
    }
    /// <summary>
    /// RewardNum and RewardItem share the IDCount element type but use separate tags 11 and 12, so
    /// entries never mix between the two lists on the wire.
    /// </summary>
    private readonly List<IDCount> _RewardNum = new List<IDCount>();
    [global::ProtoBuf.ProtoMember(11, Name=@"RewardNum", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<IDCount> RewardNum
    {
      get { return _RewardNum; }
    }
  
    private readonly List<IDCount> _RewardItem = new List<IDCount>();
    [global::ProtoBuf.ProtoMember(12, Name=@"RewardItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<IDCount> RewardItem
    {
      get { return _RewardItem; }
    }
  
    /// <summary>
    /// Holds unknown tags read from data written with more fields, and writes them back out on
    /// serialization.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
