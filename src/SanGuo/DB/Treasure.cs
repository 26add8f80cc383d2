/*
 * One row of the Treasure table as a protobuf-net contract.
 * DBStore keys the rows by Id, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  [Serializable, ProtoContract(Name=@"Treasure")]
  public class Treasure : IExtensible
  {
    private int _Id;
    [ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = DataFormat.TwosComplement)]
    public int Id
    {
      get { return _Id; }
      set { _Id = value; }
    }
    private int _UpgradeId;
    [ProtoMember(2, IsRequired = true, Name=@"UpgradeId", DataFormat = DataFormat.TwosComplement)]
    public int UpgradeId
    {
      get { return _UpgradeId; }
      set { _UpgradeId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
