/*
 * One row of the StaminaReward table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  [Serializable, ProtoContract(Name=@"StaminaReward")]
  public class StaminaReward : IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private readonly List<int> _Level = new List<int>();
    [ProtoMember(2, Name=@"Level", DataFormat = DataFormat.TwosComplement)]
    public List<int> Level
    {
      get { return _Level; }
    }
  
    private readonly List<int> _LuckyValue = new List<int>();
    [ProtoMember(3, Name=@"LuckyValue", DataFormat = DataFormat.TwosComplement)]
    public List<int> LuckyValue
    {
      get { return _LuckyValue; }
    }
  
    private readonly List<IDCount> _ShowItemBoxID = new List<IDCount>();
    [ProtoMember(4, Name=@"ShowItemBoxID", DataFormat = DataFormat.Default)]
    public List<IDCount> ShowItemBoxID
    {
      get { return _ShowItemBoxID; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
