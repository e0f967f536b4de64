// Stand-in for the Unity engine: UnityEngine.GameObject (components, active state, tags, Find, messages).
// Scene objects built by the scene table, placeholders and Resources prefabs are "placeholders": they stand
// for content that is not here, so GetComponent of a concrete type they lack adds it (see Placeholders).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		[NonSerialized] internal Transform m_Transform;
		[NonSerialized] internal readonly List<Component> m_Components = new List<Component>();
		[NonSerialized] internal bool m_ActiveSelf = true;
		[NonSerialized] internal string m_Tag = "Untagged";
		[NonSerialized] internal int m_Layer;
		[NonSerialized] internal bool m_DontDestroyOnLoad;
		[NonSerialized] internal bool m_IsAsset;			// a Resources asset (prefab): not in the scene
		[NonSerialized] internal bool m_IsPlaceholder;
		[NonSerialized] internal int m_PlaceholderDepth;
		[NonSerialized] internal bool m_IsSceneObject;	// built by the scene table (not a field placeholder)
		[NonSerialized] internal bool m_ScriptsListed;	// a prefab part the start's table gives all its scripts

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name) : this(name, false)
		{
		}

		internal GameObject(string name, bool asset)
		{
			m_Name = name;
			m_IsAsset = asset;
			if (Engine.BuildingScene && !asset)
				m_IsPlaceholder = m_IsSceneObject = true;
			if (!asset)
				Engine.Register(this);
			m_Transform = new Transform();
			Attach(m_Transform);
		}

		internal void Attach(Component component)
		{
			component.m_GameObject = this;
			m_Components.Add(component);
			if (!m_IsAsset)
				Engine.Register(component);
		}

		public GameObject gameObject { get { return this; } }

		public Transform transform { get { return m_Transform; } }

		public string tag
		{
			get { return m_Tag; }
			// Any string is accepted here, while Unity throws when the tag is not defined in its
			// tag list.
			set { m_Tag = value; }
		}

		public int layer
		{
			get { return m_Layer; }
			// Any number is stored here, while Unity accepts only layers 0 to 31 and reports an
			// error otherwise.
			set { m_Layer = value; }
		}

		public bool activeSelf { get { return m_ActiveSelf; } }

		public bool activeInHierarchy
		{
			get
			{
				if (m_IsAsset || m_Destroyed)
					return false;
				for (Transform t = m_Transform; t != null; t = t.m_Parent)
				{
					if (!t.m_GameObject.m_ActiveSelf)
						return false;
				}
				return true;
			}
		}

		// Unity 4's obsolete property: reads activeInHierarchy, writes the object's own state.
		public bool active
		{
			get { return activeInHierarchy; }
			set { SetActive(value); }
		}

		public void SetActive(bool value)
		{
			if (m_ActiveSelf == value)
				return;
			bool wasActive = activeInHierarchy;
			m_ActiveSelf = value;
			bool nowActive = activeInHierarchy;
			if (wasActive != nowActive)
				Engine.ActiveChanged(this, nowActive);
		}

		public bool CompareTag(string tag)
		{
			return m_Tag == tag;
		}

		// ---- components ----

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType)
		{
			return Engine.AddComponent(this, componentType, false);
		}

		public Component AddComponent(string className)
		{
			Type type = Placeholders.ComponentTypeByName(className);
			if (type == null)
			{
				Debug.LogError("AddComponent: class '" + className + "' not found");
				return null;
			}
			return AddComponent(type);
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			Component found = FindComponent(type);
			// Where Unity would return null, a placeholder gets the component added instead,
			// except when a scene-table object is asked for a type that Placeholders counts as a
			// scene manager; that case still gives null.
			if (found == null && m_IsPlaceholder && !m_Destroyed && !(m_IsSceneObject && Placeholders.IsSceneManager(type)))
				found = Placeholders.AddMissing(this, type);
			return found;
		}

		public Component GetComponent(string type)
		{
			Type t = Placeholders.ComponentTypeByName(type);
			if (t == null)
				return null;
			return GetComponent(t);
		}

		internal Component FindComponent(Type type)
		{
			for (int i = 0; i < m_Components.Count; i++)
			{
				Component c = m_Components[i];
				if (!c.m_Destroyed && type.IsInstanceOfType(c))
					return c;
			}
			return null;
		}

		public T GetComponentInChildren<T>()
		{
			return (T)(object)GetComponentInChildren(typeof(T));
		}

		// Unity 4: this object first, then its children depth first; inactive objects are skipped.
		public Component GetComponentInChildren(Type type)
		{
			Component found = FindInChildren(this, type);
			// The missing component is added only to an asset or to a placeholder that is active
			// in the hierarchy; an inactive scene placeholder gives null, as Unity does.
			if (found == null && m_IsPlaceholder && !m_Destroyed && (m_IsAsset || activeInHierarchy))
				found = Placeholders.AddMissing(this, type);
			return found;
		}

		static Component FindInChildren(GameObject go, Type type)
		{
			if (!go.activeInHierarchy && !go.m_IsAsset)
				return null;
			Component c = go.FindComponent(type);
			if (c != null)
				return c;
			foreach (Transform child in go.m_Transform.m_Children)
			{
				c = FindInChildren(child.m_GameObject, type);
				if (c != null)
					return c;
			}
			return null;
		}

		public T[] GetComponentsInChildren<T>()
		{
			return GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> list = new List<T>();
			CollectInChildren(this, typeof(T), includeInactive, list);
			return list.ToArray();
		}

		static void CollectInChildren<T>(GameObject go, Type type, bool includeInactive, List<T> list)
		{
			if (!includeInactive && !go.m_IsAsset && !go.activeInHierarchy)
				return;
			foreach (Component c in go.m_Components)
			{
				if (!c.m_Destroyed && type.IsInstanceOfType(c))
					list.Add((T)(object)c);
			}
			foreach (Transform child in go.m_Transform.m_Children)
				CollectInChildren(child.m_GameObject, type, includeInactive, list);
		}

		// ---- Unity 4 shortcuts ----
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		// ---- messages ----

		public void SendMessage(string methodName)
		{
			Messages.Send(this, methodName, null, false);
		}

		public void SendMessage(string methodName, object value)
		{
			Messages.Send(this, methodName, value, true);
		}

		// ---- finding ----

		// By name, or by path ("Parent/Child", "/Root/Child") among active scene objects.
		public static GameObject Find(string name)
		{
			if (string.IsNullOrEmpty(name))
				return null;
			bool rooted = name.StartsWith("/", StringComparison.Ordinal);
			string[] parts = name.Trim('/').Split('/');
			foreach (GameObject go in Engine.LiveGameObjects())
			{
				if (go.m_Name != parts[parts.Length - 1] || !go.activeInHierarchy)
					continue;
				Transform t = go.m_Transform;
				bool match = true;
				for (int i = parts.Length - 2; i >= 0; i--)
				{
					t = t.m_Parent;
					if (t == null || t.m_GameObject.m_Name != parts[i])
					{
						match = false;
						break;
					}
				}
				if (match && rooted && t.m_Parent != null)
					match = false;
				if (match)
					return go;
			}
			return null;
		}

		public static GameObject FindWithTag(string tag)
		{
			return FindGameObjectWithTag(tag);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// A tag that is not defined gives null in this stub, unlike Unity, which throws.
			foreach (GameObject go in Engine.LiveGameObjects())
			{
				if (go.m_Tag == tag && go.activeInHierarchy)
					return go;
			}
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> list = new List<GameObject>();
			// A tag that is not defined gives an empty array in this stub, unlike Unity, which
			// throws.
			foreach (GameObject go in Engine.LiveGameObjects())
			{
				if (go.m_Tag == tag && go.activeInHierarchy)
					list.Add(go);
			}
			return list.ToArray();
		}
	}
}
