/*
 * Reads the index at the head of the packed table file (DB/xmlData): little-endian 32-bit ints
 * and strings written as a 16-bit byte count followed by UTF-8 bytes.
 */
using System.IO;
using System.Text;

public class ByteBuffer
{
    private MemoryStream stream;
    private BinaryReader reader;

    public ByteBuffer(byte[] data)
    {
        stream = new MemoryStream(data);
        reader = new BinaryReader(stream);
    }

    public int ReadInt()
    {
        return reader.ReadInt32();
    }

    public string ReadString()
    {
        ushort len = reader.ReadUInt16();
        return Encoding.UTF8.GetString(reader.ReadBytes(len));
    }

    public void Close()
    {
        reader.Close();
        stream = null;
        reader = null;
    }
}
