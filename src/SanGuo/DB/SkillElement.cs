/*
 * One row of the SkillElement table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  /// <summary>
  /// Contract for one SkillElement row with ten required members, five strings and five ints
  /// including the key; every int is written on each save even when it is 0.
  /// </summary>
  [Serializable, ProtoContract(Name=@"SkillElement")]
  public class SkillElement : IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private string _ActionEffect;
    [ProtoMember(2, IsRequired = true, Name=@"ActionEffect", DataFormat = DataFormat.Default)]
    public string ActionEffect
    {
      get { return _ActionEffect; }
      set { _ActionEffect = value; }
    }
    /// <summary>
    /// BigType and SmallType sit at tags 3 and 10; the class enforces no pairing or range between
    /// them.
    /// </summary>
    private int _BigType;
    [ProtoMember(3, IsRequired = true, Name=@"BigType", DataFormat = DataFormat.TwosComplement)]
    public int BigType
    {
      get { return _BigType; }
      set { _BigType = value; }
    }
    private string _BuffEffect;
    [ProtoMember(4, IsRequired = true, Name=@"BuffEffect", DataFormat = DataFormat.Default)]
    public string BuffEffect
    {
      get { return _BuffEffect; }
      set { _BuffEffect = value; }
    }
    private string _BuffName;
    [ProtoMember(5, IsRequired = true, Name=@"BuffName", DataFormat = DataFormat.Default)]
    public string BuffName
    {
      get { return _BuffName; }
      set { _BuffName = value; }
    }
    /// <summary>
    /// FlyOrder and FlySyle are neighbouring ints at tags 6 and 7; as plain varints, values from 0
    /// to 127 take one byte after the key.
    /// </summary>
    private int _FlyOrder;
    [ProtoMember(6, IsRequired = true, Name=@"FlyOrder", DataFormat = DataFormat.TwosComplement)]
    public int FlyOrder
    {
      get { return _FlyOrder; }
      set { _FlyOrder = value; }
    }
    private int _FlySyle;
    [ProtoMember(7, IsRequired = true, Name=@"FlySyle", DataFormat = DataFormat.TwosComplement)]
    public int FlySyle
    {
      get { return _FlySyle; }
      set { _FlySyle = value; }
    }
    private string _HittingEffect;
    [ProtoMember(8, IsRequired = true, Name=@"HittingEffect", DataFormat = DataFormat.Default)]
    public string HittingEffect
    {
      get { return _HittingEffect; }
      set { _HittingEffect = value; }
    }
    /// <summary>
    /// SilkBagShow is a length-prefixed UTF-8 string like the other string members; a
    /// four-character ASCII value takes one key byte, one length byte and four data bytes.
    /// </summary>
    private string _SilkBagShow;
    [ProtoMember(9, IsRequired = true, Name=@"SilkBagShow", DataFormat = DataFormat.Default)]
    public string SilkBagShow
    {
      get { return _SilkBagShow; }
      set { _SilkBagShow = value; }
    }
    private int _SmallType;
    [ProtoMember(10, IsRequired = true, Name=@"SmallType", DataFormat = DataFormat.TwosComplement)]
    public int SmallType
    {
      get { return _SmallType; }
      set { _SmallType = value; }
    }
    /// <summary>
    /// Stays null until protobuf-net or a caller asks for it with createIfMissing true; a call with
    /// false on a row that had no extra fields gets null back.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
