// Stand-in for the Unity engine: UnityEngine.Rigidbody (mass 1). Each fixed step a body that is not
// kinematic and not asleep moves by its velocity, slowed by drag; gravity pulls it down to the ground plane
// (Engine.GroundHeight, there is no level geometry) where it rests.
namespace UnityEngine
{
	public class Rigidbody : Component
	{
		internal Vector3 m_Velocity = Vector3.zero;
		internal float m_Drag;
		internal bool m_IsKinematic;
		internal bool m_UseGravity = true;
		internal bool m_FreezeRotation;
		internal bool m_Sleeping;

		public Vector3 velocity
		{
			get { return m_Velocity; }
			set { m_Velocity = value; m_Sleeping = false; }
		}

		public float drag
		{
			get { return m_Drag; }
			set { m_Drag = value; }
		}

		public bool isKinematic
		{
			get { return m_IsKinematic; }
			set { m_IsKinematic = value; }
		}

		public bool useGravity
		{
			get { return m_UseGravity; }
			set { m_UseGravity = value; }
		}

		public bool freezeRotation
		{
			get { return m_FreezeRotation; }
			set { m_FreezeRotation = value; }
		}

		// ForceMode.Force with mass 1: the velocity changes by force times the fixed step.
		public void AddForce(Vector3 force)
		{
			m_Velocity += force * Time.fixedDeltaTime;
			m_Sleeping = false;
		}

		public void Sleep()
		{
			m_Sleeping = true;
			m_Velocity = Vector3.zero;
		}

		public void WakeUp()
		{
			m_Sleeping = false;
		}

		internal void Step(float dt)
		{
			if (m_IsKinematic || m_Sleeping)
				return;
			Transform t = transform;
			Vector3 position = t.position;
			bool airborne = position.y > Engine.GroundHeight;
			if (m_UseGravity && airborne)
				m_Velocity.y -= 9.81f * dt;
			if (m_Velocity == Vector3.zero)
				return;
			position += m_Velocity * dt;
			if (airborne && position.y < Engine.GroundHeight)
			{
				position.y = Engine.GroundHeight;
				m_Velocity.y = 0f;
			}
			float slow = 1f - m_Drag * dt;
			m_Velocity *= slow < 0f ? 0f : slow;
			t.position = position;
		}
	}
}
