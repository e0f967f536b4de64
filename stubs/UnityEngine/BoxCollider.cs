// Stand-in for the Unity engine: UnityEngine.BoxCollider (a box of size around center, in local space).
namespace UnityEngine
{
	public class BoxCollider : Collider
	{
		internal Vector3 m_Center = Vector3.zero;
		internal Vector3 m_Size = Vector3.one;

		public Vector3 center
		{
			get { return m_Center; }
			set { m_Center = value; }
		}

		public Vector3 size
		{
			get { return m_Size; }
			set { m_Size = value; }
		}

		internal override Vector3 LocalCenter { get { return m_Center; } }
		internal override Vector3 LocalSize { get { return m_Size; } }
	}
}
