// Stand-in for the iTween animation add-on: MoveTo, ScaleTo, RotateTo, FadeTo, ColorTo, ValueTo,
// ShakePosition, ShakeRotation and StopByName, driven by argument tables (iTween.Hash). Each
// tween is a component on the target that moves its value on the frame loop and sends the
// onstart/onupdate/oncomplete messages named in the table. Keys are read case-insensitively.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		easeInQuad,
		easeOutQuad,
		easeInOutQuad,
		easeInCubic,
		easeOutCubic,
		easeInOutCubic,
		easeInQuart,
		easeOutQuart,
		easeInOutQuart,
		easeInQuint,
		easeOutQuint,
		easeInOutQuint,
		easeInSine,
		easeOutSine,
		easeInOutSine,
		easeInExpo,
		easeOutExpo,
		easeInOutExpo,
		easeInCirc,
		easeOutCirc,
		easeInOutCirc,
		linear,
		spring,
		easeInBounce,
		easeOutBounce,
		easeInOutBounce,
		easeInBack,
		easeOutBack,
		easeInOutBack,
		easeInElastic,
		easeOutElastic,
		easeInOutElastic,
		punch,
	}

	public enum LoopType
	{
		none,
		loop,
		pingPong,
	}

	enum Kind
	{
		Move,
		Scale,
		Rotate,
		Fade,
		Color,
		Value,
		ShakePosition,
		ShakeRotation,
	}

	enum ValueKind
	{
		Float,
		Vector2,
		Vector3,
		Color,
	}

	string tweenName = "";
	float time = 1f;
	float delay = 0f;
	LoopType loopType = LoopType.none;
	EaseType easeType = EaseType.easeOutExpo;
	bool isRunning;

	Kind mKind;
	Hashtable mArgs;
	bool mIsLocal;
	bool mIgnoreTimeScale;
	float mElapsed;
	float mDelayLeft;
	bool mStarted;
	bool mReverse;
	ValueKind mValueKind;
	Vector4 mFrom;
	Vector4 mTo;
	Vector3[] mPath;
	Vector3 mShakeStart;

	/// <summary>An argument table from name/value pairs; keys are stored lower case.</summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable(args.Length / 2);
		if (args.Length % 2 != 0)
		{
			Debug.LogError("iTween.Hash needs an even number of arguments.");
			return null;
		}
		for (int i = 0; i < args.Length - 1; i += 2) table[args[i].ToString().ToLowerInvariant()] = args[i + 1];
		return table;
	}

	static Hashtable Clean(Hashtable args)
	{
		Hashtable table = new Hashtable(args.Count);
		foreach (DictionaryEntry e in args) table[e.Key.ToString().ToLowerInvariant()] = e.Value;
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Move); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Rotate); }
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Fade); }
	public static void ColorTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Color); }
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Value); }
	public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, args, Kind.ShakePosition); }
	public static void ShakeRotation(GameObject target, Hashtable args) { Launch(target, args, Kind.ShakeRotation); }

	/// <summary>Stops and removes the tweens of the object with the given name.</summary>
	public static void StopByName(GameObject target, string name)
	{
		if (target == null) return;
		iTween[] tweens = target.GetComponents<iTween>();
		for (int i = 0; i < tweens.Length; ++i)
		{
			if (tweens[i] != null && tweens[i].tweenName == name)
			{
				tweens[i].isRunning = false;
				tweens[i].enabled = false;
				Destroy(tweens[i]);
			}
		}
	}

	static void Launch(GameObject target, Hashtable args, Kind kind)
	{
		if (target == null || args == null) return;
		args = Clean(args);
		// A tween of the same kind already on the object gives way to the new one.
		iTween[] running = target.GetComponents<iTween>();
		for (int i = 0; i < running.Length; ++i)
		{
			if (running[i] != null && running[i].mKind == kind && running[i].mArgs != null && kind != Kind.Value)
			{
				running[i].isRunning = false;
				running[i].enabled = false;
				Destroy(running[i]);
			}
		}
		iTween tween = target.AddComponent<iTween>();
		tween.Setup(kind, args);
	}

	void Setup(Kind kind, Hashtable args)
	{
		mKind = kind;
		mArgs = args;
		tweenName = args.Contains("name") ? Convert.ToString(args["name"]) : "";
		time = args.Contains("time") ? Convert.ToSingle(args["time"]) : 1f;
		delay = args.Contains("delay") ? Convert.ToSingle(args["delay"]) : 0f;
		mDelayLeft = delay;
		mIsLocal = args.Contains("islocal") && Convert.ToBoolean(args["islocal"]);
		mIgnoreTimeScale = args.Contains("ignoretimescale") && Convert.ToBoolean(args["ignoretimescale"]);
		easeType = ReadEnum(args, "easetype", EaseType.easeOutExpo);
		loopType = ReadEnum(args, "looptype", LoopType.none);
		if (kind == Kind.ShakePosition || kind == Kind.ShakeRotation) easeType = EaseType.linear;
		isRunning = true;
	}

	static T ReadEnum<T>(Hashtable args, string key, T fallback) where T : struct
	{
		if (!args.Contains(key) || args[key] == null) return fallback;
		object v = args[key];
		if (v is T) return (T)v;
		T parsed;
		if (Enum.TryParse<T>(v.ToString(), true, out parsed)) return parsed;
		return fallback;
	}

	void Update()
	{
		if (!isRunning) return;
		float delta = mIgnoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
		if (mDelayLeft > 0f)
		{
			mDelayLeft -= delta;
			if (mDelayLeft > 0f) return;
			delta = -mDelayLeft;
		}
		if (!mStarted)
		{
			mStarted = true;
			Begin();
			delta = 0f;
		}
		mElapsed += delta;
		float percent = time > 0f ? Mathf.Clamp01(mElapsed / time) : 1f;
		Apply(mReverse ? 1f - percent : percent);
		// The stub sends onupdate with the current value only for ValueTo, and with no argument
		// for every other kind, so an onupdateparams entry is never passed on; iTween sends
		// onupdateparams with the onupdate message.
		SendCallback("onupdate", CurrentValue());
		if (percent >= 1f)
		{
			if (loopType == LoopType.none)
			{
				isRunning = false;
				SendCallback("oncomplete", mArgs.Contains("oncompleteparams") ? mArgs["oncompleteparams"] : null);
				Destroy(this);
			}
			else
			{
				mElapsed = 0f;
				if (loopType == LoopType.pingPong) mReverse = !mReverse;
			}
		}
	}

	/// <summary>Reads the start and end values when the tween starts, after its delay.</summary>
	void Begin()
	{
		Transform t = transform;
		SendCallback("onstart", mArgs.Contains("onstartparams") ? mArgs["onstartparams"] : null);
		switch (mKind)
		{
			case Kind.Move:
			{
				Vector3 from = mIsLocal ? t.localPosition : t.position;
				if (mArgs.Contains("path"))
				{
					Vector3[] nodes = ReadPath(mArgs["path"]);
					if (nodes != null && nodes.Length > 0)
					{
						mPath = new Vector3[nodes.Length + 1];
						mPath[0] = from;
						Array.Copy(nodes, 0, mPath, 1, nodes.Length);
						break;
					}
				}
				mFrom = from;
				mTo = ReadTarget(from, "position");
				break;
			}
			case Kind.Scale:
				mFrom = t.localScale;
				mTo = ReadTarget(t.localScale, "scale");
				break;
			case Kind.Rotate:
			{
				Vector3 from = mIsLocal ? t.localEulerAngles : t.eulerAngles;
				Vector3 to = ReadTarget(from, "rotation");
				to.x = from.x + Mathf.DeltaAngle(from.x, to.x);
				to.y = from.y + Mathf.DeltaAngle(from.y, to.y);
				to.z = from.z + Mathf.DeltaAngle(from.z, to.z);
				mFrom = from;
				mTo = to;
				break;
			}
			case Kind.Fade:
			{
				float from = ReadAlpha();
				mFrom = new Vector4(from, 0f, 0f, 0f);
				float to = mArgs.Contains("alpha") ? Convert.ToSingle(mArgs["alpha"]) : (mArgs.Contains("amount") ? Convert.ToSingle(mArgs["amount"]) : 0f);
				mTo = new Vector4(to, 0f, 0f, 0f);
				break;
			}
			case Kind.Color:
			{
				Color from = ReadColor();
				Color to = mArgs.Contains("color") ? (Color)mArgs["color"] : from;
				if (mArgs.Contains("r")) to.r = Convert.ToSingle(mArgs["r"]);
				if (mArgs.Contains("g")) to.g = Convert.ToSingle(mArgs["g"]);
				if (mArgs.Contains("b")) to.b = Convert.ToSingle(mArgs["b"]);
				if (mArgs.Contains("a")) to.a = Convert.ToSingle(mArgs["a"]);
				mFrom = new Vector4(from.r, from.g, from.b, from.a);
				mTo = new Vector4(to.r, to.g, to.b, to.a);
				break;
			}
			case Kind.Value:
			{
				object from = mArgs["from"];
				object to = mArgs["to"];
				mFrom = ToVector(from, out mValueKind);
				ValueKind toKind;
				mTo = ToVector(to, out toKind);
				break;
			}
			case Kind.ShakePosition:
				mShakeStart = mIsLocal ? t.localPosition : t.position;
				mTo = ReadAmount();
				break;
			case Kind.ShakeRotation:
				mShakeStart = t.localEulerAngles;
				mTo = ReadAmount();
				break;
		}
	}

	Vector3 ReadTarget(Vector3 current, string key)
	{
		Vector3 to = current;
		if (mArgs.Contains(key))
		{
			object v = mArgs[key];
			if (v is Transform)
			{
				Transform tr = (Transform)v;
				if (mKind == Kind.Move) to = mIsLocal ? tr.localPosition : tr.position;
				else if (mKind == Kind.Scale) to = tr.localScale;
				else to = mIsLocal ? tr.localEulerAngles : tr.eulerAngles;
			}
			else if (v is Vector3) to = (Vector3)v;
			else if (v is Vector2) to = new Vector3(((Vector2)v).x, ((Vector2)v).y, current.z);
		}
		if (mArgs.Contains("x")) to.x = Convert.ToSingle(mArgs["x"]);
		if (mArgs.Contains("y")) to.y = Convert.ToSingle(mArgs["y"]);
		if (mArgs.Contains("z")) to.z = Convert.ToSingle(mArgs["z"]);
		if (mArgs.Contains("amount") && mKind == Kind.Move)
		{
			Vector3 amount = (Vector3)mArgs["amount"];
			to = current + amount;
		}
		return to;
	}

	Vector3 ReadAmount()
	{
		Vector3 amount = mArgs.Contains("amount") ? (Vector3)mArgs["amount"] : Vector3.zero;
		if (mArgs.Contains("x")) amount.x = Convert.ToSingle(mArgs["x"]);
		if (mArgs.Contains("y")) amount.y = Convert.ToSingle(mArgs["y"]);
		if (mArgs.Contains("z")) amount.z = Convert.ToSingle(mArgs["z"]);
		return amount;
	}

	static Vector3[] ReadPath(object v)
	{
		if (v is Vector3[]) return (Vector3[])v;
		if (v is Transform[])
		{
			Transform[] ts = (Transform[])v;
			Vector3[] nodes = new Vector3[ts.Length];
			for (int i = 0; i < ts.Length; ++i) nodes[i] = ts[i].position;
			return nodes;
		}
		return null;
	}

	static Vector4 ToVector(object v, out ValueKind kind)
	{
		if (v is Vector3) { kind = ValueKind.Vector3; return (Vector3)v; }
		if (v is Vector2) { kind = ValueKind.Vector2; Vector2 v2 = (Vector2)v; return new Vector4(v2.x, v2.y, 0f, 0f); }
		if (v is Color) { kind = ValueKind.Color; Color c = (Color)v; return new Vector4(c.r, c.g, c.b, c.a); }
		kind = ValueKind.Float;
		return new Vector4(v == null ? 0f : Convert.ToSingle(v), 0f, 0f, 0f);
	}

	float ReadAlpha()
	{
		UIRect rect = GetComponent<UIRect>();
		return rect != null ? rect.alpha : 1f;
	}

	Color ReadColor()
	{
		UIWidget w = GetComponent<UIWidget>();
		return w != null ? w.color : Color.white;
	}

	object CurrentValue()
	{
		if (mKind != Kind.Value) return null;
		switch (mValueKind)
		{
			case ValueKind.Vector3: return (Vector3)mCurrent;
			case ValueKind.Vector2: return new Vector2(mCurrent.x, mCurrent.y);
			case ValueKind.Color: return new Color(mCurrent.x, mCurrent.y, mCurrent.z, mCurrent.w);
			default: return mCurrent.x;
		}
	}

	Vector4 mCurrent;

	void Apply(float percent)
	{
		float e = Ease(easeType, percent);
		Transform t = transform;
		switch (mKind)
		{
			case Kind.Move:
			{
				// A path is followed here as straight segments between its nodes, each segment
				// taking an equal share of the time whatever its length, unlike iTween, which
				// moves along a Catmull-Rom spline through the nodes.
				Vector3 pos = mPath != null ? PathPoint(mPath, e) : (Vector3)LerpV(mFrom, mTo, e);
				if (mIsLocal) t.localPosition = pos;
				else t.position = pos;
				break;
			}
			case Kind.Scale:
				t.localScale = LerpV(mFrom, mTo, e);
				break;
			case Kind.Rotate:
			{
				Vector3 rot = LerpV(mFrom, mTo, e);
				if (mIsLocal) t.localEulerAngles = rot;
				else t.eulerAngles = rot;
				break;
			}
			case Kind.Fade:
			{
				float a = Mathf.LerpUnclamped(mFrom.x, mTo.x, e);
				bool children = !mArgs.Contains("includechildren") || Convert.ToBoolean(mArgs["includechildren"]);
				// Fading here only sets the alpha of UIRect components, on this object and, unless
				// includechildren is false, its children, starting from this object's own UIRect
				// alpha or 1. iTween instead fades the colour of renderer materials, GUITexture,
				// GUIText and lights.
				UIRect[] rects = children ? GetComponentsInChildren<UIRect>() : GetComponents<UIRect>();
				for (int i = 0; i < rects.Length; ++i) rects[i].alpha = a;
				break;
			}
			case Kind.Color:
			{
				Vector4 c = LerpV(mFrom, mTo, e);
				// Colour here goes only to a UIWidget on the object itself, and nothing changes
				// without one. iTween instead tints renderer materials, GUITexture, GUIText and
				// lights, children included by default.
				UIWidget w = GetComponent<UIWidget>();
				if (w != null) w.color = new Color(c.x, c.y, c.z, c.w);
				break;
			}
			case Kind.Value:
				mCurrent = LerpV(mFrom, mTo, e);
				break;
			case Kind.ShakePosition:
			case Kind.ShakeRotation:
			{
				Vector3 offset = Vector3.zero;
				if (percent < 1f)
				{
					float fade = 1f - percent;
					offset = new Vector3(
						UnityEngine.Random.Range(-mTo.x, mTo.x) * fade,
						UnityEngine.Random.Range(-mTo.y, mTo.y) * fade,
						UnityEngine.Random.Range(-mTo.z, mTo.z) * fade);
				}
				if (mKind == Kind.ShakeRotation) t.localEulerAngles = mShakeStart + offset;
				else if (mIsLocal) t.localPosition = mShakeStart + offset;
				else t.position = mShakeStart + offset;
				break;
			}
		}
	}

	static Vector4 LerpV(Vector4 a, Vector4 b, float t) { return a + (b - a) * t; }

	/// <summary>A point along the path at 0..1, by equal share per segment, straight segments.</summary>
	static Vector3 PathPoint(Vector3[] path, float t)
	{
		int segments = path.Length - 1;
		if (segments <= 0) return path[0];
		float f = Mathf.Clamp01(t) * segments;
		int i = Mathf.Min(Mathf.FloorToInt(f), segments - 1);
		return Vector3.Lerp(path[i], path[i + 1], f - i);
	}

	/// <summary>Sends the named message (from the table) to its target, by default this object.</summary>
	void SendCallback(string key, object param)
	{
		if (mArgs == null || !mArgs.Contains(key)) return;
		object method = mArgs[key];
		GameObject target = gameObject;
		if (mArgs.Contains(key + "target") && mArgs[key + "target"] is GameObject) target = (GameObject)mArgs[key + "target"];
		if (method is string)
		{
			if (param == null) target.SendMessage((string)method, SendMessageOptions.DontRequireReceiver);
			else target.SendMessage((string)method, param, SendMessageOptions.DontRequireReceiver);
		}
		else if (method is Action<object>) ((Action<object>)method)(param);
	}

	/// <summary>Standard easing curves over 0..1.</summary>
	static float Ease(EaseType ease, float t)
	{
		const float s = 1.70158f;
		switch (ease)
		{
			case EaseType.linear: return t;
			case EaseType.easeInQuad: return t * t;
			case EaseType.easeOutQuad: return -t * (t - 2f);
			case EaseType.easeInOutQuad: return t < 0.5f ? 2f * t * t : -2f * t * t + 4f * t - 1f;
			case EaseType.easeInCubic: return t * t * t;
			case EaseType.easeOutCubic: { float u = t - 1f; return u * u * u + 1f; }
			case EaseType.easeInOutCubic: return t < 0.5f ? 4f * t * t * t : 1f - Mathf.Pow(-2f * t + 2f, 3f) / 2f;
			case EaseType.easeInQuart: return t * t * t * t;
			case EaseType.easeOutQuart: return 1f - Mathf.Pow(1f - t, 4f);
			case EaseType.easeInOutQuart: return t < 0.5f ? 8f * t * t * t * t : 1f - Mathf.Pow(-2f * t + 2f, 4f) / 2f;
			case EaseType.easeInQuint: return t * t * t * t * t;
			case EaseType.easeOutQuint: return 1f - Mathf.Pow(1f - t, 5f);
			case EaseType.easeInOutQuint: return t < 0.5f ? 16f * t * t * t * t * t : 1f - Mathf.Pow(-2f * t + 2f, 5f) / 2f;
			case EaseType.easeInSine: return 1f - Mathf.Cos(t * Mathf.PI / 2f);
			case EaseType.easeOutSine: return Mathf.Sin(t * Mathf.PI / 2f);
			case EaseType.easeInOutSine: return -(Mathf.Cos(Mathf.PI * t) - 1f) / 2f;
			case EaseType.easeInExpo: return t == 0f ? 0f : Mathf.Pow(2f, 10f * t - 10f);
			case EaseType.easeOutExpo: return t == 1f ? 1f : 1f - Mathf.Pow(2f, -10f * t);
			case EaseType.easeInOutExpo:
				if (t == 0f || t == 1f) return t;
				return t < 0.5f ? Mathf.Pow(2f, 20f * t - 10f) / 2f : (2f - Mathf.Pow(2f, -20f * t + 10f)) / 2f;
			case EaseType.easeInCirc: return 1f - Mathf.Sqrt(1f - t * t);
			case EaseType.easeOutCirc: return Mathf.Sqrt(1f - (t - 1f) * (t - 1f));
			case EaseType.easeInOutCirc:
				return t < 0.5f ? (1f - Mathf.Sqrt(1f - 4f * t * t)) / 2f : (Mathf.Sqrt(1f - Mathf.Pow(-2f * t + 2f, 2f)) + 1f) / 2f;
			case EaseType.easeInBack: return (s + 1f) * t * t * t - s * t * t;
			case EaseType.easeOutBack: { float u = t - 1f; return 1f + (s + 1f) * u * u * u + s * u * u; }
			case EaseType.easeInOutBack:
			{
				const float s2 = s * 1.525f;
				return t < 0.5f
					? (Mathf.Pow(2f * t, 2f) * ((s2 + 1f) * 2f * t - s2)) / 2f
					: (Mathf.Pow(2f * t - 2f, 2f) * ((s2 + 1f) * (t * 2f - 2f) + s2) + 2f) / 2f;
			}
			case EaseType.easeInElastic:
				if (t == 0f || t == 1f) return t;
				return -Mathf.Pow(2f, 10f * t - 10f) * Mathf.Sin((t * 10f - 10.75f) * (2f * Mathf.PI / 3f));
			case EaseType.easeOutElastic:
				if (t == 0f || t == 1f) return t;
				return Mathf.Pow(2f, -10f * t) * Mathf.Sin((t * 10f - 0.75f) * (2f * Mathf.PI / 3f)) + 1f;
			case EaseType.easeInOutElastic:
			{
				if (t == 0f || t == 1f) return t;
				const float c5 = 2f * Mathf.PI / 4.5f;
				return t < 0.5f
					? -(Mathf.Pow(2f, 20f * t - 10f) * Mathf.Sin((20f * t - 11.125f) * c5)) / 2f
					: (Mathf.Pow(2f, -20f * t + 10f) * Mathf.Sin((20f * t - 11.125f) * c5)) / 2f + 1f;
			}
			case EaseType.easeInBounce: return 1f - BounceOut(1f - t);
			case EaseType.easeOutBounce: return BounceOut(t);
			case EaseType.easeInOutBounce: return t < 0.5f ? (1f - BounceOut(1f - 2f * t)) / 2f : (1f + BounceOut(2f * t - 1f)) / 2f;
			case EaseType.spring:
				return 1f - Mathf.Cos(t * Mathf.PI * 4.5f) * Mathf.Exp(-6f * t);
			case EaseType.punch:
				if (t == 0f || t == 1f) return 0f;
				return Mathf.Pow(2f, -10f * t) * Mathf.Sin(t * 2f * Mathf.PI / 0.3f);
		}
		return t;
	}

	static float BounceOut(float t)
	{
		const float n1 = 7.5625f;
		const float d1 = 2.75f;
		if (t < 1f / d1) return n1 * t * t;
		if (t < 2f / d1) { t -= 1.5f / d1; return n1 * t * t + 0.75f; }
		if (t < 2.5f / d1) { t -= 2.25f / d1; return n1 * t * t + 0.9375f; }
		t -= 2.625f / d1;
		return n1 * t * t + 0.984375f;
	}
}
