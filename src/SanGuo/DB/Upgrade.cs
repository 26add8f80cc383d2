/*
 * One row of the Upgrade table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  /// <summary>
  /// Maps one Upgrade row onto protobuf-net tags 1 to 10: an int key, three Icon strings, three
  /// Tips ints and three Title strings. Each is a plain field behind a property. The numbered sets
  /// are separate members with consecutive tags, not lists. A fourth entry in a set would need a
  /// new property with a new tag, not another element.
  /// </summary>
  [Serializable, ProtoContract(Name=@"Upgrade")]
  public class Upgrade : IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private string _Icon1;
    [ProtoMember(2, IsRequired = true, Name=@"Icon1", DataFormat = DataFormat.Default)]
    public string Icon1
    {
      get { return _Icon1; }
      set { _Icon1 = value; }
    }
    private string _Icon2;
    [ProtoMember(3, IsRequired = true, Name=@"Icon2", DataFormat = DataFormat.Default)]
    public string Icon2
    {
      get { return _Icon2; }
      set { _Icon2 = value; }
    }
    private string _Icon3;
    [ProtoMember(4, IsRequired = true, Name=@"Icon3", DataFormat = DataFormat.Default)]
    public string Icon3
    {
      get { return _Icon3; }
      set { _Icon3 = value; }
    }
    private int _Tips1;
    /// <summary>
    /// Tips values are ints, unlike the neighbouring Icon and Title strings. With IsRequired, a 0
    /// is still written as tag 5 followed by a one-byte varint.
    /// </summary>
    [ProtoMember(5, IsRequired = true, Name=@"Tips1", DataFormat = DataFormat.TwosComplement)]
    public int Tips1
    {
      get { return _Tips1; }
      set { _Tips1 = value; }
    }
    private int _Tips2;
    [ProtoMember(6, IsRequired = true, Name=@"Tips2", DataFormat = DataFormat.TwosComplement)]
    public int Tips2
    {
      get { return _Tips2; }
      set { _Tips2 = value; }
    }
    private int _Tips3;
    [ProtoMember(7, IsRequired = true, Name=@"Tips3", DataFormat = DataFormat.TwosComplement)]
    public int Tips3
    {
      get { return _Tips3; }
      set { _Tips3 = value; }
    }
    private string _Title1;
    /// <summary>
    /// The tags move here from the int Tips group to strings. Wire types differ: varint for tags 5
    /// to 7 and length-delimited for 8 to 10. Swapping tags between the groups would make stored
    /// rows fail to read.
    /// </summary>
    [ProtoMember(8, IsRequired = true, Name=@"Title1", DataFormat = DataFormat.Default)]
    public string Title1
    {
      get { return _Title1; }
      set { _Title1 = value; }
    }
    private string _Title2;
    [ProtoMember(9, IsRequired = true, Name=@"Title2", DataFormat = DataFormat.Default)]
    public string Title2
    {
      get { return _Title2; }
      set { _Title2 = value; }
    }
    private string _Title3;
    [ProtoMember(10, IsRequired = true, Name=@"Title3", DataFormat = DataFormat.Default)]
    public string Title3
    {
      get { return _Title3; }
      set { _Title3 = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
