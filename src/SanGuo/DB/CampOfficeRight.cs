/*
 * One row of the CampOfficeRight table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  /// <summary>
  /// Holds three strings and seven int values besides ID. DBStore fills the same public get/set
  /// pairs either through XmlSerializer from the table's text asset or through protobuf-net from
  /// its slice of dbBytes.
  /// </summary>
  [Serializable, ProtoContract(Name=@"CampOfficeRight")]
  public class CampOfficeRight : IExtensible
  {
    private int _ID;
    /// <summary>
    /// GenDicFromList finds this property by its tag, not its name, and stores rows with dic[key] =
    /// row, so a second row with the same ID replaces the first.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private string _Model;
    /// <summary>
    /// Strings go on the wire as length-prefixed UTF-8.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name=@"Model", DataFormat = DataFormat.Default)]
    public string Model
    {
      get { return _Model; }
      set { _Model = value; }
    }
    private string _OfficeIcon;
    [ProtoMember(3, IsRequired = true, Name=@"OfficeIcon", DataFormat = DataFormat.Default)]
    public string OfficeIcon
    {
      get { return _OfficeIcon; }
      set { _OfficeIcon = value; }
    }
    private int _GrainCarColorNum;
    /// <summary>
    /// IsRequired makes protobuf-net write this member even when it is 0, so the field appears in
    /// every serialized row.
    /// </summary>
    [ProtoMember(4, IsRequired = true, Name=@"GrainCarColorNum", DataFormat = DataFormat.TwosComplement)]
    public int GrainCarColorNum
    {
      get { return _GrainCarColorNum; }
      set { _GrainCarColorNum = value; }
    }
    private int _GrainTransNum;
    [ProtoMember(5, IsRequired = true, Name=@"GrainTransNum", DataFormat = DataFormat.TwosComplement)]
    public int GrainTransNum
    {
      get { return _GrainTransNum; }
      set { _GrainTransNum = value; }
    }
    private string _OfficeName;
    [ProtoMember(6, IsRequired = true, Name=@"OfficeName", DataFormat = DataFormat.Default)]
    public string OfficeName
    {
      get { return _OfficeName; }
      set { _OfficeName = value; }
    }
    private int _RobGrainNum;
    [ProtoMember(7, IsRequired = true, Name=@"RobGrainNum", DataFormat = DataFormat.TwosComplement)]
    public int RobGrainNum
    {
      get { return _RobGrainNum; }
      set { _RobGrainNum = value; }
    }
    private int _RobMineNum;
    [ProtoMember(8, IsRequired = true, Name=@"RobMineNum", DataFormat = DataFormat.TwosComplement)]
    public int RobMineNum
    {
      get { return _RobMineNum; }
      set { _RobMineNum = value; }
    }
    private int _ThroughNum;
    [ProtoMember(9, IsRequired = true, Name=@"ThroughNum", DataFormat = DataFormat.TwosComplement)]
    public int ThroughNum
    {
      get { return _ThroughNum; }
      set { _ThroughNum = value; }
    }
    private int _ThroughOnceMoreNum;
    /// <summary>
    /// A row is read by tag number, so renumbering tag 9 or 10 would send bytes already packed into
    /// dbBytes to a different property.
    /// </summary>
    [ProtoMember(10, IsRequired = true, Name=@"ThroughOnceMoreNum", DataFormat = DataFormat.TwosComplement)]
    public int ThroughOnceMoreNum
    {
      get { return _ThroughOnceMoreNum; }
      set { _ThroughOnceMoreNum = value; }
    }
    private int _WarNum;
    /// <summary>
    /// TwosComplement writes a plain varint: a value from 0 to 127 takes one byte, while any
    /// negative value takes ten.
    /// </summary>
    [ProtoMember(11, IsRequired = true, Name=@"WarNum", DataFormat = DataFormat.TwosComplement)]
    public int WarNum
    {
      get { return _WarNum; }
      set { _WarNum = value; }
    }
    /// <summary>
    /// Stays null until protobuf-net reads a tag this class does not declare, or until
    /// GetExtensionObject is called with createIfMissing true.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
