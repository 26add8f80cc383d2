/*
 * One row of the Skin table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  /// <summary>
  /// Seven of the eleven members are required scalars or strings; the four lists have no IsRequired
  /// flag and write nothing when empty.
  /// </summary>
  [Serializable, ProtoContract(Name=@"Skin")]
  public class Skin : IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private float _Delay;
    /// <summary>
    /// FixedSize stores the float as four raw bytes after tag byte 0x15 (tag 2, wire type 5), so
    /// every Delay, including 0, costs five bytes because it is required.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name=@"Delay", DataFormat = DataFormat.FixedSize)]
    public float Delay
    {
      get { return _Delay; }
      set { _Delay = value; }
    }
    private string _Icon;
    [ProtoMember(3, IsRequired = true, Name=@"Icon", DataFormat = DataFormat.Default)]
    public string Icon
    {
      get { return _Icon; }
      set { _Icon = value; }
    }
    private string _Language;
    /// <summary>
    /// Strings are written as tag, UTF-8 byte length, then the bytes; Language under tag 4 starts
    /// with 0x22.
    /// </summary>
    [ProtoMember(4, IsRequired = true, Name=@"Language", DataFormat = DataFormat.Default)]
    public string Language
    {
      get { return _Language; }
      set { _Language = value; }
    }
    private string _Model;
    [ProtoMember(5, IsRequired = true, Name=@"Model", DataFormat = DataFormat.Default)]
    public string Model
    {
      get { return _Model; }
      set { _Model = value; }
    }
    private int _ModelSoundID;
    [ProtoMember(6, IsRequired = true, Name=@"ModelSoundID", DataFormat = DataFormat.TwosComplement)]
    public int ModelSoundID
    {
      get { return _ModelSoundID; }
      set { _ModelSoundID = value; }
    }
    private string _Name;
    [ProtoMember(7, IsRequired = true, Name=@"Name", DataFormat = DataFormat.Default)]
    public string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }
    private readonly List<float> _NewScale = new List<float>();
    /// <summary>
    /// Each scale is its own fixed32 entry with tag byte 0x45, so a list of three scales takes 15
    /// bytes.
    /// </summary>
    [ProtoMember(8, Name=@"NewScale", DataFormat = DataFormat.FixedSize)]
    public List<float> NewScale
    {
      get { return _NewScale; }
    }
  
    private readonly List<IDCount> _Open = new List<IDCount>();
    /// <summary>
    /// Open holds IDCount sub-messages, each length-prefixed under tag 9, and their order is kept
    /// as read.
    /// </summary>
    [ProtoMember(9, Name=@"Open", DataFormat = DataFormat.Default)]
    public List<IDCount> Open
    {
      get { return _Open; }
    }
  
    private readonly List<float> _Sample = new List<float>();
    [ProtoMember(10, Name=@"Sample", DataFormat = DataFormat.FixedSize)]
    public List<float> Sample
    {
      get { return _Sample; }
    }
  
    private readonly List<float> _UpgradeScale = new List<float>();
    /// <summary>
    /// UpgradeScale uses the same per-element fixed32 layout as NewScale and Sample, under tag 11
    /// with tag byte 0x5D.
    /// </summary>
    [ProtoMember(11, Name=@"UpgradeScale", DataFormat = DataFormat.FixedSize)]
    public List<float> UpgradeScale
    {
      get { return _UpgradeScale; }
    }
  
    /// <summary>
    /// Protobuf-net fills this only when the data carries tags other than 1 to 11;
    /// GetExtensionObject with createIfMissing false returns null until then.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
