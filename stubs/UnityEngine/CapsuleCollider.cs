// Stand-in for the Unity engine: UnityEngine.CapsuleCollider (along the local Y axis; its bounds are the box
// around the capsule).
namespace UnityEngine
{
	public class CapsuleCollider : Collider
	{
		internal Vector3 m_Center = Vector3.zero;
		internal float m_Radius = 0.5f;
		internal float m_Height = 2f;

		public Vector3 center
		{
			get { return m_Center; }
			set { m_Center = value; }
		}

		public float radius
		{
			get { return m_Radius; }
			set { m_Radius = value; }
		}

		public float height
		{
			get { return m_Height; }
			set { m_Height = value; }
		}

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
