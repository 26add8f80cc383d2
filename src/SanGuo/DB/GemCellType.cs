/*
 * One row of the GemCellType table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  [Serializable, ProtoContract(Name=@"GemCellType")]
  public class GemCellType : IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private readonly List<int> _AvailableGem = new List<int>();
    [ProtoMember(2, Name=@"AvailableGem", DataFormat = DataFormat.TwosComplement)]
    public List<int> AvailableGem
    {
      get { return _AvailableGem; }
    }
  
    private string _Tips;
    [ProtoMember(3, IsRequired = true, Name=@"Tips", DataFormat = DataFormat.Default)]
    public string Tips
    {
      get { return _Tips; }
      set { _Tips = value; }
    }
    private string _UIType;
    [ProtoMember(4, IsRequired = true, Name=@"UIType", DataFormat = DataFormat.Default)]
    public string UIType
    {
      get { return _UIType; }
      set { _UIType = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
