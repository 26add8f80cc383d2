/*
 * Tracks asset loads, each as a LoadRes component on its own GameObject kept in _loadList, and
 * builds the platform paths and asset bundle names they use. Load converts the path to a bundle
 * name; if streamVerSionData already pools that name, the pooled object goes straight to the
 * callback with no tracker, otherwise a tracker is registered in UNLOAD state and started. Lookups
 * match either the original path or the bundle name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class LoadManager
{
    private List<LoadRes> _loadList = new List<LoadRes>();
    private static LoadManager _instance = null;
    /// <summary>
    /// The constructor registers itself as the instance; later constructions leave the first one in
    /// place.
    /// </summary>
    public static LoadManager Instance
    {
        get
        {
            if(_instance == null)
            {
                new LoadManager();
            }
            return _instance;
        }
    }

    public LoadManager()
    {
        if (_instance != null)
        {
            return;
        }
        _instance = this;
    }

    /// <summary>
    /// Returns null when the object was served from the pool, otherwise the new tracker.
    /// </summary>
    public LoadRes Load(string path, ResType type, LoadResCallback callback)
    {
        string _name = ConvertToAssetBundleName(path);
        if (streamVerSionData.MyVersionStreamPool.ContainsKey(_name)) {
            if (callback != null)
            {
                callback.Invoke(streamVerSionData.OutStreamObj(_name));
            }
            return null;
        }
        GameObject obj = NGUITools.AddChild(null);
        // Dots are replaced in the object name only, so UI_Main.assetbundle becomes
        // UI_Main_assetbundle; lookups use the dotted Name.
        obj.name = _name.Replace('.', '_');
        LoadRes comp = obj.AddComponent<LoadRes>();
        comp.Path = path;
        comp.Name = _name;
        comp.Type = type;
        comp.LoadComplate = callback;
        comp.State = LoadState.UNLOAD;
        _loadList.Add(comp);
        comp.Load();
        return comp;
    }

    /// <summary>
    /// Pooled objects are fetched again by bundle name; otherwise the tracker's Data is read right
    /// after Load() was called.
    /// </summary>
    public UnityEngine.Object Load(string path, ResType type)
    {
        LoadRes res = Load(path, type, null);
        if (res == null)
        {
            return streamVerSionData.OutStreamObj(ConvertToAssetBundleName(path));
        }
        return res.Data;
    }

    public void DelectLoad(string path)
    {
        LoadRes load = null;
        if (GetLoad(path, out load))
        {
            _DelectLoad(load);
        }
    }

    /// <summary>
    /// Index 0 each pass because _DelectLoad shrinks the list until it is empty.
    /// </summary>
    public void DelectAll()
    {
        while(_loadList.Count != 0)
        {
            _DelectLoad(_loadList[0]);
        }
    }
    //移除一个LOADRES
    private void _DelectLoad(LoadRes load)
    {
        NGUITools.Destroy(load.gameObject);
        _loadList.Remove(load);
    }

    /// <summary>
    /// TOTAL means nothing matching the path is tracked.
    /// </summary>
    public LoadState GetLoadStat(string path)
    {
        LoadRes load = null;
        if(GetLoad(path, out load))
        {
            return load.State;
        }
        return LoadState.TOTAL;
    }

    public UnityEngine.Object GetLoadRes(string path)
    {
        LoadRes load = null;
        if(GetLoad(path, out load))
        {
            return load.Data;
        }
        return null;
    }

    /// <summary>
    /// First tracker whose path or bundle name equals the argument, so either form works.
    /// </summary>
    public bool GetLoad(string path,out LoadRes load)
    {
        for(int i = 0; i < _loadList.Count; i++)
        {
            if (_loadList[i].Path == path || _loadList[i].Name == path)
            {
                load = _loadList[i];
                return true;
            }
        }
        load = null;
        return false;
    }

    //加载完成了么
    public bool IsAllLoadEnd()
    {
        // LOADED, LOADCLOSE and LOADERRO count as finished; an empty list reports true.
        for (int i = 0; i < _loadList.Count; i++)
        {
            if (_loadList[i].State == LoadState.UNLOAD || _loadList[i].State == LoadState.LOADING)
            {
                return false;
            }
        }
        return true;
    }

    public static string GetAssetsWWWLoadPath(string name)
    {
        string path = string.Empty;
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            path = "file:///" + GetDynamicAssetsPath(name);
            return path;
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            path = "file:///" + GetDynamicAssetsPath(name);
        }
        else
        {
            path = "file://" + GetDynamicAssetsPath(name);
        }
        return path;
    }

    //根据名字来获取路径
    public static string GetDynamicAssetsPath(string name)
    {
        // Slashes become underscores so files are flat, for example ui/main becomes ui_main.
        name = name.Replace('/', '_');
        string path = string.Empty;
        if (Application.platform == RuntimePlatform.Android)//Android平台
        {
            path = Application.persistentDataPath + "/" + name;
            _StandardAndroidPath(ref path);
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            path = Application.persistentDataPath + "/" + name;
        }
        else
        {
            path = Application.streamingAssetsPath + "/" + name;
        }
        return path;
    }

    //android平台替换一部分字符串
    private static void _StandardAndroidPath(ref string path)
    {
        // Drops jar: and file: anywhere, then every leading slash; an empty string ends the loop.
        path = path.Replace("jar:", string.Empty);
        path = path.Replace("file:", string.Empty);
        while (true)
        {
            if (path.Length == 0)
            {
                break;
            }
            if (path[0] == '/')
            {
                path = path.Substring(1);
            }
            else
            {
                break;
            }
        }
    }

    public static bool IsResExist(string filePath, string fileName)
    {
        // Joined without a separator; ui/ plus main is checked as ui_main.
        return IsResExist(filePath + fileName);
    }

    public static bool IsResExist(string file)
    {
        if (File.Exists(GetDynamicAssetsPath(file)))
        {
            Debug.Log("GetFileIsResExist()" + file);
            return true;
        }
        return false;
    }

    //转化成assetbundle资源路径
    public static string ConvertToAssetBundleName(string ResName)
    {
        // Text before Assets/Resources/ is dropped, keeping that prefix:
        // Game/Assets/Resources/UI/Main gives Assets_Resources_UI_Main.assetbundle, while UI/Main
        // gives UI_Main.assetbundle.
        string _name = ResName;
        if (_name.Contains("Assets/Resources/"))
        {
            _name = _name.Substring(_name.IndexOf("Assets/Resources/"));
            return _name.Replace('/', '_') + ".assetbundle";

        }
        return _name.Replace('/', '_') + ".assetbundle";
    }

    public delegate void LoadResCallback(UnityEngine.Object data);
    //资源类型
    public enum ResType
    {
        XML = 0,
        ATLAS,
        MATERIAL,
        Texture,
        Character,
        FONT,
        AUDIO,
        UIWIN,
        TOTAL,
    }
    //加载状态
    public enum LoadState
    {
        LOADING = 0,
        LOADED,
        UNLOAD,
        LOADCLOSE,
        LOADERRO,
        TOTAL,
    }
}
