/*
 * One module record of the device cache: the id of the reply it stands for, and that reply's
 * serialized body with its length.
 */
public class ClientWriteCacheDataItem
{
	public uint key;
	public ushort len;
	public byte[] data;
}
