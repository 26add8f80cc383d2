/*
 * Maps one row of the hero experience table onto six required integer members, tagged 1 to 6 for
 * protobuf-net. Every member is read and written on its own, and the type does no calculation or
 * validation. A Level, Exp or RecycleExp of any int value, negatives included, round-trips
 * unchanged.
 */
namespace SanGuo.DB {
    using ProtoBuf;
    using System;
    
    
    [Serializable()]
    [ProtoContract(Name="HeroExp")]
    public class HeroExp : IExtensible {
        
        private int _ExpID;
        
        private int _ExpIndex;
        
        private int _Level;
        
        private int _BaseRoleLv;
        
        /// <summary>
        /// Exp and RecycleExp are plain stored ints. Nothing here derives one from the other or
        /// from Level.
        /// </summary>
        private int _Exp;
        
        private int _RecycleExp;
        
        private IExtension extensionObject;
        
        /// <summary>
        /// Because every member is required, a new HeroExp serializes all six fields as zeros. Each
        /// zero still costs a one-byte tag plus a one-byte varint, so each field takes two bytes.
        /// </summary>
        [ProtoMember(1, IsRequired=true, Name="ExpID", DataFormat=DataFormat.TwosComplement)]
        public int ExpID {
            get {
                return this._ExpID;
            }
            set {
                this._ExpID = value;
            }
        }
        
        [ProtoMember(2, IsRequired=true, Name="ExpIndex", DataFormat=DataFormat.TwosComplement)]
        public int ExpIndex {
            get {
                return this._ExpIndex;
            }
            set {
                this._ExpIndex = value;
            }
        }
        
        [ProtoMember(3, IsRequired=true, Name="Level", DataFormat=DataFormat.TwosComplement)]
        public int Level {
            get {
                return this._Level;
            }
            set {
                this._Level = value;
            }
        }
        
        [ProtoMember(4, IsRequired=true, Name="BaseRoleLv", DataFormat=DataFormat.TwosComplement)]
        public int BaseRoleLv {
            get {
                return this._BaseRoleLv;
            }
            set {
                this._BaseRoleLv = value;
            }
        }
        
        [ProtoMember(5, IsRequired=true, Name="Exp", DataFormat=DataFormat.TwosComplement)]
        public int Exp {
            get {
                return this._Exp;
            }
            set {
                this._Exp = value;
            }
        }
        
        [ProtoMember(6, IsRequired=true, Name="RecycleExp", DataFormat=DataFormat.TwosComplement)]
        public int RecycleExp {
            get {
                return this._RecycleExp;
            }
            set {
                this._RecycleExp = value;
            }
        }
        
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
