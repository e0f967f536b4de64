using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// Button handlers by name. A screen registers itself under the name of each of its handler
/// methods; Send(name, param) calls the method of that name on every target registered under it.
/// The method may be public or not, declared on the target's class or a base class, and take no
/// parameter or one string parameter (which receives param). Targets that are destroyed Unity
/// objects are skipped.
/// </summary>
public static class LVEventListener
{
	static readonly Dictionary<string, List<object>> m_Listeners = new Dictionary<string, List<object>>();

	public static void AddListener(string name, object target)
	{
		List<object> list;
		if (!m_Listeners.TryGetValue(name, out list))
		{
			list = new List<object>();
			m_Listeners.Add(name, list);
		}
		if (!list.Contains(target))
			list.Add(target);
	}

	public static void RemoveListener(string name, object target)
	{
		List<object> list;
		if (m_Listeners.TryGetValue(name, out list))
			list.Remove(target);
	}

	public static void Send(string name, string param)
	{
		List<object> list;
		if (!m_Listeners.TryGetValue(name, out list))
			return;
		// A copy, because a handler may add or remove listeners (for example by loading a scene).
		foreach (object target in list.ToArray())
		{
			UnityEngine.Object unityObject = target as UnityEngine.Object;
			if ((object)unityObject != null && unityObject == null)
				continue;
			MethodInfo method = FindHandler(target.GetType(), name);
			if (method == null)
				continue;
			try
			{
				if (method.GetParameters().Length == 0)
					method.Invoke(target, null);
				else
					method.Invoke(target, new object[] { param });
			}
			catch (TargetInvocationException ex)
			{
				// The handler's own exception, as a direct call would throw it.
				throw ex.InnerException;
			}
		}
	}

	static MethodInfo FindHandler(System.Type type, string name)
	{
		const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		for (System.Type t = type; t != null; t = t.BaseType)
		{
			foreach (MethodInfo method in t.GetMethods(flags))
			{
				if (method.Name != name)
					continue;
				ParameterInfo[] parameters = method.GetParameters();
				if (parameters.Length == 0 || (parameters.Length == 1 && parameters[0].ParameterType == typeof(string)))
					return method;
			}
		}
		return null;
	}
}
