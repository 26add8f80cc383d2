/*
 * Defines four protobuf-net message types that the game loads as guild configuration rows: log
 * text entries, per-level guild numbers, per-position member rules and a join threshold. Each
 * class keeps a private field behind a plain get/set property, and the ProtoMember attribute on
 * that property maps it to a wire field number. Serialization and deserialization go through
 * protobuf-net's reflection over these attributes, so the classes themselves hold no logic and
 * need no particular call order. Every class also implements IExtensible, so fields the class does
 * not declare are kept per instance instead of being lost.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace SanGuo.DB
{
    /// <summary>GuildLog</summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GuildLog")]
    public class GuildLog : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Backing fields default to zero or null until the serializer or a caller sets them, and a
        /// deserialized message replaces them only for fields present in the data.
        /// </summary>
        private int _ID;
        /// <summary>
        /// The number 1 is the field's identity on the wire, and the Name is not; renumbering a
        /// member makes existing data load into the wrong property. IsRequired makes protobuf-net
        /// write the field even when it holds zero. TwosComplement writes it as a plain varint, so
        /// an ID of 5 encodes as tag byte 0x08 ((1 &lt;&lt; 3) | 0) followed by 0x05, while any
        /// negative value takes ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        /// <summary>
        /// Key is kept as a string, so this class does no conversion between it and the EnumKeys
        /// values declared below.
        /// </summary>
        private string _Key;
        /// <summary>
        /// DataFormat.Default for a string means a length-prefixed UTF-8 value under wire type 2.
        /// With tag 2 the key byte is (2 &lt;&lt; 3) | 2 = 0x12.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"Key", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Key
        {
            get { return _Key; }
            set { _Key = value; }
        }

        private string _Language;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"Language", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Language
        {
            get { return _Language; }
            set { _Language = value; }
        }

        /// <summary>
        /// Content is an ordinary string with no formatting or placeholder handling in this class.
        /// Whatever the caller stores is written unchanged.
        /// </summary>
        private string _Content;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"Content", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Content
        {
            get { return _Content; }
            set { _Content = value; }
        }

        /// <summary>
        /// Nested enum serialized by name and value through ProtoEnum. The attribute Values repeat
        /// the C# values, so the two must be kept equal when members are added.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name = @"EnumKeys")]
        public enum EnumKeys
        {
            /// <summary>
            /// Numbering starts at 1, so an EnumKeys variable left at its default of 0 holds no
            /// named member and will not match any of these keys.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = @"GUILDLOG_JOIN", Value = 1)]
            GUILDLOG_JOIN = 1,
            [global::ProtoBuf.ProtoEnum(Name = @"GUILDLOG_EXIT", Value = 2)]
            GUILDLOG_EXIT = 2,
            [global::ProtoBuf.ProtoEnum(Name = @"GUILDLOG_COINDONATE", Value = 3)]
            GUILDLOG_COINDONATE = 3,
            [global::ProtoBuf.ProtoEnum(Name = @"GUILDLOG_GOLDDONATE", Value = 4)]
            GUILDLOG_GOLDDONATE = 4,
            [global::ProtoBuf.ProtoEnum(Name = @"GUILDLOG_POSITIONUP", Value = 5)]
            GUILDLOG_POSITIONUP = 5,
            [global::ProtoBuf.ProtoEnum(Name = @"GUILDLOG_GUILDLVUP", Value = 6)]
            GUILDLOG_GUILDLVUP = 6,
            [global::ProtoBuf.ProtoEnum(Name = @"GUILDLOG_GUILDFLAGUP", Value = 7)]
            GUILDLOG_GUILDFLAGUP = 7,
            [global::ProtoBuf.ProtoEnum(Name = @"GUILDLOG_EXPADD", Value = 8)]
            GUILDLOG_EXPADD = 8,
            [global::ProtoBuf.ProtoEnum(Name = @"GUILDLOG_FUNDADD", Value = 9)]
            GUILDLOG_FUNDADD = 9,
            [global::ProtoBuf.ProtoEnum(Name = @"GUILDLOG_HEADCHANGE", Value = 10)]
            GUILDLOG_HEADCHANGE = 10,
            [global::ProtoBuf.ProtoEnum(Name = @"GUILDLOG_CHAPTERGETITEM", Value = 11)]
            GUILDLOG_CHAPTERGETITEM = 11,
            [global::ProtoBuf.ProtoEnum(Name = @"GUILDLOG_BOSSGETITEM", Value = 12)]
            GUILDLOG_BOSSGETITEM = 12,
            [global::ProtoBuf.ProtoEnum(Name = @"GUILDLOG_KILLBOSSPLAYER", Value = 13)]
            GUILDLOG_KILLBOSSPLAYER = 13,
            [global::ProtoBuf.ProtoEnum(Name = @"GUILDLOG_KICKOUT", Value = 14)]
            GUILDLOG_KICKOUT = 14,
            /// <summary>
            /// The member name and its ProtoEnum Name are spelled as shown, and that spelling is
            /// what appears in the contract.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = @"GUILDLOG_DEVIDEITEM", Value = 15)]
            GUILDLOG_DEVIDEITEM = 15,
        }

        /// <summary>
        /// Holds unknown fields that protobuf-net met while reading a message, so they are written
        /// back out on reserialization. It stays null until something asks for it with
        /// createIfMissing set.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Implemented explicitly, so it is reachable only through an IExtensible reference and not
        /// as a public method of GuildLog.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // Passing the field by ref lets the library create the extension storage lazily and
            // store it back into this instance on first use.
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// One row of per-level guild numbers. Apart from BossDrop, every member is a required int32
    /// varint in tag order 1 to 24. Tag numbers, not declaration order, decide wire layout, so new
    /// members need unused numbers.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GuildLv")]
    public class GuildLv : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// With tag 1 and varint wire type, a Lv of 3 encodes as bytes 0x08 0x03. A Lv of 300 needs
        /// two value bytes, 0xAC 0x02.
        /// </summary>
        private int _Lv;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Lv
        {
            get { return _Lv; }
            set { _Lv = value; }
        }

        private int _GuildExp;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"GuildExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int GuildExp
        {
            get { return _GuildExp; }
            set { _GuildExp = value; }
        }

        private int _MaxMember;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"MaxMember", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int MaxMember
        {
            get { return _MaxMember; }
            set { _MaxMember = value; }
        }

        private int _DonateCoinCost;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"DonateCoinCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int DonateCoinCost
        {
            get { return _DonateCoinCost; }
            set { _DonateCoinCost = value; }
        }

        private int _DonateCoinExploit;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"DonateCoinExploit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int DonateCoinExploit
        {
            get { return _DonateCoinExploit; }
            set { _DonateCoinExploit = value; }
        }

        private int _DonateCoinGuildExp;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"DonateCoinGuildExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int DonateCoinGuildExp
        {
            get { return _DonateCoinGuildExp; }
            set { _DonateCoinGuildExp = value; }
        }

        private int _DonateGoldCost;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"DonateGoldCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int DonateGoldCost
        {
            get { return _DonateGoldCost; }
            set { _DonateGoldCost = value; }
        }

        private int _DonateGoldExploit;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"DonateGoldExploit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int DonateGoldExploit
        {
            get { return _DonateGoldExploit; }
            set { _DonateGoldExploit = value; }
        }

        private int _DonateGoldGuildExp;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"DonateGoldGuildExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int DonateGoldGuildExp
        {
            get { return _DonateGoldGuildExp; }
            set { _DonateGoldGuildExp = value; }
        }

        private int _DonateCoinFund;
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"DonateCoinFund", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int DonateCoinFund
        {
            get { return _DonateCoinFund; }
            set { _DonateCoinFund = value; }
        }

        private int _DonateGoldFund;
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"DonateGoldFund", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int DonateGoldFund
        {
            get { return _DonateGoldFund; }
            set { _DonateGoldFund = value; }
        }

        private int _BossEnergyMax;
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name = @"BossEnergyMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int BossEnergyMax
        {
            get { return _BossEnergyMax; }
            set { _BossEnergyMax = value; }
        }

        /// <summary>
        /// The list is created once and the property has no setter. protobuf-net therefore fills
        /// this same instance during deserialization, adding each decoded IDCount item to it.
        /// Deserializing into an object that already holds items leaves the old items in place and
        /// appends the new ones.
        /// </summary>
        private readonly global::System.Collections.Generic.List<IDCount> _BossDrop = new global::System.Collections.Generic.List<IDCount>();
        /// <summary>
        /// This is a repeated field without IsRequired, so an empty list writes nothing. Each item
        /// is written as its own length-delimited entry under key (13 &lt;&lt; 3) | 2 = 0x6A.
        /// </summary>
        [global::ProtoBuf.ProtoMember(13, Name = @"BossDrop", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<IDCount> BossDrop
        {
            get { return _BossDrop; }
        }

        private int _BossFightSet;
        [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name = @"BossFightSet", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int BossFightSet
        {
            get { return _BossFightSet; }
            set { _BossFightSet = value; }
        }

        private int _BossPosition;
        [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name = @"BossPosition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int BossPosition
        {
            get { return _BossPosition; }
            set { _BossPosition = value; }
        }

        /// <summary>
        /// Tags 16 and above no longer fit a one-byte field key. For tag 16, (16 &lt;&lt; 3) | 0 =
        /// 128 is written as the varint 0x80 0x01, so every member from here on costs one extra
        /// byte per message.
        /// </summary>
        private int _KillGuildExp;
        [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name = @"KillGuildExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int KillGuildExp
        {
            get { return _KillGuildExp; }
            set { _KillGuildExp = value; }
        }

        private int _KillBossAddFund;
        [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name = @"KillBossAddFund", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int KillBossAddFund
        {
            get { return _KillBossAddFund; }
            set { _KillBossAddFund = value; }
        }

        /// <summary>
        /// The paired Coin and Gold members follow one tag layout: tags 18 to 20 hold the coin
        /// cost, exploit and energy, and tags 21 to 23 hold the gold set in the same order. Tags 4
        /// to 11 pair the donation values the same way, but the two Fund members sit together at 10
        /// and 11.
        /// </summary>
        private int _BossCoinCost;
        [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name = @"BossCoinCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int BossCoinCost
        {
            get { return _BossCoinCost; }
            set { _BossCoinCost = value; }
        }

        private int _BossCoinExploit;
        [global::ProtoBuf.ProtoMember(19, IsRequired = true, Name = @"BossCoinExploit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int BossCoinExploit
        {
            get { return _BossCoinExploit; }
            set { _BossCoinExploit = value; }
        }

        private int _BossCoinEnergy;
        [global::ProtoBuf.ProtoMember(20, IsRequired = true, Name = @"BossCoinEnergy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int BossCoinEnergy
        {
            get { return _BossCoinEnergy; }
            set { _BossCoinEnergy = value; }
        }

        private int _BossGoldCost;
        [global::ProtoBuf.ProtoMember(21, IsRequired = true, Name = @"BossGoldCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int BossGoldCost
        {
            get { return _BossGoldCost; }
            set { _BossGoldCost = value; }
        }

        private int _BossGoldExploit;
        [global::ProtoBuf.ProtoMember(22, IsRequired = true, Name = @"BossGoldExploit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int BossGoldExploit
        {
            get { return _BossGoldExploit; }
            set { _BossGoldExploit = value; }
        }

        private int _BossGoldEnergy;
        [global::ProtoBuf.ProtoMember(23, IsRequired = true, Name = @"BossGoldEnergy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int BossGoldEnergy
        {
            get { return _BossGoldEnergy; }
            set { _BossGoldEnergy = value; }
        }

        /// <summary>
        /// The highest tag in the class, with key (24 &lt;&lt; 3) | 0 = 192, encoded as 0xC0 0x01.
        /// Like every required int here, a value of 0 is still written.
        /// </summary>
        private int _BossBattleCostGold;
        [global::ProtoBuf.ProtoMember(24, IsRequired = true, Name = @"BossBattleCostGold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int BossBattleCostGold
        {
            get { return _BossBattleCostGold; }
            set { _BossBattleCostGold = value; }
        }

        /// <summary>
        /// Each class keeps its own extension storage, so unknown fields are tracked per instance
        /// and never shared between rows.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// One row of rules for a guild position. All ten members are required int32 varints except
    /// PositionName, which is a length-prefixed string under tag 2.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GuildMember")]
    public class GuildMember : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// GuildPosition is a plain int with no link in this class to any enum. Range checks, if
        /// any, fall to the code that reads it.
        /// </summary>
        private int _GuildPosition;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"GuildPosition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int GuildPosition
        {
            get { return _GuildPosition; }
            set { _GuildPosition = value; }
        }

        private string _PositionName;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"PositionName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string PositionName
        {
            get { return _PositionName; }
            set { _PositionName = value; }
        }

        private int _PositionExp;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"PositionExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int PositionExp
        {
            get { return _PositionExp; }
            set { _PositionExp = value; }
        }

        /// <summary>
        /// ISGuildFight is stored as an int, not a bool, so the wire carries a varint. Any nonzero
        /// value round-trips unchanged rather than being folded to 1.
        /// </summary>
        private int _ISGuildFight;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"ISGuildFight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ISGuildFight
        {
            get { return _ISGuildFight; }
            set { _ISGuildFight = value; }
        }

        private int _GuildDonateCoinNum;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"GuildDonateCoinNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int GuildDonateCoinNum
        {
            get { return _GuildDonateCoinNum; }
            set { _GuildDonateCoinNum = value; }
        }

        /// <summary>
        /// KickCost sits at tag 6 between the donate counts. The tag order therefore differs from
        /// the grouping by meaning, and any change must keep the existing numbers.
        /// </summary>
        private int _KickCost;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"KickCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int KickCost
        {
            get { return _KickCost; }
            set { _KickCost = value; }
        }

        private int _GuildDonateGoldNum;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"GuildDonateGoldNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int GuildDonateGoldNum
        {
            get { return _GuildDonateGoldNum; }
            set { _GuildDonateGoldNum = value; }
        }

        private int _GuildBossCoinNum;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"GuildBossCoinNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int GuildBossCoinNum
        {
            get { return _GuildBossCoinNum; }
            set { _GuildBossCoinNum = value; }
        }

        private int _GuildBossGoldNum;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"GuildBossGoldNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int GuildBossGoldNum
        {
            get { return _GuildBossGoldNum; }
            set { _GuildBossGoldNum = value; }
        }

        /// <summary>
        /// The last declared tag is 10, so the field key still fits one byte: (10 &lt;&lt; 3) | 0 =
        /// 0x50.
        /// </summary>
        private int _GuildBossFightNum;
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"GuildBossFightNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int GuildBossFightNum
        {
            get { return _GuildBossFightNum; }
            set { _GuildBossFightNum = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Contract name and class name share the same spelling, and the Name string is what
    /// protobuf-net uses for this type in generated schemas. It has an ID at tag 1 and the two
    /// threshold members at tags 2 and 3, all required varints.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GuildQualifiction")]
    public class GuildQualifiction : global::ProtoBuf.IExtensible
    {
        private int _ID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private int _PlayerLv;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"PlayerLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int PlayerLv
        {
            get { return _PlayerLv; }
            set { _PlayerLv = value; }
        }

        /// <summary>
        /// PlayerForce is an int32, so thresholds above int.MaxValue (2147483647) cannot be stored.
        /// A negative value written here takes ten bytes on the wire.
        /// </summary>
        private int _PlayerForce;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"PlayerForce", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int PlayerForce
        {
            get { return _PlayerForce; }
            set { _PlayerForce = value; }
        }

        /// <summary>
        /// Same lazy per-instance extension storage as the other three classes. Unknown fields from
        /// newer data are kept here until the object is written again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
