/*
 * Handles drag and drop of equipped-skill slots. Once the finger has moved far enough, it makes a
 * copy of the slot and drags that copy, so the original slot never moves. A short movement is
 * treated as a click. The dragged object disables its own button or collider, follows the touch in
 * UI units, and on release asks SkillTreeWnd to swap slots or unequip. Only filled slots holding a
 * skill have any effect on release. The dragged object destroys itself afterwards.
 */
using UnityEngine;
using System;
using System.Runtime.CompilerServices;
using CALNEREN.Patterns;

public class EqSkillDragMove : MonoBehaviour
{
    protected Transform mTrans;
    protected Transform mParent;
    protected Collider mCollider;
    protected UIButton mButton;
    protected UIRoot mRoot;
    protected UIGrid mGrid;
    protected UITable mTable;
    /// <summary>
    /// Written on press. No code shown here reads it.
    /// </summary>
    protected float mPressTime;
    protected UIDragScrollView mDragScrollView;
    /// <summary>
    /// Whether a clone of the object will be dragged instead.
    /// </summary>

    public bool cloneOnDrag = true;
    [HideInInspector]
    public float pressAndHoldDelay = 1f;
    /// <summary>
    /// int.MinValue means no drag has started on this instance. OnDragDropStart replaces it with
    /// the dragging touch's ID.
    /// </summary>
    protected int mTouchID = int.MinValue;

    /// <summary>
    /// Cache the transform.
    /// </summary>

    protected virtual void Start()
    {
        mTrans = base.transform;
        mCollider = base.GetComponent<Collider>();
        mButton = base.GetComponent<UIButton>();
        mDragScrollView = base.GetComponent<UIDragScrollView>();
    }

    private void OnPress(bool isPressed)
    {
        if (isPressed)
        {
            mPressTime = RealTime.time;
        }
    }

    /// <summary>
    /// Ensure that we have a clone to drag.
    /// </summary>

    private void OnDragStart()
    {
        // -2147483648 equals int.MinValue, the starting value of mTouchID, so only an object not
        // already dragging can begin a drag.
        if ((!base.enabled) || (mTouchID != -2147483648))
        {
            return;
        }
        // Squared total movement must exceed 10. For example, (3,2) gives 13 and starts a drag,
        // while (3,1) gives 10 and counts as a click.
        if (UICamera.currentTouch.totalDelta.sqrMagnitude > 10f)
        {
            if (this.cloneOnDrag)
            {
                GameObject clone = NGUITools.AddChild(base.transform.parent.gameObject, base.gameObject);
                clone.transform.localPosition = base.transform.localPosition;
                clone.transform.localRotation = base.transform.localRotation;
                clone.transform.localScale = base.transform.localScale;
                // A new copy never receives ShowEqSkill, so the slot data is copied by reference.
                clone.GetComponent<EqSkillComponent>().eqSkill = base.GetComponent<EqSkillComponent>().eqSkill;
                UIButtonColor bColor = clone.GetComponent<UIButtonColor>();
                if (bColor!=null)
                {
                    bColor.defaultColor = base.GetComponent<UIButtonColor>().defaultColor;
                }
                if (clone.GetComponent<EqSkillComponent>().eqSkill.openSate == SkillTreeProxy.RoleEqSkill.OpenSate.FILL)//只有拖开放格子
                {
                    // The copy becomes the touch's dragged object, so it receives the following
                    // OnDrag and OnDragEnd events. Raising its depth draws it above the other
                    // slots.
                    clone.GetComponentInChildren<UISprite>().depth = 7;//调整拖动是的显示层，层级最高
                    UICamera.currentTouch.dragged = clone;
                }
                else
                {
                    UnityEngine.Object.Destroy(clone);
                }
                EqSkillDragMove dragMove = clone.GetComponent<EqSkillDragMove>();
                // Start is called directly because Unity has not yet run it on an object created
                // this frame. OnDragDropStart needs the cached transform and components.
                dragMove.Start();
                dragMove.OnDragDropStart();
            }
            else
            {
                this.OnDragDropStart();
            }
        }
        else//其他回调用click
        {
            // Calls the private EqSkillComponent click handler by name.
            base.gameObject.SendMessage("OnClickEqSkill", base.gameObject);
        }
    }

    /// <summary>
    /// Adjust the dragged object's position.
    /// </summary>

    private void OnDrag(Vector2 delta)
    {
        if ((!base.enabled) || (mTouchID != UICamera.currentTouchID))
        {
            return;
        }
        // pixelSizeAdjustment converts screen-pixel movement into UI-root units. mRoot is set in
        // OnDragDropStart.
        OnDragDropMove(delta * mRoot.pixelSizeAdjustment);
    }

    private void OnDragEnd()
    {
        if ((!base.enabled) || (mTouchID != UICamera.currentTouchID))
        {
            return;
        }
        // The hovered object becomes the drop surface. Disabling this object's own collider at
        // drag start keeps it from being its own target.
        OnDragDropRelease(UICamera.hoveredObject);
    }
    protected virtual void OnDragDropStart()
    {
        if (mDragScrollView != null)
        {
            mDragScrollView.enabled = false;
        }
        // Disabling the button or collider keeps the dragged object from catching raycasts meant
        // for the slot underneath.
        if (mButton != null)			// Disable the button
        {
            mButton.isEnabled = false;
        }
        else if (mCollider != null)     // No button? Disable the collider instead.
        {
            mCollider.enabled = false;
        }
        mTouchID = UICamera.currentTouchID;
        mParent = mTrans.parent;
        mRoot = NGUITools.FindInParents<UIRoot>(mParent);
        mGrid = NGUITools.FindInParents<UIGrid>(mParent);
        mTable = NGUITools.FindInParents<UITable>(mParent);
        if (UIDragDropRoot.root != null)
        {
            // Re-parenting under the drag-drop root lifts the object out of its slot layout for
            // the length of the drag.
            mTrans.parent = UIDragDropRoot.root;
        }
        Vector3 pos = mTrans.localPosition;
        pos.z = 0f;
        mTrans.localPosition = pos;
        // Active position tweens or springs are stopped so they do not fight the manual position
        // updates.
        TweenPosition tween = base.GetComponent<TweenPosition>();
        if (tween != null)
        {
            tween.enabled = false;
        }
        SpringPosition spring = base.GetComponent<SpringPosition>();
        if (spring != null)
        {
            spring.enabled = false;
        }
        NGUITools.MarkParentAsChanged(base.gameObject);
        if (mTable != null)
            mTable.repositionNow = true;
        // The grid and table are asked to lay out again because this object has just left them.
        if (mGrid != null)
            mGrid.repositionNow = true;
    }

    protected virtual void OnDragDropMove(Vector3 delta)
    {
        mTrans.localPosition += delta;
    }

    
    protected virtual void OnDragDropRelease(GameObject surface)
    {
        SkillTreeWnd wnd = CALNEREN.Patterns.Facade.Instance.RetrieveMediator(SkillTreeWnd.NAME) as SkillTreeWnd;
        EqSkillComponent dragEqSkill = base.gameObject.GetComponent<EqSkillComponent>();
        EqSkillComponent dropEqSkill;
        int dragPos = 0, dropPos = 0;
        // A skillPos of 0 or no surface means nothing is sent, but the dragged object is still
        // destroyed below.
        if (dragEqSkill.eqSkill.skillPos != 0 && surface != null)//如果是已经装备的技能 可以拖动,否则不可以
        {
            dragPos = dragEqSkill.pos;
            // The drop counts as a slot swap only when the surface's parent is named
            // "equipSkills". Anything else unequips, with dropPos left at 0.
            if (surface.transform.parent.gameObject.name == "equipSkills")// 如果是在装备技能栏，替换（拖动后不能改变自身位置 拖动完自动还原）
            {
                dropEqSkill = surface.GetComponent<EqSkillComponent>();
                dropPos = dropEqSkill.pos;
                // Open and filled targets both get the swap request, passed as (dragPos, dropPos,
                // 1).
                if (dropEqSkill.eqSkill.openSate != SkillTreeProxy.RoleEqSkill.OpenSate.CLOSE)
                {
                    if (wnd != null)
                    {
                        wnd.SetWillEquipSkillInfo(dragPos, dropPos, 1);
                    }
                }
                else if (dropEqSkill.eqSkill.openSate == SkillTreeProxy.RoleEqSkill.OpenSate.CLOSE)
                {
                    int openLv = 0;
                    SkillTreeProxy skillTreeProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(SkillTreeProxy.NAME) as SkillTreeProxy;
                    if (skillTreeProxy != null)
                    {
                        // dropPos is one-based, the same as on click. This alert uses a different
                        // language key from the click alert.
                        openLv = skillTreeProxy.eqskillOpenLevel[dropPos - 1];
                        CALNEREN.Patterns.Facade.Instance.SendNotification(WndMsgID.ALERT_SYSTEM_MSG, string.Format(Game.GetLanguageByKey("SkillTree0000017"), openLv));
                    }
                }
            }
            else if (wnd != null)// 否则卸载
            {
                wnd.SetWillEquipSkillInfo(dragPos, dropPos, 1);
            }
        }
        // The dragged object is always removed at the end. With cloneOnDrag off, this is the
        // original slot itself.
        NGUITools.Destroy(base.gameObject);
    }
}
