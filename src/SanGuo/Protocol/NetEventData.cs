/*
 * One received message as the observers get it: the parsed head, the body bytes after the head
 * (null when the body is empty) and the body length.
 */
namespace SanGuo.Protocol
{
    public class NetEventData
    {
        public MSGHead head;
        public byte[] buf;
        public int len;
    }
}
