/*
 * One row of the Office table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  /// <summary>
  /// The fourteen members, six required ints and eight read-only lists, are interleaved by tag
  /// rather than grouped by kind, so the tag order says nothing about a member's type.
  /// </summary>
  [Serializable, ProtoContract(Name=@"Office")]
  public class Office : IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private int _OfficeID;
    /// <summary>
    /// OfficeID is a second integer beside ID; this class does not require OfficeID, or the pair
    /// OfficeID and Level, to be unique across rows.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name=@"OfficeID", DataFormat = DataFormat.TwosComplement)]
    public int OfficeID
    {
      get { return _OfficeID; }
      set { _OfficeID = value; }
    }
    private int _Level;
    [ProtoMember(3, IsRequired = true, Name=@"Level", DataFormat = DataFormat.TwosComplement)]
    public int Level
    {
      get { return _Level; }
      set { _Level = value; }
    }
    /// <summary>
    /// All eight lists are allocated with the row, so each Office holds eight List instances even
    /// when its data has no entries; on reading, entries are appended to these instances.
    /// </summary>
    private readonly List<IDCount> _BasePercent = new List<IDCount>();
    [ProtoMember(4, Name=@"BasePercent", DataFormat = DataFormat.Default)]
    public List<IDCount> BasePercent
    {
      get { return _BasePercent; }
    }
  
    private readonly List<IDCount> _Cost = new List<IDCount>();
    [ProtoMember(5, Name=@"Cost", DataFormat = DataFormat.Default)]
    public List<IDCount> Cost
    {
      get { return _Cost; }
    }
  
    /// <summary>
    /// Cost and Cost2 sit on separate tags, 5 and 6; swapping their tag numbers would silently
    /// exchange the contents of the two lists in every stored row.
    /// </summary>
    private readonly List<IDCount> _Cost2 = new List<IDCount>();
    [ProtoMember(6, Name=@"Cost2", DataFormat = DataFormat.Default)]
    public List<IDCount> Cost2
    {
      get { return _Cost2; }
    }
  
    private int _NeedPrestigeLv;
    [ProtoMember(7, IsRequired = true, Name=@"NeedPrestigeLv", DataFormat = DataFormat.TwosComplement)]
    public int NeedPrestigeLv
    {
      get { return _NeedPrestigeLv; }
      set { _NeedPrestigeLv = value; }
    }
    private readonly List<IDCount> _Percent = new List<IDCount>();
    [ProtoMember(8, Name=@"Percent", DataFormat = DataFormat.Default)]
    public List<IDCount> Percent
    {
      get { return _Percent; }
    }
  
    private readonly List<IDCount> _TeamBasePercent = new List<IDCount>();
    [ProtoMember(9, Name=@"TeamBasePercent", DataFormat = DataFormat.Default)]
    public List<IDCount> TeamBasePercent
    {
      get { return _TeamBasePercent; }
    }
  
    private readonly List<IDCount> _TeamPercent = new List<IDCount>();
    [ProtoMember(10, Name=@"TeamPercent", DataFormat = DataFormat.Default)]
    public List<IDCount> TeamPercent
    {
      get { return _TeamPercent; }
    }
  
    private readonly List<IDCount> _TeamValue = new List<IDCount>();
    [ProtoMember(11, Name=@"TeamValue", DataFormat = DataFormat.Default)]
    public List<IDCount> TeamValue
    {
      get { return _TeamValue; }
    }
  
    private int _Type1;
    /// <summary>
    /// Type1 and Type2 are plain ints with no enum and no range here, so any value is accepted,
    /// including negatives, which cost ten bytes each under TwosComplement.
    /// </summary>
    [ProtoMember(12, IsRequired = true, Name=@"Type1", DataFormat = DataFormat.TwosComplement)]
    public int Type1
    {
      get { return _Type1; }
      set { _Type1 = value; }
    }
    private int _Type2;
    [ProtoMember(13, IsRequired = true, Name=@"Type2", DataFormat = DataFormat.TwosComplement)]
    public int Type2
    {
      get { return _Type2; }
      set { _Type2 = value; }
    }
    private readonly List<IDCount> _Value = new List<IDCount>();
    /// <summary>
    /// Value on tag 14 is the highest declared tag; since keys stay one byte up to tag 15, exactly
    /// one more column still fits in a one-byte key.
    /// </summary>
    [ProtoMember(14, Name=@"Value", DataFormat = DataFormat.Default)]
    public List<IDCount> Value
    {
      get { return _Value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
