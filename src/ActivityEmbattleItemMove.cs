/*
 * Lets the player drag a hero out of a formation slot and drop it on another slot, and scales the
 * slot's hero item on press and hover. Once a drag passes a small threshold, the slot copies its
 * hero item under ebsWCom.movePar and adds a second ActivityEmbattleItemMove to the copy with the
 * same uid, tid, pos and window. That copy receives the later drag events: it moves with the
 * pointer, and on release it asks the window either to place or swap heroes or to close the
 * selection, then destroys itself. The slot component itself never moves, because its mTouchID
 * stays int.MinValue.
 */
using UnityEngine;
using CALNEREN.Patterns;

public class ActivityEmbattleItemMove : MonoBehaviour
{
    #region 可编辑数据
    [HideInInspector()]
    public UI_EmbattleHeroItem item;                 //要拖拽的对象
    private Transform mTrans;                       //拖拽对象缓存
    private Transform mParent;
    /// <summary>
    /// int.MinValue means no drag is active. OnDragDropStart sets this to the touch that started
    /// the drag, and OnDrag and OnDragEnd ignore every other touch.
    /// </summary>
    private int mTouchID = int.MinValue;

    private Collider mCollider;
    private Collider2D mCollider2D;
    private UIButton mButton;
    private UIRoot mRoot;
    private UIGrid mGrid;
    private UITable mTable;

    /// <summary>
    /// Multiplied into mScale with Vector3.Scale, so a press tweens the item to 0.8 of mScale and
    /// hover keeps it at 1.0.
    /// </summary>
    private Vector3 hover = new Vector3(1f, 1f, 1f);        //缩放值
    private Vector3 pressed = new Vector3(0.8f, 0.8f, 0.8f);
    private float duration = 0.2f;
    private float mPressTime;

    private UIDragScrollView mDragScrollView;

    private Vector3 mScale = Vector3.one;
    /// <summary>
    /// Only assigned here, so the press tween in OnPress and the hover restore in OnEnable always
    /// run.
    /// </summary>
    private bool isMove = true;
    [HideInInspector()]
    public ulong uid;
    [HideInInspector()]
    public int tid;
    [HideInInspector()]
    public bool ifEmbattle;                 //是否已经布阵

    [HideInInspector()]
    public int pos;                          //位置

    [HideInInspector()]
    public UI_ActivityEmbattleWnd ebsWCom;

    /// <summary>
    /// Filled in lazily on the first press or hover with the transform of the slot's hero item, and
    /// kept afterwards.
    /// </summary>
    private Transform tweenTarget;
    #endregion

    //Mono方法
    protected virtual void Start()
    {
        // Also called by hand on the dragged copy, because OnDragDropStart needs mTrans and the
        // colliders at once, before Unity would run Start.
        mTrans = transform;
        mCollider = GetComponent<Collider>();
        mCollider2D = GetComponent<Collider2D>();
        mButton = GetComponent<UIButton>();
        mDragScrollView = GetComponent<UIDragScrollView>();
    }

    //缩放方法
    void OnDisable()
    {
        // Snaps the item back to mScale and stops the tween, so a disabled item is not left
        // shrunk.
        if (tweenTarget != null)
        {
            TweenScale tw = tweenTarget.GetComponent<TweenScale>();

            if (tw != null)
            {
                tw.value = mScale;
                tw.enabled = false;
            }
        }
    }


    void OnPress(bool isPressed)
    {
        // 在按下状态需要记录当前按下的时间
        if (isPressed) mPressTime = RealTime.time;

        if (isMove && enabled && gameObject.GetComponent<EmbattleFormationPos>().item != null)
        {
            if (tweenTarget == null)
                tweenTarget = this.gameObject.GetComponent<EmbattleFormationPos>().item.transform;


            // Pressing tweens to 0.8 × mScale. Releasing tweens to hover size if the slot is still
            // highlighted, and to mScale otherwise.
            TweenScale ts = TweenScale.Begin(tweenTarget.gameObject, duration,
                isPressed ? Vector3.Scale(mScale, pressed) :
                (UICamera.IsHighlighted(gameObject) ? Vector3.Scale(mScale, hover) : mScale));
            ts.method = UITweener.Method.EaseInOut;
        }
    }

    //缩放方法
    void OnHover(bool isOver)
    {
        if (enabled && gameObject.GetComponent<EmbattleFormationPos>().item != null)
        {
            if (tweenTarget == null) tweenTarget = this.gameObject.GetComponent<EmbattleFormationPos>().item.transform;


            TweenScale ts = TweenScale.Begin(tweenTarget.gameObject, duration, isOver ? Vector3.Scale(mScale, hover) : mScale);
            ts.method = UITweener.Method.EaseInOut;
        }
    }

    //选中处理方法
    void OnSelect(bool isSelected)
    {
        // Selecting only acts like hovering under the controller scheme, while deselecting always
        // clears the hover.
        if (enabled && (!isSelected || UICamera.currentScheme == UICamera.ControlScheme.Controller))
            OnHover(isSelected);
    }

    //显示
    void OnEnable()
    {


        if (isMove && tweenTarget != null)
        {
            OnHover(UICamera.IsHighlighted(gameObject));
        }
    }


    void OnDragStart()
    {



        //没有启用或已经被拖拽，则终止处理
        if (!enabled || mTouchID != int.MinValue) return;

        // The total drag must exceed 100 in squared length, which is more than 10 units of
        // movement. A shorter gesture is passed to the pressed object as a click instead.
        if (UICamera.currentTouch.totalDelta.sqrMagnitude > 100)
        {
            Vector2 mOffset = UICamera.currentTouch.delta;
            // With uid 0, no copy is made and no drag starts.
            if (uid == 0)
                return;
            GameObject item = NGUITools.AddChild(ebsWCom.movePar, gameObject.GetComponent<EmbattleFormationPos>().item);
            (item.GetComponent<UIButtonScale>()).enabled = false;

            TweenScale ts = item.GetComponent<TweenScale>();

            if (ts != null)
            {
                ts.value = mScale;
                ts.enabled = false;
            }

            // The copy starts at normal scale at the slot's local position, with moveSp shown.
            item.transform.localScale = Vector3.one;
            item.transform.localPosition = this.gameObject.GetComponent<EmbattleFormationPos>().transform.localPosition;
            item.transform.localScale = Vector3.one;
            item.GetComponent<UI_EmbattleHeroItem>().moveSp.gameObject.SetActive(true);
            // Makes NGUI send the rest of this touch's drag events to the copy instead of the
            // slot.
            UICamera.currentTouch.dragged = item;

            // The copy needs the same uid, tid, pos and window to report the drop.
            item.AddComponent<ActivityEmbattleItemMove>();
            ActivityEmbattleItemMove itemdrag = item.GetComponent<ActivityEmbattleItemMove>();
            itemdrag.tid = GetComponent<ActivityEmbattleItemMove>().tid;
            itemdrag.uid = GetComponent<ActivityEmbattleItemMove>().uid;
            itemdrag.pos = GetComponent<ActivityEmbattleItemMove>().pos;
            itemdrag.ebsWCom = GetComponent<ActivityEmbattleItemMove>().ebsWCom;
            itemdrag.Start();
            itemdrag.OnDragDropStart();
            ebsWCom.MSGSelectItem(uid);
        }
        else
        {
            UICamera.Notify(UICamera.currentTouch.pressed, "OnClick", null);
           
        }


    }

    //拖拽方法
    void OnDrag(Vector2 delta)
    {
        if (!enabled || mTouchID != UICamera.currentTouchID) return;
        // Converts screen pixels to UI units. mRoot is only set in OnDragDropStart, which the
        // mTouchID check guarantees has run.
        OnDragDrogMove((Vector3)delta * mRoot.pixelSizeAdjustment);
    }

    //拖拽结束处理方法
    void OnDragEnd()
    {
        if (!enabled || mTouchID != UICamera.currentTouchID) return;
        OnDragDropRelease(UICamera.hoveredObject);
    }



    #region 额外
    //点开启
    void OnDragDropStart()
    {
        // Turns off the copy's own button or collider so the object hovered at release is the slot
        // under the pointer, not the copy.
        if (mDragScrollView != null) mDragScrollView.enabled = false;

        if (mButton != null)
        {
            mButton.isEnabled = false;
        }
        else if (mCollider != null)
        {
            mCollider.enabled = false;
        }
        else if (mCollider2D != null)
        {
            mCollider2D.enabled = false;
        }

        mTouchID = UICamera.currentTouchID;

        mParent = mTrans.parent;
        mRoot = NGUITools.FindInParents<UIRoot>(mParent);
        mTable = NGUITools.FindInParents<UITable>(mParent);

        // Moves the copy under the shared drag root, if one exists, so it is drawn above the panel
        // it came from.
        if (UIDragDropRoot.root != null)
            mTrans.parent = UIDragDropRoot.root;

        Vector3 pos = mTrans.localPosition;
        mTrans.localPosition = pos;

        TweenPosition tp = GetComponent<TweenPosition>();
        if (tp != null) tp.enabled = false;

        SpringPosition sp = GetComponent<SpringPosition>();
        if (sp != null) sp.enabled = false;

        NGUITools.MarkParentAsChanged(gameObject);

        // Lets a containing table re-lay out now that the copy has left it.
        if (mTable != null) mTable.repositionNow = true;
        if (mGrid != null) mGrid.repositionNow = true;
    }

    /// <summary>
    /// 拖动方法
    /// </summary>
    /// <param name="delta"></param>
    void OnDragDrogMove(Vector3 delta)
    {
        mTrans.localPosition += delta;
    }

    /// <summary>
    /// 拖动结束关闭方法
    /// </summary>
    /// <param name="surface"></param>
    void OnDragDropRelease(GameObject surface)
    {
        //提交被托起对象状态参数
        if (surface != null)
        {
            //布阵区域
            EmbattleFormationPos drag = surface.GetComponent<EmbattleFormationPos>();
            // Dropping on a different slot sends both slots' uid, pos and tid to the window.
            // Dropping on the same slot, on something that is not a slot, or on nothing only
            // closes the selection.
            if (drag != null)
            {
                //落点与原位置不同则布阵，否则关闭
                if (drag.pos != pos)
                {
                    ebsWCom.SetHeroEnterCamp(uid, pos, tid, drag.muid, drag.pos, drag.mtid);
                }
                else
                {
                    ebsWCom.MSGCloseItem(uid);
                }
            }
            else
            {
                ebsWCom.MSGCloseItem(uid);
            }
        }
        else
        {
            ebsWCom.MSGCloseItem(uid);
        }
        // The copy is always destroyed, whatever the outcome.
        NGUITools.Destroy(gameObject);
    }
    #endregion
}
