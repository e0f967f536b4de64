// Stand-in for the Unity engine: UnityEngine.CharacterController (a capsule collider along Y; no movement is
// used by the code).
namespace UnityEngine
{
	public class CharacterController : Collider
	{
		internal Vector3 m_Center = Vector3.zero;
		internal float m_Radius = 0.5f;
		internal float m_Height = 2f;

		internal override Vector3 LocalCenter { get { return m_Center; } }

		internal override Vector3 LocalSize
		{
			get
			{
				float d = m_Radius * 2f;
				return new Vector3(d, Mathf.Max(m_Height, d), d);
			}
		}
	}
}
