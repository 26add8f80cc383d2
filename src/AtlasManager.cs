/*
 * Keeps the UI atlases ResourceManager hands out by resource path. An atlas is loaded on its first
 * request and then served from the cache; LoadAllAtlas, run once the resources are in place (after
 * an update), drops what was cached so later requests load the current files.
 */
using System.Collections.Generic;
using UnityEngine;

public class AtlasManager
{
	private static AtlasManager instance;
	private Dictionary<string, Object> mAtlasDic = new Dictionary<string, Object>();

	public static AtlasManager GetInstance()
	{
		if (instance == null)
		{
			instance = new AtlasManager();
		}
		return instance;
	}

	public void LoadAllAtlas()
	{
		mAtlasDic.Clear();
	}

	public Object GetAtlasByKey(string path)
	{
		if (string.IsNullOrEmpty(path))
		{
			return null;
		}
		Object obj;
		if (mAtlasDic.TryGetValue(path, out obj) && obj != null)
		{
			return obj;
		}
		obj = Resources.Load(path);
		if (obj != null)
		{
			mAtlasDic[path] = obj;
		}
		return obj;
	}
}
