/*
 * One row of the Chapter table as a protobuf-net contract.
 * DBStore keys the rows by ChapterID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  /// <summary>
  /// Describes one chapter with IDCount pairs in Boxes, an int list in Fights and three int
  /// settings. The two lists have no setter, so readers add rows to the lists created here.
  /// </summary>
  [Serializable, ProtoContract(Name=@"Chapter")]
  public class Chapter : IExtensible
  {
    private int _ChapterID;
    [ProtoMember(1, IsRequired = true, Name=@"ChapterID", DataFormat = DataFormat.TwosComplement)]
    public int ChapterID
    {
      get { return _ChapterID; }
      set { _ChapterID = value; }
    }
    /// <summary>
    /// This list is not required, so an empty list writes nothing, and reading such a row leaves
    /// the list empty rather than null.
    /// </summary>
    private readonly List<IDCount> _Boxes = new List<IDCount>();
    [ProtoMember(2, Name=@"Boxes", DataFormat = DataFormat.Default)]
    public List<IDCount> Boxes
    {
      get { return _Boxes; }
    }
  
    private int _Difficulty;
    [ProtoMember(3, IsRequired = true, Name=@"Difficulty", DataFormat = DataFormat.TwosComplement)]
    public int Difficulty
    {
      get { return _Difficulty; }
      set { _Difficulty = value; }
    }
    private readonly List<int> _Fights = new List<int>();
    /// <summary>
    /// The list is not packed, so each int goes out as its own tag-4 varint. A row with fights 101
    /// and 102 writes tag 4 twice.
    /// </summary>
    [ProtoMember(4, Name=@"Fights", DataFormat = DataFormat.TwosComplement)]
    public List<int> Fights
    {
      get { return _Fights; }
    }
  
    private int _MapID;
    [ProtoMember(5, IsRequired = true, Name=@"MapID", DataFormat = DataFormat.TwosComplement)]
    public int MapID
    {
      get { return _MapID; }
      set { _MapID = value; }
    }
    private int _OpenLv;
    [ProtoMember(6, IsRequired = true, Name=@"OpenLv", DataFormat = DataFormat.TwosComplement)]
    public int OpenLv
    {
      get { return _OpenLv; }
      set { _OpenLv = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
