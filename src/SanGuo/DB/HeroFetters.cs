/*
 * Holds one bond record bound to protobuf-net tags 1 to 13: identifying integers, two integer
 * lists, three lists of IDCount entries, a Fight value, name and description strings, and two
 * string lists. Scalars go through setters, while the six lists are exposed only by getter, so the
 * serializer and callers fill them in place. Unrecognised tags read from a stream are kept in the
 * extension object and written back on save.
 */
namespace SanGuo.DB {
    using System;
    using System.Collections.Generic;
    using ProtoBuf;
    
    
    [Serializable()]
    [ProtoContract(Name="HeroFetters")]
    public class HeroFetters : IExtensible {
        
        private int _ID;
        
        private int _FettersID;
        
        private int _FettersStar;
        
        /// <summary>
        /// HeroMain and HeroStar are separate lists, and no pairing between them is enforced here.
        /// Any index correspondence depends on the data, not on this type.
        /// </summary>
        private readonly List<int> _HeroMain = new List<int>();
        
        private readonly List<int> _HeroStar = new List<int>();
        
        private readonly List<IDCount> _Value = new List<IDCount>();
        
        private readonly List<IDCount> _Percent = new List<IDCount>();
        
        private readonly List<IDCount> _BasePercent = new List<IDCount>();
        
        private int _Fight;
        
        /// <summary>
        /// Only tag 10 identifies FettersNam on the wire, so renaming the C# property leaves the
        /// binary format intact. The Name given in the attribute still feeds any schema generated
        /// from this contract.
        /// </summary>
        private string _FettersNam;
        
        private string _FettersDes;
        
        private readonly List<string> _EffectDes = new List<string>();
        
        private readonly List<string> _Effect = new List<string>();
        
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
        
        [ProtoMember(2, IsRequired=true, Name="FettersID", DataFormat=DataFormat.TwosComplement)]
        public int FettersID {
            get {
                return this._FettersID;
            }
            set {
                this._FettersID = value;
            }
        }
        
        [ProtoMember(3, IsRequired=true, Name="FettersStar", DataFormat=DataFormat.TwosComplement)]
        public int FettersStar {
            get {
                return this._FettersStar;
            }
            set {
                this._FettersStar = value;
            }
        }
        
        /// <summary>
        /// Repeated ints without IsPacked are written one element per tag. For example, a list of
        /// three hero numbers costs three tag bytes plus three varints rather than one packed
        /// block.
        /// </summary>
        [ProtoMember(4, Name="HeroMain", DataFormat=DataFormat.TwosComplement)]
        public List<int> HeroMain {
            get {
                return this._HeroMain;
            }
        }
        
        [ProtoMember(5, Name="HeroStar", DataFormat=DataFormat.TwosComplement)]
        public List<int> HeroStar {
            get {
                return this._HeroStar;
            }
        }
        
        /// <summary>
        /// Value, Percent and BasePercent have the same element type and are told apart only by
        /// tags 6, 7 and 8. Swapping those numbers would move entries between the lists on read
        /// without any error.
        /// </summary>
        [ProtoMember(6, Name="Value", DataFormat=DataFormat.Default)]
        public List<IDCount> Value {
            get {
                return this._Value;
            }
        }
        
        [ProtoMember(7, Name="Percent", DataFormat=DataFormat.Default)]
        public List<IDCount> Percent {
            get {
                return this._Percent;
            }
        }
        
        [ProtoMember(8, Name="BasePercent", DataFormat=DataFormat.Default)]
        public List<IDCount> BasePercent {
            get {
                return this._BasePercent;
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
        
        [ProtoMember(10, IsRequired=true, Name="FettersNam", DataFormat=DataFormat.Default)]
        public string FettersNam {
            get {
                return this._FettersNam;
            }
            set {
                this._FettersNam = value;
            }
        }
        
        [ProtoMember(11, IsRequired=true, Name="FettersDes", DataFormat=DataFormat.Default)]
        public string FettersDes {
            get {
                return this._FettersDes;
            }
            set {
                this._FettersDes = value;
            }
        }
        
        /// <summary>
        /// String lists are also unpacked: each element is its own length-prefixed field under tag
        /// 12 or 13. An empty list writes nothing at all.
        /// </summary>
        [ProtoMember(12, Name="EffectDes", DataFormat=DataFormat.Default)]
        public List<string> EffectDes {
            get {
                return this._EffectDes;
            }
        }
        
        [ProtoMember(13, Name="Effect", DataFormat=DataFormat.Default)]
        public List<string> Effect {
            get {
                return this._Effect;
            }
        }
        
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
