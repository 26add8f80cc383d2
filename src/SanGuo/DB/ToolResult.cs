/*
 * One row of the ToolResult table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  /// <summary>
  /// The row holds three required members; the nested enum declares a type only, so it adds no
  /// field to an encoded row.
  /// </summary>
  [Serializable, ProtoContract(Name=@"ToolResult")]
  public class ToolResult : IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private string _Key;
    /// <summary>
    /// Key is a string under tag 2, not an EnumKeys value; this class does not convert between the
    /// two.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name=@"Key", DataFormat = DataFormat.Default)]
    public string Key
    {
      get { return _Key; }
      set { _Key = value; }
    }
    private int _Turn;
    /// <summary>
    /// Turn is a required varint under tag 3 with tag byte 0x18, written even when zero.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name=@"Turn", DataFormat = DataFormat.TwosComplement)]
    public int Turn
    {
      get { return _Turn; }
      set { _Turn = value; }
    }
    /// <summary>
    /// Each Value in a ProtoEnum attribute is what goes on the wire, so renaming a member keeps
    /// stored data readable while changing a Value does not.
    /// </summary>
    [ProtoContract(Name=@"EnumKeys")]
    public enum EnumKeys
    {
            
      /// <summary>
      /// Values run from 1 to 16 with no gaps and no member for 0, so default(EnumKeys) is 0, which
      /// names no member.
      /// </summary>
      [ProtoEnum(Name=@"CostSum", Value=1)]
      CostSum = 1,
            
      [ProtoEnum(Name=@"SingleCharge", Value=2)]
      SingleCharge = 2,
            
      [ProtoEnum(Name=@"PraiseUrl", Value=3)]
      PraiseUrl = 3,
            
      [ProtoEnum(Name=@"CommentUrl", Value=4)]
      CommentUrl = 4,
            
      [ProtoEnum(Name=@"DayData", Value=5)]
      DayData = 5,
            
      [ProtoEnum(Name=@"AccChargeSum", Value=6)]
      AccChargeSum = 6,
            
      [ProtoEnum(Name=@"DailyCharge", Value=7)]
      DailyCharge = 7,
            
      [ProtoEnum(Name=@"PayRebate", Value=8)]
      PayRebate = 8,
            
      [ProtoEnum(Name=@"Recruit", Value=9)]
      Recruit = 9,
            
      [ProtoEnum(Name=@"AddArtifact", Value=10)]
      AddArtifact = 10,
            
      [ProtoEnum(Name=@"ArtifactRank", Value=11)]
      ArtifactRank = 11,
            
      /// <summary>
      /// The Name string matches the lower-case member name exactly, and protobuf-net uses that
      /// Name when it writes a schema.
      /// </summary>
      [ProtoEnum(Name=@"continuousCharge", Value=12)]
      continuousCharge = 12,
            
      [ProtoEnum(Name=@"TimeBuyDaiBi", Value=13)]
      TimeBuyDaiBi = 13,
            
      [ProtoEnum(Name=@"ExChangeItem", Value=14)]
      ExChangeItem = 14,
            
      [ProtoEnum(Name=@"ChargeRankInfo", Value=15)]
      ChargeRankInfo = 15,
            
      /// <summary>
      /// ConsumeRankInfo is the highest value at 16; as a varint it still fits in one byte, as any
      /// value up to 127 would.
      /// </summary>
      [ProtoEnum(Name=@"ConsumeRankInfo", Value=16)]
      ConsumeRankInfo = 16,
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
