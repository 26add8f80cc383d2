/*
 * One row of the BackLogin table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  [Serializable, ProtoContract(Name=@"BackLogin")]
  public class BackLogin : IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private readonly List<int> _Level = new List<int>();
    [ProtoMember(2, Name=@"Level", DataFormat = DataFormat.TwosComplement)]
    public List<int> Level
    {
      get { return _Level; }
    }
  
    private int _Turn;
    [ProtoMember(3, IsRequired = true, Name=@"Turn", DataFormat = DataFormat.TwosComplement)]
    public int Turn
    {
      get { return _Turn; }
      set { _Turn = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
