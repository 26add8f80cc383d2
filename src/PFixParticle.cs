/*
 * Keeps particle, trail and mesh renderers under this object drawn over a UI widget by setting
 * their sorting order to one above the widget's draw call, or above a panel when there is no
 * widget draw call. Start does the first pass if the draw call already exists. LateUpdate compares
 * the draw call's order with old every frame and clears mInitFlag to force a fresh pass when the
 * order changes or when no pass has run yet. A full pass (reset true) finds the child components
 * and caches them in lists. The non-reset path reuses those caches, reapplies a changed order and
 * drops destroyed entries.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 修复粒子 每次窗体动态创建之后调用
/// </summary>
[AddComponentMenu("Custom/PFixParticle")]
public class PFixParticle : MonoBehaviour
{
    /// <summary>
    /// Source of the base order; when it and its draw call are present, it takes precedence over
    /// panel.
    /// </summary>
    public UIWidget widget;

    /// <summary>
    /// Used only when widget or its draw call is missing.
    /// </summary>
    public UIPanel panel;

    /// <summary>
    /// True once a full pass has run for the current order; LateUpdate clears it to make the next
    /// check rescan.
    /// </summary>
    public bool mInitFlag;

    /// <summary>
    /// Last draw call sortingOrder seen, held as a float and compared each frame to detect a
    /// change.
    /// </summary>
    public float old;

    /// <summary>
    /// Caches filled by the full pass; this one holds ParticleAnimators and mListMeshRendererSystem
    /// holds ParticleSystems.
    /// </summary>
    List<ParticleAnimator> mListParticleSystem = new List<ParticleAnimator>();

    List<ParticleRenderer> mListParticleRenderer = new List<ParticleRenderer>();

    List<ParticleSystem> mListMeshRendererSystem = new List<ParticleSystem>();

    List<TrailRenderer> mListTrailRenderer = new List<TrailRenderer>();

    List<MeshRenderer> mListMeshRenderer = new List<MeshRenderer>();

    List<UISprite> mListUISprite = new List<UISprite>();

    /// <summary>
    /// Order written to every cached renderer; the default stays only if a full pass finds neither
    /// a widget draw call nor a panel.
    /// </summary>
    public int renderQueue = 3000;

    /// <summary>
    /// If the draw call does not exist yet, nothing happens here and LateUpdate does the first pass
    /// once it appears.
    /// </summary>
    void Start()
    {
        if (widget != null && widget.drawCall != null && !mInitFlag)
        {
            old = widget.drawCall.sortingOrder;

            mInitFlag = true;

            FixRenderQueue(true);
        }
    }

    void LateUpdate()
    {
        // Example: the draw call order goes from 5 to 8, so old becomes 8, the flag is cleared,
        // and the block below rescans in the same frame with renderQueue 9.
        if (widget != null && widget.drawCall != null && old != widget.drawCall.sortingOrder)
        {
            old = widget.drawCall.sortingOrder;

            mInitFlag = false;
        }
        // Also catches the case where Start ran before the widget had a draw call.
        if (widget != null && widget.drawCall != null && !mInitFlag)
        {
            mInitFlag = true;

            FixRenderQueue(true);
        }
    }

    /// <summary>
    /// 修复粒子
    /// </summary>
    /// <param name="reset">If set to <c>true</c> reset.</param>
    public void FixRenderQueue(bool reset)
    {
        if (reset)
        {
            if (widget != null && widget.drawCall != null)
            {
                // Registers this component with the widget's draw call before the order is read
                // from it.
                widget.drawCall.AddFixParticle(this);

                // One above the widget's draw call so the effects draw over it; a sortingOrder of
                // 4 gives 5.
                renderQueue = widget.drawCall.sortingOrder + 1;
            }
            else if (panel != null)
            {
                renderQueue = panel.sortingOrder + 1;
            }
            // Caches are rebuilt from scratch so removed children are dropped and repeated passes
            // do not add duplicates.
            mListParticleSystem.Clear();

            mListParticleRenderer.Clear();

            mListMeshRendererSystem.Clear();

            mListTrailRenderer.Clear();

            mListMeshRenderer.Clear();

            mListUISprite.Clear();

            // includeInactive is true, so disabled effects also get the order and show correctly
            // once they are enabled.
            ParticleAnimator[] arrParticleAnimator = GetComponentsInChildren<ParticleAnimator>(true);

            if (arrParticleAnimator != null && arrParticleAnimator.Length > 0)
            {
                for (int i = 0, max = arrParticleAnimator.Length; i < max; i++)
                {
                    ParticleAnimator item = arrParticleAnimator[i];
                    item.GetComponent<Renderer>().sortingOrder = renderQueue;
                    mListParticleSystem.Add(item);
                }
            }

            ParticleRenderer[] arrParticleRenderer = GetComponentsInChildren<ParticleRenderer>(true);

            if (arrParticleRenderer != null && arrParticleRenderer.Length > 0)
            {
                for (int i = 0, max = arrParticleRenderer.Length; i < max; i++)
                {
                    ParticleRenderer item = arrParticleRenderer[i];
                    item.sortingOrder = renderQueue;
                    mListParticleRenderer.Add(item);
                }
            }

            ParticleSystem[] arrParticleSystem = GetComponentsInChildren<ParticleSystem>(true);

            if (arrParticleSystem != null && arrParticleSystem.Length > 0)
            {
                for (int i = 0, max = arrParticleSystem.Length; i < max; i++)
                {
                    ParticleSystem item = arrParticleSystem[i];
                    item.GetComponent<Renderer>().sortingOrder = renderQueue;
                    mListMeshRendererSystem.Add(item);
                }
            }

            TrailRenderer[] arrTrailRenderer = GetComponentsInChildren<TrailRenderer>(true);

            if (arrParticleSystem != null && arrTrailRenderer.Length > 0)
            {
                for (int i = 0, max = arrTrailRenderer.Length; i < max; i++)
                {
                    TrailRenderer item = arrTrailRenderer[i];
                    item.sortingOrder = renderQueue;
                    mListTrailRenderer.Add(item);
                }
            }

            // Any MeshRenderer under this object is included, not only those on particle effects.
            MeshRenderer[] arrMeshRenderer = GetComponentsInChildren<MeshRenderer>(true);

            if (arrMeshRenderer != null && arrMeshRenderer.Length > 0)
            {
                for (int i = 0, max = arrMeshRenderer.Length; i < max; i++)
                {
                    MeshRenderer item = arrMeshRenderer[i];
                    item.sortingOrder = renderQueue;
                    mListMeshRenderer.Add(item);
                }
            }


            UISprite[] arrUISprite = GetComponentsInChildren<UISprite>(true);

            if (arrUISprite != null && arrUISprite.Length > 0)
            {
                for (int i = 0, max = arrUISprite.Length; i < max; i++)
                {
                    UISprite item = arrUISprite[i];
                }
            }

            return;
        }
        else
        {
            // If either of these caches is empty, a full pass runs instead, so an object with no
            // ParticleAnimator or ParticleRenderer children always takes the full path.
            if (mListParticleSystem.Count < 1 || mListParticleRenderer.Count < 1)
            {
                FixRenderQueue(true);
                return;
            }

            // The loops below run only when a new order was read.
            bool isChange = false;

            if (widget != null && widget.drawCall != null)
            {
                if (renderQueue != widget.drawCall.sortingOrder + 1)
                {
                    renderQueue = widget.drawCall.sortingOrder + 1;
                    isChange = true;
                }
            }
            else if (panel != null)
            {
                if (renderQueue != panel.sortingOrder + 1)
                {
                    renderQueue = panel.sortingOrder + 1;
                    isChange = true;
                }
            }

            // Each loop walks backward so RemoveAt on a destroyed entry does not shift entries not
            // yet visited.
            if (isChange)
            {
                if (mListParticleSystem != null && mListParticleSystem.Count > 0)
                {
                    for (int i = mListParticleSystem.Count - 1; i >= 0; i--)
                    {
                        ParticleAnimator item = mListParticleSystem[i];

                        // Unity's overloaded equality makes a destroyed component compare equal to
                        // null, which is how stale entries are detected.
                        if (item != null)
                        {
                            item.GetComponent<Renderer>().sortingOrder = renderQueue;
                        }
                        else
                        {
                            mListParticleSystem.RemoveAt(i);
                        }
                    }
                }

                if (mListParticleRenderer != null && mListParticleRenderer.Count > 0)
                {
                    for (int i = mListParticleRenderer.Count - 1; i >= 0; i--)
                    {
                        ParticleRenderer item = mListParticleRenderer[i];

                        if (item != null)
                        {
                            item.sortingOrder = renderQueue;
                        }
                        else
                        {
                            mListParticleRenderer.RemoveAt(i);
                        }
                    }
                }

                if (mListMeshRendererSystem != null && mListMeshRendererSystem.Count > 0)
                {
                    for (int i = mListMeshRendererSystem.Count - 1; i >= 0; i--)
                    {
                        ParticleSystem item = mListMeshRendererSystem[i];

                        if (item != null)
                        {
                            item.GetComponent<Renderer>().sortingOrder = renderQueue;
                        }
                        else
                        {
                            mListMeshRendererSystem.RemoveAt(i);
                        }
                    }
                }

                if (mListTrailRenderer != null && mListTrailRenderer.Count > 0)
                {
                    for (int i = mListTrailRenderer.Count - 1; i >= 0; i--)
                    {
                        TrailRenderer item = mListTrailRenderer[i];

                        if (item != null)
                        {
                            item.sortingOrder = renderQueue;
                        }
                        else
                        {
                            mListTrailRenderer.RemoveAt(i);
                        }
                    }
                }

                if (mListMeshRenderer != null && mListMeshRenderer.Count > 0)
                {
                    for (int i = mListMeshRenderer.Count - 1; i >= 0; i--)
                    {
                        MeshRenderer item = mListMeshRenderer[i];

                        if (item != null)
                        {
                            item.sortingOrder = renderQueue;
                        }
                        else
                        {
                            mListMeshRenderer.RemoveAt(i);
                        }
                    }
                }

                if (mListUISprite != null && mListUISprite.Count > 0)
                {
                    for (int i = mListUISprite.Count - 1; i >= 0; i--)
                    {
                        UISprite item = mListUISprite[i];

                        if (item != null)
                        {
                            continue;
                        }
                    }
                }

            }

        }
    }

    /// <summary>
    /// 重新设置渲染队列数据
    /// </summary>
    public void ResetRenderQueue()
    {
        // Always takes the full path, rereading the base order and collecting the children again,
        // unlike FixRenderQueue(false), which reuses the caches.
        FixRenderQueue(true);
    }
}
