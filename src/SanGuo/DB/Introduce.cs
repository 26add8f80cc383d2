/*
 * One row of the Introduce table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  [Serializable, ProtoContract(Name=@"Introduce")]
  public class Introduce : IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private int _GuideID;
    [ProtoMember(2, IsRequired = true, Name=@"GuideID", DataFormat = DataFormat.TwosComplement)]
    public int GuideID
    {
      get { return _GuideID; }
      set { _GuideID = value; }
    }
    private int _Index;
    [ProtoMember(3, IsRequired = true, Name=@"Index", DataFormat = DataFormat.TwosComplement)]
    public int Index
    {
      get { return _Index; }
      set { _Index = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
