// Stand-in for NGUI's interactive controls: UIButtonColor, UIButton, UIButtonScale, UIToggle,
// UIInput, UIPopupList, UIProgressBar, UISlider and UIScrollBar. They keep the state the client
// sets and reads (value, sprite, enabled, text) and fire their onClick/onChange lists.
using System.Collections.Generic;
using UnityEngine;

/// <summary>Colours the target widget; defaultColor is its idle colour.</summary>
public class UIButtonColor : MonoBehaviour
{
	public GameObject tweenTarget;

	protected Color mDefaultColor = Color.white;
	protected bool mInitDone = false;

	public Color defaultColor
	{
		get
		{
			if (!mInitDone) OnInit();
			return mDefaultColor;
		}
		set
		{
			if (!mInitDone) OnInit();
			mDefaultColor = value;
			UIWidget w = tweenTarget != null ? tweenTarget.GetComponent<UIWidget>() : null;
			if (w != null) w.color = value;
		}
	}

	protected virtual void OnInit()
	{
		mInitDone = true;
		if (tweenTarget == null) tweenTarget = gameObject;
		UIWidget w = tweenTarget.GetComponent<UIWidget>();
		if (w != null) mDefaultColor = w.color;
	}
}

public class UIButton : UIButtonColor
{
	public List<EventDelegate> onClick = new List<EventDelegate>();

	string mNormalSprite;
	bool mEnabledWithoutCollider = true;

	/// <summary>Whether the button takes clicks: its collider's enabled flag when it has one.</summary>
	public bool isEnabled
	{
		get
		{
			if (!enabled) return false;
			Collider col = GetComponent<Collider>();
			if (col != null) return col.enabled;
			return mEnabledWithoutCollider;
		}
		set
		{
			Collider col = GetComponent<Collider>();
			if (col != null) col.enabled = value;
			else mEnabledWithoutCollider = value;
		}
	}

	/// <summary>The sprite shown when idle; setting it also sets the target sprite.</summary>
	public string normalSprite
	{
		get
		{
			if (!mInitDone) OnInit();
			return mNormalSprite;
		}
		set
		{
			if (!mInitDone) OnInit();
			mNormalSprite = value;
			UISprite sp = tweenTarget != null ? tweenTarget.GetComponent<UISprite>() : null;
			if (sp != null) sp.spriteName = value;
		}
	}

	protected override void OnInit()
	{
		base.OnInit();
		UISprite sp = tweenTarget.GetComponent<UISprite>();
		if (sp != null && mNormalSprite == null) mNormalSprite = sp.spriteName;
	}

	void OnClick()
	{
		if (isEnabled) EventDelegate.Execute(onClick);
	}
}

/// <summary>Scales the target while the button is hovered or pressed.</summary>
public class UIButtonScale : MonoBehaviour
{
	public Transform tweenTarget;
	public Vector3 hover = new Vector3(1.1f, 1.1f, 1.1f);
	public Vector3 pressed = new Vector3(1.05f, 1.05f, 1.05f);
	public float duration = 0.2f;

	Vector3 mScale;
	bool mStarted = false;

	void Start()
	{
		if (mStarted) return;
		mStarted = true;
		if (tweenTarget == null) tweenTarget = transform;
		mScale = tweenTarget.localScale;
	}

	void OnPress(bool isPressed)
	{
		if (!enabled) return;
		Start();
		TweenScale.Begin(tweenTarget.gameObject, duration, isPressed ? Vector3.Scale(mScale, pressed) :
			(UICamera.IsHighlighted(gameObject) ? Vector3.Scale(mScale, hover) : mScale)).method = UITweener.Method.EaseInOut;
	}

	void OnHover(bool isOver)
	{
		if (!enabled) return;
		Start();
		TweenScale.Begin(tweenTarget.gameObject, duration, isOver ? Vector3.Scale(mScale, hover) : mScale).method = UITweener.Method.EaseInOut;
	}
}

/// <summary>A checkbox: a click flips value and fires onChange.</summary>
public class UIToggle : MonoBehaviour
{
	public List<EventDelegate> onChange = new List<EventDelegate>();

	bool mIsActive = false;

	public bool value
	{
		get { return mIsActive; }
		set
		{
			if (mIsActive == value) return;
			mIsActive = value;
			EventDelegate.Execute(onChange);
		}
	}

	void OnClick()
	{
		if (enabled) value = !value;
	}
}

/// <summary>A text field; the typed text lives in value and is shown on its label.</summary>
public class UIInput : MonoBehaviour
{
	public enum KeyboardType
	{
		Default = 0,
		ASCIICapable = 1,
		NumbersAndPunctuation = 2,
		URL = 3,
		NumberPad = 4,
		PhonePad = 5,
		NamePhonePad = 6,
		EmailAddress = 7,
	}

	public UILabel label;
	public KeyboardType keyboardType = KeyboardType.Default;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	string mValue = "";
	string mDefaultText = "";

	public string defaultText
	{
		get { return mDefaultText; }
		set
		{
			mDefaultText = value ?? "";
			UpdateLabel();
		}
	}

	/// <summary>The text; setting a different one updates the label and fires onChange.</summary>
	public string value
	{
		get { return mValue; }
		set
		{
			string v = value ?? "";
			if (mValue == v) return;
			mValue = v;
			UpdateLabel();
			EventDelegate.Execute(onChange);
		}
	}

	/// <summary>Whether the field has the input focus.</summary>
	public bool isSelected
	{
		get { return UICamera.selectedObject == gameObject; }
		set
		{
			if (value) UICamera.selectedObject = gameObject;
			else if (UICamera.selectedObject == gameObject) UICamera.selectedObject = null;
			UpdateLabel();
		}
	}

	/// <summary>Shows the value on the label, or the default text when empty and not selected.</summary>
	public void UpdateLabel()
	{
		if (label == null) return;
		label.text = (string.IsNullOrEmpty(mValue) && !isSelected) ? mDefaultText : mValue;
	}
}

/// <summary>A drop-down list of strings; value is the chosen item.</summary>
public class UIPopupList : MonoBehaviour
{
	/// <summary>The list whose onChange is firing.</summary>
	public static UIPopupList current;

	public List<string> items = new List<string>();
	public List<EventDelegate> onChange = new List<EventDelegate>();

	string mSelectedItem;

	public string value
	{
		get { return mSelectedItem; }
		set
		{
			if (mSelectedItem == value) return;
			mSelectedItem = value;
			if (mSelectedItem == null) return;
			UIPopupList old = current;
			current = this;
			EventDelegate.Execute(onChange);
			current = old;
		}
	}

	public void Clear() { items.Clear(); }
}

/// <summary>A bar showing a 0..1 value by the width of its foreground against its background.</summary>
public class UIProgressBar : MonoBehaviour
{
	public UIWidget foregroundWidget;
	public UIWidget backgroundWidget;
	/// <summary>Below this value the foreground is hidden.</summary>
	public float showFGValue = 0f;

	protected float mValue = 1f;
	protected float mAlpha = 1f;

	public float value
	{
		get { return mValue; }
		set
		{
			mValue = Mathf.Clamp01(value);
			if (foregroundWidget == null) return;
			if (showFGValue > 0f) foregroundWidget.enabled = mValue >= showFGValue;
			if (backgroundWidget != null) foregroundWidget.width = Mathf.RoundToInt(backgroundWidget.width * mValue);
		}
	}

	public float alpha
	{
		get { return mAlpha; }
		set
		{
			mAlpha = value;
			if (foregroundWidget != null) foregroundWidget.alpha = value;
			if (backgroundWidget != null) backgroundWidget.alpha = value;
		}
	}
}

/// <summary>A progress bar the user can drag.</summary>
public class UISlider : UIProgressBar
{
}

/// <summary>A scroll bar: value is the scroll position.</summary>
public class UIScrollBar : UISlider
{
}
