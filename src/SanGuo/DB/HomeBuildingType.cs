/*
 * Describes one building type as a protobuf-net contract: a picture name, a BuildType number,
 * three work rates, a list of hero numbers, a work slot count, two description texts and a Zoom
 * value. Every scalar field is required, so each is written even when it is zero. The hero list is
 * the only repeated field and is filled in place by the reader.
 */
namespace SanGuo.DB
{
  [System.Serializable, ProtoBuf.ProtoContract(Name=@"HomeBuildingType")]
  public class HomeBuildingType : ProtoBuf.IExtensible
  {
    private int _Id;
    [ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public int Id
    {
      get { return _Id; }
      set { _Id = value; }
    }
    private string _BuildPic;
    [ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"BuildPic", DataFormat = ProtoBuf.DataFormat.Default)]
    public string BuildPic
    {
      get { return _BuildPic; }
      set { _BuildPic = value; }
    }
    private int _BuildType;
    [ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"BuildType", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public int BuildType
    {
      get { return _BuildType; }
      set { _BuildType = value; }
    }
    /// <summary>
    /// The three rates are plain ints and the class applies none of them, so how WorkRate,
    /// SpeWorkRate and StarWorkRate combine is left to their callers.
    /// </summary>
    private int _WorkRate;
    [ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"WorkRate", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public int WorkRate
    {
      get { return _WorkRate; }
      set { _WorkRate = value; }
    }
    private int _SpeWorkRate;
    [ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"SpeWorkRate", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public int SpeWorkRate
    {
      get { return _SpeWorkRate; }
      set { _SpeWorkRate = value; }
    }
    /// <summary>
    /// The list is not marked IsPacked, so each hero number is written as its own tagged varint
    /// rather than as one packed block.
    /// </summary>
    private readonly System.Collections.Generic.List<int> _SpeHeroList = new System.Collections.Generic.List<int>();
    [ProtoBuf.ProtoMember(6, Name=@"SpeHeroList", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public System.Collections.Generic.List<int> SpeHeroList
    {
      get { return _SpeHeroList; }
    }
  
    private int _StarWorkRate;
    [ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"StarWorkRate", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public int StarWorkRate
    {
      get { return _StarWorkRate; }
      set { _StarWorkRate = value; }
    }
    private int _WorkSlot;
    [ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"WorkSlot", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public int WorkSlot
    {
      get { return _WorkSlot; }
      set { _WorkSlot = value; }
    }
    private string _BuildDes;
    [ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"BuildDes", DataFormat = ProtoBuf.DataFormat.Default)]
    public string BuildDes
    {
      get { return _BuildDes; }
      set { _BuildDes = value; }
    }
    private string _UpgradeDes;
    [ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"UpgradeDes", DataFormat = ProtoBuf.DataFormat.Default)]
    public string UpgradeDes
    {
      get { return _UpgradeDes; }
      set { _UpgradeDes = value; }
    }
    private float _Zoom;
    /// <summary>
    /// FixedSize writes the float as four raw bytes, the standard protobuf encoding for float, so
    /// any value, including fractions, round-trips exactly.
    /// </summary>
    [ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"Zoom", DataFormat = ProtoBuf.DataFormat.FixedSize)]
    public float Zoom
    {
      get { return _Zoom; }
      set { _Zoom = value; }
    }
    /// <summary>
    /// Holds fields the reader found that this contract lacks, so writing the object back keeps
    /// them.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
