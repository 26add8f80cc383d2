/*
 * Holds one row of talent settings keyed by a string: ID, Key, two integer values Value1 and
 * Value2, and a description Des, all required protobuf-net fields. The nested EnumKeys lists
 * nineteen named constants numbered 1 to 19 in a row. This class never converts between Key and
 * those constants; it only stores and serializes the row. Unknown wire fields are kept in the
 * extension buffer.
 */
namespace SanGuo.DB
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TalentBase")]
  public class TalentBase : global::ProtoBuf.IExtensible
  {
    public TalentBase() {}
    
    private int _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    /// <summary>
    /// Key is a free string. Nothing here checks that it matches an EnumKeys name or that keys are
    /// unique across rows.
    /// </summary>
    private string _Key;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Key", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Key
    {
      get { return _Key; }
      set { _Key = value; }
    }
    /// <summary>
    /// Each row carries exactly two integer slots. What they mean is set by the row's key, not by
    /// this class, which treats both the same way.
    /// </summary>
    private int _Value1;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Value1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Value1
    {
      get { return _Value1; }
      set { _Value1 = value; }
    }
    private int _Value2;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Value2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Value2
    {
      get { return _Value2; }
      set { _Value2 = value; }
    }
    /// <summary>
    /// Written as a length-prefixed UTF-8 string under tag 5. Because it is required, it is emitted
    /// even when empty.
    /// </summary>
    private string _Des;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Des", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Des
    {
      get { return _Des; }
      set { _Des = value; }
    }
    /// <summary>
    /// The values are dense from 1 to 19, and none is 0. Adding a key means picking an unused
    /// Value, because the numbers already assigned are what go into serialized data.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"EnumKeys")]
    public enum EnumKeys
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"TALENTBASE_TALENTSTART", Value=1)]
      TALENTBASE_TALENTSTART = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"TALENTBASE_COPPEREXP", Value=2)]
      TALENTBASE_COPPEREXP = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"TALENTBASE_DRAWCONSUME", Value=3)]
      TALENTBASE_DRAWCONSUME = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"TALENTBASE_DRAWMAX", Value=4)]
      TALENTBASE_DRAWMAX = 4,
            
      [global::ProtoBuf.ProtoEnum(Name=@"TALENTBASE_FIRERESET", Value=5)]
      TALENTBASE_FIRERESET = 5,
            
      [global::ProtoBuf.ProtoEnum(Name=@"TALENTBASE_RESETTIMES", Value=6)]
      TALENTBASE_RESETTIMES = 6,
            
      [global::ProtoBuf.ProtoEnum(Name=@"TALENTBASE_RESETPRICE", Value=7)]
      TALENTBASE_RESETPRICE = 7,
            
      [global::ProtoBuf.ProtoEnum(Name=@"TALENTBASE_FIREITEM", Value=8)]
      TALENTBASE_FIREITEM = 8,
            
      [global::ProtoBuf.ProtoEnum(Name=@"TALENTBASE_ACTTIME", Value=9)]
      TALENTBASE_ACTTIME = 9,
            
      [global::ProtoBuf.ProtoEnum(Name=@"TALENTBASE_REELECTTIME", Value=10)]
      TALENTBASE_REELECTTIME = 10,
            
      [global::ProtoBuf.ProtoEnum(Name=@"TALENTBASE_REELECTNUM", Value=11)]
      TALENTBASE_REELECTNUM = 11,
            
      [global::ProtoBuf.ProtoEnum(Name=@"TALENTBASE_TALENTINTEGRAL", Value=12)]
      TALENTBASE_TALENTINTEGRAL = 12,
            
      [global::ProtoBuf.ProtoEnum(Name=@"TALENTBASE_LUCKYUP", Value=13)]
      TALENTBASE_LUCKYUP = 13,
            
      [global::ProtoBuf.ProtoEnum(Name=@"TALENTBASE_LUCKYMAX", Value=14)]
      TALENTBASE_LUCKYMAX = 14,
            
      [global::ProtoBuf.ProtoEnum(Name=@"TALENTBASE_TALENTDRAWID", Value=15)]
      TALENTBASE_TALENTDRAWID = 15,
            
      /// <summary>
      /// The four TALENTTOOLS keys occupy the consecutive values 16 to 19, so the value of
      /// TALENTTOOLS1 plus n-1 gives TALENTTOOLSn. For example, 16 plus 2 gives 18, which is
      /// TALENTTOOLS3.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"TALENTBASE_TALENTTOOLS1", Value=16)]
      TALENTBASE_TALENTTOOLS1 = 16,
            
      [global::ProtoBuf.ProtoEnum(Name=@"TALENTBASE_TALENTTOOLS2", Value=17)]
      TALENTBASE_TALENTTOOLS2 = 17,
            
      [global::ProtoBuf.ProtoEnum(Name=@"TALENTBASE_TALENTTOOLS3", Value=18)]
      TALENTBASE_TALENTTOOLS3 = 18,
            
      [global::ProtoBuf.ProtoEnum(Name=@"TALENTBASE_TALENTTOOLS4", Value=19)]
      TALENTBASE_TALENTTOOLS4 = 19
    }
  
    /// <summary>
    /// Keeps unrecognised fields so that reading and then writing a row does not drop them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
