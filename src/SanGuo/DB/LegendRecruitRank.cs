/*
 * Protobuf-net maps Rank to field 1 and Award to field 2, and fields it does not recognise go to
 * the extension store so they survive a read-then-write.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SanGuo.DB
{
    [Serializable, ProtoContract(Name = @"LegendRecruitRank")]
    public class LegendRecruitRank : IExtensible
    {
        private int _Rank;
        /// <summary>
        /// IsRequired makes Rank always written, even when it is zero.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"Rank", DataFormat = DataFormat.TwosComplement)]
        public int Rank
        {
            get { return _Rank; }
            set { _Rank = value; }
        }
        private readonly List<IDCount> _Award = new List<IDCount>();
        /// <summary>
        /// With no setter, deserialization adds items to the existing list instead of replacing it.
        /// </summary>
        [ProtoMember(2, Name = @"Award", DataFormat = DataFormat.Default)]
        public List<IDCount> Award
        {
            get { return _Award; }
        }
        private IExtension extensionObject;
        /// <summary>
        /// The extension store is created only when it is first asked for with createIfMissing
        /// true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
