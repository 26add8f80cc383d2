/*
 * Defines one row of the ranked arena table for protobuf-net. Thirteen required scalar fields
 * describe a division: its identity, names, type codes, promotion and drop-out counts, and reward
 * mode. Four repeated fields then hold open times, open dates, and win and lose rewards. Fields
 * are matched by tags 1 to 17, and fields under unknown tags are kept in the extension object. The
 * class stores values only: it does not follow UpgradeArenaID to another row or check counts
 * against Capacity.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SanGuo.DB
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PeakArena")]
    public class PeakArena : global::ProtoBuf.IExtensible
    {
        private int _ID;
        /// <summary>
        /// All thirteen scalar fields, tags 1 to 13, are IsRequired, so each one is written even
        /// when zero. TwosComplement stores them as plain varints, so any negative value takes ten
        /// bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private int _Formattype;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Formattype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Formattype
        {
            get { return _Formattype; }
            set { _Formattype = value; }
        }

        private string _Name;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private int _Divisiontype;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Divisiontype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Divisiontype
        {
            get { return _Divisiontype; }
            set { _Divisiontype = value; }
        }

        private string _Name1;
        /// <summary>
        /// Name1 is a separate text field under its own tag 5; it is neither derived from Name nor
        /// a replacement for it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Name1", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Name1
        {
            get { return _Name1; }
            set { _Name1 = value; }
        }

        private int _CorrespondingDivision;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"CorrespondingDivision", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int CorrespondingDivision
        {
            get { return _CorrespondingDivision; }
            set { _CorrespondingDivision = value; }
        }

        private int _UpgradeArenaID;
        /// <summary>
        /// A plain int with no link enforced here, so a value that matches no row's ID is stored
        /// and written like any other.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"UpgradeArenaID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int UpgradeArenaID
        {
            get { return _UpgradeArenaID; }
            set { _UpgradeArenaID = value; }
        }

        private int _Awardnumber;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"Awardnumber", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Awardnumber
        {
            get { return _Awardnumber; }
            set { _Awardnumber = value; }
        }

        private int _MaximumSelection;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"MaximumSelection", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int MaximumSelection
        {
            get { return _MaximumSelection; }
            set { _MaximumSelection = value; }
        }

        private int _Capacity;
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"Capacity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Capacity
        {
            get { return _Capacity; }
            set { _Capacity = value; }
        }

        private int _UpgradeNum;
        /// <summary>
        /// UpgradeNum, OutNum and Capacity are independent ints. Nothing here checks that
        /// UpgradeNum plus OutNum stays within Capacity, or that any of them is non-negative.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"UpgradeNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int UpgradeNum
        {
            get { return _UpgradeNum; }
            set { _UpgradeNum = value; }
        }

        private int _OutNum;
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"OutNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int OutNum
        {
            get { return _OutNum; }
            set { _OutNum = value; }
        }

        private int _Rewardmode;
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"Rewardmode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Rewardmode
        {
            get { return _Rewardmode; }
            set { _Rewardmode = value; }
        }


        /// <summary>
        /// These list objects are created with the row and never replaced, so the properties never
        /// return null. Deserialization adds entries to them, and an empty list writes no entries.
        /// </summary>
        private readonly global::System.Collections.Generic.List<IDCount> _OpenTime = new global::System.Collections.Generic.List<IDCount>();
        /// <summary>
        /// DataFormat.Default writes each IDCount as a length-prefixed nested message under tag 14,
        /// one per element, so list order is kept on the wire and when the row is read back.
        /// </summary>
        [global::ProtoBuf.ProtoMember(14, Name = @"OpenTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<IDCount> OpenTime
        {
            get { return _OpenTime; }
        }

        private readonly global::System.Collections.Generic.List<int> _OpenDate = new global::System.Collections.Generic.List<int>();
        /// <summary>
        /// Bare integers are written unpacked, as one tagged varint per element. No length ties
        /// this list to OpenTime.
        /// </summary>
        [global::ProtoBuf.ProtoMember(15, Name = @"OpenDate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> OpenDate
        {
            get { return _OpenDate; }
        }
  

        private readonly global::System.Collections.Generic.List<IDCount> _WinRewards = new global::System.Collections.Generic.List<IDCount>();
        /// <summary>
        /// WinRewards and LoseRewards are written the same way as OpenTime, under tags 16 and 17.
        /// An outcome with no rewards is an empty list, not null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, Name = @"WinRewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<IDCount> WinRewards
        {
            get { return _WinRewards; }
        }
  

        private readonly global::System.Collections.Generic.List<IDCount> _LoseRewards = new global::System.Collections.Generic.List<IDCount>();
        [global::ProtoBuf.ProtoMember(17, Name = @"LoseRewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<IDCount> LoseRewards
        {
            get { return _LoseRewards; }
        }
        /// <summary>
        /// Keeps fields under tags other than 1 to 17, so rewriting a row does not drop them. It is
        /// created only when first needed.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
