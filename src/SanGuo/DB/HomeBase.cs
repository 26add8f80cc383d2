/*
 * Describes one row of the home base settings table as a protobuf-net contract: an ID, a Key, a
 * Value and a description, all held as text except the ID. The class does no conversion, so
 * callers that need a number from Value must parse the string themselves. The nested EnumKeys
 * names setting numbers. An extension object keeps fields this contract does not know, so they
 * survive a read followed by a write.
 */
namespace SanGuo.DB
{
  [System.Serializable, ProtoBuf.ProtoContract(Name=@"HomeBase")]
  public class HomeBase : ProtoBuf.IExtensible
  {
    private int _ID;
    /// <summary>
    /// IsRequired makes protobuf-net write the field even when it holds its default, such as an ID
    /// of 0. TwosComplement encodes it as a plain varint, so a negative ID takes ten bytes.
    /// </summary>
    [ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private string _Key;
    [ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Key", DataFormat = ProtoBuf.DataFormat.Default)]
    public string Key
    {
      get { return _Key; }
      set { _Key = value; }
    }
    private string _Value;
    /// <summary>
    /// Unlike HomeArmyCost, Value here is one string rather than a list of IDCount entries.
    /// </summary>
    [ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Value", DataFormat = ProtoBuf.DataFormat.Default)]
    public string Value
    {
      get { return _Value; }
      set { _Value = value; }
    }
    private string _Des;
    [ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Des", DataFormat = ProtoBuf.DataFormat.Default)]
    public string Des
    {
      get { return _Des; }
      set { _Des = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// The numbers skip several values (4, 5, 10 and 12 to 14). Only the number goes on the wire,
    /// so each listed value must stay as it is for stored data to map to the same name.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"EnumKeys")]
    public enum EnumKeys
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"HOMEBASE_BUILDINGPRODUCTPACE", Value=1)]
      HOMEBASE_BUILDINGPRODUCTPACE = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"HOMEBASE_FIGHTINGAWARDPACE", Value=2)]
      HOMEBASE_FIGHTINGAWARDPACE = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"HOMEBASE_TIMESPEEDPRICE", Value=3)]
      HOMEBASE_TIMESPEEDPRICE = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"HOMEBASE_FIGHTAWARDSPEEDITEM", Value=6)]
      HOMEBASE_FIGHTAWARDSPEEDITEM = 6,
            
      [global::ProtoBuf.ProtoEnum(Name=@"HOMEBASE_FIGHTAWARDSPEEDPRICE", Value=7)]
      HOMEBASE_FIGHTAWARDSPEEDPRICE = 7,
            
      [global::ProtoBuf.ProtoEnum(Name=@"HOMEBASE_MARKETDEVIDENUM", Value=8)]
      HOMEBASE_MARKETDEVIDENUM = 8,
            
      [global::ProtoBuf.ProtoEnum(Name=@"HOMEBASE_HOMEOPENLEVEL", Value=9)]
      HOMEBASE_HOMEOPENLEVEL = 9,
            
      [global::ProtoBuf.ProtoEnum(Name=@"HOMEBASE_FIGHTAWARDSPEEDTIME", Value=11)]
      HOMEBASE_FIGHTAWARDSPEEDTIME = 11,
            
      [global::ProtoBuf.ProtoEnum(Name=@"HOMEBASE_FIGHTINGAUTOMAXTIME", Value=15)]
      HOMEBASE_FIGHTINGAUTOMAXTIME = 15,
            
      [global::ProtoBuf.ProtoEnum(Name=@"HOMEBASE_SPEEDTIMEUNIT", Value=16)]
      HOMEBASE_SPEEDTIMEUNIT = 16,
            
      [global::ProtoBuf.ProtoEnum(Name=@"HOMEBASE_RESOURCEBORNVALUE", Value=17)]
      HOMEBASE_RESOURCEBORNVALUE = 17,
            
      [global::ProtoBuf.ProtoEnum(Name=@"HOMEBASE_EXCHANGEMINNUM", Value=18)]
      HOMEBASE_EXCHANGEMINNUM = 18,
            
      [global::ProtoBuf.ProtoEnum(Name=@"HOMEBASE_RESOURCEBORNCAP", Value=19)]
      HOMEBASE_RESOURCEBORNCAP = 19,
            
      [global::ProtoBuf.ProtoEnum(Name=@"HOMEBASE_BUILDCANCELPERCENT", Value=20)]
      HOMEBASE_BUILDCANCELPERCENT = 20,
            
      [global::ProtoBuf.ProtoEnum(Name=@"HOMEBASE_INDEXSTART", Value=21)]
      HOMEBASE_INDEXSTART = 21,
            
      [global::ProtoBuf.ProtoEnum(Name=@"HOMEBASE_INDEXEND", Value=22)]
      HOMEBASE_INDEXEND = 22,
            
      [global::ProtoBuf.ProtoEnum(Name=@"HOMEBASE_FIGHTSPEEDRESETTIME", Value=23)]
      HOMEBASE_FIGHTSPEEDRESETTIME = 23
    }

    /// <summary>
    /// This is an explicit interface implementation that protobuf-net calls through IExtensible.
    /// With createIfMissing false it can return null when no unknown fields were read.
    /// </summary>
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
