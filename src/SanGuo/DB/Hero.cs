/*
 * Holds one hero record as plain private fields behind get/set properties, each tagged with a
 * protobuf-net member number so the serializer can write and read it as a protocol buffer message.
 * Scalar ints are varint-encoded, strings are length-prefixed, the one float list uses fixed
 * four-byte values, and every List property is a read-only reference that reading fills in place.
 * Nothing here computes, validates or links values, so any rule between fields is left to the code
 * that uses the record. Fields with tags this class does not declare are kept in an extension
 * holder during reading, so a later write can carry them back out.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SanGuo.DB
{
    /// <summary>
    /// Serializable allows .NET binary serialization of the same fields, while ProtoContract marks
    /// the class for protobuf-net. The Name only labels the message in a schema and is never
    /// written to the wire.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Hero")]
    public class Hero : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Defaults to 0 until it is set or read, like every int field below.
        /// </summary>
        private int _HeroID;

        /// <summary>
        /// IsRequired = true makes protobuf-net write tag 1 even when HeroID is 0, so a zero value
        /// still appears in the output. Stored data is tied to the tag number, not to the property
        /// name, so renaming is harmless but renumbering stops existing data from mapping back to
        /// this property.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"HeroID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int HeroID
        {
            get { return this._HeroID; }
            set { this._HeroID = value; }
        }
        private int _Display;

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"Display", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Display
        {
            get { return this._Display; }
            set { this._Display = value; }
        }
        /// <summary>
        /// Strings start as null, unlike the lists. A Hero built in code has null Model, NameID,
        /// Icon, AngerIcon, DesID, SpecialDesID and BriefDesID until each is assigned or read from
        /// data.
        /// </summary>
        private string _Model;

        /// <summary>
        /// DataFormat.Default for a string means UTF-8 bytes with a length prefix, so an empty
        /// string and a long path share the same tag layout.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"Model", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Model
        {
            get { return this._Model; }
            set { this._Model = value; }
        }
        private string _NameID;

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"NameID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string NameID
        {
            get { return this._NameID; }
            set { this._NameID = value; }
        }
        private string _Icon;

        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Icon
        {
            get { return this._Icon; }
            set { this._Icon = value; }
        }
        private string _AngerIcon;

        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"AngerIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string AngerIcon
        {
            get { return this._AngerIcon; }
            set { this._AngerIcon = value; }
        }
        private string _DesID;

        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"DesID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string DesID
        {
            get { return this._DesID; }
            set { this._DesID = value; }
        }
        private string _SpecialDesID;

        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"SpecialDesID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string SpecialDesID
        {
            get { return this._SpecialDesID; }
            set { this._SpecialDesID = value; }
        }
        private int _Country;

        /// <summary>
        /// TwosComplement is plain varint encoding. Small non-negative values such as 3 take one
        /// byte, but any negative value, such as -1, is sign-extended to 64 bits and always takes
        /// ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"Country", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Country
        {
            get { return this._Country; }
            set { this._Country = value; }
        }
        private int _Job;

        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"Job", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Job
        {
            get { return this._Job; }
            set { this._Job = value; }
        }
        private int _Limit;

        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"Limit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Limit
        {
            get { return this._Limit; }
            set { this._Limit = value; }
        }
        private int _StartStar;

        /// <summary>
        /// No check ties StartStar to MaxStar. A record with StartStar 6 and MaxStar 5 reads and
        /// writes without error, so any ordering has to be enforced by the caller.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name = @"StartStar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int StartStar
        {
            get { return this._StartStar; }
            set { this._StartStar = value; }
        }
        private int _MaxStar;

        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name = @"MaxStar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int MaxStar
        {
            get { return this._MaxStar; }
            set { this._MaxStar = value; }
        }
        private int _LevelBase;

        /// <summary>
        /// LevelBase and MaxLV are stored independently as well. Neither caps nor derives the other
        /// in this class.
        /// </summary>
        [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name = @"LevelBase", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int LevelBase
        {
            get { return this._LevelBase; }
            set { this._LevelBase = value; }
        }
        private int _MaxLV;

        [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name = @"MaxLV", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int MaxLV
        {
            get { return this._MaxLV; }
            set { this._MaxLV = value; }
        }
        private int _HP;

        /// <summary>
        /// HP through DParry are independent ints returned exactly as stored. No unit, scaling or
        /// lower bound is applied, so a negative stat survives a round trip as long as the data
        /// carries it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name = @"HP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int HP
        {
            get { return this._HP; }
            set { this._HP = value; }
        }
        private int _Atk;

        [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name = @"Atk", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Atk
        {
            get { return this._Atk; }
            set { this._Atk = value; }
        }
        private int _DEF;

        [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name = @"DEF", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int DEF
        {
            get { return this._DEF; }
            set { this._DEF = value; }
        }
        private int _Matk;

        [global::ProtoBuf.ProtoMember(19, IsRequired = true, Name = @"Matk", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Matk
        {
            get { return this._Matk; }
            set { this._Matk = value; }
        }
        private int _MDEF;

        [global::ProtoBuf.ProtoMember(20, IsRequired = true, Name = @"MDEF", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int MDEF
        {
            get { return this._MDEF; }
            set { this._MDEF = value; }
        }
        private int _Speed;

        [global::ProtoBuf.ProtoMember(21, IsRequired = true, Name = @"Speed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Speed
        {
            get { return this._Speed; }
            set { this._Speed = value; }
        }
        private int _Hit;

        [global::ProtoBuf.ProtoMember(22, IsRequired = true, Name = @"Hit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Hit
        {
            get { return this._Hit; }
            set { this._Hit = value; }
        }
        private int _Duck;

        [global::ProtoBuf.ProtoMember(23, IsRequired = true, Name = @"Duck", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Duck
        {
            get { return this._Duck; }
            set { this._Duck = value; }
        }
        private int _Crit;

        [global::ProtoBuf.ProtoMember(24, IsRequired = true, Name = @"Crit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Crit
        {
            get { return this._Crit; }
            set { this._Crit = value; }
        }
        private int _CounterCrit;

        [global::ProtoBuf.ProtoMember(25, IsRequired = true, Name = @"CounterCrit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int CounterCrit
        {
            get { return this._CounterCrit; }
            set { this._CounterCrit = value; }
        }
        private int _CounterATK;

        [global::ProtoBuf.ProtoMember(26, IsRequired = true, Name = @"CounterATK", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int CounterATK
        {
            get { return this._CounterATK; }
            set { this._CounterATK = value; }
        }
        private int _DCounterATK;

        [global::ProtoBuf.ProtoMember(27, IsRequired = true, Name = @"DCounterATK", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int DCounterATK
        {
            get { return this._DCounterATK; }
            set { this._DCounterATK = value; }
        }
        private int _Parry;

        [global::ProtoBuf.ProtoMember(28, IsRequired = true, Name = @"Parry", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Parry
        {
            get { return this._Parry; }
            set { this._Parry = value; }
        }
        private int _DParry;

        [global::ProtoBuf.ProtoMember(29, IsRequired = true, Name = @"DParry", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int DParry
        {
            get { return this._DParry; }
            set { this._DParry = value; }
        }
        private int _Anger;

        /// <summary>
        /// Anger is not clamped to MaxAnger anywhere here. Both pass through unchanged, so keeping
        /// Anger within MaxAnger is up to the caller.
        /// </summary>
        [global::ProtoBuf.ProtoMember(30, IsRequired = true, Name = @"Anger", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Anger
        {
            get { return this._Anger; }
            set { this._Anger = value; }
        }
        private int _MaxAnger;

        [global::ProtoBuf.ProtoMember(31, IsRequired = true, Name = @"MaxAnger", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int MaxAnger
        {
            get { return this._MaxAnger; }
            set { this._MaxAnger = value; }
        }
        private int _SkillStartRate;

        /// <summary>
        /// SkillStartRate and SkillAddRate are whole ints. Any fractional or percentage meaning
        /// must come from how the caller scales them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(32, IsRequired = true, Name = @"SkillStartRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int SkillStartRate
        {
            get { return this._SkillStartRate; }
            set { this._SkillStartRate = value; }
        }
        private int _SkillAddRate;

        [global::ProtoBuf.ProtoMember(33, IsRequired = true, Name = @"SkillAddRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int SkillAddRate
        {
            get { return this._SkillAddRate; }
            set { this._SkillAddRate = value; }
        }

        /// <summary>
        /// Readonly and created at construction, so GiftID is never null. Callers can change its
        /// contents but cannot swap in a different list.
        /// </summary>
        private readonly List<int> _GiftID = new List<int>();

        /// <summary>
        /// Without IsRequired, an empty list writes nothing. Without IsPacked, each element goes
        /// under its own tag 34 instead of one packed block. Since there is no setter, protobuf-net
        /// adds decoded items to this existing list, so reading into an instance that already holds
        /// [1,2] with data [3] gives [1,2,3], not [3].
        /// </summary>
        [global::ProtoBuf.ProtoMember(34, Name = @"GiftID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> GiftID
        {
            get { return this._GiftID; }
        }

        private int _SkillID;

        /// <summary>
        /// SkillID and CounterATKSkillID are single ints. Unlike GiftID and SoulSkill, each holds
        /// exactly one value per record.
        /// </summary>
        [global::ProtoBuf.ProtoMember(35, IsRequired = true, Name = @"SkillID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int SkillID
        {
            get { return this._SkillID; }
            set { this._SkillID = value; }
        }
        private int _CounterATKSkillID;

        [global::ProtoBuf.ProtoMember(36, IsRequired = true, Name = @"CounterATKSkillID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int CounterATKSkillID
        {
            get { return this._CounterATKSkillID; }
            set { this._CounterATKSkillID = value; }
        }

        /// <summary>
        /// Uses the same read-only list pattern as GiftID. Elements are written in list order and
        /// read back in that order, so position is preserved across a round trip.
        /// </summary>
        private readonly List<int> _Equips = new List<int>();

        [global::ProtoBuf.ProtoMember(37, Name = @"Equips", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> Equips
        {
            get { return this._Equips; }
        }

        private int _EvolutionId;

        [global::ProtoBuf.ProtoMember(38, IsRequired = true, Name = @"EvolutionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int EvolutionId
        {
            get { return this._EvolutionId; }
            set { this._EvolutionId = value; }
        }

        private readonly List<int> _Label = new List<int>();

        /// <summary>
        /// Label, SoulSkill, HeroFetters, NewScale, ModelSoundID and HeroSoul all follow the same
        /// rules: never null, unpacked, and appended to on read.
        /// </summary>
        [global::ProtoBuf.ProtoMember(39, Name = @"Label", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> Label
        {
            get { return this._Label; }
        }

        private readonly List<int> _SoulSkill = new List<int>();

        [global::ProtoBuf.ProtoMember(40, Name = @"SoulSkill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> SoulSkill
        {
            get { return this._SoulSkill; }
        }

        private readonly List<int> _HeroFetters = new List<int>();

        [global::ProtoBuf.ProtoMember(41, Name = @"HeroFetters", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> HeroFetters
        {
            get { return this._HeroFetters; }
        }

        private int _Frag;

        [global::ProtoBuf.ProtoMember(42, IsRequired = true, Name = @"Frag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Frag
        {
            get { return this._Frag; }
            set { this._Frag = value; }
        }

        /// <summary>
        /// Elements are IDCount objects written with DataFormat.Default, each as its own
        /// length-delimited entry under tag 43. Like the int lists, reading appends to whatever the
        /// list already holds.
        /// </summary>
        private readonly List<IDCount> _ConvertItem = new List<IDCount>();

        [global::ProtoBuf.ProtoMember(43, Name = @"ConvertItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<IDCount> ConvertItem
        {
            get { return this._ConvertItem; }
        }

        private int _Scale;

        /// <summary>
        /// Scale, UIScale and UIRotate are ints. The record itself cannot hold a fractional scale
        /// or angle, so any finer unit is a convention of the reader.
        /// </summary>
        [global::ProtoBuf.ProtoMember(44, IsRequired = true, Name = @"Scale", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Scale
        {
            get { return this._Scale; }
            set { this._Scale = value; }
        }
        private int _UIScale;

        [global::ProtoBuf.ProtoMember(45, IsRequired = true, Name = @"UIScale", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int UIScale
        {
            get { return this._UIScale; }
            set { this._UIScale = value; }
        }
        private int _UIRotate;

        [global::ProtoBuf.ProtoMember(46, IsRequired = true, Name = @"UIRotate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int UIRotate
        {
            get { return this._UIRotate; }
            set { this._UIRotate = value; }
        }

        private readonly List<int> _NewScale = new List<int>();

        [global::ProtoBuf.ProtoMember(47, Name = @"NewScale", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> NewScale
        {
            get { return this._NewScale; }
        }

        private readonly List<int> _ModelSoundID = new List<int>();

        [global::ProtoBuf.ProtoMember(48, Name = @"ModelSoundID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> ModelSoundID
        {
            get { return this._ModelSoundID; }
        }

        /// <summary>
        /// Delay is the only float data in the record. Its list is created up front, so it is never
        /// null.
        /// </summary>
        private readonly List<float> _Delay = new List<float>();

        /// <summary>
        /// FixedSize writes each float as four bytes under tag 49, so 0.5f and 1000f cost the same.
        /// Values keep single precision exactly across a round trip.
        /// </summary>
        [global::ProtoBuf.ProtoMember(49, Name = @"Delay", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public List<float> Delay
        {
            get { return this._Delay; }
        }
        private int _Talent;

        /// <summary>
        /// Talent is tag 50. Note that the tags skip nothing, so every number from 1 to 62 is
        /// already in use.
        /// </summary>
        [global::ProtoBuf.ProtoMember(50, IsRequired = true, Name = @"Talent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Talent
        {
            get { return this._Talent; }
            set { this._Talent = value; }
        }

        private readonly List<IDCount> _TalentSkill = new List<IDCount>();

        /// <summary>
        /// TalentSkill reuses IDCount like ConvertItem, under tag 51. It is appended to on read and
        /// empty by default.
        /// </summary>
        [global::ProtoBuf.ProtoMember(51, Name = @"TalentSkill", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<IDCount> TalentSkill
        {
            get { return this._TalentSkill; }
        }
        private int _AwakeID;

        [global::ProtoBuf.ProtoMember(52, IsRequired = true, Name = @"AwakeID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int AwakeID
        {
            get { return this._AwakeID; }
            set { this._AwakeID = value; }
        }
        private int _ArmType;

        /// <summary>
        /// ArmType and ArmProp are separate required ints. Both are written even when 0, so a
        /// reader always sees an explicit value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(53, IsRequired = true, Name = @"ArmType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ArmType
        {
            get { return this._ArmType; }
            set { this._ArmType = value; }
        }
        private int _ArmProp;

        [global::ProtoBuf.ProtoMember(54, IsRequired = true, Name = @"ArmProp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ArmProp
        {
            get { return this._ArmProp; }
            set { this._ArmProp = value; }
        }
        private int _ExpIndex;

        [global::ProtoBuf.ProtoMember(55, IsRequired = true, Name = @"ExpIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ExpIndex
        {
            get { return this._ExpIndex; }
            set { this._ExpIndex = value; }
        }
        private int _Valid;

        /// <summary>
        /// Valid and Male are ints, not bools. Values other than 0 and 1 are stored and returned
        /// unchanged, so code that tests them should not assume only two states.
        /// </summary>
        [global::ProtoBuf.ProtoMember(56, IsRequired = true, Name = @"Valid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Valid
        {
            get { return this._Valid; }
            set { this._Valid = value; }
        }
        private int _Male;

        [global::ProtoBuf.ProtoMember(57, IsRequired = true, Name = @"Male", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Male
        {
            get { return this._Male; }
            set { this._Male = value; }
        }

        private readonly List<int> _HeroSoul = new List<int>();

        [global::ProtoBuf.ProtoMember(58, Name = @"HeroSoul", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> HeroSoul
        {
            get { return this._HeroSoul; }
        }
        private int _Quality;

        /// <summary>
        /// Quality, HeroType and ItemColor are independent ints. Nothing here derives ItemColor
        /// from Quality or checks either against a range.
        /// </summary>
        [global::ProtoBuf.ProtoMember(59, IsRequired = true, Name = @"Quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Quality
        {
            get { return this._Quality; }
            set { this._Quality = value; }
        }
        private int _HeroType;

        [global::ProtoBuf.ProtoMember(60, IsRequired = true, Name = @"HeroType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int HeroType
        {
            get { return this._HeroType; }
            set { this._HeroType = value; }
        }
        private int _ItemColor;

        [global::ProtoBuf.ProtoMember(61, IsRequired = true, Name = @"ItemColor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ItemColor
        {
            get { return this._ItemColor; }
            set { this._ItemColor = value; }
        }
        private string _BriefDesID;

        /// <summary>
        /// BriefDesID carries the highest tag, 62. A new member needs tag 63 or above, because
        /// reusing any existing number would make old data fill the wrong property.
        /// </summary>
        [global::ProtoBuf.ProtoMember(62, IsRequired = true, Name = @"BriefDesID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string BriefDesID
        {
            get { return this._BriefDesID; }
            set { this._BriefDesID = value; }
        }
        /// <summary>
        /// Starts null and is created only on request. While reading, fields with tags outside 1 to
        /// 62 are kept here instead of being dropped.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Extensible.GetExtensionObject creates the holder through the ref only when
        /// createIfMissing is true, and otherwise returns the current value, which may be null.
        /// Keeping unknown fields here lets data with extra tags be read and written again by this
        /// class without losing them.
        /// </summary>
        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
