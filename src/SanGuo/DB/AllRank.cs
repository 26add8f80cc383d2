/*
 * One row of the AllRank table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  [Serializable, ProtoContract(Name=@"AllRank")]
  public class AllRank : IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private string _Content;
    [ProtoMember(2, IsRequired = true, Name=@"Content", DataFormat = DataFormat.Default)]
    public string Content
    {
      get { return _Content; }
      set { _Content = value; }
    }
    private string _Icon;
    [ProtoMember(3, IsRequired = true, Name=@"Icon", DataFormat = DataFormat.Default)]
    public string Icon
    {
      get { return _Icon; }
      set { _Icon = value; }
    }
    private string _Sign;
    [ProtoMember(4, IsRequired = true, Name=@"Sign", DataFormat = DataFormat.Default)]
    public string Sign
    {
      get { return _Sign; }
      set { _Sign = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
