/*
 * Lets a whole team panel of the top arena battle preparation be dragged onto another team panel. A drag copies the
 * panel under tamwc.movePar and the copy follows the touch; released over another panel (its
 * TopArenaMoveItem holds a different form id) it asks tamwc to swap the two teams
 * (SetItemEnterCamp), then the copy destroys itself. Pressing or hovering scales the panel.
 */
using UnityEngine;

public class TopArenaBattleItemMove : MonoBehaviour
{
	[HideInInspector]
	public uint dwFormId;
	[HideInInspector]
	public int pos;
	[HideInInspector]
	public TopArenaBattlePrepareWndComponent tamwc;

	private Transform mTrans;
	private Collider mCollider;
	private Collider2D mCollider2D;
	private UIButton mButton;
	private UIRoot mRoot;
	private UIDragScrollView mDragScrollView;

	int mTouchID = int.MinValue;
	Vector3 hover = new Vector3(1.0f, 1.0f, 1.0f);
	Vector3 pressed = new Vector3(0.95f, 0.95f, 0.95f);
	float duration = 0.2f;
	Vector3 mScale = Vector3.one;
	bool isCopy = false;

	protected virtual void Start()
	{
		mTrans = transform;
		mCollider = GetComponent<Collider>();
		mCollider2D = GetComponent<Collider2D>();
		mButton = GetComponent<UIButton>();
		mDragScrollView = GetComponent<UIDragScrollView>();
	}

	void OnPress(bool isPressed)
	{
		if (enabled && !isCopy)
		{
			TweenScale.Begin(gameObject, duration, isPressed ? Vector3.Scale(mScale, pressed) : (UICamera.IsHighlighted(gameObject) ? Vector3.Scale(mScale, hover) : mScale)).method = UITweener.Method.EaseInOut;
		}
	}

	void OnHover(bool isOver)
	{
		if (enabled && !isCopy)
		{
			TweenScale.Begin(gameObject, duration, isOver ? Vector3.Scale(mScale, hover) : mScale).method = UITweener.Method.EaseInOut;
		}
	}

	void OnDragStart()
	{
		if (!enabled || isCopy || mTouchID != int.MinValue || tamwc == null || dwFormId == 0) return;

		GameObject go = NGUITools.AddChild(tamwc.movePar, gameObject);
		go.transform.localScale = Vector3.one;
		go.transform.position = transform.position;
		TweenScale ts = go.GetComponent<TweenScale>();
		if (ts != null)
		{
			ts.value = mScale;
			ts.enabled = false;
		}
		// The copy carries its own TopArenaBattleItemMove; it takes the rest of this touch's drag events.
		UICamera.currentTouch.dragged = go;
		TopArenaBattleItemMove e = go.GetComponent<TopArenaBattleItemMove>();
		if (e == null)
		{
			e = go.AddComponent<TopArenaBattleItemMove>();
		}
		e.dwFormId = dwFormId;
		e.pos = pos;
		e.tamwc = tamwc;
		e.isCopy = true;
		e.Start();
		e.OnDragDropStart();
	}

	void OnDrag(Vector2 delta)
	{
		if (!enabled || mTouchID != UICamera.currentTouchID) return;
		mTrans.localPosition += (Vector3)delta * (mRoot != null ? mRoot.pixelSizeAdjustment : 1f);
	}

	void OnDragEnd()
	{
		if (!enabled || mTouchID != UICamera.currentTouchID) return;
		OnDragDropRelease(UICamera.hoveredObject);
	}

	private void OnDragDropStart()
	{
		// With its button or collider off, the copy does not hide the panel under the touch.
		if (mDragScrollView != null) mDragScrollView.enabled = false;
		if (mButton != null) mButton.isEnabled = false;
		else if (mCollider != null) mCollider.enabled = false;
		else if (mCollider2D != null) mCollider2D.enabled = false;

		mTouchID = UICamera.currentTouchID;
		mRoot = NGUITools.FindInParents<UIRoot>(mTrans.parent);
		NGUITools.MarkParentAsChanged(gameObject);
	}

	private void OnDragDropRelease(GameObject surface)
	{
		if (surface != null)
		{
			TopArenaMoveItem target = surface.GetComponent<TopArenaMoveItem>();
			if (target != null && target.dwFormId != dwFormId)
			{
				tamwc.SetItemEnterCamp(dwFormId, target.dwFormId);
			}
		}
		NGUITools.Destroy(gameObject);
	}
}
