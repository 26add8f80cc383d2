/*
 * One row of the relics table as a protobuf-net contract.
 * DBStore keys the rows by RelicsId, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  /// <summary>
  /// The contract name is the lowercase "relics", the same as the class name, and each tag below,
  /// not the property name, identifies a member in the binary data.
  /// </summary>
  [Serializable, ProtoContract(Name=@"relics")]
  public class relics : IExtensible
  {
    private int _RelicsId;
    /// <summary>
    /// The key member here is named RelicsId rather than ID, and it sits at tag 1 like the ID of
    /// the other tables; being required, it is written even when it is 0.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name=@"RelicsId", DataFormat = DataFormat.TwosComplement)]
    public int RelicsId
    {
      get { return _RelicsId; }
      set { _RelicsId = value; }
    }
    private int _AdvanceMax;
    /// <summary>
    /// AdvanceMax and LevelMax at tag 7 are two separate caps; this class only stores them and does
    /// not compare any value against them.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name=@"AdvanceMax", DataFormat = DataFormat.TwosComplement)]
    public int AdvanceMax
    {
      get { return _AdvanceMax; }
      set { _AdvanceMax = value; }
    }
    private readonly List<IDCount> _Cost = new List<IDCount>();
    /// <summary>
    /// Cost at tag 3 and ItemCost at tag 6 are separate IDCount lists; both are readonly instances
    /// that protobuf-net fills by appending, so each is empty rather than null when a row has no
    /// entries.
    /// </summary>
    [ProtoMember(3, Name=@"Cost", DataFormat = DataFormat.Default)]
    public List<IDCount> Cost
    {
      get { return _Cost; }
    }
  
    private readonly List<int> _Elements = new List<int>();
    /// <summary>
    /// Without IsPacked, each int of Elements is written under its own tag 4; the order of the list
    /// is kept.
    /// </summary>
    [ProtoMember(4, Name=@"Elements", DataFormat = DataFormat.TwosComplement)]
    public List<int> Elements
    {
      get { return _Elements; }
    }
  
    private int _GetExp;
    /// <summary>
    /// A required varint, written even when it is 0.
    /// </summary>
    [ProtoMember(5, IsRequired = true, Name=@"GetExp", DataFormat = DataFormat.TwosComplement)]
    public int GetExp
    {
      get { return _GetExp; }
      set { _GetExp = value; }
    }
    private readonly List<IDCount> _ItemCost = new List<IDCount>();
    [ProtoMember(6, Name=@"ItemCost", DataFormat = DataFormat.Default)]
    public List<IDCount> ItemCost
    {
      get { return _ItemCost; }
    }
  
    private int _LevelMax;
    [ProtoMember(7, IsRequired = true, Name=@"LevelMax", DataFormat = DataFormat.TwosComplement)]
    public int LevelMax
    {
      get { return _LevelMax; }
      set { _LevelMax = value; }
    }
    private string _RelicsAvatar;
    /// <summary>
    /// RelicsAvatar and RelicsIcon are length-prefixed UTF-8 strings; nothing here checks their
    /// contents.
    /// </summary>
    [ProtoMember(8, IsRequired = true, Name=@"RelicsAvatar", DataFormat = DataFormat.Default)]
    public string RelicsAvatar
    {
      get { return _RelicsAvatar; }
      set { _RelicsAvatar = value; }
    }
    private string _RelicsIcon;
    [ProtoMember(9, IsRequired = true, Name=@"RelicsIcon", DataFormat = DataFormat.Default)]
    public string RelicsIcon
    {
      get { return _RelicsIcon; }
      set { _RelicsIcon = value; }
    }
    private readonly List<int> _RelicsLevel = new List<int>();
    /// <summary>
    /// RelicsLevel is a list of ints, separate from the scalar LevelMax; this class does not tie
    /// its length to that cap.
    /// </summary>
    [ProtoMember(10, Name=@"RelicsLevel", DataFormat = DataFormat.TwosComplement)]
    public List<int> RelicsLevel
    {
      get { return _RelicsLevel; }
    }
  
    private string _RelicsShowName;
    [ProtoMember(11, IsRequired = true, Name=@"RelicsShowName", DataFormat = DataFormat.Default)]
    public string RelicsShowName
    {
      get { return _RelicsShowName; }
      set { _RelicsShowName = value; }
    }
    private string _RelicsStory;
    [ProtoMember(12, IsRequired = true, Name=@"RelicsStory", DataFormat = DataFormat.Default)]
    public string RelicsStory
    {
      get { return _RelicsStory; }
      set { _RelicsStory = value; }
    }
    private int _ShowOrder;
    /// <summary>
    /// ShowOrder is only stored here; any sorting by it is left to the code that reads these rows.
    /// </summary>
    [ProtoMember(13, IsRequired = true, Name=@"ShowOrder", DataFormat = DataFormat.TwosComplement)]
    public int ShowOrder
    {
      get { return _ShowOrder; }
      set { _ShowOrder = value; }
    }
    private int _UnlockType;
    [ProtoMember(14, IsRequired = true, Name=@"UnlockType", DataFormat = DataFormat.TwosComplement)]
    public int UnlockType
    {
      get { return _UnlockType; }
      set { _UnlockType = value; }
    }
    private string _UpgradeReward;
    /// <summary>
    /// UpgradeReward is a plain string, unlike the IDCount lists above, so whatever structure it
    /// carries has to be read from it by its users.
    /// </summary>
    [ProtoMember(15, IsRequired = true, Name=@"UpgradeReward", DataFormat = DataFormat.Default)]
    public string UpgradeReward
    {
      get { return _UpgradeReward; }
      set { _UpgradeReward = value; }
    }
    private IExtension extensionObject;
    /// <summary>
    /// Starts null and is created lazily by Extensible.GetExtensionObject only when createIfMissing
    /// is true.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
