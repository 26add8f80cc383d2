/*
 * One row of the NPC table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  /// <summary>
  /// NpcKey is a string column separate from the integer ID on tag 1; nothing in this class keeps
  /// the two in step or requires NpcKey to be unique across rows.
  /// </summary>
  [Serializable, ProtoContract(Name=@"NPC")]
  public class NPC : IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private int _MaxPlayerNum;
    /// <summary>
    /// MaxPlayerNum and OfflinePlayerNum are independent required ints; this class does not check
    /// that either is positive or that one stays below the other, so any such rule must be enforced
    /// by the code that reads the rows.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name=@"MaxPlayerNum", DataFormat = DataFormat.TwosComplement)]
    public int MaxPlayerNum
    {
      get { return _MaxPlayerNum; }
      set { _MaxPlayerNum = value; }
    }
    private string _Name;
    [ProtoMember(3, IsRequired = true, Name=@"Name", DataFormat = DataFormat.Default)]
    public string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }
    private string _NpcKey;
    /// <summary>
    /// Written length-prefixed as UTF-8, so a 10-character ASCII key costs 12 bytes: one tag byte,
    /// one length byte and ten payload bytes.
    /// </summary>
    [ProtoMember(4, IsRequired = true, Name=@"NpcKey", DataFormat = DataFormat.Default)]
    public string NpcKey
    {
      get { return _NpcKey; }
      set { _NpcKey = value; }
    }
    private int _OfflinePlayerNum;
    [ProtoMember(5, IsRequired = true, Name=@"OfflinePlayerNum", DataFormat = DataFormat.TwosComplement)]
    public int OfflinePlayerNum
    {
      get { return _OfflinePlayerNum; }
      set { _OfflinePlayerNum = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
