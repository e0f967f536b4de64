// Stand-in for the Unity engine: UnityEngine.AnimationState (playback state of one named clip).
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

		internal AnimationState(string name)
		{
			m_Name = name;
			m_Clip = new AnimationClip();
			m_Clip.name = name;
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

		// Clips play once: at the end the state stops and rewinds, as Unity's default wrap mode.
		internal void Step(float dt)
		{
			if (!m_Playing)
				return;
			m_Time += dt * m_Speed;
			if (m_Time >= length || m_Time < 0f)
			{
				m_Playing = false;
				m_Time = 0f;
			}
		}
	}
}
