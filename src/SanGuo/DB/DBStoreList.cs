/*
 * The rows of every config table, one list per table (list plus the table name), as one
 * protobuf-net contract. DBStore fills a list when it reads its table and builds the lookup
 * dictionaries from it; each SelfSerialize method writes one list to its own .pro file.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  /// <summary>
  /// Holds one row list per config table, each behind a get-only property bound to a fixed protobuf
  /// tag. The tags run from 1 to 292 with none skipped or repeated. protobuf-net writes the lists
  /// in ascending tag order, each row as its own length-prefixed sub-message. On reading, it adds
  /// rows into the same list instances rather than replacing them. The tags follow the
  /// case-insensitive alphabetical order of the row type names. Fields whose tags this class does
  /// not declare are kept through IExtensible rather than dropped.
  /// </summary>
  [Serializable, ProtoContract(Name=@"DBStoreList")]
  public class DBStoreList : IExtensible
  {
    /// <summary>
    /// Every backing list is created by its field initializer and is readonly, so the reference
    /// never changes after construction. protobuf-net reads through the get-only property and
    /// appends into this instance, which works only because the list already exists. To empty a
    /// table, call Clear on the list; a new list cannot be assigned.
    /// </summary>
    private readonly List<ActiveReward> _listActiveReward = new List<ActiveReward>();
    /// <summary>
    /// Tag 1 gives the smallest field key: (1 &lt;&lt; 3) | 2 = 10, the single byte 0x0A, written
    /// before every ActiveReward row; wire type 2 marks a length-delimited sub-message. Name only
    /// labels the field in a generated .proto schema. The stored bytes carry the tag number and
    /// never the name, so renaming the property keeps existing data readable, while changing the
    /// tag does not.
    /// </summary>
    [ProtoMember(1, Name=@"listActiveReward", DataFormat = DataFormat.Default)]
    public List<ActiveReward> listActiveReward
    {
      // Returns the same list on every call and makes no copy. Rows a caller adds or removes here
      // are what the next Serialize writes, and what any other holder of this reference sees.
      get { return _listActiveReward; }
    }
  
    /// <summary>
    /// A List accepts any number of equal rows, so nothing here rejects two Activity rows that
    /// carry the same key value. Both are kept and both are written back.
    /// </summary>
    private readonly List<Activity> _listActivity = new List<Activity>();
    /// <summary>
    /// Reading data that has no tag 2 leaves this list as it was, which is empty for a freshly
    /// built object. protobuf-net writes nothing for an empty repeated field, so an empty table and
    /// an absent one read back the same way.
    /// </summary>
    [ProtoMember(2, Name=@"listActivity", DataFormat = DataFormat.Default)]
    public List<Activity> listActivity
    {
      // List<T> supports several readers only while nothing writes to it. Reading rows from this
      // getter on one thread while another thread deserializes into, or edits, the same object is
      // not supported.
      get { return _listActivity; }
    }
  
    /// <summary>
    /// No constructor is declared, so the field initializers run in the implicit parameterless
    /// constructor that protobuf-net calls when it creates a DBStoreList. That is what makes every
    /// list non-null before the first row arrives.
    /// </summary>
    private readonly List<ActivityBase> _listActivityBase = new List<ActivityBase>();
    /// <summary>
    /// A repeated message field is never packed. Three ActivityBase rows cost three keys of (3
    /// &lt;&lt; 3) | 2 = 26, one byte each, plus three length prefixes plus the row bytes. A row
    /// encoded in 127 bytes or fewer needs a one-byte length, while a 128-byte row needs two bytes
    /// (0x80 0x01).
    /// </summary>
    [ProtoMember(3, Name=@"listActivityBase", DataFormat = DataFormat.Default)]
    public List<ActivityBase> listActivityBase
    {
      // Every table property is get-only, so a whole table is replaced only by calling Clear and
      // then Add or AddRange on the list this returns.
      get { return _listActivityBase; }
    }
  
    /// <summary>
    /// The row type must be one the protobuf-net model can serialize, normally a class marked
    /// ProtoContract. A type it cannot handle makes serializing or deserializing DBStoreList throw
    /// when it reaches this member.
    /// </summary>
    private readonly List<ActivityFight> _listActivityFight = new List<ActivityFight>();
    /// <summary>
    /// Rows come back in the order they were written, because protobuf-net appends each decoded
    /// ActivityFight to the end of the list. Index positions therefore survive a round trip as long
    /// as nothing reorders the list in between.
    /// </summary>
    [ProtoMember(4, Name=@"listActivityFight", DataFormat = DataFormat.Default)]
    public List<ActivityFight> listActivityFight
    {
      // Adding to or removing from this list while a foreach over it is running makes the
      // enumerator throw InvalidOperationException on its next step.
      get { return _listActivityFight; }
    }
  
    private readonly List<ActivityOpen> _listActivityOpen = new List<ActivityOpen>();
    /// <summary>
    /// Deserializing into an instance that already holds rows, as a merge does, appends rather than
    /// replaces. Merging the same data twice leaves every ActivityOpen row in the list twice,
    /// because nothing here clears the list first.
    /// </summary>
    [ProtoMember(5, Name=@"listActivityOpen", DataFormat = DataFormat.Default)]
    public List<ActivityOpen> listActivityOpen
    {
      get { return _listActivityOpen; }
    }
  
    /// <summary>
    /// The list grows by List&lt;T&gt; doubling while it is being read. Starting empty, 1000
    /// AllRank rows pass through capacities 4, 8, 16, 32, 64, 128, 256, 512 and 1024, which is nine
    /// allocations in all.
    /// </summary>
    private readonly List<AllRank> _listAllRank = new List<AllRank>();
    /// <summary>
    /// protobuf-net emits tag 6 after tag 5 and before tag 7. A reader accepts fields in any order,
    /// though, so code must not depend on the sequence of fields in a stream.
    /// </summary>
    [ProtoMember(6, Name=@"listAllRank", DataFormat = DataFormat.Default)]
    public List<AllRank> listAllRank
    {
      get { return _listAllRank; }
    }
  
    /// <summary>
    /// ArenaBase, ArenaReward and ArenaTopReward sit next to Arena only because their names sort
    /// together. The tags express no link between these tables, and each can be filled or empty on
    /// its own.
    /// </summary>
    private readonly List<Arena> _listArena = new List<Arena>();
    /// <summary>
    /// Changing 7 to another number makes data already written under tag 7 unknown to this class.
    /// Those rows would land in the extension store, and listArena would read back empty.
    /// </summary>
    [ProtoMember(7, Name=@"listArena", DataFormat = DataFormat.Default)]
    public List<Arena> listArena
    {
      get { return _listArena; }
    }
  
    private readonly List<ArenaBase> _listArenaBase = new List<ArenaBase>();
    /// <summary>
    /// The wire stores only the tags that are present, so the numbers need not be contiguous for
    /// reading to work. Unused numbers between tags would cost nothing.
    /// </summary>
    [ProtoMember(8, Name=@"listArenaBase", DataFormat = DataFormat.Default)]
    public List<ArenaBase> listArenaBase
    {
      // Index access on this list throws ArgumentOutOfRangeException for any index at or past
      // Count, and Count is 0 whenever the data held no tag 8.
      get { return _listArenaBase; }
    }
  
    private readonly List<ArenaReward> _listArenaReward = new List<ArenaReward>();
    [ProtoMember(9, Name=@"listArenaReward", DataFormat = DataFormat.Default)]
    public List<ArenaReward> listArenaReward
    {
      get { return _listArenaReward; }
    }
  
    private readonly List<ArenaTopReward> _listArenaTopReward = new List<ArenaTopReward>();
    /// <summary>
    /// Tag 10's key is (10 &lt;&lt; 3) | 2 = 82, the byte 0x52. The low three bits hold the wire
    /// type and the rest hold the tag, which is why a single key byte covers tags only up to 15.
    /// </summary>
    [ProtoMember(10, Name=@"listArenaTopReward", DataFormat = DataFormat.Default)]
    public List<ArenaTopReward> listArenaTopReward
    {
      get { return _listArenaTopReward; }
    }
  
    /// <summary>
    /// Each row is encoded by its own contract. Adding a member to Arms changes what its rows hold
    /// but not how this list is framed: the key and length prefix per row stay the same.
    /// </summary>
    private readonly List<Arms> _listArms = new List<Arms>();
    [ProtoMember(11, Name=@"listArms", DataFormat = DataFormat.Default)]
    public List<Arms> listArms
    {
      get { return _listArms; }
    }
  
    private readonly List<ArmsProp> _listArmsProp = new List<ArmsProp>();
    /// <summary>
    /// Different tables may contain rows with equal key values without conflict, since each list is
    /// a separate field under its own tag and is decoded on its own.
    /// </summary>
    [ProtoMember(12, Name=@"listArmsProp", DataFormat = DataFormat.Default)]
    public List<ArmsProp> listArmsProp
    {
      get { return _listArmsProp; }
    }
  
    private readonly List<ArmsRes> _listArmsRes = new List<ArmsRes>();
    [ProtoMember(13, Name=@"listArmsRes", DataFormat = DataFormat.Default)]
    public List<ArmsRes> listArmsRes
    {
      get { return _listArmsRes; }
    }
  
    private readonly List<ArmsSkill> _listArmsSkill = new List<ArmsSkill>();
    [ProtoMember(14, Name=@"listArmsSkill", DataFormat = DataFormat.Default)]
    public List<ArmsSkill> listArmsSkill
    {
      get { return _listArmsSkill; }
    }
  
    private readonly List<Artifact> _listArtifact = new List<Artifact>();
    /// <summary>
    /// Tag 15 is the last tag whose key fits in one byte: (15 &lt;&lt; 3) | 2 = 122, or 0x7A. Every
    /// tag from 16 up needs two bytes per row.
    /// </summary>
    [ProtoMember(15, Name=@"listArtifact", DataFormat = DataFormat.Default)]
    public List<Artifact> listArtifact
    {
      get { return _listArtifact; }
    }
  
    private readonly List<ArtifactSlot> _listArtifactSlot = new List<ArtifactSlot>();
    /// <summary>
    /// From here on each row costs a two-byte key: (16 &lt;&lt; 3) | 2 = 130, which as a varint is
    /// 0x82 0x01 because each byte carries only seven bits. Moving a large table to a tag from 1 to
    /// 15 would save one byte per row, but would stop data written under the old tag from reading
    /// into it.
    /// </summary>
    [ProtoMember(16, Name=@"listArtifactSlot", DataFormat = DataFormat.Default)]
    public List<ArtifactSlot> listArtifactSlot
    {
      get { return _listArtifactSlot; }
    }
  
    private readonly List<ArtifactStar> _listArtifactStar = new List<ArtifactStar>();
    [ProtoMember(17, Name=@"listArtifactStar", DataFormat = DataFormat.Default)]
    public List<ArtifactStar> listArtifactStar
    {
      get { return _listArtifactStar; }
    }
  
    /// <summary>
    /// Nothing here links ArtifactStrengthen rows to Artifact rows. Any such link is by values
    /// inside the rows, which this class neither checks nor indexes.
    /// </summary>
    private readonly List<ArtifactStrengthen> _listArtifactStrengthen = new List<ArtifactStrengthen>();
    [ProtoMember(18, Name=@"listArtifactStrengthen", DataFormat = DataFormat.Default)]
    public List<ArtifactStrengthen> listArtifactStrengthen
    {
      get { return _listArtifactStrengthen; }
    }
  
    private readonly List<ArtifactUpgrade> _listArtifactUpgrade = new List<ArtifactUpgrade>();
    [ProtoMember(19, Name=@"listArtifactUpgrade", DataFormat = DataFormat.Default)]
    public List<ArtifactUpgrade> listArtifactUpgrade
    {
      get { return _listArtifactUpgrade; }
    }
  
    private readonly List<ArtifactWash> _listArtifactWash = new List<ArtifactWash>();
    [ProtoMember(20, Name=@"listArtifactWash", DataFormat = DataFormat.Default)]
    public List<ArtifactWash> listArtifactWash
    {
      get { return _listArtifactWash; }
    }
  
    /// <summary>
    /// ASevenDayScoreAward follows ArtifactWash because the ordering ignores case. By ordinal
    /// comparison the capital S would place it before Arms. Only the tag number, not the position
    /// in the class, matters on the wire.
    /// </summary>
    private readonly List<ASevenDayScoreAward> _listASevenDayScoreAward = new List<ASevenDayScoreAward>();
    [ProtoMember(21, Name=@"listASevenDayScoreAward", DataFormat = DataFormat.Default)]
    public List<ASevenDayScoreAward> listASevenDayScoreAward
    {
      get { return _listASevenDayScoreAward; }
    }
  
    private readonly List<ASevenDayTask> _listASevenDayTask = new List<ASevenDayTask>();
    [ProtoMember(22, Name=@"listASevenDayTask", DataFormat = DataFormat.Default)]
    public List<ASevenDayTask> listASevenDayTask
    {
      get { return _listASevenDayTask; }
    }
  
    /// <summary>
    /// Long names cost nothing on the wire. ASevenDayTaskFinishAward rows are framed exactly like
    /// rows of a short-named table, with the two-byte key for tag 23: (23 &lt;&lt; 3) | 2 = 186,
    /// bytes 0xBA 0x01.
    /// </summary>
    private readonly List<ASevenDayTaskFinishAward> _listASevenDayTaskFinishAward = new List<ASevenDayTaskFinishAward>();
    [ProtoMember(23, Name=@"listASevenDayTaskFinishAward", DataFormat = DataFormat.Default)]
    public List<ASevenDayTaskFinishAward> listASevenDayTaskFinishAward
    {
      get { return _listASevenDayTaskFinishAward; }
    }
  
    private readonly List<Awake> _listAwake = new List<Awake>();
    [ProtoMember(24, Name=@"listAwake", DataFormat = DataFormat.Default)]
    public List<Awake> listAwake
    {
      get { return _listAwake; }
    }
  
    /// <summary>
    /// If a table is later removed, tag 25 should stay unused rather than go to a new row type.
    /// Otherwise data written earlier would decode the old BackGift rows as the new type.
    /// </summary>
    private readonly List<BackGift> _listBackGift = new List<BackGift>();
    [ProtoMember(25, Name=@"listBackGift", DataFormat = DataFormat.Default)]
    public List<BackGift> listBackGift
    {
      get { return _listBackGift; }
    }
  
    private readonly List<BackLogin> _listBackLogin = new List<BackLogin>();
    [ProtoMember(26, Name=@"listBackLogin", DataFormat = DataFormat.Default)]
    public List<BackLogin> listBackLogin
    {
      get { return _listBackLogin; }
    }
  
    private readonly List<BackPay> _listBackPay = new List<BackPay>();
    [ProtoMember(27, Name=@"listBackPay", DataFormat = DataFormat.Default)]
    public List<BackPay> listBackPay
    {
      get { return _listBackPay; }
    }
  
    /// <summary>
    /// Barbarian and the five Barbarian lists after it are independent fields. protobuf-net writes
    /// each one in full before moving to the next tag, and none is nested inside another.
    /// </summary>
    private readonly List<Barbarian> _listBarbarian = new List<Barbarian>();
    [ProtoMember(28, Name=@"listBarbarian", DataFormat = DataFormat.Default)]
    public List<Barbarian> listBarbarian
    {
      get { return _listBarbarian; }
    }
  
    private readonly List<BarbarianBase> _listBarbarianBase = new List<BarbarianBase>();
    [ProtoMember(29, Name=@"listBarbarianBase", DataFormat = DataFormat.Default)]
    public List<BarbarianBase> listBarbarianBase
    {
      get { return _listBarbarianBase; }
    }
  
    private readonly List<BarbarianEvent> _listBarbarianEvent = new List<BarbarianEvent>();
    [ProtoMember(30, Name=@"listBarbarianEvent", DataFormat = DataFormat.Default)]
    public List<BarbarianEvent> listBarbarianEvent
    {
      get { return _listBarbarianEvent; }
    }
  
    private readonly List<BarbarianMonster> _listBarbarianMonster = new List<BarbarianMonster>();
    [ProtoMember(31, Name=@"listBarbarianMonster", DataFormat = DataFormat.Default)]
    public List<BarbarianMonster> listBarbarianMonster
    {
      get { return _listBarbarianMonster; }
    }
  
    /// <summary>
    /// Sorting this list in place, for example with List.Sort, changes the order that the next
    /// Serialize writes and that the next reader sees.
    /// </summary>
    private readonly List<BarbarianRank> _listBarbarianRank = new List<BarbarianRank>();
    [ProtoMember(32, Name=@"listBarbarianRank", DataFormat = DataFormat.Default)]
    public List<BarbarianRank> listBarbarianRank
    {
      get { return _listBarbarianRank; }
    }
  
    private readonly List<BarbarianTimesAward> _listBarbarianTimesAward = new List<BarbarianTimesAward>();
    [ProtoMember(33, Name=@"listBarbarianTimesAward", DataFormat = DataFormat.Default)]
    public List<BarbarianTimesAward> listBarbarianTimesAward
    {
      get { return _listBarbarianTimesAward; }
    }
  
    private readonly List<BossDrop> _listBossDrop = new List<BossDrop>();
    [ProtoMember(34, Name=@"listBossDrop", DataFormat = DataFormat.Default)]
    public List<BossDrop> listBossDrop
    {
      get { return _listBossDrop; }
    }
  
    private readonly List<BoxN> _listBoxN = new List<BoxN>();
    [ProtoMember(35, Name=@"listBoxN", DataFormat = DataFormat.Default)]
    public List<BoxN> listBoxN
    {
      get { return _listBoxN; }
    }
  
    private readonly List<BuffList> _listBuffList = new List<BuffList>();
    /// <summary>
    /// No two members may share tag 36 or any other number. protobuf-net refuses a contract with a
    /// duplicate field number when it builds the model for DBStoreList.
    /// </summary>
    [ProtoMember(36, Name=@"listBuffList", DataFormat = DataFormat.Default)]
    public List<BuffList> listBuffList
    {
      get { return _listBuffList; }
    }
  
    private readonly List<CampActOpen> _listCampActOpen = new List<CampActOpen>();
    [ProtoMember(37, Name=@"listCampActOpen", DataFormat = DataFormat.Default)]
    public List<CampActOpen> listCampActOpen
    {
      get { return _listCampActOpen; }
    }
  
    private readonly List<CampBase> _listCampBase = new List<CampBase>();
    [ProtoMember(38, Name=@"listCampBase", DataFormat = DataFormat.Default)]
    public List<CampBase> listCampBase
    {
      get { return _listCampBase; }
    }
  
    private readonly List<CampBattlePersonalTask> _listCampBattlePersonalTask = new List<CampBattlePersonalTask>();
    [ProtoMember(39, Name=@"listCampBattlePersonalTask", DataFormat = DataFormat.Default)]
    public List<CampBattlePersonalTask> listCampBattlePersonalTask
    {
      get { return _listCampBattlePersonalTask; }
    }
  
    private readonly List<CampBattleSlot> _listCampBattleSlot = new List<CampBattleSlot>();
    [ProtoMember(40, Name=@"listCampBattleSlot", DataFormat = DataFormat.Default)]
    public List<CampBattleSlot> listCampBattleSlot
    {
      get { return _listCampBattleSlot; }
    }
  
    private readonly List<CampBattleSpot> _listCampBattleSpot = new List<CampBattleSpot>();
    [ProtoMember(41, Name=@"listCampBattleSpot", DataFormat = DataFormat.Default)]
    public List<CampBattleSpot> listCampBattleSpot
    {
      get { return _listCampBattleSpot; }
    }
  
    /// <summary>
    /// The CampBattle lists at tags 39 to 44 are separate repeated fields. Deserializing one never
    /// touches another, so a stream that holds only tag 42 fills just this list.
    /// </summary>
    private readonly List<CampBattleSpotLine> _listCampBattleSpotLine = new List<CampBattleSpotLine>();
    [ProtoMember(42, Name=@"listCampBattleSpotLine", DataFormat = DataFormat.Default)]
    public List<CampBattleSpotLine> listCampBattleSpotLine
    {
      get { return _listCampBattleSpotLine; }
    }
  
    private readonly List<CampBattleTask> _listCampBattleTask = new List<CampBattleTask>();
    [ProtoMember(43, Name=@"listCampBattleTask", DataFormat = DataFormat.Default)]
    public List<CampBattleTask> listCampBattleTask
    {
      get { return _listCampBattleTask; }
    }
  
    private readonly List<CampBattleTaskOpen> _listCampBattleTaskOpen = new List<CampBattleTaskOpen>();
    [ProtoMember(44, Name=@"listCampBattleTaskOpen", DataFormat = DataFormat.Default)]
    public List<CampBattleTaskOpen> listCampBattleTaskOpen
    {
      get { return _listCampBattleTaskOpen; }
    }
  
    private readonly List<CampGrain> _listCampGrain = new List<CampGrain>();
    [ProtoMember(45, Name=@"listCampGrain", DataFormat = DataFormat.Default)]
    public List<CampGrain> listCampGrain
    {
      get { return _listCampGrain; }
    }
  
    /// <summary>
    /// The order of declarations in the source does not matter on the wire. Moving this property
    /// elsewhere in the class changes nothing as long as tag 46 stays with CampMine rows.
    /// </summary>
    private readonly List<CampMine> _listCampMine = new List<CampMine>();
    [ProtoMember(46, Name=@"listCampMine", DataFormat = DataFormat.Default)]
    public List<CampMine> listCampMine
    {
      get { return _listCampMine; }
    }
  
    private readonly List<CampMineProduction> _listCampMineProduction = new List<CampMineProduction>();
    [ProtoMember(47, Name=@"listCampMineProduction", DataFormat = DataFormat.Default)]
    public List<CampMineProduction> listCampMineProduction
    {
      get { return _listCampMineProduction; }
    }
  
    private readonly List<CampMineUnlock> _listCampMineUnlock = new List<CampMineUnlock>();
    [ProtoMember(48, Name=@"listCampMineUnlock", DataFormat = DataFormat.Default)]
    public List<CampMineUnlock> listCampMineUnlock
    {
      get { return _listCampMineUnlock; }
    }
  
    private readonly List<CampMineUpgrade> _listCampMineUpgrade = new List<CampMineUpgrade>();
    [ProtoMember(49, Name=@"listCampMineUpgrade", DataFormat = DataFormat.Default)]
    public List<CampMineUpgrade> listCampMineUpgrade
    {
      get { return _listCampMineUpgrade; }
    }
  
    private readonly List<CampOfficeRank> _listCampOfficeRank = new List<CampOfficeRank>();
    [ProtoMember(50, Name=@"listCampOfficeRank", DataFormat = DataFormat.Default)]
    public List<CampOfficeRank> listCampOfficeRank
    {
      get { return _listCampOfficeRank; }
    }
  
    private readonly List<CampOfficeRight> _listCampOfficeRight = new List<CampOfficeRight>();
    [ProtoMember(51, Name=@"listCampOfficeRight", DataFormat = DataFormat.Default)]
    public List<CampOfficeRight> listCampOfficeRight
    {
      get { return _listCampOfficeRight; }
    }
  
    private readonly List<CampReward> _listCampReward = new List<CampReward>();
    [ProtoMember(52, Name=@"listCampReward", DataFormat = DataFormat.Default)]
    public List<CampReward> listCampReward
    {
      get { return _listCampReward; }
    }
  
    /// <summary>
    /// readonly applies only to the reference. Rows can still be added, removed or edited in place
    /// through the list, and an edited row is written with its new values on the next Serialize.
    /// </summary>
    private readonly List<CampRoleReward> _listCampRoleReward = new List<CampRoleReward>();
    [ProtoMember(53, Name=@"listCampRoleReward", DataFormat = DataFormat.Default)]
    public List<CampRoleReward> listCampRoleReward
    {
      get { return _listCampRoleReward; }
    }
  
    private readonly List<CampThrough> _listCampThrough = new List<CampThrough>();
    [ProtoMember(54, Name=@"listCampThrough", DataFormat = DataFormat.Default)]
    public List<CampThrough> listCampThrough
    {
      get { return _listCampThrough; }
    }
  
    private readonly List<CampThroughItem> _listCampThroughItem = new List<CampThroughItem>();
    [ProtoMember(55, Name=@"listCampThroughItem", DataFormat = DataFormat.Default)]
    public List<CampThroughItem> listCampThroughItem
    {
      get { return _listCampThroughItem; }
    }
  
    private readonly List<CampTurntable> _listCampTurntable = new List<CampTurntable>();
    [ProtoMember(56, Name=@"listCampTurntable", DataFormat = DataFormat.Default)]
    public List<CampTurntable> listCampTurntable
    {
      get { return _listCampTurntable; }
    }
  
    /// <summary>
    /// ChannelBase, Chapter and ChatBase sort as chan, chap, chat. That sequence holds throughout
    /// the class, so a table can be found, or shown to be missing, by where its name would fall.
    /// </summary>
    private readonly List<ChannelBase> _listChannelBase = new List<ChannelBase>();
    [ProtoMember(57, Name=@"listChannelBase", DataFormat = DataFormat.Default)]
    public List<ChannelBase> listChannelBase
    {
      get { return _listChannelBase; }
    }
  
    private readonly List<Chapter> _listChapter = new List<Chapter>();
    [ProtoMember(58, Name=@"listChapter", DataFormat = DataFormat.Default)]
    public List<Chapter> listChapter
    {
      get { return _listChapter; }
    }
  
    private readonly List<ChatBase> _listChatBase = new List<ChatBase>();
    [ProtoMember(59, Name=@"listChatBase", DataFormat = DataFormat.Default)]
    public List<ChatBase> listChatBase
    {
      get { return _listChatBase; }
    }
  
    private readonly List<ChatNotice> _listChatNotice = new List<ChatNotice>();
    [ProtoMember(60, Name=@"listChatNotice", DataFormat = DataFormat.Default)]
    public List<ChatNotice> listChatNotice
    {
      get { return _listChatNotice; }
    }
  
    private readonly List<Coin> _listCoin = new List<Coin>();
    [ProtoMember(61, Name=@"listCoin", DataFormat = DataFormat.Default)]
    public List<Coin> listCoin
    {
      get { return _listCoin; }
    }
  
    private readonly List<CoinLevel> _listCoinLevel = new List<CoinLevel>();
    [ProtoMember(62, Name=@"listCoinLevel", DataFormat = DataFormat.Default)]
    public List<CoinLevel> listCoinLevel
    {
      get { return _listCoinLevel; }
    }
  
    private readonly List<CoinPurchase> _listCoinPurchase = new List<CoinPurchase>();
    [ProtoMember(63, Name=@"listCoinPurchase", DataFormat = DataFormat.Default)]
    public List<CoinPurchase> listCoinPurchase
    {
      get { return _listCoinPurchase; }
    }
  
    private readonly List<CommitLike> _listCommitLike = new List<CommitLike>();
    /// <summary>
    /// Tag 64 has the key (64 &lt;&lt; 3) | 2 = 514, written as the varint 0x82 0x04. Every
    /// CommitLike row pays these two bytes in front of its length prefix.
    /// </summary>
    [ProtoMember(64, Name=@"listCommitLike", DataFormat = DataFormat.Default)]
    public List<CommitLike> listCommitLike
    {
      get { return _listCommitLike; }
    }
  
    private readonly List<DailySumPayReward> _listDailySumPayReward = new List<DailySumPayReward>();
    [ProtoMember(65, Name=@"listDailySumPayReward", DataFormat = DataFormat.Default)]
    public List<DailySumPayReward> listDailySumPayReward
    {
      get { return _listDailySumPayReward; }
    }
  
    private readonly List<DailyTask> _listDailyTask = new List<DailyTask>();
    [ProtoMember(66, Name=@"listDailyTask", DataFormat = DataFormat.Default)]
    public List<DailyTask> listDailyTask
    {
      get { return _listDailyTask; }
    }
  
    private readonly List<DepreFactor> _listDepreFactor = new List<DepreFactor>();
    [ProtoMember(67, Name=@"listDepreFactor", DataFormat = DataFormat.Default)]
    public List<DepreFactor> listDepreFactor
    {
      get { return _listDepreFactor; }
    }
  
    private readonly List<Drawing> _listDrawing = new List<Drawing>();
    [ProtoMember(68, Name=@"listDrawing", DataFormat = DataFormat.Default)]
    public List<Drawing> listDrawing
    {
      get { return _listDrawing; }
    }
  
    private readonly List<Dropbox> _listDropbox = new List<Dropbox>();
    [ProtoMember(69, Name=@"listDropbox", DataFormat = DataFormat.Default)]
    public List<Dropbox> listDropbox
    {
      get { return _listDropbox; }
    }
  
    private readonly List<Email> _listEmail = new List<Email>();
    [ProtoMember(70, Name=@"listEmail", DataFormat = DataFormat.Default)]
    public List<Email> listEmail
    {
      get { return _listEmail; }
    }
  
    private readonly List<Equip> _listEquip = new List<Equip>();
    [ProtoMember(71, Name=@"listEquip", DataFormat = DataFormat.Default)]
    public List<Equip> listEquip
    {
      get { return _listEquip; }
    }
  
    private readonly List<EquipBase> _listEquipBase = new List<EquipBase>();
    [ProtoMember(72, Name=@"listEquipBase", DataFormat = DataFormat.Default)]
    public List<EquipBase> listEquipBase
    {
      get { return _listEquipBase; }
    }
  
    private readonly List<EquipCoinCost> _listEquipCoinCost = new List<EquipCoinCost>();
    [ProtoMember(73, Name=@"listEquipCoinCost", DataFormat = DataFormat.Default)]
    public List<EquipCoinCost> listEquipCoinCost
    {
      get { return _listEquipCoinCost; }
    }
  
    private readonly List<EquipMaterialGroup> _listEquipMaterialGroup = new List<EquipMaterialGroup>();
    [ProtoMember(74, Name=@"listEquipMaterialGroup", DataFormat = DataFormat.Default)]
    public List<EquipMaterialGroup> listEquipMaterialGroup
    {
      get { return _listEquipMaterialGroup; }
    }
  
    private readonly List<EquipRecycle> _listEquipRecycle = new List<EquipRecycle>();
    [ProtoMember(75, Name=@"listEquipRecycle", DataFormat = DataFormat.Default)]
    public List<EquipRecycle> listEquipRecycle
    {
      get { return _listEquipRecycle; }
    }
  
    /// <summary>
    /// Reading Errorcode rows does not validate them. protobuf-net decodes only what the row
    /// contract declares, and any unexpected field inside a row is dealt with by that row type's
    /// contract, not by this class.
    /// </summary>
    private readonly List<Errorcode> _listErrorcode = new List<Errorcode>();
    [ProtoMember(76, Name=@"listErrorcode", DataFormat = DataFormat.Default)]
    public List<Errorcode> listErrorcode
    {
      get { return _listErrorcode; }
    }
  
    private readonly List<EventRecruit> _listEventRecruit = new List<EventRecruit>();
    [ProtoMember(77, Name=@"listEventRecruit", DataFormat = DataFormat.Default)]
    public List<EventRecruit> listEventRecruit
    {
      get { return _listEventRecruit; }
    }
  
    private readonly List<Exchange> _listExchange = new List<Exchange>();
    [ProtoMember(78, Name=@"listExchange", DataFormat = DataFormat.Default)]
    public List<Exchange> listExchange
    {
      get { return _listExchange; }
    }
  
    private readonly List<ExchangeBase> _listExchangeBase = new List<ExchangeBase>();
    [ProtoMember(79, Name=@"listExchangeBase", DataFormat = DataFormat.Default)]
    public List<ExchangeBase> listExchangeBase
    {
      get { return _listExchangeBase; }
    }
  
    private readonly List<FemaleFirstName> _listFemaleFirstName = new List<FemaleFirstName>();
    [ProtoMember(80, Name=@"listFemaleFirstName", DataFormat = DataFormat.Default)]
    public List<FemaleFirstName> listFemaleFirstName
    {
      get { return _listFemaleFirstName; }
    }
  
    private readonly List<FightBorn> _listFightBorn = new List<FightBorn>();
    [ProtoMember(81, Name=@"listFightBorn", DataFormat = DataFormat.Default)]
    public List<FightBorn> listFightBorn
    {
      get { return _listFightBorn; }
    }
  
    private readonly List<FightGuide> _listFightGuide = new List<FightGuide>();
    [ProtoMember(82, Name=@"listFightGuide", DataFormat = DataFormat.Default)]
    public List<FightGuide> listFightGuide
    {
      get { return _listFightGuide; }
    }
  
    private readonly List<FightSet> _listFightSet = new List<FightSet>();
    [ProtoMember(83, Name=@"listFightSet", DataFormat = DataFormat.Default)]
    public List<FightSet> listFightSet
    {
      get { return _listFightSet; }
    }
  
    private readonly List<Forge> _listForge = new List<Forge>();
    [ProtoMember(84, Name=@"listForge", DataFormat = DataFormat.Default)]
    public List<Forge> listForge
    {
      get { return _listForge; }
    }
  
    /// <summary>
    /// Forge comes before Form since g sorts before m. Form precedes FormRestrict because a name
    /// that is a prefix of another sorts first, and FormRestrict precedes FragConvert because o
    /// sorts before r.
    /// </summary>
    private readonly List<Form> _listForm = new List<Form>();
    [ProtoMember(85, Name=@"listForm", DataFormat = DataFormat.Default)]
    public List<Form> listForm
    {
      get { return _listForm; }
    }
  
    private readonly List<FormRestrict> _listFormRestrict = new List<FormRestrict>();
    [ProtoMember(86, Name=@"listFormRestrict", DataFormat = DataFormat.Default)]
    public List<FormRestrict> listFormRestrict
    {
      get { return _listFormRestrict; }
    }
  
    private readonly List<FragConvert> _listFragConvert = new List<FragConvert>();
    [ProtoMember(87, Name=@"listFragConvert", DataFormat = DataFormat.Default)]
    public List<FragConvert> listFragConvert
    {
      get { return _listFragConvert; }
    }
  
    private readonly List<Function> _listFunction = new List<Function>();
    [ProtoMember(88, Name=@"listFunction", DataFormat = DataFormat.Default)]
    public List<Function> listFunction
    {
      get { return _listFunction; }
    }
  
    private readonly List<FunctionOpen> _listFunctionOpen = new List<FunctionOpen>();
    [ProtoMember(89, Name=@"listFunctionOpen", DataFormat = DataFormat.Default)]
    public List<FunctionOpen> listFunctionOpen
    {
      get { return _listFunctionOpen; }
    }
  
    /// <summary>
    /// List.Remove takes out only the first row that Equals the argument and returns false when
    /// none matches. A duplicated Fund row needs one call per copy, or RemoveAll.
    /// </summary>
    private readonly List<Fund> _listFund = new List<Fund>();
    [ProtoMember(90, Name=@"listFund", DataFormat = DataFormat.Default)]
    public List<Fund> listFund
    {
      get { return _listFund; }
    }
  
    private readonly List<Gem> _listGem = new List<Gem>();
    [ProtoMember(91, Name=@"listGem", DataFormat = DataFormat.Default)]
    public List<Gem> listGem
    {
      get { return _listGem; }
    }
  
    private readonly List<GemCellType> _listGemCellType = new List<GemCellType>();
    [ProtoMember(92, Name=@"listGemCellType", DataFormat = DataFormat.Default)]
    public List<GemCellType> listGemCellType
    {
      get { return _listGemCellType; }
    }
  
    private readonly List<Growing> _listGrowing = new List<Growing>();
    [ProtoMember(93, Name=@"listGrowing", DataFormat = DataFormat.Default)]
    public List<Growing> listGrowing
    {
      get { return _listGrowing; }
    }
  
    /// <summary>
    /// GuideStep and GuideSubStep are two flat lists. Rows of one are never nested in rows of the
    /// other at this level, so any parent and child link between them lives in row values.
    /// </summary>
    private readonly List<GuideStep> _listGuideStep = new List<GuideStep>();
    [ProtoMember(94, Name=@"listGuideStep", DataFormat = DataFormat.Default)]
    public List<GuideStep> listGuideStep
    {
      get { return _listGuideStep; }
    }
  
    private readonly List<GuideSubStep> _listGuideSubStep = new List<GuideSubStep>();
    [ProtoMember(95, Name=@"listGuideSubStep", DataFormat = DataFormat.Default)]
    public List<GuideSubStep> listGuideSubStep
    {
      get { return _listGuideSubStep; }
    }
  
    private readonly List<GuildBase> _listGuildBase = new List<GuildBase>();
    [ProtoMember(96, Name=@"listGuildBase", DataFormat = DataFormat.Default)]
    public List<GuildBase> listGuildBase
    {
      get { return _listGuildBase; }
    }
  
    private readonly List<GuildBattleChat> _listGuildBattleChat = new List<GuildBattleChat>();
    [ProtoMember(97, Name=@"listGuildBattleChat", DataFormat = DataFormat.Default)]
    public List<GuildBattleChat> listGuildBattleChat
    {
      get { return _listGuildBattleChat; }
    }
  
    private readonly List<GuildBattleCity> _listGuildBattleCity = new List<GuildBattleCity>();
    [ProtoMember(98, Name=@"listGuildBattleCity", DataFormat = DataFormat.Default)]
    public List<GuildBattleCity> listGuildBattleCity
    {
      get { return _listGuildBattleCity; }
    }
  
    private readonly List<GuildBattlePersonRank> _listGuildBattlePersonRank = new List<GuildBattlePersonRank>();
    [ProtoMember(99, Name=@"listGuildBattlePersonRank", DataFormat = DataFormat.Default)]
    public List<GuildBattlePersonRank> listGuildBattlePersonRank
    {
      get { return _listGuildBattlePersonRank; }
    }
  
    private readonly List<GuildBattleRank> _listGuildBattleRank = new List<GuildBattleRank>();
    [ProtoMember(100, Name=@"listGuildBattleRank", DataFormat = DataFormat.Default)]
    public List<GuildBattleRank> listGuildBattleRank
    {
      get { return _listGuildBattleRank; }
    }
  
    private readonly List<GuildBattleSeverPersonRank> _listGuildBattleSeverPersonRank = new List<GuildBattleSeverPersonRank>();
    [ProtoMember(101, Name=@"listGuildBattleSeverPersonRank", DataFormat = DataFormat.Default)]
    public List<GuildBattleSeverPersonRank> listGuildBattleSeverPersonRank
    {
      get { return _listGuildBattleSeverPersonRank; }
    }
  
    private readonly List<GuildChapter> _listGuildChapter = new List<GuildChapter>();
    [ProtoMember(102, Name=@"listGuildChapter", DataFormat = DataFormat.Default)]
    public List<GuildChapter> listGuildChapter
    {
      get { return _listGuildChapter; }
    }
  
    private readonly List<GuildChapterFight> _listGuildChapterFight = new List<GuildChapterFight>();
    [ProtoMember(103, Name=@"listGuildChapterFight", DataFormat = DataFormat.Default)]
    public List<GuildChapterFight> listGuildChapterFight
    {
      get { return _listGuildChapterFight; }
    }
  
    /// <summary>
    /// GuildDungeon and its Award, Boss and Spot lists take tags 104 to 107 purely by name order.
    /// Filling one of them leaves the other three as they were.
    /// </summary>
    private readonly List<GuildDungeon> _listGuildDungeon = new List<GuildDungeon>();
    [ProtoMember(104, Name=@"listGuildDungeon", DataFormat = DataFormat.Default)]
    public List<GuildDungeon> listGuildDungeon
    {
      get { return _listGuildDungeon; }
    }
  
    private readonly List<GuildDungeonAward> _listGuildDungeonAward = new List<GuildDungeonAward>();
    [ProtoMember(105, Name=@"listGuildDungeonAward", DataFormat = DataFormat.Default)]
    public List<GuildDungeonAward> listGuildDungeonAward
    {
      get { return _listGuildDungeonAward; }
    }
  
    private readonly List<GuildDungeonBoss> _listGuildDungeonBoss = new List<GuildDungeonBoss>();
    [ProtoMember(106, Name=@"listGuildDungeonBoss", DataFormat = DataFormat.Default)]
    public List<GuildDungeonBoss> listGuildDungeonBoss
    {
      get { return _listGuildDungeonBoss; }
    }
  
    private readonly List<GuildDungeonSpot> _listGuildDungeonSpot = new List<GuildDungeonSpot>();
    [ProtoMember(107, Name=@"listGuildDungeonSpot", DataFormat = DataFormat.Default)]
    public List<GuildDungeonSpot> listGuildDungeonSpot
    {
      get { return _listGuildDungeonSpot; }
    }
  
    private readonly List<GuildFlag> _listGuildFlag = new List<GuildFlag>();
    [ProtoMember(108, Name=@"listGuildFlag", DataFormat = DataFormat.Default)]
    public List<GuildFlag> listGuildFlag
    {
      get { return _listGuildFlag; }
    }
  
    private readonly List<GuildFlagLv> _listGuildFlagLv = new List<GuildFlagLv>();
    [ProtoMember(109, Name=@"listGuildFlagLv", DataFormat = DataFormat.Default)]
    public List<GuildFlagLv> listGuildFlagLv
    {
      get { return _listGuildFlagLv; }
    }
  
    private readonly List<GuildLog> _listGuildLog = new List<GuildLog>();
    [ProtoMember(110, Name=@"listGuildLog", DataFormat = DataFormat.Default)]
    public List<GuildLog> listGuildLog
    {
      get { return _listGuildLog; }
    }
  
    private readonly List<GuildLv> _listGuildLv = new List<GuildLv>();
    [ProtoMember(111, Name=@"listGuildLv", DataFormat = DataFormat.Default)]
    public List<GuildLv> listGuildLv
    {
      get { return _listGuildLv; }
    }
  
    private readonly List<GuildMember> _listGuildMember = new List<GuildMember>();
    [ProtoMember(112, Name=@"listGuildMember", DataFormat = DataFormat.Default)]
    public List<GuildMember> listGuildMember
    {
      get { return _listGuildMember; }
    }
  
    private readonly List<GuildQualifiction> _listGuildQualifiction = new List<GuildQualifiction>();
    [ProtoMember(113, Name=@"listGuildQualifiction", DataFormat = DataFormat.Default)]
    public List<GuildQualifiction> listGuildQualifiction
    {
      get { return _listGuildQualifiction; }
    }
  
    private readonly List<Hero> _listHero = new List<Hero>();
    /// <summary>
    /// Tag 114 takes the two-byte key (114 &lt;&lt; 3) | 2 = 914, bytes 0x92 0x07. A table of 500
    /// Hero rows therefore spends 1000 bytes on keys alone, before length prefixes and row
    /// contents.
    /// </summary>
    [ProtoMember(114, Name=@"listHero", DataFormat = DataFormat.Default)]
    public List<Hero> listHero
    {
      // Callers that keep this reference see later changes made through the DBStoreList, and the
      // DBStoreList sees theirs, for as long as the instance lives. Holding the reference does not
      // copy any rows.
      get { return _listHero; }
    }
  
    /// <summary>
    /// Two lists with related names are not related by protobuf-net. HeroBase may be empty while
    /// Hero is full, or the reverse.
    /// </summary>
    private readonly List<HeroBase> _listHeroBase = new List<HeroBase>();
    [ProtoMember(115, Name=@"listHeroBase", DataFormat = DataFormat.Default)]
    public List<HeroBase> listHeroBase
    {
      get { return _listHeroBase; }
    }
  
    private readonly List<HeroEvolution> _listHeroEvolution = new List<HeroEvolution>();
    [ProtoMember(116, Name=@"listHeroEvolution", DataFormat = DataFormat.Default)]
    public List<HeroEvolution> listHeroEvolution
    {
      get { return _listHeroEvolution; }
    }
  
    private readonly List<HeroEvolutionColor> _listHeroEvolutionColor = new List<HeroEvolutionColor>();
    [ProtoMember(117, Name=@"listHeroEvolutionColor", DataFormat = DataFormat.Default)]
    public List<HeroEvolutionColor> listHeroEvolutionColor
    {
      get { return _listHeroEvolutionColor; }
    }
  
    private readonly List<HeroExp> _listHeroExp = new List<HeroExp>();
    [ProtoMember(118, Name=@"listHeroExp", DataFormat = DataFormat.Default)]
    public List<HeroExp> listHeroExp
    {
      get { return _listHeroExp; }
    }
  
    private readonly List<HeroFetters> _listHeroFetters = new List<HeroFetters>();
    [ProtoMember(119, Name=@"listHeroFetters", DataFormat = DataFormat.Default)]
    public List<HeroFetters> listHeroFetters
    {
      get { return _listHeroFetters; }
    }
  
    private readonly List<HeroGift> _listHeroGift = new List<HeroGift>();
    [ProtoMember(120, Name=@"listHeroGift", DataFormat = DataFormat.Default)]
    public List<HeroGift> listHeroGift
    {
      get { return _listHeroGift; }
    }
  
    private readonly List<HeroGiftCost> _listHeroGiftCost = new List<HeroGiftCost>();
    [ProtoMember(121, Name=@"listHeroGiftCost", DataFormat = DataFormat.Default)]
    public List<HeroGiftCost> listHeroGiftCost
    {
      get { return _listHeroGiftCost; }
    }
  
    private readonly List<HeroGiftProp> _listHeroGiftProp = new List<HeroGiftProp>();
    [ProtoMember(122, Name=@"listHeroGiftProp", DataFormat = DataFormat.Default)]
    public List<HeroGiftProp> listHeroGiftProp
    {
      get { return _listHeroGiftProp; }
    }
  
    private readonly List<HeroGiftSkill> _listHeroGiftSkill = new List<HeroGiftSkill>();
    [ProtoMember(123, Name=@"listHeroGiftSkill", DataFormat = DataFormat.Default)]
    public List<HeroGiftSkill> listHeroGiftSkill
    {
      get { return _listHeroGiftSkill; }
    }
  
    private readonly List<HeroLabel> _listHeroLabel = new List<HeroLabel>();
    [ProtoMember(124, Name=@"listHeroLabel", DataFormat = DataFormat.Default)]
    public List<HeroLabel> listHeroLabel
    {
      get { return _listHeroLabel; }
    }
  
    private readonly List<HeroRecycle> _listHeroRecycle = new List<HeroRecycle>();
    [ProtoMember(125, Name=@"listHeroRecycle", DataFormat = DataFormat.Default)]
    public List<HeroRecycle> listHeroRecycle
    {
      get { return _listHeroRecycle; }
    }
  
    private readonly List<HeroSkin> _listHeroSkin = new List<HeroSkin>();
    [ProtoMember(126, Name=@"listHeroSkin", DataFormat = DataFormat.Default)]
    public List<HeroSkin> listHeroSkin
    {
      get { return _listHeroSkin; }
    }
  
    private readonly List<HeroSoul> _listHeroSoul = new List<HeroSoul>();
    [ProtoMember(127, Name=@"listHeroSoul", DataFormat = DataFormat.Default)]
    public List<HeroSoul> listHeroSoul
    {
      get { return _listHeroSoul; }
    }
  
    private readonly List<HeroSoulSec> _listHeroSoulSec = new List<HeroSoulSec>();
    /// <summary>
    /// Tag 128 gives (128 &lt;&lt; 3) | 2 = 1026, written as 0x82 0x08. The key stays two bytes
    /// until tag 2047, whose key (2047 &lt;&lt; 3) | 2 = 16378 is the largest below 16384.
    /// </summary>
    [ProtoMember(128, Name=@"listHeroSoulSec", DataFormat = DataFormat.Default)]
    public List<HeroSoulSec> listHeroSoulSec
    {
      get { return _listHeroSoulSec; }
    }
  
    private readonly List<HeroStar> _listHeroStar = new List<HeroStar>();
    [ProtoMember(129, Name=@"listHeroStar", DataFormat = DataFormat.Default)]
    public List<HeroStar> listHeroStar
    {
      get { return _listHeroStar; }
    }
  
    private readonly List<HeroStarRecycle> _listHeroStarRecycle = new List<HeroStarRecycle>();
    [ProtoMember(130, Name=@"listHeroStarRecycle", DataFormat = DataFormat.Default)]
    public List<HeroStarRecycle> listHeroStarRecycle
    {
      get { return _listHeroStarRecycle; }
    }
  
    private readonly List<HomeArmyCost> _listHomeArmyCost = new List<HomeArmyCost>();
    [ProtoMember(131, Name=@"listHomeArmyCost", DataFormat = DataFormat.Default)]
    public List<HomeArmyCost> listHomeArmyCost
    {
      get { return _listHomeArmyCost; }
    }
  
    private readonly List<HomeBase> _listHomeBase = new List<HomeBase>();
    [ProtoMember(132, Name=@"listHomeBase", DataFormat = DataFormat.Default)]
    public List<HomeBase> listHomeBase
    {
      get { return _listHomeBase; }
    }
  
    /// <summary>
    /// HomeBuildingLevel sits among the Home lists at tags 131 to 138. Find on this list returns
    /// default(HomeBuildingLevel) when no row matches, so a caller must check the result before
    /// using it.
    /// </summary>
    private readonly List<HomeBuildingLevel> _listHomeBuildingLevel = new List<HomeBuildingLevel>();
    [ProtoMember(133, Name=@"listHomeBuildingLevel", DataFormat = DataFormat.Default)]
    public List<HomeBuildingLevel> listHomeBuildingLevel
    {
      get { return _listHomeBuildingLevel; }
    }
  
    private readonly List<HomeBuildingSlot> _listHomeBuildingSlot = new List<HomeBuildingSlot>();
    [ProtoMember(134, Name=@"listHomeBuildingSlot", DataFormat = DataFormat.Default)]
    public List<HomeBuildingSlot> listHomeBuildingSlot
    {
      get { return _listHomeBuildingSlot; }
    }
  
    private readonly List<HomeBuildingType> _listHomeBuildingType = new List<HomeBuildingType>();
    [ProtoMember(135, Name=@"listHomeBuildingType", DataFormat = DataFormat.Default)]
    public List<HomeBuildingType> listHomeBuildingType
    {
      get { return _listHomeBuildingType; }
    }
  
    private readonly List<HomeChallenge> _listHomeChallenge = new List<HomeChallenge>();
    [ProtoMember(136, Name=@"listHomeChallenge", DataFormat = DataFormat.Default)]
    public List<HomeChallenge> listHomeChallenge
    {
      get { return _listHomeChallenge; }
    }
  
    private readonly List<HomeFightEffect> _listHomeFightEffect = new List<HomeFightEffect>();
    [ProtoMember(137, Name=@"listHomeFightEffect", DataFormat = DataFormat.Default)]
    public List<HomeFightEffect> listHomeFightEffect
    {
      get { return _listHomeFightEffect; }
    }
  
    private readonly List<HomeWorkingSlot> _listHomeWorkingSlot = new List<HomeWorkingSlot>();
    [ProtoMember(138, Name=@"listHomeWorkingSlot", DataFormat = DataFormat.Default)]
    public List<HomeWorkingSlot> listHomeWorkingSlot
    {
      get { return _listHomeWorkingSlot; }
    }
  
    private readonly List<Introduce> _listIntroduce = new List<Introduce>();
    [ProtoMember(139, Name=@"listIntroduce", DataFormat = DataFormat.Default)]
    public List<Introduce> listIntroduce
    {
      get { return _listIntroduce; }
    }
  
    private readonly List<Item> _listItem = new List<Item>();
    /// <summary>
    /// Each row's length prefix is a varint of the row's encoded size. An Item row of 300 bytes
    /// takes two bytes of length (0xAC 0x02) plus two bytes of key, 304 bytes in all.
    /// </summary>
    [ProtoMember(140, Name=@"listItem", DataFormat = DataFormat.Default)]
    public List<Item> listItem
    {
      get { return _listItem; }
    }
  
    private readonly List<KickOutReason> _listKickOutReason = new List<KickOutReason>();
    [ProtoMember(141, Name=@"listKickOutReason", DataFormat = DataFormat.Default)]
    public List<KickOutReason> listKickOutReason
    {
      get { return _listKickOutReason; }
    }
  
    /// <summary>
    /// Language rows have the Key and Value members that DBStoreEx.AddLanguage sets. LoadLanguage
    /// fills mLanguageDic with Language objects copied from a per-language table, so this type is
    /// shared between this list and that dictionary.
    /// </summary>
    private readonly List<Language> _listLanguage = new List<Language>();
    /// <summary>
    /// Rows read into listLanguage are not touched by the six cases of DBStoreEx.LoadLanguage.
    /// Those cases rebuild mLanguageDic only from the per-language rows and pass other languages to
    /// base.LoadLanguage.
    /// </summary>
    [ProtoMember(142, Name=@"listLanguage", DataFormat = DataFormat.Default)]
    public List<Language> listLanguage
    {
      get { return _listLanguage; }
    }
  
    /// <summary>
    /// LanguageCN, LanguageEN, LanguageKR, LanguageTA, LanguageTW and LanguageVT at tags 143 to 148
    /// are the six row types that DBStoreEx.LoadLanguage copies from. They serve ChineseSimplified,
    /// English, Korean, Thai, ChineseTraditional and Vietnamese respectively. Only Key and Value
    /// are copied, so any other member of these rows is ignored there.
    /// </summary>
    private readonly List<LanguageCN> _listLanguageCN = new List<LanguageCN>();
    [ProtoMember(143, Name=@"listLanguageCN", DataFormat = DataFormat.Default)]
    public List<LanguageCN> listLanguageCN
    {
      get { return _listLanguageCN; }
    }
  
    /// <summary>
    /// When English is chosen, LoadLanguage copies from LanguageEN rows. A repeated Key overwrites
    /// the earlier entry instead of throwing, because AddLanguage assigns by index rather than
    /// calling Add.
    /// </summary>
    private readonly List<LanguageEN> _listLanguageEN = new List<LanguageEN>();
    [ProtoMember(144, Name=@"listLanguageEN", DataFormat = DataFormat.Default)]
    public List<LanguageEN> listLanguageEN
    {
      get { return _listLanguageEN; }
    }
  
    private readonly List<LanguageKR> _listLanguageKR = new List<LanguageKR>();
    [ProtoMember(145, Name=@"listLanguageKR", DataFormat = DataFormat.Default)]
    public List<LanguageKR> listLanguageKR
    {
      get { return _listLanguageKR; }
    }
  
    /// <summary>
    /// Thai selects LanguageTA rows in LoadLanguage. Each copied row becomes a new Language object,
    /// so editing mLanguageDic afterwards leaves the rows in this list unchanged.
    /// </summary>
    private readonly List<LanguageTA> _listLanguageTA = new List<LanguageTA>();
    [ProtoMember(146, Name=@"listLanguageTA", DataFormat = DataFormat.Default)]
    public List<LanguageTA> listLanguageTA
    {
      get { return _listLanguageTA; }
    }
  
    /// <summary>
    /// SystemLanguage.Chinese, which GetCurLanguage falls back to when the languages list is empty
    /// and nothing is stored, matches none of the six cases. It goes to base.LoadLanguage, not to
    /// LanguageCN or LanguageTW rows.
    /// </summary>
    private readonly List<LanguageTW> _listLanguageTW = new List<LanguageTW>();
    [ProtoMember(147, Name=@"listLanguageTW", DataFormat = DataFormat.Default)]
    public List<LanguageTW> listLanguageTW
    {
      get { return _listLanguageTW; }
    }
  
    /// <summary>
    /// Each LoadLanguage case clears mLanguageDic before copying. Switching language and calling it
    /// again therefore replaces the strings rather than mixing two languages, and Vietnamese reads
    /// these LanguageVT rows.
    /// </summary>
    private readonly List<LanguageVT> _listLanguageVT = new List<LanguageVT>();
    [ProtoMember(148, Name=@"listLanguageVT", DataFormat = DataFormat.Default)]
    public List<LanguageVT> listLanguageVT
    {
      get { return _listLanguageVT; }
    }
  
    private readonly List<LastName> _listLastName = new List<LastName>();
    [ProtoMember(149, Name=@"listLastName", DataFormat = DataFormat.Default)]
    public List<LastName> listLastName
    {
      get { return _listLastName; }
    }
  
    private readonly List<LegendRecruitRank> _listLegendRecruitRank = new List<LegendRecruitRank>();
    [ProtoMember(150, Name=@"listLegendRecruitRank", DataFormat = DataFormat.Default)]
    public List<LegendRecruitRank> listLegendRecruitRank
    {
      get { return _listLegendRecruitRank; }
    }
  
    private readonly List<LegendRecruitTimes> _listLegendRecruitTimes = new List<LegendRecruitTimes>();
    [ProtoMember(151, Name=@"listLegendRecruitTimes", DataFormat = DataFormat.Default)]
    public List<LegendRecruitTimes> listLegendRecruitTimes
    {
      get { return _listLegendRecruitTimes; }
    }
  
    private readonly List<LevelUpReward> _listLevelUpReward = new List<LevelUpReward>();
    [ProtoMember(152, Name=@"listLevelUpReward", DataFormat = DataFormat.Default)]
    public List<LevelUpReward> listLevelUpReward
    {
      get { return _listLevelUpReward; }
    }
  
    private readonly List<LoadingHero> _listLoadingHero = new List<LoadingHero>();
    [ProtoMember(153, Name=@"listLoadingHero", DataFormat = DataFormat.Default)]
    public List<LoadingHero> listLoadingHero
    {
      get { return _listLoadingHero; }
    }
  
    private readonly List<LoadingTips> _listLoadingTips = new List<LoadingTips>();
    [ProtoMember(154, Name=@"listLoadingTips", DataFormat = DataFormat.Default)]
    public List<LoadingTips> listLoadingTips
    {
      get { return _listLoadingTips; }
    }
  
    private readonly List<LoginActReward> _listLoginActReward = new List<LoginActReward>();
    [ProtoMember(155, Name=@"listLoginActReward", DataFormat = DataFormat.Default)]
    public List<LoginActReward> listLoginActReward
    {
      get { return _listLoginActReward; }
    }
  
    private readonly List<LoginLottery> _listLoginLottery = new List<LoginLottery>();
    [ProtoMember(156, Name=@"listLoginLottery", DataFormat = DataFormat.Default)]
    public List<LoginLottery> listLoginLottery
    {
      get { return _listLoginLottery; }
    }
  
    private readonly List<LoginLotteryBase> _listLoginLotteryBase = new List<LoginLotteryBase>();
    [ProtoMember(157, Name=@"listLoginLotteryBase", DataFormat = DataFormat.Default)]
    public List<LoginLotteryBase> listLoginLotteryBase
    {
      get { return _listLoginLotteryBase; }
    }
  
    private readonly List<Lottery> _listLottery = new List<Lottery>();
    [ProtoMember(158, Name=@"listLottery", DataFormat = DataFormat.Default)]
    public List<Lottery> listLottery
    {
      get { return _listLottery; }
    }
  
    private readonly List<LotteryBase> _listLotteryBase = new List<LotteryBase>();
    [ProtoMember(159, Name=@"listLotteryBase", DataFormat = DataFormat.Default)]
    public List<LotteryBase> listLotteryBase
    {
      get { return _listLotteryBase; }
    }
  
    private readonly List<LuckyTurntable> _listLuckyTurntable = new List<LuckyTurntable>();
    [ProtoMember(160, Name=@"listLuckyTurntable", DataFormat = DataFormat.Default)]
    public List<LuckyTurntable> listLuckyTurntable
    {
      get { return _listLuckyTurntable; }
    }
  
    private readonly List<LuckyTurntableBase> _listLuckyTurntableBase = new List<LuckyTurntableBase>();
    [ProtoMember(161, Name=@"listLuckyTurntableBase", DataFormat = DataFormat.Default)]
    public List<LuckyTurntableBase> listLuckyTurntableBase
    {
      get { return _listLuckyTurntableBase; }
    }
  
    private readonly List<MaleFirstName> _listMaleFirstName = new List<MaleFirstName>();
    [ProtoMember(162, Name=@"listMaleFirstName", DataFormat = DataFormat.Default)]
    public List<MaleFirstName> listMaleFirstName
    {
      get { return _listMaleFirstName; }
    }
  
    private readonly List<MineBase> _listMineBase = new List<MineBase>();
    [ProtoMember(163, Name=@"listMineBase", DataFormat = DataFormat.Default)]
    public List<MineBase> listMineBase
    {
      get { return _listMineBase; }
    }
  
    private readonly List<MineProduction> _listMineProduction = new List<MineProduction>();
    [ProtoMember(164, Name=@"listMineProduction", DataFormat = DataFormat.Default)]
    public List<MineProduction> listMineProduction
    {
      get { return _listMineProduction; }
    }
  
    private readonly List<MineSpeed> _listMineSpeed = new List<MineSpeed>();
    [ProtoMember(165, Name=@"listMineSpeed", DataFormat = DataFormat.Default)]
    public List<MineSpeed> listMineSpeed
    {
      get { return _listMineSpeed; }
    }
  
    private readonly List<MineUnlock> _listMineUnlock = new List<MineUnlock>();
    [ProtoMember(166, Name=@"listMineUnlock", DataFormat = DataFormat.Default)]
    public List<MineUnlock> listMineUnlock
    {
      get { return _listMineUnlock; }
    }
  
    private readonly List<ModelSound> _listModelSound = new List<ModelSound>();
    [ProtoMember(167, Name=@"listModelSound", DataFormat = DataFormat.Default)]
    public List<ModelSound> listModelSound
    {
      get { return _listModelSound; }
    }
  
    private readonly List<MonsterBase> _listMonsterBase = new List<MonsterBase>();
    [ProtoMember(168, Name=@"listMonsterBase", DataFormat = DataFormat.Default)]
    public List<MonsterBase> listMonsterBase
    {
      get { return _listMonsterBase; }
    }
  
    private readonly List<MonsterProperty> _listMonsterProperty = new List<MonsterProperty>();
    [ProtoMember(169, Name=@"listMonsterProperty", DataFormat = DataFormat.Default)]
    public List<MonsterProperty> listMonsterProperty
    {
      get { return _listMonsterProperty; }
    }
  
    private readonly List<MonsterStrength> _listMonsterStrength = new List<MonsterStrength>();
    [ProtoMember(170, Name=@"listMonsterStrength", DataFormat = DataFormat.Default)]
    public List<MonsterStrength> listMonsterStrength
    {
      get { return _listMonsterStrength; }
    }
  
    /// <summary>
    /// The Mounts lists at tags 171 to 175 are framed like every other table. Three rows of 50, 200
    /// and 20000 bytes under one of these tags cost 6 key bytes, 1 + 2 + 3 length bytes and 20250
    /// data bytes, 20262 in all.
    /// </summary>
    private readonly List<Mounts> _listMounts = new List<Mounts>();
    [ProtoMember(171, Name=@"listMounts", DataFormat = DataFormat.Default)]
    public List<Mounts> listMounts
    {
      get { return _listMounts; }
    }
  
    private readonly List<MountsEquip> _listMountsEquip = new List<MountsEquip>();
    [ProtoMember(172, Name=@"listMountsEquip", DataFormat = DataFormat.Default)]
    public List<MountsEquip> listMountsEquip
    {
      get { return _listMountsEquip; }
    }
  
    private readonly List<MountsEquipment> _listMountsEquipment = new List<MountsEquipment>();
    [ProtoMember(173, Name=@"listMountsEquipment", DataFormat = DataFormat.Default)]
    public List<MountsEquipment> listMountsEquipment
    {
      get { return _listMountsEquipment; }
    }
  
    private readonly List<MountsStar> _listMountsStar = new List<MountsStar>();
    [ProtoMember(174, Name=@"listMountsStar", DataFormat = DataFormat.Default)]
    public List<MountsStar> listMountsStar
    {
      get { return _listMountsStar; }
    }
  
    private readonly List<MountsTrain> _listMountsTrain = new List<MountsTrain>();
    [ProtoMember(175, Name=@"listMountsTrain", DataFormat = DataFormat.Default)]
    public List<MountsTrain> listMountsTrain
    {
      get { return _listMountsTrain; }
    }
  
    private readonly List<Mysticshop> _listMysticshop = new List<Mysticshop>();
    [ProtoMember(176, Name=@"listMysticshop", DataFormat = DataFormat.Default)]
    public List<Mysticshop> listMysticshop
    {
      get { return _listMysticshop; }
    }
  
    private readonly List<MysticshopRefreshCost> _listMysticshopRefreshCost = new List<MysticshopRefreshCost>();
    [ProtoMember(177, Name=@"listMysticshopRefreshCost", DataFormat = DataFormat.Default)]
    public List<MysticshopRefreshCost> listMysticshopRefreshCost
    {
      get { return _listMysticshopRefreshCost; }
    }
  
    /// <summary>
    /// NPC sorts after MysticshopRefreshCost because the ordering ignores case and m comes before
    /// n. A name in capitals follows the same rule as the rest.
    /// </summary>
    private readonly List<NPC> _listNPC = new List<NPC>();
    [ProtoMember(178, Name=@"listNPC", DataFormat = DataFormat.Default)]
    public List<NPC> listNPC
    {
      get { return _listNPC; }
    }
  
    private readonly List<Office> _listOffice = new List<Office>();
    [ProtoMember(179, Name=@"listOffice", DataFormat = DataFormat.Default)]
    public List<Office> listOffice
    {
      get { return _listOffice; }
    }
  
    private readonly List<OfficeBase> _listOfficeBase = new List<OfficeBase>();
    [ProtoMember(180, Name=@"listOfficeBase", DataFormat = DataFormat.Default)]
    public List<OfficeBase> listOfficeBase
    {
      get { return _listOfficeBase; }
    }
  
    private readonly List<OfficePrestigeLevel> _listOfficePrestigeLevel = new List<OfficePrestigeLevel>();
    [ProtoMember(181, Name=@"listOfficePrestigeLevel", DataFormat = DataFormat.Default)]
    public List<OfficePrestigeLevel> listOfficePrestigeLevel
    {
      get { return _listOfficePrestigeLevel; }
    }
  
    private readonly List<OfficeType> _listOfficeType = new List<OfficeType>();
    [ProtoMember(182, Name=@"listOfficeType", DataFormat = DataFormat.Default)]
    public List<OfficeType> listOfficeType
    {
      get { return _listOfficeType; }
    }
  
    private readonly List<Parameters> _listParameters = new List<Parameters>();
    /// <summary>
    /// Parameters is written only when it has rows. A reader that finds no tag 183 keeps whatever
    /// rows the list already held.
    /// </summary>
    [ProtoMember(183, Name=@"listParameters", DataFormat = DataFormat.Default)]
    public List<Parameters> listParameters
    {
      get { return _listParameters; }
    }
  
    private readonly List<Pay> _listPay = new List<Pay>();
    [ProtoMember(184, Name=@"listPay", DataFormat = DataFormat.Default)]
    public List<Pay> listPay
    {
      get { return _listPay; }
    }
  
    /// <summary>
    /// The PeakArena lists take tags 185 to 190 in name order: PeakArena, PeakArenaAddTimesCost,
    /// PeakArenaBase, PeakArenaFormat, PeakArenaMatch, PeakArenaReward. A shorter name that is a
    /// prefix of the others comes first.
    /// </summary>
    private readonly List<PeakArena> _listPeakArena = new List<PeakArena>();
    [ProtoMember(185, Name=@"listPeakArena", DataFormat = DataFormat.Default)]
    public List<PeakArena> listPeakArena
    {
      get { return _listPeakArena; }
    }
  
    private readonly List<PeakArenaAddTimesCost> _listPeakArenaAddTimesCost = new List<PeakArenaAddTimesCost>();
    [ProtoMember(186, Name=@"listPeakArenaAddTimesCost", DataFormat = DataFormat.Default)]
    public List<PeakArenaAddTimesCost> listPeakArenaAddTimesCost
    {
      get { return _listPeakArenaAddTimesCost; }
    }
  
    private readonly List<PeakArenaBase> _listPeakArenaBase = new List<PeakArenaBase>();
    [ProtoMember(187, Name=@"listPeakArenaBase", DataFormat = DataFormat.Default)]
    public List<PeakArenaBase> listPeakArenaBase
    {
      get { return _listPeakArenaBase; }
    }
  
    private readonly List<PeakArenaFormat> _listPeakArenaFormat = new List<PeakArenaFormat>();
    [ProtoMember(188, Name=@"listPeakArenaFormat", DataFormat = DataFormat.Default)]
    public List<PeakArenaFormat> listPeakArenaFormat
    {
      get { return _listPeakArenaFormat; }
    }
  
    private readonly List<PeakArenaMatch> _listPeakArenaMatch = new List<PeakArenaMatch>();
    [ProtoMember(189, Name=@"listPeakArenaMatch", DataFormat = DataFormat.Default)]
    public List<PeakArenaMatch> listPeakArenaMatch
    {
      get { return _listPeakArenaMatch; }
    }
  
    private readonly List<PeakArenaReward> _listPeakArenaReward = new List<PeakArenaReward>();
    [ProtoMember(190, Name=@"listPeakArenaReward", DataFormat = DataFormat.Default)]
    public List<PeakArenaReward> listPeakArenaReward
    {
      get { return _listPeakArenaReward; }
    }
  
    private readonly List<Plot> _listPlot = new List<Plot>();
    [ProtoMember(191, Name=@"listPlot", DataFormat = DataFormat.Default)]
    public List<Plot> listPlot
    {
      get { return _listPlot; }
    }
  
    private readonly List<PlotRole> _listPlotRole = new List<PlotRole>();
    [ProtoMember(192, Name=@"listPlotRole", DataFormat = DataFormat.Default)]
    public List<PlotRole> listPlotRole
    {
      get { return _listPlotRole; }
    }
  
    private readonly List<PowerSet> _listPowerSet = new List<PowerSet>();
    [ProtoMember(193, Name=@"listPowerSet", DataFormat = DataFormat.Default)]
    public List<PowerSet> listPowerSet
    {
      get { return _listPowerSet; }
    }
  
    private readonly List<PrologueSubtitle> _listPrologueSubtitle = new List<PrologueSubtitle>();
    [ProtoMember(194, Name=@"listPrologueSubtitle", DataFormat = DataFormat.Default)]
    public List<PrologueSubtitle> listPrologueSubtitle
    {
      get { return _listPrologueSubtitle; }
    }
  
    private readonly List<PromotionsBase> _listPromotionsBase = new List<PromotionsBase>();
    [ProtoMember(195, Name=@"listPromotionsBase", DataFormat = DataFormat.Default)]
    public List<PromotionsBase> listPromotionsBase
    {
      get { return _listPromotionsBase; }
    }
  
    private readonly List<PropTransformation> _listPropTransformation = new List<PropTransformation>();
    [ProtoMember(196, Name=@"listPropTransformation", DataFormat = DataFormat.Default)]
    public List<PropTransformation> listPropTransformation
    {
      get { return _listPropTransformation; }
    }
  
    private readonly List<PushMessages> _listPushMessages = new List<PushMessages>();
    [ProtoMember(197, Name=@"listPushMessages", DataFormat = DataFormat.Default)]
    public List<PushMessages> listPushMessages
    {
      get { return _listPushMessages; }
    }
  
    private readonly List<QuenchProp> _listQuenchProp = new List<QuenchProp>();
    [ProtoMember(198, Name=@"listQuenchProp", DataFormat = DataFormat.Default)]
    public List<QuenchProp> listQuenchProp
    {
      get { return _listQuenchProp; }
    }
  
    private readonly List<QuestionRank> _listQuestionRank = new List<QuestionRank>();
    [ProtoMember(199, Name=@"listQuestionRank", DataFormat = DataFormat.Default)]
    public List<QuestionRank> listQuestionRank
    {
      get { return _listQuestionRank; }
    }
  
    private readonly List<Ranking> _listRanking = new List<Ranking>();
    /// <summary>
    /// Tag 200 gives (200 &lt;&lt; 3) | 2 = 1602. Its low seven bits, 66, become 0xC2 with the
    /// continuation bit set, and 1602 &gt;&gt; 7 = 12 becomes 0x0C, so each Ranking row starts with
    /// 0xC2 0x0C.
    /// </summary>
    [ProtoMember(200, Name=@"listRanking", DataFormat = DataFormat.Default)]
    public List<Ranking> listRanking
    {
      get { return _listRanking; }
    }
  
    private readonly List<RecruitBase> _listRecruitBase = new List<RecruitBase>();
    [ProtoMember(201, Name=@"listRecruitBase", DataFormat = DataFormat.Default)]
    public List<RecruitBase> listRecruitBase
    {
      get { return _listRecruitBase; }
    }
  
    private readonly List<RecruitShowList> _listRecruitShowList = new List<RecruitShowList>();
    [ProtoMember(202, Name=@"listRecruitShowList", DataFormat = DataFormat.Default)]
    public List<RecruitShowList> listRecruitShowList
    {
      get { return _listRecruitShowList; }
    }
  
    /// <summary>
    /// The lower-case relics type sorts between RecruitShowList and RelicsStrength only because the
    /// ordering ignores case.
    /// </summary>
    private readonly List<relics> _listrelics = new List<relics>();
    /// <summary>
    /// The lower-case Name listrelics appears as written in a generated schema, while the stored
    /// data uses only tag 203. Changing the Name or the property name does not affect reading.
    /// </summary>
    [ProtoMember(203, Name=@"listrelics", DataFormat = DataFormat.Default)]
    public List<relics> listrelics
    {
      get { return _listrelics; }
    }
  
    private readonly List<RelicsStrength> _listRelicsStrength = new List<RelicsStrength>();
    [ProtoMember(204, Name=@"listRelicsStrength", DataFormat = DataFormat.Default)]
    public List<RelicsStrength> listRelicsStrength
    {
      get { return _listRelicsStrength; }
    }
  
    private readonly List<RelicsTask> _listRelicsTask = new List<RelicsTask>();
    [ProtoMember(205, Name=@"listRelicsTask", DataFormat = DataFormat.Default)]
    public List<RelicsTask> listRelicsTask
    {
      get { return _listRelicsTask; }
    }
  
    private readonly List<RelicsUpgrade> _listRelicsUpgrade = new List<RelicsUpgrade>();
    [ProtoMember(206, Name=@"listRelicsUpgrade", DataFormat = DataFormat.Default)]
    public List<RelicsUpgrade> listRelicsUpgrade
    {
      get { return _listRelicsUpgrade; }
    }
  
    /// <summary>
    /// A row larger than 16383 bytes needs a three-byte length prefix. A Rising row of 20000 bytes,
    /// for example, starts with its two key bytes and then 0xA0 0x9C 0x01.
    /// </summary>
    private readonly List<Rising> _listRising = new List<Rising>();
    [ProtoMember(207, Name=@"listRising", DataFormat = DataFormat.Default)]
    public List<Rising> listRising
    {
      get { return _listRising; }
    }
  
    private readonly List<RoleAvatar> _listRoleAvatar = new List<RoleAvatar>();
    [ProtoMember(208, Name=@"listRoleAvatar", DataFormat = DataFormat.Default)]
    public List<RoleAvatar> listRoleAvatar
    {
      get { return _listRoleAvatar; }
    }
  
    private readonly List<RoleBase> _listRoleBase = new List<RoleBase>();
    [ProtoMember(209, Name=@"listRoleBase", DataFormat = DataFormat.Default)]
    public List<RoleBase> listRoleBase
    {
      get { return _listRoleBase; }
    }
  
    private readonly List<RoleExp> _listRoleExp = new List<RoleExp>();
    [ProtoMember(210, Name=@"listRoleExp", DataFormat = DataFormat.Default)]
    public List<RoleExp> listRoleExp
    {
      get { return _listRoleExp; }
    }
  
    private readonly List<RoleModel> _listRoleModel = new List<RoleModel>();
    [ProtoMember(211, Name=@"listRoleModel", DataFormat = DataFormat.Default)]
    public List<RoleModel> listRoleModel
    {
      get { return _listRoleModel; }
    }
  
    private readonly List<RoleNameBase> _listRoleNameBase = new List<RoleNameBase>();
    [ProtoMember(212, Name=@"listRoleNameBase", DataFormat = DataFormat.Default)]
    public List<RoleNameBase> listRoleNameBase
    {
      get { return _listRoleNameBase; }
    }
  
    private readonly List<Rules> _listRules = new List<Rules>();
    [ProtoMember(213, Name=@"listRules", DataFormat = DataFormat.Default)]
    public List<Rules> listRules
    {
      get { return _listRules; }
    }
  
    private readonly List<RulesAward> _listRulesAward = new List<RulesAward>();
    [ProtoMember(214, Name=@"listRulesAward", DataFormat = DataFormat.Default)]
    public List<RulesAward> listRulesAward
    {
      get { return _listRulesAward; }
    }
  
    private readonly List<Scene> _listScene = new List<Scene>();
    [ProtoMember(215, Name=@"listScene", DataFormat = DataFormat.Default)]
    public List<Scene> listScene
    {
      get { return _listScene; }
    }
  
    private readonly List<SevenDayShop> _listSevenDayShop = new List<SevenDayShop>();
    [ProtoMember(216, Name=@"listSevenDayShop", DataFormat = DataFormat.Default)]
    public List<SevenDayShop> listSevenDayShop
    {
      get { return _listSevenDayShop; }
    }
  
    private readonly List<SevenDayTask> _listSevenDayTask = new List<SevenDayTask>();
    [ProtoMember(217, Name=@"listSevenDayTask", DataFormat = DataFormat.Default)]
    public List<SevenDayTask> listSevenDayTask
    {
      get { return _listSevenDayTask; }
    }
  
    private readonly List<ShareBase> _listShareBase = new List<ShareBase>();
    [ProtoMember(218, Name=@"listShareBase", DataFormat = DataFormat.Default)]
    public List<ShareBase> listShareBase
    {
      get { return _listShareBase; }
    }
  
    private readonly List<ShieldWord> _listShieldWord = new List<ShieldWord>();
    /// <summary>
    /// This class sorts, trims and deduplicates nothing in any table; ShieldWord rows stay exactly
    /// as decoded and in stored order.
    /// </summary>
    [ProtoMember(219, Name=@"listShieldWord", DataFormat = DataFormat.Default)]
    public List<ShieldWord> listShieldWord
    {
      get { return _listShieldWord; }
    }
  
    /// <summary>
    /// Shopitem, ShopReset and Shopturn sort as shopitem, shopreset, shopturn, ignoring case. An
    /// ordinal comparison would put ShopReset first, because capital R sorts before lower-case i.
    /// </summary>
    private readonly List<Shopitem> _listShopitem = new List<Shopitem>();
    [ProtoMember(220, Name=@"listShopitem", DataFormat = DataFormat.Default)]
    public List<Shopitem> listShopitem
    {
      get { return _listShopitem; }
    }
  
    private readonly List<ShopReset> _listShopReset = new List<ShopReset>();
    [ProtoMember(221, Name=@"listShopReset", DataFormat = DataFormat.Default)]
    public List<ShopReset> listShopReset
    {
      get { return _listShopReset; }
    }
  
    private readonly List<Shopturn> _listShopturn = new List<Shopturn>();
    [ProtoMember(222, Name=@"listShopturn", DataFormat = DataFormat.Default)]
    public List<Shopturn> listShopturn
    {
      get { return _listShopturn; }
    }
  
    private readonly List<SignPay> _listSignPay = new List<SignPay>();
    [ProtoMember(223, Name=@"listSignPay", DataFormat = DataFormat.Default)]
    public List<SignPay> listSignPay
    {
      get { return _listSignPay; }
    }
  
    private readonly List<SignReward> _listSignReward = new List<SignReward>();
    [ProtoMember(224, Name=@"listSignReward", DataFormat = DataFormat.Default)]
    public List<SignReward> listSignReward
    {
      get { return _listSignReward; }
    }
  
    /// <summary>
    /// The Skill lists at tags 225 to 231 are independent of the SkillBase rows beside them.
    /// Clearing one list never empties another, since each property owns its own List.
    /// </summary>
    private readonly List<Skill> _listSkill = new List<Skill>();
    [ProtoMember(225, Name=@"listSkill", DataFormat = DataFormat.Default)]
    public List<Skill> listSkill
    {
      get { return _listSkill; }
    }
  
    private readonly List<SkillBase> _listSkillBase = new List<SkillBase>();
    [ProtoMember(226, Name=@"listSkillBase", DataFormat = DataFormat.Default)]
    public List<SkillBase> listSkillBase
    {
      get { return _listSkillBase; }
    }
  
    private readonly List<SkillElement> _listSkillElement = new List<SkillElement>();
    [ProtoMember(227, Name=@"listSkillElement", DataFormat = DataFormat.Default)]
    public List<SkillElement> listSkillElement
    {
      get { return _listSkillElement; }
    }
  
    private readonly List<SkillGift> _listSkillGift = new List<SkillGift>();
    [ProtoMember(228, Name=@"listSkillGift", DataFormat = DataFormat.Default)]
    public List<SkillGift> listSkillGift
    {
      get { return _listSkillGift; }
    }
  
    private readonly List<SkillPoint> _listSkillPoint = new List<SkillPoint>();
    [ProtoMember(229, Name=@"listSkillPoint", DataFormat = DataFormat.Default)]
    public List<SkillPoint> listSkillPoint
    {
      get { return _listSkillPoint; }
    }
  
    private readonly List<SkillSound> _listSkillSound = new List<SkillSound>();
    [ProtoMember(230, Name=@"listSkillSound", DataFormat = DataFormat.Default)]
    public List<SkillSound> listSkillSound
    {
      get { return _listSkillSound; }
    }
  
    private readonly List<SkillTree> _listSkillTree = new List<SkillTree>();
    [ProtoMember(231, Name=@"listSkillTree", DataFormat = DataFormat.Default)]
    public List<SkillTree> listSkillTree
    {
      get { return _listSkillTree; }
    }
  
    private readonly List<Skin> _listSkin = new List<Skin>();
    [ProtoMember(232, Name=@"listSkin", DataFormat = DataFormat.Default)]
    public List<Skin> listSkin
    {
      get { return _listSkin; }
    }
  
    private readonly List<SnowmanBase> _listSnowmanBase = new List<SnowmanBase>();
    [ProtoMember(233, Name=@"listSnowmanBase", DataFormat = DataFormat.Default)]
    public List<SnowmanBase> listSnowmanBase
    {
      get { return _listSnowmanBase; }
    }
  
    private readonly List<SnowmanQuestion> _listSnowmanQuestion = new List<SnowmanQuestion>();
    [ProtoMember(234, Name=@"listSnowmanQuestion", DataFormat = DataFormat.Default)]
    public List<SnowmanQuestion> listSnowmanQuestion
    {
      get { return _listSnowmanQuestion; }
    }
  
    private readonly List<SoulCost> _listSoulCost = new List<SoulCost>();
    [ProtoMember(235, Name=@"listSoulCost", DataFormat = DataFormat.Default)]
    public List<SoulCost> listSoulCost
    {
      get { return _listSoulCost; }
    }
  
    private readonly List<SoulSkill> _listSoulSkill = new List<SoulSkill>();
    [ProtoMember(236, Name=@"listSoulSkill", DataFormat = DataFormat.Default)]
    public List<SoulSkill> listSoulSkill
    {
      get { return _listSoulSkill; }
    }
  
    private readonly List<Sound> _listSound = new List<Sound>();
    [ProtoMember(237, Name=@"listSound", DataFormat = DataFormat.Default)]
    public List<Sound> listSound
    {
      get { return _listSound; }
    }
  
    private readonly List<SoundGroup> _listSoundGroup = new List<SoundGroup>();
    [ProtoMember(238, Name=@"listSoundGroup", DataFormat = DataFormat.Default)]
    public List<SoundGroup> listSoundGroup
    {
      get { return _listSoundGroup; }
    }
  
    private readonly List<SpeBase> _listSpeBase = new List<SpeBase>();
    [ProtoMember(239, Name=@"listSpeBase", DataFormat = DataFormat.Default)]
    public List<SpeBase> listSpeBase
    {
      get { return _listSpeBase; }
    }
  
    private readonly List<SpeRefCost> _listSpeRefCost = new List<SpeRefCost>();
    [ProtoMember(240, Name=@"listSpeRefCost", DataFormat = DataFormat.Default)]
    public List<SpeRefCost> listSpeRefCost
    {
      get { return _listSpeRefCost; }
    }
  
    private readonly List<SpiritPurchase> _listSpiritPurchase = new List<SpiritPurchase>();
    [ProtoMember(241, Name=@"listSpiritPurchase", DataFormat = DataFormat.Default)]
    public List<SpiritPurchase> listSpiritPurchase
    {
      get { return _listSpiritPurchase; }
    }
  
    private readonly List<StaminaPurchase> _listStaminaPurchase = new List<StaminaPurchase>();
    [ProtoMember(242, Name=@"listStaminaPurchase", DataFormat = DataFormat.Default)]
    public List<StaminaPurchase> listStaminaPurchase
    {
      get { return _listStaminaPurchase; }
    }
  
    private readonly List<StaminaReward> _listStaminaReward = new List<StaminaReward>();
    [ProtoMember(243, Name=@"listStaminaReward", DataFormat = DataFormat.Default)]
    public List<StaminaReward> listStaminaReward
    {
      get { return _listStaminaReward; }
    }
  
    private readonly List<StarCondition> _listStarCondition = new List<StarCondition>();
    [ProtoMember(244, Name=@"listStarCondition", DataFormat = DataFormat.Default)]
    public List<StarCondition> listStarCondition
    {
      get { return _listStarCondition; }
    }
  
    private readonly List<SysSwitch> _listSysSwitch = new List<SysSwitch>();
    [ProtoMember(245, Name=@"listSysSwitch", DataFormat = DataFormat.Default)]
    public List<SysSwitch> listSysSwitch
    {
      get { return _listSysSwitch; }
    }
  
    /// <summary>
    /// Talent and its four related lists take tags 246 to 250. A Clear on any of them before a read
    /// makes the next deserialization yield only the rows in the stream, not old rows plus new.
    /// </summary>
    private readonly List<Talent> _listTalent = new List<Talent>();
    [ProtoMember(246, Name=@"listTalent", DataFormat = DataFormat.Default)]
    public List<Talent> listTalent
    {
      get { return _listTalent; }
    }
  
    private readonly List<TalentBase> _listTalentBase = new List<TalentBase>();
    [ProtoMember(247, Name=@"listTalentBase", DataFormat = DataFormat.Default)]
    public List<TalentBase> listTalentBase
    {
      get { return _listTalentBase; }
    }
  
    private readonly List<TalentDrawChooseItem> _listTalentDrawChooseItem = new List<TalentDrawChooseItem>();
    [ProtoMember(248, Name=@"listTalentDrawChooseItem", DataFormat = DataFormat.Default)]
    public List<TalentDrawChooseItem> listTalentDrawChooseItem
    {
      get { return _listTalentDrawChooseItem; }
    }
  
    private readonly List<TalentDrawFirst> _listTalentDrawFirst = new List<TalentDrawFirst>();
    [ProtoMember(249, Name=@"listTalentDrawFirst", DataFormat = DataFormat.Default)]
    public List<TalentDrawFirst> listTalentDrawFirst
    {
      get { return _listTalentDrawFirst; }
    }
  
    private readonly List<TalentSkill> _listTalentSkill = new List<TalentSkill>();
    [ProtoMember(250, Name=@"listTalentSkill", DataFormat = DataFormat.Default)]
    public List<TalentSkill> listTalentSkill
    {
      get { return _listTalentSkill; }
    }
  
    private readonly List<Task> _listTask = new List<Task>();
    /// <summary>
    /// System.Threading.Tasks is not imported here, so Task is not that type. This list holds rows
    /// under tag 251 like any other table.
    /// </summary>
    [ProtoMember(251, Name=@"listTask", DataFormat = DataFormat.Default)]
    public List<Task> listTask
    {
      get { return _listTask; }
    }
  
    private readonly List<TaskType> _listTaskType = new List<TaskType>();
    [ProtoMember(252, Name=@"listTaskType", DataFormat = DataFormat.Default)]
    public List<TaskType> listTaskType
    {
      get { return _listTaskType; }
    }
  
    /// <summary>
    /// The TeamChallenge lists at tags 253 to 257 are written one after another in tag order. A
    /// stream that stops partway leaves later lists empty and the reading call throws.
    /// </summary>
    private readonly List<TeamChallengeLevel> _listTeamChallengeLevel = new List<TeamChallengeLevel>();
    [ProtoMember(253, Name=@"listTeamChallengeLevel", DataFormat = DataFormat.Default)]
    public List<TeamChallengeLevel> listTeamChallengeLevel
    {
      get { return _listTeamChallengeLevel; }
    }
  
    private readonly List<TeamChallengeLevelSearch> _listTeamChallengeLevelSearch = new List<TeamChallengeLevelSearch>();
    [ProtoMember(254, Name=@"listTeamChallengeLevelSearch", DataFormat = DataFormat.Default)]
    public List<TeamChallengeLevelSearch> listTeamChallengeLevelSearch
    {
      get { return _listTeamChallengeLevelSearch; }
    }
  
    private readonly List<TeamChallengeMonster> _listTeamChallengeMonster = new List<TeamChallengeMonster>();
    [ProtoMember(255, Name=@"listTeamChallengeMonster", DataFormat = DataFormat.Default)]
    public List<TeamChallengeMonster> listTeamChallengeMonster
    {
      get { return _listTeamChallengeMonster; }
    }
  
    private readonly List<TeamChallengePrecious> _listTeamChallengePrecious = new List<TeamChallengePrecious>();
    [ProtoMember(256, Name=@"listTeamChallengePrecious", DataFormat = DataFormat.Default)]
    public List<TeamChallengePrecious> listTeamChallengePrecious
    {
      get { return _listTeamChallengePrecious; }
    }
  
    private readonly List<TeamChallengeReward> _listTeamChallengeReward = new List<TeamChallengeReward>();
    [ProtoMember(257, Name=@"listTeamChallengeReward", DataFormat = DataFormat.Default)]
    public List<TeamChallengeReward> listTeamChallengeReward
    {
      get { return _listTeamChallengeReward; }
    }
  
    private readonly List<ToolResult> _listToolResult = new List<ToolResult>();
    [ProtoMember(258, Name=@"listToolResult", DataFormat = DataFormat.Default)]
    public List<ToolResult> listToolResult
    {
      get { return _listToolResult; }
    }
  
    private readonly List<TopCupReward> _listTopCupReward = new List<TopCupReward>();
    [ProtoMember(259, Name=@"listTopCupReward", DataFormat = DataFormat.Default)]
    public List<TopCupReward> listTopCupReward
    {
      get { return _listTopCupReward; }
    }
  
    private readonly List<Tower> _listTower = new List<Tower>();
    [ProtoMember(260, Name=@"listTower", DataFormat = DataFormat.Default)]
    public List<Tower> listTower
    {
      get { return _listTower; }
    }
  
    private readonly List<TowerAward> _listTowerAward = new List<TowerAward>();
    [ProtoMember(261, Name=@"listTowerAward", DataFormat = DataFormat.Default)]
    public List<TowerAward> listTowerAward
    {
      get { return _listTowerAward; }
    }
  
    private readonly List<TowerNormalAward> _listTowerNormalAward = new List<TowerNormalAward>();
    [ProtoMember(262, Name=@"listTowerNormalAward", DataFormat = DataFormat.Default)]
    public List<TowerNormalAward> listTowerNormalAward
    {
      get { return _listTowerNormalAward; }
    }
  
    /// <summary>
    /// Travel and its six related lists take tags 263 to 269. Each row is decoded fully before it
    /// is added, so a row only ever appears in the list complete.
    /// </summary>
    private readonly List<Travel> _listTravel = new List<Travel>();
    [ProtoMember(263, Name=@"listTravel", DataFormat = DataFormat.Default)]
    public List<Travel> listTravel
    {
      get { return _listTravel; }
    }
  
    private readonly List<TravelAward> _listTravelAward = new List<TravelAward>();
    [ProtoMember(264, Name=@"listTravelAward", DataFormat = DataFormat.Default)]
    public List<TravelAward> listTravelAward
    {
      get { return _listTravelAward; }
    }
  
    private readonly List<TravelBase> _listTravelBase = new List<TravelBase>();
    [ProtoMember(265, Name=@"listTravelBase", DataFormat = DataFormat.Default)]
    public List<TravelBase> listTravelBase
    {
      get { return _listTravelBase; }
    }
  
    private readonly List<TravelGroupQueue> _listTravelGroupQueue = new List<TravelGroupQueue>();
    [ProtoMember(266, Name=@"listTravelGroupQueue", DataFormat = DataFormat.Default)]
    public List<TravelGroupQueue> listTravelGroupQueue
    {
      get { return _listTravelGroupQueue; }
    }
  
    private readonly List<TravelGroupShow> _listTravelGroupShow = new List<TravelGroupShow>();
    [ProtoMember(267, Name=@"listTravelGroupShow", DataFormat = DataFormat.Default)]
    public List<TravelGroupShow> listTravelGroupShow
    {
      get { return _listTravelGroupShow; }
    }
  
    private readonly List<TravelMonster> _listTravelMonster = new List<TravelMonster>();
    [ProtoMember(268, Name=@"listTravelMonster", DataFormat = DataFormat.Default)]
    public List<TravelMonster> listTravelMonster
    {
      get { return _listTravelMonster; }
    }
  
    private readonly List<TravelStageAward> _listTravelStageAward = new List<TravelStageAward>();
    [ProtoMember(269, Name=@"listTravelStageAward", DataFormat = DataFormat.Default)]
    public List<TravelStageAward> listTravelStageAward
    {
      get { return _listTravelStageAward; }
    }
  
    private readonly List<Treasure> _listTreasure = new List<Treasure>();
    [ProtoMember(270, Name=@"listTreasure", DataFormat = DataFormat.Default)]
    public List<Treasure> listTreasure
    {
      get { return _listTreasure; }
    }
  
    private readonly List<TreasureBase> _listTreasureBase = new List<TreasureBase>();
    [ProtoMember(271, Name=@"listTreasureBase", DataFormat = DataFormat.Default)]
    public List<TreasureBase> listTreasureBase
    {
      get { return _listTreasureBase; }
    }
  
    private readonly List<TreasureLevel> _listTreasureLevel = new List<TreasureLevel>();
    [ProtoMember(272, Name=@"listTreasureLevel", DataFormat = DataFormat.Default)]
    public List<TreasureLevel> listTreasureLevel
    {
      get { return _listTreasureLevel; }
    }
  
    private readonly List<TreasureProperty> _listTreasureProperty = new List<TreasureProperty>();
    [ProtoMember(273, Name=@"listTreasureProperty", DataFormat = DataFormat.Default)]
    public List<TreasureProperty> listTreasureProperty
    {
      get { return _listTreasureProperty; }
    }
  
    private readonly List<TreasureRecycle> _listTreasureRecycle = new List<TreasureRecycle>();
    [ProtoMember(274, Name=@"listTreasureRecycle", DataFormat = DataFormat.Default)]
    public List<TreasureRecycle> listTreasureRecycle
    {
      get { return _listTreasureRecycle; }
    }
  
    private readonly List<TreasureUpgradeReward> _listTreasureUpgradeReward = new List<TreasureUpgradeReward>();
    [ProtoMember(275, Name=@"listTreasureUpgradeReward", DataFormat = DataFormat.Default)]
    public List<TreasureUpgradeReward> listTreasureUpgradeReward
    {
      get { return _listTreasureUpgradeReward; }
    }
  
    private readonly List<TrialBase> _listTrialBase = new List<TrialBase>();
    [ProtoMember(276, Name=@"listTrialBase", DataFormat = DataFormat.Default)]
    public List<TrialBase> listTrialBase
    {
      get { return _listTrialBase; }
    }
  
    private readonly List<Trialmove> _listTrialmove = new List<Trialmove>();
    [ProtoMember(277, Name=@"listTrialmove", DataFormat = DataFormat.Default)]
    public List<Trialmove> listTrialmove
    {
      get { return _listTrialmove; }
    }
  
    private readonly List<TrialRebornCost> _listTrialRebornCost = new List<TrialRebornCost>();
    [ProtoMember(278, Name=@"listTrialRebornCost", DataFormat = DataFormat.Default)]
    public List<TrialRebornCost> listTrialRebornCost
    {
      get { return _listTrialRebornCost; }
    }
  
    private readonly List<Upgrade> _listUpgrade = new List<Upgrade>();
    [ProtoMember(279, Name=@"listUpgrade", DataFormat = DataFormat.Default)]
    public List<Upgrade> listUpgrade
    {
      get { return _listUpgrade; }
    }
  
    private readonly List<Vip> _listVip = new List<Vip>();
    /// <summary>
    /// Vip and the five Vip lists after it take tags 280 to 285. Their consecutive numbers come
    /// from name order, not from any grouping the stored data knows about.
    /// </summary>
    [ProtoMember(280, Name=@"listVip", DataFormat = DataFormat.Default)]
    public List<Vip> listVip
    {
      get { return _listVip; }
    }
  
    private readonly List<VipBase> _listVipBase = new List<VipBase>();
    [ProtoMember(281, Name=@"listVipBase", DataFormat = DataFormat.Default)]
    public List<VipBase> listVipBase
    {
      get { return _listVipBase; }
    }
  
    private readonly List<VipCount> _listVipCount = new List<VipCount>();
    [ProtoMember(282, Name=@"listVipCount", DataFormat = DataFormat.Default)]
    public List<VipCount> listVipCount
    {
      get { return _listVipCount; }
    }
  
    private readonly List<VipGift> _listVipGift = new List<VipGift>();
    [ProtoMember(283, Name=@"listVipGift", DataFormat = DataFormat.Default)]
    public List<VipGift> listVipGift
    {
      get { return _listVipGift; }
    }
  
    private readonly List<VipMounts> _listVipMounts = new List<VipMounts>();
    [ProtoMember(284, Name=@"listVipMounts", DataFormat = DataFormat.Default)]
    public List<VipMounts> listVipMounts
    {
      get { return _listVipMounts; }
    }
  
    private readonly List<VipShow> _listVipShow = new List<VipShow>();
    [ProtoMember(285, Name=@"listVipShow", DataFormat = DataFormat.Default)]
    public List<VipShow> listVipShow
    {
      get { return _listVipShow; }
    }
  
    private readonly List<Weather> _listWeather = new List<Weather>();
    [ProtoMember(286, Name=@"listWeather", DataFormat = DataFormat.Default)]
    public List<Weather> listWeather
    {
      get { return _listWeather; }
    }
  
    /// <summary>
    /// WorldBoss opens the last group, tags 287 to 292. A DeepClone of the DBStoreList through
    /// protobuf-net produces new lists for every table, so editing a clone leaves these rows alone.
    /// </summary>
    private readonly List<WorldBoss> _listWorldBoss = new List<WorldBoss>();
    [ProtoMember(287, Name=@"listWorldBoss", DataFormat = DataFormat.Default)]
    public List<WorldBoss> listWorldBoss
    {
      get { return _listWorldBoss; }
    }
  
    private readonly List<WorldBossBase> _listWorldBossBase = new List<WorldBossBase>();
    [ProtoMember(288, Name=@"listWorldBossBase", DataFormat = DataFormat.Default)]
    public List<WorldBossBase> listWorldBossBase
    {
      get { return _listWorldBossBase; }
    }
  
    private readonly List<WorldBossCity> _listWorldBossCity = new List<WorldBossCity>();
    [ProtoMember(289, Name=@"listWorldBossCity", DataFormat = DataFormat.Default)]
    public List<WorldBossCity> listWorldBossCity
    {
      get { return _listWorldBossCity; }
    }
  
    private readonly List<WorldBossLevel> _listWorldBossLevel = new List<WorldBossLevel>();
    [ProtoMember(290, Name=@"listWorldBossLevel", DataFormat = DataFormat.Default)]
    public List<WorldBossLevel> listWorldBossLevel
    {
      get { return _listWorldBossLevel; }
    }
  
    private readonly List<WorldBossLevelRewardShow> _listWorldBossLevelRewardShow = new List<WorldBossLevelRewardShow>();
    [ProtoMember(291, Name=@"listWorldBossLevelRewardShow", DataFormat = DataFormat.Default)]
    public List<WorldBossLevelRewardShow> listWorldBossLevelRewardShow
    {
      get { return _listWorldBossLevelRewardShow; }
    }
  
    private readonly List<WorldBossRankReward> _listWorldBossRankReward = new List<WorldBossRankReward>();
    /// <summary>
    /// Tag 292 is the highest in use; its key is (292 &lt;&lt; 3) | 2 = 2338, written as 0xA2 0x12.
    /// A new table takes an unused number such as 293, avoiding the range 19000 to 19999, which
    /// protobuf reserves.
    /// </summary>
    [ProtoMember(292, Name=@"listWorldBossRankReward", DataFormat = DataFormat.Default)]
    public List<WorldBossRankReward> listWorldBossRankReward
    {
      // Serializing an object whose lists are all empty writes no table fields at all. Only data
      // held in the extension store, if any, would still be emitted.
      get { return _listWorldBossRankReward; }
    }
  
    /// <summary>
    /// Holds fields read from input whose tags none of the properties above declare. protobuf-net
    /// stores them here and writes them back on Serialize, so such data survives a read and write
    /// through this class. It stays null until something needs it.
    /// </summary>
    private IExtension extensionObject;
    /// <summary>
    /// Implemented explicitly, so it is reachable only through an IExtensible reference.
    /// Extensible.GetExtensionObject creates the store in extensionObject when createIfMissing is
    /// true and none exists yet. Otherwise it returns the existing store, or null if nothing was
    /// stored.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
