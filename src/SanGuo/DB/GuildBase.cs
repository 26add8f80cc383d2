/*
 * Defines a protobuf-net message with four fields, an int id and three strings. The serializer
 * reads and writes them through their property getters and setters, and each ProtoMember tag fixes
 * the field's number on the wire. A nested enum gives fixed wire numbers to a long set of setting
 * names. The private extension slot lets fields this class does not declare survive a
 * read-then-write round trip. Nothing here runs beyond plain storage, so the contract to keep is
 * the tag and value numbering, which every party reading these bytes must share.
 */
using System;
using ProtoBuf;

namespace SanGuo.DB
{
    /// <summary>
    /// The Name on ProtoContract is the message name protobuf-net uses when it emits a .proto
    /// schema, so renaming the C# class leaves the schema name unchanged. Serializable separately
    /// opts the type into .NET runtime serialization, which works on the private fields rather than
    /// on the annotated properties.
    /// </summary>
    [Serializable, ProtoContract(Name = @"GuildBase")]
    public class GuildBase : IExtensible
    {
        /// <summary>
        /// The ProtoMember attribute is on the property rather than here, so protobuf-net stores
        /// into this field only through the setter when it reads a message.
        /// </summary>
        private int _GuildBaseID;
        /// <summary>
        /// Tag 1 with TwosComplement is written as a plain varint, for example 300 goes out as key
        /// byte 0x08 (tag 1, wire type 0) followed by AC 02. A negative id is sign-extended to 64
        /// bits and always takes ten bytes. Changing DataFormat to ZigZag would change the bytes of
        /// every value and break readers built on the current encoding. IsRequired makes
        /// protobuf-net write the field even at 0, so an id of 0 still appears as 08 00.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"GuildBaseID", DataFormat = DataFormat.TwosComplement)]
        public int GuildBaseID
        {
            get { return _GuildBaseID; }
            // No range check is made, so 0, negatives and duplicate ids across entries are all
            // stored as given.
            set { _GuildBaseID = value; }
        }

        private string _Key;
        /// <summary>
        /// Tag 2 is length-delimited: key byte 0x12, then the UTF-8 byte count as a varint, then
        /// the bytes, so "abc" becomes 12 03 61 62 63. Because of IsRequired, an empty string is
        /// still written as 12 00 rather than left out.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"Key", DataFormat = DataFormat.Default)]
        public string Key
        {
            get { return _Key; }
            // Key is held as free text, not as the EnumKeys type, so the setter accepts any string
            // with no check that it names a known setting.
            set { _Key = value; }
        }

        private string _Value;
        /// <summary>
        /// Tag 3 uses key byte 0x1A and the same length-prefixed UTF-8 layout as Key. Every
        /// setting, numeric or not, travels as text here, so the reader parses it and nothing in
        /// this class enforces a format.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"Value", DataFormat = DataFormat.Default)]
        public string Value
        {
            get { return _Value; }
            // The setter stores the reference unchanged, with no trimming or parsing, so the value
            // read back is exactly what was assigned.
            set { _Value = value; }
        }

        private string _Des;
        /// <summary>
        /// Tag 4 uses key byte 0x22 and carries the description in the same length-prefixed string
        /// form. Tags 1 to 4 must stay as they are, since the wire carries only these numbers and
        /// not the property names.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = @"Des", DataFormat = DataFormat.Default)]
        public string Des
        {
            get { return _Des; }
            // Like the other string properties, this one keeps whatever reference is assigned,
            // null included, with no default applied.
            set { _Des = value; }
        }

        /// <summary>
        /// For each member, the ProtoEnum Value is the number written on the wire as a varint, and
        /// it equals the C# constant on every line. So casting an int to EnumKeys and serializing
        /// it yields the same number. Reordering members in source changes nothing on the wire, but
        /// renumbering one makes stored or exchanged data map to a different setting.
        /// </summary>
        [ProtoContract(Name = @"EnumKeys")]
        public enum EnumKeys
        {
            /// <summary>
            /// Numbering starts at 1, so default(EnumKeys), which is 0, matches none of the named
            /// members.
            /// </summary>
            [ProtoEnum(Name = @"GUILDBASE_CREATGUILDCOST", Value = 1)]
            GUILDBASE_CREATGUILDCOST = 1,
            [ProtoEnum(Name = @"GUILDBASE_OUTGUILDTIMELIMIT", Value = 2)]
            GUILDBASE_OUTGUILDTIMELIMIT = 2,
            [ProtoEnum(Name = @"GUILDBASE_GUILDORIGINALLV", Value = 3)]
            GUILDBASE_GUILDORIGINALLV = 3,
            [ProtoEnum(Name = @"GUILDBASE_GUILDMAXLV", Value = 4)]
            GUILDBASE_GUILDMAXLV = 4,
            [ProtoEnum(Name = @"GUILDBASE_GUILDORIGINALMONEY", Value = 5)]
            GUILDBASE_GUILDORIGINALMONEY = 5,
            [ProtoEnum(Name = @"GUILDBASE_GUILDORIGINALEXP", Value = 6)]
            GUILDBASE_GUILDORIGINALEXP = 6,
            [ProtoEnum(Name = @"GUILDBASE_GUILDBOSSORIGINALLV", Value = 7)]
            GUILDBASE_GUILDBOSSORIGINALLV = 7,
            [ProtoEnum(Name = @"GUILDBASE_GUILDBOSSMAXLV", Value = 8)]
            GUILDBASE_GUILDBOSSMAXLV = 8,
            [ProtoEnum(Name = @"GUILDBASE_BOSSID", Value = 9)]
            GUILDBASE_BOSSID = 9,
            [ProtoEnum(Name = @"GUILDBASE_BOSSNAME", Value = 10)]
            GUILDBASE_BOSSNAME = 10,
            [ProtoEnum(Name = @"GUILDBASE_REJOINTIMELIMIT", Value = 11)]
            GUILDBASE_REJOINTIMELIMIT = 11,
            [ProtoEnum(Name = @"GUILDBASE_ANNOUNCEMENTCOST", Value = 12)]
            GUILDBASE_ANNOUNCEMENTCOST = 12,
            [ProtoEnum(Name = @"GUILDBASE_FLAGORIGINALLV", Value = 13)]
            GUILDBASE_FLAGORIGINALLV = 13,
            [ProtoEnum(Name = @"GUILDBASE_FLAGMAXLV", Value = 14)]
            GUILDBASE_FLAGMAXLV = 14,
            [ProtoEnum(Name = @"GUILDBASE_ORIGINALVALUELV", Value = 15)]
            GUILDBASE_ORIGINALVALUELV = 15,
            [ProtoEnum(Name = @"GUILDBASE_ORIGINALVALUEMAXLV", Value = 16)]
            GUILDBASE_ORIGINALVALUEMAXLV = 16,
            [ProtoEnum(Name = @"GUILDBASE_GUILDDATAREFRESHTIME", Value = 17)]
            GUILDBASE_GUILDDATAREFRESHTIME = 17,
            [ProtoEnum(Name = @"GUILDBASE_MEMBERDATAREFRESHTIME", Value = 18)]
            GUILDBASE_MEMBERDATAREFRESHTIME = 18,
            [ProtoEnum(Name = @"GUILDBASE_CHALLENGETIME", Value = 19)]
            GUILDBASE_CHALLENGETIME = 19,
            /// <summary>
            /// Values run consecutively from 1 to 79, one per setting name. The Name string on each
            /// ProtoEnum repeats the member name and is what appears in a generated schema.
            /// </summary>
            [ProtoEnum(Name = @"GUILDBASE_CREATLEVELNEED", Value = 20)]
            GUILDBASE_CREATLEVELNEED = 20,
            [ProtoEnum(Name = @"GUILDBASE_BOSSFEEDOPENTIME", Value = 21)]
            GUILDBASE_BOSSFEEDOPENTIME = 21,
            [ProtoEnum(Name = @"GUILDBASE_DATARESETTIME", Value = 22)]
            GUILDBASE_DATARESETTIME = 22,
            [ProtoEnum(Name = @"GUILDBASE_GUILDFLAGCOLOUR", Value = 23)]
            GUILDBASE_GUILDFLAGCOLOUR = 23,
            [ProtoEnum(Name = @"GUILDBASE_GUILDFLAGSTYLE", Value = 24)]
            GUILDBASE_GUILDFLAGSTYLE = 24,
            [ProtoEnum(Name = @"GUILDBASE_GUILDFLAGBADGE", Value = 25)]
            GUILDBASE_GUILDFLAGBADGE = 25,
            [ProtoEnum(Name = @"GUILDBASE_HALLLISTNUM", Value = 26)]
            GUILDBASE_HALLLISTNUM = 26,
            [ProtoEnum(Name = @"GUILDBASE_THEREVIEWNUM", Value = 27)]
            GUILDBASE_THEREVIEWNUM = 27,
            [ProtoEnum(Name = @"GUILDBASE_GUILDLOGLISTNUM", Value = 28)]
            GUILDBASE_GUILDLOGLISTNUM = 28,
            [ProtoEnum(Name = @"GUILDBASE_THEOTHERGUILDLISTNUM", Value = 29)]
            GUILDBASE_THEOTHERGUILDLISTNUM = 29,
            [ProtoEnum(Name = @"GUILDBASE_ACTIVELISTNUM", Value = 30)]
            GUILDBASE_ACTIVELISTNUM = 30,
            [ProtoEnum(Name = @"GUILDBASE_NEWBUILDLISTNUM", Value = 31)]
            GUILDBASE_NEWBUILDLISTNUM = 31,
            [ProtoEnum(Name = @"GUILDBASE_NEWBUILDTIME", Value = 32)]
            GUILDBASE_NEWBUILDTIME = 32,
            [ProtoEnum(Name = @"GUILDBASE_ORIGINALPOSITIONLV", Value = 33)]
            GUILDBASE_ORIGINALPOSITIONLV = 33,
            [ProtoEnum(Name = @"GUILDBASE_BOSSSCENEID", Value = 34)]
            GUILDBASE_BOSSSCENEID = 34,
            [ProtoEnum(Name = @"GUILDBASE_CHALLENGESCENEID", Value = 35)]
            GUILDBASE_CHALLENGESCENEID = 35,
            [ProtoEnum(Name = @"GUILDBASE_MAXAPPLYNUM", Value = 36)]
            GUILDBASE_MAXAPPLYNUM = 36,
            [ProtoEnum(Name = @"GUILDBASE_APPLYACTIVETIME", Value = 37)]
            GUILDBASE_APPLYACTIVETIME = 37,
            [ProtoEnum(Name = @"GUILDBASE_DONATEADDVALUE", Value = 38)]
            GUILDBASE_DONATEADDVALUE = 38,
            [ProtoEnum(Name = @"GUILDBASE_FEEDADDVALUE", Value = 39)]
            GUILDBASE_FEEDADDVALUE = 39,
            [ProtoEnum(Name = @"GUILDBASE_EXTRAEXPLOITREBATEVALUE", Value = 40)]
            GUILDBASE_EXTRAEXPLOITREBATEVALUE = 40,
            [ProtoEnum(Name = @"GUILDBASE_TRANSFERTIME", Value = 41)]
            GUILDBASE_TRANSFERTIME = 41,
            [ProtoEnum(Name = @"GUILDBASE_CHANGENAMECOST", Value = 42)]
            GUILDBASE_CHANGENAMECOST = 42,
            [ProtoEnum(Name = @"GUILDBASE_GUILDAPPLYMAXNUM", Value = 43)]
            GUILDBASE_GUILDAPPLYMAXNUM = 43,
            [ProtoEnum(Name = @"GUILDBASE_GUILDNAMEMAXLENGTH", Value = 44)]
            GUILDBASE_GUILDNAMEMAXLENGTH = 44,
            [ProtoEnum(Name = @"GUILDBASE_REFRESHTIME", Value = 45)]
            GUILDBASE_REFRESHTIME = 45,
            [ProtoEnum(Name = @"GUILDBASE_GUILDFLAGBADGECOLOUR", Value = 46)]
            GUILDBASE_GUILDFLAGBADGECOLOUR = 46,
            [ProtoEnum(Name = @"GUILDBASE_KICKOUTMAXNUM", Value = 47)]
            GUILDBASE_KICKOUTMAXNUM = 47,
            [ProtoEnum(Name = @"GUILDBASE_INACTIVETIME", Value = 48)]
            GUILDBASE_INACTIVETIME = 48,
            [ProtoEnum(Name = @"GUILDBASE_KICKOUTPERCENT", Value = 49)]
            GUILDBASE_KICKOUTPERCENT = 49,
            [ProtoEnum(Name = @"GUILDBASE_DONATEREFRESHTIME", Value = 50)]
            GUILDBASE_DONATEREFRESHTIME = 50,
            [ProtoEnum(Name = @"GUILDBASE_DONATEOPENLV", Value = 51)]
            GUILDBASE_DONATEOPENLV = 51,
            [ProtoEnum(Name = @"GUILDBASE_CHALLENGEOPENLV", Value = 52)]
            GUILDBASE_CHALLENGEOPENLV = 52,
            /// <summary>
            /// From this member up to 107, most names share the GUILDBASE_GUILDBATTLE prefix.
            /// Values 74 to 79 and 104 interleave members with other prefixes, so the prefix groups
            /// are not contiguous ranges.
            /// </summary>
            [ProtoEnum(Name = @"GUILDBASE_GUILDBATTLEOPENDAYS", Value = 53)]
            GUILDBASE_GUILDBATTLEOPENDAYS = 53,
            [ProtoEnum(Name = @"GUILDBASE_GUILDBATTLEOPENTIME", Value = 54)]
            GUILDBASE_GUILDBATTLEOPENTIME = 54,
            [ProtoEnum(Name = @"GUILDBASE_GUILDBATTLEENDTIME", Value = 55)]
            GUILDBASE_GUILDBATTLEENDTIME = 55,
            [ProtoEnum(Name = @"GUILDBASE_GUILDBATTLEDEFEATEXPLOIT", Value = 56)]
            GUILDBASE_GUILDBATTLEDEFEATEXPLOIT = 56,
            [ProtoEnum(Name = @"GUILDBASE_GUILDBATTLEEND5KILLEXPLOIT", Value = 57)]
            GUILDBASE_GUILDBATTLEEND5KILLEXPLOIT = 57,
            [ProtoEnum(Name = @"GUILDBASE_GUILDBATTLEEND10KILLEXPLOIT", Value = 58)]
            GUILDBASE_GUILDBATTLEEND10KILLEXPLOIT = 58,
            [ProtoEnum(Name = @"GUILDBASE_GUILDBATTLEGATEDAMAGEEXPLOIT", Value = 59)]
            GUILDBASE_GUILDBATTLEGATEDAMAGEEXPLOIT = 59,
            [ProtoEnum(Name = @"GUILDBASE_GUILDBATTLEGATEBREAKEXPLOIT", Value = 60)]
            GUILDBASE_GUILDBATTLEGATEBREAKEXPLOIT = 60,
            [ProtoEnum(Name = @"GUILDBASE_GUILDBATTLEPUTSHADOWEXPLOIT", Value = 61)]
            GUILDBASE_GUILDBATTLEPUTSHADOWEXPLOIT = 61,
            [ProtoEnum(Name = @"GUILDBASE_GUILDBATTLESTOCKSCORE", Value = 62)]
            GUILDBASE_GUILDBATTLESTOCKSCORE = 62,
            [ProtoEnum(Name = @"GUILDBASE_GUILDBATTLESTABLESCORE", Value = 63)]
            GUILDBASE_GUILDBATTLESTABLESCORE = 63,
            [ProtoEnum(Name = @"GUILDBASE_GUILDBATTLEHALLSCORE", Value = 64)]
            GUILDBASE_GUILDBATTLEHALLSCORE = 64,
            [ProtoEnum(Name = @"GUILDBASE_GUILDBATTLESCOREPERIOD", Value = 65)]
            GUILDBASE_GUILDBATTLESCOREPERIOD = 65,
            [ProtoEnum(Name = @"GUILDBASE_GUILDBATTLEREVIVEPRICE", Value = 66)]
            GUILDBASE_GUILDBATTLEREVIVEPRICE = 66,
            [ProtoEnum(Name = @"GUILDBASE_GUILDBATTLESHADOWPRICE", Value = 67)]
            GUILDBASE_GUILDBATTLESHADOWPRICE = 67,
            [ProtoEnum(Name = @"GUILDBASE_GUILDBATTLEUNLOCKLEVEL", Value = 68)]
            GUILDBASE_GUILDBATTLEUNLOCKLEVEL = 68,
            [ProtoEnum(Name = @"GUILDBASE_GUILDBATTLEDIEDAMAGERATE", Value = 69)]
            GUILDBASE_GUILDBATTLEDIEDAMAGERATE = 69,
            [ProtoEnum(Name = @"GUILDBASE_GUILDBATTLEJOINAWARD", Value = 70)]
            GUILDBASE_GUILDBATTLEJOINAWARD = 70,
            [ProtoEnum(Name = @"GUILDBASE_GUILDBATTLECONQUERGATEAWARD", Value = 71)]
            GUILDBASE_GUILDBATTLECONQUERGATEAWARD = 71,
            [ProtoEnum(Name = @"GUILDBASE_GUILDBATTLEFORECASTTIME", Value = 72)]
            GUILDBASE_GUILDBATTLEFORECASTTIME = 72,
            [ProtoEnum(Name = @"GUILDBASE_GUILDBATTLEWINSCORE", Value = 73)]
            GUILDBASE_GUILDBATTLEWINSCORE = 73,
            [ProtoEnum(Name = @"GUILDBASE_GUILDOFFLINEDAY", Value = 74)]
            GUILDBASE_GUILDOFFLINEDAY = 74,
            [ProtoEnum(Name = @"GUILDBASE_ADJUTANTPRIORITYDAY", Value = 75)]
            GUILDBASE_ADJUTANTPRIORITYDAY = 75,
            [ProtoEnum(Name = @"GUILDBASE_ADJUTANTPRICE", Value = 76)]
            GUILDBASE_ADJUTANTPRICE = 76,
            [ProtoEnum(Name = @"GUILDBASE_MEMBERPRICE", Value = 77)]
            GUILDBASE_MEMBERPRICE = 77,
            [ProtoEnum(Name = @"GUILDBASE_APPLYTIME", Value = 78)]
            GUILDBASE_APPLYTIME = 78,
            /// <summary>
            /// Values step from 79 to 81 here, so no member holds 80. Any new key has to take a
            /// number no existing member uses, because data is matched by number, not by name.
            /// </summary>
            [ProtoEnum(Name = @"GUILDBASE_ADJUTANTNUM", Value = 79)]
            GUILDBASE_ADJUTANTNUM = 79,
            [ProtoEnum(Name = @"GUILDBASE_GUILDBATTLESHADOWMAXNUM", Value = 81)]
            GUILDBASE_GUILDBATTLESHADOWMAXNUM = 81,
            [ProtoEnum(Name = @"GUILDBASE_GUILDBATTLEPERSONALRANKRESOURCEID", Value = 82)]
            GUILDBASE_GUILDBATTLEPERSONALRANKRESOURCEID = 82,
            [ProtoEnum(Name = @"GUILDBASE_GUILDBATTLECOHORTSDAMAGERATE", Value = 83)]
            GUILDBASE_GUILDBATTLECOHORTSDAMAGERATE = 83,
            [ProtoEnum(Name = @"GUILDBASE_GUILDBATTLECOHORTSATTACKPACE", Value = 84)]
            GUILDBASE_GUILDBATTLECOHORTSATTACKPACE = 84,
            [ProtoEnum(Name = @"GUILDBASE_GUILDBATTLESTANDARDNUM", Value = 85)]
            GUILDBASE_GUILDBATTLESTANDARDNUM = 85,
            [ProtoEnum(Name = @"GUILDBASE_GUILDBATTLEINSIDEWARCOUNTDOWN", Value = 86)]
            GUILDBASE_GUILDBATTLEINSIDEWARCOUNTDOWN = 86,
            [ProtoEnum(Name = @"GUILDBASE_GUILDBATTLEJOINREQUIREDLEVEL", Value = 87)]
            GUILDBASE_GUILDBATTLEJOINREQUIREDLEVEL = 87,
            [ProtoEnum(Name = @"GUILDBASE_GUILDBATTLEOPERATIONPACE", Value = 88)]
            GUILDBASE_GUILDBATTLEOPERATIONPACE = 88,
            [ProtoEnum(Name = @"GUILDBASE_GUILDBATTLEDEFEATCD", Value = 89)]
            GUILDBASE_GUILDBATTLEDEFEATCD = 89,
            [ProtoEnum(Name = @"GUILDBASE_GUILDBATTLELEAVECD", Value = 90)]
            GUILDBASE_GUILDBATTLELEAVECD = 90,
            [ProtoEnum(Name = @"GUILDBASE_GUILDBATTLELISTNUM", Value = 91)]
            GUILDBASE_GUILDBATTLELISTNUM = 91,
            [ProtoEnum(Name = @"GUILDBASE_GUILDBATTLEGATEFIGHTPOSITION", Value = 92)]
            GUILDBASE_GUILDBATTLEGATEFIGHTPOSITION = 92,
            [ProtoEnum(Name = @"GUILDBASE_GUILDBATTLEGATEBACKGROUND", Value = 93)]
            GUILDBASE_GUILDBATTLEGATEBACKGROUND = 93,
            [ProtoEnum(Name = @"GUILDBASE_GUILDBATTLECITYBACKGROUND", Value = 94)]
            GUILDBASE_GUILDBATTLECITYBACKGROUND = 94,
            [ProtoEnum(Name = @"GUILDBASE_GUILDBATTLEMINJOINNUM", Value = 95)]
            GUILDBASE_GUILDBATTLEMINJOINNUM = 95,
            [ProtoEnum(Name = @"GUILDBASE_GUILDBATTLEFIRSTDAYRATE", Value = 96)]
            GUILDBASE_GUILDBATTLEFIRSTDAYRATE = 96,
            [ProtoEnum(Name = @"GUILDBASE_GUILDBATTLEFAMEITEMID", Value = 97)]
            GUILDBASE_GUILDBATTLEFAMEITEMID = 97,
            [ProtoEnum(Name = @"GUILDBASE_GUILDBATTLEREFRESHPACE", Value = 98)]
            GUILDBASE_GUILDBATTLEREFRESHPACE = 98,
            [ProtoEnum(Name = @"GUILDBASE_GUILDBATTLEDEFENDFAMEGETPACE", Value = 99)]
            GUILDBASE_GUILDBATTLEDEFENDFAMEGETPACE = 99,
            [ProtoEnum(Name = @"GUILDBASE_GUILDBATTLEDEFENDFAMEGETVALUE", Value = 100)]
            GUILDBASE_GUILDBATTLEDEFENDFAMEGETVALUE = 100,
            [ProtoEnum(Name = @"GUILDBASE_GUILDBATTLECONQUERCITYAWARDREFRESHTIME", Value = 101)]
            GUILDBASE_GUILDBATTLECONQUERCITYAWARDREFRESHTIME = 101,
            [ProtoEnum(Name = @"GUILDBASE_GUILDBATTLERANKLISTNUM", Value = 102)]
            GUILDBASE_GUILDBATTLERANKLISTNUM = 102,
            [ProtoEnum(Name = @"GUILDBASE_GUILDBATTLEEMPTYCITYLEVELADDITION", Value = 103)]
            GUILDBASE_GUILDBATTLEEMPTYCITYLEVELADDITION = 103,
            [ProtoEnum(Name = @"GUILDBASE_MEMBERTIME", Value = 104)]
            GUILDBASE_MEMBERTIME = 104,
            [ProtoEnum(Name = @"GUILDBASE_GUILDBATTLESHADOWITEMID", Value = 105)]
            GUILDBASE_GUILDBATTLESHADOWITEMID = 105,
            [ProtoEnum(Name = @"GUILDBASE_GUILDBATTLERELIVEITEMID", Value = 106)]
            GUILDBASE_GUILDBATTLERELIVEITEMID = 106,
            [ProtoEnum(Name = @"GUILDBASE_GUILDBATTLEFAMEMAX", Value = 107)]
            GUILDBASE_GUILDBATTLEFAMEMAX = 107,
            /// <summary>
            /// Members 108 to 125 mostly carry the GUILDBASE_GUILDDUNGEON prefix, and one more with
            /// that prefix sits at 137. Code that tests for this group by numeric range would miss
            /// that last one.
            /// </summary>
            [ProtoEnum(Name = @"GUILDBASE_GUILDDUNGEONRESETDAY", Value = 108)]
            GUILDBASE_GUILDDUNGEONRESETDAY = 108,
            [ProtoEnum(Name = @"GUILDBASE_GUILDDUNGEONRESETTIME", Value = 109)]
            GUILDBASE_GUILDDUNGEONRESETTIME = 109,
            [ProtoEnum(Name = @"GUILDBASE_GUILDDUNGEONSTARTTIME", Value = 110)]
            GUILDBASE_GUILDDUNGEONSTARTTIME = 110,
            [ProtoEnum(Name = @"GUILDBASE_GUILDDUNGEONENDTIME", Value = 111)]
            GUILDBASE_GUILDDUNGEONENDTIME = 111,
            [ProtoEnum(Name = @"GUILDBASE_GUILDDUNGEONDAILYSPOTTIMES", Value = 112)]
            GUILDBASE_GUILDDUNGEONDAILYSPOTTIMES = 112,
            [ProtoEnum(Name = @"GUILDBASE_GUILDDUNGEONDAILYBOSSTIMES", Value = 113)]
            GUILDBASE_GUILDDUNGEONDAILYBOSSTIMES = 113,
            [ProtoEnum(Name = @"GUILDBASE_GUILDDUNGEONAUTOSTARTDAY", Value = 114)]
            GUILDBASE_GUILDDUNGEONAUTOSTARTDAY = 114,
            [ProtoEnum(Name = @"GUILDBASE_GUILDDUNGEONAUTOSTARTTIME", Value = 115)]
            GUILDBASE_GUILDDUNGEONAUTOSTARTTIME = 115,
            [ProtoEnum(Name = @"GUILDBASE_GUILDDUNGEONCHALLENGERESETTIME", Value = 116)]
            GUILDBASE_GUILDDUNGEONCHALLENGERESETTIME = 116,
            [ProtoEnum(Name = @"GUILDBASE_GUILDBATTLEQUITCD", Value = 117)]
            GUILDBASE_GUILDBATTLEQUITCD = 117,
            [ProtoEnum(Name = @"GUILDBASE_GUILDBATTLEINSIDEHONORPACE", Value = 118)]
            GUILDBASE_GUILDBATTLEINSIDEHONORPACE = 118,
            [ProtoEnum(Name = @"GUILDBASE_GUILDDUNGEONRESETCHANGEGETTIMEHOUR", Value = 119)]
            GUILDBASE_GUILDDUNGEONRESETCHANGEGETTIMEHOUR = 119,
            [ProtoEnum(Name = @"GUILDBASE_GUILDDUNGEONRESETCHANGEGETTIMESECOND", Value = 120)]
            GUILDBASE_GUILDDUNGEONRESETCHANGEGETTIMESECOND = 120,
            [ProtoEnum(Name = @"GUILDBASE_GUILDDUNGEONRESETCHANGEMAXNUM", Value = 121)]
            GUILDBASE_GUILDDUNGEONRESETCHANGEMAXNUM = 121,
            [ProtoEnum(Name = @"GUILDBASE_GUILDDUNGEONQUITCD", Value = 122)]
            GUILDBASE_GUILDDUNGEONQUITCD = 122,
            [ProtoEnum(Name = @"GUILDBASE_GUILDDUNGEONLASTBLOODAWARD", Value = 123)]
            GUILDBASE_GUILDDUNGEONLASTBLOODAWARD = 123,
            [ProtoEnum(Name = @"GUILDBASE_GUILDDUNGEONWINAWARD", Value = 124)]
            GUILDBASE_GUILDDUNGEONWINAWARD = 124,
            [ProtoEnum(Name = @"GUILDBASE_GUILDDUNGEONFAILAWARD", Value = 125)]
            GUILDBASE_GUILDDUNGEONFAILAWARD = 125,
            [ProtoEnum(Name = @"GUILDBASE_GUILDBATTLEMAXCITYNUM", Value = 126)]
            GUILDBASE_GUILDBATTLEMAXCITYNUM = 126,
            [ProtoEnum(Name = @"GUILDBASE_GUILDBATTLEWINDEBUFF", Value = 127)]
            GUILDBASE_GUILDBATTLEWINDEBUFF = 127,
            [ProtoEnum(Name = @"GUILDBASE_GUILDBATTLEWINDEBUFFPROPERTY", Value = 128)]
            GUILDBASE_GUILDBATTLEWINDEBUFFPROPERTY = 128,
            /// <summary>
            /// Members 129 to 136 carry role-related names such as LEADER, ELITE, MEMBER, ADVISER
            /// and MASTER. Each has its own distinct number like every other member.
            /// </summary>
            [ProtoEnum(Name = @"GUILDBASE_GUILDLEADERPOWER", Value = 129)]
            GUILDBASE_GUILDLEADERPOWER = 129,
            [ProtoEnum(Name = @"GUILDBASE_GUILDLEADERASSISTANTPOWER", Value = 130)]
            GUILDBASE_GUILDLEADERASSISTANTPOWER = 130,
            [ProtoEnum(Name = @"GUILDBASE_GUILDELITEPOWER", Value = 131)]
            GUILDBASE_GUILDELITEPOWER = 131,
            [ProtoEnum(Name = @"GUILDBASE_GUILDMEMBERPOWER", Value = 132)]
            GUILDBASE_GUILDMEMBERPOWER = 132,
            [ProtoEnum(Name = @"GUILDBASE_GUILDADVISERMAXNUM", Value = 133)]
            GUILDBASE_GUILDADVISERMAXNUM = 133,
            [ProtoEnum(Name = @"GUILDBASE_MASTERID", Value = 134)]
            GUILDBASE_MASTERID = 134,
            [ProtoEnum(Name = @"GUILDBASE_MASTERASSISTANTID", Value = 135)]
            GUILDBASE_MASTERASSISTANTID = 135,
            [ProtoEnum(Name = @"GUILDBASE_ADVISERID", Value = 136)]
            GUILDBASE_ADVISERID = 136,
            /// <summary>
            /// 137 is the highest value in use, so appending a member above it avoids any clash
            /// with existing numbers.
            /// </summary>
            [ProtoEnum(Name = @"GUILDBASE_GUILDDUNGEONBOSSFIGHTCD", Value = 137)]
            GUILDBASE_GUILDDUNGEONBOSSFIGHTCD = 137,
        }

        /// <summary>
        /// Null until something requests it with createIfMissing set. On read, protobuf-net places
        /// fields with tags this class does not declare, such as a tag 5 from a newer sender, into
        /// this object and writes them back out on serialize.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// The interface is implemented explicitly, so the method is reachable only through an
        /// IExtensible reference and not from the class's public surface. Passing the field by ref
        /// lets Extensible.GetExtensionObject create and store a new extension object in it when
        /// createIfMissing is true. Otherwise the call returns the current, possibly null, value.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
