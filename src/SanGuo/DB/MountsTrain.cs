/*
 * One row of the MountsTrain table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  /// <summary>
  /// The six slots are spelled out as pairs of members, equip id then required level, on
  /// consecutive tags 3 to 14: slot n uses tags 2n+1 and 2n+2, so slot 4 sits on tags 9 and 10.
  /// </summary>
  [Serializable, ProtoContract(Name=@"MountsTrain")]
  public class MountsTrain : IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private readonly List<IDCount> _Power = new List<IDCount>();
    /// <summary>
    /// Power is the only repeated member and is read-only; deserializing appends to the list
    /// created with the object, so a row without Power entries yields an empty list, not null.
    /// </summary>
    [ProtoMember(2, Name=@"Power", DataFormat = DataFormat.Default)]
    public List<IDCount> Power
    {
      get { return _Power; }
    }
  
    /// <summary>
    /// No array or indexer covers the slots, so code that walks them by number has to name each of
    /// the six pairs; a seventh slot would take two new members on tags 15 and 16.
    /// </summary>
    private int _Slot1EquipId;
    [ProtoMember(3, IsRequired = true, Name=@"Slot1EquipId", DataFormat = DataFormat.TwosComplement)]
    public int Slot1EquipId
    {
      get { return _Slot1EquipId; }
      set { _Slot1EquipId = value; }
    }
    private int _Slot1RequiredLevel;
    /// <summary>
    /// A level of 0 is still written because the member is required, so a row written by this class
    /// always carries tag 4.
    /// </summary>
    [ProtoMember(4, IsRequired = true, Name=@"Slot1RequiredLevel", DataFormat = DataFormat.TwosComplement)]
    public int Slot1RequiredLevel
    {
      get { return _Slot1RequiredLevel; }
      set { _Slot1RequiredLevel = value; }
    }
    private int _Slot2EquipId;
    [ProtoMember(5, IsRequired = true, Name=@"Slot2EquipId", DataFormat = DataFormat.TwosComplement)]
    public int Slot2EquipId
    {
      get { return _Slot2EquipId; }
      set { _Slot2EquipId = value; }
    }
    private int _Slot2RequiredLevel;
    [ProtoMember(6, IsRequired = true, Name=@"Slot2RequiredLevel", DataFormat = DataFormat.TwosComplement)]
    public int Slot2RequiredLevel
    {
      get { return _Slot2RequiredLevel; }
      set { _Slot2RequiredLevel = value; }
    }
    private int _Slot3EquipId;
    [ProtoMember(7, IsRequired = true, Name=@"Slot3EquipId", DataFormat = DataFormat.TwosComplement)]
    public int Slot3EquipId
    {
      get { return _Slot3EquipId; }
      set { _Slot3EquipId = value; }
    }
    private int _Slot3RequiredLevel;
    [ProtoMember(8, IsRequired = true, Name=@"Slot3RequiredLevel", DataFormat = DataFormat.TwosComplement)]
    public int Slot3RequiredLevel
    {
      get { return _Slot3RequiredLevel; }
      set { _Slot3RequiredLevel = value; }
    }
    private int _Slot4EquipId;
    [ProtoMember(9, IsRequired = true, Name=@"Slot4EquipId", DataFormat = DataFormat.TwosComplement)]
    public int Slot4EquipId
    {
      get { return _Slot4EquipId; }
      set { _Slot4EquipId = value; }
    }
    private int _Slot4RequiredLevel;
    [ProtoMember(10, IsRequired = true, Name=@"Slot4RequiredLevel", DataFormat = DataFormat.TwosComplement)]
    public int Slot4RequiredLevel
    {
      get { return _Slot4RequiredLevel; }
      set { _Slot4RequiredLevel = value; }
    }
    private int _Slot5EquipId;
    [ProtoMember(11, IsRequired = true, Name=@"Slot5EquipId", DataFormat = DataFormat.TwosComplement)]
    public int Slot5EquipId
    {
      get { return _Slot5EquipId; }
      set { _Slot5EquipId = value; }
    }
    private int _Slot5RequiredLevel;
    [ProtoMember(12, IsRequired = true, Name=@"Slot5RequiredLevel", DataFormat = DataFormat.TwosComplement)]
    public int Slot5RequiredLevel
    {
      get { return _Slot5RequiredLevel; }
      set { _Slot5RequiredLevel = value; }
    }
    private int _Slot6EquipId;
    /// <summary>
    /// Tags 13 and 14 still fit in a one-byte key, because the key (tag shifted left by 3, plus
    /// wire type) stays below 128 up to tag 15; a member on tag 16 or higher needs a two-byte key.
    /// </summary>
    [ProtoMember(13, IsRequired = true, Name=@"Slot6EquipId", DataFormat = DataFormat.TwosComplement)]
    public int Slot6EquipId
    {
      get { return _Slot6EquipId; }
      set { _Slot6EquipId = value; }
    }
    private int _Slot6RequiredLevel;
    [ProtoMember(14, IsRequired = true, Name=@"Slot6RequiredLevel", DataFormat = DataFormat.TwosComplement)]
    public int Slot6RequiredLevel
    {
      get { return _Slot6RequiredLevel; }
      set { _Slot6RequiredLevel = value; }
    }
    private IExtension extensionObject;
    /// <summary>
    /// When createIfMissing is true, the extension object is created on first request; when it is
    /// false and no unknown tags were read, the call returns null.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
