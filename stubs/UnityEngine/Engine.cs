// Stand-in for the Unity engine: the host API of the stand-in (not a Unity API). It owns the player loop
// (Awake/OnEnable, Start, FixedUpdate, physics and triggers, Update, Invoke, coroutines, agents and
// animations, LateUpdate, end of frame, deferred Destroy, level loads), the scene table and the lifecycle of
// objects. The start (player/) and the tests drive it: RegisterScene, RegisterPrefab, LoadFirstScene, Frame,
// RunSeconds, Flush.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>Game time per frame (seconds, before Time.timeScale); also the fixed step.</summary>
		public const float FrameStep = 1f / 30f;
		/// <summary>Placeholders given to a serialized array or list of UnityEngine.Object type that is null or
		/// empty. 16: DHTownUIManager indexes m_uiMsg up to 14, DHUIGridAbilityList uiGoldList up to 10.</summary>
		public const int PlaceholderArrayLength = 16;
		/// <summary>Placeholders are made for the fields of scene components (depth 0) and of placeholders
		/// down to this depth; the scripts of placeholders at this depth keep their null fields. 5 reaches
		/// e.g. DungeonManager/m_PlayerController/m_EnemyPosManager/m_EnemyFactory_00 (EPFactory.m_EnemyPos)
		/// and DHPlayerEquiptment's parts; scenes stay at a few hundred objects.</summary>
		public const int PlaceholderDepth = 5;
		/// <summary>Length of every animation clip and audio clip (the clip data is art that is not here).</summary>
		public const float ClipLength = 1f;
		/// <summary>Height of the ground plane non-kinematic rigidbodies rest on (there is no level geometry): the
		/// floor of the scene, which the start sets as it builds the scene.</summary>
		public static float GroundHeight { get; set; }

		/// <summary>Set by Application.Quit; the start stops.</summary>
		public static bool QuitRequested { get; internal set; }

		static readonly Dictionary<string, Action> s_Scenes = new Dictionary<string, Action>();
		static readonly Dictionary<string, Action<GameObject>> s_Prefabs = new Dictionary<string, Action<GameObject>>();
		static readonly List<GameObject> s_GameObjects = new List<GameObject>();
		static readonly List<Component> s_Components = new List<Component>();
		static readonly List<Object> s_DestroyQueue = new List<Object>();
		static readonly List<PendingLoad> s_PendingLoads = new List<PendingLoad>();
		static List<Component> s_PendingAwake = new List<Component>();
		// Scripts that have come alive and not started yet, in the order they came alive: Unity calls Start in
		// that order (so the objects a script makes in its Awake start before the scene objects awakened after it).
		static readonly List<MonoBehaviour> s_Unstarted = new List<MonoBehaviour>();
		static List<Component> s_BuiltComponents;	// while the scene table builds a scene: the components it adds
		static int s_DeferDepth;

		sealed class PendingLoad
		{
			public string Name;
			public bool Additive;
			public AsyncOperation Operation;
		}

		// ================= host API =================

		/// <summary>Adds a scene to the table: build() creates its root objects and the project's components on
		/// them. Objects built there are scene content: their null serialized fields get placeholders after
		/// build() returns, then Awake/OnEnable run.</summary>
		public static void RegisterScene(string name, Action build)
		{
			s_Scenes[name] = build;
		}

		/// <summary>Adds what a Resources prefab holds that the placeholder rule cannot make (its scripts, child
		/// objects, colliders, tag, links, clips' events): build(prefab) fills the blank prefab when it is first
		/// loaded; then the null fields of its scripts get placeholders, as a scene's do, and the objects given
		/// scripts hold no other project script (GetComponent of another answers null). Copies of the prefab
		/// carry it all.</summary>
		public static void RegisterPrefab(string path, Action<GameObject> build)
		{
			s_Prefabs[path] = build;
		}

		internal static void BuildPrefab(string path, GameObject prefab)
		{
			Action<GameObject> build;
			if (!s_Prefabs.TryGetValue(path, out build))
				return;
			build(prefab);
			Component[] built = prefab.GetComponentsInChildren<Component>(true);
			foreach (Component c in built)
			{
				if (c is MonoBehaviour)
					c.m_GameObject.m_ScriptsListed = true;
			}
			foreach (Component c in built)
				Placeholders.Fill(c, c.m_GameObject.m_PlaceholderDepth);
		}

		/// <summary>Loads a scene at once (no frame runs).</summary>
		public static void LoadFirstScene(string name)
		{
			if (!SceneExists(name))
				return;
			LoadScene(name, false, null);
		}

		/// <summary>Runs one frame of the player loop.</summary>
		public static void Frame()
		{
			Time.BeginFrame();
			Input.BeginFrame();
			while (Time.NextFixedStep())
			{
				Time.s_InFixedStep = true;
				RunStarts();
				CallAll(t => t.FixedUpdate);
				Physics.Step(Time.fixedDeltaTime);
				Scheduler.ResumeFixed();
				Time.s_InFixedStep = false;
			}
			RunStarts();
			CallAll(t => t.Update);
			Scheduler.RunInvokes();
			Scheduler.ResumeUpdate();
			NavMeshAgent.StepAll(Time.deltaTime);
			Animation.StepAll(Time.deltaTime);
			CallAll(t => t.LateUpdate);
			Scheduler.ResumeEndOfFrame();
			ProcessDestroyQueue();
			ProcessPendingLoads();
			Compact();
		}

		/// <summary>Runs frames for that much game time at the unscaled frame step (so it ends even when
		/// Time.timeScale is 0); stops early when the game quits.</summary>
		public static void RunSeconds(float seconds)
		{
			int frames = (int)Math.Round(seconds / FrameStep);
			if (frames < 1 && seconds > 0f)
				frames = 1;
			for (int i = 0; i < frames && !QuitRequested; i++)
				Frame();
		}

		/// <summary>What Unity does when the application quits: OnApplicationQuit to every live script that has
		/// come alive (Awake), then the PlayerPrefs are written to the data folder.</summary>
		public static void Flush()
		{
			int n = s_Components.Count;
			for (int i = 0; i < n; i++)
			{
				MonoBehaviour mb = s_Components[i] as MonoBehaviour;
				if (mb == null || mb.m_Destroyed || !mb.m_Awoken)
					continue;
				Messages.CallMessage(mb, t => t.OnApplicationQuit, null);
			}
			PlayerPrefs.Save();
		}

		// ================= registry =================

		internal static bool BuildingScene { get { return s_BuiltComponents != null; } }

		internal static List<Component> Components { get { return s_Components; } }

		internal static void Register(GameObject go)
		{
			s_GameObjects.Add(go);
		}

		internal static void Register(Component component)
		{
			s_Components.Add(component);
		}

		internal static IEnumerable<GameObject> LiveGameObjects()
		{
			int n = s_GameObjects.Count;
			for (int i = 0; i < n && i < s_GameObjects.Count; i++)
			{
				GameObject go = s_GameObjects[i];
				if (!go.m_Destroyed)
					yield return go;
			}
		}

		internal static Object[] FindObjects(Type type, bool firstOnly)
		{
			List<Object> found = new List<Object>();
			if (type == typeof(GameObject))
			{
				foreach (GameObject go in LiveGameObjects())
				{
					if (go.activeInHierarchy)
					{
						found.Add(go);
						if (firstOnly)
							break;
					}
				}
				return found.ToArray();
			}
			int n = s_Components.Count;
			for (int i = 0; i < n; i++)
			{
				Component c = s_Components[i];
				if (c.m_Destroyed || !type.IsInstanceOfType(c) || !c.m_GameObject.activeInHierarchy)
					continue;
				found.Add(c);
				if (firstOnly)
					break;
			}
			return found.ToArray();
		}

		// First live component of the type in the scene, active or not (scene references may point at inactive objects).
		internal static Component FindAnyComponent(Type type)
		{
			int n = s_Components.Count;
			for (int i = 0; i < n; i++)
			{
				Component c = s_Components[i];
				if (!c.m_Destroyed && type.IsInstanceOfType(c))
					return c;
			}
			return null;
		}

		// ================= components and activation =================

		internal static Component AddComponent(GameObject go, Type type, bool fillFields)
		{
			if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract || type == typeof(Transform) || type.IsGenericTypeDefinition)
			{
				Debug.LogError("AddComponent asking for invalid type " + type);
				return null;
			}
			foreach (RequireComponent require in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (require.m_Type0 != null && go.FindComponent(require.m_Type0) == null)
					AddComponent(go, require.m_Type0, fillFields);
			}
			Component c;
			try
			{
				c = (Component)Activator.CreateInstance(type, true);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError("Exception in constructor of " + type.FullName + ": " + e.InnerException);
				return null;
			}
			BeginDefer();
			try
			{
				go.Attach(c);
				if (s_BuiltComponents != null)
					s_BuiltComponents.Add(c);
				if (fillFields)
					Placeholders.Fill(c, go.m_PlaceholderDepth);
				QueueAwake(c);
			}
			finally
			{
				EndDefer();
			}
			return c;
		}

		internal static void BeginDefer()
		{
			s_DeferDepth++;
		}

		internal static void EndDefer()
		{
			if (--s_DeferDepth > 0)
				return;
			while (s_PendingAwake.Count > 0)
			{
				List<Component> pending = s_PendingAwake;
				s_PendingAwake = new List<Component>();
				foreach (Component c in pending)
					AwakeIfReady(c);
			}
		}

		internal static void QueueAwake(Component c)
		{
			if (s_DeferDepth > 0)
				s_PendingAwake.Add(c);
			else
				AwakeIfReady(c);
		}

		// Awake then OnEnable, when the component's object is active in the hierarchy (as Unity).
		static void AwakeIfReady(Component c)
		{
			if (c.m_Destroyed || c.m_Awoken || c.m_GameObject == null || !c.m_GameObject.activeInHierarchy)
				return;
			c.m_Awoken = true;
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null)
				return;
			s_Unstarted.Add(mb);
			Messages.CallMessage(mb, t => t.Awake, null);
			if (mb.m_Enabled && !mb.m_Destroyed && mb.m_GameObject.activeInHierarchy)
				Messages.CallMessage(mb, t => t.OnEnable, null);
		}

		internal static void ActiveChanged(GameObject root, bool nowActive)
		{
			if (root.m_IsAsset)
				return;
			List<Component> components = new List<Component>();
			CollectChanged(root, root, components);
			foreach (Component c in components)
			{
				if (c.m_Destroyed)
					continue;
				MonoBehaviour mb = c as MonoBehaviour;
				if (nowActive)
				{
					if (!c.m_Awoken)
						QueueAwake(c);
					else if (mb != null && mb.m_Enabled && mb.m_GameObject.activeInHierarchy)
						Messages.CallMessage(mb, t => t.OnEnable, null);
				}
				else if (mb != null)
				{
					if (mb.m_Awoken && mb.m_Enabled)
						Messages.CallMessage(mb, t => t.OnDisable, null);
					Scheduler.StopAll(mb);
				}
			}
		}

		// The object and its descendants whose own active switch is on (those are the ones that changed).
		static void CollectChanged(GameObject go, GameObject root, List<Component> list)
		{
			if (go != root && !go.m_ActiveSelf)
				return;
			list.AddRange(go.m_Components);
			foreach (Transform child in go.m_Transform.m_Children.ToArray())
				CollectChanged(child.m_GameObject, root, list);
		}

		internal static void EnabledChanged(Behaviour behaviour, bool enabled)
		{
			MonoBehaviour mb = behaviour as MonoBehaviour;
			if (mb == null || mb.m_Destroyed || !mb.m_Awoken || mb.m_GameObject == null || !mb.m_GameObject.activeInHierarchy)
				return;
			if (enabled)
				Messages.CallMessage(mb, t => t.OnEnable, null);
			else
				Messages.CallMessage(mb, t => t.OnDisable, null);
		}

		// ================= player loop =================

		static void RunStarts()
		{
			int n = s_Unstarted.Count;
			for (int i = 0; i < n; i++)
			{
				MonoBehaviour mb = s_Unstarted[i];
				if (mb.m_Started || mb.m_Destroyed || !mb.m_Enabled || !mb.m_GameObject.activeInHierarchy)
					continue;
				mb.m_Started = true;
				System.Collections.IEnumerator routine = Messages.CallMessage(mb, t => t.Start, null) as System.Collections.IEnumerator;
				if (routine != null && !mb.m_Destroyed)
					mb.StartCoroutine(routine);
			}
		}

		static void CallAll(Func<MessageTable, MethodInfo> message)
		{
			int n = s_Components.Count;
			for (int i = 0; i < n; i++)
			{
				MonoBehaviour mb = s_Components[i] as MonoBehaviour;
				if (mb == null || !mb.m_Started || mb.m_Destroyed || !mb.m_Enabled || !mb.m_GameObject.activeInHierarchy)
					continue;
				Messages.CallMessage(mb, message, null);
			}
		}

		// ================= destroy =================

		internal static void QueueDestroy(Object obj)
		{
			s_DestroyQueue.Add(obj);
		}

		static void ProcessDestroyQueue()
		{
			for (int i = 0; i < s_DestroyQueue.Count; i++)
				DestroyNow(s_DestroyQueue[i]);
			s_DestroyQueue.Clear();
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.m_Destroyed)
				return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				DestroyGameObject(go);
				return;
			}
			Component component = obj as Component;
			if (component != null)
			{
				if (component is Transform)
				{
					Debug.LogError("Destroying the transform component is not allowed.");
					return;
				}
				DestroyComponent(component);
				return;
			}
			obj.m_Destroyed = true;
		}

		static void DestroyGameObject(GameObject go)
		{
			List<GameObject> all = new List<GameObject>();
			CollectTree(go, all);
			if (go.activeInHierarchy)
			{
				foreach (GameObject g in all)
				{
					if (g.m_Destroyed || !g.activeInHierarchy)
						continue;
					foreach (Component c in g.m_Components.ToArray())
					{
						MonoBehaviour mb = c as MonoBehaviour;
						if (mb == null || mb.m_Destroyed || !mb.m_Awoken || !mb.m_Enabled)
							continue;
						Messages.CallMessage(mb, t => t.OnDisable, null);
					}
				}
			}
			foreach (GameObject g in all)
			{
				foreach (Component c in g.m_Components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb == null || mb.m_Destroyed || !mb.m_Awoken)
						continue;
					Messages.CallMessage(mb, t => t.OnDestroy, null);
				}
			}
			Transform parent = go.m_Transform.m_Parent;
			if (parent != null)
			{
				parent.m_Children.Remove(go.m_Transform);
				go.m_Transform.m_Parent = null;
			}
			foreach (GameObject g in all)
			{
				g.m_Destroyed = true;
				foreach (Component c in g.m_Components)
				{
					c.m_Destroyed = true;
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null)
						Scheduler.StopAll(mb);
				}
			}
		}

		static void CollectTree(GameObject go, List<GameObject> list)
		{
			list.Add(go);
			foreach (Transform child in go.m_Transform.m_Children)
				CollectTree(child.m_GameObject, list);
		}

		static void DestroyComponent(Component component)
		{
			MonoBehaviour mb = component as MonoBehaviour;
			if (mb != null)
			{
				if (mb.m_Awoken && mb.m_Enabled && mb.m_GameObject.activeInHierarchy)
					Messages.CallMessage(mb, t => t.OnDisable, null);
				if (mb.m_Awoken && !mb.m_Destroyed)
					Messages.CallMessage(mb, t => t.OnDestroy, null);
				Scheduler.StopAll(mb);
			}
			if (component.m_GameObject != null)
				component.m_GameObject.m_Components.Remove(component);
			component.m_Destroyed = true;
		}

		static void Compact()
		{
			s_GameObjects.RemoveAll(go => go.m_Destroyed);
			s_Components.RemoveAll(c => c.m_Destroyed);
			s_Unstarted.RemoveAll(mb => mb.m_Started || mb.m_Destroyed);
			Scheduler.Compact();
		}

		// ================= scenes =================

		internal static bool SceneExists(string name)
		{
			if (name != null && s_Scenes.ContainsKey(name))
				return true;
			Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
			return false;
		}

		// Application.LoadLevel* : the load happens at the end of the current frame (or of the next frame when
		// called between frames).
		internal static void QueueLoad(string name, bool additive, AsyncOperation operation)
		{
			s_PendingLoads.Add(new PendingLoad { Name = name, Additive = additive, Operation = operation });
		}

		// Loads asked for while these load (from Awake/OnEnable of the new scene) wait for the next frame's end.
		static void ProcessPendingLoads()
		{
			List<PendingLoad> loads = new List<PendingLoad>(s_PendingLoads);
			s_PendingLoads.Clear();
			foreach (PendingLoad load in loads)
			{
				LoadScene(load.Name, load.Additive, load.Operation);
				ProcessDestroyQueue();
			}
		}

		static void LoadScene(string name, bool additive, AsyncOperation operation)
		{
			if (!additive)
			{
				foreach (GameObject go in new List<GameObject>(LiveGameObjects()))
				{
					if (!go.m_Destroyed && go.m_Transform.m_Parent == null && !go.m_DontDestroyOnLoad)
						DestroyNow(go);
				}
				Application.s_LoadedLevelName = name;
				Time.LevelLoaded();
			}
			List<Component> built = new List<Component>();
			BeginDefer();
			try
			{
				s_BuiltComponents = built;
				try
				{
					s_Scenes[name]();
				}
				catch (Exception e)
				{
					Debug.LogError("Exception while building scene '" + name + "': " + e);
				}
				finally
				{
					s_BuiltComponents = null;
				}
				foreach (Component c in built)
				{
					if (c.m_Destroyed || !(c is MonoBehaviour))
						continue;
					Placeholders.Fill(c, 0);
				}
			}
			finally
			{
				EndDefer();
			}
			if (operation != null)
				operation.m_IsDone = true;
		}
	}
}
