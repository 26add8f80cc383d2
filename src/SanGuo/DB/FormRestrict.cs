/*
 * One row of the FormRestrict table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  [Serializable, ProtoContract(Name=@"FormRestrict")]
  public class FormRestrict : IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private string _Langrage;
    [ProtoMember(2, IsRequired = true, Name=@"Langrage", DataFormat = DataFormat.Default)]
    public string Langrage
    {
      get { return _Langrage; }
      set { _Langrage = value; }
    }
    private readonly List<IDCount> _Restrict = new List<IDCount>();
    [ProtoMember(3, Name=@"Restrict", DataFormat = DataFormat.Default)]
    public List<IDCount> Restrict
    {
      get { return _Restrict; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
