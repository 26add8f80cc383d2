/*
 * One row of the LoadingHero table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  [Serializable, ProtoContract(Name=@"LoadingHero")]
  public class LoadingHero : IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private int _HeroID;
    [ProtoMember(2, IsRequired = true, Name=@"HeroID", DataFormat = DataFormat.TwosComplement)]
    public int HeroID
    {
      get { return _HeroID; }
      set { _HeroID = value; }
    }
    private int _Rate;
    [ProtoMember(3, IsRequired = true, Name=@"Rate", DataFormat = DataFormat.TwosComplement)]
    public int Rate
    {
      get { return _Rate; }
      set { _Rate = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
