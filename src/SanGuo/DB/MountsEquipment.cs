/*
 * One row of the MountsEquipment table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  [Serializable, ProtoContract(Name=@"MountsEquipment")]
  public class MountsEquipment : IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private int _ItemID;
    [ProtoMember(2, IsRequired = true, Name=@"ItemID", DataFormat = DataFormat.TwosComplement)]
    public int ItemID
    {
      get { return _ItemID; }
      set { _ItemID = value; }
    }
    private readonly List<IDCount> _Prop = new List<IDCount>();
    [ProtoMember(3, Name=@"Prop", DataFormat = DataFormat.Default)]
    public List<IDCount> Prop
    {
      get { return _Prop; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
