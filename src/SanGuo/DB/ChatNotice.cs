/*
 * One row of the ChatNotice table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  [Serializable, ProtoContract(Name=@"ChatNotice")]
  public class ChatNotice : IExtensible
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
    private readonly List<IDCount> _Type = new List<IDCount>();
    [ProtoMember(3, Name=@"Type", DataFormat = DataFormat.Default)]
    public List<IDCount> Type
    {
      get { return _Type; }
    }
  
    private int _Channel;
    [ProtoMember(4, IsRequired = true, Name=@"Channel", DataFormat = DataFormat.TwosComplement)]
    public int Channel
    {
      get { return _Channel; }
      set { _Channel = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
