/*
 * Lets a skill tree item be dragged onto an equip slot. A drag start whose touch delta passes the
 * threshold clones the item. For a learned type-2 skill, the clone is stripped down to its icon
 * sprite and takes over the drag; a smaller movement is sent to the grandparent as OnClickItem.
 * While dragging, the object follows the touch scaled by the UIRoot. On release it reads its
 * position id from its name, passes the slot number to the SkillTreeWnd mediator if dropped on a
 * child of equipSkills, and then destroys itself.
 */
using System;
using CALNEREN.Patterns;
using UnityEngine;

public class SkillItemDragMove : MonoBehaviour
{

    
	/// <summary>
	/// If set to 'true', a clone of this object will be created and(!) dragged.
	/// </summary>

	public bool cloneOnDrag = true;

    

    #region -- 
    [HideInInspector]
	public float pressAndHoldDelay = 1f;

	// Cached values
	protected int mTouchID = int.MinValue;
	protected Transform mTrans;
	protected Transform mParent;
	protected Collider mCollider;
	protected UIButton mButton;
	protected UIRoot mRoot;
	protected UIGrid mGrid;
	protected UITable mTable;
	protected float mPressTime;
	protected UIDragScrollView mDragScrollView;
    #endregion
    

	/// <summary>
	/// Cache the transform.
	/// </summary>

	protected virtual void Start ()
    {
		mTrans		   = transform;
		mCollider      = GetComponent<Collider>();
		mButton		   = GetComponent<UIButton>();
		mDragScrollView = GetComponent<UIDragScrollView>();

        
	}

	void OnPress (bool isPressed)
    {
		if (isPressed)
        {
            mPressTime = RealTime.time;
		}
    }

	void OnDragStart ()
    {
        // A second drag start is ignored while one is running.
        if (!enabled || mTouchID != int.MinValue)
        {
            return;
        }

        // If the drag threshold has been exceeded, we can safely begin the dragging process
        if (UICamera.currentTouch.delta.sqrMagnitude > 10f)
        {
            // Clone this object and pick that one up instead
            if (cloneOnDrag)
            {
                GameObject clone = NGUITools.AddChild(transform.parent.gameObject, gameObject);
                clone.transform.localPosition = this.transform.localPosition;
                clone.transform.localRotation = this.transform.localRotation;
                clone.transform.localScale = this.transform.localScale;

                // skillData is set by hand so the clone's type check and release handling see the
                // same skill as the original.
                clone.GetComponent<SkillItemComponent>().skillData = GetComponent<SkillItemComponent>().skillData;
                
                UIButtonColor buttonColor = clone.GetComponent<UIButtonColor>();
                if (buttonColor != null)
                {
                    buttonColor.defaultColor = GetComponent<UIButtonColor>().defaultColor;
                }

                // Only a learned skill of SkillType 2 stays draggable: its clone keeps just the
                // sprite named icon and becomes the touch's dragged object. Any other clone is
                // destroyed.
                if (clone.GetComponent<SkillItemComponent>().skillData.level >= 1 && clone.GetComponent<SkillItemComponent>().skillData.stree.SkillType == 2)
                {
                    UILabel[] labels = clone.GetComponentsInChildren<UILabel>();
                    foreach (UILabel label in labels)
                    {

                        Destroy(label.gameObject);
                    }
                    UISprite[] spriteGO = clone.GetComponentsInChildren<UISprite>();
                    foreach (UISprite sprite in spriteGO)
                    {
                        if (sprite.name != "icon")
                        {
                            Destroy(sprite.gameObject);
                        }
                        else
                        {
                            // Depth 7 lifts the dragged icon over lower-depth widgets.
                            sprite.depth = 7;
                        }
                    }
                    UICamera.currentTouch.dragged = clone;
                }
                else
                {
                    Destroy(clone);
                }

                SkillItemDragMove dragMove = clone.GetComponent<SkillItemDragMove>();

                // The clone was created this frame and its Start has not run yet, so it is called
                // directly to fill the cached components before the drag begins.
                dragMove.Start();
                dragMove.OnDragDropStart();
            }
            else OnDragDropStart();
        }
        else
        {
            // A delta under the threshold counts as a tap, and OnClickItem goes to the item's
            // grandparent with this item as argument.
            Transform parent = gameObject.transform.parent.transform.parent;
            parent.SendMessage("OnClickItem", gameObject);
        }
    }

	void OnDrag (Vector2 delta)
    {
        if (!enabled || mTouchID != UICamera.currentTouchID)
        {
            return;
        }

        // The pixel delta is scaled by the UIRoot's pixelSizeAdjustment, which OnDragDropStart
        // cached.
        OnDragDropMove((Vector3)delta * mRoot.pixelSizeAdjustment);
	}

	void OnDragEnd ()
    {
        if (!enabled || mTouchID != UICamera.currentTouchID)
        {
            return;
        }

        // The widget under the touch at release is the drop surface.
        OnDragDropRelease(UICamera.hoveredObject);
	}

	/// <summary>
	/// Drag and drop operation has started.
	/// </summary>

	protected virtual void OnDragDropStart ()
    {
		// If the object should be draggable, let other scripts know they should stop looking for drag events
		if (mDragScrollView != null)
        {
            // Keeps the drag from also scrolling the list.
            mDragScrollView.enabled = false;
        }

		// Disable the collider so that it doesn't intercept events
		if (mButton != null)
        {
			mButton.isEnabled = false;
		}
        else if (mCollider != null)
        {
			mCollider.enabled = false;
		}

		// Re-parent the item
		mTouchID	= UICamera.currentTouchID;
		// The old parent is cached before the object may move under UIDragDropRoot.
		mParent		= mTrans.parent;
		mRoot		= NGUITools.FindInParents<UIRoot>(mParent);
		mGrid		= NGUITools.FindInParents<UIGrid>(mParent);
		mTable		= NGUITools.FindInParents<UITable>(mParent);

        if (UIDragDropRoot.root != null)
        {
			// Without a UIDragDropRoot, the object stays under its original parent while dragged.
			mTrans.parent = UIDragDropRoot.root;
		}

		// Move the item to z = 0
		Vector3 pos	= mTrans.localPosition;
		pos.z		= 0f;
		mTrans.localPosition = pos;

		// Disable the spring movement
		TweenPosition tp = GetComponent<TweenPosition>();

		if (tp != null)
        {
			tp.enabled = false;

        }

		SpringPosition sp = GetComponent<SpringPosition>();

		if (sp != null)
        {
			sp.enabled = false;

        }
		// Notify the table or the grid that this object has been picked up
		NGUITools.MarkParentAsChanged(gameObject);

        
		// Marking the grid or table lets it lay out its children again now that the item has been
		// picked up.
		if (mTable != null)
        {
			mTable.repositionNow = true;
		}

		if (mGrid != null)
        {
			mGrid.repositionNow = true;
		}
	}

	/// <summary>
	/// Perform the dragging.
	/// </summary>

	protected virtual void OnDragDropMove (Vector3 delta)
    {
		mTrans.localPosition += delta;
	}

	/// <summary>
	/// Drag and drop event is now over.
	/// </summary>

	protected virtual void OnDragDropRelease (GameObject surface)
    {
        if (surface != null)
        {
            int skillPOSID = 0;
            int skillequipPOS = 0;

            //克隆的图标，命名如 skillItem4(Clone)
            string name = gameObject.name.Replace("(Clone)", string.Empty);
            

            // For example, skillItem4(Clone) gives skillPOSID 4; a failed parse leaves 0.
            int.TryParse(name.Substring("skillItem".Length), out skillPOSID);

            EqSkillComponent item= surface.gameObject.GetComponent<EqSkillComponent>();

            // Only children of an object named equipSkills count as slots, and the slot number
            // follows the prefix skill; for example, skill2 gives 2.
            if (surface.transform.parent.gameObject.name == "equipSkills")
            {
                int.TryParse(surface.gameObject.name.Substring("skill".Length), out skillequipPOS);
                SkillTreeWnd skillTreeWndMediator = Facade.Instance.RetrieveMediator(SkillTreeWnd.NAME) as SkillTreeWnd;

                if (skillTreeWndMediator != null)
                {
                    skillTreeWndMediator.SetWillEquipSkillInfo(skillPOSID, skillequipPOS,0);
                }
            }
        }
        
        // Runs whether or not a slot was hit. With cloneOnDrag true, the clone is destroyed and
        // the tree item stays in place.
        NGUITools.Destroy(gameObject);
    }
}
