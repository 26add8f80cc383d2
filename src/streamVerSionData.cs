/*
 * Caches loaded AssetBundles by name in a static dictionary shared by all callers, and returns a
 * bundle's main asset when asked by that name. The first bundle registered under a name is kept,
 * and later ones with the same name are ignored.
 */
using UnityEngine;
using System.Collections.Generic;

public class streamVerSionData
{
    static public Dictionary<string, AssetBundle> MyVersionStreamPool = new Dictionary<string, AssetBundle>();
    static public void GetBundleDataPool(string thisname,AssetBundle go)
    {
        if (!MyVersionStreamPool.ContainsKey(thisname))
        {
            MyVersionStreamPool.Add(thisname, go);
            // For these bundles, every material on the mesh and skinned-mesh renderers of the main
            // asset, including inactive children, is given the shader that Shader.Find returns for
            // its current shader's name.
            if (thisname.Contains("P-M-"))
            {
                GameObject thisobj = go.mainAsset as GameObject;
                SkinnedMeshRenderer[] rArray = thisobj.GetComponentsInChildren<SkinnedMeshRenderer>(true);
                MeshRenderer[] rArray1 = thisobj.GetComponentsInChildren<MeshRenderer>(true);
                foreach (SkinnedMeshRenderer r in rArray)
                {
                    foreach (Material m in r.materials)
                    {
                        m.shader = Shader.Find(m.shader.name);
                    }
                }
                foreach (MeshRenderer r in rArray1)
                {
                    foreach (Material m in r.materials)
                    {
                        m.shader = Shader.Find(m.shader.name);
                    }
                }
            }
        }
    }

    static public UnityEngine.Object OutStreamObj(string BundleName)
    {
        AssetBundle ab=null;
        // An unknown name leaves ab null, so the method returns null instead of throwing.
        MyVersionStreamPool.TryGetValue(BundleName, out ab);
        return ab != null ? ab.mainAsset : null;
    }
}
