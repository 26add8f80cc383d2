/*
 * One row of the TravelGroupShow table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  [Serializable, ProtoContract(Name=@"TravelGroupShow")]
  public class TravelGroupShow : IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private string _NameLang;
    [ProtoMember(2, IsRequired = true, Name=@"NameLang", DataFormat = DataFormat.Default)]
    public string NameLang
    {
      get { return _NameLang; }
      set { _NameLang = value; }
    }
    private string _SceneId;
    [ProtoMember(3, IsRequired = true, Name=@"SceneId", DataFormat = DataFormat.Default)]
    public string SceneId
    {
      get { return _SceneId; }
      set { _SceneId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
