// Stand-in for the Unity engine: UnityEngine.Animation (legacy animation). Any clip name the code asks for
// exists, lasts Engine.ClipLength seconds and plays once; the default clip (clip) plays when the object becomes
// active, as Play Automatically does; Play and CrossFade start it (without rewinding one
// already playing) and stop the others on its layer. The clips are assets: a copy of the object (Instantiate)
// plays the same clips. As a playing clip's time passes one of its events (AnimationClip.AddEvent), the event's
// function is called on the scripts of this object, as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public sealed class Animation : Behaviour, IEnumerable
	{
		const string DefaultClip = "Default";

		[NonSerialized] readonly List<AnimationState> m_States = new List<AnimationState>();
		// The clips by name (copied to a copy of the object, as assets are shared).
		List<AnimationClip> m_Clips = new List<AnimationClip>();
		// Whether the object was active at the last step: the default clip plays each time it comes alive.
		[NonSerialized] bool m_WasActive;

		/// <summary>The default clip; with Play Automatically (Unity's default) it plays when the object becomes active.</summary>
		public AnimationClip clip { get; set; }

		AnimationState State(string name)
		{
			foreach (AnimationState s in m_States)
			{
				if (s.m_Name == name)
					return s;
			}
			AnimationClip clip = m_Clips.Find(c => c.name == name);
			if (clip == null)
			{
				clip = new AnimationClip();
				clip.name = name;
				m_Clips.Add(clip);
			}
			AnimationState state = new AnimationState(name, clip);
			m_States.Add(state);
			return state;
		}

		public AnimationState this[string name] { get { return State(name); } }

		public AnimationClip GetClip(string name)
		{
			return State(name).clip;
		}

		public bool isPlaying
		{
			get
			{
				foreach (AnimationState s in m_States)
				{
					if (s.m_Playing)
						return true;
				}
				return false;
			}
		}

		public bool IsPlaying(string name)
		{
			foreach (AnimationState s in m_States)
			{
				if (s.m_Name == name)
					return s.m_Playing;
			}
			return false;
		}

		// The default clip (clip), or when none is set the first one the object holds.
		public bool Play()
		{
			if (clip != null)
				return Play(clip.name);
			return Play(m_Clips.Count > 0 ? m_Clips[0].name : DefaultClip);
		}

		public bool Play(string animation)
		{
			AnimationState state = State(animation);
			foreach (AnimationState s in m_States)
			{
				if (s != state && s.m_Layer == state.m_Layer && s.m_Playing)
				{
					s.m_Playing = false;
					s.m_Time = 0f;
				}
			}
			if (!state.m_Playing)
				state.m_Time = 0f;
			state.m_Playing = true;
			state.m_Weight = 1f;
			return true;
		}

		public void CrossFade(string animation)
		{
			Play(animation);
		}

		public void CrossFade(string animation, float fadeLength)
		{
			Play(animation);
		}

		public void Stop()
		{
			foreach (AnimationState s in m_States)
			{
				s.m_Playing = false;
				s.m_Time = 0f;
			}
		}

		public void Stop(string name)
		{
			foreach (AnimationState s in m_States)
			{
				if (s.m_Name == name)
				{
					s.m_Playing = false;
					s.m_Time = 0f;
				}
			}
		}

		public IEnumerator GetEnumerator()
		{
			return m_States.ToArray().GetEnumerator();
		}

		// A key-frame event: its function on every script of this object, with no parameter or the one its parameter
		// type takes (int or enum: intParameter; AnimationEvent: the event). Unity logs an error when no script has it.
		void SendEvent(AnimationEvent e, string clipName)
		{
			bool received = false;
			foreach (Component c in m_GameObject.m_Components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.m_Destroyed)
					continue;
				MethodInfo m = Messages.FindMethod(mb.GetType(), e.functionName, 1) ?? Messages.FindMethod(mb.GetType(), e.functionName, 0);
				if (m == null)
					continue;
				received = true;
				object[] args = null;
				if (m.GetParameters().Length == 1)
				{
					Type type = m.GetParameters()[0].ParameterType;
					if (type == typeof(AnimationEvent))
						args = new object[] { e };
					else if (type == typeof(int) || type.IsEnum)
						args = new object[] { type.IsEnum ? Enum.ToObject(type, e.intParameter) : (object)e.intParameter };
					else
					{
						Debug.LogError("AnimationEvent '" + e.functionName + "' on animation '" + clipName + "': parameter type " + type.Name + " is not passed by the stand-in");
						continue;
					}
				}
				Messages.Invoke(m, mb, args);
			}
			if (!received)
				Debug.LogError("AnimationEvent '" + e.functionName + "' on animation '" + clipName + "' has no receiver! Are you missing a component?");
		}

		internal static void StepAll(float dt)
		{
			List<AnimationEvent> fired = new List<AnimationEvent>();
			int n = Engine.Components.Count;
			for (int i = 0; i < n; i++)
			{
				Animation animation = Engine.Components[i] as Animation;
				if (animation == null || animation.m_Destroyed)
					continue;
				bool active = animation.m_Enabled && animation.m_GameObject.activeInHierarchy;
				if (active && !animation.m_WasActive && animation.clip != null)
					animation.Play(animation.clip.name);
				animation.m_WasActive = active;
				if (!active)
					continue;
				// The events' functions may play, stop or add clips.
				foreach (AnimationState s in animation.m_States.ToArray())
				{
					fired.Clear();
					bool end = s.Step(dt, fired);
					foreach (AnimationEvent e in fired)
					{
						if (!animation.m_Destroyed)
							animation.SendEvent(e, s.m_Name);
					}
					if (end && s.m_Playing && (s.m_Time >= s.length || s.m_Time < 0f))
						s.End();
				}
			}
		}
	}
}
