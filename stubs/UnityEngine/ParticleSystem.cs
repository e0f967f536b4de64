// Stand-in for the Unity engine: UnityEngine.ParticleSystem (keeps its settings; no particles).
namespace UnityEngine
{
	public sealed class ParticleSystem : Component
	{
		internal float m_EmissionRate = 10f;
		internal float m_StartRotation;

		public float emissionRate
		{
			get { return m_EmissionRate; }
			set { m_EmissionRate = value; }
		}

		public float startRotation
		{
			get { return m_StartRotation; }
			set { m_StartRotation = value; }
		}
	}
}
