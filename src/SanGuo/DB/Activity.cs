/*
 * One row of the Activity table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  /// <summary>
  /// ProtoContract Name sets the message name protobuf-net uses for this type in generated schemas.
  /// Reading and writing match members only by the numeric tags, so a tag may not change while
  /// stored data still uses it.
  /// </summary>
  [Serializable, ProtoContract(Name=@"Activity")]
  public class Activity : IExtensible
  {
    /// <summary>
    /// IsRequired makes protobuf-net write tag 1 even when ID is 0. TwosComplement writes it as a
    /// plain varint, so an ID of 1 takes one byte and -1 takes ten.
    /// </summary>
    private int _ID;
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private string _Desc1ID;
    [ProtoMember(2, IsRequired = true, Name=@"Desc1ID", DataFormat = DataFormat.Default)]
    public string Desc1ID
    {
      get { return _Desc1ID; }
      set { _Desc1ID = value; }
    }
    private string _Desc2ID;
    [ProtoMember(3, IsRequired = true, Name=@"Desc2ID", DataFormat = DataFormat.Default)]
    public string Desc2ID
    {
      get { return _Desc2ID; }
      set { _Desc2ID = value; }
    }
    /// <summary>
    /// Without a setter, protobuf-net adds each decoded tag-4 element to this list. A row with no
    /// entries therefore reads as an empty list, never null.
    /// </summary>
    private readonly List<IDCount> _FightID = new List<IDCount>();
    [ProtoMember(4, Name=@"FightID", DataFormat = DataFormat.Default)]
    public List<IDCount> FightID
    {
      get { return _FightID; }
    }
  
    /// <summary>
    /// Limit is not packed, so each int goes out as its own tag-5 field.
    /// </summary>
    private readonly List<int> _Limit = new List<int>();
    [ProtoMember(5, Name=@"Limit", DataFormat = DataFormat.TwosComplement)]
    public List<int> Limit
    {
      get { return _Limit; }
    }
  
    /// <summary>
    /// Tag 6 follows the same required varint rule as ID.
    /// </summary>
    private int _SpiritExpend;
    [ProtoMember(6, IsRequired = true, Name=@"SpiritExpend", DataFormat = DataFormat.TwosComplement)]
    public int SpiritExpend
    {
      get { return _SpiritExpend; }
      set { _SpiritExpend = value; }
    }
    /// <summary>
    /// Keeps fields whose tags are not declared here, so they are written back when the row is
    /// serialized again.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
