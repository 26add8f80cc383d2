/*
 * Maps a travel record to protobuf-net fields: tag 1 is a required Id, tag 2 a repeated IDCount
 * list, and unrecognised fields are kept in the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SanGuo.DB
{
    [Serializable, ProtoContract(Name = @"Travel")]
    public class Travel : IExtensible
    {
        private int _Id;
        /// <summary>
        /// Readonly and created empty, so deserialization adds entries to this one list; the
        /// property therefore needs no setter.
        /// </summary>
        private readonly List<IDCount> _GroupWeight = new List<IDCount>();

        [ProtoMember(1, IsRequired = true, Name = @"Id", DataFormat = DataFormat.TwosComplement)]
        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        [ProtoMember(2, Name = @"GroupWeight", DataFormat = DataFormat.Default)]
        public List<IDCount> GroupWeight
        {
            get { return _GroupWeight; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
