/*
 * The player's module data cached on the device between logins (hero list, equipment, treasures,
 * offices, relics …), each record under the id of the reply it stands for. A record may stand in
 * for a request only when its MD5 matches the one the server reported for the module; the client
 * keeps no such report, so CheckModuleMd5 holds only for records whose MD5 is known here, and
 * every other module is asked of the server.
 */
using System.Collections.Generic;
using System.Security.Cryptography;

public class LocalCacheData
{
	private Dictionary<uint, ClientWriteCacheDataItem> mItems = new Dictionary<uint, ClientWriteCacheDataItem>();
	private Dictionary<uint, string> mServerMd5 = new Dictionary<uint, string>();

	public bool CheckModuleMd5(uint key)
	{
		ClientWriteCacheDataItem item;
		string serverMd5;
		if (!mItems.TryGetValue(key, out item) || item.data == null || !mServerMd5.TryGetValue(key, out serverMd5))
		{
			return false;
		}
		return GetMd5(item.data) == serverMd5;
	}

	public ClientWriteCacheDataItem ReadModuleLocalData(uint key)
	{
		ClientWriteCacheDataItem item;
		mItems.TryGetValue(key, out item);
		return item;
	}

	private static string GetMd5(byte[] data)
	{
		using (MD5 md5 = MD5.Create())
		{
			byte[] hash = md5.ComputeHash(data);
			return System.BitConverter.ToString(hash).Replace("-", string.Empty).ToLowerInvariant();
		}
	}
}
