/*
 * One row of the WorldBossCity table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  /// <summary>
  /// Tags 1 to 10 below are the wire identity of each member; renumbering one makes existing rows
  /// decode into the wrong property.
  /// </summary>
  [Serializable, ProtoContract(Name=@"WorldBossCity")]
  public class WorldBossCity : IExtensible
  {
    private int _ID;
    /// <summary>
    /// Because the member is required, protobuf-net writes it even when it is 0.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private string _ActionName;
    /// <summary>
    /// ActionName, EffectName and HitEffect are length-prefixed UTF-8 strings; this class applies
    /// no format to their contents.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name=@"ActionName", DataFormat = DataFormat.Default)]
    public string ActionName
    {
      get { return _ActionName; }
      set { _ActionName = value; }
    }
    private string _EffectName;
    [ProtoMember(3, IsRequired = true, Name=@"EffectName", DataFormat = DataFormat.Default)]
    public string EffectName
    {
      get { return _EffectName; }
      set { _EffectName = value; }
    }
    private string _HitEffect;
    [ProtoMember(4, IsRequired = true, Name=@"HitEffect", DataFormat = DataFormat.Default)]
    public string HitEffect
    {
      get { return _HitEffect; }
      set { _HitEffect = value; }
    }
    private int _Sound1;
    /// <summary>
    /// Sound1 and Sound2 are two fixed scalar members rather than a list, so a row holds exactly
    /// two of them.
    /// </summary>
    [ProtoMember(5, IsRequired = true, Name=@"Sound1", DataFormat = DataFormat.TwosComplement)]
    public int Sound1
    {
      get { return _Sound1; }
      set { _Sound1 = value; }
    }
    private int _Sound2;
    [ProtoMember(6, IsRequired = true, Name=@"Sound2", DataFormat = DataFormat.TwosComplement)]
    public int Sound2
    {
      get { return _Sound2; }
      set { _Sound2 = value; }
    }
    private int _StayTime;
    /// <summary>
    /// StayTime and StoneLastTime are stored as plain varints; this class fixes no unit or range
    /// for either.
    /// </summary>
    [ProtoMember(7, IsRequired = true, Name=@"StayTime", DataFormat = DataFormat.TwosComplement)]
    public int StayTime
    {
      get { return _StayTime; }
      set { _StayTime = value; }
    }
    private int _StoneLastTime;
    [ProtoMember(8, IsRequired = true, Name=@"StoneLastTime", DataFormat = DataFormat.TwosComplement)]
    public int StoneLastTime
    {
      get { return _StoneLastTime; }
      set { _StoneLastTime = value; }
    }
    private int _BossId;
    /// <summary>
    /// BossId is only an int here; this class does not check that any other table has a row with
    /// this key.
    /// </summary>
    [ProtoMember(9, IsRequired = true, Name=@"BossId", DataFormat = DataFormat.TwosComplement)]
    public int BossId
    {
      get { return _BossId; }
      set { _BossId = value; }
    }
    private int _BossLocation;
    [ProtoMember(10, IsRequired = true, Name=@"BossLocation", DataFormat = DataFormat.TwosComplement)]
    public int BossLocation
    {
      get { return _BossLocation; }
      set { _BossLocation = value; }
    }
    /// <summary>
    /// Starts null and is created lazily by Extensible.GetExtensionObject only when createIfMissing
    /// is true.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
