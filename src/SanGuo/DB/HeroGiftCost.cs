/*
 * Holds one gift cost row, serialized under tags 1 to 6. A cost type, skill level and required
 * hero level are required integers, and two IDCount lists hold Currency and RecycleItem entries.
 */
namespace SanGuo.DB {
    using System;
    using System.Collections.Generic;
    using ProtoBuf;
    
    
    [Serializable()]
    [ProtoContract(Name="HeroGiftCost")]
    public class HeroGiftCost : IExtensible {
        
        private int _ID;
        
        private int _CostType;
        
        /// <summary>
        /// SkillLv and NeedHeroLv are independent stored values. This type makes no comparison
        /// between them or against any hero.
        /// </summary>
        private int _SkillLv;
        
        private int _NeedHeroLv;
        
        /// <summary>
        /// Both lists start empty and are never replaced. References taken from Currency or
        /// RecycleItem therefore stay valid across a deserialize into the same instance, which adds
        /// entries to them.
        /// </summary>
        private readonly List<IDCount> _Currency = new List<IDCount>();
        
        private readonly List<IDCount> _RecycleItem = new List<IDCount>();
        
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
        
        [ProtoMember(2, IsRequired=true, Name="CostType", DataFormat=DataFormat.TwosComplement)]
        public int CostType {
            get {
                return this._CostType;
            }
            set {
                this._CostType = value;
            }
        }
        
        [ProtoMember(3, IsRequired=true, Name="SkillLv", DataFormat=DataFormat.TwosComplement)]
        public int SkillLv {
            get {
                return this._SkillLv;
            }
            set {
                this._SkillLv = value;
            }
        }
        
        [ProtoMember(4, IsRequired=true, Name="NeedHeroLv", DataFormat=DataFormat.TwosComplement)]
        public int NeedHeroLv {
            get {
                return this._NeedHeroLv;
            }
            set {
                this._NeedHeroLv = value;
            }
        }
        
        /// <summary>
        /// Each element is nested as its own length-delimited field under tag 5 or 6, so list order
        /// is kept on the wire.
        /// </summary>
        [ProtoMember(5, Name="Currency", DataFormat=DataFormat.Default)]
        public List<IDCount> Currency {
            get {
                return this._Currency;
            }
        }
        
        [ProtoMember(6, Name="RecycleItem", DataFormat=DataFormat.Default)]
        public List<IDCount> RecycleItem {
            get {
                return this._RecycleItem;
            }
        }
        
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
