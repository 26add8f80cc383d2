/*
 * One row of the VipGift table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  [Serializable, ProtoContract(Name=@"VipGift")]
  public class VipGift : IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private int _DailyGiftID;
    [ProtoMember(2, IsRequired = true, Name=@"DailyGiftID", DataFormat = DataFormat.TwosComplement)]
    public int DailyGiftID
    {
      get { return _DailyGiftID; }
      set { _DailyGiftID = value; }
    }
    private int _FreeGiftID;
    [ProtoMember(3, IsRequired = true, Name=@"FreeGiftID", DataFormat = DataFormat.TwosComplement)]
    public int FreeGiftID
    {
      get { return _FreeGiftID; }
      set { _FreeGiftID = value; }
    }
    private int _ShopID;
    [ProtoMember(4, IsRequired = true, Name=@"ShopID", DataFormat = DataFormat.TwosComplement)]
    public int ShopID
    {
      get { return _ShopID; }
      set { _ShopID = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
