/*
 * One row of the Exchange table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  [Serializable, ProtoContract(Name=@"Exchange")]
  public class Exchange : IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private int _CostValue;
    [ProtoMember(2, IsRequired = true, Name=@"CostValue", DataFormat = DataFormat.TwosComplement)]
    public int CostValue
    {
      get { return _CostValue; }
      set { _CostValue = value; }
    }
    private int _Count;
    [ProtoMember(3, IsRequired = true, Name=@"Count", DataFormat = DataFormat.TwosComplement)]
    public int Count
    {
      get { return _Count; }
      set { _Count = value; }
    }
    private int _ShopID;
    [ProtoMember(4, IsRequired = true, Name=@"ShopID", DataFormat = DataFormat.TwosComplement)]
    public int ShopID
    {
      get { return _ShopID; }
      set { _ShopID = value; }
    }
    private int _ShopItemID;
    [ProtoMember(5, IsRequired = true, Name=@"ShopItemID", DataFormat = DataFormat.TwosComplement)]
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
