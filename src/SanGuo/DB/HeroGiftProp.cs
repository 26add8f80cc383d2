/*
 * Describes one gift property entry with ten required protobuf-net members, seven integers and
 * three strings. There are no lists, so every field is written on each save, even when zero or
 * empty. The class only stores and carries values: protobuf-net sets each member from its tag
 * while reading, and any tag outside 1 to 10 is kept in the extension object.
 */
namespace SanGuo.DB {
    using System;
    using ProtoBuf;
    
    
    [Serializable()]
    [ProtoContract(Name="HeroGiftProp")]
    public class HeroGiftProp : IExtensible {
        
        /// <summary>
        /// GiftPropId and PropId are separate numbers under tags 1 and 2. Nothing here requires
        /// them to match or to be unique.
        /// </summary>
        private int _GiftPropId;
        
        private int _PropId;
        
        private int _PropType;
        
        /// <summary>
        /// PropValue and ActionValue are raw ints with no scaling applied here. A value such as 150
        /// is returned exactly as read.
        /// </summary>
        private int _PropValue;
        
        /// <summary>
        /// GiftLv and GiftPropLv are each stored as given; this type does not order them or check
        /// them against each other.
        /// </summary>
        private int _GiftLv;
        
        private string _Icon;
        
        /// <summary>
        /// NameID and DesID are held as strings rather than ints, and their contents are not
        /// checked here.
        /// </summary>
        private string _NameID;
        
        private string _DesID;
        
        private int _GiftPropLv;
        
        private int _ActionValue;
        
        private IExtension extensionObject;
        
        [ProtoMember(1, IsRequired=true, Name="GiftPropId", DataFormat=DataFormat.TwosComplement)]
        public int GiftPropId {
            get {
                return this._GiftPropId;
            }
            set {
                this._GiftPropId = value;
            }
        }
        
        [ProtoMember(2, IsRequired=true, Name="PropId", DataFormat=DataFormat.TwosComplement)]
        public int PropId {
            get {
                return this._PropId;
            }
            set {
                this._PropId = value;
            }
        }
        
        [ProtoMember(3, IsRequired=true, Name="PropType", DataFormat=DataFormat.TwosComplement)]
        public int PropType {
            get {
                return this._PropType;
            }
            set {
                this._PropType = value;
            }
        }
        
        [ProtoMember(4, IsRequired=true, Name="PropValue", DataFormat=DataFormat.TwosComplement)]
        public int PropValue {
            get {
                return this._PropValue;
            }
            set {
                this._PropValue = value;
            }
        }
        
        [ProtoMember(5, IsRequired=true, Name="GiftLv", DataFormat=DataFormat.TwosComplement)]
        public int GiftLv {
            get {
                return this._GiftLv;
            }
            set {
                this._GiftLv = value;
            }
        }
        
        [ProtoMember(6, IsRequired=true, Name="Icon", DataFormat=DataFormat.Default)]
        public string Icon {
            get {
                return this._Icon;
            }
            set {
                this._Icon = value;
            }
        }
        
        [ProtoMember(7, IsRequired=true, Name="NameID", DataFormat=DataFormat.Default)]
        public string NameID {
            get {
                return this._NameID;
            }
            set {
                this._NameID = value;
            }
        }
        
        [ProtoMember(8, IsRequired=true, Name="DesID", DataFormat=DataFormat.Default)]
        public string DesID {
            get {
                return this._DesID;
            }
            set {
                this._DesID = value;
            }
        }
        
        [ProtoMember(9, IsRequired=true, Name="GiftPropLv", DataFormat=DataFormat.TwosComplement)]
        public int GiftPropLv {
            get {
                return this._GiftPropLv;
            }
            set {
                this._GiftPropLv = value;
            }
        }
        
        [ProtoMember(10, IsRequired=true, Name="ActionValue", DataFormat=DataFormat.TwosComplement)]
        public int ActionValue {
            get {
                return this._ActionValue;
            }
            set {
                this._ActionValue = value;
            }
        }
        
        /// <summary>
        /// Because this member is implemented explicitly, calling GetExtensionObject needs a cast
        /// to IExtensible. protobuf-net makes that call itself when reading and writing.
        /// </summary>
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
