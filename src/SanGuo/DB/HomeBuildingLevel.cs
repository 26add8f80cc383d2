/*
 * Describes one level of one building type as a protobuf-net contract: BuildTypeId and BuildLevel
 * pick the building and level, while Id is the row's own number. Five lists of IDCount entries
 * carry the upgrade cost, resource recovery, resource caps, Prop and required building levels,
 * next to a single Time value. The lists are read-only and filled in place by the reader, and
 * unknown fields are kept in an extension object.
 */
namespace SanGuo.DB
{
  [System.Serializable, ProtoBuf.ProtoContract(Name=@"HomeBuildingLevel")]
  public class HomeBuildingLevel : ProtoBuf.IExtensible
  {
    private int _Id;
    [ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public int Id
    {
      get { return _Id; }
      set { _Id = value; }
    }
    /// <summary>
    /// The class holds this number as given and checks nothing; no range is enforced for it or for
    /// BuildLevel.
    /// </summary>
    private int _BuildTypeId;
    [ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"BuildTypeId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public int BuildTypeId
    {
      get { return _BuildTypeId; }
      set { _BuildTypeId = value; }
    }
    private int _BuildLevel;
    [ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"BuildLevel", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public int BuildLevel
    {
      get { return _BuildLevel; }
      set { _BuildLevel = value; }
    }
    /// <summary>
    /// Repeated fields carry no IsRequired. When a row has no entries, nothing is written, and the
    /// list stays empty after reading rather than null.
    /// </summary>
    private readonly System.Collections.Generic.List<SanGuo.DB.IDCount> _UpgradeCost = new System.Collections.Generic.List<SanGuo.DB.IDCount>();
    [ProtoBuf.ProtoMember(4, Name=@"UpgradeCost", DataFormat = ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<SanGuo.DB.IDCount> UpgradeCost
    {
      get { return _UpgradeCost; }
    }
  
    /// <summary>
    /// Time is a bare int, and this class fixes no unit for it.
    /// </summary>
    private int _Time;
    [ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Time", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public int Time
    {
      get { return _Time; }
      set { _Time = value; }
    }
    private readonly System.Collections.Generic.List<SanGuo.DB.IDCount> _ResourceRecovery = new System.Collections.Generic.List<SanGuo.DB.IDCount>();
    [ProtoBuf.ProtoMember(6, Name=@"ResourceRecovery", DataFormat = ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<SanGuo.DB.IDCount> ResourceRecovery
    {
      get { return _ResourceRecovery; }
    }
  
    private readonly System.Collections.Generic.List<SanGuo.DB.IDCount> _ResourceMax = new System.Collections.Generic.List<SanGuo.DB.IDCount>();
    [ProtoBuf.ProtoMember(7, Name=@"ResourceMax", DataFormat = ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<SanGuo.DB.IDCount> ResourceMax
    {
      get { return _ResourceMax; }
    }
  
    private readonly System.Collections.Generic.List<SanGuo.DB.IDCount> _Prop = new System.Collections.Generic.List<SanGuo.DB.IDCount>();
    [ProtoBuf.ProtoMember(8, Name=@"Prop", DataFormat = ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<SanGuo.DB.IDCount> Prop
    {
      get { return _Prop; }
    }
  
    /// <summary>
    /// Because the list has no setter, merging data into an instance that already holds entries
    /// appends to them rather than replacing them.
    /// </summary>
    private readonly System.Collections.Generic.List<SanGuo.DB.IDCount> _RequiredBuildLv = new System.Collections.Generic.List<SanGuo.DB.IDCount>();
    [ProtoBuf.ProtoMember(9, Name=@"RequiredBuildLv", DataFormat = ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<SanGuo.DB.IDCount> RequiredBuildLv
    {
      get { return _RequiredBuildLv; }
    }
  
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
