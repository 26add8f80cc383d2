/*
 * Describes one quest row with a TaskID, the IDs of following tasks, a role level, a type id,
 * integer parameters, type and class codes, UI jump settings, display texts, two lists of IDCount
 * rewards, and the integers MainTask, RankID and Weightnum. Every field is a protobuf-net member
 * numbered 1 to 18. Required scalars are always written, and repeated fields are appended into
 * readonly lists that exist from construction. The class holds no logic of its own, so any link
 * between TaskID and NextTask or TypeID is resolved outside it. Unknown wire fields are kept in
 * the extension buffer.
 */
namespace SanGuo.DB
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Task")]
  public class Task : global::ProtoBuf.IExtensible
  {
    public Task() {}
    
    private int _TaskID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"TaskID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int TaskID
    {
      get { return _TaskID; }
      set { _TaskID = value; }
    }
    /// <summary>
    /// Several follow-up task IDs can be listed. An empty list is written as nothing, and nothing
    /// here checks that the IDs exist or that they avoid cycles.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _NextTask = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(2, Name=@"NextTask", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> NextTask
    {
      get { return _NextTask; }
    }

    /// <summary>
    /// A required varint, so a level of 0 is still written explicitly, not left off as a default.
    /// </summary>
    private int _RoleLevel;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"RoleLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RoleLevel
    {
      get { return _RoleLevel; }
      set { _RoleLevel = value; }
    }
    private int _TypeID;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"TypeID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int TypeID
    {
      get { return _TypeID; }
      set { _TypeID = value; }
    }
    /// <summary>
    /// The parameters are kept in their serialized order. How many are expected depends on TypeID,
    /// and this class does not check that.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _Parameters = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(5, Name=@"Parameters", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> Parameters
    {
      get { return _Parameters; }
    }

    private int _TaskType;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"TaskType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int TaskType
    {
      get { return _TaskType; }
      set { _TaskType = value; }
    }
    private string _TaskIcon;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"TaskIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string TaskIcon
    {
      get { return _TaskIcon; }
      set { _TaskIcon = value; }
    }
    /// <summary>
    /// JumpUI is an int code and JumpUIValue is a separate string. The class does not tie the two
    /// together, so either one can be set without the other.
    /// </summary>
    private int _JumpUI;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"JumpUI", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int JumpUI
    {
      get { return _JumpUI; }
      set { _JumpUI = value; }
    }
    private string _JumpUIValue;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"JumpUIValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string JumpUIValue
    {
      get { return _JumpUIValue; }
      set { _JumpUIValue = value; }
    }
    private string _TaskTips;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"TaskTips", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string TaskTips
    {
      get { return _TaskTips; }
      set { _TaskTips = value; }
    }
    private string _TaskName;
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"TaskName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string TaskName
    {
      get { return _TaskName; }
      set { _TaskName = value; }
    }
    private string _TaskDes;
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"TaskDes", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string TaskDes
    {
      get { return _TaskDes; }
      set { _TaskDes = value; }
    }
    /// <summary>
    /// Both reward lists are repeated nested messages under tags 13 and 14. Nothing here keeps
    /// their lengths equal or pairs their entries by index.
    /// </summary>
    private readonly global::System.Collections.Generic.List<IDCount> _RewardNum = new global::System.Collections.Generic.List<IDCount>();
    [global::ProtoBuf.ProtoMember(13, Name=@"RewardNum", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<IDCount> RewardNum
    {
      get { return _RewardNum; }
    }

    private readonly global::System.Collections.Generic.List<IDCount> _RewardItem = new global::System.Collections.Generic.List<IDCount>();
    [global::ProtoBuf.ProtoMember(14, Name=@"RewardItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<IDCount> RewardItem
    {
      get { return _RewardItem; }
    }

    /// <summary>
    /// TaskClass, MainTask and RankID are independent required ints. Changing their field numbers
    /// would make stored rows decode into the wrong property.
    /// </summary>
    private int _TaskClass;
    [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"TaskClass", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int TaskClass
    {
      get { return _TaskClass; }
      set { _TaskClass = value; }
    }
    private int _MainTask;
    [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"MainTask", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int MainTask
    {
      get { return _MainTask; }
      set { _MainTask = value; }
    }
    private int _RankID;
    [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"RankID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RankID
    {
      get { return _RankID; }
      set { _RankID = value; }
    }
    /// <summary>
    /// The last field number is 18, so a new member needs a number that is not already used.
    /// Reusing one would make older data fill the new member.
    /// </summary>
    private int _Weightnum;
    [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name=@"Weightnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Weightnum
    {
      get { return _Weightnum; }
      set { _Weightnum = value; }
    }
    /// <summary>
    /// Stores fields that protobuf-net could not map, so a row written by a newer schema keeps them
    /// when it is saved again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
