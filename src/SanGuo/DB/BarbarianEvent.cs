/*
 * One row of the BarbarianEvent table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  [Serializable, ProtoContract(Name=@"BarbarianEvent")]
  public class BarbarianEvent : IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private string _NotOpenEffectDes;
    [ProtoMember(2, IsRequired = true, Name=@"NotOpenEffectDes", DataFormat = DataFormat.Default)]
    public string NotOpenEffectDes
    {
      get { return _NotOpenEffectDes; }
      set { _NotOpenEffectDes = value; }
    }
    private string _OpenEffectDes;
    [ProtoMember(3, IsRequired = true, Name=@"OpenEffectDes", DataFormat = DataFormat.Default)]
    public string OpenEffectDes
    {
      get { return _OpenEffectDes; }
      set { _OpenEffectDes = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
