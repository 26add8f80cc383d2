/*
 * Maps three strings to protobuf-net fields 1 to 3, and keeps any unrecognised message fields so
 * they survive a round trip.
 */
using System;
using ProtoBuf;

namespace SanGuo.DB
{
    [Serializable]
    [ProtoContract(Name = @"CommitLike")]
    public class CommitLike : IExtensible
    {
        private string _RoadId;
        private string _CommitURL;
        private string _LikeURL;
        /// <summary>
        /// Tag numbers, not names, identify fields on the wire, so renumbering breaks existing
        /// messages.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"RoadId", DataFormat = DataFormat.Default)]
        public string RoadId
        {
            get { return _RoadId; }
            set { _RoadId = value; }
        }
        [ProtoMember(2, IsRequired = true, Name = @"CommitURL", DataFormat = DataFormat.Default)]
        public string CommitURL
        {
            get { return _CommitURL; }
            set { _CommitURL = value; }
        }
        [ProtoMember(3, IsRequired = true, Name = @"LikeURL", DataFormat = DataFormat.Default)]
        public string LikeURL
        {
            get { return _LikeURL; }
            set { _LikeURL = value; }
        }

        /// <summary>
        /// Stores unrecognised fields; Extensible creates it only when createIfMissing is true.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
