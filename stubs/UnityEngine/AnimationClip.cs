// Stand-in for the Unity engine: UnityEngine.AnimationClip (clip data is art that is not here: every clip lasts
// Engine.ClipLength seconds; its key-frame events are the ones AddEvent gives it).
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class AnimationClip : Object
	{
		// In time order.
		internal readonly List<AnimationEvent> m_Events = new List<AnimationEvent>();

		internal AnimationClip()
		{
		}

		public float length { get { return Engine.ClipLength; } }

		public void AddEvent(AnimationEvent evt)
		{
			int at = m_Events.Count;
			while (at > 0 && m_Events[at - 1].time > evt.time)
				at--;
			m_Events.Insert(at, evt);
		}
	}
}
