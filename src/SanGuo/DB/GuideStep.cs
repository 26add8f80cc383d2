/*
 * One row of the GuideStep table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  [Serializable, ProtoContract(Name=@"GuideStep")]
  public class GuideStep : IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private int _Force;
    [ProtoMember(2, IsRequired = true, Name=@"Force", DataFormat = DataFormat.TwosComplement)]
    public int Force
    {
      get { return _Force; }
      set { _Force = value; }
    }
    private int _OpenLV;
    [ProtoMember(3, IsRequired = true, Name=@"OpenLV", DataFormat = DataFormat.TwosComplement)]
    public int OpenLV
    {
      get { return _OpenLV; }
      set { _OpenLV = value; }
    }
    private readonly List<int> _SubStep = new List<int>();
    [ProtoMember(4, Name=@"SubStep", DataFormat = DataFormat.TwosComplement)]
    public List<int> SubStep
    {
      get { return _SubStep; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
