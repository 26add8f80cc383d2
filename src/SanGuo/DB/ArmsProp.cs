/*
 * Holds one army property row for protobuf-net: id, property id and level as required integers, a
 * list of IDCount entries under tag 4 and a list of skill integers under tag 5.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;

  [Serializable, ProtoContract(Name=@"ArmsProp")]
  public class ArmsProp : IExtensible
  {
    private int _Id;
    [ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = DataFormat.TwosComplement)]
    public int Id
    {
      get { return _Id; }
      set { _Id = value; }
    }
    private int _PropID;
    [ProtoMember(2, IsRequired = true, Name=@"PropID", DataFormat = DataFormat.TwosComplement)]
    public int PropID
    {
      get { return _PropID; }
      set { _PropID = value; }
    }
    private int _Level;
    [ProtoMember(3, IsRequired = true, Name=@"Level", DataFormat = DataFormat.TwosComplement)]
    public int Level
    {
      get { return _Level; }
      set { _Level = value; }
    }
    private readonly List<IDCount> _Prop = new List<IDCount>();
    [ProtoMember(4, Name=@"Prop", DataFormat = DataFormat.Default)]
    public List<IDCount> Prop
    {
      get { return _Prop; }
    }
  
    private readonly List<int> _ArmsSkill = new List<int>();
    /// <summary>
    /// The list is not packed, so each skill is written as its own tag and varint. Three skills
    /// yield three fields with tag 5, and reading appends them in order.
    /// </summary>
    [ProtoMember(5, Name=@"ArmsSkill", DataFormat = DataFormat.TwosComplement)]
    public List<int> ArmsSkill
    {
      get { return _ArmsSkill; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
