/*
 * One row of the Shopturn table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  [Serializable, ProtoContract(Name=@"Shopturn")]
  public class Shopturn : IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private int _OpenLv;
    [ProtoMember(2, IsRequired = true, Name=@"OpenLv", DataFormat = DataFormat.TwosComplement)]
    public int OpenLv
    {
      get { return _OpenLv; }
      set { _OpenLv = value; }
    }
    private int _ShopID;
    [ProtoMember(3, IsRequired = true, Name=@"ShopID", DataFormat = DataFormat.TwosComplement)]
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
