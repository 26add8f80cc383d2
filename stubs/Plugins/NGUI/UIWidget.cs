// Stand-in for NGUI's widget base classes (UIRect, UIWidget) and its draw call (UIDrawCall).
// Widgets keep the state the client sets and reads: colour, alpha, depth, size, pivot.
// Nothing renders.
using System.Collections.Generic;
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	GameObject mGo;
	Transform mTrans;

	public GameObject cachedGameObject { get { if (mGo == null) mGo = gameObject; return mGo; } }
	public Transform cachedTransform { get { if (mTrans == null) mTrans = transform; return mTrans; } }

	public abstract float alpha { get; set; }
}

public class UIWidget : UIRect
{
	public enum Pivot
	{
		TopLeft,
		Top,
		TopRight,
		Left,
		Center,
		Right,
		BottomLeft,
		Bottom,
		BottomRight,
	}

	const int MinSize = 2;

	protected Color mColor = Color.white;
	protected Pivot mPivot = Pivot.Center;
	protected int mWidth = 100;
	protected int mHeight = 100;
	protected int mDepth = 0;
	protected Vector4 mDrawRegion = new Vector4(0f, 0f, 1f, 1f);

	/// <summary>The batch the widget is drawn in; set by whoever batches widgets, null otherwise.</summary>
	public UIDrawCall drawCall;

	public Color color
	{
		get { return mColor; }
		set { mColor = value; }
	}

	public override float alpha
	{
		get { return mColor.a; }
		set { mColor.a = value; }
	}

	public int depth
	{
		get { return mDepth; }
		set { mDepth = value; }
	}

	public Pivot pivot
	{
		get { return mPivot; }
		set { mPivot = value; }
	}

	public int width
	{
		get { return mWidth; }
		set { mWidth = Mathf.Max(value, MinSize); }
	}

	public int height
	{
		get { return mHeight; }
		set { mHeight = Mathf.Max(value, MinSize); }
	}

	public Vector2 localSize { get { return new Vector2(mWidth, mHeight); } }

	/// <summary>Part of the widget that is drawn: left, bottom, right, top as 0..1 of its size.</summary>
	public Vector4 drawRegion
	{
		get { return mDrawRegion; }
		set { mDrawRegion = new Vector4(Mathf.Clamp01(value.x), Mathf.Clamp01(value.y), Mathf.Clamp01(value.z), Mathf.Clamp01(value.w)); }
	}

	/// <summary>Left, bottom, right and top edges of the drawn part, in local space.</summary>
	public Vector4 drawingDimensions
	{
		get
		{
			Vector2 offset = NGUIMath.GetPivotOffset(mPivot);
			float x0 = -offset.x * mWidth;
			float y0 = -offset.y * mHeight;
			return new Vector4(
				Mathf.Lerp(x0, x0 + mWidth, mDrawRegion.x),
				Mathf.Lerp(y0, y0 + mHeight, mDrawRegion.y),
				Mathf.Lerp(x0, x0 + mWidth, mDrawRegion.z),
				Mathf.Lerp(y0, y0 + mHeight, mDrawRegion.w));
		}
	}

	public void SetDimensions(int w, int h)
	{
		width = w;
		height = h;
	}

	/// <summary>Places the widget so the rectangle (x, y, width, height) is its area, by its pivot.</summary>
	public void SetRect(float x, float y, float width, float height)
	{
		Vector2 po = NGUIMath.GetPivotOffset(mPivot);
		Transform t = cachedTransform;
		Vector3 pos = t.localPosition;
		pos.x = Mathf.Floor(Mathf.Lerp(x, x + width, po.x) + 0.5f);
		pos.y = Mathf.Floor(Mathf.Lerp(y, y + height, po.y) + 0.5f);
		t.localPosition = pos;
		this.width = Mathf.FloorToInt(width + 0.5f);
		this.height = Mathf.FloorToInt(height + 0.5f);
	}

	/// <summary>Rounds the position to whole units and the scale to ±1.</summary>
	public virtual void MakePixelPerfect()
	{
		Transform t = cachedTransform;
		Vector3 pos = t.localPosition;
		t.localPosition = new Vector3(Mathf.Round(pos.x), Mathf.Round(pos.y), Mathf.Round(pos.z));
		Vector3 ls = t.localScale;
		t.localScale = new Vector3(Mathf.Sign(ls.x), Mathf.Sign(ls.y), 1f);
	}

	/// <summary>Recomputes what depends on the widget's content (a label's size).</summary>
	public virtual void MarkAsChanged() { }

	public void SetDirty() { MarkAsChanged(); }
}

/// <summary>Stand-in for the batch a widget is drawn in; it only carries sort order and queue.</summary>
public class UIDrawCall : MonoBehaviour
{
	public int renderQueue = 3000;
	public int sortingOrder = 0;

	readonly List<MonoBehaviour> mFixParticles = new List<MonoBehaviour>();

	/// <summary>Registers an effect kept drawn over this batch.</summary>
	public void AddFixParticle(MonoBehaviour fix)
	{
		if (fix != null && !mFixParticles.Contains(fix)) mFixParticles.Add(fix);
	}
}
