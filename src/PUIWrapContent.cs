/*
 * A scrolling list that shows maxNum rows with the few item objects placed under it: each child is
 * one row, laid out downward by itemSize.y, and updateItemCallback fills a child for the data index
 * it shows (from .. to). first is the row the list opens at; GetNowSize gives the row the scroll
 * panel shows now (its clip offset over the row height). The window code sets num, EachPageNum and
 * EachPageSpacing for rows that carry several items, and keeps InitItemData for those items.
 * spriteEnd, when set, marks the end of the list below the last row.
 */
using System.Collections.Generic;
using UnityEngine;

public class PUIWrapContent : MonoBehaviour
{
    public delegate void Callback(GameObject item, int index);

    public Vector2 itemSize = new Vector2(100f, 100f);
    public int maxNum = 0;
    public int num = 0;
    public float first = 0f;
    public int EachPageNum = 0;
    public int EachPageSpacing = 0;
    public GameObject spriteEnd;

    public Callback updateItemCallback;
    public Callback InitItemData;
    public UIEventListener.VoidDelegate clickCallback;
    public UIEventListener.VoidDelegate centerCallback;

    private List<Transform> mItems = new List<Transform>();
    private Dictionary<GameObject, int> mItemIndex = new Dictionary<GameObject, int>();
    private int mStart = 0;

    /// <summary>The first data index shown now.</summary>
    public int from
    {
        get { return mStart; }
    }

    /// <summary>The last data index shown now.</summary>
    public int to
    {
        get { return Mathf.Min(mStart + mItems.Count, maxNum) - 1; }
    }

    private UIPanel panel
    {
        get { return transform.parent != null ? transform.parent.GetComponent<UIPanel>() : null; }
    }

    /// <summary>
    /// Lays the rows out again from row first. With resetPosition the scroll panel is moved so
    /// that row first is at its top.
    /// </summary>
    public void Reset(bool resetPosition = true)
    {
        mItems.Clear();
        for (int i = 0; i < transform.childCount; i++)
        {
            mItems.Add(transform.GetChild(i));
        }
        mStart = StartRow(first);
        if (resetPosition)
        {
            ScrollToRow(mStart);
        }
        if (clickCallback != null)
        {
            for (int i = 0; i < mItems.Count; i++)
            {
                BoxCollider[] bcs = mItems[i].gameObject.GetComponentsInChildren<BoxCollider>(true);
                foreach (BoxCollider bc in bcs)
                {
                    UIEventListener.Get(bc.gameObject).onClick = clickCallback;
                }
            }
        }
        Layout();
        if (spriteEnd != null)
        {
            Vector3 pos = spriteEnd.transform.localPosition;
            spriteEnd.transform.localPosition = new Vector3(pos.x, -maxNum * itemSize.y, pos.z);
        }
    }

    /// <summary>Fills every shown row again from the current data.</summary>
    public void RefreshList()
    {
        if (mItems.Count == 0)
        {
            Reset(false);
            return;
        }
        mStart = StartRow(GetNowSize());
        Layout();
    }

    /// <summary>The row the scroll panel shows at its top now.</summary>
    public float GetNowSize()
    {
        UIPanel p = panel;
        if (p == null || itemSize.y == 0f)
        {
            return mStart;
        }
        return -p.clipOffset.y / itemSize.y;
    }

    /// <summary>Moves the list to the given row and tells centerCallback the row's item.</summary>
    public void SpringList(int index)
    {
        first = index;
        Reset(true);
        if (centerCallback != null)
        {
            foreach (KeyValuePair<GameObject, int> pair in mItemIndex)
            {
                if (pair.Value == index)
                {
                    centerCallback(pair.Key);
                    break;
                }
            }
        }
    }

    /// <summary>The data index shown by the row holding obj, or -1.</summary>
    public int GetIndex(GameObject obj)
    {
        Transform t = obj != null ? obj.transform : null;
        while (t != null && t.parent != transform)
        {
            t = t.parent;
        }
        int index;
        if (t != null && mItemIndex.TryGetValue(t.gameObject, out index))
        {
            return index;
        }
        return -1;
    }

    private int StartRow(float row)
    {
        int start = Mathf.FloorToInt(row);
        int last = Mathf.Max(0, maxNum - mItems.Count);
        if (start > last)
        {
            start = last;
        }
        return start < 0 ? 0 : start;
    }

    private void ScrollToRow(int row)
    {
        UIPanel p = panel;
        if (p == null)
        {
            return;
        }
        float y = row * itemSize.y;
        Transform view = p.transform;
        Vector3 pos = view.localPosition;
        float dy = y - pos.y;
        view.localPosition = new Vector3(pos.x, y, pos.z);
        p.clipOffset = new Vector2(p.clipOffset.x, p.clipOffset.y - dy);
    }

    private void Layout()
    {
        mItemIndex.Clear();
        for (int i = 0; i < mItems.Count; i++)
        {
            GameObject go = mItems[i].gameObject;
            int index = mStart + i;
            Vector3 pos = mItems[i].localPosition;
            mItems[i].localPosition = new Vector3(pos.x, -index * itemSize.y, pos.z);
            mItemIndex[go] = index;
            bool show = index < maxNum;
            go.SetActive(show);
            if (show && updateItemCallback != null)
            {
                updateItemCallback(go, index);
            }
        }
    }
}
