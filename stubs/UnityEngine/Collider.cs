// Stand-in for the Unity engine: UnityEngine.Collider (axis-aligned world bounds from the collider's shape and
// its transform; used by Physics for triggers, Raycast and OverlapSphere).
namespace UnityEngine
{
	public class Collider : Component
	{
		internal bool m_Enabled = true;
		internal bool m_IsTrigger;

		public bool enabled
		{
			get { return m_Enabled; }
			set { m_Enabled = value; }
		}

		public bool isTrigger
		{
			get { return m_IsTrigger; }
			set { m_IsTrigger = value; }
		}

		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.m_Parent)
				{
					Rigidbody body = (Rigidbody)t.m_GameObject.FindComponent(typeof(Rigidbody));
					if (body != null)
						return body;
				}
				return null;
			}
		}

		public Bounds bounds { get { return WorldBounds(LocalCenter, LocalSize); } }

		// The shape in local space (a point for the base class).
		internal virtual Vector3 LocalCenter { get { return Vector3.zero; } }
		internal virtual Vector3 LocalSize { get { return Vector3.zero; } }

		// The local box turned into an axis-aligned world box.
		internal Bounds WorldBounds(Vector3 center, Vector3 size)
		{
			Transform t = transform;
			Vector3 scale = t.lossyScale;
			Vector3 half = new Vector3(Mathf.Abs(size.x * scale.x), Mathf.Abs(size.y * scale.y), Mathf.Abs(size.z * scale.z)) * 0.5f;
			Quaternion q = t.rotation;
			Vector3 ax = q * Vector3.right, ay = q * Vector3.up, az = q * Vector3.forward;
			Vector3 extents = new Vector3(
				Mathf.Abs(ax.x) * half.x + Mathf.Abs(ay.x) * half.y + Mathf.Abs(az.x) * half.z,
				Mathf.Abs(ax.y) * half.x + Mathf.Abs(ay.y) * half.y + Mathf.Abs(az.y) * half.z,
				Mathf.Abs(ax.z) * half.x + Mathf.Abs(ay.z) * half.y + Mathf.Abs(az.z) * half.z);
			return new Bounds(t.TransformPoint(center), extents * 2f);
		}
	}
}
