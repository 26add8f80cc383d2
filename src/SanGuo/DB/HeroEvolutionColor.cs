/*
 * Describes one evolution-level entry carrying an integer Color and three string members,
 * serialized by protobuf-net under tags 1 to 5.
 */
namespace SanGuo.DB {
    using System;
    using ProtoBuf;
    
    
    [Serializable()]
    [ProtoContract(Name="HeroEvolutionColor")]
    public class HeroEvolutionColor : IExtensible {
        
        private int _EvolutionLv;
        
        /// <summary>
        /// String members use DataFormat.Default, a length-prefixed UTF-8 field. IsRequired turns
        /// off the default-value check, so an empty string is still written with length 0.
        /// </summary>
        private string _Square;
        
        private int _Color;
        
        private string _Addition;
        
        private string _DesLangId;
        
        private IExtension extensionObject;
        
        [ProtoMember(1, IsRequired=true, Name="EvolutionLv", DataFormat=DataFormat.TwosComplement)]
        public int EvolutionLv {
            get {
                return this._EvolutionLv;
            }
            set {
                this._EvolutionLv = value;
            }
        }
        
        [ProtoMember(2, IsRequired=true, Name="Square", DataFormat=DataFormat.Default)]
        public string Square {
            get {
                return this._Square;
            }
            set {
                this._Square = value;
            }
        }
        
        /// <summary>
        /// Tag numbers, not property order, identify each value on the wire. Renumbering 1 to 5
        /// would make existing data read into the wrong members.
        /// </summary>
        [ProtoMember(3, IsRequired=true, Name="Color", DataFormat=DataFormat.TwosComplement)]
        public int Color {
            get {
                return this._Color;
            }
            set {
                this._Color = value;
            }
        }
        
        [ProtoMember(4, IsRequired=true, Name="Addition", DataFormat=DataFormat.Default)]
        public string Addition {
            get {
                return this._Addition;
            }
            set {
                this._Addition = value;
            }
        }
        
        [ProtoMember(5, IsRequired=true, Name="DesLangId", DataFormat=DataFormat.Default)]
        public string DesLangId {
            get {
                return this._DesLangId;
            }
            set {
                this._DesLangId = value;
            }
        }
        
        /// <summary>
        /// Unknown tags met while reading are held here, so data written with extra fields survives
        /// a read-modify-write through this type.
        /// </summary>
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
