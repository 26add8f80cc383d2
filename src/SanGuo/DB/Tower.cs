/*
 * One row of the Tower table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  /// <summary>
  /// Holds one Tower row: seven int and string values under tags 2 to 9 beside the key, read and
  /// written by protobuf-net through the attributes alone, with each property a bare field pair and
  /// no logic between them.
  /// </summary>
  [Serializable, ProtoContract(Name=@"Tower")]
  public class Tower : IExtensible
  {
    private int _ID;
    /// <summary>
    /// Only the tag number 1 reaches the wire, while Name only shapes generated schema text.
    /// Renaming the property keeps stored bytes readable; changing the tag does not.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private int _AvailableHeroNum;
    /// <summary>
    /// TwosComplement writes a plain varint: 5 takes one byte, 300 takes two, and any negative
    /// value takes ten because the int is sign-extended to 64 bits.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name=@"AvailableHeroNum", DataFormat = DataFormat.TwosComplement)]
    public int AvailableHeroNum
    {
      get { return _AvailableHeroNum; }
      set { _AvailableHeroNum = value; }
    }
    private int _FightsSetId;
    [ProtoMember(3, IsRequired = true, Name=@"FightsSetId", DataFormat = DataFormat.TwosComplement)]
    public int FightsSetId
    {
      get { return _FightsSetId; }
      set { _FightsSetId = value; }
    }
    private string _Model;
    /// <summary>
    /// Strings travel as a length prefix followed by UTF-8 bytes, so "ab" costs one tag byte, one
    /// length byte and two data bytes.
    /// </summary>
    [ProtoMember(4, IsRequired = true, Name=@"Model", DataFormat = DataFormat.Default)]
    public string Model
    {
      get { return _Model; }
      set { _Model = value; }
    }
    private string _NameLanguageId;
    [ProtoMember(5, IsRequired = true, Name=@"NameLanguageId", DataFormat = DataFormat.Default)]
    public string NameLanguageId
    {
      get { return _NameLanguageId; }
      set { _NameLanguageId = value; }
    }
    private int _Power;
    /// <summary>
    /// IsRequired makes protobuf-net write the value even at 0, so a zero Power still costs a tag
    /// byte and a one-byte varint instead of being left out.
    /// </summary>
    [ProtoMember(6, IsRequired = true, Name=@"Power", DataFormat = DataFormat.TwosComplement)]
    public int Power
    {
      get { return _Power; }
      set { _Power = value; }
    }
    private string _TeamLimitDesLanguage;
    [ProtoMember(7, IsRequired = true, Name=@"TeamLimitDesLanguage", DataFormat = DataFormat.Default)]
    public string TeamLimitDesLanguage
    {
      get { return _TeamLimitDesLanguage; }
      set { _TeamLimitDesLanguage = value; }
    }
    private string _TipsLanguage;
    [ProtoMember(8, IsRequired = true, Name=@"TipsLanguage", DataFormat = DataFormat.Default)]
    public string TipsLanguage
    {
      get { return _TipsLanguage; }
      set { _TipsLanguage = value; }
    }
    private string _TypeName;
    [ProtoMember(9, IsRequired = true, Name=@"TypeName", DataFormat = DataFormat.Default)]
    public string TypeName
    {
      get { return _TypeName; }
      set { _TypeName = value; }
    }
    /// <summary>
    /// Starts null; Extensible.GetExtensionObject creates it through the ref only when
    /// createIfMissing is true, so rows without extra tags never allocate one.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
