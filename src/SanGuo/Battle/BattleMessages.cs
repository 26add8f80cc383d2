#pragma warning disable 1591, 0612
using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
namespace SanGuo.Battle {
  
  #region Messages
  /// <summary>
  /// Field numbers 6 and 7 are not declared here. protobuf-net stores data arriving under them in
  /// the extension object, so it still survives when the message is written again.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Attack")]
  public class Attack : pb::IExtensible {
    /// <summary>
    /// _type has no initializer, so a new Attack holds 0. That is not a member of eType, whose
    /// lowest value is MainAttack = 1. Because the field is required it is always written, so set
    /// it before serializing.
    /// </summary>
    private Attack.eType _type;
    private uint _attacker;
    /// <summary>
    /// Repeated fields are readonly lists exposed without a setter. protobuf-net adds decoded items
    /// to the existing list, so the lists are never null and an absent field leaves them empty.
    /// Merging into an instance that already holds items appends to those items.
    /// </summary>
    private readonly scg::List<uint> _cooperators = new scg::List<uint>();
    private uint _skill = default(uint);
    private readonly scg::List<Damage> _damages = new scg::List<Damage>();
    private readonly scg::List<uint> _targets = new scg::List<uint>();
    private int _hp = default(int);
    private readonly scg::List<uint> _stateBuffs = new scg::List<uint>();
    private readonly scg::List<Guard> _guards = new scg::List<Guard>();
    private int _anger = default(int);
    private readonly scg::List<PassiveEffect> _passiveEffects = new scg::List<PassiveEffect>();
    /// <summary>
    /// Required fields are always written, even when they hold 0. TwosComplement writes them as a
    /// plain varint.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Attack.eType type
    {
      get { return _type; }
      set { _type = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"attacker", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint attacker
    {
      get { return _attacker; }
      set { _attacker = value; }
    }
    /// <summary>
    /// IsPacked is not set, so each cooperator id is written under its own field-3 tag rather than
    /// as one packed block.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"cooperators", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public scg::List<uint> cooperators
    {
      get { return _cooperators; }
    }
      
    /// <summary>
    /// With DefaultValue 0, a skill of 0 is left off the wire, and a missing skill reads back as 0.
    /// The two cases therefore cannot be told apart.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"skill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint skill
    {
      get { return _skill; }
      set { _skill = value; }
    }
    /// <summary>
    /// DataFormat.Default on a message type writes each Damage as a length-prefixed nested message.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, Name=@"damages", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<Damage> damages
    {
      get { return _damages; }
    }
      
    [global::ProtoBuf.ProtoMember(8, Name=@"targets", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public scg::List<uint> targets
    {
      get { return _targets; }
    }
      
    /// <summary>
    /// ZigZag keeps negative values short. For example, -120 maps to 239 and takes two bytes, where
    /// two's complement would take ten bytes for a negative int. Positive values double: 120 maps
    /// to 240.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int hp
    {
      get { return _hp; }
      set { _hp = value; }
    }
    [global::ProtoBuf.ProtoMember(10, Name=@"stateBuffs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public scg::List<uint> stateBuffs
    {
      get { return _stateBuffs; }
    }
      
    [global::ProtoBuf.ProtoMember(11, Name=@"guards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<Guard> guards
    {
      get { return _guards; }
    }
      
    /// <summary>
    /// anger uses the same ZigZag coding as hp, so -1 maps to 1 and takes one byte. A value of 0 is
    /// not written at all.
    /// </summary>
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"anger", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int anger
    {
      get { return _anger; }
      set { _anger = value; }
    }
    [global::ProtoBuf.ProtoMember(13, Name=@"passiveEffects", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<PassiveEffect> passiveEffects
    {
      get { return _passiveEffects; }
    }
      
    /// <summary>
    /// This starts as null. protobuf-net calls GetExtensionObject with createIfMissing true when it
    /// meets undeclared fields, which creates the object on demand. Reads pass false and get null
    /// when nothing was stored.
    /// </summary>
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
      
    /// <summary>
    /// Several names share a value: 3 is CounterAttack, COUNTER_ATK and NEVER_MISS, and 8 is
    /// ChainMainAttack and SERIAL_CPT_ATK. Only the number goes on the wire. A C# switch may use
    /// just one name per value, and ToString on such a value returns one of its names without
    /// saying which.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"eType")]
    public enum eType {
      
      [global::ProtoBuf.ProtoEnum(Name=@"MainAttack", Value=1)]
      MainAttack = 1,
      [global::ProtoBuf.ProtoEnum(Name=@"SKILL", Value=2)]
      SKILL = 2,
      [global::ProtoBuf.ProtoEnum(Name=@"CounterAttack", Value=3)]
      CounterAttack = 3,
      [global::ProtoBuf.ProtoEnum(Name=@"COUNTER_ATK", Value=3)]
      COUNTER_ATK = 3,
      [global::ProtoBuf.ProtoEnum(Name=@"NEVER_MISS", Value=3)]
      NEVER_MISS = 3,
      [global::ProtoBuf.ProtoEnum(Name=@"COUNTER_2_COUNTER_ATK", Value=4)]
      COUNTER_2_COUNTER_ATK = 4,
      [global::ProtoBuf.ProtoEnum(Name=@"EffectAttack", Value=5)]
      EffectAttack = 5,
      [global::ProtoBuf.ProtoEnum(Name=@"Counter", Value=6)]
      Counter = 6,
      [global::ProtoBuf.ProtoEnum(Name=@"Brave", Value=7)]
      Brave = 7,
      [global::ProtoBuf.ProtoEnum(Name=@"ChainMainAttack", Value=8)]
      ChainMainAttack = 8,
      [global::ProtoBuf.ProtoEnum(Name=@"SERIAL_CPT_ATK", Value=8)]
      SERIAL_CPT_ATK = 8,
      [global::ProtoBuf.ProtoEnum(Name=@"SERIAL_DPT_ATK", Value=9)]
      SERIAL_DPT_ATK = 9,
      [global::ProtoBuf.ProtoEnum(Name=@"ResetAttack", Value=10)]
      ResetAttack = 10
    }
    
  }
  
  /// <summary>
  /// buff is required and always written. change stays null unless a Property was sent under field
  /// 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BuffAttach")]
  public class BuffAttach : pb::IExtensible {
    private uint _buff;
    private Property _change = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"buff", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint buff
    {
      get { return _buff; }
      set { _buff = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"change", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Property change
    {
      get { return _change; }
      set { _change = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BuffChange")]
  public class BuffChange : pb::IExtensible {
    /// <summary>
    /// The initializer and the DefaultValue agree on ATTACH (0). An attach change therefore writes
    /// no type field, and a reader that finds none gets ATTACH.
    /// </summary>
    private BuffChange.eType _type = BuffChange.eType.ATTACH;
    private BuffAttach _attach = null;
    private BuffDetach _detach = null;
    private readonly scg::List<BuffEffect> _effects = new scg::List<BuffEffect>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(BuffChange.eType.ATTACH)]
    public BuffChange.eType type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// attach, detach and effects are separate optional fields, and nothing in this class ties
    /// which of them is set to type. Code reading a BuffChange must check attach and detach for
    /// null itself.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"attach", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BuffAttach attach
    {
      get { return _attach; }
      set { _attach = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"detach", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BuffDetach detach
    {
      get { return _detach; }
      set { _detach = value; }
    }
    [global::ProtoBuf.ProtoMember(4, Name=@"effects", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<BuffEffect> effects
    {
      get { return _effects; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
      
    [global::ProtoBuf.ProtoContract(Name=@"eType")]
    public enum eType {
      
      [global::ProtoBuf.ProtoEnum(Name=@"ATTACH", Value=0)]
      ATTACH = 0,
      [global::ProtoBuf.ProtoEnum(Name=@"DETACH", Value=1)]
      DETACH = 1,
      [global::ProtoBuf.ProtoEnum(Name=@"CHANGE", Value=2)]
      CHANGE = 2
    }
    
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BuffDetach")]
  public class BuffDetach : pb::IExtensible {
    /// <summary>
    /// elem is optional with default 0, so an elem of 0 is not written and a missing one reads as
    /// 0.
    /// </summary>
    private uint _elem = default(uint);
    private readonly scg::List<uint> _buffs = new scg::List<uint>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"elem", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint elem
    {
      get { return _elem; }
      set { _elem = value; }
    }
    [global::ProtoBuf.ProtoMember(2, Name=@"buffs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public scg::List<uint> buffs
    {
      get { return _buffs; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BuffEffect")]
  public class BuffEffect : pb::IExtensible {
    private uint _unit;
    private uint _buff;
    private Property _change = null;
    /// <summary>
    /// status defaults to ALIVE (0). Since NORMAL shares that value, a unit sent without a status
    /// reads as either name. Field number 3 is not declared in BuffEffect.
    /// </summary>
    private Status _status = Status.ALIVE;
    /// <summary>
    /// A bool with DataFormat.Default is written as a one-byte varint 0 or 1. false matches the
    /// DefaultValue and is left out.
    /// </summary>
    private bool _detach = default(bool);
    private Rebirth _rebirth = null;
    /// <summary>
    /// Each OtherChange names a unit and carries its own list of Property changes. This lets one
    /// buff effect report changes on units other than the one in unit.
    /// </summary>
    private readonly scg::List<OtherChange> _OtherChanges = new scg::List<OtherChange>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"unit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint unit
    {
      get { return _unit; }
      set { _unit = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"buff", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint buff
    {
      get { return _buff; }
      set { _buff = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"change", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Property change
    {
      get { return _change; }
      set { _change = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(Status.ALIVE)]
    public Status status
    {
      get { return _status; }
      set { _status = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"detach", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool detach
    {
      get { return _detach; }
      set { _detach = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"rebirth", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Rebirth rebirth
    {
      get { return _rebirth; }
      set { _rebirth = value; }
    }
    [global::ProtoBuf.ProtoMember(8, Name=@"OtherChanges", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<OtherChange> OtherChanges
    {
      get { return _OtherChanges; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A Damage is one unit's result within an Attack. unit is required; every other field is
  /// optional or a list. Field number 4 is not declared.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Damage")]
  public class Damage : pb::IExtensible {
    private uint _unit;
    private readonly scg::List<Property> _props = new scg::List<Property>();
    private Status _status = Status.ALIVE;
    /// <summary>
    /// type defaults to DAMAGE (0), so plain damage writes no type field. Only DODGE (2) and the
    /// shared GUARD/Miss value 1000 are written.
    /// </summary>
    private Damage.eType _type = Damage.eType.DAMAGE;
    private bool _crit = default(bool);
    private readonly scg::List<BuffChange> _buffs = new scg::List<BuffChange>();
    private Rebirth _rebirth = null;
    private readonly scg::List<uint> _stateBuffs = new scg::List<uint>();
    private bool _parry = default(bool);
    /// <summary>
    /// damageother holds Damage entries of the same class. Each of them may hold its own
    /// damageother, so the depth is set only by the data, and code walking a Damage must recurse to
    /// see every entry.
    /// </summary>
    private readonly scg::List<Damage> _damageother = new scg::List<Damage>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"unit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint unit
    {
      get { return _unit; }
      set { _unit = value; }
    }
    [global::ProtoBuf.ProtoMember(2, Name=@"props", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<Property> props
    {
      get { return _props; }
    }
      
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(Status.ALIVE)]
    public Status status
    {
      get { return _status; }
      set { _status = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(Damage.eType.DAMAGE)]
    public Damage.eType type
    {
      get { return _type; }
      set { _type = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"crit", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool crit
    {
      get { return _crit; }
      set { _crit = value; }
    }
    [global::ProtoBuf.ProtoMember(7, Name=@"buffs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<BuffChange> buffs
    {
      get { return _buffs; }
    }
      
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"rebirth", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Rebirth rebirth
    {
      get { return _rebirth; }
      set { _rebirth = value; }
    }
    [global::ProtoBuf.ProtoMember(9, Name=@"stateBuffs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public scg::List<uint> stateBuffs
    {
      get { return _stateBuffs; }
    }
      
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"parry", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool parry
    {
      get { return _parry; }
      set { _parry = value; }
    }
    [global::ProtoBuf.ProtoMember(11, Name=@"damageother", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<Damage> damageother
    {
      get { return _damageother; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
      
    /// <summary>
    /// There is no member with value 1. GUARD and Miss both stand for 1000, so a switch over eType
    /// can name only one of them.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"eType")]
    public enum eType {
      
      [global::ProtoBuf.ProtoEnum(Name=@"DAMAGE", Value=0)]
      DAMAGE = 0,
      [global::ProtoBuf.ProtoEnum(Name=@"DODGE", Value=2)]
      DODGE = 2,
      [global::ProtoBuf.ProtoEnum(Name=@"GUARD", Value=1000)]
      GUARD = 1000,
      [global::ProtoBuf.ProtoEnum(Name=@"Miss", Value=1000)]
      Miss = 1000
    }
    
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Guard")]
  public class Guard : pb::IExtensible {
    /// <summary>
    /// unit and guarder are both required and always written. elem is optional and left out when 0.
    /// </summary>
    private uint _unit;
    private uint _elem = default(uint);
    private uint _guarder;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"unit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint unit
    {
      get { return _unit; }
      set { _unit = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"elem", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint elem
    {
      get { return _elem; }
      set { _elem = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"guarder", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint guarder
    {
      get { return _guarder; }
      set { _guarder = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OtherChange")]
  public class OtherChange : pb::IExtensible {
    /// <summary>
    /// Unlike most unit fields, this one is optional. A unit of 0 is not written and a missing one
    /// reads as 0.
    /// </summary>
    private uint _unit = default(uint);
    private readonly scg::List<Property> _change = new scg::List<Property>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unit
    {
      get { return _unit; }
      set { _unit = value; }
    }
    [global::ProtoBuf.ProtoMember(2, Name=@"change", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<Property> change
    {
      get { return _change; }
    }
      
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PassiveEffect")]
  public class PassiveEffect : pb::IExtensible {
    /// <summary>
    /// Every field here is optional. type and isAttacker are plain uint values rather than an enum
    /// or bool, so any number passes through unchanged and 0 stands in for absent.
    /// </summary>
    private uint _unit = default(uint);
    private uint _elem = default(uint);
    private Property _change = null;
    private uint _type = default(uint);
    private uint _isAttacker = default(uint);
    private BuffChange _buffChange = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unit
    {
      get { return _unit; }
      set { _unit = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"elem", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint elem
    {
      get { return _elem; }
      set { _elem = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"change", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Property change
    {
      get { return _change; }
      set { _change = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint type
    {
      get { return _type; }
      set { _type = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"isAttacker", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint isAttacker
    {
      get { return _isAttacker; }
      set { _isAttacker = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"buffChange", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BuffChange buffChange
    {
      get { return _buffChange; }
      set { _buffChange = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Property")]
  public class Property : pb::IExtensible {
    /// <summary>
    /// prop is a uint rather than Property.eType, so ids outside the nested enum fit as well.
    /// PropertyTypeEnum's 6 to 12, for example, travel in the same field.
    /// </summary>
    private uint _prop;
    /// <summary>
    /// hurt is optional and defaults to false, so only a true flag is written.
    /// </summary>
    private bool _hurt = default(bool);
    private int _value;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"prop", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint prop
    {
      get { return _prop; }
      set { _prop = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"hurt", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool hurt
    {
      get { return _hurt; }
      set { _hurt = value; }
    }
    /// <summary>
    /// value is required and ZigZag-coded, so it is always written, even when 0. A negative change
    /// such as -35 maps to 69 and takes one byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int value
    {
      get { return _value; }
      set { _value = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
      
    /// <summary>
    /// The values are 20, 21 and 500 to 507. The numbers 503 and 505 have no name, so a prop
    /// carrying them does not map to any member.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"eType")]
    public enum eType {
      
      [global::ProtoBuf.ProtoEnum(Name=@"HP", Value=20)]
      HP = 20,
      [global::ProtoBuf.ProtoEnum(Name=@"ANGER", Value=21)]
      ANGER = 21,
      [global::ProtoBuf.ProtoEnum(Name=@"DEC_ANGRY", Value=500)]
      DEC_ANGRY = 500,
      [global::ProtoBuf.ProtoEnum(Name=@"SHIELD", Value=501)]
      SHIELD = 501,
      [global::ProtoBuf.ProtoEnum(Name=@"SHIELD2", Value=502)]
      SHIELD2 = 502,
      [global::ProtoBuf.ProtoEnum(Name=@"CERTAIN_WORD_KILL", Value=504)]
      CERTAIN_WORD_KILL = 504,
      [global::ProtoBuf.ProtoEnum(Name=@"SHIELD3", Value=506)]
      SHIELD3 = 506,
      [global::ProtoBuf.ProtoEnum(Name=@"KishinSuccess", Value=507)]
      KishinSuccess = 507
    }
    
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Rebirth")]
  public class Rebirth : pb::IExtensible {
    private uint _elem = default(uint);
    /// <summary>
    /// Unlike Attack.hp, this hp is an unsigned plain varint and cannot hold a negative number. A
    /// value of 0 is not written.
    /// </summary>
    private uint _hp = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"elem", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint elem
    {
      get { return _elem; }
      set { _elem = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint hp
    {
      get { return _hp; }
      set { _hp = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  #endregion
  
  #region Enums
  /// <summary>
  /// kDraw is 0, the default of any enum field, so a Result never set reads as a draw.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"Result")]
  public enum Result {
    
    [global::ProtoBuf.ProtoEnum(Name=@"kDraw", Value=0)]
    kDraw = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"kWin", Value=1)]
    kWin = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"kLose", Value=2)]
    kLose = 2
  }
  
  /// <summary>
  /// ALIVE and NORMAL both stand for 0, and DEAD and DYING both stand for 2; no member has the
  /// value 1. Comparing a status against NORMAL therefore gives the same answer as comparing
  /// against ALIVE.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"Status")]
  public enum Status {
    
    [global::ProtoBuf.ProtoEnum(Name=@"ALIVE", Value=0)]
    ALIVE = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"NORMAL", Value=0)]
    NORMAL = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"DEAD", Value=2)]
    DEAD = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"DYING", Value=2)]
    DYING = 2
  }
  
  #endregion
}

#pragma warning restore 1591, 0612
