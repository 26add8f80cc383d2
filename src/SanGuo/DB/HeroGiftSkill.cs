/*
 * Holds one gift-skill row bound to protobuf-net tags 1 to 14: identifying and level integers, an
 * Awake integer, three IDCount lists, a Fight value and several display strings. Ten members are
 * required scalars and are written on every save. The four lists have no setter and are filled in
 * place, so a reader always sees non-null lists. Unknown tags survive a read-write cycle through
 * the extension object.
 */
namespace SanGuo.DB {
    using System;
    using System.Collections.Generic;
    using ProtoBuf;
    
    
    [Serializable()]
    [ProtoContract(Name="HeroGiftSkill")]
    public class HeroGiftSkill : IExtensible {
        
        /// <summary>
        /// ID and GiftSkillID sit under tags 1 and 2. This type does not link rows that share a
        /// GiftSkillID, nor check that SkillLevel rises between them.
        /// </summary>
        private int _ID;
        
        private int _GiftSkillID;
        
        private int _SkillLevel;
        
        /// <summary>
        /// Awake is an int, not a bool, so any value a stream holds, such as 2, is kept as-is
        /// rather than collapsed to true.
        /// </summary>
        private int _Awake;
        
        /// <summary>
        /// Value, Percent and BasePercent share their names and element type with the lists in
        /// HeroFetters. Here they are separate instances under their own tags, 5 to 7.
        /// </summary>
        private readonly List<IDCount> _Value = new List<IDCount>();
        
        private readonly List<IDCount> _Percent = new List<IDCount>();
        
        private readonly List<IDCount> _BasePercent = new List<IDCount>();
        
        private int _SkillID;
        
        private int _Fight;
        
        private string _SkillDesc;
        
        /// <summary>
        /// Effect and ShowEffect are string lists placed between required scalars. protobuf-net
        /// writes members by ascending tag, so Effect entries under tag 11 come before ShowTime
        /// under tag 12 in the output.
        /// </summary>
        private readonly List<string> _Effect = new List<string>();
        
        private string _ShowTime;
        
        private readonly List<string> _ShowEffect = new List<string>();
        
        private string _LvShow;
        
        private IExtension extensionObject;
        
        [ProtoMember(1, IsRequired=true, Name="ID", DataFormat=DataFormat.TwosComplement)]
        public int ID {
            get {
                return this._ID;
            }
            set {
                this._ID = value;
            }
        }
        
        [ProtoMember(2, IsRequired=true, Name="GiftSkillID", DataFormat=DataFormat.TwosComplement)]
        public int GiftSkillID {
            get {
                return this._GiftSkillID;
            }
            set {
                this._GiftSkillID = value;
            }
        }
        
        [ProtoMember(3, IsRequired=true, Name="SkillLevel", DataFormat=DataFormat.TwosComplement)]
        public int SkillLevel {
            get {
                return this._SkillLevel;
            }
            set {
                this._SkillLevel = value;
            }
        }
        
        [ProtoMember(4, IsRequired=true, Name="Awake", DataFormat=DataFormat.TwosComplement)]
        public int Awake {
            get {
                return this._Awake;
            }
            set {
                this._Awake = value;
            }
        }
        
        [ProtoMember(5, Name="Value", DataFormat=DataFormat.Default)]
        public List<IDCount> Value {
            get {
                return this._Value;
            }
        }
        
        [ProtoMember(6, Name="Percent", DataFormat=DataFormat.Default)]
        public List<IDCount> Percent {
            get {
                return this._Percent;
            }
        }
        
        [ProtoMember(7, Name="BasePercent", DataFormat=DataFormat.Default)]
        public List<IDCount> BasePercent {
            get {
                return this._BasePercent;
            }
        }
        
        /// <summary>
        /// SkillID under tag 8 is a different member from GiftSkillID under tag 2; reading one
        /// never fills the other.
        /// </summary>
        [ProtoMember(8, IsRequired=true, Name="SkillID", DataFormat=DataFormat.TwosComplement)]
        public int SkillID {
            get {
                return this._SkillID;
            }
            set {
                this._SkillID = value;
            }
        }
        
        [ProtoMember(9, IsRequired=true, Name="Fight", DataFormat=DataFormat.TwosComplement)]
        public int Fight {
            get {
                return this._Fight;
            }
            set {
                this._Fight = value;
            }
        }
        
        [ProtoMember(10, IsRequired=true, Name="SkillDesc", DataFormat=DataFormat.Default)]
        public string SkillDesc {
            get {
                return this._SkillDesc;
            }
            set {
                this._SkillDesc = value;
            }
        }
        
        [ProtoMember(11, Name="Effect", DataFormat=DataFormat.Default)]
        public List<string> Effect {
            get {
                return this._Effect;
            }
        }
        
        /// <summary>
        /// ShowTime and LvShow are strings rather than numbers, so their contents are not parsed or
        /// range-checked here.
        /// </summary>
        [ProtoMember(12, IsRequired=true, Name="ShowTime", DataFormat=DataFormat.Default)]
        public string ShowTime {
            get {
                return this._ShowTime;
            }
            set {
                this._ShowTime = value;
            }
        }
        
        [ProtoMember(13, Name="ShowEffect", DataFormat=DataFormat.Default)]
        public List<string> ShowEffect {
            get {
                return this._ShowEffect;
            }
        }
        
        [ProtoMember(14, IsRequired=true, Name="LvShow", DataFormat=DataFormat.Default)]
        public string LvShow {
            get {
                return this._LvShow;
            }
            set {
                this._LvShow = value;
            }
        }
        
        /// <summary>
        /// Returns the per-instance store, created on first request when createIfMissing is true.
        /// Separate HeroGiftSkill objects never share it.
        /// </summary>
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
