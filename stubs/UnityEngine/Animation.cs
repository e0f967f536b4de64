// Stand-in for the Unity engine: UnityEngine.Animation (legacy animation). Any clip name the code asks for
// exists, lasts Engine.ClipLength seconds and plays once; Play and CrossFade start it (without rewinding one
// already playing) and stop the others on its layer. No animation events.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Animation : Behaviour, IEnumerable
	{
		const string DefaultClip = "Default";

		[NonSerialized] readonly List<AnimationState> m_States = new List<AnimationState>();

		AnimationState State(string name)
		{
			foreach (AnimationState s in m_States)
			{
				if (s.m_Name == name)
					return s;
			}
			AnimationState state = new AnimationState(name);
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

		public bool Play()
		{
			return Play(DefaultClip);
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

		internal static void StepAll(float dt)
		{
			int n = Engine.Components.Count;
			for (int i = 0; i < n; i++)
			{
				Animation animation = Engine.Components[i] as Animation;
				if (animation == null || animation.m_Destroyed || !animation.m_Enabled || !animation.m_GameObject.activeInHierarchy)
					continue;
				foreach (AnimationState s in animation.m_States)
					s.Step(dt);
			}
		}
	}
}
