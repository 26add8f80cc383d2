/*
 * Central resource service for a Unity client. It builds a key-to-location table from the packaged
 * ResInfo list and a downloaded ResInfo.xml, keeping whichever entry is newer, then compares that
 * table with the server list and downloads and records newer bundles one at a time. Loads of
 * single assets, asset lists, scenes, hero-mount pairs and PNG textures all follow one pattern: a
 * public method registers a OneResLoadInfo under a fresh index in mResLoadDic and starts a
 * coroutine, the coroutine fills resObj and sets isLoadEnd, and Update later invokes the stored
 * callback on the main thread. LoadClientConfig fixes the startup order (client config, package
 * info, downloaded info, merge, update check), and AfterLoad then loads the binary table data and
 * preloads database tables across frames. At login it also prepares player module data, using
 * locally cached messages when their MD5 check passes and server requests otherwise.
 */
using System;
using System.Security;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine.SceneManagement;
using UnityEngine;
using SanGuo.DB;
using SanGuo.Protocol;
using CALNEREN.Patterns;
using Battle;
using Object = UnityEngine.Object;

/// <summary>
/// A MonoBehaviour so it can run coroutines and receive Update; every load here runs as a coroutine
/// on this component, so disabling or destroying its GameObject stops pending loads, and their
/// callbacks never fire.
/// </summary>
public class ResourceManager : MonoBehaviour
{
    //资源完整信息
    public class ResInfo
    {
        /// <summary>
        /// One row of a resource table: key is the lookup name that every load method takes, and
        /// path is relative, with bundle loads appending djResPostfix to it.
        /// </summary>
        public string key;  //资源关键字
        public string path; //资源路径
        /// <summary>
        /// True for packaged entries, which load through Resources.Load (or from streaming assets);
        /// false entries load as bundles from persistentDataPath.
        /// </summary>
        public bool client; //是否为客户端资源
        public string strVersion;   //版本信息
        /// <summary>
        /// Only rows read from the server list fill size; it feeds totalSize and is not written
        /// back by _saveResInfo.
        /// </summary>
        public int size;    //文件大小
    }

    public delegate void BundleListLoadFinshedDelegate(Dictionary<string, AssetBundle> bundleDics, object userData);
    public delegate void BundleLoadFinshedDelegate(String key, AssetBundle bundle, object userData);
    /// <summary>
    /// Update chooses which of these delegate types to cast OneResLoadInfo.callBack to from the
    /// entry's eType, so the delegate passed in must match the load method used.
    /// </summary>
    public delegate void ResLoadFinishDelegate(String key, UnityEngine.Object obj, object userData);
    public delegate void ResListLoadFinishDelegate(Dictionary<string, UnityEngine.Object> objDic, object userData);
    /// <summary>
    /// keys are the keys that were loaded; obj is the root GameObject that heroMountObj builds from
    /// them.
    /// </summary>
    public delegate void ResHeroMountFinishDelegate(List<string> keys,GameObject obj, object userData);
    public delegate void SceneLoadFinishDelegate(String key);

    /// <summary>
    /// Handshake record between a loading coroutine and Update: the coroutine writes resObj and
    /// then sets isLoadEnd, and Update reads resObj only after seeing isLoadEnd, then removes the
    /// record.
    /// </summary>
    public class OneResLoadInfo
    {
        /// <summary>
        /// resLoad and resTexture2D call back through ResLoadFinishDelegate, resListLoad through
        /// ResListLoadFinishDelegate, sceneLoad through SceneLoadFinishDelegate and
        /// resHeroMountLoad through ResHeroMountFinishDelegate.
        /// </summary>
        public enum eType
        {
            resLoad = 0,
            resListLoad,
            sceneLoad,
            resHeroMountLoad,
            resTexture2D
        }
        public eType type;
        public bool isLoadEnd;
        /// <summary>
        /// Stored untyped; a delegate of the wrong type casts to null in Update and is skipped
        /// without any error.
        /// </summary>
        public System.Object callBack;
        public string key;
        /// <summary>
        /// A single Object for resLoad, a Dictionary&lt;string, Object&gt; for list and hero-mount
        /// loads, a Texture2D for textures, unused for scenes; null when loading failed.
        /// </summary>
        public System.Object resObj;
        public System.Object userData;
        public OneResLoadInfo()
        {
            type = eType.resLoad;
            isLoadEnd = false;
            callBack = null;
            key = String.Empty;
            resObj = null;
            userData = null;
        }
    }

    /// <summary>
    /// True only after the server list was downloaded and parsed; CheckUpdate resets it to false
    /// before each check.
    /// </summary>
    public bool checkUpdateEnd;  ///检查更新
    /// <summary>
    /// Set once LoadServerResInfo finishes, whether the check succeeded or failed; CheckUpdate does
    /// not reset it.
    /// </summary>
    public bool hasCheckUpdate; //是否已经检查了更新
    /// <summary>
    /// The merged table every load method consults; MergeResInfo replaces the whole instance, so a
    /// reference kept from before a merge does not see it.
    /// </summary>
    public Dictionary<string, ResInfo> resInfoDic = new Dictionary<string, ResInfo>();
    /// <summary>
    /// Filled by LoadPackageResInfo; MergeResInfo hands this instance over to resInfoDic and
    /// replaces it with an empty dictionary.
    /// </summary>
    public Dictionary<string, ResInfo> packageResInfoDic = new Dictionary<string, ResInfo>();  //原来自带资源版本信息
    /// <summary>
    /// Downloaded entries whose files exist on disk; each finished download is added here and
    /// ResInfo.xml is rewritten from this table.
    /// </summary>
    public Dictionary<string, ResInfo> dataResInfoDic = new Dictionary<string, ResInfo>();  //更新资源版本信息
    /// <summary>
    /// Server entries that are newer than resInfoDic or missing from it; StartUpdate queues its
    /// values for download.
    /// </summary>
    public Dictionary<string, ResInfo> updateDataInfoDic = new Dictionary<string, ResInfo>();  //将要更新的资源信息

    private AssetBundle mXmlAssetBundle;
    /// <summary>
    /// Kept loaded after _loadFontsAssetBundle, unlike the other bundles here, which are unloaded
    /// once their main asset has been read.
    /// </summary>
    private AssetBundle mFontAssetBundle;

    /// <summary>
    /// Appended to every bundle path, both on disk and in download URLs, but stripped-extension
    /// paths passed to Resources.Load never get it.
    /// </summary>
    private string djResPostfix = ".dj";

    /// <summary>
    /// Pre-incremented before each registration, so the first request gets index 1 and indexes are
    /// not reused.
    /// </summary>
    private int mResLoadIndex = 0;
    /// <summary>
    /// Pending requests keyed by that index; entries leave only in Update, after their callback
    /// runs or throws.
    /// </summary>
    private Dictionary<int, OneResLoadInfo> mResLoadDic = new Dictionary<int, OneResLoadInfo>();

    #region 更新信息
    //单次下载的时候不会大于限制大小
    public int updateCount;
    /// <summary>
    /// Number of files queued by StartUpdate; the download progress formula divides by it.
    /// </summary>
    public int totalCount;
    /// <summary>
    /// Sum of Size over entries added to updateDataInfoDic; LoadServerResInfo only ever adds to it.
    /// </summary>
    public int totalSize;
    public const int UpdateLimitSize = 1024;
    /// <summary>
    /// LoadClientConfig overwrites this with ClientConfig.instance.resAddress before CheckUpdate
    /// runs; it prefixes both the ResInfo.xml request and every bundle download.
    /// </summary>
    private string mServerUrl = "http://res.example/SanGuo/";    //资源服务器地址
    /// <summary>
    /// Download queue: _updateRes always works on the head item and removes it only after a
    /// successful download.
    /// </summary>
    private List<ResInfo> mWillUpdateResInfo;
    #endregion

	/// <summary>
	/// resInfoDic key of the font bundle; when the key is absent, _loadFontsAssetBundle does
	/// nothing.
	/// </summary>
	private string mAllFontsKey = "UI/AllFontsData";

	/// <summary>
	/// Maps the key to its stored path and asks AtlasManager for the object registered under that
	/// path, returning its UIAtlas component. An unknown key returns null silently; a known key
	/// with no atlas object logs the path and returns null.
	/// </summary>
	public UIAtlas GetIconAtlasByKey(string key)
	{
		if (resInfoDic.ContainsKey (key))
		{
			Object atlasObject = AtlasManager.GetInstance().GetAtlasByKey(resInfoDic[key].path);
			if (atlasObject != null)
			{
				return (atlasObject as GameObject).GetComponent<UIAtlas>();
			}
			else
			{
				Debug.LogError (resInfoDic[key].path);
				return null;
			}
		}
		
		return null;
	}
    /// <summary>
    /// Forwards straight to IconManager; size defaults to IconSize.Thick.
    /// </summary>
    public GameObject GetIconByKey(GameObject go,int tid, IconType type,int depth,IconSize size=IconSize.Thick)
    {
        return IconManager.GetInstance().GetIconByKey(go,tid,type, depth,size);
    }


    /// <summary>
    /// Registers a sceneLoad entry so the callback, which receives only the key, runs from Update
    /// after the scene finishes loading; isAdd selects additive loading instead of replacing the
    /// open scenes.
    /// </summary>
    public void LoadScene(string key, bool isAdd, SceneLoadFinishDelegate callback)
    {
        OneResLoadInfo info = new OneResLoadInfo();
        info.type = OneResLoadInfo.eType.sceneLoad;
        info.key = key;
        info.callBack = callback;
        mResLoadDic.Add(++mResLoadIndex, info);
        StartCoroutine(_loadScene(key, isAdd, info));
    }

    private IEnumerator _loadScene(string key, bool isAdd, OneResLoadInfo loadInfo)
    {
        // On iOS the scene is first read as an asset bundle from the Maps folder in streaming
        // assets so LoadSceneAsync can find it by name; other platforms load the scene straight
        // from the build.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            AsyncOperation res = null;
            string loadPath = "file:///" + Application.streamingAssetsPath + "/Maps/" + key + djResPostfix;
            WWW www = new WWW(loadPath);
            yield return www;
            AssetBundle assetbundle = null;
            // A failed bundle read is only logged; the scene load still goes ahead with
            // assetbundle left null.
            try
            {
                assetbundle = www.assetBundle;
            }
            catch (Exception e) 
            {
                Debug.LogError(e.StackTrace);
            }
            if (isAdd)
                res = SceneManager.LoadSceneAsync(key, LoadSceneMode.Additive);
            else
                res = SceneManager.LoadSceneAsync(key);
            // Yielding the AsyncOperation resumes this coroutine once the scene load has
            // completed.
            yield return res;
            // Runs at most once because of the break: it marks the entry done and unloads the
            // scene bundle with false, which keeps the objects of the loaded scene.
            while (res.isDone)
            {
                loadInfo.isLoadEnd = true;
                if (assetbundle != null)
                {
                    assetbundle.Unload(false);
                }
                break;
            }
        }
        else
        {
            AsyncOperation res = null;
            if (isAdd)
                res = SceneManager.LoadSceneAsync(key, LoadSceneMode.Additive);
            else
                res = SceneManager.LoadSceneAsync(key);
            yield return res;
            // Same single-pass completion check as the iOS branch, with no bundle to release.
            while (res.isDone)
            {
                loadInfo.isLoadEnd = true;  
                break;
            }
        }
    }


    #region 载入配置数据
    //载入预置的配置数据
    private IEnumerator _loadFontsAssetBundle(bool sendMsg = false)
    {
        if (resInfoDic.ContainsKey(mAllFontsKey))
        {
            ResInfo info = resInfoDic[mAllFontsKey];
            if (info.client)
            {
                string loadPath = "file:///" + Application.streamingAssetsPath + "/" + info.path + djResPostfix;
                WWW www = new WWW(loadPath);
                yield return www;
                mFontAssetBundle = www.assetBundle;
                // The notification is sent only when the caller asked for it, and only after the
                // bundle field has been set.
                if (sendMsg)
                {
                    Facade.Instance.SendNotification(1048583);
                }
            }
            else
            {
                string loadPath = "file:///" + Application.persistentDataPath + "/" + info.path + djResPostfix;
                WWW www = new WWW(loadPath);
                yield return www;
                mFontAssetBundle = www.assetBundle;
                if (sendMsg)
                {
                    Facade.Instance.SendNotification(1048583);
                }

            }
        }
    }
    #endregion


    public string GetPathByKey(string key)
    {
        // Returns the stored relative path, which is empty for packaged rows whose Path was
        // 'null', and String.Empty for unknown keys.
        if (resInfoDic.ContainsKey(key))
        {
            return resInfoDic[key].path;
        }

        return String.Empty;
    }

    /// <summary>
    /// Returns the bare file name of the stored path: 'UI/Icons/sword.png' has its last '/' at 8
    /// and '.' at 14, so Substring(9, 5) gives 'sword'. Null, empty and unknown keys give
    /// String.Empty.
    /// </summary>
    public string GetFileNameByKey(string key)
    {
        if (string.IsNullOrEmpty(key))
        {
            return string.Empty;
        }

        if (resInfoDic.ContainsKey(key))
        {
            string path = resInfoDic[key].path;
            int index1 = path.LastIndexOf("/");
            int index2 = path.LastIndexOf('.');
            // Needs a '/' past index 0 and a '.' after that slash; otherwise the whole path comes
            // back unchanged, e.g. 'sword.png' stays 'sword.png'.
            if (index2 > 0 && index1 > 0 && index2 > index1)
            {
                index1 += 1;
                path = path.Substring(index1, index2 - index1);
            }

            return path;
        }

        return string.Empty;
    }

    /// <summary>
    /// Validates the key, registers a resLoad entry and starts _loadResByPath; for an empty or
    /// unknown key it only logs, so the callback is never called.
    /// </summary>
    public void LoadResByKey(string key, ResLoadFinishDelegate callback, System.Object userData = null)
    {
        if (string.IsNullOrEmpty(key))
        {
            Debug.LogError("LoadResByKey  Not Find Resource  key is null or empty");
            return;
        }
        //查找是否有该资源
        if (resInfoDic.ContainsKey(key))
        {
            OneResLoadInfo loadInfo = new OneResLoadInfo();
            loadInfo.key = key;
            loadInfo.type = OneResLoadInfo.eType.resLoad;
            loadInfo.callBack = callback;
            loadInfo.userData = userData;
            // Even when _loadResByPath finishes inside StartCoroutine (its Resources.Load branch
            // never yields), the callback still waits for a later Update.
            mResLoadDic.Add(++mResLoadIndex, loadInfo);
            StartCoroutine(_loadResByPath(resInfoDic[key], loadInfo));
        }
        else
        {
            //没有该key，抛异常
            Debug.LogError("LoadResByKey  Not Find Resource  key = " + key);
        }
    }
    /// <summary>
    /// Loads all keys into one dictionary and calls back once with it; the entry carries no key,
    /// and keys missing from resInfoDic are simply absent from the result.
    /// </summary>
    public void LoadResListByKeys(List<string> keys, ResListLoadFinishDelegate callback,object userData)
    {
        OneResLoadInfo loadInfo = new OneResLoadInfo();
        loadInfo.type = OneResLoadInfo.eType.resListLoad;
        loadInfo.callBack = callback;
        loadInfo.userData = userData;
        mResLoadDic.Add(++mResLoadIndex, loadInfo);
        StartCoroutine(_loadResListByKeys(keys, loadInfo));
    }

    /// <summary>
    /// Uses the same list loader, but Update passes the result through heroMountObj, which picks
    /// the hero by comparing keys with userData.ToString(), so userData must not be null here.
    /// </summary>
    public void LoadResHeroMountByKey(List<string> keys, ResHeroMountFinishDelegate callback, System.Object userData = null)
    {
        OneResLoadInfo loadInfo = new OneResLoadInfo();
        loadInfo.type = OneResLoadInfo.eType.resHeroMountLoad;
        loadInfo.callBack = callback;
        loadInfo.userData = userData;
        mResLoadDic.Add(++mResLoadIndex, loadInfo);
        StartCoroutine(_loadResListByKeys(keys, loadInfo));
    }


    /// <summary>
    /// Loads keys one after another: packaged ones synchronously through Resources.Load, downloaded
    /// ones by waiting on each WWW in turn, and publishes the whole dictionary only at the end.
    /// </summary>
    private IEnumerator _loadResListByKeys(List<string> keys, OneResLoadInfo oneResLoadInfo)
    {
        Dictionary<string, Object> objs = new Dictionary<string, Object>();
        foreach (string key in keys)
        {
            if (resInfoDic.ContainsKey(key))
            {
                ResInfo info = resInfoDic[key];
				if (info.client)	//	加载包中资源
                {
                    // A key repeated in the list is loaded once; the later occurrences are
                    // skipped.
                    if (!objs.ContainsKey(key))
                    {
                        string path = info.path;
					    // Resources.Load takes the path without its extension, so
					    // 'Prefabs/Hero/1001.prefab' becomes 'Prefabs/Hero/1001'; a path with no
					    // '.' makes Substring throw.
					    string path1 = path.Substring(0, path.LastIndexOf("."));
                        Object res = Resources.Load(path1);
                        if (res == null)
						{
							Debug.LogWarning(string.Format("Load Obj null   key = {0}", key));
						}
                        // A null result is still stored, so the caller sees the key with a null
                        // value and can tell it apart from an unknown key.
                        objs.Add(key, res);
                    }
                }
				else    //	加载下载资源
                {     
                    if(!objs.ContainsKey(key))
                    {
						string loadPath = "file:///" + Application.persistentDataPath + "/" + info.path + djResPostfix;
                        WWW www = new WWW(loadPath);
                        yield return www;
                        // A download error gives null; the main asset is read before
                        // Unload(false), which keeps that asset usable after the bundle is
                        // released.
                        AssetBundle bundle = www.error == null ? www.assetBundle : null;
                        objs.Add(key, bundle != null ? bundle.mainAsset : null);
                        if (bundle != null)
                            bundle.Unload(false);
                    }
                }
            }
        }
        // The dictionary is set before isLoadEnd, so Update never sees the flag without the
        // result.
        oneResLoadInfo.resObj = objs;
        oneResLoadInfo.isLoadEnd = true;
    }

    private IEnumerator _loadResByPath(ResInfo info, OneResLoadInfo oneResLoadInfo)
    {
        // Three routes: packaged DB/xmlData on iOS comes from a streaming-assets bundle, other
        // packaged entries from Resources.Load, and downloaded entries from a bundle under
        // persistentDataPath.
        if (info.client)    //载入包中资源   
        {
            if (info.key.Equals("DB/xmlData")&&UnityEngine.Application.platform == UnityEngine.RuntimePlatform.IPhonePlayer)
            {
                string loadPath = "file:///" + Application.streamingAssetsPath + "/" + info.path + djResPostfix;
                Debug.Log("start _loadResByPath" + loadPath);
                WWW www = new WWW(loadPath);
                yield return www;
                if (www.error == null 
					&& www.assetBundle.mainAsset != null)
                {
                    Debug.Log("end _loadResByPath" + loadPath);
                }
                // The main asset is taken before the bundle is unloaded with false, so the stored
                // object outlives the bundle.
                oneResLoadInfo.resObj = www.assetBundle.mainAsset;
                oneResLoadInfo.isLoadEnd = true;
                www.assetBundle.Unload(false);
                www = null;
            }
            else
            {
                string path = info.path;
                // Same extension stripping as in the list loader; the path must contain a '.'.
                string path1 = path.Substring(0, path.LastIndexOf("."));

                Object res = Resources.Load(path1);
                if (res == null)
				{
					Debug.LogWarning(string.Format("Load Obj null   key = {0}", info.key));
				}
                oneResLoadInfo.resObj = res;
                oneResLoadInfo.isLoadEnd = true;
            }
        }
        else    //载入下载资源
        {
            string loadPath = "file:///" + Application.persistentDataPath + "/" + info.path + djResPostfix;
            Debug.Log("start _loadResByPath" + loadPath);
            WWW www = new WWW(loadPath);
            yield return www;
            // A download error leaves bundle null, so resObj ends null and the callback receives
            // null rather than never being called.
            AssetBundle bundle = www.error == null ? www.assetBundle : null;
            if (bundle != null 
				&& bundle.mainAsset != null)
            {
                Debug.Log("end _loadResByPath" + loadPath);
            }
            oneResLoadInfo.resObj = bundle != null ? bundle.mainAsset : null;
            oneResLoadInfo.isLoadEnd = true;     
            if (bundle != null)
                bundle.Unload(false);
            www = null;
        }
    }


    #region 读取资源信息
    //加载Resources下资源资源信息,最先读的
    public void LoadPackageResInfo()
    {
        // Rebuilds the packaged table from the ResInfo text asset in Resources; if the asset is
        // missing the table stays empty, and load exceptions are logged rather than thrown.
        packageResInfoDic.Clear();
        TextAsset mTextAsset = null;
        try
        {
            mTextAsset = Resources.Load("ResInfo") as TextAsset;
        }
        catch(Exception mE)
        {
            Debug.Log("LoadDataResInfo xml load failed!" + mE.ToString());
        }
        if (mTextAsset != null)
        {
            SecurityElement rootElement = CXmlRead.GetRootElementFromText(mTextAsset.text);
            // Only 'row' children with a non-empty Key count, and the first row for a key wins.
            foreach (SecurityElement avatar in rootElement.Children)
            {
                if (avatar.Tag == "row")
                {
                    string key = CommonFunc.XmlGetValue<string>(avatar, "Key", string.Empty);
                    if (!key.Equals(string.Empty))
                    {
                        if (!packageResInfoDic.ContainsKey(key))
                        {
                            ResInfo info = new ResInfo();
                            info.key = key;
                            info.path = CommonFunc.XmlGetValue<string>(avatar, "Path", string.Empty);
                            // A Path of 'null' in any letter case becomes empty, but the entry is
                            // still kept, unlike in LoadDataResInfo.
                            if (string.Compare(info.path.ToLower(), "null") == 0)
                                info.path = string.Empty;
                            // Every packaged entry gets the app version, so MergeResInfo prefers a
                            // downloaded file only when its Version is above the app version, e.g.
                            // 1.0.4 over an app at 1.0.3.
                            info.strVersion = Game.Instance().appVersion;//资源版本号需要和客户端版本保持一致
                            info.client = true;
                            packageResInfoDic.Add(key, info);
                        }
                    }
                }
            }
        }
    }

    //读取本地下载的资源信息,并检查资源完整性
    public void LoadDataResInfo()
    {
        // Reads ResInfo.xml from persistentDataPath, the file _saveResInfo writes; with no file or
        // empty text nothing is added. The table is not cleared first, so keys already present
        // keep their earlier entries.
        string xml = String.Empty;
        string localPath = Application.persistentDataPath + "/ResInfo.xml";
        if (File.Exists(localPath))
        {
            xml = File.ReadAllText(localPath);
        } 
        if (!string.IsNullOrEmpty(xml))
        {
            SecurityElement rootElement = CXmlRead.GetRootElementFromText(xml);
            foreach (SecurityElement avatar in rootElement.Children)
            {
                if (avatar.Tag == "row")
                {
                    string key = CommonFunc.XmlGetValue<string>(avatar, "Key", string.Empty);
                    if (!key.Equals(string.Empty))
                    {
                        if (!dataResInfoDic.ContainsKey(key))
                        {
                            ResInfo info = new ResInfo();
                            info.key = key;
                            info.path = CommonFunc.XmlGetValue<string>(avatar, "Path", string.Empty);
                            // Rows whose Path is 'null' are dropped entirely here, not kept with
                            // an empty path.
                            if (string.Compare(info.path.ToLower(), "null") == 0)
                            {
                                info.path = string.Empty;
                                info = null;
                                continue;
                            }
                                
                            string localFilePath = Application.persistentDataPath + "/" + info.path + djResPostfix;
                            // A row whose bundle file is not on disk is dropped, so the table only
                            // lists downloads that can actually be opened.
                            if (!File.Exists(localFilePath))
                            {
                                info = null;
                                continue;
                            }
                            else
                            {
                                info.strVersion = CommonFunc.XmlGetValue<string>(avatar, "Version", string.Empty);
                                info.client = false;
                                dataResInfoDic.Add(key, info);    
                           }
                         }
                    }
                }
            }
        }
    }

    //合并资源信息
    public void MergeResInfo()
    {
        // The package table becomes resInfoDic and a fresh empty dictionary replaces
        // packageResInfoDic; calling merge again without reloading package info therefore leaves
        // only downloaded entries.
        resInfoDic = packageResInfoDic;
        packageResInfoDic = new Dictionary<string, ResInfo>();
        foreach (string key in dataResInfoDic.Keys)
        {
            if (resInfoDic.ContainsKey(key))
            {
                // A downloaded entry replaces a packaged one only if strictly newer; equal
                // versions keep the packaged entry.
                if (IsNewVersion(dataResInfoDic[key].strVersion, resInfoDic[key].strVersion))
                {
                    resInfoDic[key] = dataResInfoDic[key];
                }
            }
            else
            {
                // Downloaded keys that the package does not know are added as they are.
                resInfoDic.Add(key, dataResInfoDic[key]);
            }
        }
        Facade.Instance.SendNotification(1048608);     //通知资源信息合并完成
    }

    //获得服务器版本信息
    private IEnumerator LoadServerResInfo(bool needAck)
    {
        // The timestamp query string makes each request URL different from the last.
        string path = mServerUrl + "ResInfo.xml" + "?" + DateTime.Now.ToString("yyyyMMddhhmmss");
        WWW wwwVersionList = new WWW(path);
        yield return wwwVersionList;
        // A network error marks the check failed; an empty body counts as success with nothing to
        // update.
        if (wwwVersionList.error == null)
        {
            string result = wwwVersionList.text;
            bool parseOk = true;
            if (!string.IsNullOrEmpty(result))
            {
                SecurityElement rootElement = null;
                try
                {
                    // A parse exception leaves rootElement null, so no rows are read and
                    // checkUpdateEnd ends false.
                    rootElement = CXmlRead.GetRootElementFromText(result);
                }
                catch (Exception ex)
                {
                    parseOk = false;
                    Debug.Log("load xml fail " + ex.Message);
                }
                if (rootElement != null && rootElement.Children != null)
                {
                    foreach (SecurityElement avatar in rootElement.Children)
                    {
                        if (avatar.Tag == "row")
                        {
                            string key = CommonFunc.XmlGetValue<string>(avatar, "Key", string.Empty);
                            if (!string.IsNullOrEmpty(key))
                            {
                                // Keys already queued by an earlier check are skipped, so their
                                // size is not added to totalSize twice.
                                if (!updateDataInfoDic.ContainsKey(key))
                                {
                                    ResInfo info = new ResInfo();
                                    info.key = CommonFunc.XmlGetValue<string>(avatar, "Key", string.Empty);
                                    string strVersion = CommonFunc.XmlGetValue<string>(avatar, "Version", string.Empty);
                                    info.path = CommonFunc.XmlGetValue<string>(avatar, "Path", string.Empty);
                                    info.size = CommonFunc.XmlGetValue<int>(avatar, "Size", 0);
                                    info.strVersion = strVersion;
                                    info.client = false;
                                    // Rows with an empty or 'null' path, and rows whose path
                                    // resolves outside persistentDataPath, are never queued.
                                    if (string.IsNullOrEmpty(info.path) || info.path.ToLower() == "null")
                                        continue;
                                    if (!_isInDataPath(info.path))
                                        continue;

                                    //判断支持该资源的App版本
                                    String supportVersion = CommonFunc.XmlGetValue<string>(avatar, "SupportVersion", string.Empty);
                                    List<string> supportVersionList = new List<string>();
                                    if (!string.IsNullOrEmpty(supportVersion))
                                    {
                                        CommonFunc.StringSplitListValue<string>(supportVersion, supportVersionList, ',');
                                    }
                                    // A matching prefix still needs the server version to be newer
                                    // than the merged entry, or the key to be new; the first
                                    // matching prefix ends the scan, and when none matches the row
                                    // is skipped.
                                    if (supportVersionList.Count > 0)
                                    {
                                        for (int j = 0; j < supportVersionList.Count; j++)
                                        {
                                            if (Game.Instance().appVersion.StartsWith(supportVersionList[j]))
                                            {
                                                if (resInfoDic.ContainsKey(key))
                                                {
                                                    if (IsNewVersion(strVersion, resInfoDic[key].strVersion))
                                                    {
                                                        updateDataInfoDic.Add(key, info);
                                                        totalSize += info.size;
                                                    }
                                                }
                                                else
                                                {
                                                    updateDataInfoDic.Add(key, info);
                                                    totalSize += info.size; 
                                                }
                                                break;
                                            }
                                        }

                                    }
                                    else
                                    {
                                        if (resInfoDic.ContainsKey(key))
                                        {
                                            if (IsNewVersion(strVersion, resInfoDic[key].strVersion))
                                            {
                                                updateDataInfoDic.Add(key, info);
                                                totalSize += info.size;
                                            }
                                        }
                                        else
                                        {
                                            updateDataInfoDic.Add(key, info);
                                            totalSize += info.size;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // parseOk stays true whenever the text was empty or parsed, however many rows were
            // queued.
            checkUpdateEnd = parseOk;
        }
        else
        {
            checkUpdateEnd = false;
        }
        hasCheckUpdate = true;
        // The two notifications tell success from failure and are sent only when the caller passed
        // needAck.
        if (needAck)
        {
            if (checkUpdateEnd)
            {
                Facade.Instance.SendNotification(1048594);
            }
            else
            {
                Facade.Instance.SendNotification(1048593);
            }
        }
    }

    //判断资源路径是否位于本地数据目录内
    private bool _isInDataPath(string resPath)
    {
        // Both paths are normalized with Path.GetFullPath, so '..' segments are resolved before
        // the prefix test: 'a/../../x' lands above persistentDataPath and returns false. Appending
        // a separator to the base stops a sibling folder that merely shares the name prefix from
        // matching.
        string basePath = Path.GetFullPath(Application.persistentDataPath).TrimEnd('/', '\\') + Path.DirectorySeparatorChar;
        string fullPath = Path.GetFullPath(Application.persistentDataPath + "/" + resPath + djResPostfix);
        return fullPath.StartsWith(basePath, StringComparison.Ordinal);
    }

    //资源版本比较
    bool IsNewVersion(string newVersion, string oldVersion)
    {
        List<int> newVersionArr = new List<int>();
        CommonFunc.StringSplitListValue<int>(newVersion, newVersionArr, '.');
        List<int> oldVersionArr = new List<int>();
        CommonFunc.StringSplitListValue<int>(oldVersion, oldVersionArr, '.');

        for (int i = 0; i < newVersionArr.Count; i++)
        {
            if (i < oldVersionArr.Count)
            {
                if (newVersionArr[i] > oldVersionArr[i])
                {
                    newVersionArr = null;
                    oldVersionArr = null;
                    return true;
                }
                else if (newVersionArr[i] < oldVersionArr[i])
                {
                    newVersionArr = null;
                    oldVersionArr = null;
                    return false;
                }
            }
            else if (newVersionArr[i] > 0)
            {
                return true;
            }
        }
        return false;
    }
    //开始更新
    public void StartUpdate()
    {
        // Snapshots updateDataInfoDic into the queue and sets totalCount; with nothing queued,
        // _updateNextRes immediately sends its end notification, so the progress division in
        // _updateRes never sees zero.
        mWillUpdateResInfo = new List<ResInfo>();
        foreach (ResInfo info in updateDataInfoDic.Values)
        {
            mWillUpdateResInfo.Add(info);
        }
        totalCount = mWillUpdateResInfo.Count;
        _updateNextRes();
    }
    //更新下一个资源
    private void _updateNextRes()
    {
        // Starts only the head item; the chain continues because _updateRes calls back here after
        // each successful file.
        if (mWillUpdateResInfo != null && mWillUpdateResInfo.Count > 0)
        {
            StartCoroutine(_updateRes(mWillUpdateResInfo[0]));
        }
        else
        {
            Facade.Instance.SendNotification(1048585);     //资源更新结束
        }
    }

    //更新资源
    private IEnumerator _updateRes(ResInfo resInfo)
    {
        // The download URL is the server address, a platform folder (ios/, android/, or win32/ for
        // any other platform), the relative path, the .dj postfix and a timestamp query.
        string loadPath = mServerUrl + resInfo.path + djResPostfix;
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            loadPath = mServerUrl + "ios/" + resInfo.path + djResPostfix;
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            loadPath = mServerUrl + "android/" + resInfo.path + djResPostfix;
        }
        else
        {
            loadPath = mServerUrl + "win32/" + resInfo.path + djResPostfix;
        }
        loadPath = loadPath + "?" + DateTime.Now.ToString("yyyyMMddhhmmss");
        WWW www = new WWW(loadPath);

        while (!www.isDone)
        {
            yield return new WaitForSeconds(0.2f);
            if (www.error == null)
            {
                // Overall progress counts finished files plus the fraction of the current one:
                // with 4 files, 1 finished and the current at 0.5, it is 0.5/4 + 1/4 = 0.375.
                float percent = www.progress / totalCount + (updateCount * 1.0f / totalCount);
                Facade.Instance.SendNotification(1048584, percent);
            }
        }
        yield return www;
        Debug.Log(loadPath);
        // On success the item leaves the queue, is written under persistentDataPath at its
        // relative path, is recorded in ResInfo.xml, and only then does the next download start.
        if (www.error == null)
        {
            mWillUpdateResInfo.Remove(resInfo);
            updateCount += 1;
            string fileName = Application.persistentDataPath + "/" + resInfo.path + djResPostfix;

            //写下载的资源
            string fileDirectory = (fileName.Substring(0, fileName.LastIndexOf("/")));
            if (!Directory.Exists(fileDirectory))
            {
                //创建资源目录
                DirectoryInfo dInfo = Directory.CreateDirectory(fileDirectory);
            }
            File.WriteAllBytes(fileName, www.bytes);
            //更新信息
            _updateAndSaveDataResInfo(resInfo);
            www.Dispose();
            www = null;
            _updateNextRes();  //更新下一个

            resInfo = null;
        }
        else
        {
            // On failure the item stays at the head of the queue and no further download starts;
            // only the failure notification goes out.
            Debug.LogWarning(string.Format(" loadPath {0}  version  {1}", loadPath, resInfo.strVersion));
            www.Dispose();
            Facade.Instance.SendNotification(1048592);
        }
    }

    //保存并更新信息
    private void _updateAndSaveDataResInfo(ResInfo resInfo)
    {
        // Replaces or adds the entry by key, then persists the whole downloaded table.
        if (dataResInfoDic.ContainsKey(resInfo.key))
        {
            dataResInfoDic[resInfo.key] = resInfo;
        }
        else
        {
            dataResInfoDic.Add(resInfo.key, resInfo);
        }
        _saveResInfo(dataResInfoDic, "ResInfo.xml");
    }

    //保存资源版本信息
    private void _saveResInfo(Dictionary<string, ResInfo> dic, string path)
    {
        // Writes one row per entry with Key, Path and Version, the same attributes LoadDataResInfo
        // reads back; size and the client flag are not written, and the file is overwritten as a
        // whole.
        SecurityElement root = new SecurityElement("ResInfo");
        foreach (string key in dic.Keys)
        {
            ResInfo info = dic[key];
            SecurityElement item = new SecurityElement("row");
            item.AddAttribute("Key", info.key);
            item.AddAttribute("Path", info.path);
            item.AddAttribute("Version", info.strVersion);
            root.AddChild(item);
        }

        string result = root.ToString();
        string localPath = Application.persistentDataPath + "/" + path;
        Debug.Log(localPath);
        File.WriteAllText(localPath, result);
    }
    #endregion

    #region 外部访问函数
    //检查更新
    public void CheckUpdate(bool needAck = false)
    {
        // Clears checkUpdateEnd before starting, so anyone polling it sees false until this check
        // succeeds.
        checkUpdateEnd = false;
        StartCoroutine(LoadServerResInfo(needAck));
    }
    #endregion

    public void PreLoad()
    {
		// Resets the pay table before starting the two config coroutines, which run independently
		// of each other; the pay loader fills that table.
		Address.HRXmlVip.allProvinceName = new Dictionary<int, SanGuo.DB.Pay>();
        StartCoroutine(LoadClientConfig());
        StartCoroutine(LoadClientConfig1());
    }
    public IEnumerator LoadClientConfig1()
    {
        string xmlText = String.Empty;
        string filePath = Application.streamingAssetsPath + "/Pay.xml";
        // When streamingAssetsPath is a URL, as inside an Android package, the file is fetched
        // through WWW; otherwise it is read straight from disk.
        if (filePath.Contains("://"))
        {
            WWW www = new WWW(filePath);
            yield return www;
            xmlText = www.text;;
        }
        else
        {
            xmlText = File.ReadAllText(filePath);
        }
        LoadClientConfig1(xmlText);
        // SDK pay item info is requested only after the pay table has been filled.
        Game.GetSDKProxy().GameSDKPayItemInfo();

    }
    public static void LoadClientConfig1(String xmlText)
    {
        // Each child becomes a Pay record stored by ID, so a later duplicate ID overwrites an
        // earlier one. Every child is parsed whatever its tag, and the integer fields go through
        // int.Parse, so a missing or non-numeric attribute throws FormatException and the
        // remaining rows are not read.
        if (!string.IsNullOrEmpty(xmlText))
        {
            SecurityElement rootElement = CXmlRead.GetRootElementFromText(xmlText);
            if (rootElement!=null)
            {
                foreach (SecurityElement cConfigArructureChild in rootElement.Children)
                {
                    SanGuo.DB.Pay dArructureData = new SanGuo.DB.Pay();
                    dArructureData.ID = int.Parse(CommonFunc.XmlGetValue<string>(cConfigArructureChild, "ID", string.Empty));
                    dArructureData.Currency = CommonFunc.XmlGetValue<string>(cConfigArructureChild, "Currency", string.Empty);
                    dArructureData.Paynull = CommonFunc.XmlGetValue<string>(cConfigArructureChild, "Paynull", string.Empty);
                    dArructureData.Type =int.Parse( CommonFunc.XmlGetValue<string>(cConfigArructureChild, "Type", string.Empty));
                    dArructureData.Part = int.Parse( CommonFunc.XmlGetValue<string>(cConfigArructureChild, "Part", string.Empty));
                    dArructureData.Gain = int.Parse( CommonFunc.XmlGetValue<string>(cConfigArructureChild, "Gain", string.Empty));
                    dArructureData.FirstGain = int.Parse( CommonFunc.XmlGetValue<string>(cConfigArructureChild, "FirstGain", string.Empty));
                    dArructureData.GiveGain = int.Parse( CommonFunc.XmlGetValue<string>(cConfigArructureChild, "GiveGain", string.Empty));
                    dArructureData.BuyDay = int.Parse( CommonFunc.XmlGetValue<string>(cConfigArructureChild, "BuyDay", string.Empty));
                    dArructureData.Return = int.Parse( CommonFunc.XmlGetValue<string>(cConfigArructureChild, "Return", string.Empty));
                    dArructureData.FirstMark = CommonFunc.XmlGetValue<string>(cConfigArructureChild, "FirstMark", string.Empty);
                    dArructureData.MarkIcon = CommonFunc.XmlGetValue<string>(cConfigArructureChild, "MarkIcon", string.Empty);
                    dArructureData.ItemIcon = CommonFunc.XmlGetValue<string>(cConfigArructureChild, "ItemIcon", string.Empty);
                    dArructureData.VipExp = int.Parse(CommonFunc.XmlGetValue<string>(cConfigArructureChild, "VipExp", string.Empty));
                    dArructureData.ItemID = CommonFunc.XmlGetValue<string>(cConfigArructureChild, "ItemID", string.Empty);
                    dArructureData.NameID = CommonFunc.XmlGetValue<string>(cConfigArructureChild, "NameID", string.Empty);
                    dArructureData.payCount = CommonFunc.XmlGetValue<string>(cConfigArructureChild, "payCount", string.Empty);
                    Address.HRXmlVip.allProvinceName[dArructureData.ID]=dArructureData;                  
                }
            }
        }
    }
    public IEnumerator LoadClientConfig()
    {
        string xmlText = String.Empty;
        string filePath = String.Empty;
        // Picks the platform's config file from streaming assets: Config_Android.xml,
        // Config_IOS.xml, or Config.xml for every other platform.
        if (Application.platform == RuntimePlatform.Android)
        {
            filePath = Application.streamingAssetsPath + "/Config_Android.xml";
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            filePath = Application.streamingAssetsPath + "/Config_IOS.xml";
        }
        else
        {
            filePath = Application.streamingAssetsPath + "/Config.xml";
        }
        // Same URL-or-disk choice as the pay loader.
        if (filePath.Contains("://"))
        {
            WWW www = new WWW(filePath);
            yield return www;
            xmlText = www.text;
        }
        else
        {
            xmlText = File.ReadAllText(filePath);
        }
        // Order matters here: the server address must come from the client config before
        // CheckUpdate builds its URL, and both tables must be loaded before MergeResInfo, whose
        // result CheckUpdate compares against.
        ClientConfig.instance.LoadClientConfig(xmlText);
        mServerUrl = ClientConfig.instance.resAddress;
		LoadPackageResInfo();
		LoadDataResInfo();
        MergeResInfo();
		CheckUpdate();
    }

    /// <summary>
    /// Runs after DealBaseCacheData has filled netInitMSGs. It waits for a frame end, always
    /// requests the chapter list, then handles each listed module in a fixed order, yielding to a
    /// frame end between them.
    /// </summary>
    IEnumerator _DealBaseCacheData()
    {   
        yield return new WaitForEndOfFrame();
        PVEProxy pveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
        HeroProxy heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        ArtifactProxy artifactProxy = Facade.Instance.RetrieveProxy(ArtifactProxy.NAME) as ArtifactProxy;
        HeroOfficeProxy heroOfficeProxy = Facade.Instance.RetrieveProxy(HeroOfficeProxy.NAME) as HeroOfficeProxy;
        RelicsProxy relicsProxy = Facade.Instance.RetrieveProxy(RelicsProxy.NAME) as RelicsProxy;
        PlayerProxy _PlayerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        
        pveProxy.SendReqChapterList(false);
        yield return new WaitForEndOfFrame();
        if (_PlayerProxy.netInitMSGs.Contains((ushort)UI_MSG_TAG.NGAckHeroList))
        { 
            // When the cached module passes its MD5 check, the stored message bytes are
            // deserialized, handed to the owning proxy and marked handled through DealInitMSG;
            // otherwise a fresh request goes to the server.
            if (_PlayerProxy.localCacheData.CheckModuleMd5((uint)UI_MSG_TAG.NGAckHeroList))
            {
                NGAckHeroList _NGAckHeroList = new NGAckHeroList();
                CommonFunc.ReadMSGByStream(_NGAckHeroList, _PlayerProxy.localCacheData.ReadModuleLocalData((uint)UI_MSG_TAG.NGAckHeroList).data);
                heroProxy.DealAckHeroList(_NGAckHeroList);
                _PlayerProxy.DealInitMSG(UI_MSG_TAG.NGAckHeroList);
                yield return new WaitForEndOfFrame();
            }
            else
            {   
                heroProxy.SendReqHeroList();
                yield return new WaitForEndOfFrame();
            }
        }
        if (_PlayerProxy.netInitMSGs.Contains((ushort)UI_MSG_TAG.NGAckEquipList))
        {
            if (_PlayerProxy.localCacheData.CheckModuleMd5((uint)UI_MSG_TAG.NGAckEquipList))
            {
                NGAckEquipList _NGAckEquipList = new NGAckEquipList();
                CommonFunc.ReadMSGByStream(_NGAckEquipList, _PlayerProxy.localCacheData.ReadModuleLocalData((uint)UI_MSG_TAG.NGAckEquipList).data);
                artifactProxy.DealAckEquipList(_NGAckEquipList);
                _PlayerProxy.DealInitMSG(UI_MSG_TAG.NGAckEquipList);
                yield return new WaitForEndOfFrame();
            }
            else
            {
                artifactProxy.SendReqEquipList();
                yield return new WaitForEndOfFrame();
            }
        }
		// Treasure list: same cache-or-request choice, with the request sent through
		// TreasureProxy.
		if (_PlayerProxy.netInitMSGs.Contains((ushort)UI_MSG_TAG.NGAckGetCimeliaList))
		{ 
			if (_PlayerProxy.localCacheData.CheckModuleMd5((uint)UI_MSG_TAG.NGAckGetCimeliaList))
			{ 
				NGAckGetCimeliaList _NGAckGetCimeliaList = new NGAckGetCimeliaList();
				CommonFunc.ReadMSGByStream(_NGAckGetCimeliaList, _PlayerProxy.localCacheData.ReadModuleLocalData((uint)UI_MSG_TAG.NGAckGetCimeliaList).data);
				_PlayerProxy.DealInitMSG(UI_MSG_TAG.NGAckGetCimeliaList);
                yield return new WaitForEndOfFrame();
			}
			else
			{
				TreasureProxy _TreasureProxy = Facade.Instance.RetrieveProxy(TreasureProxy.NAME) as TreasureProxy;  
                _TreasureProxy.SendReqGetCimeliaList();
                yield return new WaitForEndOfFrame();
			}
		} 

		//获取任命所有信息(部位与将领信息)
		if (_PlayerProxy.netInitMSGs.Contains((ushort)UI_MSG_TAG.NGAckOfficeInfo))
		{
			if (_PlayerProxy.localCacheData.CheckModuleMd5((uint)UI_MSG_TAG.NGAckOfficeInfo))
			{
				NGAckOfficeInfo  _NGAckOfficeInfo = new NGAckOfficeInfo ();
				CommonFunc.ReadMSGByStream(_NGAckOfficeInfo, _PlayerProxy.localCacheData.ReadModuleLocalData((uint)UI_MSG_TAG.NGAckOfficeInfo).data);
				heroOfficeProxy.DealOfficeInfo(_NGAckOfficeInfo);
				_PlayerProxy.DealInitMSG(UI_MSG_TAG.NGAckOfficeInfo);
				yield return new WaitForEndOfFrame();
			}
			else
			{ 
				HeroOfficeProxy.SendReqOfficInfo();
				yield return new WaitForEndOfFrame();
			}
		} 

        //神器
        if (_PlayerProxy.netInitMSGs.Contains((ushort)UI_MSG_TAG.NGAckRelicsBaseInfo))
        {
            if (_PlayerProxy.localCacheData.CheckModuleMd5((uint)UI_MSG_TAG.NGAckRelicsBaseInfo))
            {
                NGAckRelicsBaseInfo _NGAckRelicsBaseInfo = new NGAckRelicsBaseInfo();
                CommonFunc.ReadMSGByStream(_NGAckRelicsBaseInfo, _PlayerProxy.localCacheData.ReadModuleLocalData((uint)UI_MSG_TAG.NGAckRelicsBaseInfo).data);
                relicsProxy.DealAckRelicsBaseInfo(_NGAckRelicsBaseInfo);
                _PlayerProxy.DealInitMSG(UI_MSG_TAG.NGAckRelicsBaseInfo);
                yield return new WaitForEndOfFrame();
            }
            else
            {
                RelicsProxy.SendReqRelicsInfo();
                yield return new WaitForEndOfFrame();
            }
        }
        yield return new WaitForEndOfFrame();
    }

    public void DealBaseCacheData()
    { 
        // Requests bag items and builds the set of init messages this player needs: wealth and
        // hero list always, chapter list only when the PVE proxy asks for a refresh, and equip,
        // treasure, appointment and relics only when their level conditions pass.
        PlayerProxy _PlayerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        PlayerBagProxy _PlayerBagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME)as PlayerBagProxy;
        _PlayerBagProxy.SendReqBagItems();
		_PlayerProxy.netInitMSGs.Add((ushort)UI_MSG_TAG.NGAckUserWealthInfo);

        PVEProxy pveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
        if(pveProxy.shouldRefresh)
        {
			_PlayerProxy.netInitMSGs.Add((ushort)UI_MSG_TAG.NGAckChapterList);
        }
		_PlayerProxy.netInitMSGs.Add((ushort)UI_MSG_TAG.NGAckHeroList);
        if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UP_NEWEQUIP))
        {
            _PlayerProxy.netInitMSGs.Add((ushort)UI_MSG_TAG.NGAckEquipList);
        }

        if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_HERO_TREASURE))
        {
            _PlayerProxy.netInitMSGs.Add((ushort)UI_MSG_TAG.NGAckGetCimeliaList);
        }

		//任命
        if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_APPOINT))
		{
			_PlayerProxy.netInitMSGs.Add((ushort)UI_MSG_TAG.NGAckOfficeInfo);
		}

        // Relics require the player level to be at least the Value of camp base row 150, parsed as
        // an integer.
        if (_PlayerProxy.playerBaseInfo.level >= int.Parse(DBStore.instance.getCampBase(150).Value))
        {
            _PlayerProxy.netInitMSGs.Add((ushort)UI_MSG_TAG.NGAckRelicsBaseInfo);
        }
        // The coroutine reads netInitMSGs after this point, so every tag must be added before it
        // starts.
        StartCoroutine(_DealBaseCacheData());
    }
    private IEnumerator _PreLoadDBData()
    {
        // Collects the table loaders in a fixed order; the loop below calls one per frame, so
        // loading is spread over many frames instead of blocking a single one.
        List<DBStore.loadDelegate> loadDelegates = new List<DBStore.loadDelegate>();
		loadDelegates.Add(DBStore.instance.LoadGuildBase);
		loadDelegates.Add(DBStore.instance.LoadRoleBase);
		loadDelegates.Add(DBStore.instance.LoadRoleAvatar);
		loadDelegates.Add(DBStore.instance.LoadHero);

		loadDelegates.Add(DBStore.instance.LoadFunctionOpen);  
		loadDelegates.Add(DBStore.instance.LoadSpeBase);
		loadDelegates.Add(DBStore.instance.LoadCampBase);
		loadDelegates.Add(DBStore.instance.LoadTalentBase);
		loadDelegates.Add(DBStore.instance.LoadOfficeBase);
		loadDelegates.Add(DBStore.instance.LoadParameters);
	    loadDelegates.Add(DBStore.instance.LoadWorldBossBase);
		loadDelegates.Add(DBStore.instance.LoadBarbarianBase);
		loadDelegates.Add(DBStore.instance.LoadRecruitBase);
		loadDelegates.Add(DBStore.instance.LoadRoleExp);

        //神器配置表
        loadDelegates.Add(DBStore.instance.LoadArtifact);
        loadDelegates.Add(DBStore.instance.LoadArtifactSlot);
        loadDelegates.Add(DBStore.instance.LoadArtifactStar);
        loadDelegates.Add(DBStore.instance.LoadArtifactStrengthen);
        loadDelegates.Add(DBStore.instance.LoadArtifactUpgrade);
        loadDelegates.Add(DBStore.instance.LoadNPC);
        loadDelegates.Add(DBStore.instance.LoadWorldBossCity);
        
        loadDelegates.Add(DBStore.instance.LoadRising);

        loadDelegates.Add(DBStore.instance.LoadGuideStep);     

        loadDelegates.Add(DBStore.instance.LoadItem);
        loadDelegates.Add(DBStore.instance.LoadChapter);  

        loadDelegates.Add(DBStore.instance.LoadHeroExp);
        loadDelegates.Add(DBStore.instance.LoadHeroStar);
        loadDelegates.Add(DBStore.instance.LoadHeroBase);
        loadDelegates.Add(DBStore.instance.LoadHeroSoulSec);
        loadDelegates.Add(DBStore.instance.LoadHeroEvolution);
        loadDelegates.Add(DBStore.instance.LoadTalent);  
        loadDelegates.Add(DBStore.instance.LoadAwake);
        loadDelegates.Add(DBStore.instance.LoadArms); 
        loadDelegates.Add(DBStore.instance.LoadArmsProp); 
        loadDelegates.Add(DBStore.instance.LoadArmsSkill); 
        loadDelegates.Add(DBStore.instance.LoadHeroGift);
        loadDelegates.Add(DBStore.instance.LoadHeroGiftSkill);
        loadDelegates.Add(DBStore.instance.LoadHeroGiftCost);

        loadDelegates.Add(DBStore.instance.LoadEquip);
        loadDelegates.Add(DBStore.instance.LoadEquipBase);

        #region Barbarian Mine
        loadDelegates.Add(DBStore.instance.LoadGem);
        loadDelegates.Add(DBStore.instance.LoadGemCellType);
        loadDelegates.Add(DBStore.instance.LoadHeroFetters);
        loadDelegates.Add(DBStore.instance.LoadSkill);
        #endregion

        // Each loader runs to completion before the coroutine yields to the end of the frame.
        for (int i = 0; i < loadDelegates.Count; ++i)
        {
            loadDelegates[i]();
            yield return new WaitForEndOfFrame();
        }
    }

    public void AfterLoad()
    {
		// Mobile builds, and any build where DB/xmlData is a downloaded resource, load the binary
		// table data; other builds read tables from XML directly. The resInfoDic indexer throws if
		// DB/xmlData is missing, but it is only evaluated on non-mobile platforms.
		if (Application.platform == RuntimePlatform.Android ||
			Application.platform == RuntimePlatform.IPhonePlayer ||
			!Game.GetResourceManager().resInfoDic["DB/xmlData"].client)
		{
			LoadResByKey("DB/xmlData", delegate(string key, Object obj, System.Object userData)
			                      {
                TextAsset texData = obj as TextAsset;
				if (texData != null)
				{
                    Debug.Log("AfterLoad texData != null");
                    DBStore.instance.dbBytes = texData.bytes;
                    // Header layout: an int table count, then per table a name string, an int
                    // offset and an int size into dbBytes; for a repeated name the first entry is
                    // kept.
                    ByteBuffer buffer = new ByteBuffer(texData.bytes);
                    DBStore.instance.xmlProtoInfos.Clear();
                    int tableCount = buffer.ReadInt();
                    for (int index = 0; index < tableCount; ++index)
                    {
                        DBStore.XMLProtoInfo info = new DBStore.XMLProtoInfo();
                        info.xmlName = buffer.ReadString();
                        info.offset = buffer.ReadInt();
                        info.size = buffer.ReadInt();
                        if (!DBStore.instance.xmlProtoInfos.ContainsKey(info.xmlName))
                        {
                            DBStore.instance.xmlProtoInfos.Add(info.xmlName, info);
                        }
                    }
                    buffer.Close();
                    buffer = null;
					DBStore.instance.loadFromXML = false;
				}
				else
				{
					// Without a TextAsset the store falls back to XML loading instead of the
					// binary data.
					DBStore.instance.loadFromXML = true;
				}
				// Language loading and the completion notification run inside the callback, so
				// they wait for the data load.
				Localization.LoadLanguage();
				Facade.Instance.SendNotification(1048609);
			});
		}
		else
		{
            DBStore.instance.loadFromXML = true;
			Facade.Instance.SendNotification(1048609);
		}

        // These start at once, before the DB/xmlData callback above has necessarily run.
        IconManager.GetInstance().LoadIcon();
        StartCoroutine(_PreLoadDBData());
    }

    /// <summary>
    /// 图集管理器管理的是在图集窗口里面
    /// 通知 AtlasManager LoadAtlasAssetBundle 
    /// </summary>
    public void LoadAllAtlas()
    {
        AtlasManager.GetInstance().LoadAllAtlas();
    }

    private GameObject heroMountObj(Dictionary<string, Object> HeroMount, System.Object userObj)
    {
        // Instantiates each loaded object: the entry whose key equals userObj.ToString() becomes
        // the hero, every other entry a mount parented to root. The hero is then attached to the
        // mount's MountCfg actorMeshPosPoint with zero local position and identity rotation; with
        // several mount entries, the last one instantiated is the one used.
        GameObject root = new GameObject();
        GameObject heroObj = null;
        GameObject mountObj = null;
        foreach (KeyValuePair<string, Object> tempRes in HeroMount)
        {
            int id = 0;
            int.TryParse(tempRes.Key, out id);
            if (tempRes.Key == userObj.ToString())  //英雄坐骑
            {
                heroObj =Instantiate(tempRes.Value) as GameObject ;
				heroObj.transform.localScale = Vector3.one * 320;
                heroObj.gameObject.layer = 9;
            }
            else
            {
                mountObj = Instantiate(tempRes.Value) as GameObject;
                mountObj.transform.parent = root.transform;
                mountObj.transform.localScale = Vector3.one * 256;
                mountObj.gameObject.layer = 9;
            }
        }
		MountCfg M_MOunt = mountObj != null ? mountObj.GetComponent<MountCfg>() : null;
		// With no mount, or a mount lacking MountCfg, the error is logged and root is returned
		// without the hero attached.
		if (M_MOunt==null)
		{
			Debug.LogError(">>>>>>>>>>>>>>>");
			return root;
		}
        heroObj.transform.parent =mountObj.GetComponent<MountCfg>().actorMeshPosPoint ;
        heroObj.transform.localPosition = Util.zeroVec3;
        heroObj.transform.localRotation = Util.indentityQuaternion;
        mountObj.transform.localRotation = new Quaternion(0, 180, 0, 0);
        mountObj.transform.localPosition = Vector3.zero;
        return root;
    }
    #region 下载加载图片资源
    public void LoadTexture2D(string ID, ResLoadFinishDelegate callback, System.Object userData = null)
    {
        // Loads a PNG named by ID from the AngerHeroIcon streaming folder and reports through the
        // same ResLoadFinishDelegate as single loads; the key passed back is the ID.
        OneResLoadInfo info = new OneResLoadInfo();
        info.key = ID;
        info.type = OneResLoadInfo.eType.resTexture2D;
        info.callBack = callback;
        info.userData = userData;
        mResLoadDic.Add(++mResLoadIndex, info);
        StartCoroutine(_LoadTexure2D(ID, info));
    }
    private IEnumerator _LoadTexure2D(string ID, OneResLoadInfo info)
    {
        string filepath = Application.streamingAssetsPath + "/AngerHeroIcon/" + ID + ".png";
        WWW www=new WWW(filepath );
        yield return www;
        // Both branches mark the entry done, so Update always calls back; only success sets
        // resObj, so a failure delivers null.
        if (www.error != null)
        {
            Debug.LogError("LoadTexture Failed!+" + ID+"//"+www.error);
            info.isLoadEnd = true;
        }
        else
        {   
            info.isLoadEnd = true;
            info.resObj = www.texture;
        }
    }
    #endregion

    public void Update()
    {
        // Polls pending entries and dispatches at most one finished entry per call: the break
        // after the first completed one leaves the rest for later frames. The callback is cast
        // according to eType, and a callback of another delegate type is skipped.
        if (mResLoadDic.Count > 0)
        {
            Stack<int> removeKeys = new Stack<int>();
            foreach (int curIndex in mResLoadDic.Keys)
            {
                OneResLoadInfo curInfo = mResLoadDic[curIndex];
                try
                {
                    if (curInfo.isLoadEnd)
                    {
                        switch (curInfo.type)
                        {
                            case OneResLoadInfo.eType.resLoad:
                                ResLoadFinishDelegate callBack1 = curInfo.callBack as ResLoadFinishDelegate;
                                if (callBack1 != null)
                                {
                                    callBack1(curInfo.key, curInfo.resObj as Object, curInfo.userData);
                                }
                                break;
                            case OneResLoadInfo.eType.resListLoad:
                                ResListLoadFinishDelegate callBack2 = curInfo.callBack as ResListLoadFinishDelegate;
                                Dictionary<string, Object> objs2 = curInfo.resObj as Dictionary<string, Object>;
                                if (callBack2 != null)
                                {
                                    callBack2(objs2, curInfo.userData);
                                }
                                break;
                            case OneResLoadInfo.eType.sceneLoad:
                                SceneLoadFinishDelegate callBack4 = curInfo.callBack as SceneLoadFinishDelegate;
                                if (callBack4 != null)
                                {
                                    callBack4(curInfo.key);
                                }
                                break;
                            case OneResLoadInfo.eType.resHeroMountLoad:
                                ResHeroMountFinishDelegate callBack5 = curInfo.callBack as ResHeroMountFinishDelegate;
                                Dictionary<string, Object> objs5 = curInfo.resObj as Dictionary<string, Object>;
                                // objs5 must be set; a null result throws here, and the catch
                                // below drops the entry.
                                List<string> keys=new List<string>(objs5.Keys);
                                if (callBack5 != null)
                                {
                                    callBack5(keys, heroMountObj(objs5, curInfo.userData), curInfo.userData);
                                }
                                break;
                            case OneResLoadInfo.eType.resTexture2D:
                                ResLoadFinishDelegate callback3 = curInfo.callBack as ResLoadFinishDelegate;
                                if (callback3 != null)
                                {
                                    callback3(curInfo.key, curInfo.resObj as Object, curInfo.userData);
                                }
                                break;
                        }
                        // Removal is deferred until after the loop, because removing from a
                        // Dictionary while enumerating it invalidates the enumerator.
                        removeKeys.Push(curIndex);
                        break;
                    }
                }
                catch(Exception ee)
                {
                    // An exception in dispatch or in a callback drops its entry so it is not
                    // retried; a UnityException is rethrown, anything else is logged and Update
                    // returns for this frame.
                    mResLoadDic.Remove(curIndex);
                    UnityException ux = ee as UnityException;
                    if (ux != null)
                    {
                        throw ux;
                    }
                    Debug.LogError(ee.StackTrace);
                    return;
                }
            }
            while (removeKeys.Count > 0)
            {
                mResLoadDic.Remove(removeKeys.Pop());
            }
        }
    }
}
