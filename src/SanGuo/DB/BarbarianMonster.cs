/*
 * One row of the BarbarianMonster table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  [Serializable, ProtoContract(Name=@"BarbarianMonster")]
  public class BarbarianMonster : IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private int _MonsterIcon;
    [ProtoMember(2, IsRequired = true, Name=@"MonsterIcon", DataFormat = DataFormat.TwosComplement)]
    public int MonsterIcon
    {
      get { return _MonsterIcon; }
      set { _MonsterIcon = value; }
    }
    private string _Name;
    [ProtoMember(3, IsRequired = true, Name=@"Name", DataFormat = DataFormat.Default)]
    public string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
