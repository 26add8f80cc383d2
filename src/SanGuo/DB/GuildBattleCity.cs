/*
 * Holds one city record as a protobuf-net message: scalar city and shop settings plus three lists
 * of IDCount entries (ConquerAward, SpotScore, SpotHonor). Scalars are required and always
 * written. Each list is created empty with the object and filled entry by entry during loading.
 * Unknown field numbers read from the data are kept in extensionObject, so rewriting a loaded
 * record does not drop them.
 */
namespace SanGuo.DB
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildBattleCity")]
  public class GuildBattleCity : global::ProtoBuf.IExtensible
  {
    private int _CityID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"CityID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int CityID
    {
      get { return _CityID; }
      set { _CityID = value; }
    }
    private string _CityName;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"CityName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string CityName
    {
      get { return _CityName; }
      set { _CityName = value; }
    }
    /// <summary>
    /// A second required string next to CityName. Both are stored as given, and nothing here keeps
    /// them consistent with each other.
    /// </summary>
    private string _CityNameLangId;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"CityNameLangId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string CityNameLangId
    {
      get { return _CityNameLangId; }
      set { _CityNameLangId = value; }
    }
    private int _CityType;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"CityType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int CityType
    {
      get { return _CityType; }
      set { _CityType = value; }
    }
    private int _Shop;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Shop", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Shop
    {
      get { return _Shop; }
      set { _Shop = value; }
    }
    private string _ShopName;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"ShopName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string ShopName
    {
      get { return _ShopName; }
      set { _ShopName = value; }
    }
    /// <summary>
    /// The list has no setter, so protobuf-net fills it by adding each entry it reads. Loading into
    /// an object that already holds entries appends to them rather than replacing them. An empty
    /// list writes nothing at all.
    /// </summary>
    private readonly global::System.Collections.Generic.List<IDCount> _ConquerAward = new global::System.Collections.Generic.List<IDCount>();
    /// <summary>
    /// Not marked required or packed, so each IDCount is written as its own tagged, length-prefixed
    /// sub-message, in list order.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, Name=@"ConquerAward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<IDCount> ConquerAward
    {
      get { return _ConquerAward; }
    }
  
    /// <summary>
    /// Field numbers need not follow list and scalar grouping: this required int takes number 8
    /// between the list at 7 and the lists at 9 and 10.
    /// </summary>
    private int _GateScore;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"GateScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int GateScore
    {
      get { return _GateScore; }
      set { _GateScore = value; }
    }
    /// <summary>
    /// SpotScore and SpotHonor are independent lists, and nothing here makes their lengths or
    /// orders match.
    /// </summary>
    private readonly global::System.Collections.Generic.List<IDCount> _SpotScore = new global::System.Collections.Generic.List<IDCount>();
    [global::ProtoBuf.ProtoMember(9, Name=@"SpotScore", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<IDCount> SpotScore
    {
      get { return _SpotScore; }
    }
  
    private readonly global::System.Collections.Generic.List<IDCount> _SpotHonor = new global::System.Collections.Generic.List<IDCount>();
    [global::ProtoBuf.ProtoMember(10, Name=@"SpotHonor", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<IDCount> SpotHonor
    {
      get { return _SpotHonor; }
    }
  
    /// <summary>
    /// Keeps fields from the data that have no matching property here, so they are written back
    /// unchanged when the record is saved.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
