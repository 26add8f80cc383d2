// Stand-in for NGUI's UIPanel, UIRoot, UICamera and the small layout helpers the client
// touches (UIAnchor, UIViewport, UIDragDropRoot). They keep depth, clipping and scale
// settings; UICamera holds the current touch and raises events. Nothing renders.
using System.Collections.Generic;
using UnityEngine;

public class UIPanel : UIRect
{
	float mAlpha = 1f;

	public int depth = 0;
	public int sortingOrder = 0;
	public int startingRenderQueue = 3000;
	/// <summary>Clip area as centre x, centre y, width, height; zero size when not clipping.</summary>
	public Vector4 baseClipRegion = Vector4.zero;
	public Vector2 clipOffset = Vector2.zero;
	public Vector2 clipSoftness = Vector2.zero;

	public override float alpha
	{
		get { return mAlpha; }
		set { mAlpha = Mathf.Clamp01(value); }
	}

	/// <summary>Size of the visible area: the clip size, or the screen when not clipping.</summary>
	public Vector2 GetViewSize()
	{
		if (baseClipRegion.z > 0f && baseClipRegion.w > 0f) return new Vector2(baseClipRegion.z, baseClipRegion.w);
		return new Vector2(Screen.width, Screen.height);
	}
}

public class UIRoot : MonoBehaviour
{
	static readonly List<UIRoot> list = new List<UIRoot>();

	/// <summary>The UI's height in virtual pixels, whatever the screen's.</summary>
	public int manualHeight = 720;

	public int activeHeight { get { return manualHeight; } }

	/// <summary>Screen pixels to UI units.</summary>
	public float pixelSizeAdjustment
	{
		get
		{
			int h = Screen.height;
			if (h <= 0) return 1f;
			return (float)activeHeight / h;
		}
	}

	void Awake() { list.Add(this); }

	void OnDestroy() { list.Remove(this); }

	/// <summary>Sends the message to every object under every root.</summary>
	public static void Broadcast(string funcName)
	{
		UIRoot[] roots = list.ToArray();
		for (int i = 0; i < roots.Length; ++i)
		{
			if (roots[i] != null) roots[i].BroadcastMessage(funcName, SendMessageOptions.DontRequireReceiver);
		}
	}
}

public class UICamera : MonoBehaviour
{
	public enum ControlScheme
	{
		Mouse,
		Touch,
		Controller,
	}

	/// <summary>One pointer: what it is over, pressed and dragged, and how far it moved.</summary>
	public class MouseOrTouch
	{
		public Vector2 delta;
		public Vector2 totalDelta;
		public GameObject current;
		public GameObject pressed;
		public GameObject dragged;
	}

	public static ControlScheme currentScheme = ControlScheme.Touch;
	public static int currentTouchID = -100;
	public static MouseOrTouch currentTouch = null;
	public static RaycastHit lastHit;
	public static GameObject hoveredObject;
	public static GameObject selectedObject;
	/// <summary>Also receives every event sent by Notify.</summary>
	public static GameObject genericEventHandler;

	public static bool IsHighlighted(GameObject go) { return go != null && hoveredObject == go; }

	/// <summary>Sends the event message to the object, and a copy to the generic handler. Raised
	/// outside a touch, the event carries a touch on that object as a tap would.</summary>
	public static void Notify(GameObject go, string funcName, object obj)
	{
		if (go == null) return;
		bool ownTouch = currentTouch == null;
		if (ownTouch)
		{
			currentTouch = new MouseOrTouch();
			currentTouch.current = go;
			currentTouch.pressed = go;
			currentTouchID = -1;
		}
		Send(go, funcName, obj);
		if (genericEventHandler != null && genericEventHandler != go) Send(genericEventHandler, funcName, obj);
		if (ownTouch)
		{
			currentTouch = null;
			currentTouchID = -100;
		}
	}

	/// <summary>A finger put down on the object and lifted again without moving: OnPress(true),
	/// OnPress(false) and OnClick, as NGUI sends them, with the touch over the object. The pressed
	/// object becomes the selected one (a text field takes the typing).</summary>
	public static void Tap(GameObject go)
	{
		if (go == null) return;
		BeginTouch(go);
		Notify(go, "OnPress", true);
		selectedObject = go;
		Notify(go, "OnPress", false);
		Notify(go, "OnClick", null);
		EndTouch();
	}

	/// <summary>A finger put down on the object, moved by delta and lifted over dropOn (or over
	/// nothing): OnPress, OnDragStart, OnDrag, OnDrop on the surface, OnDragEnd and the release,
	/// sent as NGUI sends them. A handler may hand the drag to another object through
	/// currentTouch.dragged; the later drag events then go there.</summary>
	public static void Drag(GameObject go, Vector2 delta, GameObject dropOn)
	{
		if (go == null) return;
		BeginTouch(go);
		currentTouch.dragged = go;
		Notify(go, "OnPress", true);
		currentTouch.delta = delta;
		currentTouch.totalDelta = delta;
		Notify(currentTouch.dragged, "OnDragStart", null);
		Notify(currentTouch.dragged, "OnDrag", delta);
		currentTouch.current = dropOn;
		hoveredObject = dropOn;
		if (dropOn != null) Notify(dropOn, "OnDrop", currentTouch.dragged);
		Notify(currentTouch.dragged, "OnDragEnd", null);
		Notify(go, "OnPress", false);
		EndTouch();
	}

	static void BeginTouch(GameObject go)
	{
		currentTouch = new MouseOrTouch();
		currentTouch.current = go;
		currentTouch.pressed = go;
		currentTouchID = -1;
		hoveredObject = go;
	}

	static void EndTouch()
	{
		currentTouch = null;
		currentTouchID = -100;
		hoveredObject = null;
	}

	static void Send(GameObject go, string funcName, object obj)
	{
		if (obj == null) go.SendMessage(funcName, SendMessageOptions.DontRequireReceiver);
		else go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
	}
}

/// <summary>Keeps an object at a side or corner of the screen, with a pixel offset.</summary>
public class UIAnchor : MonoBehaviour
{
	public Vector2 pixelOffset = Vector2.zero;
}

/// <summary>Fits a camera's view to a screen area of the source camera.</summary>
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
}

/// <summary>The object dragged items are moved under while they are dragged.</summary>
public class UIDragDropRoot : MonoBehaviour
{
	public static Transform root;

	void OnEnable() { root = transform; }

	void OnDisable() { if (root == transform) root = null; }
}
