/*
 * Holds one row of the hero evolution table as a protobuf-net contract: four required integers,
 * three lists of IDCount entries and a required level threshold, each bound to a fixed tag number.
 * protobuf-net fills the object in two ways: it calls the setters for scalar members and adds to
 * the lists through their getters. Any tags it does not recognise go into the extension object, so
 * they are written back on the next save.
 */
namespace SanGuo.DB {
    using System;
    using System.Collections.Generic;
    using ProtoBuf;
    
    
    [Serializable()]
    [ProtoContract(Name="HeroEvolution")]
    public class HeroEvolution : IExtensible {
        
        /// <summary>
        /// Stays 0 until a stream supplies tag 1. Because the member is required, the 0 is still
        /// written on save rather than skipped as a default.
        /// </summary>
        private int _EvolutionID;
        
        private int _NextID;
        
        private int _EvolutionLv;
        
        private int _UnlockSkillID;
        
        /// <summary>
        /// Readonly and created here, so the list is never null and the contract needs no setter.
        /// Deserializing into an instance that already holds entries appends to them rather than
        /// replacing them.
        /// </summary>
        private readonly List<IDCount> _EvolutionPropId = new List<IDCount>();
        
        private int _RequiredFateLv;
        
        private readonly List<IDCount> _RequiredItem = new List<IDCount>();
        
        private readonly List<IDCount> _RequiredResource = new List<IDCount>();
        
        private IExtension extensionObject;
        
        /// <summary>
        /// TwosComplement writes a plain varint: small non-negative values take one or two bytes,
        /// while any negative value, such as -1, takes ten.
        /// </summary>
        [ProtoMember(1, IsRequired=true, Name="EvolutionID", DataFormat=DataFormat.TwosComplement)]
        public int EvolutionID {
            get {
                return this._EvolutionID;
            }
            set {
                this._EvolutionID = value;
            }
        }
        
        [ProtoMember(2, IsRequired=true, Name="NextID", DataFormat=DataFormat.TwosComplement)]
        public int NextID {
            get {
                return this._NextID;
            }
            set {
                this._NextID = value;
            }
        }
        
        [ProtoMember(3, IsRequired=true, Name="EvolutionLv", DataFormat=DataFormat.TwosComplement)]
        public int EvolutionLv {
            get {
                return this._EvolutionLv;
            }
            set {
                this._EvolutionLv = value;
            }
        }
        
        [ProtoMember(4, IsRequired=true, Name="UnlockSkillID", DataFormat=DataFormat.TwosComplement)]
        public int UnlockSkillID {
            get {
                return this._UnlockSkillID;
            }
            set {
                this._UnlockSkillID = value;
            }
        }
        
        [ProtoMember(5, Name="EvolutionPropId", DataFormat=DataFormat.Default)]
        public List<IDCount> EvolutionPropId {
            get {
                return this._EvolutionPropId;
            }
        }
        
        [ProtoMember(6, IsRequired=true, Name="RequiredFateLv", DataFormat=DataFormat.TwosComplement)]
        public int RequiredFateLv {
            get {
                return this._RequiredFateLv;
            }
            set {
                this._RequiredFateLv = value;
            }
        }
        
        [ProtoMember(7, Name="RequiredItem", DataFormat=DataFormat.Default)]
        public List<IDCount> RequiredItem {
            get {
                return this._RequiredItem;
            }
        }
        
        [ProtoMember(8, Name="RequiredResource", DataFormat=DataFormat.Default)]
        public List<IDCount> RequiredResource {
            get {
                return this._RequiredResource;
            }
        }
        
        /// <summary>
        /// Explicit interface member, reachable only through an IExtensible reference. It creates
        /// the backing store on first use when createIfMissing is true, and otherwise returns null
        /// if no unknown fields were read.
        /// </summary>
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
