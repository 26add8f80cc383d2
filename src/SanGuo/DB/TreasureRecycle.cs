/*
 * One row of the TreasureRecycle table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  [Serializable, ProtoContract(Name=@"TreasureRecycle")]
  public class TreasureRecycle : IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private int _Color;
    [ProtoMember(2, IsRequired = true, Name=@"Color", DataFormat = DataFormat.TwosComplement)]
    public int Color
    {
      get { return _Color; }
      set { _Color = value; }
    }
    private int _Level;
    [ProtoMember(3, IsRequired = true, Name=@"Level", DataFormat = DataFormat.TwosComplement)]
    public int Level
    {
      get { return _Level; }
      set { _Level = value; }
    }
    private int _RewardCoin;
    [ProtoMember(4, IsRequired = true, Name=@"RewardCoin", DataFormat = DataFormat.TwosComplement)]
    public int RewardCoin
    {
      get { return _RewardCoin; }
      set { _RewardCoin = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
