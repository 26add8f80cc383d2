/*
 * Lets a hero in a tower formation slot be dragged onto another slot. Pressing or hovering a slot
 * scales that slot's hero item with a TweenScale. Starting a drag copies the hero item under
 * ebsWCom.movePar and gives the copy its own TowerEmbattleItemMove carrying the same uid, tid, pos
 * and ebsWCom. The copy then becomes the dragged object, so it, not the slot, gets the move and
 * release events. On release the copy reports the result to ebsWCom and destroys itself.
 */
using UnityEngine;

/// <summary>
/// Makes it possible to drag an object with the mouse or touch.
/// </summary>

public class TowerEmbattleItemMove : MonoBehaviour
{
	[HideInInspector]
	public UI_EmbattleHeroItem item;

	[HideInInspector]
	public ulong uid;
	[HideInInspector]
	public int tid;
	[HideInInspector]
	public bool ifEmbattle;

	
	[HideInInspector]
	public int pos;
	[HideInInspector]
	public TowerEmbattleWndComponent ebsWCom;
	private Transform tweenTarget;


	private Transform mTrans;
	private Transform mParent;
	private Collider mCollider;
	private Collider2D mCollider2D;
	private UIButton mButton;
	private UIRoot mRoot;
	private UIGrid mGrid;
	private UITable mTable;

	/// <summary>
	/// int.MinValue means no drag is in progress; OnDragDropStart stores the current touch id, and
	/// OnDrag and OnDragEnd ignore events from any other touch.
	/// </summary>
	int mTouchID = int.MinValue;
	Vector3 hover = new Vector3(1.0f, 1.0f, 1.0f);
	/// <summary>
	/// A press scales the target to 0.8 times mScale and a hover to 1.0 times, each over 0.2
	/// seconds.
	/// </summary>
	Vector3 pressed = new Vector3(0.8f, 0.8f, 0.8f);
	float duration = 0.2f;
	Vector3 mScale = Vector3.one;
	float mPressTime = 0f;
	bool isMove = true;

	UIDragScrollView mDragScrollView;

	// Use this for initialization
	protected virtual void Start ()
    {
		mTrans = transform;
		mCollider = GetComponent<Collider>();
		mCollider2D = GetComponent<Collider2D>();
		mButton = GetComponent<UIButton>();
		mDragScrollView = GetComponent<UIDragScrollView>();
	}

	void OnDisable ()
    {
		// Snaps any running scale tween back to mScale and stops it, so a disabled item is not
		// left partly shrunk.
		if(tweenTarget != null)
        {
			TweenScale ts = tweenTarget.GetComponent<TweenScale>();
			
			if (ts != null)
            {
				ts.value = mScale;
				ts.enabled = false;
			}
		}
	}
	void OnPress(bool isPressed)
    {
		if (isPressed) mPressTime = RealTime.time;

		// Needs an EmbattleFormationPos on this object; the tween target is that slot's hero item,
		// cached on first use, and nothing animates while the slot holds no hero.
		if (isMove && enabled && gameObject.GetComponent<EmbattleFormationPos>().item != null)
        {
			if (tweenTarget == null) tweenTarget = gameObject.GetComponent<EmbattleFormationPos>().item.transform;
			TweenScale.Begin(tweenTarget.gameObject,  duration, isPressed ? Vector3.Scale(mScale, pressed) : (UICamera.IsHighlighted(gameObject) ? Vector3.Scale(mScale, hover) : mScale)).method = UITweener.Method.EaseInOut;
		}
	}

	void OnHover(bool isOver)
    {
		if (enabled && gameObject.GetComponent<EmbattleFormationPos>().item != null)
        {
			if (tweenTarget == null) tweenTarget = gameObject.GetComponent<EmbattleFormationPos>().item.transform;
			TweenScale.Begin(tweenTarget.gameObject,  duration, isOver ? Vector3.Scale(mScale, hover) : mScale).method = UITweener.Method.EaseInOut;
        }
	}

	void OnSelect(bool isSelected)
    {
		if (enabled)
        {
			// Deselecting always clears the hover scale; selecting shows it only under the
			// controller scheme.
			if (!isSelected || (UICamera.currentScheme == UICamera.ControlScheme.Controller))
				OnHover(isSelected);
		}
	}

	void OnEnable ()
    {
		if (isMove && tweenTarget != null) OnHover(UICamera.IsHighlighted(gameObject));
	}


	void OnDragStart()
    {
		// A second drag start is refused while mTouchID already holds a touch, and an empty slot
		// (uid 0) starts nothing.
		if (!enabled || mTouchID != int.MinValue) return;

        Vector2 tmpPos = UICamera.currentTouch.delta;
		if(uid==0)return;
		GameObject go=NGUITools.AddChild(ebsWCom.movePar,gameObject.GetComponent<EmbattleFormationPos>().item);
		go.GetComponent<UIButtonScale>().enabled=false;
		TweenScale ts = go.GetComponent<TweenScale>();
		if (ts != null)
		{
			ts.value=mScale;
			ts.enabled=false;
		}
		go.transform.localScale =Vector3.one;
		go.transform.localPosition=GetComponent<EmbattleFormationPos>().transform.localPosition;
		go.transform.localScale=Vector3.one;
		go.GetComponent<UI_EmbattleHeroItem>().moveSp.gameObject.SetActive(true);
		// Assigning dragged hands the rest of this touch's drag events to the copy rather than the
		// slot.
		UICamera.currentTouch.dragged = go;
		go.AddComponent<TowerEmbattleItemMove>();
		TowerEmbattleItemMove e=go.GetComponent<TowerEmbattleItemMove>();
		e.tid=GetComponent<TowerEmbattleItemMove>().tid;
		e.uid=GetComponent<TowerEmbattleItemMove>().uid;
		e.pos=GetComponent<TowerEmbattleItemMove>().pos;
        e.ebsWCom = GetComponent<TowerEmbattleItemMove>().ebsWCom;
		// Start is called by hand because the new component's own Start has not run yet.
		// OnDragDropStart needs the mTrans and collider references that Start caches.
		e.Start();
		e.OnDragDropStart();
        ebsWCom.MSGSelectItem(uid);
	}


	void OnDrag(Vector2 delta)
    {
		if (!enabled || mTouchID != UICamera.currentTouchID) return;
		
		// The screen delta is multiplied by pixelSizeAdjustment from the UIRoot that
		// OnDragDropStart found, so the copy tracks the pointer in local units.
		OnDragDrogMove((Vector3)delta * mRoot.pixelSizeAdjustment);
	}

	void OnDragEnd()
    {
		if (!enabled || mTouchID != UICamera.currentTouchID) return;
		OnDragDropRelease(UICamera.hoveredObject);
	}

	private void OnDragDropStart()
    {
		if (mDragScrollView != null)
		{
			// With its button or collider off, the dragged copy does not block
			// UICamera.hoveredObject, so the release sees the slot underneath.
			mDragScrollView.enabled = false;
		}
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

		// Re-parent the item
		if (UIDragDropRoot.root != null) mTrans.parent = UIDragDropRoot.root;

		Vector3 pos = mTrans.localPosition;
		mTrans.localPosition = pos;

		// Disable the spring movement
		TweenPosition tp = GetComponent<TweenPosition>();
		if (tp != null) tp.enabled = false;

		SpringPosition sp = GetComponent<SpringPosition>();
		if (sp != null) sp.enabled = false;

		// Notify the widgets that the parent has changed
		NGUITools.MarkParentAsChanged(gameObject);

		if(mTable != null)
        {
			mTable.repositionNow = true;
        }
		if (mGrid != null)
        {
			mGrid.repositionNow = true;
        }
	}

	private void OnDragDrogMove(Vector3 delta)
    {
		mTrans.localPosition += delta;
	}

	private void OnDragDropRelease(GameObject surface)
    {
		if (surface != null)
		{
			EmbattleFormationPos efp = surface.GetComponent<EmbattleFormationPos>();
			if (efp != null)
			{
				// A drop on a different slot sends both slots' uid, pos and tid to
				// SetHeroEnterCamp. A drop on the item's own slot, on something that is not a
				// slot, or on nothing ends with MSGCloseItem.
				if (efp.pos != pos)
				{
					ebsWCom.SetHeroEnterCamp(uid,pos,tid,efp.muid,efp.pos,efp.mtid);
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
        // The copy is always destroyed after release; the original slot item never moved.
        NGUITools.Destroy(this.gameObject);
	}
}
