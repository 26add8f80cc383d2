/*
 * One resource LoadManager loads: the asset bundle of its Name from the dynamic assets folder
 * (LoadManager.GetAssetsWWWLoadPath). State goes UNLOAD → LOADING → LOADED, or LOADERRO when the
 * bundle can't be read; Data is the bundle's main asset, handed to LoadComplate when the load ends.
 */
using System.Collections;
using UnityEngine;

public class LoadRes : MonoBehaviour
{
    public string Path;
    public string Name;
    public LoadManager.ResType Type;
    public LoadManager.LoadResCallback LoadComplate;
    public LoadManager.LoadState State = LoadManager.LoadState.UNLOAD;
    public Object Data;

    public void Load()
    {
        State = LoadManager.LoadState.LOADING;
        StartCoroutine(_load());
    }

    private IEnumerator _load()
    {
        WWW www = new WWW(LoadManager.GetAssetsWWWLoadPath(Name));
        yield return www;
        if (www.error == null && www.assetBundle != null)
        {
            Data = www.assetBundle.mainAsset;
            www.assetBundle.Unload(false);
            State = LoadManager.LoadState.LOADED;
        }
        else
        {
            State = LoadManager.LoadState.LOADERRO;
        }
        if (LoadComplate != null)
        {
            LoadComplate(Data);
        }
    }
}
