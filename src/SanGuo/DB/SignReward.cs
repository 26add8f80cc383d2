/*
 * One row of the SignReward table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  /// <summary>
  /// Contract for one SignReward row; Days and Month are separate required ints, and nothing here
  /// checks their range, so a Month of 0 or 13 loads as written.
  /// </summary>
  [Serializable, ProtoContract(Name=@"SignReward")]
  public class SignReward : IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private int _Days;
    [ProtoMember(2, IsRequired = true, Name=@"Days", DataFormat = DataFormat.TwosComplement)]
    public int Days
    {
      get { return _Days; }
      set { _Days = value; }
    }
    private int _HeroShow;
    [ProtoMember(3, IsRequired = true, Name=@"HeroShow", DataFormat = DataFormat.TwosComplement)]
    public int HeroShow
    {
      get { return _HeroShow; }
      set { _HeroShow = value; }
    }
    /// <summary>
    /// ItemReward is the only IDCount list here; a row with no rewards writes no tag-4 field and
    /// loads with an empty list.
    /// </summary>
    private readonly List<IDCount> _ItemReward = new List<IDCount>();
    [ProtoMember(4, Name=@"ItemReward", DataFormat = DataFormat.Default)]
    public List<IDCount> ItemReward
    {
      get { return _ItemReward; }
    }
  
    private int _Month;
    [ProtoMember(5, IsRequired = true, Name=@"Month", DataFormat = DataFormat.TwosComplement)]
    public int Month
    {
      get { return _Month; }
      set { _Month = value; }
    }
    /// <summary>
    /// VipTimes writes one unpacked field per value under tag 6; the order of entries is kept on
    /// load, so an index means the same position after a save and reload.
    /// </summary>
    private readonly List<int> _VipTimes = new List<int>();
    [ProtoMember(6, Name=@"VipTimes", DataFormat = DataFormat.TwosComplement)]
    public List<int> VipTimes
    {
      get { return _VipTimes; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
