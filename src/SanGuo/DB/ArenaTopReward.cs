/*
 * Holds one top-arena row that maps a rank to a diamond amount. protobuf-net serializes it as
 * three required integers under tags 1 to 3, each written even at zero.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  
  [Serializable, ProtoContract(Name=@"ArenaTopReward")]
  public class ArenaTopReward : IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private int _Rank;
    [ProtoMember(2, IsRequired = true, Name=@"Rank", DataFormat = DataFormat.TwosComplement)]
    public int Rank
    {
      get { return _Rank; }
      set { _Rank = value; }
    }
    private int _DiamondReward;
    [ProtoMember(3, IsRequired = true, Name=@"DiamondReward", DataFormat = DataFormat.TwosComplement)]
    public int DiamondReward
    {
      get { return _DiamondReward; }
      set { _DiamondReward = value; }
    }
    private IExtension extensionObject;
    /// <summary>
    /// The extension store is created only when asked for, and it keeps tags outside 1 to 3 for a
    /// later write.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
