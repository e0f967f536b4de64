// Stand-in for the Unity engine: UnityEngine.Light (keeps its range; nothing is lit).
namespace UnityEngine
{
	public sealed class Light : Behaviour
	{
		internal float m_Range = 10f;

		public float range
		{
			get { return m_Range; }
			set { m_Range = value; }
		}
	}
}
