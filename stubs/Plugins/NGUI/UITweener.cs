// Stand-in for NGUI's tweens: UITweener and TweenPosition, TweenScale, TweenRotation, TweenAlpha,
// TweenColor. A tween runs on the engine stand-in's frame loop (MonoBehaviour Update) from `from`
// to `to` over `duration` after `delay`, and when a one-shot run ends it disables itself, fires
// onFinished and sends callWhenFinished to eventReceiver.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Method
	{
		Linear,
		EaseIn,
		EaseOut,
		EaseInOut,
		BounceIn,
		BounceOut,
	}

	public enum Style
	{
		Once,
		Loop,
		PingPong,
	}

	/// <summary>The tween whose onFinished is firing.</summary>
	public static UITweener current;

	public Method method = Method.Linear;
	public Style style = Style.Once;
	public AnimationCurve animationCurve;
	public bool ignoreTimeScale = true;
	public float delay = 0f;
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	public GameObject eventReceiver;
	public string callWhenFinished;

	/// <summary>Progress from 0 (at `from`) to 1 (at `to`).</summary>
	float mProgress = 0f;
	/// <summary>+1 playing toward `to`, -1 toward `from`.</summary>
	float mDirection = 1f;
	/// <summary>Seconds of delay still to wait; negative until the run has started.</summary>
	float mWait = -1f;

	/// <summary>Progress from 0 (from) to 1 (to).</summary>
	public float tweenFactor
	{
		get { return mProgress; }
		set
		{
			mProgress = Mathf.Clamp01(value);
			Sample(mProgress, false);
		}
	}

	protected virtual void Update()
	{
		float dt = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
		if (mWait < 0f)
		{
			// First frame of a run: wait out the delay from here.
			mWait = delay;
			dt = 0f;
		}
		if (mWait > 0f)
		{
			mWait -= dt;
			if (mWait > 0f) return;
			dt = -mWait;
			mWait = 0f;
		}

		float step = duration > 0f ? dt / duration : 1f;
		mProgress += step * mDirection;

		if (style == Style.Loop)
		{
			if (mProgress > 1f) mProgress -= Mathf.Floor(mProgress);
			else if (mProgress < 0f) mProgress += Mathf.Ceil(-mProgress);
		}
		else if (style == Style.PingPong)
		{
			if (mProgress > 1f || mProgress < 0f)
			{
				// Bounce back by the overshoot and turn round.
				mProgress = mProgress > 1f ? 2f - mProgress : -mProgress;
				mProgress = Mathf.Clamp01(mProgress);
				mDirection = -mDirection;
			}
		}
		else if (mDirection > 0f ? mProgress >= 1f : mProgress <= 0f)
		{
			mProgress = Mathf.Clamp01(mProgress);
			Sample(mProgress, true);
			enabled = false;
			Finished();
			return;
		}
		Sample(mProgress, false);
	}

	/// <summary>Fires onFinished, then the named message on the receiver.</summary>
	void Finished()
	{
		if (current == this) return;
		UITweener before = current;
		current = this;
		EventDelegate.Execute(onFinished);
		if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
			eventReceiver.SendMessage(callWhenFinished, SendMessageOptions.DontRequireReceiver);
		current = before;
	}

	public void SetOnFinished(EventDelegate.Callback del) { EventDelegate.Set(onFinished, del); }
	public void SetOnFinished(EventDelegate del) { EventDelegate.Set(onFinished, del); }
	public void AddOnFinished(EventDelegate.Callback del) { EventDelegate.Add(onFinished, del); }
	public void AddOnFinished(EventDelegate del) { EventDelegate.Add(onFinished, del); }

	/// <summary>A later enable starts a new run, with its delay.</summary>
	void OnDisable() { mWait = -1f; }

	/// <summary>Shows the state at the progress, shaped by the method, then by the curve.</summary>
	public void Sample(float progress, bool isFinished)
	{
		float t = Mathf.Clamp01(progress);
		switch (method)
		{
			case Method.EaseIn: t = 1f - Mathf.Cos(t * Mathf.PI * 0.5f); break;
			case Method.EaseOut: t = Mathf.Sin(t * Mathf.PI * 0.5f); break;
			case Method.EaseInOut: t = 0.5f - 0.5f * Mathf.Cos(t * Mathf.PI); break;
			case Method.BounceIn: t = 1f - Bounce(1f - t); break;
			case Method.BounceOut: t = Bounce(t); break;
		}
		if (animationCurve != null) t = animationCurve.Evaluate(t);
		OnUpdate(t, isFinished);
	}

	/// <summary>A ball dropped from 1 to 0 bouncing three times, as a 0..1 curve.</summary>
	static float Bounce(float t)
	{
		const float k = 7.5625f;
		if (t < 1f / 2.75f) return k * t * t;
		if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return k * t * t + 0.75f; }
		if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return k * t * t + 0.9375f; }
		t -= 2.625f / 2.75f;
		return k * t * t + 0.984375f;
	}

	public void PlayForward() { Play(1f); }

	public void PlayReverse() { Play(-1f); }

	/// <summary>Runs the tween from where it stands toward `to` (+1) or `from` (-1).</summary>
	void Play(float direction)
	{
		mDirection = direction;
		if (!enabled) mWait = -1f;
		enabled = true;
		Update();
	}

	/// <summary>Back to the start of the current direction, without running.</summary>
	public void ResetToBeginning()
	{
		mWait = -1f;
		mProgress = mDirection < 0f ? 1f : 0f;
		Sample(mProgress, false);
	}

	protected abstract void OnUpdate(float factor, bool isFinished);

	/// <summary>The tween of type T on the object (added if missing), reset to run once.</summary>
	protected static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T comp = go.GetComponent<T>();
		if (comp == null) comp = go.AddComponent<T>();
		comp.mWait = -1f;
		comp.duration = duration;
		comp.mProgress = 0f;
		comp.mDirection = 1f;
		comp.style = Style.Once;
		comp.animationCurve = null;
		comp.eventReceiver = null;
		comp.callWhenFinished = null;
		comp.enabled = true;
		return comp;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;
	public bool worldSpace = false;

	Transform mTrans;

	Transform cachedTransform { get { if (mTrans == null) mTrans = transform; return mTrans; } }

	public Vector3 value
	{
		get { return worldSpace ? cachedTransform.position : cachedTransform.localPosition; }
		set
		{
			if (worldSpace) cachedTransform.position = value;
			else cachedTransform.localPosition = value;
		}
	}

	protected override void OnUpdate(float factor, bool isFinished) { value = from * (1f - factor) + to * factor; }

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition comp = UITweener.Begin<TweenPosition>(go, duration);
		comp.from = comp.value;
		comp.to = pos;
		if (duration <= 0f)
		{
			comp.Sample(1f, true);
			comp.enabled = false;
		}
		return comp;
	}

}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	Transform mTrans;

	Transform cachedTransform { get { if (mTrans == null) mTrans = transform; return mTrans; } }

	public Vector3 value
	{
		get { return cachedTransform.localScale; }
		set { cachedTransform.localScale = value; }
	}

	protected override void OnUpdate(float factor, bool isFinished) { value = from * (1f - factor) + to * factor; }

	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		TweenScale comp = UITweener.Begin<TweenScale>(go, duration);
		comp.from = comp.value;
		comp.to = scale;
		if (duration <= 0f)
		{
			comp.Sample(1f, true);
			comp.enabled = false;
		}
		return comp;
	}

}

public class TweenRotation : UITweener
{
	public Vector3 from;
	public Vector3 to;

	Transform mTrans;

	Transform cachedTransform { get { if (mTrans == null) mTrans = transform; return mTrans; } }

	public Quaternion value
	{
		get { return cachedTransform.localRotation; }
		set { cachedTransform.localRotation = value; }
	}

	protected override void OnUpdate(float factor, bool isFinished)
	{
		value = Quaternion.Euler(new Vector3(
				Mathf.Lerp(from.x, to.x, factor),
				Mathf.Lerp(from.y, to.y, factor),
				Mathf.Lerp(from.z, to.z, factor)));
	}

}

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	bool mCached = false;
	UIRect mRect;
	float mAlpha = 1f;

	void Cache()
	{
		mCached = true;
		mRect = GetComponent<UIRect>();
		if (mRect == null) mRect = GetComponentInChildren<UIRect>();
	}

	/// <summary>The alpha of the widget or panel on the object.</summary>
	public float value
	{
		get
		{
			if (!mCached) Cache();
			return mRect != null ? mRect.alpha : mAlpha;
		}
		set
		{
			if (!mCached) Cache();
			if (mRect != null) mRect.alpha = value;
			else mAlpha = value;
		}
	}

	protected override void OnUpdate(float factor, bool isFinished) { value = Mathf.Lerp(from, to, factor); }

	public static TweenAlpha Begin(GameObject go, float duration, float alpha) { return Begin(go, duration, alpha, 0f); }

	public static TweenAlpha Begin(GameObject go, float duration, float alpha, float delay)
	{
		TweenAlpha comp = UITweener.Begin<TweenAlpha>(go, duration);
		comp.from = comp.value;
		comp.to = alpha;
		comp.delay = delay;
		if (duration <= 0f)
		{
			comp.Sample(1f, true);
			comp.enabled = false;
		}
		return comp;
	}

}

public class TweenColor : UITweener
{
	public Color from = Color.white;
	public Color to = Color.white;

	bool mCached = false;
	UIWidget mWidget;
	Color mColor = Color.white;

	void Cache()
	{
		mCached = true;
		mWidget = GetComponent<UIWidget>();
	}

	/// <summary>The colour of the widget on the object.</summary>
	public Color value
	{
		get
		{
			if (!mCached) Cache();
			return mWidget != null ? mWidget.color : mColor;
		}
		set
		{
			if (!mCached) Cache();
			if (mWidget != null) mWidget.color = value;
			else mColor = value;
		}
	}

	protected override void OnUpdate(float factor, bool isFinished) { value = Color.Lerp(from, to, factor); }

}
