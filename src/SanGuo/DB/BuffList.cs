/*
 * One row of the BuffList table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  [Serializable, ProtoContract(Name=@"BuffList")]
  public class BuffList : IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private string _BuffDesc;
    [ProtoMember(2, IsRequired = true, Name=@"BuffDesc", DataFormat = DataFormat.Default)]
    public string BuffDesc
    {
      get { return _BuffDesc; }
      set { _BuffDesc = value; }
    }
    private string _BuffIcon;
    [ProtoMember(3, IsRequired = true, Name=@"BuffIcon", DataFormat = DataFormat.Default)]
    public string BuffIcon
    {
      get { return _BuffIcon; }
      set { _BuffIcon = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
