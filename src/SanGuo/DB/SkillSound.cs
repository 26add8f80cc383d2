/*
 * One row of the SkillSound table as a protobuf-net contract.
 * DBStore keys the rows by Key, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  [Serializable, ProtoContract(Name=@"SkillSound")]
  public class SkillSound : IExtensible
  {
    private string _Key;
    [ProtoMember(1, IsRequired = true, Name=@"Key", DataFormat = DataFormat.Default)]
    public string Key
    {
      get { return _Key; }
      set { _Key = value; }
    }
    private readonly List<float> _Delay = new List<float>();
    [ProtoMember(2, Name=@"Delay", DataFormat = DataFormat.FixedSize)]
    public List<float> Delay
    {
      get { return _Delay; }
    }
  
    private readonly List<int> _SoundID = new List<int>();
    [ProtoMember(3, Name=@"SoundID", DataFormat = DataFormat.TwosComplement)]
    public List<int> SoundID
    {
      get { return _SoundID; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
