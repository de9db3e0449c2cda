// Stand-in for the Unity 4 engine (UnityEngine): coroutines, their yield instructions and Invoke timers, stepped by
// the frame loop of StandIn.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Coroutines and Invoke timers run on frame counts and scaled Time.time. A routine that yields
	/// is not resumed before the next frame, and then only once the object it yielded is ready.
	/// </summary>
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		/// <summary>
		/// Progress jumps from 0 straight to 1 here, while Unity reports fractions as the load goes
		/// on.
		/// </summary>
		public float progress { get { return isDone ? 1 : 0; } }
		internal string level;
		internal double readyAt;
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string name;
		internal object wait;
		internal float until;
		internal int frame;
		internal bool done;
	}

	internal sealed class Invocation
	{
		internal MonoBehaviour owner;
		internal string name;
		internal float due, repeat;
	}

	internal static class Scheduler
	{
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();

		internal static void Invoke(MonoBehaviour owner, string name, float time, float repeat)
		{
			invokes.Add(new Invocation { owner = owner, name = name, due = Time.time + time, repeat = repeat });
		}

		// Runs the routine at once up to its first yield, as the engine does.
		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string name)
		{
			var c = new Coroutine { owner = owner, routine = routine, name = name };
			Step(c);
			if (!c.done) coroutines.Add(c);
			return c;
		}

		internal static void Stop(Predicate<Coroutine> match)
		{
			foreach (Coroutine c in coroutines) if (match(c)) c.done = true;
			coroutines.RemoveAll(c => c.done);
		}

		static void Step(Coroutine c)
		{
			try { c.done = !c.routine.MoveNext(); }
			catch (Exception e) { Debug.LogException(e); c.done = true; }
			if (c.done) return;
			c.wait = c.routine.Current;
			c.frame = Time.frameCount + 1;
			if (c.wait is WaitForSeconds w) c.until = Time.time + w.seconds;
		}

		static bool Ready(Coroutine c)
		{
			if (Time.frameCount < c.frame) return false;
			switch (c.wait)
			{
				case WaitForSeconds _: return Time.time >= c.until;
				case WaitForEndOfFrame _: return false;
				case AsyncOperation a: return a.isDone;
				case WWW w: return w.isDone;
				case Coroutine other: return other.done;
				default: return true;
			}
		}

		// After Update: due invokes, then coroutines whose wait is over. A coroutine stops with its object.
		internal static void Tick()
		{
			foreach (Invocation i in invokes.ToArray())
			{
				if (!i.owner) { invokes.Remove(i); continue; }
				if (Time.time < i.due) continue;
				if (i.repeat < 0) invokes.Remove(i); else i.due += i.repeat;
				StandIn.Send(i.owner, i.name);
			}
			Resume(c => Ready(c));
		}

		internal static void EndOfFrame() { Resume(c => c.wait is WaitForEndOfFrame); }

		static void Resume(Predicate<Coroutine> ready)
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (!c.done && (!c.owner || !c.owner.gameObject.activeInHierarchy)) c.done = true;
				if (!c.done && ready(c)) Step(c);
			}
			coroutines.RemoveAll(c => c.done);
		}
	}
}
