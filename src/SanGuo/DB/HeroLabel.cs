/*
 * Defines one hero label, serialized by protobuf-net under tags 1 to 6. It holds a label number,
 * an integer Show, a list of hero numbers, and three required strings for icon, name and
 * description.
 */
namespace SanGuo.DB {
    using System;
    using System.Collections.Generic;
    using ProtoBuf;
    
    
    [Serializable()]
    [ProtoContract(Name="HeroLabel")]
    public class HeroLabel : IExtensible {
        
        private int _LabelId;
        
        private int _Show;
        
        /// <summary>
        /// Hero numbers keep their stream order and duplicates are not removed, so a value listed
        /// twice appears twice after reading.
        /// </summary>
        private readonly List<int> _Hero = new List<int>();
        
        private string _LabelIcon;
        
        private string _LabelName;
        
        private string _Desc;
        
        private IExtension extensionObject;
        
        [ProtoMember(1, IsRequired=true, Name="LabelId", DataFormat=DataFormat.TwosComplement)]
        public int LabelId {
            get {
                return this._LabelId;
            }
            set {
                this._LabelId = value;
            }
        }
        
        /// <summary>
        /// Show is an int, so any stored value survives unchanged; this type gives it no meaning.
        /// </summary>
        [ProtoMember(2, IsRequired=true, Name="Show", DataFormat=DataFormat.TwosComplement)]
        public int Show {
            get {
                return this._Show;
            }
            set {
                this._Show = value;
            }
        }
        
        /// <summary>
        /// Without IsPacked, each hero number is its own tag-3 field. Ten heroes therefore cost ten
        /// tag bytes on top of their varints.
        /// </summary>
        [ProtoMember(3, Name="Hero", DataFormat=DataFormat.TwosComplement)]
        public List<int> Hero {
            get {
                return this._Hero;
            }
        }
        
        [ProtoMember(4, IsRequired=true, Name="LabelIcon", DataFormat=DataFormat.Default)]
        public string LabelIcon {
            get {
                return this._LabelIcon;
            }
            set {
                this._LabelIcon = value;
            }
        }
        
        [ProtoMember(5, IsRequired=true, Name="LabelName", DataFormat=DataFormat.Default)]
        public string LabelName {
            get {
                return this._LabelName;
            }
            set {
                this._LabelName = value;
            }
        }
        
        [ProtoMember(6, IsRequired=true, Name="Desc", DataFormat=DataFormat.Default)]
        public string Desc {
            get {
                return this._Desc;
            }
            set {
                this._Desc = value;
            }
        }
        
        /// <summary>
        /// Unrecognised tags read from a stream are parked here and written out again on save.
        /// </summary>
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
