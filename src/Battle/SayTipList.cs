/*
 * Keeps a growing pool of SayTip bubbles under this object. Show reuses the first bubble not
 * showing, or makes a new one, and Restore hides every bubble without calling their delegates.
 * Bubbles are never removed from the pool.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Battle
{
    /// <summary>
    /// The speech bubbles of the battle HUD: a bubble is copied from sayTipPrefab when none is
    /// free, and each Show takes a free one.
    /// </summary>
    public class SayTipList : MonoBehaviour
    {
        public SayTip sayTipPrefab;
        private List<SayTip> mSayTipList = new List<SayTip>();

        public void Init()
        {
            if (sayTipPrefab != null)
            {
                // The prefab stays hidden, so only its copies are shown.
                sayTipPrefab.gameObject.SetActive(false);
            }
        }

        public void Restore()
        {
            foreach (SayTip tip in mSayTipList)
            {
                tip.Hide();
            }
        }

        public void Show(int id, string text, float timeSpan, Camera cam, Transform followTrans, Vector2 offset, SayTip.ShowFinishDelegate del)
        {
            SayTip free = null;
            foreach (SayTip tip in mSayTipList)
            {
                if (!tip.isShowing)
                {
                    free = tip;
                    break;
                }
            }
            if (free == null)
            {
                // Without a prefab a bare object is made; its added SayTip has no textLabel, so
                // Show sets no text on it.
                GameObject go = sayTipPrefab != null ? Instantiate(sayTipPrefab.gameObject) : new GameObject("SayTip");
                go.transform.parent = transform;
                free = go.GetComponent<SayTip>();
                if (free == null)
                {
                    free = go.AddComponent<SayTip>();
                }
                mSayTipList.Add(free);
            }
            free.Show(id, text, timeSpan, cam, followTrans, offset, del);
        }
    }
}
