// Stand-in for the Unity engine: UnityEngine.NavMeshAgent (Unity 4). There is no navigation mesh: the ground plane
// (Engine.GroundHeight, the scene's floor) stands for it. An enabled agent on an active object keeps its object on
// that plane (a script that moves the object, e.g. a knock-back, does not take it under or over the mesh); each
// frame one that has a destination and is not stopped moves straight toward the destination, over the plane, at
// its speed, facing where it goes, until it is within stoppingDistance.
namespace UnityEngine
{
	public class NavMeshAgent : Behaviour
	{
		internal float m_Speed = 3.5f;
		internal float m_StoppingDistance;
		internal float m_Radius = 0.5f;
		internal float m_Height = 2f;
		internal int m_AvoidancePriority = 50;
		internal Vector3 m_Destination;
		internal bool m_HasDestination;
		internal bool m_Stopped;

		public float speed
		{
			get { return m_Speed; }
			set { m_Speed = value; }
		}

		public float stoppingDistance
		{
			get { return m_StoppingDistance; }
			set { m_StoppingDistance = value; }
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

		public int avoidancePriority
		{
			get { return m_AvoidancePriority; }
			set { m_AvoidancePriority = value; }
		}

		public bool SetDestination(Vector3 target)
		{
			m_Destination = target;
			m_HasDestination = true;
			return true;
		}

		// Unity 4: stops moving until Resume (SetDestination does not resume).
		public void Stop()
		{
			m_Stopped = true;
		}

		public void Stop(bool stopUpdates)
		{
			Stop();
		}

		public void Resume()
		{
			m_Stopped = false;
		}

		internal void Step(float dt)
		{
			Transform t = transform;
			Vector3 position = t.position;
			if (position.y != Engine.GroundHeight)
			{
				position.y = Engine.GroundHeight;
				t.position = position;
			}
			if (!m_HasDestination || m_Stopped || dt <= 0f)
				return;
			Vector3 toTarget = new Vector3(m_Destination.x, Engine.GroundHeight, m_Destination.z) - position;
			float distance = toTarget.magnitude;
			if (distance <= m_StoppingDistance || distance < 1e-4f)
				return;
			float step = Mathf.Min(m_Speed * dt, distance - m_StoppingDistance);
			Vector3 move = toTarget / distance * step;
			t.position = position + move;
			Vector3 flat = new Vector3(toTarget.x, 0f, toTarget.z);
			if (flat.sqrMagnitude > 1e-8f)
				t.rotation = Quaternion.LookRotation(flat);
		}

		internal static void StepAll(float dt)
		{
			int n = Engine.Components.Count;
			for (int i = 0; i < n; i++)
			{
				NavMeshAgent agent = Engine.Components[i] as NavMeshAgent;
				if (agent != null && !agent.m_Destroyed && agent.m_Enabled && agent.m_GameObject.activeInHierarchy)
					agent.Step(dt);
			}
		}
	}
}
