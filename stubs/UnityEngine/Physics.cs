// Stand-in for the Unity engine: UnityEngine.Physics over the colliders' axis-aligned bounds. Each fixed step
// moves the rigidbodies, then sends OnTriggerEnter/Stay/Exit(other) to both objects (and to the object of an
// attached rigidbody on a parent) of every pair of enabled colliders on active objects whose bounds start to
// overlap, keep overlapping or stop overlapping, when one of the two is a trigger. Raycast and OverlapSphere
// test the same bounds (triggers included, as Unity 4).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public sealed class Physics
	{
		static readonly HashSet<long> s_Ignored = new HashSet<long>();
		static Dictionary<long, Collider[]> s_Touching = new Dictionary<long, Collider[]>();

		static long PairKey(Collider a, Collider b)
		{
			int x = a.GetInstanceID(), y = b.GetInstanceID();
			return x < y ? ((long)x << 32) | (uint)y : ((long)y << 32) | (uint)x;
		}

		public static void IgnoreCollision(Collider collider1, Collider collider2)
		{
			IgnoreCollision(collider1, collider2, true);
		}

		public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore)
		{
			if (collider1 == null || collider2 == null)
				return;
			if (ignore)
				s_Ignored.Add(PairKey(collider1, collider2));
			else
				s_Ignored.Remove(PairKey(collider1, collider2));
		}

		static List<Collider> ActiveColliders()
		{
			List<Collider> list = new List<Collider>();
			foreach (Component c in Engine.Components)
			{
				Collider collider = c as Collider;
				if (collider != null && !collider.m_Destroyed && collider.m_Enabled && collider.m_GameObject.activeInHierarchy)
					list.Add(collider);
			}
			return list;
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			return Raycast(ray, out hitInfo, float.PositiveInfinity);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			float best = float.PositiveInfinity;
			Collider bestCollider = null;
			// Every active collider is tested whatever its layer; Unity's Raycast without a layer
			// mask skips colliders on the Ignore Raycast layer.
			foreach (Collider collider in ActiveColliders())
			{
				float d;
				if (collider.bounds.IntersectRay(ray, out d) && d <= distance && d < best)
				{
					best = d;
					bestCollider = collider;
				}
			}
			if (bestCollider == null)
				return false;
			hitInfo.collider = bestCollider;
			hitInfo.distance = best;
			hitInfo.point = ray.GetPoint(best);
			return true;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			List<Collider> hits = new List<Collider>();
			foreach (Collider collider in ActiveColliders())
			{
				if (collider.bounds.SqrDistance(position) <= radius * radius)
					hits.Add(collider);
			}
			return hits.ToArray();
		}

		// One fixed step: rigidbodies move, then trigger messages.
		internal static void Step(float dt)
		{
			int n = Engine.Components.Count;
			for (int i = 0; i < n; i++)
			{
				Rigidbody body = Engine.Components[i] as Rigidbody;
				if (body != null && !body.m_Destroyed && body.m_GameObject.activeInHierarchy)
					body.Step(dt);
			}

			List<Collider> colliders = ActiveColliders();
			Bounds[] bounds = new Bounds[colliders.Count];
			Rigidbody[] bodies = new Rigidbody[colliders.Count];
			for (int i = 0; i < colliders.Count; i++)
			{
				bounds[i] = colliders[i].bounds;
				bodies[i] = colliders[i].attachedRigidbody;
			}
			Dictionary<long, Collider[]> touching = new Dictionary<long, Collider[]>();
			List<Collider[]> entered = new List<Collider[]>();
			List<Collider[]> stayed = new List<Collider[]>();
			for (int i = 0; i < colliders.Count; i++)
			{
				Collider a = colliders[i];
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider b = colliders[j];
					// Any enabled trigger pairs with any overlapping collider here, even when
					// neither of the two has a rigidbody; Unity sends trigger messages only when
					// at least one of the pair has a rigidbody.
					if (!a.m_IsTrigger && !b.m_IsTrigger)
						continue;
					if (ReferenceEquals(a.m_GameObject, b.m_GameObject) || (bodies[i] != null && ReferenceEquals(bodies[i], bodies[j])))
						continue;
					if (!bounds[i].Intersects(bounds[j]))
						continue;
					long key = PairKey(a, b);
					if (s_Ignored.Contains(key))
						continue;
					Collider[] pair = { a, b };
					touching[key] = pair;
					if (s_Touching.ContainsKey(key))
						stayed.Add(pair);
					else
						entered.Add(pair);
				}
			}
			List<Collider[]> exited = new List<Collider[]>();
			foreach (KeyValuePair<long, Collider[]> old in s_Touching)
			{
				if (!touching.ContainsKey(old.Key))
					exited.Add(old.Value);
			}
			s_Touching = touching;
			foreach (Collider[] pair in entered)
				Notify(pair, t => t.OnTriggerEnter);
			foreach (Collider[] pair in stayed)
				Notify(pair, t => t.OnTriggerStay);
			foreach (Collider[] pair in exited)
			{
				// A collider that was disabled, deactivated or destroyed gets no exit message (as Unity 4).
				if (Usable(pair[0]) && Usable(pair[1]))
					Notify(pair, t => t.OnTriggerExit);
			}
		}

		static bool Usable(Collider c)
		{
			return !c.m_Destroyed && c.m_Enabled && c.m_GameObject.activeInHierarchy;
		}

		static void Notify(Collider[] pair, Func<MessageTable, MethodInfo> message)
		{
			Send(pair[0], pair[1], message);
			Send(pair[1], pair[0], message);
		}

		static void Send(Collider self, Collider other, Func<MessageTable, MethodInfo> message)
		{
			if (self.m_Destroyed || other.m_Destroyed)
				return;
			Messages.SendTrigger(self.m_GameObject, message, other);
			Rigidbody body = self.attachedRigidbody;
			if (body != null && !ReferenceEquals(body.m_GameObject, self.m_GameObject))
				Messages.SendTrigger(body.m_GameObject, message, other);
		}
	}
}
