// Stand-in for the Unity engine: UnityEngine.AudioSource (keeps its settings; Play makes it "playing" until
// Stop, or until its clip's length of unscaled time has passed when it does not loop; nothing is heard).
namespace UnityEngine
{
	public sealed class AudioSource : Behaviour
	{
		internal AudioClip m_Clip;
		internal bool m_Loop;
		internal bool m_PlayOnAwake = true;
		internal float m_Volume = 1f;
		internal float m_MinDistance = 1f;
		internal float m_MaxDistance = 500f;
		internal float m_PanLevel = 1f;
		internal float m_DopplerLevel = 1f;
		internal bool m_Playing;
		internal double m_PlayStart;

		public AudioClip clip
		{
			get { return m_Clip; }
			set { m_Clip = value; }
		}

		public bool loop
		{
			get { return m_Loop; }
			set { m_Loop = value; }
		}

		public bool playOnAwake
		{
			get { return m_PlayOnAwake; }
			set { m_PlayOnAwake = value; }
		}

		public float volume
		{
			get { return m_Volume; }
			set { m_Volume = Mathf.Clamp(value, 0f, 1f); }
		}

		public float minDistance
		{
			get { return m_MinDistance; }
			set { m_MinDistance = value; }
		}

		public float maxDistance
		{
			get { return m_MaxDistance; }
			set { m_MaxDistance = value; }
		}

		public float panLevel
		{
			get { return m_PanLevel; }
			set { m_PanLevel = value; }
		}

		public float dopplerLevel
		{
			get { return m_DopplerLevel; }
			set { m_DopplerLevel = value; }
		}

		public bool isPlaying
		{
			get
			{
				if (!m_Playing || Object.IsNull(m_Clip))
					return false;
				return m_Loop || Time.s_Realtime - m_PlayStart < m_Clip.length;
			}
		}

		public void Play()
		{
			m_Playing = true;
			m_PlayStart = Time.s_Realtime;
		}

		public void Stop()
		{
			m_Playing = false;
		}
	}
}
