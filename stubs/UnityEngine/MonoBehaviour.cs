// Stand-in for the Unity engine: UnityEngine.MonoBehaviour (script base: coroutines, Invoke, print). The
// player loop (Engine) calls its messages (Awake, Start, Update, ...) by reflection, as Unity does.
using System;
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool m_Started;

		public static void print(object message)
		{
			Debug.Log(message);
		}

		// ---- coroutines ----

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Scheduler.Start(this, routine, null);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine(methodName, null);
		}

		public Coroutine StartCoroutine(string methodName, object value)
		{
			IEnumerator routine = Messages.CallForCoroutine(this, methodName, value);
			if (routine == null)
				return null;
			return Scheduler.Start(this, routine, methodName);
		}

		public void StopCoroutine(string methodName)
		{
			Scheduler.StopByName(this, methodName);
		}

		public void StopAllCoroutines()
		{
			Scheduler.StopAll(this);
		}

		// ---- Invoke (scaled time) ----

		public void Invoke(string methodName, float time)
		{
			Scheduler.Invoke(this, methodName, time);
		}
	}
}
