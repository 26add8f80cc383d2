// Stand-in for NGUI's EventDelegate: a callback given either as a delegate or as a target
// behaviour plus the name of a parameterless method on it (resolved by reflection when fired); the
// target and name are saved with the object, so a copy calls the copy's behaviour.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[System.Serializable]
public class EventDelegate
{
	public delegate void Callback();

	[SerializeField] MonoBehaviour mTarget;
	[SerializeField] string mMethodName;
	Callback mCachedCallback;

	/// <summary>Taken off its list once the list fires it.</summary>
	public bool oneShot;

	public EventDelegate() { }

	public EventDelegate(Callback call) { mCachedCallback = call; }

	public MonoBehaviour target
	{
		get { return mTarget; }
		set { mTarget = value; mCachedCallback = null; }
	}

	public string methodName
	{
		get { return mMethodName; }
		set { mMethodName = value; mCachedCallback = null; }
	}

	Callback Resolve()
	{
		if (mCachedCallback != null) return mCachedCallback;
		if ((object)mTarget == null || string.IsNullOrEmpty(mMethodName)) return null;
		MethodInfo method = mTarget.GetType().GetMethod(mMethodName,
			BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
		if (method == null)
		{
			Debug.LogError("Could not find method '" + mMethodName + "' on " + mTarget.GetType());
			return null;
		}
		mCachedCallback = (Callback)System.Delegate.CreateDelegate(typeof(Callback), mTarget, method);
		return mCachedCallback;
	}

	/// <summary>Fires the delegate; false when there is nothing to call.</summary>
	public bool Execute()
	{
		Callback call = Resolve();
		if (call == null) return false;
		call();
		return true;
	}

	/// <summary>Same callback: the same delegate, or the same target and method name.</summary>
	bool SameAs(Callback callback)
	{
		if (callback == null) return false;
		if (callback.Equals(mCachedCallback)) return true;
		return (object)mTarget != null && ReferenceEquals(mTarget, callback.Target) && mMethodName == callback.Method.Name;
	}

	/// <summary>Fires every delegate of the list, as the list stood when firing began; a one-shot one leaves the list.</summary>
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		EventDelegate[] snapshot = list.ToArray();
		for (int i = 0; i < snapshot.Length; ++i)
		{
			if (snapshot[i] == null) continue;
			snapshot[i].Execute();
			if (snapshot[i].oneShot) list.Remove(snapshot[i]);
		}
	}

	/// <summary>Adds the callback to the list unless it is already there.</summary>
	public static EventDelegate Add(List<EventDelegate> list, Callback callback)
	{
		if (list == null) return null;
		for (int i = 0, imax = list.Count; i < imax; ++i)
		{
			EventDelegate del = list[i];
			if (del != null && del.SameAs(callback)) return del;
		}
		EventDelegate ed = new EventDelegate(callback);
		list.Add(ed);
		return ed;
	}

	public static void Add(List<EventDelegate> list, EventDelegate ev)
	{
		if (list == null || ev == null || list.Contains(ev)) return;
		list.Add(ev);
	}

	/// <summary>Makes the callback the only entry of the list.</summary>
	public static EventDelegate Set(List<EventDelegate> list, Callback callback)
	{
		if (list == null) return null;
		EventDelegate del = new EventDelegate(callback);
		list.Clear();
		list.Add(del);
		return del;
	}

	public static void Set(List<EventDelegate> list, EventDelegate del)
	{
		if (list == null) return;
		list.Clear();
		list.Add(del);
	}

	public static bool Remove(List<EventDelegate> list, EventDelegate ev)
	{
		return list != null && list.Remove(ev);
	}
}
