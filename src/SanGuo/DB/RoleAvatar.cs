/*
 * One row of the RoleAvatar table as a protobuf-net contract.
 * DBStore keys the rows by AvatarID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  /// <summary>
  /// Contract for one RoleAvatar row; its tag-1 member is named AvatarID, yet it uses the same
  /// required varint encoding as the ID members of the other tables.
  /// </summary>
  [Serializable, ProtoContract(Name=@"RoleAvatar")]
  public class RoleAvatar : IExtensible
  {
    private int _AvatarID;
    [ProtoMember(1, IsRequired = true, Name=@"AvatarID", DataFormat = DataFormat.TwosComplement)]
    public int AvatarID
    {
      get { return _AvatarID; }
      set { _AvatarID = value; }
    }
    /// <summary>
    /// DesID, Icon and Model are strings even though the first ends in ID; none is checked for null
    /// or empty here.
    /// </summary>
    private string _DesID;
    [ProtoMember(2, IsRequired = true, Name=@"DesID", DataFormat = DataFormat.Default)]
    public string DesID
    {
      get { return _DesID; }
      set { _DesID = value; }
    }
    private string _Icon;
    [ProtoMember(3, IsRequired = true, Name=@"Icon", DataFormat = DataFormat.Default)]
    public string Icon
    {
      get { return _Icon; }
      set { _Icon = value; }
    }
    private string _Model;
    [ProtoMember(4, IsRequired = true, Name=@"Model", DataFormat = DataFormat.Default)]
    public string Model
    {
      get { return _Model; }
      set { _Model = value; }
    }
    /// <summary>
    /// VIPLevel is required, so a row with level 0 still carries the field on the wire.
    /// </summary>
    private int _VIPLevel;
    [ProtoMember(5, IsRequired = true, Name=@"VIPLevel", DataFormat = DataFormat.TwosComplement)]
    public int VIPLevel
    {
      get { return _VIPLevel; }
      set { _VIPLevel = value; }
    }
    /// <summary>
    /// NewScale is a repeated int without IsPacked, so each value is written with its own key byte
    /// 0x30 followed by its varint; three entries of 1 take six bytes.
    /// </summary>
    private readonly List<int> _NewScale = new List<int>();
    [ProtoMember(6, Name=@"NewScale", DataFormat = DataFormat.TwosComplement)]
    public List<int> NewScale
    {
      get { return _NewScale; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
