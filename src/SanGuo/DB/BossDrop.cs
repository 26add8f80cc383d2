/*
 * One row of the BossDrop table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  [Serializable, ProtoContract(Name=@"BossDrop")]
  public class BossDrop : IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private int _DropShow;
    [ProtoMember(2, IsRequired = true, Name=@"DropShow", DataFormat = DataFormat.TwosComplement)]
    public int DropShow
    {
      get { return _DropShow; }
      set { _DropShow = value; }
    }
    private int _Energy;
    [ProtoMember(3, IsRequired = true, Name=@"Energy", DataFormat = DataFormat.TwosComplement)]
    public int Energy
    {
      get { return _Energy; }
      set { _Energy = value; }
    }
    private readonly List<int> _FightShow = new List<int>();
    [ProtoMember(4, Name=@"FightShow", DataFormat = DataFormat.TwosComplement)]
    public List<int> FightShow
    {
      get { return _FightShow; }
    }
  
    private int _GuildLv;
    [ProtoMember(5, IsRequired = true, Name=@"GuildLv", DataFormat = DataFormat.TwosComplement)]
    public int GuildLv
    {
      get { return _GuildLv; }
      set { _GuildLv = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
