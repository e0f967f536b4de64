// Stand-in for the Unity engine: UnityEngine.Component (a part of a GameObject; forwards to its object).
using System;

namespace UnityEngine
{
	/// <summary>
	/// Unity's Component also has CompareTag, GetComponents and SendMessage; this stub's Component
	/// does not.
	/// </summary>
	public class Component : Object
	{
		[NonSerialized] internal GameObject m_GameObject;
		[NonSerialized] internal bool m_Awoken;

		public GameObject gameObject { get { return m_GameObject; } }

		public Transform transform { get { return m_GameObject != null ? m_GameObject.m_Transform : null; } }

		public string tag
		{
			get { return m_GameObject.tag; }
			set { m_GameObject.tag = value; }
		}

		public T GetComponent<T>()
		{
			return m_GameObject.GetComponent<T>();
		}

		public Component GetComponent(Type type)
		{
			return m_GameObject.GetComponent(type);
		}

		public Component GetComponent(string type)
		{
			return m_GameObject.GetComponent(type);
		}

		public T GetComponentInChildren<T>()
		{
			return m_GameObject.GetComponentInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>()
		{
			return m_GameObject.GetComponentsInChildren<T>();
		}

		// Unity 4 shortcuts.
		public Renderer renderer { get { return m_GameObject.renderer; } }
		public Collider collider { get { return m_GameObject.collider; } }
		public Animation animation { get { return m_GameObject.animation; } }
		public Rigidbody rigidbody { get { return m_GameObject.rigidbody; } }
		public Camera camera { get { return m_GameObject.camera; } }
	}
}
