// Stand-in for the game engine: coroutines (yield null, WaitForSeconds, WaitForEndOfFrame, nested routines,
// Coroutine handles, instructions that wait until done) and Invoke/InvokeRepeating timers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m_Owner;
		internal IEnumerator m_Routine;
		internal string m_MethodName;
		internal bool m_Done;
		internal Coroutines.Wait m_Wait;
		internal float m_Until;
		internal int m_YieldFrame;
		internal object m_WaitObject;
		internal readonly List<Coroutine> m_Waiters = new List<Coroutine>();

		internal Coroutine() { }
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	public sealed class WaitForFixedUpdate : YieldInstruction
	{
	}

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public virtual void Reset() { }
	}

	public sealed class WaitForSecondsRealtime : CustomYieldInstruction
	{
		float m_WaitUntil;
		public WaitForSecondsRealtime(float time) { m_WaitUntil = Time.realtimeSinceStartup + time; }
		public override bool keepWaiting { get { return Time.realtimeSinceStartup < m_WaitUntil; } }
	}

	public sealed class WaitUntil : CustomYieldInstruction
	{
		readonly Func<bool> m_Predicate;
		public WaitUntil(Func<bool> predicate) { m_Predicate = predicate; }
		public override bool keepWaiting { get { return !m_Predicate(); } }
	}

	public sealed class WaitWhile : CustomYieldInstruction
	{
		readonly Func<bool> m_Predicate;
		public WaitWhile(Func<bool> predicate) { m_Predicate = predicate; }
		public override bool keepWaiting { get { return m_Predicate(); } }
	}

	internal static class Coroutines
	{
		internal enum Wait { NextFrame, Seconds, EndOfFrame, Fixed, Child, Poll }

		static readonly List<Coroutine> sAll = new List<Coroutine>();

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (owner.m_Destroyed || owner.m_GameObject == null || !owner.m_GameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine { m_Owner = owner, m_Routine = routine, m_MethodName = methodName };
			sAll.Add(c);
			Advance(c);
			return c;
		}

		static void Advance(Coroutine c)
		{
			if (c.m_Done) return;
			if (c.m_Owner.m_Destroyed) { Finish(c); return; }
			bool more;
			try
			{
				more = c.m_Routine.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogException(e, c.m_Owner);
				more = false;
			}
			if (c.m_Done) return;
			if (!more) { Finish(c); return; }
			SetWait(c, c.m_Routine.Current);
		}

		static void SetWait(Coroutine c, object y)
		{
			c.m_YieldFrame = Time.frameCount;
			c.m_WaitObject = null;
			if (y == null) { c.m_Wait = Wait.NextFrame; return; }
			if (y is WaitForSeconds ws) { c.m_Wait = Wait.Seconds; c.m_Until = Time.time + ws.m_Seconds; return; }
			if (y is WaitForEndOfFrame) { c.m_Wait = Wait.EndOfFrame; return; }
			if (y is WaitForFixedUpdate) { c.m_Wait = Wait.Fixed; return; }
			if (y is Coroutine child)
			{
				WaitOn(c, child);
				return;
			}
			if (y is CustomYieldInstruction || y is AsyncOperation) { c.m_Wait = Wait.Poll; c.m_WaitObject = y; return; }
			if (y is IEnumerator nested)
			{
				WaitOn(c, Start(c.m_Owner, nested, null));
				return;
			}
			c.m_Wait = Wait.NextFrame;
		}

		static void WaitOn(Coroutine c, Coroutine child)
		{
			if (child == null || child.m_Done) { c.m_Wait = Wait.NextFrame; return; }
			c.m_Wait = Wait.Child;
			child.m_Waiters.Add(c);
		}

		static void Finish(Coroutine c)
		{
			c.m_Done = true;
			Coroutine[] waiters = c.m_Waiters.ToArray();
			c.m_Waiters.Clear();
			foreach (Coroutine w in waiters)
				if (!w.m_Done && w.m_Wait == Wait.Child) Advance(w);
		}

		static bool Ready(Coroutine c)
		{
			switch (c.m_Wait)
			{
				case Wait.NextFrame: return Time.frameCount > c.m_YieldFrame;
				case Wait.Seconds: return Time.frameCount > c.m_YieldFrame && Time.time >= c.m_Until;
				case Wait.Poll:
					if (Time.frameCount <= c.m_YieldFrame) return false;
					if (c.m_WaitObject is CustomYieldInstruction cy) return !cy.keepWaiting;
					if (c.m_WaitObject is AsyncOperation op) return op.isDone;
					return true;
				default: return false;
			}
		}

		/// <summary>Resumes the routines waiting for a frame, for time, or for an operation.</summary>
		internal static void RunUpdatePhase()
		{
			foreach (Coroutine c in sAll.ToArray())
				if (!c.m_Done && Ready(c)) Advance(c);
		}

		internal static void RunEndOfFramePhase()
		{
			foreach (Coroutine c in sAll.ToArray())
				if (!c.m_Done && c.m_Wait == Wait.EndOfFrame) Advance(c);
			sAll.RemoveAll(c => c.m_Done);
		}

		internal static void RunFixedPhase()
		{
			foreach (Coroutine c in sAll.ToArray())
				if (!c.m_Done && c.m_Wait == Wait.Fixed) Advance(c);
		}

		internal static void Stop(MonoBehaviour owner, IEnumerator routine)
		{
			foreach (Coroutine c in sAll)
				if (c.m_Owner == (object)owner && ReferenceEquals(c.m_Routine, routine)) c.m_Done = true;
		}

		internal static void Stop(MonoBehaviour owner, Coroutine routine)
		{
			if (routine != null) routine.m_Done = true;
		}

		internal static void Stop(MonoBehaviour owner, string methodName)
		{
			foreach (Coroutine c in sAll)
				if (c.m_Owner == (object)owner && c.m_MethodName == methodName) c.m_Done = true;
		}

		internal static void StopAll(MonoBehaviour owner)
		{
			foreach (Coroutine c in sAll)
				if (c.m_Owner == (object)owner) c.m_Done = true;
		}

		internal static void Reset()
		{
			foreach (Coroutine c in sAll) c.m_Done = true;
			sAll.Clear();
		}
	}

	internal static class Invokes
	{
		sealed class Entry
		{
			public MonoBehaviour Owner;
			public string Method;
			public float Due;
			public float Rate;
			public bool Cancelled;
		}

		static readonly List<Entry> sEntries = new List<Entry>();

		internal static void Add(MonoBehaviour owner, string methodName, float time, float repeatRate)
		{
			sEntries.Add(new Entry { Owner = owner, Method = methodName, Due = Time.time + Mathf.Max(0f, time), Rate = repeatRate > 0f ? repeatRate : -1f });
		}

		internal static void Cancel(MonoBehaviour owner, string methodName)
		{
			foreach (Entry e in sEntries)
				if (e.Owner == (object)owner && (methodName == null || e.Method == methodName)) e.Cancelled = true;
			sEntries.RemoveAll(e => e.Cancelled);
		}

		internal static bool IsInvoking(MonoBehaviour owner, string methodName)
		{
			foreach (Entry e in sEntries)
				if (!e.Cancelled && e.Owner == (object)owner && (methodName == null || e.Method == methodName)) return true;
			return false;
		}

		internal static void Run()
		{
			foreach (Entry e in sEntries.ToArray())
			{
				if (e.Cancelled) continue;
				if (e.Owner.m_Destroyed) { e.Cancelled = true; continue; }
				int calls = 0;
				while (!e.Cancelled && Time.time >= e.Due && calls < 100)
				{
					calls++;
					if (e.Rate > 0f) e.Due += e.Rate;
					else e.Cancelled = true;
					MethodInfo mi = Messages.Find(e.Owner.GetType(), e.Method, 0);
					if (mi == null)
					{
						Debug.LogError("Trying to Invoke method: " + e.Owner.GetType().Name + "." + e.Method + " couldn't be called.");
						e.Cancelled = true;
						break;
					}
					Messages.Call(e.Owner, mi);
					if (e.Owner.m_Destroyed) e.Cancelled = true;
				}
			}
			sEntries.RemoveAll(e => e.Cancelled);
		}

		internal static void Reset() { sEntries.Clear(); }
	}
}
