/*
 * Pairs a required int ID with a required float Factor as a protobuf-net contract under tags 1 and
 * 2.
 */
using System;

namespace SanGuo.DB
{
  [global::ProtoBuf.ProtoContract(Name=@"DepreFactor")]
  [global::System.Serializable]
  public class DepreFactor : global::ProtoBuf.IExtensible
  {
    private int _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    /// <summary>
    /// FixedSize writes the float as four raw bytes, so every value, 0 included since the field is
    /// required, costs the same space and keeps its exact bits.
    /// </summary>
    private float _Factor;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Factor", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float Factor
    {
      get { return _Factor; }
      set { _Factor = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
