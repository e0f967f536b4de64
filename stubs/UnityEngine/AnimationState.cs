// Stand-in for the Unity engine: UnityEngine.AnimationState (playback state of one named clip).
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class AnimationState
	{
		internal readonly string m_Name;
		internal readonly AnimationClip m_Clip;
		internal bool m_Playing;
		internal float m_Time;
		internal float m_Speed = 1f;
		internal float m_Weight;
		internal int m_Layer;

		internal AnimationState(string name, AnimationClip clip)
		{
			m_Name = name;
			m_Clip = clip;
		}

		public AnimationClip clip { get { return m_Clip; } }

		public float length { get { return m_Clip.length; } }

		public float time
		{
			get { return m_Time; }
			set { m_Time = value; }
		}

		public float normalizedTime
		{
			get { return m_Time / length; }
			set { m_Time = value * length; }
		}

		public float speed
		{
			get { return m_Speed; }
			set { m_Speed = value; }
		}

		public float weight
		{
			get { return m_Weight; }
			set { m_Weight = value; }
		}

		public int layer
		{
			get { return m_Layer; }
			set { m_Layer = value; }
		}

		// Advances the time; playing forward, the clip's events whose time it passes (from the old time up to the
		// new one, and up to the end included when it gets there) go into fired. Returns whether it reached the end.
		internal bool Step(float dt, List<AnimationEvent> fired)
		{
			if (!m_Playing)
				return false;
			float from = m_Time;
			m_Time += dt * m_Speed;
			bool end = m_Time >= length || m_Time < 0f;
			if (m_Time <= from)
				return end;
			foreach (AnimationEvent e in m_Clip.m_Events)
			{
				if (e.time >= from && (e.time < m_Time || (end && e.time <= length)))
					fired.Add(e);
			}
			return end;
		}

		// Clips play once: at the end the state stops and rewinds, as Unity's default wrap mode.
		internal void End()
		{
			m_Playing = false;
			m_Time = 0f;
		}
	}
}
