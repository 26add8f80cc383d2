/*
 * Describes one arena ranking reward row as a protobuf-net contract. Three required integers carry
 * its ids and rank, four lists of IDCount entries hold what is granted, and a required RankShow
 * integer closes the record. Members are read and written by tag numbers 1 to 8, not by name. Tags
 * not declared here are kept in the extension object, so they survive a read-write round trip.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  [Serializable, ProtoContract(Name=@"ArenaReward")]
  public class ArenaReward : IExtensible
  {
    private int _ID;
    /// <summary>
    /// IsRequired makes this value written even when it is zero. TwosComplement writes it as a
    /// plain varint, so a negative value costs ten bytes.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private int _RewardID;
    [ProtoMember(2, IsRequired = true, Name=@"RewardID", DataFormat = DataFormat.TwosComplement)]
    public int RewardID
    {
      get { return _RewardID; }
      set { _RewardID = value; }
    }
    private int _Rank;
    [ProtoMember(3, IsRequired = true, Name=@"Rank", DataFormat = DataFormat.TwosComplement)]
    public int Rank
    {
      get { return _Rank; }
      set { _Rank = value; }
    }
    /// <summary>
    /// This list is getter-only and never null. Deserialization adds entries to the existing list,
    /// and an empty list writes no bytes.
    /// </summary>
    private readonly List<IDCount> _NumGet = new List<IDCount>();
    [ProtoMember(4, Name=@"NumGet", DataFormat = DataFormat.Default)]
    public List<IDCount> NumGet
    {
      get { return _NumGet; }
    }
  
    private readonly List<IDCount> _NumGet1 = new List<IDCount>();
    [ProtoMember(5, Name=@"NumGet1", DataFormat = DataFormat.Default)]
    public List<IDCount> NumGet1
    {
      get { return _NumGet1; }
    }
  
    private readonly List<IDCount> _RewardNum = new List<IDCount>();
    [ProtoMember(6, Name=@"RewardNum", DataFormat = DataFormat.Default)]
    public List<IDCount> RewardNum
    {
      get { return _RewardNum; }
    }
  
    private readonly List<IDCount> _RewardItem = new List<IDCount>();
    [ProtoMember(7, Name=@"RewardItem", DataFormat = DataFormat.Default)]
    public List<IDCount> RewardItem
    {
      get { return _RewardItem; }
    }
  
    private int _RankShow;
    [ProtoMember(8, IsRequired = true, Name=@"RankShow", DataFormat = DataFormat.TwosComplement)]
    public int RankShow
    {
      get { return _RankShow; }
      set { _RankShow = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
