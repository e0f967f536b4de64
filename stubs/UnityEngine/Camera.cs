// Stand-in for the Unity engine: UnityEngine.Camera (nothing is rendered; keeps its settings and maps points
// between world, viewport and screen with its transform, field of view and the Screen size). Camera.main is
// the first enabled camera on an active object tagged MainCamera, else the first enabled camera.
namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
		internal float m_FieldOfView = 60f;
		internal float m_OrthographicSize = 5f;
		internal float m_Depth;
		internal Color m_BackgroundColor = new Color(0.192f, 0.302f, 0.475f, 0f);
		internal int m_CullingMask = -1;

		public static Camera main
		{
			get
			{
				Camera first = null;
				foreach (Component c in Engine.Components)
				{
					Camera camera = c as Camera;
					if (camera == null || camera.m_Destroyed || !camera.m_Enabled || !camera.m_GameObject.activeInHierarchy)
						continue;
					if (camera.m_GameObject.m_Tag == "MainCamera")
						return camera;
					if (first == null)
						first = camera;
				}
				return first;
			}
		}

		public float fieldOfView
		{
			get { return m_FieldOfView; }
			set { m_FieldOfView = value; }
		}

		public float orthographicSize
		{
			get { return m_OrthographicSize; }
			set { m_OrthographicSize = value; }
		}

		public float depth
		{
			get { return m_Depth; }
			set { m_Depth = value; }
		}

		public Color backgroundColor
		{
			get { return m_BackgroundColor; }
			set { m_BackgroundColor = value; }
		}

		public int cullingMask
		{
			get { return m_CullingMask; }
			set { m_CullingMask = value; }
		}

		public float aspect { get { return (float)Screen.width / Screen.height; } }

		// Half the view height at distance z from the camera.
		float HalfHeight(float z)
		{
			return Mathf.Tan(m_FieldOfView * 0.5f * Mathf.Deg2Rad) * z;
		}

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Transform t = transform;
			Vector3 local = Quaternion.Inverse(t.rotation) * (position - t.position);
			float half = HalfHeight(local.z);
			if (Mathf.Abs(half) < 1e-6f)
				half = 1e-6f;
			return new Vector3(0.5f + local.x / (2f * half * aspect), 0.5f + local.y / (2f * half), local.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			Transform t = transform;
			float half = HalfHeight(position.z);
			Vector3 local = new Vector3((position.x - 0.5f) * 2f * half * aspect, (position.y - 0.5f) * 2f * half, position.z);
			return t.position + t.rotation * local;
		}

		public Vector3 ScreenToViewportPoint(Vector3 position)
		{
			return new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return ViewportToWorldPoint(ScreenToViewportPoint(position));
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Transform t = transform;
			Vector3 viewport = ScreenToViewportPoint(position);
			float half = HalfHeight(1f);
			Vector3 direction = new Vector3((viewport.x - 0.5f) * 2f * half * aspect, (viewport.y - 0.5f) * 2f * half, 1f);
			return new Ray(t.position, t.rotation * direction);
		}
	}
}
