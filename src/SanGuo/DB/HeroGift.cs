/*
 * Stores one gift definition as eight required protobuf-net members: five integers for the gift,
 * its type, need, cost and linked gift-skill number, then three strings. The serializer fills
 * instances through the setters as it meets each tag in the stream. Unknown tags are kept in the
 * extension object for round trips.
 */
namespace SanGuo.DB {
    using ProtoBuf;
    using System;
    
    
    [Serializable()]
    [ProtoContract(Name="HeroGift")]
    public class HeroGift : IExtensible {
        
        private int _GiftID;
        
        private int _GiftType;
        
        private int _Need;
        
        private int _Cost;
        
        /// <summary>
        /// GiftSkillID is only a stored number; this type holds no reference to a HeroGiftSkill
        /// object.
        /// </summary>
        private int _GiftSkillID;
        
        private string _SkillName;
        
        private string _Icon;
        
        private string _Show;
        
        private IExtension extensionObject;
        
        [ProtoMember(1, IsRequired=true, Name="GiftID", DataFormat=DataFormat.TwosComplement)]
        public int GiftID {
            get {
                return this._GiftID;
            }
            set {
                this._GiftID = value;
            }
        }
        
        [ProtoMember(2, IsRequired=true, Name="GiftType", DataFormat=DataFormat.TwosComplement)]
        public int GiftType {
            get {
                return this._GiftType;
            }
            set {
                this._GiftType = value;
            }
        }
        
        [ProtoMember(3, IsRequired=true, Name="Need", DataFormat=DataFormat.TwosComplement)]
        public int Need {
            get {
                return this._Need;
            }
            set {
                this._Need = value;
            }
        }
        
        /// <summary>
        /// Cost is a signed 32-bit value with no range check. A negative cost is accepted and,
        /// under TwosComplement, serialized as a ten-byte varint.
        /// </summary>
        [ProtoMember(4, IsRequired=true, Name="Cost", DataFormat=DataFormat.TwosComplement)]
        public int Cost {
            get {
                return this._Cost;
            }
            set {
                this._Cost = value;
            }
        }
        
        [ProtoMember(5, IsRequired=true, Name="GiftSkillID", DataFormat=DataFormat.TwosComplement)]
        public int GiftSkillID {
            get {
                return this._GiftSkillID;
            }
            set {
                this._GiftSkillID = value;
            }
        }
        
        [ProtoMember(6, IsRequired=true, Name="SkillName", DataFormat=DataFormat.Default)]
        public string SkillName {
            get {
                return this._SkillName;
            }
            set {
                this._SkillName = value;
            }
        }
        
        [ProtoMember(7, IsRequired=true, Name="Icon", DataFormat=DataFormat.Default)]
        public string Icon {
            get {
                return this._Icon;
            }
            set {
                this._Icon = value;
            }
        }
        
        /// <summary>
        /// Show, Icon and SkillName are stored verbatim, with no trimming or validation here, so an
        /// empty string round-trips as empty.
        /// </summary>
        [ProtoMember(8, IsRequired=true, Name="Show", DataFormat=DataFormat.Default)]
        public string Show {
            get {
                return this._Show;
            }
            set {
                this._Show = value;
            }
        }
        
        /// <summary>
        /// Passing createIfMissing as false lets a caller check for kept unknown fields without
        /// allocating storage.
        /// </summary>
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
