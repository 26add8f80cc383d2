/*
 * One row of the MonsterBase table as a protobuf-net contract.
 * DBStore keys the rows by MonsterID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  /// <summary>
  /// The eight members use tags 1 to 8 in order with no gaps, so a new column should take tag 9;
  /// readers built from this class then keep that tag in the extension object instead of misreading
  /// it.
  /// </summary>
  [Serializable, ProtoContract(Name=@"MonsterBase")]
  public class MonsterBase : IExtensible
  {
    private int _MonsterID;
    /// <summary>
    /// IsRequired makes the serializer write this value even when it is 0, so a row whose MonsterID
    /// is 0 still carries tag 1 explicitly.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name=@"MonsterID", DataFormat = DataFormat.TwosComplement)]
    public int MonsterID
    {
      get { return _MonsterID; }
      set { _MonsterID = value; }
    }
    private int _ArmId;
    [ProtoMember(2, IsRequired = true, Name=@"ArmId", DataFormat = DataFormat.TwosComplement)]
    public int ArmId
    {
      get { return _ArmId; }
      set { _ArmId = value; }
    }
    private string _HeroIcon;
    /// <summary>
    /// The four string members are written length-prefixed as UTF-8, so a 6-byte name costs 1 tag
    /// byte, 1 length byte and 6 payload bytes.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name=@"HeroIcon", DataFormat = DataFormat.Default)]
    public string HeroIcon
    {
      get { return _HeroIcon; }
      set { _HeroIcon = value; }
    }
    private string _Model;
    [ProtoMember(4, IsRequired = true, Name=@"Model", DataFormat = DataFormat.Default)]
    public string Model
    {
      get { return _Model; }
      set { _Model = value; }
    }
    private string _MonsterSpeaking;
    [ProtoMember(5, IsRequired = true, Name=@"MonsterSpeaking", DataFormat = DataFormat.Default)]
    public string MonsterSpeaking
    {
      get { return _MonsterSpeaking; }
      set { _MonsterSpeaking = value; }
    }
    private string _Name;
    [ProtoMember(6, IsRequired = true, Name=@"Name", DataFormat = DataFormat.Default)]
    public string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }
    private int _RelateHero;
    [ProtoMember(7, IsRequired = true, Name=@"RelateHero", DataFormat = DataFormat.TwosComplement)]
    public int RelateHero
    {
      get { return _RelateHero; }
      set { _RelateHero = value; }
    }
    /// <summary>
    /// Star is written as a plain varint: values 0 to 127 take one byte after the tag, and values
    /// from 128 upward take two or more.
    /// </summary>
    private int _Star;
    [ProtoMember(8, IsRequired = true, Name=@"Star", DataFormat = DataFormat.TwosComplement)]
    public int Star
    {
      get { return _Star; }
      set { _Star = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
