/*
 * Lets the player drag a hero from one formation slot onto another, and scales the slot's hero
 * item on press and hover. A drag on a slot holding a hero (uid not zero) does not move the slot
 * itself. It clones the slot's item under taew.movePar, adds a new copy of this script to the
 * clone, copies uid, tid, pos and taew across, and starts the drag on the clone. The clone follows
 * the touch, then on release either asks taew to move the hero into the target slot or closes the
 * selection, and destroys itself.
 */
using UnityEngine;

public class PeakednessMainItemMove : MonoBehaviour {
    [HideInInspector]
    public UI_EmbattleHeroItem item;
    private Transform mTrans;
    private Transform mParent;
    private Collider mCollider;
    private Collider2D mCollider2D;
    private UIButton mButton;
    private UIRoot mRoot;
    private UIGrid mGrid;
    private UITable mTable;
    private float mPressTime;
    private UIDragScrollView mDragScrollView;
    [HideInInspector]
    public ulong uid;
    [HideInInspector]
    public int tid;
    [HideInInspector]
    public bool ifEmbattle;
    [HideInInspector]
    public int pos;
    [HideInInspector]
    public PeakednessEmbattleWndComponent taew;
    private Transform tweenTarget;
    /// <summary>
    /// int.MinValue means no drag is in progress. OnDragDropStart stores the dragging touch here,
    /// and OnDrag and OnDragEnd ignore every other touch.
    /// </summary>
    private int mTouchID = int.MinValue;
    private Vector3 hover = new Vector3(1f, 1f, 1f);
    /// <summary>
    /// Multiplied into mScale, so on press a unit-scale item shrinks to 0.8 over the 0.2 second
    /// duration.
    /// </summary>
    private Vector3 pressed = new Vector3(0.8f, 0.8f, 0.8f);
    private float duration = 0.2f;
    /// <summary>
    /// Rest scale that every tween target is built from; tweens are reset to it when the slot is
    /// disabled and when a drag starts.
    /// </summary>
    private Vector3 mScale = Vector3.one;
    private bool isMove = true;

	void Start () {
        mTrans = transform;
        mCollider = GetComponent<Collider>();
        mCollider2D = GetComponent<Collider2D>();
        mButton = GetComponent<UIButton>();
        mDragScrollView = GetComponent<UIDragScrollView>();
	}

    /// <summary>
    /// Stops a running scale tween and puts the item back to rest scale, so an item hidden
    /// mid-press does not stay shrunk.
    /// </summary>
    void OnDisable() {
        if (tweenTarget != null) {
            TweenScale tween = tweenTarget.GetComponent<TweenScale>();
            if (tween != null) {
                tween.value = mScale;
                tween.enabled = false;
            }
        }
    }

    void OnPress(bool isPressed) {
        if (isPressed) {
            mPressTime = RealTime.time;
        }
        // Only slots whose EmbattleFormationPos holds an item are scaled, and the tween acts on
        // that item's transform, cached on first use.
        if (isMove && enabled && gameObject.GetComponent<EmbattleFormationPos>().item != null) {
            if (tweenTarget == null) {
                tweenTarget = gameObject.GetComponent<EmbattleFormationPos>().item.transform;
            }
            // Pressed gives mScale × 0.8 = (0.8, 0.8, 0.8). Released while still highlighted gives
            // mScale × hover, which is (1, 1, 1) and so equals mScale.
            Vector3 target = isPressed ? Vector3.Scale(mScale, pressed)
                : (UICamera.IsHighlighted(gameObject) ? Vector3.Scale(mScale, hover) : mScale);
            TweenScale.Begin(tweenTarget.gameObject, duration, target).method = UITweener.Method.EaseInOut;
        }
    }

    void OnHover(bool isOver) {
        if (enabled && gameObject.GetComponent<EmbattleFormationPos>().item != null) {
            if (tweenTarget == null) {
                tweenTarget = gameObject.GetComponent<EmbattleFormationPos>().item.transform;
            }
            TweenScale.Begin(tweenTarget.gameObject, duration, isOver ? Vector3.Scale(mScale, hover) : mScale).method = UITweener.Method.EaseInOut;
        }
    }

    void OnSelect(bool isSelected) {
        if (enabled) {
            // Deselecting always clears the hover scale; selecting counts as hovering only under
            // the controller scheme.
            if (!isSelected || UICamera.currentScheme == UICamera.ControlScheme.Controller) {
                OnHover(isSelected);
            }
        }
    }

    void OnEnable() {
        if (isMove && tweenTarget != null) {
            OnHover(UICamera.IsHighlighted(gameObject));
        }
    }

    void OnDragStart() {
        // Ignores the drag if one is already running for this object, or if the slot is empty.
        if (!enabled || mTouchID != int.MinValue) {
            return;
        }
        if (uid == 0ul) {
            return;
        }
        // The clone sits at the slot's local position with scale one, and its UIButtonScale and
        // scale tween are off, so it does not carry a pressed scale.
        GameObject clone = NGUITools.AddChild(taew.movePar, gameObject.GetComponent<EmbattleFormationPos>().item);
        clone.GetComponent<UIButtonScale>().enabled = false;
        TweenScale tween = clone.GetComponent<TweenScale>();
        if (tween != null) {
            tween.value = mScale;
            tween.enabled = false;
        }
        clone.transform.localScale = Vector3.one;
        clone.transform.localPosition = gameObject.GetComponent<EmbattleFormationPos>().transform.localPosition;
        clone.transform.localScale = Vector3.one;
        clone.GetComponent<UI_EmbattleHeroItem>().moveSp.gameObject.SetActive(true);
        // Sends the rest of this touch's drag events to the clone rather than to the slot.
        UICamera.currentTouch.dragged = clone;
        clone.AddComponent<PeakednessMainItemMove>();
        PeakednessMainItemMove move = clone.GetComponent<PeakednessMainItemMove>();
        move.tid = GetComponent<PeakednessMainItemMove>().tid;
        move.uid = GetComponent<PeakednessMainItemMove>().uid;
        move.pos = GetComponent<PeakednessMainItemMove>().pos;
        move.taew = GetComponent<PeakednessMainItemMove>().taew;
        // Start is called directly because OnDragDropStart needs mTrans and the other cached
        // components now, before Unity would run Start.
        move.Start();
        move.OnDragDropStart();
        taew.MSGSelectItem(uid);
    }

    void OnDrag(Vector2 delta) {
        if (!enabled || mTouchID != UICamera.currentTouchID) {
            return;
        }
        // Scaling by pixelSizeAdjustment turns screen-pixel movement into UIRoot local units;
        // mRoot is found in OnDragDropStart.
        OnDragDrogMove((Vector3)delta * mRoot.pixelSizeAdjustment);
    }

    void OnDragEnd() {
        if (!enabled || mTouchID != UICamera.currentTouchID) {
            return;
        }
        OnDragDropRelease(UICamera.hoveredObject);
    }

    /// <summary>
    /// Turns off scroll dragging and the button or collider, so the dragged clone cannot catch its
    /// own raycasts and the hovered object on release is what lies beneath it.
    /// </summary>
    void OnDragDropStart() {
        if (mDragScrollView != null) {
            mDragScrollView.enabled = false;
        }
        if (mButton != null) {
            mButton.isEnabled = false;
        } else if (mCollider != null) {
            mCollider.enabled = false;
        } else if (mCollider2D != null) {
            mCollider2D.enabled = false;
        }
        mTouchID = UICamera.currentTouchID;
        mParent = mTrans.parent;
        mRoot = NGUITools.FindInParents<UIRoot>(mParent);
        mTable = NGUITools.FindInParents<UITable>(mParent);
        // Reparents under the drag-drop root when one exists, so the clone draws above the
        // formation.
        if (UIDragDropRoot.root != null) {
            mTrans.parent = UIDragDropRoot.root;
        }
        Vector3 localPos = mTrans.localPosition;
        mTrans.localPosition = localPos;
        // Position tweens and springs are stopped so they do not fight the manual movement.
        TweenPosition tweenPos = GetComponent<TweenPosition>();
        if (tweenPos != null) {
            tweenPos.enabled = false;
        }
        SpringPosition spring = GetComponent<SpringPosition>();
        if (spring != null) {
            spring.enabled = false;
        }
        NGUITools.MarkParentAsChanged(gameObject);
        if (mTable != null) {
            mTable.repositionNow = true;
        }
        if (mGrid != null) {
            mGrid.repositionNow = true;
        }
    }

    void OnDragDrogMove(Vector3 delta) {
        mTrans.localPosition += delta;
    }

    /// <summary>
    /// A drop on a different slot passes the source uid, pos and tid with the target's muid, pos
    /// and mtid to SetHeroEnterCamp. Dropping on the same slot, on something that is not a slot, or
    /// on nothing closes the selection. The clone is destroyed in every case.
    /// </summary>
    void OnDragDropRelease(GameObject surface) {
        if (surface != null) {
            EmbattleFormationPos target = surface.GetComponent<EmbattleFormationPos>();
            if (target != null) {
                if (target.pos != pos) {
                    taew.SetHeroEnterCamp(uid, pos, tid, target.muid, target.pos, target.mtid);
                } else {
                    taew.MSGCloseItem(uid);
                }
            } else {
                taew.MSGCloseItem(uid);
            }
        } else {
            taew.MSGCloseItem(uid);
        }
        NGUITools.Destroy(gameObject);
    }

	void Update () {
	
	}
}
