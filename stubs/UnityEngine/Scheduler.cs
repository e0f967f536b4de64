// Stand-in for the Unity engine: the coroutine and Invoke scheduler of the player loop. A coroutine runs at
// once up to its first yield, then resumes: yield null (or any other value) on the next frame after Update;
// WaitForSeconds once that much scaled time has passed; WaitForFixedUpdate after the next fixed step;
// WaitForEndOfFrame at the end of the frame; a nested IEnumerator runs inside it; a Coroutine, WWW or
// AsyncOperation when it is done. Coroutines stop when their object is deactivated or destroyed.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	internal static class Scheduler
	{
		const int WaitNone = 0, WaitFrame = 1, WaitSeconds = 2, WaitFixed = 3, WaitEndOfFrame = 4, WaitRoutine = 5, WaitWWW = 6, WaitAsync = 7;

		internal sealed class Routine
		{
			public MonoBehaviour Owner;
			public string MethodName;
			public readonly Stack<IEnumerator> Stack = new Stack<IEnumerator>();
			public int Wait;
			public double Until;
			public int SinceFrame;
			public int SinceFixedStep;
			public object WaitObject;
			public bool Done;
			public readonly List<Routine> Waiters = new List<Routine>();
		}

		sealed class InvokeEntry
		{
			public MonoBehaviour Owner;
			public string Name;
			public double Due;
			public int SinceFrame;
			public bool Cancelled;
		}

		static readonly List<Routine> s_Routines = new List<Routine>();
		static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
		static bool s_InEndOfFrame;

		// ================= coroutines =================

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			// A null routine gives null here with no error, while Unity's StartCoroutine throws a
			// NullReferenceException for a null routine.
			if (routine == null)
				return null;
			if (owner.m_Destroyed || owner.m_GameObject == null || !owner.m_GameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Routine r = new Routine { Owner = owner, MethodName = methodName };
			r.Stack.Push(routine);
			s_Routines.Add(r);
			Coroutine handle = new Coroutine(r);
			Step(r);
			return handle;
		}

		static void Step(Routine r)
		{
			while (!r.Done)
			{
				IEnumerator top = r.Stack.Peek();
				bool moved;
				try
				{
					moved = top.MoveNext();
				}
				catch (Exception e)
				{
					Messages.LogException(r.Owner, "coroutine " + (r.MethodName ?? top.GetType().Name), e);
					Finish(r, false);
					return;
				}
				if (r.Done)
					return;
				if (!moved)
				{
					r.Stack.Pop();
					if (r.Stack.Count == 0)
					{
						Finish(r, true);
						return;
					}
					continue;
				}
				object current = top.Current;
				r.SinceFrame = Time.s_FrameCount;
				r.WaitObject = null;
				if (current == null)
				{
					r.Wait = WaitFrame;
					return;
				}
				IEnumerator nested = current as IEnumerator;
				if (nested != null)
				{
					r.Stack.Push(nested);
					continue;
				}
				Coroutine coroutine = current as Coroutine;
				if (coroutine != null)
				{
					Routine target = coroutine.m_Routine;
					if (target == null || target.Done)
						continue;
					r.Wait = WaitRoutine;
					r.WaitObject = target;
					target.Waiters.Add(r);
					return;
				}
				WaitForSeconds seconds = current as WaitForSeconds;
				if (seconds != null)
				{
					r.Wait = WaitSeconds;
					r.Until = Time.s_Time + seconds.m_Seconds;
					return;
				}
				if (current is WaitForFixedUpdate)
				{
					r.Wait = WaitFixed;
					r.SinceFixedStep = Time.s_FixedStepCount;
					return;
				}
				if (current is WaitForEndOfFrame)
				{
					r.Wait = WaitEndOfFrame;
					if (s_InEndOfFrame)
						r.SinceFrame = Time.s_FrameCount;
					else
						r.SinceFrame = Time.s_FrameCount - 1;
					return;
				}
				if (current is WWW)
				{
					r.Wait = WaitWWW;
					r.WaitObject = current;
					return;
				}
				if (current is AsyncOperation)
				{
					r.Wait = WaitAsync;
					r.WaitObject = current;
					return;
				}
				r.Wait = WaitFrame;
				return;
			}
		}

		static void Finish(Routine r, bool completed)
		{
			r.Done = true;
			if (!completed)
				return;
			foreach (Routine waiter in r.Waiters.ToArray())
			{
				if (!waiter.Done && waiter.Wait == WaitRoutine && waiter.WaitObject == r && Alive(waiter))
				{
					waiter.Wait = WaitNone;
					Step(waiter);
				}
			}
		}

		static bool Alive(Routine r)
		{
			if (r.Owner.m_Destroyed || !r.Owner.m_GameObject.activeInHierarchy)
			{
				r.Done = true;
				return false;
			}
			return true;
		}

		static bool Ready(Routine r)
		{
			int frame = Time.s_FrameCount;
			switch (r.Wait)
			{
				case WaitFrame: return frame > r.SinceFrame;
				case WaitSeconds: return frame > r.SinceFrame && Time.s_Time + 1e-6 >= r.Until;
				case WaitWWW: return frame > r.SinceFrame && ((WWW)r.WaitObject).isDone;
				case WaitAsync: return ((AsyncOperation)r.WaitObject).isDone;
				default: return false;
			}
		}

		static void Resume(int phase)
		{
			int n = s_Routines.Count;
			for (int i = 0; i < n; i++)
			{
				Routine r = s_Routines[i];
				if (r.Done)
					continue;
				bool ready;
				if (phase == WaitFixed)
					ready = r.Wait == WaitFixed && Time.s_FixedStepCount > r.SinceFixedStep;
				else if (phase == WaitEndOfFrame)
					ready = r.Wait == WaitEndOfFrame && Time.s_FrameCount > r.SinceFrame;
				else
					ready = Ready(r);
				if (!ready || !Alive(r))
					continue;
				r.Wait = WaitNone;
				Step(r);
			}
		}

		internal static void ResumeUpdate()
		{
			Resume(WaitFrame);
		}

		internal static void ResumeFixed()
		{
			Resume(WaitFixed);
		}

		internal static void ResumeEndOfFrame()
		{
			s_InEndOfFrame = true;
			try
			{
				Resume(WaitEndOfFrame);
			}
			finally
			{
				s_InEndOfFrame = false;
			}
		}

		internal static void StopByName(MonoBehaviour owner, string methodName)
		{
			foreach (Routine r in s_Routines)
			{
				if (ReferenceEquals(r.Owner, owner) && r.MethodName == methodName)
					r.Done = true;
			}
		}

		internal static void StopAll(MonoBehaviour owner)
		{
			foreach (Routine r in s_Routines)
			{
				if (ReferenceEquals(r.Owner, owner))
					r.Done = true;
			}
		}

		// ================= Invoke =================

		internal static void Invoke(MonoBehaviour owner, string methodName, float time)
		{
			s_Invokes.Add(new InvokeEntry
			{
				Owner = owner,
				Name = methodName,
				Due = Time.s_Time + time,
				SinceFrame = Time.s_FrameCount,
			});
		}

		internal static void RunInvokes()
		{
			int n = s_Invokes.Count;
			for (int i = 0; i < n; i++)
			{
				InvokeEntry e = s_Invokes[i];
				if (e.Cancelled)
					continue;
				if (e.Owner.m_Destroyed)
				{
					e.Cancelled = true;
					continue;
				}
				if (Time.s_FrameCount <= e.SinceFrame || Time.s_Time + 1e-6 < e.Due)
					continue;
				e.Cancelled = true;
				Messages.CallByName(e.Owner, e.Name);
			}
		}

		internal static void Compact()
		{
			s_Routines.RemoveAll(r => r.Done);
			s_Invokes.RemoveAll(e => e.Cancelled);
		}
	}
}
