/*
 * One row of the Mysticshop table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  [Serializable, ProtoContract(Name=@"Mysticshop")]
  public class Mysticshop : IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private readonly List<int> _CostValue = new List<int>();
    [ProtoMember(2, Name=@"CostValue", DataFormat = DataFormat.TwosComplement)]
    public List<int> CostValue
    {
      get { return _CostValue; }
    }
    private int _Count;
    [ProtoMember(3, IsRequired = true, Name=@"Count", DataFormat = DataFormat.TwosComplement)]
    public int Count
    {
      get { return _Count; }
      set { _Count = value; }
    }
    private int _ShopItemID;
    [ProtoMember(4, IsRequired = true, Name=@"ShopItemID", DataFormat = DataFormat.TwosComplement)]
    public int ShopItemID
    {
      get { return _ShopItemID; }
      set { _ShopItemID = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
