/*
 * One row of the HomeFightEffect table as a protobuf-net contract.
 * DBStore keys the rows by Key, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  /// <summary>
  /// Holds one HomeFightEffect config row keyed by a string: four action and effect strings, a
  /// float delay and an int move type. All of them are required members exchanged through
  /// protobuf-net.
  /// </summary>
  [Serializable, ProtoContract(Name=@"HomeFightEffect")]
  public class HomeFightEffect : IExtensible
  {
    private string _Key;
    [ProtoMember(1, IsRequired = true, Name=@"Key", DataFormat = DataFormat.Default)]
    public string Key
    {
      get { return _Key; }
      set { _Key = value; }
    }
    private string _AttackAction;
    [ProtoMember(2, IsRequired = true, Name=@"AttackAction", DataFormat = DataFormat.Default)]
    public string AttackAction
    {
      get { return _AttackAction; }
      set { _AttackAction = value; }
    }
    private string _AttackedAction;
    [ProtoMember(3, IsRequired = true, Name=@"AttackedAction", DataFormat = DataFormat.Default)]
    public string AttackedAction
    {
      get { return _AttackedAction; }
      set { _AttackedAction = value; }
    }
    private string _AttackedEffect;
    [ProtoMember(4, IsRequired = true, Name=@"AttackedEffect", DataFormat = DataFormat.Default)]
    public string AttackedEffect
    {
      get { return _AttackedEffect; }
      set { _AttackedEffect = value; }
    }
    private string _AttackEffect;
    [ProtoMember(5, IsRequired = true, Name=@"AttackEffect", DataFormat = DataFormat.Default)]
    public string AttackEffect
    {
      get { return _AttackEffect; }
      set { _AttackEffect = value; }
    }
    /// <summary>
    /// FixedSize writes the float as a 4-byte fixed32 field, so this member always costs five bytes
    /// (one tag byte plus four), whatever the value.
    /// </summary>
    private float _Delay;
    [ProtoMember(6, IsRequired = true, Name=@"Delay", DataFormat = DataFormat.FixedSize)]
    public float Delay
    {
      get { return _Delay; }
      set { _Delay = value; }
    }
    /// <summary>
    /// TwosComplement encodes a plain varint: a small non-negative value such as 2 takes one byte,
    /// while any negative value is sign-extended to ten bytes.
    /// </summary>
    private int _MoveType;
    [ProtoMember(7, IsRequired = true, Name=@"MoveType", DataFormat = DataFormat.TwosComplement)]
    public int MoveType
    {
      get { return _MoveType; }
      set { _MoveType = value; }
    }
    /// <summary>
    /// Stays null when the row has no extra tags. Passing createIfMissing false reads it without
    /// allocating.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
