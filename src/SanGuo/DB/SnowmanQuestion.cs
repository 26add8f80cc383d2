/*
 * One row of the SnowmanQuestion table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  /// <summary>
  /// Every member is a required scalar or string with no lists, so zero-valued ints are still
  /// written, and a string absent from the data stays null after reading.
  /// </summary>
  [Serializable, ProtoContract(Name=@"SnowmanQuestion")]
  public class SnowmanQuestion : IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private string _Answer;
    /// <summary>
    /// Answer is stored as text next to AnswerID; this class keeps no link between them or to the
    /// choice fields.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name=@"Answer", DataFormat = DataFormat.Default)]
    public string Answer
    {
      get { return _Answer; }
      set { _Answer = value; }
    }
    private int _AnswerID;
    [ProtoMember(3, IsRequired = true, Name=@"AnswerID", DataFormat = DataFormat.TwosComplement)]
    public int AnswerID
    {
      get { return _AnswerID; }
      set { _AnswerID = value; }
    }
    private string _Choice1;
    /// <summary>
    /// Each of the three choices pairs a string on an even tag (4, 6, 8) with an int on the
    /// following odd tag (5, 7, 9); stored rows read back correctly only while these pairs keep
    /// their tags.
    /// </summary>
    [ProtoMember(4, IsRequired = true, Name=@"Choice1", DataFormat = DataFormat.Default)]
    public string Choice1
    {
      get { return _Choice1; }
      set { _Choice1 = value; }
    }
    private int _Choice1ID;
    [ProtoMember(5, IsRequired = true, Name=@"Choice1ID", DataFormat = DataFormat.TwosComplement)]
    public int Choice1ID
    {
      get { return _Choice1ID; }
      set { _Choice1ID = value; }
    }
    private string _Choice2;
    [ProtoMember(6, IsRequired = true, Name=@"Choice2", DataFormat = DataFormat.Default)]
    public string Choice2
    {
      get { return _Choice2; }
      set { _Choice2 = value; }
    }
    private int _Choice2ID;
    [ProtoMember(7, IsRequired = true, Name=@"Choice2ID", DataFormat = DataFormat.TwosComplement)]
    public int Choice2ID
    {
      get { return _Choice2ID; }
      set { _Choice2ID = value; }
    }
    private string _Choice3;
    [ProtoMember(8, IsRequired = true, Name=@"Choice3", DataFormat = DataFormat.Default)]
    public string Choice3
    {
      get { return _Choice3; }
      set { _Choice3 = value; }
    }
    private int _Choice3ID;
    [ProtoMember(9, IsRequired = true, Name=@"Choice3ID", DataFormat = DataFormat.TwosComplement)]
    public int Choice3ID
    {
      get { return _Choice3ID; }
      set { _Choice3ID = value; }
    }
    private int _Question;
    /// <summary>
    /// Question is an int, not text, under tag 10 with tag byte 0x50; a value of 7 encodes as 50
    /// 07.
    /// </summary>
    [ProtoMember(10, IsRequired = true, Name=@"Question", DataFormat = DataFormat.TwosComplement)]
    public int Question
    {
      get { return _Question; }
      set { _Question = value; }
    }
    private int _Type;
    /// <summary>
    /// Type sits under tag 11 with tag byte 0x58; negative values take ten bytes because
    /// TwosComplement sign-extends the int to 64 bits before varint encoding.
    /// </summary>
    [ProtoMember(11, IsRequired = true, Name=@"Type", DataFormat = DataFormat.TwosComplement)]
    public int Type
    {
      get { return _Type; }
      set { _Type = value; }
    }
    private IExtension extensionObject;
    /// <summary>
    /// Filled by protobuf-net only when the data carries tags above 11 or otherwise not declared
    /// here.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
