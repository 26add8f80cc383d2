/*
 * One row of the FightGuide table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  /// <summary>
  /// Holds one FightGuide row for protobuf-net. Each property is tied to a fixed wire tag: the
  /// serializer sets scalars through their setters and fills the two lists through their getters.
  /// After ID, the tags follow the member names in alphabetical order. The wire carries only the
  /// numbers, so a renamed member must keep its tag.
  /// </summary>
  [Serializable, ProtoContract(Name=@"FightGuide")]
  public class FightGuide : IExtensible
  {
    private int _ID;
    /// <summary>
    /// IsRequired writes ID even when it is 0. TwosComplement stores it as a plain varint, so a
    /// negative ID takes ten bytes.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private int _Click;
    [ProtoMember(2, IsRequired = true, Name=@"Click", DataFormat = DataFormat.TwosComplement)]
    public int Click
    {
      get { return _Click; }
      set { _Click = value; }
    }
    private int _FightSetID;
    [ProtoMember(3, IsRequired = true, Name=@"FightSetID", DataFormat = DataFormat.TwosComplement)]
    public int FightSetID
    {
      get { return _FightSetID; }
      set { _FightSetID = value; }
    }
    private int _GuideType;
    [ProtoMember(4, IsRequired = true, Name=@"GuideType", DataFormat = DataFormat.TwosComplement)]
    public int GuideType
    {
      get { return _GuideType; }
      set { _GuideType = value; }
    }
    /// <summary>
    /// This list has no setter, so protobuf-net appends decoded items to the existing list. It is
    /// not packed, so each element goes out under tag 5 on its own.
    /// </summary>
    private readonly List<IDCount> _HeroIcon = new List<IDCount>();
    [ProtoMember(5, Name=@"HeroIcon", DataFormat = DataFormat.Default)]
    public List<IDCount> HeroIcon
    {
      get { return _HeroIcon; }
    }
  
    private int _Loop;
    [ProtoMember(6, IsRequired = true, Name=@"Loop", DataFormat = DataFormat.TwosComplement)]
    public int Loop
    {
      get { return _Loop; }
      set { _Loop = value; }
    }
    private int _Order;
    [ProtoMember(7, IsRequired = true, Name=@"Order", DataFormat = DataFormat.TwosComplement)]
    public int Order
    {
      get { return _Order; }
      set { _Order = value; }
    }
    private int _Para1;
    [ProtoMember(8, IsRequired = true, Name=@"Para1", DataFormat = DataFormat.TwosComplement)]
    public int Para1
    {
      get { return _Para1; }
      set { _Para1 = value; }
    }
    private readonly List<string> _Talk = new List<string>();
    [ProtoMember(9, Name=@"Talk", DataFormat = DataFormat.Default)]
    public List<string> Talk
    {
      get { return _Talk; }
    }
  
    /// <summary>
    /// Extensible.GetExtensionObject creates the store only when createIfMissing is true. The
    /// explicit interface implementation keeps it off FightGuide's public members.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
