/*
 * Holds one GuideSubStep record as plain fields that protobuf-net reads and writes by the tag
 * numbers 1 to 14 on its properties, and nests EnumKeys, a list of named int values. No member
 * computes anything: each property passes straight through to its backing field, except Tips,
 * which exposes a single list that callers and the deserializer fill in place. On reading,
 * protobuf-net creates the instance, matches each incoming field key to a tag, assigns scalars
 * through the setters and appends strings through the Tips getter. Fields with tags this class
 * does not declare go to the extension object, so they are written out again later. No call order
 * is needed, and nothing checks values, so any int, long or string, null included, is kept as
 * given.
 */
using System;
using System.Collections.Generic;

namespace SanGuo.DB
{
    /// <summary>
    /// The ProtoContract name is the message name protobuf-net uses when it describes this type,
    /// for example in a .proto schema. The bytes on the wire carry only tag numbers, so renaming
    /// the C# class or its properties does not change how stored data is read.
    /// </summary>
    [Serializable, ProtoBuf.ProtoContract(Name=@"GuideSubStep")]
    public class GuideSubStep : ProtoBuf.IExtensible
    {
        /// <summary>
        /// None of the backing fields below is validated. Every setter stores its value exactly as
        /// passed, so 0, negatives and the int extremes all round-trip unchanged through
        /// serialization.
        /// </summary>
        private int _ID;

        /// <summary>
        /// Starts null and stays null until the Key setter or deserialization assigns a string; the
        /// other string fields, _HandPosAndSize and _TipsPos, start out the same way.
        /// </summary>
        private string _Key;
        /// <summary>
        /// Force, ShowBG, Remember and OpenLV are stored as raw ints. Nothing in this class limits
        /// them to flag values or to any range, so whatever they mean is decided by the code that
        /// reads them.
        /// </summary>
        private int _Force;
        private int _ShowBG;
        private int _Remember;
        private int _OpenLV;

        /// <summary>
        /// Declared apart from the block above but handled the same way. Declaration order has no
        /// effect on the wire; only the tag in the ProtoMember attribute does.
        /// </summary>
        private int _SceneORMenu;

        /// <summary>
        /// Kept as one opaque string. This class never splits or parses it, so any structure inside
        /// the text is defined by whatever reads the property.
        /// </summary>
        private string _HandPosAndSize;

        private int _HandAnchor;

        private string _TipsPos;

        private int _Sound;
        /// <summary>
        /// Created once and readonly, so the Tips property can only ever hand out this one
        /// instance. Callers must Clear or Add rather than replace it. Deserializing into an object
        /// that already holds entries appends the incoming ones after them, so [a] plus incoming
        /// [b, c] gives [a, b, c].
        /// </summary>
        private readonly List<string> _Tips = new List<string>();
        /// <summary>
        /// Null until protobuf-net asks for it with createIfMissing true. After that it holds the
        /// data of any fields whose tags this class does not declare, and those fields are written
        /// back out on the next serialization.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Tag 1 is written as a varint whose key byte is 0x08, which is (1 &lt;&lt; 3) | 0.
        /// IsRequired makes protobuf-net emit the field even when the value is 0, so a zero is sent
        /// as 0x08 0x00 rather than left out. ID = 5 encodes as 0x08 0x05.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        /// <summary>
        /// Tag 2 is length-delimited UTF-8 text: the key byte 0x12, then the byte count, then the
        /// bytes, so "ab" becomes 0x12 0x02 0x61 0x62. The prefix counts bytes, not characters, so
        /// a non-ASCII character adds more than one to it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Key", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Key
        {
            get { return _Key; }
            set { _Key = value; }
        }
        /// <summary>
        /// TwosComplement is a plain varint with no zigzag step. Negative ints are therefore
        /// sign-extended to 64 bits and always take ten bytes: Force = -1 writes key 0x18 and then
        /// FF FF FF FF FF FF FF FF FF 01, while Force = 1 writes just 0x18 0x01.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Force", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Force
        {
            get { return _Force; }
            set { _Force = value; }
        }
        /// <summary>
        /// Tag 4 has key 0x20. A varint grows with the value: 0 to 127 fit in one byte and 128 to
        /// 16383 take two, so ShowBG = 300 encodes as 0x20 0xAC 0x02.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"ShowBG", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ShowBG
        {
            get { return _ShowBG; }
            set { _ShowBG = value; }
        }
        /// <summary>
        /// Tag 5 has key 0x28. Tags 1 to 15 each fit their key into a single byte; a tag of 16 or
        /// above would need two, for example 0x80 0x01 for tag 16 as a varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Remember", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Remember
        {
            get { return _Remember; }
            set { _Remember = value; }
        }
        /// <summary>
        /// Tag 6 has key 0x30. Stored data identifies a field by its tag number, not by the
        /// property name, so renumbering or reusing a tag makes bytes written earlier load into the
        /// wrong member or land in the extension object.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"OpenLV", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int OpenLV
        {
            get { return _OpenLV; }
            set { _OpenLV = value; }
        }

        /// <summary>
        /// Tag 7 has key 0x38. protobuf-net writes members in tag order, not declaration order, so
        /// this field comes before the Tips entries (8) and HandPosAndSize (9) in the output.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"SceneORMenu", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int SceneORMenu
        {
            get { return _SceneORMenu; }
            set { _SceneORMenu = value; }
        }
        /// <summary>
        /// Tag 8 is repeated and has no IsRequired. Each string is written as its own entry with
        /// key 0x42, so ["x", "yz"] becomes 0x42 0x01 0x78 0x42 0x02 0x79 0x7A, and an empty list
        /// writes nothing. With no setter, the list is filled through this getter when data is
        /// read.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, Name=@"Tips", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<string> Tips
        {
            get { return _Tips; }
        }

        /// <summary>
        /// Tag 9 has key 0x4A and is length-delimited like Key. It is written after every Tips
        /// entry because of its higher tag, even though its backing field is declared before _Tips.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"HandPosAndSize", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string HandPosAndSize
        {
            get { return _HandPosAndSize; }
            set { _HandPosAndSize = value; }
        }
        /// <summary>
        /// Tag 10 has key 0x50. It is an int varint like tags 3 to 7 and follows the same rules: it
        /// is written even at zero, and a negative value takes ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"HandAnchor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int HandAnchor
        {
            get { return _HandAnchor; }
            set { _HandAnchor = value; }
        }

        /// <summary>
        /// Tag 11 has key 0x5A and is length-delimited. An empty string encodes as just the two
        /// bytes 0x5A 0x00.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"TipsPos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string TipsPos
        {
            get { return _TipsPos; }
            set { _TipsPos = value; }
        }

        /// <summary>
        /// Tag 12 has key 0x60. Sound = 128 writes 0x60 0x80 0x01, the smallest value that needs a
        /// second varint byte.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"Sound", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Sound
        {
            get { return _Sound; }
            set { _Sound = value; }
        }

        /// <summary>
        /// This backing field sits beside its property rather than with the fields at the top of
        /// the class. Like them, it starts at 0 until it is set.
        /// </summary>
        private int _GuideID;
        /// <summary>
        /// Tag 13 has key 0x68 and is written even when zero because of IsRequired.
        /// </summary>
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"GuideID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int GuideID
        {
            get { return _GuideID; }
            set { _GuideID = value; }
        }

        /// <summary>
        /// Stored in 64 bits, so values beyond the int range, such as 5,000,000,000, are kept
        /// intact both in memory and on the wire.
        /// </summary>
        private long _SubGuideStep;
        /// <summary>
        /// Tag 14 has key 0x70 and is written as an int64 varint of up to ten bytes. A reader that
        /// takes the same tag as a 32-bit int keeps only the low 32 bits, so 5,000,000,000 would
        /// come back as 705,032,704; the long type is what lets such values survive.
        /// </summary>
        [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"SubGuideStep", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long SubGuideStep
        {
            get { return _SubGuideStep; }
            set { _SubGuideStep = value; }
        }
        /// <summary>
        /// An explicit IExtensible member, so it is reachable only through the interface, which
        /// protobuf-net calls. Extensible.GetExtensionObject reads the field by ref and, when it is
        /// null and createIfMissing is true, creates the extension and stores it back. The store
        /// therefore exists only once something has asked for it, and with createIfMissing false
        /// the call can return null.
        /// </summary>
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        /// <summary>
        /// A nested enum of named int values, contracted under the name EnumKeys. On the wire an
        /// enum value is the varint of its number, so the numbers, not the names, must stay fixed
        /// once data exists.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"EnumKeys")]
        public enum EnumKeys
        {
            
            /// <summary>
            /// Most values come in blocks of ten, each starting at a multiple of ten plus one and
            /// counting up with the name suffix; this first block holds 1 to 4. No member has the
            /// value 0, so default(EnumKeys) has no name.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_REANME_01", Value=1)]
            GUIDESUBSTEP_REANME_01 = 1,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_REANME_02", Value=2)]
            GUIDESUBSTEP_REANME_02 = 2,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_REANME_03", Value=3)]
            GUIDESUBSTEP_REANME_03 = 3,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_REANME_04", Value=4)]
            GUIDESUBSTEP_REANME_04 = 4,
            
            /// <summary>
            /// PVE_101 to PVE_108 take 11 to 18, so the last digit of each value matches the last
            /// digit of its name. That is only a pattern in the listed numbers; nothing computes
            /// one from the other.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_101", Value=11)]
            GUIDESUBSTEP_PVE_101 = 11,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_102", Value=12)]
            GUIDESUBSTEP_PVE_102 = 12,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_103", Value=13)]
            GUIDESUBSTEP_PVE_103 = 13,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_104", Value=14)]
            GUIDESUBSTEP_PVE_104 = 14,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_105", Value=15)]
            GUIDESUBSTEP_PVE_105 = 15,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_106", Value=16)]
            GUIDESUBSTEP_PVE_106 = 16,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_107", Value=17)]
            GUIDESUBSTEP_PVE_107 = 17,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_108", Value=18)]
            GUIDESUBSTEP_PVE_108 = 18,
            
            /// <summary>
            /// RECRUIT_01 to _04 fill 21 to 24, leaving 25 to 30 unnamed. A number in such a gap
            /// can still be cast to EnumKeys and written out; it just has no member name.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_RECRUIT_01", Value=21)]
            GUIDESUBSTEP_RECRUIT_01 = 21,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_RECRUIT_02", Value=22)]
            GUIDESUBSTEP_RECRUIT_02 = 22,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_RECRUIT_03", Value=23)]
            GUIDESUBSTEP_RECRUIT_03 = 23,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_RECRUIT_04", Value=24)]
            GUIDESUBSTEP_RECRUIT_04 = 24,
            
            /// <summary>
            /// PVE_201 to PVE_209 fill 31 to 39. Nine entries is the most that a block starting at
            /// one can hold before it reaches the next ten.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_201", Value=31)]
            GUIDESUBSTEP_PVE_201 = 31,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_202", Value=32)]
            GUIDESUBSTEP_PVE_202 = 32,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_203", Value=33)]
            GUIDESUBSTEP_PVE_203 = 33,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_204", Value=34)]
            GUIDESUBSTEP_PVE_204 = 34,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_205", Value=35)]
            GUIDESUBSTEP_PVE_205 = 35,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_206", Value=36)]
            GUIDESUBSTEP_PVE_206 = 36,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_207", Value=37)]
            GUIDESUBSTEP_PVE_207 = 37,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_208", Value=38)]
            GUIDESUBSTEP_PVE_208 = 38,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_209", Value=39)]
            GUIDESUBSTEP_PVE_209 = 39,
            
            /// <summary>
            /// TIANMING_01 to _08 take 41 to 48. Every value up to 127 encodes as a single varint
            /// byte, so 48 is written as 0x30.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_TIANMING_01", Value=41)]
            GUIDESUBSTEP_TIANMING_01 = 41,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_TIANMING_02", Value=42)]
            GUIDESUBSTEP_TIANMING_02 = 42,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_TIANMING_03", Value=43)]
            GUIDESUBSTEP_TIANMING_03 = 43,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_TIANMING_04", Value=44)]
            GUIDESUBSTEP_TIANMING_04 = 44,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_TIANMING_05", Value=45)]
            GUIDESUBSTEP_TIANMING_05 = 45,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_TIANMING_06", Value=46)]
            GUIDESUBSTEP_TIANMING_06 = 46,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_TIANMING_07", Value=47)]
            GUIDESUBSTEP_TIANMING_07 = 47,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_TIANMING_08", Value=48)]
            GUIDESUBSTEP_TIANMING_08 = 48,
            
            /// <summary>
            /// TASK_01 to _04 take 51 to 54. C# accepts two members with the same value, and two
            /// such names cannot be told apart once written as a number, so a new member's value
            /// has to be checked against every block.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_TASK_01", Value=51)]
            GUIDESUBSTEP_TASK_01 = 51,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_TASK_02", Value=52)]
            GUIDESUBSTEP_TASK_02 = 52,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_TASK_03", Value=53)]
            GUIDESUBSTEP_TASK_03 = 53,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_TASK_04", Value=54)]
            GUIDESUBSTEP_TASK_04 = 54,
            
            /// <summary>
            /// HERO_RECRUIT_01 to _04 take 61 to 64. They are distinct from RECRUIT_01 to _04 at 21
            /// to 24, even though the suffixes overlap.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_HERO_RECRUIT_01", Value=61)]
            GUIDESUBSTEP_HERO_RECRUIT_01 = 61,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_HERO_RECRUIT_02", Value=62)]
            GUIDESUBSTEP_HERO_RECRUIT_02 = 62,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_HERO_RECRUIT_03", Value=63)]
            GUIDESUBSTEP_HERO_RECRUIT_03 = 63,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_HERO_RECRUIT_04", Value=64)]
            GUIDESUBSTEP_HERO_RECRUIT_04 = 64,
            
            /// <summary>
            /// HERO_STAR_01 to _06 take 71 to 76. ToString on any of them returns the C# member
            /// name, which matches the ProtoEnum Name text exactly here and in every other entry.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_HERO_STAR_01", Value=71)]
            GUIDESUBSTEP_HERO_STAR_01 = 71,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_HERO_STAR_02", Value=72)]
            GUIDESUBSTEP_HERO_STAR_02 = 72,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_HERO_STAR_03", Value=73)]
            GUIDESUBSTEP_HERO_STAR_03 = 73,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_HERO_STAR_04", Value=74)]
            GUIDESUBSTEP_HERO_STAR_04 = 74,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_HERO_STAR_05", Value=75)]
            GUIDESUBSTEP_HERO_STAR_05 = 75,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_HERO_STAR_06", Value=76)]
            GUIDESUBSTEP_HERO_STAR_06 = 76,
            
            /// <summary>
            /// ARTIFACT_01 to _04 take 81 to 84, and the block stops short of 90, where the next
            /// group starts.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_ARTIFACT_01", Value=81)]
            GUIDESUBSTEP_ARTIFACT_01 = 81,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_ARTIFACT_02", Value=82)]
            GUIDESUBSTEP_ARTIFACT_02 = 82,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_ARTIFACT_03", Value=83)]
            GUIDESUBSTEP_ARTIFACT_03 = 83,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_ARTIFACT_04", Value=84)]
            GUIDESUBSTEP_ARTIFACT_04 = 84,
            
            /// <summary>
            /// ARTIFACT_WEAR departs from the plus-one start: its ten entries run from 90 to 99, so
            /// _01 is 90 and _10 is 99. The last digit of each value is therefore one less than the
            /// suffix, unlike the blocks around it, and the block ends just before SKILL_LEVEL_01
            /// at 101.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_ARTIFACT_WEAR_01", Value=90)]
            GUIDESUBSTEP_ARTIFACT_WEAR_01 = 90,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_ARTIFACT_WEAR_02", Value=91)]
            GUIDESUBSTEP_ARTIFACT_WEAR_02 = 91,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_ARTIFACT_WEAR_03", Value=92)]
            GUIDESUBSTEP_ARTIFACT_WEAR_03 = 92,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_ARTIFACT_WEAR_04", Value=93)]
            GUIDESUBSTEP_ARTIFACT_WEAR_04 = 93,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_ARTIFACT_WEAR_05", Value=94)]
            GUIDESUBSTEP_ARTIFACT_WEAR_05 = 94,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_ARTIFACT_WEAR_06", Value=95)]
            GUIDESUBSTEP_ARTIFACT_WEAR_06 = 95,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_ARTIFACT_WEAR_07", Value=96)]
            GUIDESUBSTEP_ARTIFACT_WEAR_07 = 96,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_ARTIFACT_WEAR_08", Value=97)]
            GUIDESUBSTEP_ARTIFACT_WEAR_08 = 97,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_ARTIFACT_WEAR_09", Value=98)]
            GUIDESUBSTEP_ARTIFACT_WEAR_09 = 98,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_ARTIFACT_WEAR_10", Value=99)]
            GUIDESUBSTEP_ARTIFACT_WEAR_10 = 99,
            
            /// <summary>
            /// SKILL_LEVEL_01 to _06 take 101 to 106, the first block with three-digit values.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_SKILL_LEVEL_01", Value=101)]
            GUIDESUBSTEP_SKILL_LEVEL_01 = 101,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_SKILL_LEVEL_02", Value=102)]
            GUIDESUBSTEP_SKILL_LEVEL_02 = 102,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_SKILL_LEVEL_03", Value=103)]
            GUIDESUBSTEP_SKILL_LEVEL_03 = 103,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_SKILL_LEVEL_04", Value=104)]
            GUIDESUBSTEP_SKILL_LEVEL_04 = 104,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_SKILL_LEVEL_05", Value=105)]
            GUIDESUBSTEP_SKILL_LEVEL_05 = 105,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_SKILL_LEVEL_06", Value=106)]
            GUIDESUBSTEP_SKILL_LEVEL_06 = 106,
            
            /// <summary>
            /// DAYTASK_01 to _04 take 111 to 114. Further DAYTASK entries, with suffixes 11 to 14
            /// and 21 to 24, sit much later at 341 to 354.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_DAYTASK_01", Value=111)]
            GUIDESUBSTEP_DAYTASK_01 = 111,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_DAYTASK_02", Value=112)]
            GUIDESUBSTEP_DAYTASK_02 = 112,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_DAYTASK_03", Value=113)]
            GUIDESUBSTEP_DAYTASK_03 = 113,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_DAYTASK_04", Value=114)]
            GUIDESUBSTEP_DAYTASK_04 = 114,
            
            /// <summary>
            /// ARENA_01 to _08 take 121 to 128, across the one-byte varint limit: ARENA_07 = 127
            /// encodes as 0x7F, while ARENA_08 = 128 needs 0x80 0x01.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_ARENA_01", Value=121)]
            GUIDESUBSTEP_ARENA_01 = 121,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_ARENA_02", Value=122)]
            GUIDESUBSTEP_ARENA_02 = 122,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_ARENA_03", Value=123)]
            GUIDESUBSTEP_ARENA_03 = 123,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_ARENA_04", Value=124)]
            GUIDESUBSTEP_ARENA_04 = 124,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_ARENA_05", Value=125)]
            GUIDESUBSTEP_ARENA_05 = 125,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_ARENA_06", Value=126)]
            GUIDESUBSTEP_ARENA_06 = 126,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_ARENA_07", Value=127)]
            GUIDESUBSTEP_ARENA_07 = 127,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_ARENA_08", Value=128)]
            GUIDESUBSTEP_ARENA_08 = 128,
            
            /// <summary>
            /// PVE_801 to PVE_809 take 131 to 139, so numeric order does not follow the digits in
            /// the PVE names: these come before PVE_301 at 291. Value 131 encodes as 0x83 0x01.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_801", Value=131)]
            GUIDESUBSTEP_PVE_801 = 131,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_802", Value=132)]
            GUIDESUBSTEP_PVE_802 = 132,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_803", Value=133)]
            GUIDESUBSTEP_PVE_803 = 133,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_804", Value=134)]
            GUIDESUBSTEP_PVE_804 = 134,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_805", Value=135)]
            GUIDESUBSTEP_PVE_805 = 135,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_806", Value=136)]
            GUIDESUBSTEP_PVE_806 = 136,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_807", Value=137)]
            GUIDESUBSTEP_PVE_807 = 137,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_808", Value=138)]
            GUIDESUBSTEP_PVE_808 = 138,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_809", Value=139)]
            GUIDESUBSTEP_PVE_809 = 139,
            
            /// <summary>
            /// AC_PVE01 to 06 take 141 to 146. Unlike the PVE_ names, these have no underscore
            /// before their digits, so matching on a name prefix has to allow for both forms.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_AC_PVE01", Value=141)]
            GUIDESUBSTEP_AC_PVE01 = 141,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_AC_PVE02", Value=142)]
            GUIDESUBSTEP_AC_PVE02 = 142,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_AC_PVE03", Value=143)]
            GUIDESUBSTEP_AC_PVE03 = 143,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_AC_PVE04", Value=144)]
            GUIDESUBSTEP_AC_PVE04 = 144,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_AC_PVE05", Value=145)]
            GUIDESUBSTEP_AC_PVE05 = 145,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_AC_PVE06", Value=146)]
            GUIDESUBSTEP_AC_PVE06 = 146,
            
            /// <summary>
            /// ARMY01 to 04 take 151 to 154. Each ProtoEnum attribute repeats its member's name and
            /// number, so a change to a member should be mirrored in its attribute.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_ARMY01", Value=151)]
            GUIDESUBSTEP_ARMY01 = 151,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_ARMY02", Value=152)]
            GUIDESUBSTEP_ARMY02 = 152,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_ARMY03", Value=153)]
            GUIDESUBSTEP_ARMY03 = 153,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_ARMY04", Value=154)]
            GUIDESUBSTEP_ARMY04 = 154,
            
            /// <summary>
            /// CAMP01 to 05 take 161 to 165. CAMP_MINE and CAMP_GRAIN further down are separate
            /// blocks with values of their own.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_CAMP01", Value=161)]
            GUIDESUBSTEP_CAMP01 = 161,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_CAMP02", Value=162)]
            GUIDESUBSTEP_CAMP02 = 162,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_CAMP03", Value=163)]
            GUIDESUBSTEP_CAMP03 = 163,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_CAMP04", Value=164)]
            GUIDESUBSTEP_CAMP04 = 164,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_CAMP05", Value=165)]
            GUIDESUBSTEP_CAMP05 = 165,
            
            /// <summary>
            /// HERO_LEVEL_01 to _06 take 171 to 176. The enum has the default int base type, so its
            /// values encode under the same varint rules as the int properties above.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_HERO_LEVEL_01", Value=171)]
            GUIDESUBSTEP_HERO_LEVEL_01 = 171,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_HERO_LEVEL_02", Value=172)]
            GUIDESUBSTEP_HERO_LEVEL_02 = 172,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_HERO_LEVEL_03", Value=173)]
            GUIDESUBSTEP_HERO_LEVEL_03 = 173,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_HERO_LEVEL_04", Value=174)]
            GUIDESUBSTEP_HERO_LEVEL_04 = 174,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_HERO_LEVEL_05", Value=175)]
            GUIDESUBSTEP_HERO_LEVEL_05 = 175,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_HERO_LEVEL_06", Value=176)]
            GUIDESUBSTEP_HERO_LEVEL_06 = 176,
            
            /// <summary>
            /// CAMP_MINE01 to 07 take 181 to 187. MINE_GEM01 to 07 later use the same suffixes with
            /// the values 401 to 407.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_CAMP_MINE01", Value=181)]
            GUIDESUBSTEP_CAMP_MINE01 = 181,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_CAMP_MINE02", Value=182)]
            GUIDESUBSTEP_CAMP_MINE02 = 182,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_CAMP_MINE03", Value=183)]
            GUIDESUBSTEP_CAMP_MINE03 = 183,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_CAMP_MINE04", Value=184)]
            GUIDESUBSTEP_CAMP_MINE04 = 184,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_CAMP_MINE05", Value=185)]
            GUIDESUBSTEP_CAMP_MINE05 = 185,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_CAMP_MINE06", Value=186)]
            GUIDESUBSTEP_CAMP_MINE06 = 186,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_CAMP_MINE07", Value=187)]
            GUIDESUBSTEP_CAMP_MINE07 = 187,
            
            /// <summary>
            /// CAMP_GRAIN01 to 05 take 191 to 195, the last block below 200.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_CAMP_GRAIN01", Value=191)]
            GUIDESUBSTEP_CAMP_GRAIN01 = 191,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_CAMP_GRAIN02", Value=192)]
            GUIDESUBSTEP_CAMP_GRAIN02 = 192,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_CAMP_GRAIN03", Value=193)]
            GUIDESUBSTEP_CAMP_GRAIN03 = 193,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_CAMP_GRAIN04", Value=194)]
            GUIDESUBSTEP_CAMP_GRAIN04 = 194,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_CAMP_GRAIN05", Value=195)]
            GUIDESUBSTEP_CAMP_GRAIN05 = 195,
            
            /// <summary>
            /// GETSTAR_01 to _05 take 201 to 205, and 201 encodes as 0xC9 0x01.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_GETSTAR_01", Value=201)]
            GUIDESUBSTEP_GETSTAR_01 = 201,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_GETSTAR_02", Value=202)]
            GUIDESUBSTEP_GETSTAR_02 = 202,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_GETSTAR_03", Value=203)]
            GUIDESUBSTEP_GETSTAR_03 = 203,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_GETSTAR_04", Value=204)]
            GUIDESUBSTEP_GETSTAR_04 = 204,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_GETSTAR_05", Value=205)]
            GUIDESUBSTEP_GETSTAR_05 = 205,
            
            /// <summary>
            /// INLAY_01 to _09 take 211 to 219, a full nine-entry block.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_INLAY_01", Value=211)]
            GUIDESUBSTEP_INLAY_01 = 211,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_INLAY_02", Value=212)]
            GUIDESUBSTEP_INLAY_02 = 212,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_INLAY_03", Value=213)]
            GUIDESUBSTEP_INLAY_03 = 213,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_INLAY_04", Value=214)]
            GUIDESUBSTEP_INLAY_04 = 214,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_INLAY_05", Value=215)]
            GUIDESUBSTEP_INLAY_05 = 215,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_INLAY_06", Value=216)]
            GUIDESUBSTEP_INLAY_06 = 216,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_INLAY_07", Value=217)]
            GUIDESUBSTEP_INLAY_07 = 217,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_INLAY_08", Value=218)]
            GUIDESUBSTEP_INLAY_08 = 218,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_INLAY_09", Value=219)]
            GUIDESUBSTEP_INLAY_09 = 219,
            
            /// <summary>
            /// TRIALS_01 to _05 take 221 to 225, leaving 226 to 230 unnamed.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_TRIALS_01", Value=221)]
            GUIDESUBSTEP_TRIALS_01 = 221,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_TRIALS_02", Value=222)]
            GUIDESUBSTEP_TRIALS_02 = 222,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_TRIALS_03", Value=223)]
            GUIDESUBSTEP_TRIALS_03 = 223,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_TRIALS_04", Value=224)]
            GUIDESUBSTEP_TRIALS_04 = 224,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_TRIALS_05", Value=225)]
            GUIDESUBSTEP_TRIALS_05 = 225,
            
            /// <summary>
            /// TOP_ARENA_01 to _08 take 231 to 238, a block of its own, separate from ARENA at 121
            /// to 128.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_TOP_ARENA_01", Value=231)]
            GUIDESUBSTEP_TOP_ARENA_01 = 231,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_TOP_ARENA_02", Value=232)]
            GUIDESUBSTEP_TOP_ARENA_02 = 232,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_TOP_ARENA_03", Value=233)]
            GUIDESUBSTEP_TOP_ARENA_03 = 233,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_TOP_ARENA_04", Value=234)]
            GUIDESUBSTEP_TOP_ARENA_04 = 234,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_TOP_ARENA_05", Value=235)]
            GUIDESUBSTEP_TOP_ARENA_05 = 235,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_TOP_ARENA_06", Value=236)]
            GUIDESUBSTEP_TOP_ARENA_06 = 236,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_TOP_ARENA_07", Value=237)]
            GUIDESUBSTEP_TOP_ARENA_07 = 237,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_TOP_ARENA_08", Value=238)]
            GUIDESUBSTEP_TOP_ARENA_08 = 238,
            
            /// <summary>
            /// FRIEND_01 to _06 take 241 to 246.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_FRIEND_01", Value=241)]
            GUIDESUBSTEP_FRIEND_01 = 241,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_FRIEND_02", Value=242)]
            GUIDESUBSTEP_FRIEND_02 = 242,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_FRIEND_03", Value=243)]
            GUIDESUBSTEP_FRIEND_03 = 243,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_FRIEND_04", Value=244)]
            GUIDESUBSTEP_FRIEND_04 = 244,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_FRIEND_05", Value=245)]
            GUIDESUBSTEP_FRIEND_05 = 245,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_FRIEND_06", Value=246)]
            GUIDESUBSTEP_FRIEND_06 = 246,
            
            /// <summary>
            /// ACTIVE_GIFT01 to 05 take 251 to 255. The value 255 still fits in two varint bytes,
            /// 0xFF 0x01, as does every value in this enum.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_ACTIVE_GIFT01", Value=251)]
            GUIDESUBSTEP_ACTIVE_GIFT01 = 251,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_ACTIVE_GIFT02", Value=252)]
            GUIDESUBSTEP_ACTIVE_GIFT02 = 252,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_ACTIVE_GIFT03", Value=253)]
            GUIDESUBSTEP_ACTIVE_GIFT03 = 253,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_ACTIVE_GIFT04", Value=254)]
            GUIDESUBSTEP_ACTIVE_GIFT04 = 254,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_ACTIVE_GIFT05", Value=255)]
            GUIDESUBSTEP_ACTIVE_GIFT05 = 255,
            
            /// <summary>
            /// TALENT_GET_01 to _05 take 261 to 265, separate from TALENT_01 to _08 at 271 to 278.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_TALENT_GET_01", Value=261)]
            GUIDESUBSTEP_TALENT_GET_01 = 261,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_TALENT_GET_02", Value=262)]
            GUIDESUBSTEP_TALENT_GET_02 = 262,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_TALENT_GET_03", Value=263)]
            GUIDESUBSTEP_TALENT_GET_03 = 263,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_TALENT_GET_04", Value=264)]
            GUIDESUBSTEP_TALENT_GET_04 = 264,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_TALENT_GET_05", Value=265)]
            GUIDESUBSTEP_TALENT_GET_05 = 265,
            
            /// <summary>
            /// TALENT_01 to _08 take 271 to 278, eight entries that leave only 279 free in this
            /// block.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_TALENT_01", Value=271)]
            GUIDESUBSTEP_TALENT_01 = 271,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_TALENT_02", Value=272)]
            GUIDESUBSTEP_TALENT_02 = 272,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_TALENT_03", Value=273)]
            GUIDESUBSTEP_TALENT_03 = 273,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_TALENT_04", Value=274)]
            GUIDESUBSTEP_TALENT_04 = 274,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_TALENT_05", Value=275)]
            GUIDESUBSTEP_TALENT_05 = 275,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_TALENT_06", Value=276)]
            GUIDESUBSTEP_TALENT_06 = 276,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_TALENT_07", Value=277)]
            GUIDESUBSTEP_TALENT_07 = 277,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_TALENT_08", Value=278)]
            GUIDESUBSTEP_TALENT_08 = 278,
            
            /// <summary>
            /// SHENQI_01 to _05 take 281 to 285.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_SHENQI_01", Value=281)]
            GUIDESUBSTEP_SHENQI_01 = 281,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_SHENQI_02", Value=282)]
            GUIDESUBSTEP_SHENQI_02 = 282,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_SHENQI_03", Value=283)]
            GUIDESUBSTEP_SHENQI_03 = 283,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_SHENQI_04", Value=284)]
            GUIDESUBSTEP_SHENQI_04 = 284,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_SHENQI_05", Value=285)]
            GUIDESUBSTEP_SHENQI_05 = 285,
            
            /// <summary>
            /// PVE_301 to PVE_308 take 291 to 298. The last digit of each value matches its name,
            /// but the tens follow the block's position in the list, not the 3 in the name.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_301", Value=291)]
            GUIDESUBSTEP_PVE_301 = 291,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_302", Value=292)]
            GUIDESUBSTEP_PVE_302 = 292,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_303", Value=293)]
            GUIDESUBSTEP_PVE_303 = 293,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_304", Value=294)]
            GUIDESUBSTEP_PVE_304 = 294,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_305", Value=295)]
            GUIDESUBSTEP_PVE_305 = 295,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_306", Value=296)]
            GUIDESUBSTEP_PVE_306 = 296,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_307", Value=297)]
            GUIDESUBSTEP_PVE_307 = 297,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_308", Value=298)]
            GUIDESUBSTEP_PVE_308 = 298,
            
            /// <summary>
            /// PVE_401 to PVE_408 take 301 to 308. The number in the name cannot be turned into the
            /// value by any fixed offset across the PVE groups, so a value has to be looked up
            /// through its member.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_401", Value=301)]
            GUIDESUBSTEP_PVE_401 = 301,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_402", Value=302)]
            GUIDESUBSTEP_PVE_402 = 302,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_403", Value=303)]
            GUIDESUBSTEP_PVE_403 = 303,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_404", Value=304)]
            GUIDESUBSTEP_PVE_404 = 304,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_405", Value=305)]
            GUIDESUBSTEP_PVE_405 = 305,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_406", Value=306)]
            GUIDESUBSTEP_PVE_406 = 306,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_407", Value=307)]
            GUIDESUBSTEP_PVE_407 = 307,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_408", Value=308)]
            GUIDESUBSTEP_PVE_408 = 308,
            
            /// <summary>
            /// PVE_501 to PVE_508 take 311 to 318.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_501", Value=311)]
            GUIDESUBSTEP_PVE_501 = 311,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_502", Value=312)]
            GUIDESUBSTEP_PVE_502 = 312,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_503", Value=313)]
            GUIDESUBSTEP_PVE_503 = 313,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_504", Value=314)]
            GUIDESUBSTEP_PVE_504 = 314,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_505", Value=315)]
            GUIDESUBSTEP_PVE_505 = 315,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_506", Value=316)]
            GUIDESUBSTEP_PVE_506 = 316,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_507", Value=317)]
            GUIDESUBSTEP_PVE_507 = 317,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_508", Value=318)]
            GUIDESUBSTEP_PVE_508 = 318,
            
            /// <summary>
            /// PVE_601 to PVE_608 take 321 to 328.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_601", Value=321)]
            GUIDESUBSTEP_PVE_601 = 321,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_602", Value=322)]
            GUIDESUBSTEP_PVE_602 = 322,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_603", Value=323)]
            GUIDESUBSTEP_PVE_603 = 323,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_604", Value=324)]
            GUIDESUBSTEP_PVE_604 = 324,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_605", Value=325)]
            GUIDESUBSTEP_PVE_605 = 325,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_606", Value=326)]
            GUIDESUBSTEP_PVE_606 = 326,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_607", Value=327)]
            GUIDESUBSTEP_PVE_607 = 327,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_608", Value=328)]
            GUIDESUBSTEP_PVE_608 = 328,
            
            /// <summary>
            /// PVE_701 to PVE_708 take 331 to 338, the last of the consecutive PVE blocks.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_701", Value=331)]
            GUIDESUBSTEP_PVE_701 = 331,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_702", Value=332)]
            GUIDESUBSTEP_PVE_702 = 332,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_703", Value=333)]
            GUIDESUBSTEP_PVE_703 = 333,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_704", Value=334)]
            GUIDESUBSTEP_PVE_704 = 334,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_705", Value=335)]
            GUIDESUBSTEP_PVE_705 = 335,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_706", Value=336)]
            GUIDESUBSTEP_PVE_706 = 336,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_707", Value=337)]
            GUIDESUBSTEP_PVE_707 = 337,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_708", Value=338)]
            GUIDESUBSTEP_PVE_708 = 338,
            
            /// <summary>
            /// DAYTASK_11 to _14 take 341 to 344, apart from DAYTASK_01 to _04 at 111 to 114. The
            /// value 341 encodes as 0xD5 0x02.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_DAYTASK_11", Value=341)]
            GUIDESUBSTEP_DAYTASK_11 = 341,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_DAYTASK_12", Value=342)]
            GUIDESUBSTEP_DAYTASK_12 = 342,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_DAYTASK_13", Value=343)]
            GUIDESUBSTEP_DAYTASK_13 = 343,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_DAYTASK_14", Value=344)]
            GUIDESUBSTEP_DAYTASK_14 = 344,
            
            /// <summary>
            /// DAYTASK_21 to _24 start a new block at 351 instead of continuing from 344.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_DAYTASK_21", Value=351)]
            GUIDESUBSTEP_DAYTASK_21 = 351,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_DAYTASK_22", Value=352)]
            GUIDESUBSTEP_DAYTASK_22 = 352,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_DAYTASK_23", Value=353)]
            GUIDESUBSTEP_DAYTASK_23 = 353,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_DAYTASK_24", Value=354)]
            GUIDESUBSTEP_DAYTASK_24 = 354,
            
            /// <summary>
            /// PVE_901 to PVE_908 take 361 to 368. They come after the two DAYTASK blocks, not
            /// after PVE_801 at 131.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_901", Value=361)]
            GUIDESUBSTEP_PVE_901 = 361,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_902", Value=362)]
            GUIDESUBSTEP_PVE_902 = 362,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_903", Value=363)]
            GUIDESUBSTEP_PVE_903 = 363,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_904", Value=364)]
            GUIDESUBSTEP_PVE_904 = 364,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_905", Value=365)]
            GUIDESUBSTEP_PVE_905 = 365,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_906", Value=366)]
            GUIDESUBSTEP_PVE_906 = 366,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_907", Value=367)]
            GUIDESUBSTEP_PVE_907 = 367,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_PVE_908", Value=368)]
            GUIDESUBSTEP_PVE_908 = 368,
            
            /// <summary>
            /// TEAM_BATTLE01 to 05 take 371 to 375.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_TEAM_BATTLE01", Value=371)]
            GUIDESUBSTEP_TEAM_BATTLE01 = 371,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_TEAM_BATTLE02", Value=372)]
            GUIDESUBSTEP_TEAM_BATTLE02 = 372,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_TEAM_BATTLE03", Value=373)]
            GUIDESUBSTEP_TEAM_BATTLE03 = 373,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_TEAM_BATTLE04", Value=374)]
            GUIDESUBSTEP_TEAM_BATTLE04 = 374,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_TEAM_BATTLE05", Value=375)]
            GUIDESUBSTEP_TEAM_BATTLE05 = 375,
            
            /// <summary>
            /// OFFICIAL01 to 05 take 381 to 385. Attribute spacing varies from entry to entry here,
            /// which C# ignores.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_OFFICIAL01", Value=381)]
            GUIDESUBSTEP_OFFICIAL01 = 381,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_OFFICIAL02", Value=382)]
            GUIDESUBSTEP_OFFICIAL02 = 382,

            [global::ProtoBuf.ProtoEnum(Name = @"GUIDESUBSTEP_OFFICIAL03", Value = 383)]
            GUIDESUBSTEP_OFFICIAL03 = 383,
            
            [global::ProtoBuf.ProtoEnum(Name = @"GUIDESUBSTEP_OFFICIAL04", Value = 384)]
            GUIDESUBSTEP_OFFICIAL04 = 384,
            [global::ProtoBuf.ProtoEnum(Name = @"GUIDESUBSTEP_OFFICIAL05", Value = 385)]
            GUIDESUBSTEP_OFFICIAL05 = 385,
            /// <summary>
            /// ARMS01 to 06 take 391 to 396, and 391 encodes as 0x87 0x03.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_ARMS01", Value=391)]
            GUIDESUBSTEP_ARMS01 = 391,

            [global::ProtoBuf.ProtoEnum(Name = @"GUIDESUBSTEP_ARMS02", Value = 392)]
            GUIDESUBSTEP_ARMS02 =392,
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_ARMS03", Value=393)]
            GUIDESUBSTEP_ARMS03 = 393,
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_ARMS04", Value=394)]
            GUIDESUBSTEP_ARMS04 = 394,
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_ARMS05", Value=395)]
            GUIDESUBSTEP_ARMS05 = 395,

            [global::ProtoBuf.ProtoEnum(Name = @"GUIDESUBSTEP_ARMS06", Value = 396)]
            GUIDESUBSTEP_ARMS06 = 396,
            /// <summary>
            /// MINE_GEM01 to 07 take 401 to 407.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_MINE_GEM01", Value=401)]
            GUIDESUBSTEP_MINE_GEM01 = 401,

            [global::ProtoBuf.ProtoEnum(Name = @"GUIDESUBSTEP_MINE_GEM02", Value = 402)]
            GUIDESUBSTEP_MINE_GEM02 = 402,

            [global::ProtoBuf.ProtoEnum(Name = @"GUIDESUBSTEP_MINE_GEM03", Value = 403)]
            GUIDESUBSTEP_MINE_GEM03 = 403,
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_MINE_GEM04", Value=404)]
            GUIDESUBSTEP_MINE_GEM04 = 404,
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_MINE_GEM05", Value=405)]
            GUIDESUBSTEP_MINE_GEM05 = 405,
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_MINE_GEM06", Value=406)]
            GUIDESUBSTEP_MINE_GEM06 = 406,
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_MINE_GEM07", Value=407)]
            GUIDESUBSTEP_MINE_GEM07 = 407,
            /// <summary>
            /// ARTIFACT_STAR_01 to _09 take 411 to 419, the third ARTIFACT block after ARTIFACT at
            /// 81 to 84 and ARTIFACT_WEAR at 90 to 99.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_ARTIFACT_STAR_01", Value=411)]
            GUIDESUBSTEP_ARTIFACT_STAR_01 = 411,
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_ARTIFACT_STAR_02", Value=412)]
            GUIDESUBSTEP_ARTIFACT_STAR_02 = 412,
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_ARTIFACT_STAR_03", Value=413)]
            GUIDESUBSTEP_ARTIFACT_STAR_03 = 413,
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_ARTIFACT_STAR_04", Value=414)]
            GUIDESUBSTEP_ARTIFACT_STAR_04 = 414,
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_ARTIFACT_STAR_05", Value=415)]
            GUIDESUBSTEP_ARTIFACT_STAR_05 = 415,
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_ARTIFACT_STAR_06", Value=416)]
            GUIDESUBSTEP_ARTIFACT_STAR_06 = 416,
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_ARTIFACT_STAR_07", Value=417)]
            GUIDESUBSTEP_ARTIFACT_STAR_07 = 417,
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_ARTIFACT_STAR_08", Value=418)]
            GUIDESUBSTEP_ARTIFACT_STAR_08 = 418,
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_ARTIFACT_STAR_09", Value=419)]
            GUIDESUBSTEP_ARTIFACT_STAR_09 = 419,


            /// <summary>
            /// TREASURE_01 to _09 take 421 to 429, and 421 encodes as 0xA5 0x03.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_TREASURE_01", Value=421)]
            GUIDESUBSTEP_TREASURE_01 = 421,

            [global::ProtoBuf.ProtoEnum(Name = @"GUIDESUBSTEP_TREASURE_02", Value = 422)]
            GUIDESUBSTEP_TREASURE_02 = 422,

            [global::ProtoBuf.ProtoEnum(Name = @"GUIDESUBSTEP_TREASURE_03", Value = 423)]
            GUIDESUBSTEP_TREASURE_03 = 423,
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_TREASURE_04", Value=424)]
            GUIDESUBSTEP_TREASURE_04 = 424,
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_TREASURE_05", Value=425)]
            GUIDESUBSTEP_TREASURE_05 = 425,
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_TREASURE_06", Value=426)]
            GUIDESUBSTEP_TREASURE_06 = 426,
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_TREASURE_07", Value=427)]
            GUIDESUBSTEP_TREASURE_07 = 427,
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_TREASURE_08", Value=428)]
            GUIDESUBSTEP_TREASURE_08 = 428,
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_TREASURE_09", Value=429)]
            GUIDESUBSTEP_TREASURE_09 = 429,
            /// <summary>
            /// TRAVEL_01 to _05 take 431 to 435. No member uses 436 to 450, so the next block jumps
            /// to 451.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_TRAVEL_01", Value=431)]
            GUIDESUBSTEP_TRAVEL_01 = 431,
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_TRAVEL_02", Value=432)]
            GUIDESUBSTEP_TRAVEL_02 = 432,
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_TRAVEL_03", Value=433)]
            GUIDESUBSTEP_TRAVEL_03 = 433,
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_TRAVEL_04", Value=434)]
            GUIDESUBSTEP_TRAVEL_04 = 434,
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_TRAVEL_05", Value=435)]
            GUIDESUBSTEP_TRAVEL_05 = 435,


     
            /// <summary>
            /// HOME_01 to HOME_12 take 451 to 462. This is the only block that runs on into the
            /// next ten, with HOME_10 at 460.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = @"GUIDESUBSTEP_HOME_01", Value =451)]
            GUIDESUBSTEP_HOME_01 = 451,

            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_HOME_02", Value=452)]
            GUIDESUBSTEP_HOME_02 = 452,

            [global::ProtoBuf.ProtoEnum(Name = @"GUIDESUBSTEP_HOME_03", Value = 453)]
            GUIDESUBSTEP_HOME_03 = 453,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_HOME_04", Value=454)]
            GUIDESUBSTEP_HOME_04 = 454,

            [global::ProtoBuf.ProtoEnum(Name = @"GUIDESUBSTEP_HOME_05", Value = 455)]
            GUIDESUBSTEP_HOME_05 = 455,
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_HOME_06", Value=456)]
            GUIDESUBSTEP_HOME_06 = 456,
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_HOME_07", Value=457)]
            GUIDESUBSTEP_HOME_07 = 457,
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_HOME_08", Value=458)]
            GUIDESUBSTEP_HOME_08 = 458,
            [global::ProtoBuf.ProtoEnum(Name=@"GUIDESUBSTEP_HOME_09", Value=459)]
            GUIDESUBSTEP_HOME_09 = 459,

            /// <summary>
            /// HOME_10 to _12 carry on from HOME_09 with no gap, taking 460 to 462.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = @"GUIDESUBSTEP_HOME_10", Value = 460)]
            GUIDESUBSTEP_HOME_10 = 460,
    [global::ProtoBuf.ProtoEnum(Name = @"GUIDESUBSTEP_HOME_11", Value = 461)]
            GUIDESUBSTEP_HOME_11 = 461,
    /// <summary>
    /// HOME_12 = 462 is the largest value in the enum and encodes as 0xCE 0x03. A new member needs
    /// an unused number, and numbers above 462 stay clear of every listed block.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"GUIDESUBSTEP_HOME_12", Value = 462)]
            GUIDESUBSTEP_HOME_12 = 462,

        }
  
    }
    
}
