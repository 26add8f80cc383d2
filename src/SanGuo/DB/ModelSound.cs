/*
 * One row of the ModelSound table as a protobuf-net contract.
 * DBStore keys the rows by Key, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  [Serializable, ProtoContract(Name=@"ModelSound")]
  public class ModelSound : IExtensible
  {
    private string _Key;
    [ProtoMember(1, IsRequired = true, Name=@"Key", DataFormat = DataFormat.Default)]
    public string Key
    {
      get { return _Key; }
      set { _Key = value; }
    }
    private readonly List<string> _ActionList = new List<string>();
    [ProtoMember(2, Name=@"ActionList", DataFormat = DataFormat.Default)]
    public List<string> ActionList
    {
      get { return _ActionList; }
    }
  
    private readonly List<int> _SoundList = new List<int>();
    [ProtoMember(3, Name=@"SoundList", DataFormat = DataFormat.TwosComplement)]
    public List<int> SoundList
    {
      get { return _SoundList; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
