/*
 * One row of the OfficeType table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  [Serializable, ProtoContract(Name=@"OfficeType")]
  public class OfficeType : IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private int _Type1;
    [ProtoMember(2, IsRequired = true, Name=@"Type1", DataFormat = DataFormat.TwosComplement)]
    public int Type1
    {
      get { return _Type1; }
      set { _Type1 = value; }
    }
    private int _Type2;
    [ProtoMember(3, IsRequired = true, Name=@"Type2", DataFormat = DataFormat.TwosComplement)]
    public int Type2
    {
      get { return _Type2; }
      set { _Type2 = value; }
    }
    private readonly List<int> _HeroJob = new List<int>();
    [ProtoMember(4, Name=@"HeroJob", DataFormat = DataFormat.TwosComplement)]
    public List<int> HeroJob
    {
      get { return _HeroJob; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
