// Stand-in for the Unity engine: UnityEngine.Bounds (axis-aligned box: center and extents).
using System;
using System.Globalization;

namespace UnityEngine
{
	/// <summary>
	/// Unity's Bounds also has size, Contains, Encapsulate, Expand, ClosestPoint and the ==
	/// operator; this stub has none of them.
	/// </summary>
	public struct Bounds : IEquatable<Bounds>
	{
		Vector3 m_Center;
		Vector3 m_Extents;

		public Bounds(Vector3 center, Vector3 size)
		{
			m_Center = center;
			m_Extents = size * 0.5f;
		}

		public Vector3 center { get { return m_Center; } set { m_Center = value; } }
		public Vector3 extents { get { return m_Extents; } set { m_Extents = value; } }
		public Vector3 min { get { return m_Center - m_Extents; } set { SetMinMax(value, max); } }
		public Vector3 max { get { return m_Center + m_Extents; } set { SetMinMax(min, value); } }

		public void SetMinMax(Vector3 min, Vector3 max)
		{
			m_Extents = (max - min) * 0.5f;
			m_Center = min + m_Extents;
		}

		// Touching boxes count as intersecting.
		public bool Intersects(Bounds bounds)
		{
			Vector3 aMin = min, aMax = max, bMin = bounds.min, bMax = bounds.max;
			return aMin.x <= bMax.x && aMax.x >= bMin.x && aMin.y <= bMax.y && aMax.y >= bMin.y && aMin.z <= bMax.z && aMax.z >= bMin.z;
		}

		// Squared distance from point to the box (0 inside).
		public float SqrDistance(Vector3 point)
		{
			Vector3 lo = min, hi = max;
			float d = 0f;
			for (int i = 0; i < 3; i++)
			{
				float v = point[i];
				if (v < lo[i])
					d += (lo[i] - v) * (lo[i] - v);
				else if (v > hi[i])
					d += (v - hi[i]) * (v - hi[i]);
			}
			return d;
		}

		// Slab test; distance along the ray to the entry point (0 when the origin is inside).
		public bool IntersectRay(Ray ray, out float distance)
		{
			Vector3 lo = min, hi = max;
			Vector3 o = ray.origin, d = ray.direction;
			float tMin = 0f;
			float tMax = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1E-12f)
				{
					if (o[i] < lo[i] || o[i] > hi[i])
					{
						distance = 0f;
						return false;
					}
				}
				else
				{
					float inv = 1f / d[i];
					float t1 = (lo[i] - o[i]) * inv;
					float t2 = (hi[i] - o[i]) * inv;
					if (t1 > t2)
					{
						float tmp = t1;
						t1 = t2;
						t2 = tmp;
					}
					if (t1 > tMin)
						tMin = t1;
					if (t2 < tMax)
						tMax = t2;
					if (tMin > tMax)
					{
						distance = 0f;
						return false;
					}
				}
			}
			distance = tMin;
			return true;
		}

		public bool Equals(Bounds other)
		{
			return m_Center.Equals(other.m_Center) && m_Extents.Equals(other.m_Extents);
		}

		public override bool Equals(object other)
		{
			return other is Bounds && Equals((Bounds)other);
		}

		public override int GetHashCode()
		{
			return m_Center.GetHashCode() ^ (m_Extents.GetHashCode() << 2);
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "Center: {0}, Extents: {1}", m_Center, m_Extents);
		}
	}
}
