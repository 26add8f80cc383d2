/*
 * Holds one recycle row for protobuf-net: Id, Grade and Quality as required integers, plus a list
 * of IDCount entries.
 */
namespace SanGuo.DB {
    using System;
    using System.Collections.Generic;
    using ProtoBuf;
    
    
    [Serializable()]
    [ProtoContract(Name="HeroRecycle")]
    public class HeroRecycle : IExtensible {
        
        private int _Id;
        
        /// <summary>
        /// Declared second but serialized under tag 4. protobuf-net orders output by tag, so Items
        /// is written after Quality whatever the field order here.
        /// </summary>
        private readonly List<IDCount> _Items = new List<IDCount>();
        
        private int _Grade;
        
        private int _Quality;
        
        private IExtension extensionObject;
        
        [ProtoMember(1, IsRequired=true, Name="Id", DataFormat=DataFormat.TwosComplement)]
        public int Id {
            get {
                return this._Id;
            }
            set {
                this._Id = value;
            }
        }
        
        /// <summary>
        /// Grade and Quality are stored on their own; neither is derived from Id or from the Items
        /// list.
        /// </summary>
        [ProtoMember(2, IsRequired=true, Name="Grade", DataFormat=DataFormat.TwosComplement)]
        public int Grade {
            get {
                return this._Grade;
            }
            set {
                this._Grade = value;
            }
        }
        
        [ProtoMember(3, IsRequired=true, Name="Quality", DataFormat=DataFormat.TwosComplement)]
        public int Quality {
            get {
                return this._Quality;
            }
            set {
                this._Quality = value;
            }
        }
        
        [ProtoMember(4, Name="Items", DataFormat=DataFormat.Default)]
        public List<IDCount> Items {
            get {
                return this._Items;
            }
        }
        
        /// <summary>
        /// Returns null when no unknown fields were read and createIfMissing is false.
        /// </summary>
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
