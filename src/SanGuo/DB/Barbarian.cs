/*
 * One row of the Barbarian table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  [Serializable, ProtoContract(Name=@"Barbarian")]
  public class Barbarian : IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private int _BoomTime;
    [ProtoMember(2, IsRequired = true, Name=@"BoomTime", DataFormat = DataFormat.TwosComplement)]
    public int BoomTime
    {
      get { return _BoomTime; }
      set { _BoomTime = value; }
    }
    private int _Amount;
    [ProtoMember(3, IsRequired = true, Name=@"Amount", DataFormat = DataFormat.TwosComplement)]
    public int Amount
    {
      get { return _Amount; }
      set { _Amount = value; }
    }
    private string _Model;
    [ProtoMember(4, IsRequired = true, Name=@"Model", DataFormat = DataFormat.Default)]
    public string Model
    {
      get { return _Model; }
      set { _Model = value; }
    }
    private float _Pace;
    [ProtoMember(5, IsRequired = true, Name=@"Pace", DataFormat = DataFormat.FixedSize)]
    public float Pace
    {
      get { return _Pace; }
      set { _Pace = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
