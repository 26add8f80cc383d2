/*
 * Shows buff icons above a unit using a fixed pool of sprites laid out in two centred rows.
 * SetIconActive reference-counts each icon id; a new id waits in a FIFO queue until a pool sprite
 * is free. RePosition hands free sprites to waiting ids, sorts the shown icons by their
 * first-activation order and positions them. The id BuffIcon1016 also recolours the angry bar's
 * foreground on the parent's BloodAngryPart, so the parent must carry one. Init must run before
 * anything else.
 */
using System.Collections.Generic;

public class BufHud : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// order is set from a counter when an id first appears, so the sort keeps icons in arrival
    /// order. refCount tracks overlapping activations of the same id.
    /// </summary>
    private class IconInfo : System.IComparable<IconInfo>
    {
        public int order;
        public int refCount;
        public UISprite icon;
        public bool isShowing;

        public int CompareTo(IconInfo other)
        {
            return order - other.order;
        }
    }


    public UISprite[] iconArr;

    /// <summary>
    /// Free pool sprites. A sprite leaves when assigned to a waiting id and returns when that id's
    /// count reaches zero.
    /// </summary>
    private Stack<UISprite> mIconStack;
    private Dictionary<string, IconInfo> mUsedIconInfoDic;
    /// <summary>
    /// Ids still waiting for a sprite, oldest first. An id removed before it was shown stays here
    /// until RePosition skips it.
    /// </summary>
    private Queue<string> mWaitingIconIdQueue;
    private UnityEngine.Camera mCam;
    private UnityEngine.Transform mFollowTrans;
    private UnityEngine.Vector2 mOffset;
    private UnityEngine.GameObject mCachedGameObj;

    private int mTotalMaxIconCount;
    private int mMaxIconCountInLine;
    public int iconWidth;
    public int iconHeight;

    private int mOrder;
    /// <summary>
    /// Marks any change since Init or the last Clear, so Clear can skip a redundant reset.
    /// </summary>
    private bool mDirty;


    public void Init()
    {
		// Resets the angry bar foreground to white so it starts in its normal colour.
		gameObject.transform.parent.GetComponent<Battle.BloodAngryPart>().angryHud.mForeGround.color=new UnityEngine.Color(1.0f,1.0f,1.0f,1.0f);
        mCachedGameObj = gameObject;
        mUsedIconInfoDic = new Dictionary<string, IconInfo>();
        mWaitingIconIdQueue = new Queue<string>();
        mCachedGameObj.SetActive(false);

        mTotalMaxIconCount = iconArr.Length;
        // Half the pool fills each row, and the layout allows only two rows, so an odd pool size
        // throws.
        mMaxIconCountInLine = mTotalMaxIconCount / 2;
        if (mMaxIconCountInLine * 2 != mTotalMaxIconCount)
        {
            throw new UnityEngine.UnityException("必须为偶数");
        }

        mIconStack = new Stack<UISprite>(mTotalMaxIconCount);
        foreach (var icon in iconArr)
        {
            icon.width = iconWidth;
            icon.height = iconHeight;
            mIconStack.Push(icon);
        }

        mOrder = 0;
        mDirty = false;
    }

    public void SetDepth(int depth)
    {
        foreach (var icon in iconArr)
        {
            icon.depth = depth;
        }
    }

    public void SetIconActive(string iconId, bool active)
    {
		// Activating BuffIcon1016 turns the angry bar black. A deactivation for that id restores
		// white here only if it is not tracked; otherwise white is restored when its count reaches
		// zero.
		if(iconId=="BuffIcon1016")
		{
			if(active)
			{
		    gameObject.transform.parent.GetComponent<Battle.BloodAngryPart>().angryHud.mForeGround.color=new UnityEngine.Color(0.0f,0.0f,0.0f,1.0f);
			}
			else if(!mUsedIconInfoDic.ContainsKey(iconId))
			{
			gameObject.transform.parent.GetComponent<Battle.BloodAngryPart>().angryHud.mForeGround.color=new UnityEngine.Color(1.0f,1.0f,1.0f,1.0f);
			}
		}
        mDirty = true;
        if (active)
        {
            IconInfo info;
            if (mUsedIconInfoDic.TryGetValue(iconId, out info))
            {
                info.refCount++;
            }
            else
            {
                info = new IconInfo();
                // Pre-increment means the first id gets order 1; Clear resets the counter.
                info.order = ++mOrder;
                info.icon = null;
                info.isShowing = false;
                info.refCount = 1;

                mWaitingIconIdQueue.Enqueue(iconId);
                mUsedIconInfoDic.Add(iconId, info);

                // Called even when the pool is empty, in which case the new id just waits in the
                // queue.
                RePosition();
            }
        }
        else
        {
            IconInfo info;
            if (mUsedIconInfoDic.TryGetValue(iconId, out info))
            {
                info.refCount--;

                // The count never goes below zero, because the entry is removed the moment it
                // reaches zero. Deactivating an untracked id does nothing.
                if (info.refCount == 0)
                {
					if(iconId=="BuffIcon1016")
					{
					 gameObject.transform.parent.GetComponent<Battle.BloodAngryPart>().angryHud.mForeGround.color=new UnityEngine.Color(1.0f,1.0f,1.0f,1.0f);
					}
                    mUsedIconInfoDic.Remove(iconId);

                    // An id that was still waiting frees no sprite, so no layout is needed.
                    if (info.isShowing)
                    {
                        // icon改变了，需要重新排列
                        NGUITools.SetActiveSelf(info.icon.cachedGameObject, false);
                        mIconStack.Push(info.icon);
                        RePosition();
                    }
                }
            }
        }
    }

    private void RePosition()
    {
        mDirty = true;
        // Fills free sprites in FIFO order. An id that was removed, or is already showing, is
        // dequeued without taking a sprite.
        while (mWaitingIconIdQueue.Count > 0 && mIconStack.Count > 0)
        {
            var iconId = mWaitingIconIdQueue.Dequeue();
            IconInfo info;
            if (mUsedIconInfoDic.TryGetValue(iconId, out info) && !info.isShowing)
            {
                info.icon = mIconStack.Pop();
                info.icon.spriteName = iconId;
                NGUITools.SetActiveSelf(info.icon.cachedGameObject, true);
                info.isShowing = true;
            }
        }

        var infoList = new List<IconInfo>();
        foreach (var iter in mUsedIconInfoDic)
        {
            var info = iter.Value;
            if (info.isShowing)
            {
                infoList.Add(info);
            }
        }
        // Sorting by order keeps icon positions stable in arrival order, whatever order the
        // dictionary enumerates.
        infoList.Sort();

        var infoCount = infoList.Count;
        if (infoCount > 0)
        {
            var width = (float)iconWidth;
            var height = (float)iconHeight;
            int firstLineCount;
            int secondLineCount;
            // For example, with 3 per row and 5 shown, the first row holds 3 and the second row 2.
            if (infoCount > mMaxIconCountInLine)
            {
                firstLineCount = mMaxIconCountInLine;
                secondLineCount = infoCount - mMaxIconCountInLine;
            }
            else
            {
                firstLineCount = infoCount;
                secondLineCount = 0;
            }

            var halfSingleIconWidth = width * 0.5f;
            var rootWorldPos = new UnityEngine.Vector3(
                0f,
                0f,
                0f);
            // Both rows are centred on the local origin. With width 40, a row of 3 starts at -60 +
            // 20 = -40 (then 0, 40) and a row of 2 at -40 + 20 = -20 (then 20).
            var startLineWorldPos = new UnityEngine.Vector3(rootWorldPos.x - (width * (float)firstLineCount) * 0.5f + halfSingleIconWidth, rootWorldPos.y, rootWorldPos.z);
            var secondLineWorldPos = new UnityEngine.Vector3(rootWorldPos.x - (width * (float)secondLineCount) * 0.5f + halfSingleIconWidth, rootWorldPos.y, rootWorldPos.z);
            var toBeSetWorldPos = new UnityEngine.Vector3(0f, 0f, 0f);
            var count = 0;
            var curWorldPosX = startLineWorldPos.x;
            foreach (var iter in infoList)
            {
                var icon = iter.icon;

                toBeSetWorldPos.x = curWorldPosX;
                icon.cachedTransform.localPosition = toBeSetWorldPos;

                ++count;
                // After the first row fills, x jumps to the second row's start and y rises by one
                // icon height plus 1. The count matches only once, so there is never a third row.
                if (count == mMaxIconCountInLine)
                {
                    curWorldPosX = secondLineWorldPos.x;
                    toBeSetWorldPos.y = height + 1;
                }
                else
                {
                    curWorldPosX += width;
                }
            }

            // The whole HUD is shown only while at least one icon is visible, and hidden when none
            // are.
            if (!mCachedGameObj.activeSelf)
            {
                mCachedGameObj.SetActive(true);
            }
        }
        else
        {
            if (mCachedGameObj.activeSelf)
            {
                mCachedGameObj.SetActive(false);
            }
        }

    }

    public void Clear()
    {
		// Restores the angry bar to white on every call, even when the reset below is skipped.
		gameObject.transform.parent.GetComponent<Battle.BloodAngryPart>().angryHud.mForeGround.color=new UnityEngine.Color(1.0f,1.0f,1.0f,1.0f);
        // Rebuilds the pool from iconArr so every sprite is free and hidden again, dropping all
        // counts and waiting ids.
        if (mDirty)
        {
            mOrder = 0;
            mCachedGameObj.SetActive(false);
            mUsedIconInfoDic.Clear();
            mWaitingIconIdQueue.Clear();
            mIconStack.Clear();
            foreach (var icon in iconArr)
            {
                NGUITools.SetActiveSelf(icon.cachedGameObject, false);
                mIconStack.Push(icon);
            }
            mDirty = false;
        }
    }
}
