// Stand-in for the Unity engine: the placeholder rule. Scenes and prefabs hold content (widgets, models,
// textures, sounds) that is not here; Unity's loader would fill it from the scene file. So when a scene
// object is built by the scene table, or a placeholder is made, each serialized field (public or
// [SerializeField]; not static, readonly or [NonSerialized]) of a UnityEngine.Object type that is null gets a
// blank placeholder: a GameObject named after the field, parented under the owner, carrying the field's
// component type. A single field typed as one of the project's scripts gets the scene's existing instance
// when there is one (a scene manager the scene lacks stays null, see IsSceneManager). Arrays and lists of such types that are null or empty get
// Engine.PlaceholderArrayLength placeholders. Fields are filled down to Engine.PlaceholderDepth.
// The other serialized fields are left as Unity's loader leaves them: strings "", arrays and lists empty,
// [Serializable] classes created (never null); except on the scripts the game adds itself with AddComponent
// (Unity's AddComponent leaves them null, and DHPlayerAnimation fills its name array only when it is null).
// A placeholder object (this includes the objects the scene table builds, and Resources prefabs and their
// copies) answers GetComponent/GetComponentInChildren of a concrete component type it lacks by adding it
// (but an object the table builds is never given a scene manager, see IsSceneManager, and a part of a prefab
// whose scripts the start's prefab table lists is given no other project script), and Transform.Find of a
// missing child path with blank children.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Placeholders
	{
		const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		// Script types of the stand-in libraries (NGUI etc., global namespace): placeholders of these are never
		// shared between fields (a scene has many labels, sprites, ...).
		static readonly HashSet<string> s_LibraryNames = new HashSet<string>
		{
			"UIRect", "UIWidget", "UIWidgetContainer", "UIBasicSprite", "UISprite", "UILabel", "UITexture", "UIPanel",
			"UIGrid", "UITable", "UIScrollView", "UIInput", "UIToggle", "UIButton", "UIButtonColor", "UIProgressBar",
			"UISlider", "UITweener", "TweenScale", "TweenColor", "TweenPosition", "TweenAlpha", "UIEventListener",
			"UIAtlas", "UIFont", "SpringPanel", "UIRoot", "UICamera", "UIDragScrollView", "UIPlayTween", "GrayscaleEffect",
		};

		internal const int MaxNesting = 7;	// Unity's serialization depth limit

		static readonly Dictionary<Type, FieldInfo[]> s_Fields = new Dictionary<Type, FieldInfo[]>();
		static readonly Dictionary<Type, FieldInfo[]> s_AllFields = new Dictionary<Type, FieldInfo[]>();
		static Dictionary<string, Type> s_ComponentTypes;
		static readonly HashSet<string> s_CodeAddedScripts = new HashSet<string>
		{
			"DHPlayerAnimation", "DHPlayerManager", "DHBirdFallDown", "FZProjector", "DHPlayerFadeOut",
		};

		// ---- objects ----

		internal static GameObject NewObject(string name, GameObject owner, int depth)
		{
			GameObject go = new GameObject(name, owner != null && owner.m_IsAsset);
			go.m_IsPlaceholder = true;
			go.m_IsSceneObject = false;
			go.m_PlaceholderDepth = depth;
			if (owner != null)
			{
				go.m_Layer = owner.m_Layer;
				go.m_Transform.SetParentLocal(owner.m_Transform);
			}
			return go;
		}

		// A Resources prefab: a placeholder asset (not in the scene; Instantiate puts copies in the scene).
		internal static GameObject NewPrefab(string name)
		{
			GameObject go = new GameObject(name, true);
			go.m_IsPlaceholder = true;
			return go;
		}

		// A blank asset of a non-component UnityEngine.Object type (texture, material, audio clip, ...).
		internal static Object NewAsset(Type type, string name)
		{
			Type concrete = type == typeof(Texture) ? typeof(Texture2D) : type;
			if (concrete.IsAbstract || !typeof(Object).IsAssignableFrom(concrete) || typeof(Component).IsAssignableFrom(concrete) || concrete == typeof(GameObject) || concrete == typeof(Object))
				return null;
			Object asset;
			try
			{
				asset = (Object)Activator.CreateInstance(concrete, true);
			}
			catch (MissingMethodException)
			{
				return null;
			}
			asset.name = name;
			return asset;
		}

		static Type ConcreteComponent(Type type)
		{
			if (!typeof(Component).IsAssignableFrom(type))
				return null;
			if (type == typeof(Collider))
				return typeof(BoxCollider);
			if (type == typeof(Renderer))
				return typeof(MeshRenderer);
			if (type.IsAbstract || type.IsGenericTypeDefinition || type == typeof(Component) || type == typeof(Behaviour) || type == typeof(MonoBehaviour) || type == typeof(Transform))
				return null;
			return type;
		}

		// GetComponent on a placeholder object for a type it lacks (a project script only when the prefab table
		// has not listed the object's scripts).
		internal static Component AddMissing(GameObject go, Type type)
		{
			Type concrete = ConcreteComponent(type);
			if (concrete == null || (go.m_ScriptsListed && IsProjectScript(concrete)))
				return null;
			return Engine.AddComponent(go, concrete, true);
		}

		internal static Type ComponentTypeByName(string name)
		{
			if (s_ComponentTypes == null)
			{
				s_ComponentTypes = new Dictionary<string, Type>();
				foreach (Type t in typeof(Engine).Assembly.GetTypes())
				{
					if (typeof(Component).IsAssignableFrom(t) && !s_ComponentTypes.ContainsKey(t.Name))
						s_ComponentTypes[t.Name] = t;
				}
			}
			Type found;
			return s_ComponentTypes.TryGetValue(name, out found) ? found : null;
		}

		static bool IsProjectScript(Type type)
		{
			if (!typeof(MonoBehaviour).IsAssignableFrom(type))
				return false;
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				if (t.Namespace != null && t.Namespace != "DungeonDLL")
					return false;
				if (s_LibraryNames.Contains(t.Name))
					return false;
			}
			return true;
		}

		// The project's scripts that the game's code adds itself with AddComponent<T>() (grep src for
		// "AddComponent<"): Unity leaves their fields at the values the script's own code gives them.
		static bool IsCodeAdded(Type type)
		{
			return s_CodeAddedScripts.Contains(type.Name);
		}

		// A scene's managers (DHUIManagerBase) are where the scene table puts them: neither a field of a
		// scene that lacks one nor an object the table builds is given one (Unity leaves the field None and
		// GetComponent answers null; DHPopUpBase has an inventory manager field and asks the scene's
		// "UIManager" object for one, which in the pet store is the pet store manager).
		internal static bool IsSceneManager(Type type)
		{
			for (Type t = type; t != null; t = t.BaseType)
			{
				if (t.Name == "DHUIManagerBase")
					return true;
			}
			return false;
		}

		// ---- fields ----

		static bool IsObjectType(Type t)
		{
			return typeof(Object).IsAssignableFrom(t);
		}

		internal static Type ListElement(Type t)
		{
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
				return t.GetGenericArguments()[0];
			return null;
		}

		internal static bool IsSerialized(FieldInfo f)
		{
			return !f.IsStatic && !f.IsInitOnly && !f.IsLiteral && !f.IsDefined(typeof(NonSerializedAttribute), false)
				&& (f.IsPublic || f.IsDefined(typeof(SerializeField), false));
		}

		// Serialized fields of a script type whose type is an Object type, an array of one or a List of one.
		static FieldInfo[] ObjectFields(Type type)
		{
			FieldInfo[] fields;
			if (s_Fields.TryGetValue(type, out fields))
				return fields;
			List<FieldInfo> list = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(Declared))
				{
					if (!IsSerialized(f))
						continue;
					Type ft = f.FieldType;
					Type element = ft.IsArray && ft.GetArrayRank() == 1 ? ft.GetElementType() : ListElement(ft);
					if (IsObjectType(ft) || (element != null && IsObjectType(element)))
						list.Add(f);
				}
			}
			fields = list.ToArray();
			s_Fields[type] = fields;
			return fields;
		}

		// Types Unity serializes: primitives, enums, strings, structs, UnityEngine.Object references, arrays and
		// Lists of those, and the project's own [Serializable] classes.
		internal static bool IsSerializableType(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t.IsValueType)
				return true;
			if (typeof(Object).IsAssignableFrom(t))
				return true;
			if (typeof(Delegate).IsAssignableFrom(t) || t.IsInterface || t.IsAbstract)
				return false;
			if (t.IsArray)
				return t.GetArrayRank() == 1 && IsSerializableType(t.GetElementType());
			if (ListElement(t) != null)
				return IsSerializableType(ListElement(t));
			return IsPlainSerializable(t);
		}

		static bool IsPlainSerializable(Type t)
		{
			return t.IsClass && !t.IsAbstract && !t.IsGenericType && !typeof(Object).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t)
				&& t.Assembly == typeof(Engine).Assembly && t.IsDefined(typeof(SerializableAttribute), false);
		}

		// Serialized fields of a script (up to MonoBehaviour) or of a [Serializable] class.
		static FieldInfo[] SerializedFields(Type type)
		{
			FieldInfo[] fields;
			if (s_AllFields.TryGetValue(type, out fields))
				return fields;
			List<FieldInfo> list = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(Declared))
				{
					if (IsSerialized(f) && IsSerializableType(f.FieldType))
						list.Add(f);
				}
			}
			fields = list.ToArray();
			s_AllFields[type] = fields;
			return fields;
		}

		// As Unity's loader leaves a scene script: a serialized string is "", an array or List is empty and a
		// [Serializable] class is an instance, never null (Object references are left to Fill).
		internal static void Normalize(object target, int depth)
		{
			foreach (FieldInfo f in SerializedFields(target.GetType()))
			{
				Type ft = f.FieldType;
				if (ft.IsValueType || typeof(Object).IsAssignableFrom(ft))
					continue;
				object value = f.GetValue(target);
				if (ft == typeof(string))
				{
					if (value == null)
						f.SetValue(target, string.Empty);
				}
				else if (ft.IsArray)
				{
					if (value == null)
						f.SetValue(target, Array.CreateInstance(ft.GetElementType(), 0));
				}
				else if (ListElement(ft) != null)
				{
					if (value == null)
						f.SetValue(target, Activator.CreateInstance(ft));
				}
				else if (depth < MaxNesting)
				{
					if (value == null)
					{
						value = NewSerializable(ft);
						f.SetValue(target, value);
					}
					Normalize(value, depth + 1);
				}
			}
		}

		// A [Serializable] class as Unity's loader makes one: by its parameterless constructor, or blank without one.
		internal static object NewSerializable(Type type)
		{
			return type.GetConstructor(Declared, null, Type.EmptyTypes, null) != null
				? Activator.CreateInstance(type, true)
				: System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
		}

		// Fills the null Object fields of a script on a scene object or placeholder at that depth.
		internal static void Fill(Component component, int depth)
		{
			if (!(component is MonoBehaviour))
				return;
			if (!IsCodeAdded(component.GetType()))
				Normalize(component, 0);
			if (depth >= Engine.PlaceholderDepth)
				return;
			GameObject owner = component.m_GameObject;
			foreach (FieldInfo f in ObjectFields(component.GetType()))
			{
				Type ft = f.FieldType;
				if (IsObjectType(ft))
				{
					if (f.GetValue(component) != null)
						continue;
					Object made = Make(ft, f.Name, owner, depth + 1, true);
					if ((object)made != null)
						f.SetValue(component, made);
				}
				else if (ft.IsArray)
				{
					Type element = ft.GetElementType();
					Array array = (Array)f.GetValue(component);
					if (array == null || array.Length == 0)
					{
						array = Array.CreateInstance(element, Engine.PlaceholderArrayLength);
						f.SetValue(component, array);
					}
					for (int i = 0; i < array.Length; i++)
					{
						if (array.GetValue(i) == null)
							array.SetValue(Make(element, ElementName(f.Name, i), owner, depth + 1, false), i);
					}
				}
				else
				{
					Type element = ListElement(ft);
					IList list = (IList)f.GetValue(component);
					if (list == null)
					{
						list = (IList)Activator.CreateInstance(ft);
						f.SetValue(component, list);
					}
					if (list.Count == 0)
					{
						for (int i = 0; i < Engine.PlaceholderArrayLength; i++)
							list.Add(Make(element, ElementName(f.Name, i), owner, depth + 1, false));
					}
					else
					{
						for (int i = 0; i < list.Count; i++)
						{
							if (list[i] == null)
								list[i] = Make(element, ElementName(f.Name, i), owner, depth + 1, false);
						}
					}
				}
			}
		}

		static string ElementName(string field, int index)
		{
			return field + "_" + index.ToString("00");
		}

		static Object Make(Type type, string name, GameObject owner, int depth, bool shared)
		{
			if (type == typeof(GameObject) || type == typeof(Object))
				return NewObject(name, owner, depth);
			if (type == typeof(Transform))
				return NewObject(name, owner, depth).transform;
			if (typeof(Component).IsAssignableFrom(type))
			{
				if (shared && !owner.m_IsAsset && IsProjectScript(type))
				{
					Component existing = Engine.FindAnyComponent(type);
					if (existing != null)
						return existing;
					if (IsSceneManager(type))
						return null;
				}
				Type concrete = ConcreteComponent(type);
				if (concrete == null)
					return null;
				// In a prefab, a project script field points at another asset (a prefab cannot hold scene
				// objects), so copies of the prefab share it instead of each getting a running copy.
				GameObject holder = owner.m_IsAsset && IsProjectScript(type) ? NewPrefab(name) : NewObject(name, owner, depth);
				holder.m_PlaceholderDepth = depth;
				return Engine.AddComponent(holder, concrete, true);
			}
			return NewAsset(type, name);
		}
	}
}
