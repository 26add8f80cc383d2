/*
 * CommonFunc helpers over the engine's transform hierarchy.
 */
using UnityEngine;

public static partial class CommonFunc
{
    /// <summary>
    /// The first transform named name below parent, searched depth first through all descendants;
    /// null when there is none.
    /// </summary>
    public static Transform Find(Transform parent, string name)
    {
        if (parent == null)
        {
            return null;
        }
        for (int i = 0; i < parent.childCount; i++)
        {
            Transform child = parent.GetChild(i);
            if (child.name == name)
            {
                return child;
            }
            Transform found = Find(child, name);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    /// <summary>
    /// Puts trans and every descendant on layer.
    /// </summary>
    public static void SetLayer(Transform trans, int layer)
    {
        if (trans == null)
        {
            return;
        }
        trans.gameObject.layer = layer;
        for (int i = 0; i < trans.childCount; i++)
        {
            SetLayer(trans.GetChild(i), layer);
        }
    }
}
