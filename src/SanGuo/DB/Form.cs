/*
 * One row of the Form table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  [Serializable, ProtoContract(Name=@"Form")]
  public class Form : IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private string _FormLockDescID;
    [ProtoMember(2, IsRequired = true, Name=@"FormLockDescID", DataFormat = DataFormat.Default)]
    public string FormLockDescID
    {
      get { return _FormLockDescID; }
      set { _FormLockDescID = value; }
    }
    private int _FormNum;
    [ProtoMember(3, IsRequired = true, Name=@"FormNum", DataFormat = DataFormat.TwosComplement)]
    public int FormNum
    {
      get { return _FormNum; }
      set { _FormNum = value; }
    }
    private int _RoleLevel;
    [ProtoMember(4, IsRequired = true, Name=@"RoleLevel", DataFormat = DataFormat.TwosComplement)]
    public int RoleLevel
    {
      get { return _RoleLevel; }
      set { _RoleLevel = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
