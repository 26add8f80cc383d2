using System.IO;

namespace Battle
{
    /// <summary>
    /// Battle config data read from a packed binary asset, field by field in a fixed order.
    /// </summary>
    public interface IBinWriteRead
    {
        void Read(BinaryReader br);
    }
}
