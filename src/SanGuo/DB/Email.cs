/*
 * Carries one Email row through protobuf-net. It has a required int ID under tag 1, followed by
 * five required strings under tags 2 to 6: Key, Titile, Content, ClientRule and SenderName. The
 * class only stores values and checks none of them.
 */
using System;

namespace SanGuo.DB
{
  [global::ProtoBuf.ProtoContract(Name=@"Email")]
  [global::System.Serializable]
  public class Email : global::ProtoBuf.IExtensible
  {
    private int _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    /// <summary>
    /// Key is a free string; nothing here enforces that it is unique across rows.
    /// </summary>
    private string _Key;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Key", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Key
    {
      get { return _Key; }
      set { _Key = value; }
    }
    /// <summary>
    /// The Name attribute carries the same spelling, Titile. Only tag 3 identifies the field in the
    /// binary format, so renaming the C# property leaves stored data readable.
    /// </summary>
    private string _Titile;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Titile", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Titile
    {
      get { return _Titile; }
      set { _Titile = value; }
    }
    private string _Content;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Content", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Content
    {
      get { return _Content; }
      set { _Content = value; }
    }
    private string _ClientRule;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"ClientRule", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string ClientRule
    {
      get { return _ClientRule; }
      set { _ClientRule = value; }
    }
    private string _SenderName;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"SenderName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string SenderName
    {
      get { return _SenderName; }
      set { _SenderName = value; }
    }
    /// <summary>
    /// Unknown tags read from the wire are parked here and written back out, so extra fields
    /// survive a round trip.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
