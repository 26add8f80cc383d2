/*
 * One row of the CampThrough table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  [Serializable, ProtoContract(Name=@"CampThrough")]
  public class CampThrough : IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private int _FlopExpend;
    [ProtoMember(2, IsRequired = true, Name=@"FlopExpend", DataFormat = DataFormat.TwosComplement)]
    public int FlopExpend
    {
      get { return _FlopExpend; }
      set { _FlopExpend = value; }
    }
    private int _NextCustomsID;
    [ProtoMember(3, IsRequired = true, Name=@"NextCustomsID", DataFormat = DataFormat.TwosComplement)]
    public int NextCustomsID
    {
      get { return _NextCustomsID; }
      set { _NextCustomsID = value; }
    }
    private int _ThroughID;
    [ProtoMember(4, IsRequired = true, Name=@"ThroughID", DataFormat = DataFormat.TwosComplement)]
    public int ThroughID
    {
      get { return _ThroughID; }
      set { _ThroughID = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
