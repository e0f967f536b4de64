// Stand-in for the Unity engine: UnityEngine.Object (name, instance id, Unity's null rules, Destroy at the end
// of the frame, Instantiate, DontDestroyOnLoad, FindObjectOfType).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		static int s_NextInstanceId = 1;

		[NonSerialized] internal int m_InstanceId;
		[NonSerialized] internal bool m_Destroyed;
		internal string m_Name = string.Empty;
		[NonSerialized] HideFlags m_HideFlags;

		public Object()
		{
			m_InstanceId = s_NextInstanceId++;
		}

		public string name
		{
			get
			{
				Component component = this as Component;
				if (component != null && component.m_GameObject != null)
					return component.m_GameObject.m_Name;
				return m_Name;
			}
			set
			{
				Component component = this as Component;
				if (component != null && component.m_GameObject != null)
					component.m_GameObject.m_Name = value;
				else
					m_Name = value;
			}
		}

		public HideFlags hideFlags
		{
			get { return m_HideFlags; }
			set { m_HideFlags = value; }
		}

		public int GetInstanceID()
		{
			return m_InstanceId;
		}

		public override int GetHashCode()
		{
			return m_InstanceId;
		}

		public override bool Equals(object other)
		{
			Object obj = other as Object;
			if ((object)obj == null && other != null)
				return false;
			return CompareBaseObjects(this, obj);
		}

		public override string ToString()
		{
			return name + " (" + GetType().FullName + ")";
		}

		// A destroyed object counts as null, as in Unity.
		internal static bool IsNull(Object o)
		{
			return (object)o == null || o.m_Destroyed;
		}

		static bool CompareBaseObjects(Object lhs, Object rhs)
		{
			bool lhsNull = IsNull(lhs);
			bool rhsNull = IsNull(rhs);
			if (lhsNull || rhsNull)
				return lhsNull && rhsNull;
			return ReferenceEquals(lhs, rhs);
		}

		public static implicit operator bool(Object exists)
		{
			return !IsNull(exists);
		}

		public static bool operator ==(Object x, Object y)
		{
			return CompareBaseObjects(x, y);
		}

		public static bool operator !=(Object x, Object y)
		{
			return !CompareBaseObjects(x, y);
		}

		// Destroyed at the end of the current frame (or of the next frame when called between frames).
		public static void Destroy(Object obj)
		{
			if (IsNull(obj))
				return;
			Engine.QueueDestroy(obj);
		}

		public static void DestroyImmediate(Object obj)
		{
			if (IsNull(obj))
				return;
			Engine.DestroyNow(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			Component component = target as Component;
			if (component != null)
				go = component.gameObject;
			if (go == null)
				return;
			go.transform.root.gameObject.m_DontDestroyOnLoad = true;
		}

		// First live component (or GameObject) of the type on an active object, as Unity.
		public static Object FindObjectOfType(Type type)
		{
			Object[] found = Engine.FindObjects(type, true);
			return found.Length > 0 ? found[0] : null;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			return Engine.FindObjects(type, false);
		}

		public static Object Instantiate(Object original)
		{
			return Cloner.Instantiate(original, false, Vector3.zero, Quaternion.identity);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Cloner.Instantiate(original, true, position, rotation);
		}
	}
}
