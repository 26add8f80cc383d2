/*
 * Fills a pool of tip rows with buff icons and descriptions looked up by buff ID, then shows or
 * hides the panel. Initialize sets how many pool rows are active. Show writes data into rows only
 * while the panel is hidden, then activates it. Hide deactivates it.
 */
using UnityEngine;
using System.Collections.Generic;
using SanGuo.DB;

namespace Battle
{
    /// <summary>
    /// Tips提示
    /// </summary>
    public class BattleTips : MonoBehaviour
    {
        /// <summary>
        /// 前端显示最大数量
        /// </summary>
        static readonly int MaxCacheCount = 12;

        /// <summary>
        /// Pool of row objects assigned outside this code; each row is searched for children named
        /// "Icon" and "BuffDescription".
        /// </summary>
        public List<GameObject> mItemList = new List<GameObject>();

        // Use this for initialization
        /// <summary>
        /// 初始化
        /// </summary>
        void Start()
        {
        }

        // Update is called once per frame
        /// <summary>
        /// 更新
        /// </summary>
        void Update()
        {
        }

        public void Initialize(int count)
        {
            // If count exceeds the pool size nothing changes, so rows keep their previous state.
            // For example, with 5 rows and count 3, rows 0-2 are activated and rows 3-4 are
            // deactivated.
            if (count <= mItemList.Count)
            {
                for (int i = 0; i < mItemList.Count; i++)
                {
                    if (i < count)
                        mItemList[i].SetActive(true);
                    else
                        mItemList[i].SetActive(false);
                }
            }
        }

        /// <summary>
        /// 显示Tips
        /// </summary>
        /// <param name="buffList">BuffIDList</param>
        public void Show(List<uint> buffList)
        {
            // Rows are refreshed only while the panel is hidden, so calling Show on a visible
            // panel neither updates its content nor re-activates it.
            if (!this.gameObject.activeSelf)
            {
                // Stops at the smallest of the buff count, the pool size and MaxCacheCount; rows
                // past the buff count keep whatever they showed before.
                for (int i = 0; i < buffList.Count && i < mItemList.Count && i < MaxCacheCount; i++)
                {
                    BuffList data = DBStore.instance.getBuffList((int)buffList[i]);
                    if (data != null)
                    {
                        Transform iconTransform = mItemList[i].transform.Find("Icon");
                        if (iconTransform != null)
                        {
                            UISprite sp = iconTransform.gameObject.GetComponent<UISprite>();
                            sp.atlas = Game.GetResourceManager().GetIconAtlasByKey(data.BuffIcon);
                            sp.spriteName = data.BuffIcon;
                        }

                        Transform descTransform = mItemList[i].transform.Find("BuffDescription");
                        if (descTransform != null)
                        {
                            UILabel lb = descTransform.gameObject.GetComponent<UILabel>();
                            lb.text = Game.GetLanguageByKey(data.BuffDesc);
                        }
                    }
                    else
                    {
                        // An unknown buff ID only logs a warning; that row is left as it was and
                        // the loop continues.
                        Debug.LogWarning("BuffList不包含 +" + (int)buffList[i]);
                    }
                }
                this.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// 隐藏Tips
        /// </summary>
        public void Hide()
        {
            if (this.gameObject.activeSelf)
            {
                this.gameObject.SetActive(false);
            }
        }
    }
}
