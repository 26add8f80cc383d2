/*
 * Defines one row pairing a PeakArenaAddTimes count with its CoinCost. Both are required ints
 * under tags 1 and 2 and are written even when zero. Nothing here orders rows, rejects duplicate
 * counts or bounds either value. A negative value is stored as a ten-byte varint.
 */
using System;
using ProtoBuf;

namespace SanGuo.DB
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PeakArenaAddTimesCost")]
    public class PeakArenaAddTimesCost : global::ProtoBuf.IExtensible
    {
        private int _PeakArenaAddTimes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"PeakArenaAddTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int PeakArenaAddTimes
        {
            get { return _PeakArenaAddTimes; }
            set { _PeakArenaAddTimes = value; }
        }

        private int _CoinCost;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"CoinCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int CoinCost
        {
            get { return _CoinCost; }
            set { _CoinCost = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
