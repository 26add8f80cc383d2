/*
 * Describes one equipment row for protobuf-net, with thirty fields under tags 1 to 30. Required
 * ints and strings cover identity, display and limits. Repeated int or IDCount lists cover
 * properties, costs, gem slots and level values. Scalars are always written because they are
 * marked required. A list is written element by element only when it has entries, and none of the
 * lists here is packed. The class holds data only: it computes nothing and checks no relation
 * between fields, such as list lengths or index ranges.
 */
using System;
using System.Collections.Generic;

namespace SanGuo.DB
{
  [global::ProtoBuf.ProtoContract(Name=@"Equip")]
  [global::System.Serializable]
  public class Equip : global::ProtoBuf.IExtensible
  {
    private int _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    /// <summary>
    /// Valid is an int rather than a bool, so any number round-trips; nothing here restricts it to
    /// 0 or 1.
    /// </summary>
    private int _Valid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Valid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Valid
    {
      get { return _Valid; }
      set { _Valid = value; }
    }
    /// <summary>
    /// NameID is a string, so it is written as length-prefixed text, not as a varint like the
    /// numeric ids.
    /// </summary>
    private string _NameID;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"NameID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string NameID
    {
      get { return _NameID; }
      set { _NameID = value; }
    }
    private string _Icon;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Icon
    {
      get { return _Icon; }
      set { _Icon = value; }
    }
    private int _Job;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Job", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Job
    {
      get { return _Job; }
      set { _Job = value; }
    }
    private int _Part;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"Part", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Part
    {
      get { return _Part; }
      set { _Part = value; }
    }
    /// <summary>
    /// Star and Colour are plain ints with no range check; negative values can be stored, but each
    /// costs ten bytes as a TwosComplement varint.
    /// </summary>
    private int _Star;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"Star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Star
    {
      get { return _Star; }
      set { _Star = value; }
    }
    private int _Colour;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"Colour", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Colour
    {
      get { return _Colour; }
      set { _Colour = value; }
    }
    private int _ShowLevel;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"ShowLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ShowLevel
    {
      get { return _ShowLevel; }
      set { _ShowLevel = value; }
    }
    /// <summary>
    /// Property has no setter, so callers clear or fill it through the list itself and never
    /// replace it.
    /// </summary>
    private readonly List<IDCount> _Property = new List<IDCount>();
    [global::ProtoBuf.ProtoMember(10, Name=@"Property", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<IDCount> Property
    {
      get { return _Property; }
    }
  
    private int _PlateOpenLevel;
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"PlateOpenLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int PlateOpenLevel
    {
      get { return _PlateOpenLevel; }
      set { _PlateOpenLevel = value; }
    }
    private int _InitialLevel;
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"InitialLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int InitialLevel
    {
      get { return _InitialLevel; }
      set { _InitialLevel = value; }
    }
    /// <summary>
    /// PlateCostItems and Cost under tag 15 are separate IDCount lists. Deserializing twice into
    /// the same object appends to each, doubling their entries.
    /// </summary>
    private readonly List<IDCount> _PlateCostItems = new List<IDCount>();
    [global::ProtoBuf.ProtoMember(13, Name=@"PlateCostItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<IDCount> PlateCostItems
    {
      get { return _PlateCostItems; }
    }
  
    private int _PlateNewID;
    [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"PlateNewID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int PlateNewID
    {
      get { return _PlateNewID; }
      set { _PlateNewID = value; }
    }
    private readonly List<IDCount> _Cost = new List<IDCount>();
    [global::ProtoBuf.ProtoMember(15, Name=@"Cost", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<IDCount> Cost
    {
      get { return _Cost; }
    }
  
    /// <summary>
    /// GemCount and the GemSlot and GemSlotShow lists are stored independently; nothing here
    /// requires GemSlot to hold GemCount entries.
    /// </summary>
    private int _GemCount;
    [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"GemCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int GemCount
    {
      get { return _GemCount; }
      set { _GemCount = value; }
    }
    private readonly List<int> _GemSlot = new List<int>();
    [global::ProtoBuf.ProtoMember(17, Name=@"GemSlot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> GemSlot
    {
      get { return _GemSlot; }
    }
  
    private readonly List<int> _GemSlotShow = new List<int>();
    [global::ProtoBuf.ProtoMember(18, Name=@"GemSlotShow", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> GemSlotShow
    {
      get { return _GemSlotShow; }
    }
  
    /// <summary>
    /// PropID, LevelValue and PropValue are independent int lists under tags 19 to 21; no length
    /// relation between them is enforced here.
    /// </summary>
    private readonly List<int> _PropID = new List<int>();
    [global::ProtoBuf.ProtoMember(19, Name=@"PropID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> PropID
    {
      get { return _PropID; }
    }
  
    private readonly List<int> _LevelValue = new List<int>();
    [global::ProtoBuf.ProtoMember(20, Name=@"LevelValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> LevelValue
    {
      get { return _LevelValue; }
    }
  
    private readonly List<int> _PropValue = new List<int>();
    [global::ProtoBuf.ProtoMember(21, Name=@"PropValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> PropValue
    {
      get { return _PropValue; }
    }
  
    private int _QuenchPropCount;
    [global::ProtoBuf.ProtoMember(22, IsRequired = true, Name=@"QuenchPropCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int QuenchPropCount
    {
      get { return _QuenchPropCount; }
      set { _QuenchPropCount = value; }
    }
    /// <summary>
    /// QuenchPropIndex is stored as a bare int; nothing here checks it against QuenchPropCount or
    /// any list length.
    /// </summary>
    private int _QuenchPropIndex;
    [global::ProtoBuf.ProtoMember(23, IsRequired = true, Name=@"QuenchPropIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int QuenchPropIndex
    {
      get { return _QuenchPropIndex; }
      set { _QuenchPropIndex = value; }
    }
    private int _LevelLimit;
    [global::ProtoBuf.ProtoMember(24, IsRequired = true, Name=@"LevelLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int LevelLimit
    {
      get { return _LevelLimit; }
      set { _LevelLimit = value; }
    }
    /// <summary>
    /// Unpacked, so each entry carries its own key. Tag 25 needs a two-byte key (25 shifted left by
    /// 3 gives 200, above 127), so three values below 128 take nine bytes.
    /// </summary>
    private readonly List<int> _LevelCostParameters = new List<int>();
    [global::ProtoBuf.ProtoMember(25, Name=@"LevelCostParameters", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> LevelCostParameters
    {
      get { return _LevelCostParameters; }
    }
  
    /// <summary>
    /// CoinCostIndex is a bare required int; no range check is made here.
    /// </summary>
    private int _CoinCostIndex;
    [global::ProtoBuf.ProtoMember(26, IsRequired = true, Name=@"CoinCostIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int CoinCostIndex
    {
      get { return _CoinCostIndex; }
      set { _CoinCostIndex = value; }
    }
    /// <summary>
    /// ActivePropID holds ints while ActivePropLevels under tag 28 holds IDCount entries; the two
    /// are read and written independently.
    /// </summary>
    private readonly List<int> _ActivePropID = new List<int>();
    [global::ProtoBuf.ProtoMember(27, Name=@"ActivePropID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> ActivePropID
    {
      get { return _ActivePropID; }
    }
  
    private readonly List<IDCount> _ActivePropLevels = new List<IDCount>();
    [global::ProtoBuf.ProtoMember(28, Name=@"ActivePropLevels", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<IDCount> ActivePropLevels
    {
      get { return _ActivePropLevels; }
    }
  
    /// <summary>
    /// H and S are required ints under tags 29 and 30, always written, zero included.
    /// </summary>
    private int _H;
    [global::ProtoBuf.ProtoMember(29, IsRequired = true, Name=@"H", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int H
    {
      get { return _H; }
      set { _H = value; }
    }
    private int _S;
    [global::ProtoBuf.ProtoMember(30, IsRequired = true, Name=@"S", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int S
    {
      get { return _S; }
      set { _S = value; }
    }
    /// <summary>
    /// Keeps any tag outside 1 to 30 found in incoming data, such as fields added in newer data,
    /// and writes it back out on serialization.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
