/*
 * The fixed 24-byte head in front of every message on the lobby and game-server connections,
 * little-endian:
 *   offset  0  uint   uMsgSize   whole frame length, head included
 *   offset  4  ushort uMsgCmd    message id (NET_ID_DEFINE.ID)
 *   offset  6  ushort uMsgType   message type and PkgHelper flags given by the sender
 *   offset  8  uint   uMsgErrno  result code of an answer, 0 (PkgHelper.RESULT_OK) on success
 *   offset 12  12 bytes reserved, written as zero
 * The protobuf body follows the head.
 */
using System;

namespace SanGuo.Protocol
{
    public class MSGHead
    {
        public uint uMsgSize;
        public ushort uMsgCmd;
        public ushort uMsgType;
        public uint uMsgErrno;
    }

    public static class MSGHeadInfo
    {
        public const uint HeadLen = 24;

        /// <summary>
        /// Reads the head at the start of buf; buf must hold at least HeadLen bytes.
        /// </summary>
        public static MSGHead Parse(byte[] buf)
        {
            return Parse(buf, 0);
        }

        public static MSGHead Parse(byte[] buf, int offset)
        {
            MSGHead head = new MSGHead();
            head.uMsgSize = ReadUInt32(buf, offset);
            head.uMsgCmd = (ushort)(buf[offset + 4] | (buf[offset + 5] << 8));
            head.uMsgType = (ushort)(buf[offset + 6] | (buf[offset + 7] << 8));
            head.uMsgErrno = ReadUInt32(buf, offset + 8);
            return head;
        }

        /// <summary>
        /// Writes head into buf at offset, reserved bytes zeroed.
        /// </summary>
        public static void Write(MSGHead head, byte[] buf, int offset)
        {
            WriteUInt32(buf, offset, head.uMsgSize);
            buf[offset + 4] = (byte)head.uMsgCmd;
            buf[offset + 5] = (byte)(head.uMsgCmd >> 8);
            buf[offset + 6] = (byte)head.uMsgType;
            buf[offset + 7] = (byte)(head.uMsgType >> 8);
            WriteUInt32(buf, offset + 8, head.uMsgErrno);
            Array.Clear(buf, offset + 12, (int)HeadLen - 12);
        }

        /// <summary>
        /// One frame: the head for cmd, type and errno followed by body (null for an empty body).
        /// </summary>
        public static byte[] Pack(ushort cmd, ushort type, uint errno, byte[] body, int bodyLen)
        {
            if (body == null)
            {
                bodyLen = 0;
            }
            byte[] frame = new byte[HeadLen + bodyLen];
            MSGHead head = new MSGHead();
            head.uMsgSize = (uint)frame.Length;
            head.uMsgCmd = cmd;
            head.uMsgType = type;
            head.uMsgErrno = errno;
            Write(head, frame, 0);
            if (bodyLen > 0)
            {
                Buffer.BlockCopy(body, 0, frame, (int)HeadLen, bodyLen);
            }
            return frame;
        }

        public static uint ReadUInt32(byte[] buf, int offset)
        {
            return (uint)(buf[offset] | (buf[offset + 1] << 8) | (buf[offset + 2] << 16) | (buf[offset + 3] << 24));
        }

        static void WriteUInt32(byte[] buf, int offset, uint value)
        {
            buf[offset] = (byte)value;
            buf[offset + 1] = (byte)(value >> 8);
            buf[offset + 2] = (byte)(value >> 16);
            buf[offset + 3] = (byte)(value >> 24);
        }
    }
}
