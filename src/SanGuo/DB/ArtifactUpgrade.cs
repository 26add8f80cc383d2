/*
 * One row of the ArtifactUpgrade table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  [Serializable, ProtoContract(Name=@"ArtifactUpgrade")]
  public class ArtifactUpgrade : IExtensible
  {
    private int _ID;
    /// <summary>
    /// Always written, even when ID is 0, because IsRequired overrides protobuf-net's rule of
    /// skipping default values.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    /// <summary>
    /// Spelled CostResource here, while ArtifactStar and ArtifactStrengthen use CostResourse. The
    /// wire carries only tag 2, so the spelling does not affect decoding, but code reading these
    /// classes must use each exact name.
    /// </summary>
    private readonly List<IDCount> _CostResource = new List<IDCount>();
    [ProtoMember(2, Name=@"CostResource", DataFormat = DataFormat.Default)]
    public List<IDCount> CostResource
    {
      get { return _CostResource; }
    }
  
    private int _Num;
    [ProtoMember(3, IsRequired = true, Name=@"Num", DataFormat = DataFormat.TwosComplement)]
    public int Num
    {
      get { return _Num; }
      set { _Num = value; }
    }
    /// <summary>
    /// Stored as a raw int. This class applies no range or scale to it, so any interpretation is up
    /// to the callers.
    /// </summary>
    private int _SuccessRate;
    [ProtoMember(4, IsRequired = true, Name=@"SuccessRate", DataFormat = DataFormat.TwosComplement)]
    public int SuccessRate
    {
      get { return _SuccessRate; }
      set { _SuccessRate = value; }
    }
    private int _LuckyMax;
    [ProtoMember(5, IsRequired = true, Name=@"LuckyMax", DataFormat = DataFormat.TwosComplement)]
    public int LuckyMax
    {
      get { return _LuckyMax; }
      set { _LuckyMax = value; }
    }
    private int _LuckyUp;
    [ProtoMember(6, IsRequired = true, Name=@"LuckyUp", DataFormat = DataFormat.TwosComplement)]
    public int LuckyUp
    {
      get { return _LuckyUp; }
      set { _LuckyUp = value; }
    }
    /// <summary>
    /// Holds data from unknown tags so it can be round-tripped. The explicit interface method is
    /// the only member that reaches it, so other code must cast to IExtensible.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
