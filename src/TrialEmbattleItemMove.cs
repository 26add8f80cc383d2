/*
 * Drags a hero out of a trial formation slot onto another slot, as AttackEmbattleItemMove does for
 * the attack formation: the copy of the slot's hero item moves under the sibling MovePart and, on
 * release, asks tfw to move or swap the heroes (own heroes by uid, others by playerID) or to close
 * the item, then destroys itself.
 */
using UnityEngine;

public class TrialEmbattleItemMove : MonoBehaviour
{
    [HideInInspector]
    public TrialHeroItem item;
    [HideInInspector]
    public ulong uid;	
	[HideInInspector]
    public int tid;
    [HideInInspector]
    public bool ifEmbattle;
    [HideInInspector]
    public int pos;
    [HideInInspector]
    public UI_TrialFightWnd tfw;
    [HideInInspector]
    public EmbattleProxy.HeroType heroType = EmbattleProxy.HeroType.Mine;
    [HideInInspector]
    public uint playerID; 

    Transform mTrans;
    Transform mParent;
    Collider mCollider;
    Collider2D mCollider2D;
    UIButton mButton;
    UIRoot mRoot;
    UIGrid mGrid;
    UITable mTable;
    int mTouchID = int.MinValue;
    float mPressTime;
    UIDragScrollView mDragScrollView;

    protected virtual void Start()
    {
        mTrans = transform;
        mCollider = GetComponent<Collider>();
        mCollider2D = GetComponent<Collider2D>();
        mButton = GetComponent<UIButton>();
        mDragScrollView = GetComponent<UIDragScrollView>();
    }

    private void OnPress(bool isPressed)
    {
        if (isPressed) mPressTime = RealTime.time;
    }

    void OnDragStart()
    {
        // mTouchID is set only on the copy, so a copy that is already being dragged ignores a new
        // drag start.
        if (!enabled || mTouchID != int.MinValue) return;

        // If the object should support drag & drop, screw scroll views
        if (UICamera.currentTouch.totalDelta.sqrMagnitude > 100)
        {
        }

        // Get the global delta and scrollview
        Vector2 worldDelta = UICamera.currentTouch.delta;
        // A uid of 0 starts no drag.
        if (uid != 0)
        {
            // This needs a child named MovePart under the parent, and an EmbattleFormationPos on
            // this object whose item is the prefab to copy.
            GameObject itemGo = NGUITools.AddChild(transform.parent.Find("MovePart").gameObject, gameObject.GetComponent<EmbattleFormationPos>().item);
            itemGo.transform.localPosition = gameObject.GetComponent<EmbattleFormationPos>().transform.localPosition;
            itemGo.transform.localScale = Vector3.one;
            itemGo.GetComponent<TrialHeroItem>().moveSp.gameObject.SetActive(true);
            // Setting dragged to the copy sends the following OnDrag and OnDragEnd events to the
            // copy instead of this slot.
            UICamera.currentTouch.dragged = itemGo;
            itemGo.AddComponent<TrialEmbattleItemMove>();
            TrialEmbattleItemMove drag = itemGo.GetComponent<TrialEmbattleItemMove>();
            drag.tid = GetComponent<TrialEmbattleItemMove>().tid;
            drag.uid = GetComponent<TrialEmbattleItemMove>().uid;
            drag.pos = GetComponent<TrialEmbattleItemMove>().pos;
            drag.tfw = GetComponent<TrialEmbattleItemMove>().tfw;
            drag.heroType = GetComponent<TrialEmbattleItemMove>().heroType;
            drag.playerID = GetComponent<TrialEmbattleItemMove>().playerID;
            // Start is called by hand because Unity would not run it before OnDragDropStart, which
            // needs mTrans.
            drag.Start();
            drag.OnDragDropStart();
            tfw.MSGSelectItem(uid);
        }
        else
        {
            return;
        }
    }

    void OnDrag(Vector2 delta)
    {
        if (!enabled || mTouchID != UICamera.currentTouchID) return;
        // The screen delta is scaled into UI units; with a pixelSizeAdjustment of 2, a 10-pixel
        // move shifts the item 20 units.
        OnDragDrogMove((Vector3)delta * mRoot.pixelSizeAdjustment);
    }

    void OnDragEnd()
    {
        if (!enabled || mTouchID != UICamera.currentTouchID) return;
        // hoveredObject is whatever lies under the touch at release, or null when nothing is
        // there.
        OnDragDropRelease(UICamera.hoveredObject);
    }

    void OnDragDropStart()
    {
        // Remember the drag scroll view
        if (mDragScrollView != null) mDragScrollView.enabled = false;
        // Switching off the button or collider keeps the dragged copy from catching raycasts, so
        // the slot beneath it can become hoveredObject.
        if (mButton != null) mButton.isEnabled = false;
        else if (mCollider != null) mCollider.enabled = false;
        else if (mCollider2D != null) mCollider2D.enabled = false;
        // Binding the touch ID lets OnDrag and OnDragEnd ignore other fingers.
        mTouchID = UICamera.currentTouchID;

        mParent = mTrans.parent;
        mRoot = NGUITools.FindInParents<UIRoot>(mParent);
        mTable = NGUITools.FindInParents<UITable>(mParent);

        // Re-parent the item
        if (UIDragDropRoot.root != null)
            mTrans.parent = UIDragDropRoot.root;

        // Re-calculate the position
        Vector3 pos = mTrans.localPosition;
        mTrans.localPosition = pos;

        // Disable the spring position
        TweenPosition tweenPosition = GetComponent<TweenPosition>();
        // Tweens and springs are stopped so they do not pull the item back while it follows the
        // touch.
        if (tweenPosition != null) tweenPosition.enabled = false;
        SpringPosition spring = GetComponent<SpringPosition>();
        if (spring != null) spring.enabled = false;

        // Mark the parent object and all of its scroll view parents as changed
        // so that when the item is dropped outside the scroll view or container, it would rebound back to where it was
        
        NGUITools.MarkParentAsChanged(gameObject);
        // Re-enable table and grid components as is seems to be the most user-friendly solution
        if (mTable != null) mTable.repositionNow = true;
        if (mGrid != null) mGrid.repositionNow = true;
    }

    /// <summary>
    /// Adjust the dragged object's position.
    /// </summary>

    void OnDragDrogMove(Vector3 delta)
    {
        mTrans.localPosition += delta;
    }

    /// <summary>
    /// Drop the item onto the specified object.
    /// </summary>

    void OnDragDropRelease(GameObject surface)
    {
        // Own heroes are identified by uid and other heroes by playerID, for both the dragged item
        // and the target slot.
        ulong fromUid = 0;
        ulong toUid = 0;
        if (surface != null)
        {
            var item = surface.GetComponent<EmbattleFormationPos>();
            if (item != null)
            {
                // Dropping on a different slot moves or swaps heroes. Dropping back on the source
                // slot closes the item instead, as does dropping anywhere that is not a slot.
                if (item.pos != pos)
                {                   
                    if (heroType == EmbattleProxy.HeroType.Mine)
                    {
                        fromUid = uid;
                    }
                    else
                    {
                        fromUid = playerID;
                    }
                    if (item.heroType == EmbattleProxy.HeroType.Mine)
                    {
                        toUid = item.muid;
                    }
                    else
                    {
                        toUid = item.playerID;
                    }
                    tfw.SetHeroEnterCamp(fromUid, pos, toUid, item.pos, heroType, item.heroType);
                }
                else
                {
                    if (heroType == EmbattleProxy.HeroType.Mine)
                    {
                        tfw.MSGCloseItem(uid, heroType);
                    }
                    else
                    {
                        tfw.MSGCloseItem(playerID, heroType);
                    }
                }
            }
            else
            {
                if (heroType == EmbattleProxy.HeroType.Mine)
                {
                    tfw.MSGCloseItem(uid, heroType);
                }
                else
                {
                    tfw.MSGCloseItem(playerID, heroType);
                }
            }
        }
        else
        {
            if (heroType == EmbattleProxy.HeroType.Mine)
            {
                tfw.MSGCloseItem(uid, heroType);
            }
            else
            {
                tfw.MSGCloseItem(playerID, heroType);
            }
        }
        // The copy is destroyed on every release, whatever the outcome.
        NGUITools.Destroy(gameObject);
    }
}
