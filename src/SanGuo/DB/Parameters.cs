/*
 * Defines one row of a general tuning table for protobuf-net: an integer ID, a string Key, a list
 * of integers and a description, plus a nested EnumKeys naming sixty team challenge and TOPCUP
 * settings. A serializer reads and writes the four fields by their tag numbers 1 to 4. Fields
 * under any other tag are kept in the extension object, so they survive a read followed by a
 * write. The class only carries data and does no lookup or checking of its own.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SanGuo.DB
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Parameters")]
    public class Parameters : global::ProtoBuf.IExtensible
    {
        private int _ID;
        /// <summary>
        /// The wire format stores tag numbers, not names, so renumbering a member makes existing
        /// data load into the wrong field or be set aside as unknown. IsRequired makes the ID be
        /// written even when it is zero. TwosComplement writes it as a plain varint, so a negative
        /// ID takes ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private string _Key;
        /// <summary>
        /// Key is typed as a string rather than as EnumKeys, so nothing in this class checks that
        /// it names one of the enum members.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Key", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Key
        {
            get { return _Key; }
            set { _Key = value; }
        }

        /// <summary>
        /// The list is created with the object and never replaced, so Value is never null and an
        /// empty list means the row has no numbers. Deserialization adds to this same list, and a
        /// caller that edits the returned list edits the row.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _Value = new global::System.Collections.Generic.List<int>();
        /// <summary>
        /// Without IsPacked, each number is written as its own tagged entry, and an empty list
        /// writes nothing. Nothing here fixes how many numbers a row holds.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name=@"Value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> Value
        {
            get { return _Value; }
        }
  

        private string _Des;
        /// <summary>
        /// Des takes the last declared tag. A new field needs an unused number, 5 or above, so that
        /// older readers keep it as unknown instead of misreading it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Des", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Des
        {
            get { return _Des; }
            set { _Des = value; }
        }
        /// <summary>
        /// Stays null until protobuf-net first needs a place to keep unrecognised fields.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Implemented explicitly, so it is reachable only through an IExtensible reference. With
        /// createIfMissing false, the helper hands back the current store, which may be null,
        /// without allocating one.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// No member of Parameters has this type. Values run from 1 to 60 with no gaps and no
        /// member for 0, so default(EnumKeys) is an unnamed value. The stored number is what
        /// identifies a member, so existing numbers must stay fixed and new members should continue
        /// from 61.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"EnumKeys")]
        public enum EnumKeys
        {
            [ProtoEnum(Name = "PARAMETERS_TEAMCHALLENGERESETTIME", Value = 1)]
			PARAMETERS_TEAMCHALLENGERESETTIME = 1,
			[ProtoEnum(Name = "PARAMETERS_TEAMCHALLENGEDAILYGETREWARDTIME", Value = 2)]
			PARAMETERS_TEAMCHALLENGEDAILYGETREWARDTIME = 2,
			[ProtoEnum(Name = "PARAMETERS_TEAMCHALLENGEREADYTIME", Value = 3)]
			PARAMETERS_TEAMCHALLENGEREADYTIME = 3,
			[ProtoEnum(Name = "PARAMETERS_TEAMCHALLENGEAVAILABLETIME", Value = 4)]
			PARAMETERS_TEAMCHALLENGEAVAILABLETIME = 4,
			[ProtoEnum(Name = "PARAMETERS_TEAMCHALLENGEMONSTERUNLOCKTIME", Value = 5)]
			PARAMETERS_TEAMCHALLENGEMONSTERUNLOCKTIME = 5,
			[ProtoEnum(Name = "PARAMETERS_FIRSTCHALLENGEREWARD", Value = 6)]
			PARAMETERS_FIRSTCHALLENGEREWARD = 6,
			[ProtoEnum(Name = "PARAMETERS_TEAMCHALLENGEUNLOCKLEVEL", Value = 7)]
			PARAMETERS_TEAMCHALLENGEUNLOCKLEVEL = 7,
			[ProtoEnum(Name = "PARAMETERS_TEAMBLACKTIME", Value = 8)]
			PARAMETERS_TEAMBLACKTIME = 8,
			[ProtoEnum(Name = "PARAMETERS_HALLLISTNUM", Value = 9)]
			PARAMETERS_HALLLISTNUM = 9,
			[ProtoEnum(Name = "PARAMETERS_TEAMCHALLENGEREFRESHCD", Value = 10)]
			PARAMETERS_TEAMCHALLENGEREFRESHCD = 10,
			[ProtoEnum(Name = "PARAMETERS_TEAMCHALLENGEWORLDINVITECD", Value = 11)]
			PARAMETERS_TEAMCHALLENGEWORLDINVITECD = 11,
			[ProtoEnum(Name = "PARAMETERS_TEAMCHALLENGEPRECIOUSGETSTRENGTH", Value = 12)]
			PARAMETERS_TEAMCHALLENGEPRECIOUSGETSTRENGTH = 12,
			[ProtoEnum(Name = "PARAMETERS_TEAMCHALLENGEPRECIOUSGETSTRENGTHRATE", Value = 13)]
			PARAMETERS_TEAMCHALLENGEPRECIOUSGETSTRENGTHRATE = 13,
			[ProtoEnum(Name = "PARAMETERS_TEAMCHALLENGEPRECIOUSGETSTRENGTHITEM", Value = 14)]
			PARAMETERS_TEAMCHALLENGEPRECIOUSGETSTRENGTHITEM = 14,
			[ProtoEnum(Name = "PARAMETERS_TEAMCHALLENGEPRECIOUSGETMAXTIMES", Value = 15)]
			PARAMETERS_TEAMCHALLENGEPRECIOUSGETMAXTIMES = 15,
			/// <summary>
			/// Members 16 to 57 all carry the TOPCUP prefix. The bet costs at 26 to 33 and the bet
			/// rewards at 48 to 55 follow the same order: champion, second, third, eighth, each
			/// with a normal and a superior variant.
			/// </summary>
			[ProtoEnum(Name = "PARAMETERS_TOPCUPWEEKDAY", Value = 16)]
			PARAMETERS_TOPCUPWEEKDAY = 16,
			[ProtoEnum(Name = "PARAMETERS_TOPCUPTIME", Value = 17)]
			PARAMETERS_TOPCUPTIME = 17,
			[ProtoEnum(Name = "PARAMETERS_TOPCUPTYPE", Value = 18)]
			PARAMETERS_TOPCUPTYPE = 18,
			[ProtoEnum(Name = "PARAMETERS_TOPCUPPRETIME", Value = 19)]
			PARAMETERS_TOPCUPPRETIME = 19,
			[ProtoEnum(Name = "PARAMETERS_TOPCUPCHAMPIONTIME", Value = 20)]
			PARAMETERS_TOPCUPCHAMPIONTIME = 20,
			[ProtoEnum(Name = "PARAMETERS_TOPCUPROUNDPERIOD", Value = 21)]
			PARAMETERS_TOPCUPROUNDPERIOD = 21,
			[ProtoEnum(Name = "PARAMETERS_TOPCUPPREFIGHTPERIOD", Value = 22)]
			PARAMETERS_TOPCUPPREFIGHTPERIOD = 22,
			[ProtoEnum(Name = "PARAMETERS_TOPCUPPREWINREWARD", Value = 23)]
			PARAMETERS_TOPCUPPREWINREWARD = 23,
			[ProtoEnum(Name = "PARAMETERS_TOPCUPPRELOSEREWARD", Value = 24)]
			PARAMETERS_TOPCUPPRELOSEREWARD = 24,
			[ProtoEnum(Name = "PARAMETERS_TOPCUPPREROUNDNUM", Value = 25)]
			PARAMETERS_TOPCUPPREROUNDNUM = 25,
			[ProtoEnum(Name = "PARAMETERS_TOPCUPCHAMPIONNORMALBETCOST", Value = 26)]
			PARAMETERS_TOPCUPCHAMPIONNORMALBETCOST = 26,
			[ProtoEnum(Name = "PARAMETERS_TOPCUPCHAMPIONSUPERIORBETCOST", Value = 27)]
			PARAMETERS_TOPCUPCHAMPIONSUPERIORBETCOST = 27,
			[ProtoEnum(Name = "PARAMETERS_TOPCUPSECONDNORMALBETCOST", Value = 28)]
			PARAMETERS_TOPCUPSECONDNORMALBETCOST = 28,
			[ProtoEnum(Name = "PARAMETERS_TOPCUPSECONDSUPERIORBETCOST", Value = 29)]
			PARAMETERS_TOPCUPSECONDSUPERIORBETCOST = 29,
			[ProtoEnum(Name = "PARAMETERS_TOPCUPTHIRDNORMALBETCOST", Value = 30)]
			PARAMETERS_TOPCUPTHIRDNORMALBETCOST = 30,
			[ProtoEnum(Name = "PARAMETERS_TOPCUPTHIRDSUPERIORBETCOST", Value = 31)]
			PARAMETERS_TOPCUPTHIRDSUPERIORBETCOST = 31,
			[ProtoEnum(Name = "PARAMETERS_TOPCUPEIGHTHNORMALBETCOST", Value = 32)]
			PARAMETERS_TOPCUPEIGHTHNORMALBETCOST = 32,
			[ProtoEnum(Name = "PARAMETERS_TOPCUPEIGHTHSUPERIORBETCOST", Value = 33)]
			PARAMETERS_TOPCUPEIGHTHSUPERIORBETCOST = 33,
			[ProtoEnum(Name = "PARAMETERS_TOPCUPEIGHTHBETNUM", Value = 34)]
			PARAMETERS_TOPCUPEIGHTHBETNUM = 34,
			[ProtoEnum(Name = "PARAMETERS_TOPCUPNORMALBETSUCCESSRATE", Value = 35)]
			PARAMETERS_TOPCUPNORMALBETSUCCESSRATE = 35,
			[ProtoEnum(Name = "PARAMETERS_TOPCUPSUPERIORBETSUCCESSRATE", Value = 36)]
			PARAMETERS_TOPCUPSUPERIORBETSUCCESSRATE = 36,
			[ProtoEnum(Name = "PARAMETERS_TOPCUPNORMALBETFAILRATE", Value = 37)]
			PARAMETERS_TOPCUPNORMALBETFAILRATE = 37,
			[ProtoEnum(Name = "PARAMETERS_TOPCUPSUPERIORBETFAILRATE", Value = 38)]
			PARAMETERS_TOPCUPSUPERIORBETFAILRATE = 38,
			[ProtoEnum(Name = "PARAMETERS_TOPCUPCHAMPIONFIGHTPERIOD", Value = 39)]
			PARAMETERS_TOPCUPCHAMPIONFIGHTPERIOD = 39,
			[ProtoEnum(Name = "PARAMETERS_TOPCUPUNLOCKLEVEL", Value = 40)]
			PARAMETERS_TOPCUPUNLOCKLEVEL = 40,
			[ProtoEnum(Name = "PARAMETERS_TOPCUPPRELISTNUM", Value = 41)]
			PARAMETERS_TOPCUPPRELISTNUM = 41,
			[ProtoEnum(Name = "PARAMETERS_TOPCUPMAXJIONNUM", Value = 42)]
			PARAMETERS_TOPCUPMAXJIONNUM = 42,
			[ProtoEnum(Name = "PARAMETERS_TOPCUPEIGHTHRANK", Value = 43)]
			PARAMETERS_TOPCUPEIGHTHRANK = 43,
			[ProtoEnum(Name = "PARAMETERS_TOPCUPCHAMPIONSYNTIME", Value = 44)]
			PARAMETERS_TOPCUPCHAMPIONSYNTIME = 44,
			[ProtoEnum(Name = "PARAMETERS_TOPCUPLEASTPLAYERNUM", Value = 45)]
			PARAMETERS_TOPCUPLEASTPLAYERNUM = 45,
			[ProtoEnum(Name = "PARAMETERS_TOPCUPOPENFAILREWARD", Value = 46)]
			PARAMETERS_TOPCUPOPENFAILREWARD = 46,
			[ProtoEnum(Name = "PARAMETERS_TOPCUPOPENBATTLEGROUND", Value = 47)]
			PARAMETERS_TOPCUPOPENBATTLEGROUND = 47,
			[ProtoEnum(Name = "PARAMETERS_TOPCUPCHAMPIONNORMALBETREWARD", Value = 48)]
			PARAMETERS_TOPCUPCHAMPIONNORMALBETREWARD = 48,
			[ProtoEnum(Name = "PARAMETERS_TOPCUPCHAMPIONSUPERIORBETREWARD", Value = 49)]
			PARAMETERS_TOPCUPCHAMPIONSUPERIORBETREWARD = 49,
			[ProtoEnum(Name = "PARAMETERS_TOPCUPSECONDNORMALBETREWARD", Value = 50)]
			PARAMETERS_TOPCUPSECONDNORMALBETREWARD = 50,
			[ProtoEnum(Name = "PARAMETERS_TOPCUPSECONDSUPERIORBETREWARD", Value = 51)]
			PARAMETERS_TOPCUPSECONDSUPERIORBETREWARD = 51,
			[ProtoEnum(Name = "PARAMETERS_TOPCUPTHIRDNORMALBETREWARD", Value = 52)]
			PARAMETERS_TOPCUPTHIRDNORMALBETREWARD = 52,
			[ProtoEnum(Name = "PARAMETERS_TOPCUPTHIRDSUPERIORBETREWARD", Value = 53)]
			PARAMETERS_TOPCUPTHIRDSUPERIORBETREWARD = 53,
			[ProtoEnum(Name = "PARAMETERS_TOPCUPEIGHTHNORMALBETREWARD", Value = 54)]
			PARAMETERS_TOPCUPEIGHTHNORMALBETREWARD = 54,
			[ProtoEnum(Name = "PARAMETERS_TOPCUPEIGHTHSUPERIORBETREWARD", Value = 55)]
			PARAMETERS_TOPCUPEIGHTHSUPERIORBETREWARD = 55,
			[ProtoEnum(Name = "PARAMETERS_TOPCUPFUNCTIONUNLOCKLEVEL", Value = 56)]
			PARAMETERS_TOPCUPFUNCTIONUNLOCKLEVEL = 56,
			[ProtoEnum(Name = "PARAMETERS_TOPCUPFUNCTIONUNLOCKTIME", Value = 57)]
			PARAMETERS_TOPCUPFUNCTIONUNLOCKTIME = 57,
			/// <summary>
			/// Team challenge settings resume here after the TOPCUP block, so a numeric range of
			/// EnumKeys does not keep each group together.
			/// </summary>
			[ProtoEnum(Name = "PARAMETERS_TEAMCHALLENGEFRIENDSHIPVALUE", Value = 58)]
			PARAMETERS_TEAMCHALLENGEFRIENDSHIPVALUE = 58,
			[ProtoEnum(Name = "PARAMETERS_TEAMCHALLENGEFRIENDSHIPMAXTIMES", Value = 59)]
			PARAMETERS_TEAMCHALLENGEFRIENDSHIPMAXTIMES = 59,
			[ProtoEnum(Name = "PARAMETERS_TEAMCHALLENGEFRIENDSHIPRESETTIME", Value = 60)]
			PARAMETERS_TEAMCHALLENGEFRIENDSHIPRESETTIME = 60
        }
    }
}
