// Stand-in for NGUI's scrolling pieces: UIScrollView, UIDragScrollView, SpringPanel and
// SpringPosition, and the TypewriterEffect and UILocalize label helpers. A scroll view moves its
// content by shifting its transform and the panel's clip offset the opposite way; springs move
// on the frame loop.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	public enum Movement
	{
		Horizontal,
		Vertical,
		Unrestricted,
		Custom,
	}

	public Movement movement = Movement.Horizontal;
	public bool disableDragIfFits = false;

	UIPanel mPanel;

	public UIPanel panel
	{
		get
		{
			if (mPanel == null) mPanel = GetComponent<UIPanel>();
			return mPanel;
		}
	}

	bool canMoveHorizontally { get { return movement == Movement.Horizontal || movement == Movement.Unrestricted; } }
	bool canMoveVertically { get { return movement == Movement.Vertical || movement == Movement.Unrestricted; } }

	/// <summary>Moves the view by the given local offset (content and clip move opposite ways).</summary>
	public void MoveRelative(Vector3 relative)
	{
		transform.localPosition += relative;
		UIPanel p = panel;
		if (p != null) p.clipOffset = new Vector2(p.clipOffset.x - relative.x, p.clipOffset.y - relative.y);
	}

	/// <summary>Scrolls so the content is at the given share (0..1) of its scroll range, left
	/// to right and top to bottom.</summary>
	public void SetDragAmount(float x, float y, bool updateScrollbars)
	{
		UIPanel p = panel;
		if (p == null) return;
		Bounds b = NGUIMath.CalculateRelativeWidgetBounds(transform);
		if (b.size.x == 0f && b.size.y == 0f) return;
		Vector4 clip = p.baseClipRegion;
		Vector2 offset = p.clipOffset;
		float cx = clip.x + offset.x;
		float cy = clip.y + offset.y;
		float hx = clip.z * 0.5f;
		float hy = clip.w * 0.5f;
		float tx = canMoveHorizontally ? Mathf.Lerp(b.min.x + hx, b.max.x - hx, x) : cx;
		float ty = canMoveVertically ? Mathf.Lerp(b.max.y - hy, b.min.y + hy, y) : cy;
		MoveRelative(new Vector3(cx - tx, cy - ty, 0f));
	}

	/// <summary>Back to the start of the content (top left).</summary>
	public void ResetPosition() { SetDragAmount(0f, 0f, false); }
}

/// <summary>Passes drags on the object to a scroll view.</summary>
public class UIDragScrollView : MonoBehaviour
{
	public UIScrollView scrollView;

	void OnDrag(Vector2 delta)
	{
		if (scrollView != null && enabled) scrollView.MoveRelative(new Vector3(delta.x, delta.y, 0f));
	}
}

/// <summary>Moves a scroll view toward a target position on the frame loop, then stops.</summary>
public class SpringPanel : MonoBehaviour
{
	public Vector3 target = Vector3.zero;
	public float strength = 10f;

	void Update()
	{
		Transform t = transform;
		Vector3 before = t.localPosition;
		Vector3 after = Vector3.Lerp(before, target, Mathf.Clamp01(strength * Time.unscaledDeltaTime));
		if ((target - after).sqrMagnitude < 0.01f)
		{
			after = target;
			enabled = false;
		}
		UIScrollView view = GetComponent<UIScrollView>();
		if (view != null) view.MoveRelative(after - before);
		else t.localPosition = after;
	}
}

/// <summary>Moves an object toward a target position on the frame loop, then stops.</summary>
public class SpringPosition : MonoBehaviour
{
	public Vector3 target = Vector3.zero;
	public float strength = 10f;
	public bool worldSpace = false;

	void Update()
	{
		Transform t = transform;
		Vector3 pos = worldSpace ? t.position : t.localPosition;
		pos = Vector3.Lerp(pos, target, Mathf.Clamp01(strength * Time.deltaTime));
		bool done = (target - pos).sqrMagnitude < 0.01f;
		if (done) pos = target;
		if (worldSpace) t.position = pos;
		else t.localPosition = pos;
		if (done) enabled = false;
	}
}

/// <summary>Reveals its label's text a few characters at a time.</summary>
public class TypewriterEffect : MonoBehaviour
{
	public int charsPerSecond = 20;

	UILabel mLabel;
	string mFullText = "";
	int mOffset = 0;
	float mNextChar = 0f;
	bool mActive = false;

	void OnEnable()
	{
		mLabel = GetComponent<UILabel>();
		mFullText = mLabel != null ? mLabel.text : "";
		mOffset = 0;
		mNextChar = 0f;
		mActive = mLabel != null;
		if (mLabel != null) mLabel.text = "";
	}

	/// <summary>Disabled before the end, the label shows the whole text.</summary>
	void OnDisable()
	{
		if (!mActive) return;
		mActive = false;
		if (mLabel != null) mLabel.text = mFullText;
	}

	void Update()
	{
		if (!mActive) return;
		mNextChar -= Time.unscaledDeltaTime;
		while (mNextChar <= 0f && mOffset < mFullText.Length)
		{
			int symbol = NGUIText.ParseSymbol(mFullText, mOffset);
			mOffset += symbol > 0 ? symbol : 1;
			mNextChar += 1f / Mathf.Max(1, charsPerSecond);
		}
		mLabel.text = mFullText.Substring(0, Mathf.Min(mOffset, mFullText.Length));
		if (mOffset >= mFullText.Length) mActive = false;
	}
}

/// <summary>Sets its label's text from Localization by key, on enable and on OnLocalize.</summary>
public class UILocalize : MonoBehaviour
{
	public string key;

	void OnEnable() { OnLocalize(); }

	void OnLocalize()
	{
		UILabel lbl = GetComponent<UILabel>();
		if (lbl == null) return;
		if (string.IsNullOrEmpty(key)) key = lbl.text;
		if (!string.IsNullOrEmpty(key)) lbl.text = Localization.Get(key);
	}
}
