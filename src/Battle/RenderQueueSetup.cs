/*
 * On Start, assigns renderQueue to the material of every Renderer under this object, inactive ones
 * included; reading renderer.material gives each renderer its own material instance.
 */
using UnityEngine;

namespace Battle
{
public class RenderQueueSetup : MonoBehaviour
{
    public int renderQueue;

    void Start()
    {
        Renderer[] renderers = GetComponentsInChildren<Renderer>(true);
        foreach (Renderer renderer in renderers)
        {
            renderer.material.renderQueue = renderQueue;
        }
    }
}
}
