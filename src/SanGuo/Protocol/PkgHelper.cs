/*
 * Values carried in the message head: the package flag a sender puts in the type field, and the
 * result code an answer carries in uMsgErrno. The encryption flag only marks the package; the body
 * is protobuf either way.
 */
namespace SanGuo.Protocol
{
    public static class PkgHelper
    {
        public const ushort PKG_ENCRYPT = 0x8000;

        public const uint RESULT_OK = 0;
    }
}
