// Stand-in for the Unity engine: Object.Instantiate. A GameObject (or a component's object) is copied with its
// children and components; the components' serialized fields are copied (the engine components' own state
// too), and references to objects inside the copied tree point at their copies. The copy's scripts get Awake
// and OnEnable when the copy is active, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Cloner
	{
		const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		static readonly Dictionary<Type, FieldInfo[]> s_CopiedFields = new Dictionary<Type, FieldInfo[]>();

		internal static Object Instantiate(Object original, bool placed, Vector3 position, Quaternion rotation)
		{
			if (Object.IsNull(original))
				throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject go = original as GameObject;
			Component component = original as Component;
			if (component != null)
				go = component.m_GameObject;
			if (go == null)
				return CloneAsset(original);

			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			Engine.BeginDefer();
			GameObject copy;
			try
			{
				copy = CloneTree(go, null, map);
				copy.m_Name = go.m_Name + "(Clone)";
				Transform t = copy.m_Transform;
				if (placed)
				{
					t.m_LocalPosition = position;
					t.m_LocalRotation = rotation;
				}
				else
				{
					t.m_LocalPosition = go.m_Transform.position;
					t.m_LocalRotation = go.m_Transform.rotation;
				}
				foreach (KeyValuePair<Object, Object> pair in new List<KeyValuePair<Object, Object>>(map))
				{
					Component source = pair.Key as Component;
					if (source != null && !(source is Transform))
						CopyFields(source, (Component)pair.Value, map);
				}
				foreach (KeyValuePair<Object, Object> pair in map)
				{
					Component c = pair.Value as Component;
					if (c != null)
						Engine.QueueAwake(c);
				}
			}
			finally
			{
				Engine.EndDefer();
			}
			if (component != null)
				return map[component];
			return copy;
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.m_Name, false);
			copy.m_ActiveSelf = source.m_ActiveSelf;
			copy.m_Tag = source.m_Tag;
			copy.m_Layer = source.m_Layer;
			copy.m_IsPlaceholder = source.m_IsPlaceholder;
			copy.m_IsSceneObject = source.m_IsSceneObject;
			copy.m_ScriptsListed = source.m_ScriptsListed;
			copy.m_PlaceholderDepth = source.m_PlaceholderDepth;
			map[source] = copy;
			Transform t = copy.m_Transform;
			t.m_LocalPosition = source.m_Transform.m_LocalPosition;
			t.m_LocalRotation = source.m_Transform.m_LocalRotation;
			t.m_LocalScale = source.m_Transform.m_LocalScale;
			t.SetParentLocal(parent);
			map[source.m_Transform] = t;
			foreach (Component c in source.m_Components)
			{
				if (c is Transform || c.m_Destroyed)
					continue;
				Component made = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.Attach(made);
				map[c] = made;
			}
			foreach (Transform child in source.m_Transform.m_Children)
				CloneTree(child.m_GameObject, t, map);
			return copy;
		}

		// A texture, material, clip...: a copy of its state.
		static Object CloneAsset(Object original)
		{
			Material material = original as Material;
			Object copy = material != null ? new Material(material) : (Object)Activator.CreateInstance(original.GetType(), true);
			if (material == null)
			{
				foreach (FieldInfo f in FieldsToCopy(original.GetType()))
					f.SetValue(copy, CopyValue(f.GetValue(original), null, 0));
			}
			copy.name = original.name + "(Clone)";
			return copy;
		}

		// Engine types (UnityEngine namespace): all their state except [NonSerialized] bookkeeping.
		// Scripts: their serialized fields, as Unity.
		static FieldInfo[] FieldsToCopy(Type type)
		{
			FieldInfo[] fields;
			if (s_CopiedFields.TryGetValue(type, out fields))
				return fields;
			List<FieldInfo> list = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
			{
				bool engine = t.Namespace == "UnityEngine";
				foreach (FieldInfo f in t.GetFields(Declared))
				{
					if (f.IsStatic || f.IsLiteral || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false))
						continue;
					if (t == typeof(Object) && f.Name == "m_Name")
						continue;
					if (engine ? !typeof(Delegate).IsAssignableFrom(f.FieldType) : (Placeholders.IsSerialized(f) && Placeholders.IsSerializableType(f.FieldType)))
						list.Add(f);
				}
			}
			fields = list.ToArray();
			s_CopiedFields[type] = fields;
			return fields;
		}

		static void CopyFields(Component source, Component target, Dictionary<Object, Object> map)
		{
			foreach (FieldInfo f in FieldsToCopy(source.GetType()))
				f.SetValue(target, CopyValue(f.GetValue(source), map, 0));
		}

		static object CopyValue(object value, Dictionary<Object, Object> map, int depth)
		{
			if (value == null)
				return null;
			Object obj = value as Object;
			if ((object)obj != null)
			{
				Object mapped;
				if (map != null && map.TryGetValue(obj, out mapped))
					return mapped;
				return obj;
			}
			Type type = value.GetType();
			if (type.IsValueType || value is string || depth >= Placeholders.MaxNesting)
				return value;
			Array array = value as Array;
			if (array != null)
			{
				Array copy = Array.CreateInstance(type.GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++)
					copy.SetValue(CopyValue(array.GetValue(i), map, depth + 1), i);
				return copy;
			}
			if (Placeholders.ListElement(type) != null)
			{
				IList list = (IList)Activator.CreateInstance(type);
				foreach (object item in (IList)value)
					list.Add(CopyValue(item, map, depth + 1));
				return list;
			}
			if (Placeholders.IsSerializableType(type))
			{
				object copy = Placeholders.NewSerializable(type);
				foreach (FieldInfo f in FieldsToCopy(type))
					f.SetValue(copy, CopyValue(f.GetValue(value), map, depth + 1));
				return copy;
			}
			return value;
		}
	}
}
