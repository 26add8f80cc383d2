/*
 * One row of the CampMineProduction table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  [Serializable, ProtoContract(Name=@"CampMineProduction")]
  public class CampMineProduction : IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private int _MineType;
    [ProtoMember(2, IsRequired = true, Name=@"MineType", DataFormat = DataFormat.TwosComplement)]
    public int MineType
    {
      get { return _MineType; }
      set { _MineType = value; }
    }
    private int _PlayerLevel;
    [ProtoMember(3, IsRequired = true, Name=@"PlayerLevel", DataFormat = DataFormat.TwosComplement)]
    public int PlayerLevel
    {
      get { return _PlayerLevel; }
      set { _PlayerLevel = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
