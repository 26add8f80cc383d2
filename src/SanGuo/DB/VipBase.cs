/*
 * One row of the VipBase table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  /// <summary>
  /// Holds one VipBase row for protobuf-net: an int ID, a Key string, a Reveal int and a Value
  /// string under tags 1 to 4. It also nests an EnumKeys enum whose members carry their own wire
  /// values.
  /// </summary>
  [Serializable, ProtoContract(Name=@"VipBase")]
  public class VipBase : IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private string _Key;
    [ProtoMember(2, IsRequired = true, Name=@"Key", DataFormat = DataFormat.Default)]
    public string Key
    {
      get { return _Key; }
      set { _Key = value; }
    }
    private int _Reveal;
    [ProtoMember(3, IsRequired = true, Name=@"Reveal", DataFormat = DataFormat.TwosComplement)]
    public int Reveal
    {
      get { return _Reveal; }
      set { _Reveal = value; }
    }
    /// <summary>
    /// Value is a string at tag 4 here, while TravelBase and TreasureBase keep a List&lt;int&gt;
    /// named Value at tag 3.
    /// </summary>
    private string _Value;
    [ProtoMember(4, IsRequired = true, Name=@"Value", DataFormat = DataFormat.Default)]
    public string Value
    {
      get { return _Value; }
      set { _Value = value; }
    }
    /// <summary>
    /// protobuf-net writes an EnumKeys value as the varint of its ProtoEnum Value. Renumbering a
    /// member changes what stored data means, while renaming it does not.
    /// </summary>
    [ProtoContract(Name=@"EnumKeys")]
    public enum EnumKeys
    {
            
      [ProtoEnum(Name=@"guildGoldDonateNum", Value=1)]
      guildGoldDonateNum = 1,
            
      [ProtoEnum(Name=@"ShopRefreshTimes", Value=2)]
      ShopRefreshTimes = 2,
            
      [ProtoEnum(Name=@"GetStarSweepingTimes", Value=3)]
      GetStarSweepingTimes = 3,
            
      [ProtoEnum(Name=@"TrialsReviveFre", Value=4)]
      TrialsReviveFre = 4,
            
      [ProtoEnum(Name=@"campaginNum", Value=5)]
      campaginNum = 5,
            
      [ProtoEnum(Name=@"TimesOfResurrection", Value=6)]
      TimesOfResurrection = 6,
            
      /// <summary>
      /// Numbering runs 1 to 7 with no member for 0, so default(EnumKeys) has no name among these.
      /// </summary>
      [ProtoEnum(Name=@"ELITE_FINAL", Value=7)]
      ELITE_FINAL = 7,
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
