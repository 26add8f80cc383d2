/*
 * Each Pay instance is a plain data row that protobuf-net fills and writes through its tagged
 * properties. The accessors add no checks, so null strings and negative numbers pass straight
 * through. On the wire a field is known by its tag number (1 to 17), not its C# name. Fields whose
 * tags this class does not declare are kept in a private extension store, so a load followed by a
 * save does not drop them.
 */
namespace SanGuo.DB {
  /// <summary>
  /// Serializable also lets the .NET runtime serializers handle the class. Pay is the message name
  /// protobuf-net uses when it describes the schema.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Pay")]
  public class Pay : global::ProtoBuf.IExtensible
  {
    private int _ID;
    /// <summary>
    /// Every member is marked required, so protobuf-net writes it even when it equals the default,
    /// such as an ID of 0. TwosComplement stores the int as a plain varint: a small positive value
    /// takes one byte, while a negative one takes ten.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private string _Currency;
    /// <summary>
    /// Default format for a string is a length-prefixed UTF-8 field.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Currency", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Currency
    {
      get { return _Currency; }
      set { _Currency = value; }
    }
    private string _Paynull;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Paynull", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Paynull
    {
      get { return _Paynull; }
      set { _Paynull = value; }
    }
    private string _payCount;
    /// <summary>
    /// Typed as string, unlike the int fields around it, so it round-trips as text and is never
    /// checked for a numeric form.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"payCount", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string payCount
    {
      get { return _payCount; }
      set { _payCount = value; }
    }
    private int _Type;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Type
    {
      get { return _Type; }
      set { _Type = value; }
    }
    private int _Part;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"Part", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Part
    {
      get { return _Part; }
      set { _Part = value; }
    }
    private int _Gain;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"Gain", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Gain
    {
      get { return _Gain; }
      set { _Gain = value; }
    }
    private int _FirstGain;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"FirstGain", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int FirstGain
    {
      get { return _FirstGain; }
      set { _FirstGain = value; }
    }
    private int _GiveGain;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"GiveGain", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int GiveGain
    {
      get { return _GiveGain; }
      set { _GiveGain = value; }
    }
    private int _BuyDay;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"BuyDay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int BuyDay
    {
      get { return _BuyDay; }
      set { _BuyDay = value; }
    }
    private int _Return;
    /// <summary>
    /// Changing any tag number breaks reading data written before the change, while renaming the
    /// property does not.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"Return", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Return
    {
      get { return _Return; }
      set { _Return = value; }
    }
    private string _FirstMark;
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"FirstMark", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string FirstMark
    {
      get { return _FirstMark; }
      set { _FirstMark = value; }
    }
    private string _MarkIcon;
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"MarkIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string MarkIcon
    {
      get { return _MarkIcon; }
      set { _MarkIcon = value; }
    }
    private string _ItemIcon;
    [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"ItemIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string ItemIcon
    {
      get { return _ItemIcon; }
      set { _ItemIcon = value; }
    }
    private int _VipExp;
    [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"VipExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int VipExp
    {
      get { return _VipExp; }
      set { _VipExp = value; }
    }
    private string _ItemID;
    [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"ItemID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string ItemID
    {
      get { return _ItemID; }
      set { _ItemID = value; }
    }
    private string _NameID;
    [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"NameID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string NameID
    {
      get { return _NameID; }
      set { _NameID = value; }
    }
    /// <summary>
    /// Holds fields read from the stream whose tags match no member above; stays null until
    /// protobuf-net asks for it with creation allowed.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// When createIfMissing is true, Extensible.GetExtensionObject allocates the store into
    /// extensionObject through the ref. When it is false, it returns whatever is already there,
    /// possibly null.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
