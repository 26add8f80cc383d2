/*
 * Caches the renderers found under this object, together with their game objects, in a serialized
 * array.
 */
using System;
using UnityEngine;

public class RendererList : MonoBehaviour {

    [Serializable]
    public class RendererEnt
    {
        public Renderer renderer;
        public GameObject gameobject;
    }
    public RendererEnt[] rendererEntArr;

    public void Collect()
    {
        // GetComponentsInChildren without an argument skips inactive objects, and each call
        // replaces the previous array entirely.
        Renderer[] renderArr = gameObject.GetComponentsInChildren<Renderer>();
        int renderCount = renderArr.Length;
        rendererEntArr = new RendererEnt[renderCount];
        for (int i = 0; i < renderCount; i++)
        {
            rendererEntArr[i] = new RendererEnt();
            rendererEntArr[i].renderer = renderArr[i];
            rendererEntArr[i].gameobject = renderArr[i].gameObject;
        }
    }
}
