/*
 * Holds a pair of required integers, PersonalRank and PersonalRankRate, as a protobuf-net message
 * with field numbers 1 and 2. Both are always written, even when 0, and fields it does not know
 * are kept in extensionObject.
 */
namespace SanGuo.DB
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildBattlePersonRank")]
  public class GuildBattlePersonRank : global::ProtoBuf.IExtensible
  {
    private int _PersonalRank;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"PersonalRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int PersonalRank
    {
      get { return _PersonalRank; }
      set { _PersonalRank = value; }
    }
    private int _PersonalRankRate;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"PersonalRankRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int PersonalRankRate
    {
      get { return _PersonalRankRate; }
      set { _PersonalRankRate = value; }
    }
    /// <summary>
    /// Created lazily by the GetExtensionObject call below; it stays null for data that holds only
    /// fields 1 and 2.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
