/*
 * Defines the Skill record that protobuf-net reads from and writes to the wire, with one numbered
 * protobuf field per property. Scalar and string properties wrap a private backing field and are
 * marked required, so the serializer writes them even when they hold defaults such as 0. The
 * repeated fields are get-only lists that the serializer fills by adding items. The numbers in
 * ProtoMember, not the property names, identify fields in stored data. Unknown fields found while
 * reading are kept in an extension object and written out again, so data from a newer schema
 * survives a load-and-save round trip.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SanGuo.DB
{
    /// <summary>
    /// The contract name sets the message name "Skill" used for schema output, whatever the class
    /// is called. Serializable also lets .NET formatters copy the private backing fields.
    /// </summary>
    [Serializable, ProtoContract(Name = @"Skill")]
    public class Skill : IExtensible
    {
        private int _ID;
        /// <summary>
        /// TwosComplement writes an int as a plain varint. For example, 5 takes one byte and 300
        /// takes two, but any negative value takes ten bytes because it is sign-extended to 64
        /// bits. Because the field is required, an ID of 0 is still emitted as its tag plus a zero
        /// byte.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private int _SkillType;
        [ProtoMember(2, IsRequired = true, Name = @"SkillType", DataFormat = DataFormat.TwosComplement)]
        public int SkillType
        {
            get { return _SkillType; }
            set { _SkillType = value; }
        }

        private int _TouchValue;
        [ProtoMember(3, IsRequired = true, Name = @"TouchValue", DataFormat = DataFormat.TwosComplement)]
        public int TouchValue
        {
            get { return _TouchValue; }
            set { _TouchValue = value; }
        }

        private int _SurplusAnger;
        [ProtoMember(4, IsRequired = true, Name = @"SurplusAnger", DataFormat = DataFormat.TwosComplement)]
        public int SurplusAnger
        {
            get { return _SurplusAnger; }
            set { _SurplusAnger = value; }
        }

        private int _TriggerPara;
        [ProtoMember(5, IsRequired = true, Name = @"TriggerPara", DataFormat = DataFormat.TwosComplement)]
        public int TriggerPara
        {
            get { return _TriggerPara; }
            set { _TriggerPara = value; }
        }

        private int _AttackType;
        [ProtoMember(6, IsRequired = true, Name = @"AttackType", DataFormat = DataFormat.TwosComplement)]
        public int AttackType
        {
            get { return _AttackType; }
            set { _AttackType = value; }
        }

        private int _SkillEffectType;
        [ProtoMember(7, IsRequired = true, Name = @"SkillEffectType", DataFormat = DataFormat.TwosComplement)]
        public int SkillEffectType
        {
            get { return _SkillEffectType; }
            set { _SkillEffectType = value; }
        }

        /// <summary>
        /// The list is created with the object and is readonly, so Element is never null. The
        /// serializer has no setter to call, so it adds each decoded item to this instance;
        /// deserializing onto an instance that already holds items appends to them instead of
        /// replacing them.
        /// </summary>
        private readonly List<int> _Element = new List<int>();
        /// <summary>
        /// Repeated members carry no IsRequired, so an empty list writes nothing at all. Without
        /// packing, each element goes out with its own tag: a list of three ints becomes three
        /// tag-value pairs.
        /// </summary>
        [ProtoMember(8, Name = @"Element", DataFormat = DataFormat.TwosComplement)]
        public List<int> Element
        {
            get { return _Element; }
        }

        private readonly List<int> _Segments = new List<int>();
        [ProtoMember(9, Name = @"Segments", DataFormat = DataFormat.TwosComplement)]
        public List<int> Segments
        {
            get { return _Segments; }
        }

        private int _NestedSkillType;
        [ProtoMember(10, IsRequired = true, Name = @"NestedSkillType", DataFormat = DataFormat.TwosComplement)]
        public int NestedSkillType
        {
            get { return _NestedSkillType; }
            set { _NestedSkillType = value; }
        }

        private int _MoveType;
        [ProtoMember(11, IsRequired = true, Name = @"MoveType", DataFormat = DataFormat.TwosComplement)]
        public int MoveType
        {
            get { return _MoveType; }
            set { _MoveType = value; }
        }

        private string _MoveAction;
        /// <summary>
        /// Default format for a string is a length prefix followed by UTF-8 bytes. The setter
        /// accepts any value without checks, including an empty string.
        /// </summary>
        [ProtoMember(12, IsRequired = true, Name = @"MoveAction", DataFormat = DataFormat.Default)]
        public string MoveAction
        {
            get { return _MoveAction; }
            set { _MoveAction = value; }
        }

        private string _StartAction;
        [ProtoMember(13, IsRequired = true, Name = @"StartAction", DataFormat = DataFormat.Default)]
        public string StartAction
        {
            get { return _StartAction; }
            set { _StartAction = value; }
        }

        private string _StartEffect;
        [ProtoMember(14, IsRequired = true, Name = @"StartEffect", DataFormat = DataFormat.Default)]
        public string StartEffect
        {
            get { return _StartEffect; }
            set { _StartEffect = value; }
        }

        private int _MovePlace;
        [ProtoMember(15, IsRequired = true, Name = @"MovePlace", DataFormat = DataFormat.TwosComplement)]
        public int MovePlace
        {
            get { return _MovePlace; }
            set { _MovePlace = value; }
        }

        private string _MoveEffect;
        [ProtoMember(16, IsRequired = true, Name = @"MoveEffect", DataFormat = DataFormat.Default)]
        public string MoveEffect
        {
            get { return _MoveEffect; }
            set { _MoveEffect = value; }
        }

        private string _AttackAction;
        [ProtoMember(17, IsRequired = true, Name = @"AttackAction", DataFormat = DataFormat.Default)]
        public string AttackAction
        {
            get { return _AttackAction; }
            set { _AttackAction = value; }
        }

        private int _AttackEffectType;
        [ProtoMember(18, IsRequired = true, Name = @"AttackEffectType", DataFormat = DataFormat.TwosComplement)]
        public int AttackEffectType
        {
            get { return _AttackEffectType; }
            set { _AttackEffectType = value; }
        }

        private string _AttackEffect;
        [ProtoMember(19, IsRequired = true, Name = @"AttackEffect", DataFormat = DataFormat.Default)]
        public string AttackEffect
        {
            get { return _AttackEffect; }
            set { _AttackEffect = value; }
        }

        private string _HittingEffect;
        [ProtoMember(20, IsRequired = true, Name = @"HittingEffect", DataFormat = DataFormat.Default)]
        public string HittingEffect
        {
            get { return _HittingEffect; }
            set { _HittingEffect = value; }
        }

        private float _DelayTime;
        /// <summary>
        /// FixedSize stores the float as four raw bytes, so 0.5 and 1000.0 take the same space on
        /// the wire.
        /// </summary>
        [ProtoMember(21, IsRequired = true, Name = @"DelayTime", DataFormat = DataFormat.FixedSize)]
        public float DelayTime
        {
            get { return _DelayTime; }
            set { _DelayTime = value; }
        }

        private float _ShakeTime;
        [ProtoMember(22, IsRequired = true, Name = @"ShakeTime", DataFormat = DataFormat.FixedSize)]
        public float ShakeTime
        {
            get { return _ShakeTime; }
            set { _ShakeTime = value; }
        }

        private string _DescType;
        [ProtoMember(23, IsRequired = true, Name = @"DescType", DataFormat = DataFormat.Default)]
        public string DescType
        {
            get { return _DescType; }
            set { _DescType = value; }
        }
        /// <summary>
        /// Despite its suffix, this is a string field. Values round-trip as text, so "007" keeps
        /// its leading zeros, which an int field would drop.
        /// </summary>
        private string _NameID;
        [ProtoMember(24, IsRequired = true, Name = @"NameID", DataFormat = DataFormat.Default)]
        public string NameID
        {
            get { return _NameID; }
            set { _NameID = value; }
        }
        private string _Icon;
        [ProtoMember(25, IsRequired = true, Name = @"Icon", DataFormat = DataFormat.Default)]
        public string Icon
        {
            get { return _Icon; }
            set { _Icon = value; }
        }
        private string _DescID;
        [ProtoMember(26, IsRequired = true, Name = @"DescID", DataFormat = DataFormat.Default)]
        public string DescID
        {
            get { return _DescID; }
            set { _DescID = value; }
        }
        private string _AngerPic;
        [ProtoMember(27, IsRequired = true, Name = @"AngerPic", DataFormat = DataFormat.Default)]
        public string AngerPic
        {
            get { return _AngerPic; }
            set { _AngerPic = value; }
        }

        private int _SkillLevel;
        [ProtoMember(28, IsRequired = true, Name = @"SkillLevel", DataFormat = DataFormat.TwosComplement)]
        public int SkillLevel
        {
            get { return _SkillLevel; }
            set { _SkillLevel = value; }
        }

        /// <summary>
        /// CameraId and CameraRate are independent lists. Nothing in this class keeps their counts
        /// equal, so code that reads them together must check both lengths.
        /// </summary>
        private readonly List<int> _CameraId = new List<int>();
        [ProtoMember(29, Name = @"CameraId", DataFormat = DataFormat.TwosComplement)]
        public List<int> CameraId
        {
            get { return _CameraId; }
        }

        private readonly List<int> _CameraRate = new List<int>();
        [ProtoMember(30, Name = @"CameraRate", DataFormat = DataFormat.TwosComplement)]
        public List<int> CameraRate
        {
            get { return _CameraRate; }
        }

        /// <summary>
        /// Holds ints and is written like Element: one varint per item, each with its own tag.
        /// </summary>
        private readonly List<int> _SkillSound = new List<int>();
        [ProtoMember(31, Name = @"SkillSound", DataFormat = DataFormat.TwosComplement)]
        public List<int> SkillSound
        {
            get { return _SkillSound; }
        }

        private readonly List<float> _Delay = new List<float>();
        /// <summary>
        /// Each float in this list is written as four fixed bytes under its own tag 32 entry; three
        /// delays take three tags and twelve value bytes.
        /// </summary>
        [ProtoMember(32, Name = @"Delay", DataFormat = DataFormat.FixedSize)]
        public List<float> Delay
        {
            get { return _Delay; }
        }

        private string _TreasureSkill;
        /// <summary>
        /// A string like the other text fields, written even when empty because it is required.
        /// </summary>
        [ProtoMember(33, IsRequired = true, Name = @"TreasureSkill", DataFormat = DataFormat.Default)]
        public string TreasureSkill
        {
            get { return _TreasureSkill; }
            set { _TreasureSkill = value; }
        }

        private int _SkillColor;
        [ProtoMember(34, IsRequired = true, Name = @"SkillColor", DataFormat = DataFormat.TwosComplement)]
        public int SkillColor
        {
            get { return _SkillColor; }
            set { _SkillColor = value; }
        }

        private string _BriefDescID;
        [ProtoMember(35, IsRequired = true, Name = @"BriefDescID", DataFormat = DataFormat.Default)]
        public string BriefDescID
        {
            get { return _BriefDescID; }
            set { _BriefDescID = value; }
        }
        private int _Type;
        /// <summary>
        /// Type (tag 36) and SkillType (tag 2) are separate fields with no link in this class.
        /// Renaming either property leaves stored data readable, but changing a tag number does
        /// not.
        /// </summary>
        [ProtoMember(36, IsRequired = true, Name = @"Type", DataFormat = DataFormat.TwosComplement)]
        public int Type
        {
            get { return _Type; }
            set { _Type = value; }
        }
        private string _EndAction;
        [ProtoMember(37, IsRequired = true, Name = @"EndAction", DataFormat = DataFormat.Default)]
        public string EndAction
        {
            get { return _EndAction; }
            set { _EndAction = value; }
        }
        private string _ActionEffect;
        [ProtoMember(38, IsRequired = true, Name = @"ActionEffect", DataFormat = DataFormat.Default)]
        public string ActionEffect
        {
            get { return _ActionEffect; }
            set { _ActionEffect = value; }
        }
        private int _AttackEffectParam;
        /// <summary>
        /// Another required int at tag 39. Adding a new member needs an unused number above the
        /// ones taken here, or older data will be read into the wrong property.
        /// </summary>
        [ProtoMember(39, IsRequired = true, Name = @"AttackEffectParam", DataFormat = DataFormat.TwosComplement)]
        public int AttackEffectParam
        {
            get { return _AttackEffectParam; }
            set { _AttackEffectParam = value; }
        }
        private int _SkillGroup;
        [ProtoMember(40, IsRequired = true, Name = @"SkillGroup", DataFormat = DataFormat.TwosComplement)]
        public int SkillGroup
        {
            get { return _SkillGroup; }
            set { _SkillGroup = value; }
        }
        /// <summary>
        /// Holds the store of unknown fields. It starts null and stays null until a caller asks for
        /// it with createIfMissing true.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Explicit IExtensible implementation, so the method is reachable only through the
        /// interface, not through a Skill reference.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // The field is passed by ref so the helper can assign a newly created store into it.
            // Later calls then share that store. When the field is null and createIfMissing is
            // false, the helper returns null and creates nothing.
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
