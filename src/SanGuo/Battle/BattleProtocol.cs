#pragma warning disable 1591, 0612
using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
namespace SanGuo.Battle {
  
  #region Messages
  /// <summary>
  /// All three members are marked IsRequired, so protobuf-net writes each one even when it is zero;
  /// a Check built with no assignments still serialises unit, hp and anger as 0. The wire
  /// identifies fields by the tag numbers 1 to 3, so renaming a property does not change the
  /// encoding, but renumbering one stops data written under the old numbers from reading back into
  /// it.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Check")]
  public class Check : pb::IExtensible {
    private uint _unit;
    /// <summary>
    /// TwosComplement on a uint is a plain varint: a value such as 5 takes one byte, while 128 and
    /// above take two or more bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"unit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint unit
    {
      get { return _unit; }
      set { _unit = value; }
    }
    private uint _hp;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint hp
    {
      get { return _hp; }
      set { _hp = value; }
    }
    private uint _anger;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"anger", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint anger
    {
      get { return _anger; }
      set { _anger = value; }
    }
    /// <summary>
    /// Holds fields read from the wire whose tags match no member of this class, so they are
    /// written back out when the object is serialised again instead of being dropped.
    /// </summary>
    private pb::IExtension extensionObject;
    /// <summary>
    /// Explicit interface implementation, reached through IExtensible by protobuf-net rather than
    /// by ordinary callers; the field is passed by ref so that a store created on demand when
    /// createIfMissing is true stays on this instance for later calls.
    /// </summary>
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Unlike Check, both members are optional with a DefaultValue of 0, so protobuf-net omits any
  /// member equal to 0; a Health with hp 0 and anger 20 writes only the anger field, and a reader
  /// that finds hp absent leaves it at 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Health")]
  public class Health : pb::IExtensible {
    /// <summary>
    /// Keep these initialisers equal to the DefaultValue attributes below: the writer skips a value
    /// equal to the attribute, and the reader leaves a skipped field at the initialiser, so the two
    /// must agree for a value to round-trip.
    /// </summary>
    private uint _hp = default(uint);
    private uint _anger = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint hp
    {
      get { return _hp; }
      set { _hp = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"anger", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint anger
    {
      get { return _anger; }
      set { _anger = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries one battle step. type is the only required member, and during deserialisation every
  /// list is filled in wire order. No member uses tag 2 or 3, so values arriving under those tags
  /// go to the extension object rather than to a property.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Action")]
  public class Action : pb::IExtensible {
    /// <summary>
    /// The collections are readonly and created at construction, so each list property has only a
    /// getter. Callers and protobuf-net fill the existing list with Add rather than replacing it,
    /// and an Action that received no entries holds empty lists, never null.
    /// </summary>
    private readonly scg::List<Attack> _attacks = new scg::List<Attack>();
    private readonly scg::List<BuffEffect> _effects = new scg::List<BuffEffect>();
    private readonly scg::List<Check> _checks = new scg::List<Check>();
    /// <summary>
    /// There is no initialiser, so a new Action holds the enum's zero value, Round, until type is
    /// assigned.
    /// </summary>
    private Action.eType _type;
    private readonly scg::List<uint> _randnum = new scg::List<uint>();
    private readonly scg::List<PassiveEffect> _passives = new scg::List<PassiveEffect>();
    private uint _attack_speed = default(uint);
    private uint _defend_speed = default(uint);
    /// <summary>
    /// Because type is required, it is written even when it equals Round (0); an optional member
    /// with a 0 default would drop that value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Action.eType type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// DataFormat.Default on a list of message types writes each element as its own nested,
    /// length-delimited message under tag 4.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name=@"attacks", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<Attack> attacks
    {
      get { return _attacks; }
    }
      
    [global::ProtoBuf.ProtoMember(5, Name=@"effects", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<BuffEffect> effects
    {
      get { return _effects; }
    }
      
    [global::ProtoBuf.ProtoMember(6, Name=@"checks", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<Check> checks
    {
      get { return _checks; }
    }
      
    /// <summary>
    /// randnum is a repeated uint without the Packed option, so each element gets its own tag;
    /// three values cost three tag bytes plus three varints, unlike the packed lists on Unit.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, Name=@"randnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public scg::List<uint> randnum
    {
      get { return _randnum; }
    }
      
    [global::ProtoBuf.ProtoMember(8, Name=@"passives", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<PassiveEffect> passives
    {
      get { return _passives; }
    }
      
    /// <summary>
    /// attack_speed and defend_speed also appear on Report and GroundInfo under other tag numbers;
    /// tags are scoped to their own message, so the same name need not share a number across
    /// classes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"attack_speed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint attack_speed
    {
      get { return _attack_speed; }
      set { _attack_speed = value; }
    }
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"defend_speed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint defend_speed
    {
      get { return _defend_speed; }
      set { _defend_speed = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
      
    /// <summary>
    /// Enum values go on the wire as the integers given in ProtoEnum Value, so the numbers, not the
    /// names, must stay fixed for stored or sent data to decode to the same member.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"eType")]
    public enum eType {
      
      [global::ProtoBuf.ProtoEnum(Name=@"Round", Value=0)]
      Round = 0,
      [global::ProtoBuf.ProtoEnum(Name=@"Attack", Value=1)]
      Attack = 1,
      [global::ProtoBuf.ProtoEnum(Name=@"Effect", Value=2)]
      Effect = 2,
      [global::ProtoBuf.ProtoEnum(Name=@"Check", Value=3)]
      Check = 3,
      [global::ProtoBuf.ProtoEnum(Name=@"Passive", Value=4)]
      Passive = 4
    }
    
  }
  
  /// <summary>
  /// Describes one combatant. uid, type and tid are required and always written, the optional
  /// scalars are omitted whenever they are 0, and most of the uint lists use packed encoding.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Unit")]
  public class Unit : pb::IExtensible {
    /// <summary>
    /// name starts as an empty string rather than null, matching its DefaultValue, so an empty name
    /// is left off the wire and a message without one reads back as empty.
    /// </summary>
    private string _name = "";
    private readonly scg::List<Property> _props = new scg::List<Property>();
    private readonly scg::List<uint> _anger_skills = new scg::List<uint>();
    private uint _uid;
    /// <summary>
    /// Unit.eType declares no member with value 0, so until type is assigned a new Unit holds 0,
    /// which matches none of Actor, Hero, Monstser or Npc.
    /// </summary>
    private Unit.eType _type;
    private uint _campTitle = default(uint);
    private uint _mountId = default(uint);
    private uint _max_hp = default(uint);
    private uint _max_anger = default(uint);
    private uint _normal_skill = default(uint);
    private uint _counter_skill = default(uint);
    private readonly scg::List<uint> _passive_elements = new scg::List<uint>();
    private uint _tid;
    /// <summary>
    /// health is a nested optional message defaulting to null. Nothing is written for tag 14 while
    /// it is null, and after reading a message without it the property stays null, so code that
    /// reads health.hp or health.anger needs a null check.
    /// </summary>
    private Health _health = null;
    private bool _manual = default(bool);
    private uint _level = default(uint);
    private readonly scg::List<uint> _open_skills = new scg::List<uint>();
    private readonly scg::List<uint> _dead_skills = new scg::List<uint>();
    private readonly scg::List<uint> _figthsoul_skills = new scg::List<uint>();
    private readonly scg::List<uint> _labels = new scg::List<uint>();
    private uint _fashionid = default(uint);
    private readonly scg::List<uint> _artifactskill = new scg::List<uint>();
    private uint _small_anger = default(uint);
    private uint _small_startrate = default(uint);
    private uint _small_addrate = default(uint);
    private uint _armsid = default(uint);
    private uint _armslv = default(uint);
    private readonly scg::List<uint> _cimelia_skills = new scg::List<uint>();
    /// <summary>
    /// Tags run from 1 to 28 in the order of the properties below, not the order of the private
    /// fields above; only the tag values matter on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Unit.eType type
    {
      get { return _type; }
      set { _type = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"tid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint tid
    {
      get { return _tid; }
      set { _tid = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    [global::ProtoBuf.ProtoMember(5, Name=@"props", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<Property> props
    {
      get { return _props; }
    }
      
    /// <summary>
    /// Packed writes all elements under one length-prefixed tag. For skills 10, 20 and 300, that is
    /// a single tag, then a length of 4, then varints of 1, 1 and 2 bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, Name=@"anger_skills", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Options = global::ProtoBuf.MemberSerializationOptions.Packed)]
    public scg::List<uint> anger_skills
    {
      get { return _anger_skills; }
    }
      
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"campTitle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint campTitle
    {
      get { return _campTitle; }
      set { _campTitle = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"mountId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint mountId
    {
      get { return _mountId; }
      set { _mountId = value; }
    }
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"max_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint max_hp
    {
      get { return _max_hp; }
      set { _max_hp = value; }
    }
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"max_anger", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint max_anger
    {
      get { return _max_anger; }
      set { _max_anger = value; }
    }
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"normal_skill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint normal_skill
    {
      get { return _normal_skill; }
      set { _normal_skill = value; }
    }
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"counter_skill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint counter_skill
    {
      get { return _counter_skill; }
      set { _counter_skill = value; }
    }
    [global::ProtoBuf.ProtoMember(13, Name=@"passive_elements", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Options = global::ProtoBuf.MemberSerializationOptions.Packed)]
    public scg::List<uint> passive_elements
    {
      get { return _passive_elements; }
    }
      
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"health", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Health health
    {
      get { return _health; }
      set { _health = value; }
    }
    /// <summary>
    /// manual is a bool with DataFormat.Default, written as the varint 1 when true and omitted when
    /// false, because false is its DefaultValue.
    /// </summary>
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"manual", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool manual
    {
      get { return _manual; }
      set { _manual = value; }
    }
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint level
    {
      get { return _level; }
      set { _level = value; }
    }
    [global::ProtoBuf.ProtoMember(17, Name=@"open_skills", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Options = global::ProtoBuf.MemberSerializationOptions.Packed)]
    public scg::List<uint> open_skills
    {
      get { return _open_skills; }
    }
      
    [global::ProtoBuf.ProtoMember(18, Name=@"dead_skills", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Options = global::ProtoBuf.MemberSerializationOptions.Packed)]
    public scg::List<uint> dead_skills
    {
      get { return _dead_skills; }
    }
      
    [global::ProtoBuf.ProtoMember(19, Name=@"figthsoul_skills", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Options = global::ProtoBuf.MemberSerializationOptions.Packed)]
    public scg::List<uint> figthsoul_skills
    {
      get { return _figthsoul_skills; }
    }
      
    [global::ProtoBuf.ProtoMember(20, Name=@"labels", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Options = global::ProtoBuf.MemberSerializationOptions.Packed)]
    public scg::List<uint> labels
    {
      get { return _labels; }
    }
      
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"fashionid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint fashionid
    {
      get { return _fashionid; }
      set { _fashionid = value; }
    }
    [global::ProtoBuf.ProtoMember(22, Name=@"artifactskill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Options = global::ProtoBuf.MemberSerializationOptions.Packed)]
    public scg::List<uint> artifactskill
    {
      get { return _artifactskill; }
    }
      
    [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"small_anger", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint small_anger
    {
      get { return _small_anger; }
      set { _small_anger = value; }
    }
    [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"small_startrate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint small_startrate
    {
      get { return _small_startrate; }
      set { _small_startrate = value; }
    }
    [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"small_addrate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint small_addrate
    {
      get { return _small_addrate; }
      set { _small_addrate = value; }
    }
    [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"armsid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint armsid
    {
      get { return _armsid; }
      set { _armsid = value; }
    }
    [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"armslv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint armslv
    {
      get { return _armslv; }
      set { _armslv = value; }
    }
    /// <summary>
    /// Unlike the other uint lists on Unit, cimelia_skills has no Packed option, so each entry is
    /// written with its own tag.
    /// </summary>
    [global::ProtoBuf.ProtoMember(28, Name=@"cimelia_skills", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public scg::List<uint> cimelia_skills
    {
      get { return _cimelia_skills; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
      
    /// <summary>
    /// Values start at 1. Changing any Value changes which member existing data decodes to.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"eType")]
    public enum eType {
      
      [global::ProtoBuf.ProtoEnum(Name=@"Actor", Value=1)]
      Actor = 1,
      [global::ProtoBuf.ProtoEnum(Name=@"Hero", Value=2)]
      Hero = 2,
      [global::ProtoBuf.ProtoEnum(Name=@"Monstser", Value=3)]
      Monstser = 3,
      [global::ProtoBuf.ProtoEnum(Name=@"Npc", Value=4)]
      Npc = 4
    }
    
  }
  
  /// <summary>
  /// Tags start at 2 and no member uses tag 1, so a value arriving under tag 1 is held in the
  /// extension object.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Match")]
  public class Match : pb::IExtensible {
    private readonly scg::List<Form> _forms = new scg::List<Form>();
    private uint _nround = default(uint);
    private readonly scg::List<Action> _actions = new scg::List<Action>();
    /// <summary>
    /// result defaults to Result.kDraw in both the initialiser and DefaultValue, so a draw is not
    /// written, and a message with no result field reads back as kDraw.
    /// </summary>
    private Result _result = Result.kDraw;
    /// <summary>
    /// isBoss is a uint, not a bool, so it can hold any value; 0 is left off the wire like the
    /// other optional uints.
    /// </summary>
    private uint _isBoss = default(uint);
    [global::ProtoBuf.ProtoMember(2, Name=@"forms", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<Form> forms
    {
      get { return _forms; }
    }
      
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nround", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint nround
    {
      get { return _nround; }
      set { _nround = value; }
    }
    /// <summary>
    /// Repeated fields keep their order, so actions read back in the same sequence they were added
    /// before writing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name=@"actions", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<Action> actions
    {
      get { return _actions; }
    }
      
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(Result.kDraw)]
    public Result result
    {
      get { return _result; }
      set { _result = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"isBoss", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint isBoss
    {
      get { return _isBoss; }
      set { _isBoss = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Top-level record holding the matches in order, the units they refer to and an optional Stats.
  /// The matchs and units lists are appended to on read, so deserialising into a Report that
  /// already has entries adds to its lists rather than replacing them.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Report")]
  public class Report : pb::IExtensible {
    private readonly scg::List<Match> _matchs = new scg::List<Match>();
    private uint _scene_id = default(uint);
    private string _scene_name = "";
    private readonly scg::List<Unit> _units = new scg::List<Unit>();
    /// <summary>
    /// id is a ulong encoded as a varint. Values of 2^63 and above take the full 10 bytes, and 0 is
    /// omitted.
    /// </summary>
    private ulong _id = default(ulong);
    private uint _star = default(uint);
    /// <summary>
    /// stats is null by default and skipped while null, the same pattern as Unit.health, so readers
    /// check it before use.
    /// </summary>
    private Stats _stats = null;
    private uint _attack_speed = default(uint);
    private uint _defend_speed = default(uint);
    private uint _MaxRound = default(uint);
    [global::ProtoBuf.ProtoMember(1, Name=@"matchs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<Match> matchs
    {
      get { return _matchs; }
    }
      
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"scene_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint scene_id
    {
      get { return _scene_id; }
      set { _scene_id = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"scene_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string scene_name
    {
      get { return _scene_name; }
      set { _scene_name = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong id
    {
      get { return _id; }
      set { _id = value; }
    }
    [global::ProtoBuf.ProtoMember(5, Name=@"units", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<Unit> units
    {
      get { return _units; }
    }
      
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint star
    {
      get { return _star; }
      set { _star = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"stats", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Stats stats
    {
      get { return _stats; }
      set { _stats = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"attack_speed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint attack_speed
    {
      get { return _attack_speed; }
      set { _attack_speed = value; }
    }
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"defend_speed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint defend_speed
    {
      get { return _defend_speed; }
      set { _defend_speed = value; }
    }
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"MaxRound", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint MaxRound
    {
      get { return _MaxRound; }
      set { _MaxRound = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Like Report, it holds Unit objects, but pairs them with a required firstReportSelfForm and an
  /// enemyForms list in place of matches.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GroundInfo")]
  public class GroundInfo : pb::IExtensible {
    private uint _scene_id = default(uint);
    private readonly scg::List<Unit> _units = new scg::List<Unit>();
    private readonly scg::List<uint> _skills = new scg::List<uint>();
    private readonly scg::List<uint> _skill_elements = new scg::List<uint>();
    /// <summary>
    /// Starts null with no initialiser. As a required member it is written whenever set, nested as
    /// a length-delimited Form message.
    /// </summary>
    private Form _firstReportSelfForm;
    private readonly scg::List<Form> _enemyForms = new scg::List<Form>();
    private uint _attack_speed = default(uint);
    /// <summary>
    /// 0u equals default(uint) and the DefaultValue attributes below, so defend_speed and MaxRound
    /// behave like the other optional uints, and a 0 is not written.
    /// </summary>
    private uint _defend_speed = 0u;
    private uint _MaxRound = 0u;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"scene_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint scene_id
    {
      get { return _scene_id; }
      set { _scene_id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, Name=@"units", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<Unit> units
    {
      get { return _units; }
    }
      
    /// <summary>
    /// Neither skills nor skill_elements has the Packed option, so both are written one tag per
    /// element.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"skills", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public scg::List<uint> skills
    {
      get { return _skills; }
    }
      
    [global::ProtoBuf.ProtoMember(4, Name=@"skill_elements", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public scg::List<uint> skill_elements
    {
      get { return _skill_elements; }
    }
      
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"firstReportSelfForm", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Form firstReportSelfForm
    {
      get { return _firstReportSelfForm; }
      set { _firstReportSelfForm = value; }
    }
    [global::ProtoBuf.ProtoMember(6, Name=@"enemyForms", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<Form> enemyForms
    {
      get { return _enemyForms; }
    }
      
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"attack_speed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint attack_speed
    {
      get { return _attack_speed; }
      set { _attack_speed = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"defend_speed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint defend_speed
    {
      get { return _defend_speed; }
      set { _defend_speed = value; }
    }
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"MaxRound", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint MaxRound
    {
      get { return _MaxRound; }
      set { _MaxRound = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Wraps a single list of uint unit values. An empty Form writes no fields, so it encodes as zero
  /// bytes, yet it still takes a tag and a length of 0 when nested in Match.forms or
  /// GroundInfo.enemyForms.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Form")]
  public class Form : pb::IExtensible {
    private readonly scg::List<uint> _units = new scg::List<uint>();
    [global::ProtoBuf.ProtoMember(1, Name=@"units", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public scg::List<uint> units
    {
      get { return _units; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Holds a single optional unit value. When unit is 0 the message carries no fields, so a
  /// receiver cannot tell 0 apart from an absent value.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WaitSkill")]
  public class WaitSkill : pb::IExtensible {
    private uint _unit = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unit
    {
      get { return _unit; }
      set { _unit = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries only a Result, with the same kDraw default as Match.result, so a draw produces an
  /// empty message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FightEnd")]
  public class FightEnd : pb::IExtensible {
    private Result _result = Result.kDraw;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(Result.kDraw)]
    public Result result
    {
      get { return _result; }
      set { _result = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Per-unit totals. hurt_hp and heal_hp are uints, so they hold only non-negative amounts, and
  /// every member is optional, so values of 0 are left off the wire.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UnitStat")]
  public class UnitStat : pb::IExtensible {
    private uint _unit = default(uint);
    private uint _hurt_hp = default(uint);
    private uint _heal_hp = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unit
    {
      get { return _unit; }
      set { _unit = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"hurt_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint hurt_hp
    {
      get { return _hurt_hp; }
      set { _hurt_hp = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"heal_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint heal_hp
    {
      get { return _heal_hp; }
      set { _heal_hp = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Thin wrapper that lets Report hold a list of UnitStat as one optional nested field. A Report
  /// whose stats is an empty Stats still writes tag 7 with a length of 0, while a null stats writes
  /// nothing.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Stats")]
  public class Stats : pb::IExtensible {
    private readonly scg::List<UnitStat> _stats = new scg::List<UnitStat>();
    [global::ProtoBuf.ProtoMember(1, Name=@"stats", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<UnitStat> stats
    {
      get { return _stats; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  #endregion
  
}

#pragma warning restore 1591, 0612
