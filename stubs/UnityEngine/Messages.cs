// Stand-in for the Unity engine: calling script methods by name (messages, SendMessage, coroutines and Invoke
// by name). Private methods declared in base classes are found too. An exception thrown by a script is logged
// with its stack (Debug.LogError) and the caller goes on, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
	internal static class Messages
	{
		const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		static readonly Dictionary<string, MethodInfo[]> s_Candidates = new Dictionary<string, MethodInfo[]>();

		static bool IsEngineBase(Type t)
		{
			return t == typeof(MonoBehaviour) || t == typeof(Behaviour) || t == typeof(Component) || t == typeof(Object) || t == typeof(object);
		}

		// The most derived declaration of the method with exactly that many parameters.
		internal static MethodInfo FindMethod(Type type, string name, int parameterCount)
		{
			for (Type t = type; t != null && !IsEngineBase(t); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(Declared))
				{
					if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length == parameterCount)
						return m;
				}
			}
			return null;
		}

		// The methods of that name with 0 or 1 parameter at the most derived level that declares any.
		static MethodInfo[] Candidates(Type type, string name)
		{
			string key = type.AssemblyQualifiedName + "|" + name;
			MethodInfo[] found;
			if (s_Candidates.TryGetValue(key, out found))
				return found;
			List<MethodInfo> list = new List<MethodInfo>();
			for (Type t = type; t != null && !IsEngineBase(t) && list.Count == 0; t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(Declared))
				{
					if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1)
						list.Add(m);
				}
			}
			found = list.ToArray();
			s_Candidates[key] = found;
			return found;
		}

		static MethodInfo Choose(Type type, string name, bool hasValue)
		{
			MethodInfo[] candidates = Candidates(type, name);
			if (candidates.Length == 0)
				return null;
			foreach (MethodInfo m in candidates)
			{
				if (m.GetParameters().Length == (hasValue ? 1 : 0))
					return m;
			}
			return candidates[0];
		}

		internal static object Invoke(MethodInfo method, object target, object[] args)
		{
			try
			{
				return method.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				LogException(target, method.Name, e.InnerException ?? e);
			}
			catch (ArgumentException e)
			{
				LogException(target, method.Name, e);
			}
			return null;
		}

		// Calls the message (Awake, Update, OnTriggerEnter, ...) of the script when its type declares it.
		internal static object CallMessage(MonoBehaviour mb, Func<MessageTable, MethodInfo> message, object[] args)
		{
			MethodInfo m = message(MessageTable.For(mb.GetType()));
			return m != null ? Invoke(m, mb, args) : null;
		}

		internal static void LogException(object target, string where, Exception e)
		{
			Debug.LogError("Exception in " + target.GetType().Name + "." + where + ": " + e);
		}

		static bool BuildArgs(MethodInfo method, object value, bool hasValue, out object[] args)
		{
			ParameterInfo[] parameters = method.GetParameters();
			args = null;
			if (parameters.Length == 0)
				return true;
			Type type = parameters[0].ParameterType;
			if (!hasValue || value == null)
			{
				args = new object[] { type.IsValueType ? Activator.CreateInstance(type) : null };
				return true;
			}
			if (type.IsInstanceOfType(value))
			{
				args = new object[] { value };
				return true;
			}
			try
			{
				string text = value as string;
				if (type.IsEnum)
					args = new object[] { text != null ? Enum.Parse(type, text) : Enum.ToObject(type, value) };
				else
					args = new object[] { Convert.ChangeType(value, type, CultureInfo.InvariantCulture) };
				return true;
			}
			catch (Exception)
			{
				Debug.LogError("Failed to call function " + method.Name + " of class " + method.DeclaringType.Name + ": the parameter does not match");
				return false;
			}
		}

		// Calls the method on every script of the object; returns whether one had it.
		static bool SendTo(GameObject go, string methodName, object value, bool hasValue)
		{
			bool received = false;
			foreach (Component c in go.m_Components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.m_Destroyed)
					continue;
				MethodInfo m = Choose(mb.GetType(), methodName, hasValue);
				object[] args;
				if (m == null || !BuildArgs(m, value, hasValue, out args))
					continue;
				received = true;
				Invoke(m, mb, args);
			}
			return received;
		}

		internal static void Send(GameObject go, string methodName, object value, bool hasValue)
		{
			if (!SendTo(go, methodName, value, hasValue))
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		// Sends a physics message (OnTriggerEnter/Stay/Exit) to the object's scripts (disabled ones too, as Unity).
		internal static void SendTrigger(GameObject go, Func<MessageTable, MethodInfo> message, Collider other)
		{
			object[] args = { other };
			foreach (Component c in go.m_Components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.m_Destroyed || !mb.m_Awoken)
					continue;
				CallMessage(mb, message, args);
			}
		}

		// StartCoroutine(methodName[, value]): calls the method and returns its enumerator.
		internal static IEnumerator CallForCoroutine(MonoBehaviour mb, string methodName, object value)
		{
			MethodInfo m = Choose(mb.GetType(), methodName, value != null);
			object[] args;
			if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			if (!BuildArgs(m, value, value != null, out args))
				return null;
			return Invoke(m, mb, args) as IEnumerator;
		}

		// Invoke(methodName): a method without parameters.
		internal static void CallByName(MonoBehaviour mb, string methodName)
		{
			MethodInfo m = FindMethod(mb.GetType(), methodName, 0);
			if (m == null)
			{
				Debug.LogError("Trying to Invoke method: " + mb.GetType().Name + "." + methodName + " couldn't be called.");
				return;
			}
			Invoke(m, mb, null);
		}
	}
}
