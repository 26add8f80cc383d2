/*
 * One row of the Artifact table as a protobuf-net contract.
 * DBStore keys the rows by Id, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  /// <summary>
  /// Artifact is keyed by Id, with a lowercase d, on tag 1. It is the widest row here, with twelve
  /// declared tags.
  /// </summary>
  [Serializable, ProtoContract(Name=@"Artifact")]
  public class Artifact : IExtensible
  {
    /// <summary>
    /// IsRequired makes protobuf-net write Id even when it is 0.
    /// </summary>
    private int _Id;
    [ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = DataFormat.TwosComplement)]
    public int Id
    {
      get { return _Id; }
      set { _Id = value; }
    }
    /// <summary>
    /// BornProperty, like the four Wash lists, is a getter-only list. protobuf-net fills it by
    /// calling Add for each tag-2 element, so it is never null.
    /// </summary>
    private readonly List<IDCount> _BornProperty = new List<IDCount>();
    [ProtoMember(2, Name=@"BornProperty", DataFormat = DataFormat.Default)]
    public List<IDCount> BornProperty
    {
      get { return _BornProperty; }
    }
  
    /// <summary>
    /// Career and SpeHero are unpacked int lists. Each entry is its own varint field, and a
    /// negative entry costs ten bytes.
    /// </summary>
    private readonly List<int> _Career = new List<int>();
    [ProtoMember(3, Name=@"Career", DataFormat = DataFormat.TwosComplement)]
    public List<int> Career
    {
      get { return _Career; }
    }
  
    /// <summary>
    /// Show, StarId, StrengthenId and Type are required varints on tags 4, 6, 7 and 8.
    /// </summary>
    private int _Show;
    [ProtoMember(4, IsRequired = true, Name=@"Show", DataFormat = DataFormat.TwosComplement)]
    public int Show
    {
      get { return _Show; }
      set { _Show = value; }
    }
    private readonly List<int> _SpeHero = new List<int>();
    [ProtoMember(5, Name=@"SpeHero", DataFormat = DataFormat.TwosComplement)]
    public List<int> SpeHero
    {
      get { return _SpeHero; }
    }
  
    private int _StarId;
    [ProtoMember(6, IsRequired = true, Name=@"StarId", DataFormat = DataFormat.TwosComplement)]
    public int StarId
    {
      get { return _StarId; }
      set { _StarId = value; }
    }
    private int _StrengthenId;
    [ProtoMember(7, IsRequired = true, Name=@"StrengthenId", DataFormat = DataFormat.TwosComplement)]
    public int StrengthenId
    {
      get { return _StrengthenId; }
      set { _StrengthenId = value; }
    }
    private int _Type;
    [ProtoMember(8, IsRequired = true, Name=@"Type", DataFormat = DataFormat.TwosComplement)]
    public int Type
    {
      get { return _Type; }
      set { _Type = value; }
    }
    /// <summary>
    /// WashId1, WashId2 and WashId3 share one element type but sit on separate tags, 9 to 11. Their
    /// entries never mix, even though they decode the same way.
    /// </summary>
    private readonly List<IDCount> _WashId1 = new List<IDCount>();
    [ProtoMember(9, Name=@"WashId1", DataFormat = DataFormat.Default)]
    public List<IDCount> WashId1
    {
      get { return _WashId1; }
    }
  
    private readonly List<IDCount> _WashId2 = new List<IDCount>();
    [ProtoMember(10, Name=@"WashId2", DataFormat = DataFormat.Default)]
    public List<IDCount> WashId2
    {
      get { return _WashId2; }
    }
  
    private readonly List<IDCount> _WashId3 = new List<IDCount>();
    [ProtoMember(11, Name=@"WashId3", DataFormat = DataFormat.Default)]
    public List<IDCount> WashId3
    {
      get { return _WashId3; }
    }
  
    /// <summary>
    /// Deserializing into an instance that is already filled appends entries to this and every
    /// other list rather than replacing them.
    /// </summary>
    private readonly List<IDCount> _WashMax = new List<IDCount>();
    [ProtoMember(12, Name=@"WashMax", DataFormat = DataFormat.Default)]
    public List<IDCount> WashMax
    {
      get { return _WashMax; }
    }
  
    /// <summary>
    /// Tags outside 1 to 12 are kept here and written back on the next serialization.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
