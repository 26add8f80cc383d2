/*
 * One row of the FunctionOpen table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  /// <summary>
  /// Holds one FunctionOpen row for protobuf-net: ID and four other members at tags 1 to 5, plus
  /// the nested enum EnumKeys, whose names and wire values are pinned by ProtoEnum attributes.
  /// Values 1 to 15 each get a name. Five later names reuse numbers from that range, and two add 16
  /// and 17.
  /// </summary>
  [Serializable, ProtoContract(Name=@"FunctionOpen")]
  public class FunctionOpen : IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    /// <summary>
    /// Key, Name and NpcKey are all required strings at tags 2 to 4, so each is written on every
    /// serialize.
    /// </summary>
    private string _Key;
    [ProtoMember(2, IsRequired = true, Name=@"Key", DataFormat = DataFormat.Default)]
    public string Key
    {
      get { return _Key; }
      set { _Key = value; }
    }
    private string _Name;
    [ProtoMember(3, IsRequired = true, Name=@"Name", DataFormat = DataFormat.Default)]
    public string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }
    private string _NpcKey;
    [ProtoMember(4, IsRequired = true, Name=@"NpcKey", DataFormat = DataFormat.Default)]
    public string NpcKey
    {
      get { return _NpcKey; }
      set { _NpcKey = value; }
    }
    /// <summary>
    /// Tag 5 is the last tag in use, so a new member takes a fresh number such as 6 rather than
    /// reusing one.
    /// </summary>
    private int _OpenLevel;
    [ProtoMember(5, IsRequired = true, Name=@"OpenLevel", DataFormat = DataFormat.TwosComplement)]
    public int OpenLevel
    {
      get { return _OpenLevel; }
      set { _OpenLevel = value; }
    }
    /// <summary>
    /// Each ProtoEnum Value equals its C# constant, so the number on the wire and the number in
    /// code agree. No member has value 0, yet 0 is what default(EnumKeys) gives.
    /// </summary>
    [ProtoContract(Name=@"EnumKeys")]
    public enum EnumKeys
    {
            
      [ProtoEnum(Name=@"MysticShop_15", Value=1)]
      MysticShop_15 = 1,
            
      [ProtoEnum(Name=@"RecruitShop_61", Value=2)]
      RecruitShop_61 = 2,
            
      [ProtoEnum(Name=@"HonourShop_27", Value=3)]
      HonourShop_27 = 3,
            
      [ProtoEnum(Name=@"NuminositShop_28", Value=4)]
      NuminositShop_28 = 4,
            
      [ProtoEnum(Name=@"WorldShrinkShop_16", Value=5)]
      WorldShrinkShop_16 = 5,
            
      [ProtoEnum(Name=@"NationShop_29", Value=6)]
      NationShop_29 = 6,
            
      [ProtoEnum(Name=@"HRSceneShopScene_1", Value=7)]
      HRSceneShopScene_1 = 7,
            
      [ProtoEnum(Name=@"Work", Value=8)]
      Work = 8,
            
      [ProtoEnum(Name=@"ShenMiShop", Value=9)]
      ShenMiShop = 9,
            
      [ProtoEnum(Name=@"PvpShop", Value=10)]
      PvpShop = 10,
            
      [ProtoEnum(Name=@"ArmyShop", Value=11)]
      ArmyShop = 11,
            
      [ProtoEnum(Name=@"CraftShop", Value=12)]
      CraftShop = 12,
            
      [ProtoEnum(Name=@"NcShop", Value=13)]
      NcShop = 13,
            
      [ProtoEnum(Name=@"Recycling", Value=14)]
      Recycling = 14,
            
      [ProtoEnum(Name=@"PROCEDURE_NEED_SpecialShop", Value=15)]
      PROCEDURE_NEED_SpecialShop = 15,
            
      /// <summary>
      /// This shares 9 with ShenMiShop. To C# they are one value: they compare equal and cannot
      /// both be case labels in one switch.
      /// </summary>
      [ProtoEnum(Name=@"FUNCTIONOPEN_PROCEDURE_NEED_RANK", Value=9)]
      FUNCTIONOPEN_PROCEDURE_NEED_RANK = 9,
            
      /// <summary>
      /// 16 and the 17 below are the only values past the consecutive run from 1 to 15.
      /// </summary>
      [ProtoEnum(Name=@"FUNCTIONOPEN_PROCEDURE_NEED_FIGHT", Value=16)]
      FUNCTIONOPEN_PROCEDURE_NEED_FIGHT = 16,
            
      /// <summary>
      /// This shares 14 with Recycling, so the two are interchangeable in code.
      /// </summary>
      [ProtoEnum(Name=@"FUNCTIONOPEN_PROCEDURE_NEED_REFININGANDCHEMICALS", Value=14)]
      FUNCTIONOPEN_PROCEDURE_NEED_REFININGANDCHEMICALS = 14,
            
      /// <summary>
      /// This reuses 2 from RecruitShop_61. The RECRUIT and SHOP entries below likewise reuse 3 and
      /// 4.
      /// </summary>
      [ProtoEnum(Name=@"FUNCTIONOPEN_PROCEDURE_NEED_CRUSADE", Value=2)]
      FUNCTIONOPEN_PROCEDURE_NEED_CRUSADE = 2,
            
      [ProtoEnum(Name=@"FUNCTIONOPEN_PROCEDURE_NEED_SNOWMAN", Value=17)]
      FUNCTIONOPEN_PROCEDURE_NEED_SNOWMAN = 17,
            
      [ProtoEnum(Name=@"FUNCTIONOPEN_PROCEDURE_NEED_RECRUIT", Value=3)]
      FUNCTIONOPEN_PROCEDURE_NEED_RECRUIT = 3,
            
      [ProtoEnum(Name=@"FUNCTIONOPEN_PROCEDURE_NEED_SHOP", Value=4)]
      FUNCTIONOPEN_PROCEDURE_NEED_SHOP = 4,
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
