// Stand-in for the Unity engine: the message methods (Awake, Start, Update, ...) a script type declares, found
// once per type by reflection on any access level, walking the base classes, as Unity does.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal sealed class MessageTable
	{
		static readonly Dictionary<Type, MessageTable> s_Tables = new Dictionary<Type, MessageTable>();

		public MethodInfo Awake, Start, Update, LateUpdate, FixedUpdate, OnEnable, OnDisable, OnDestroy;
		public MethodInfo OnTriggerEnter, OnTriggerStay, OnTriggerExit, OnApplicationQuit;

		public static MessageTable For(Type type)
		{
			MessageTable table;
			if (!s_Tables.TryGetValue(type, out table))
			{
				table = new MessageTable();
				table.Awake = Messages.FindMethod(type, "Awake", 0);
				table.Start = Messages.FindMethod(type, "Start", 0);
				table.Update = Messages.FindMethod(type, "Update", 0);
				table.LateUpdate = Messages.FindMethod(type, "LateUpdate", 0);
				table.FixedUpdate = Messages.FindMethod(type, "FixedUpdate", 0);
				table.OnEnable = Messages.FindMethod(type, "OnEnable", 0);
				table.OnDisable = Messages.FindMethod(type, "OnDisable", 0);
				table.OnDestroy = Messages.FindMethod(type, "OnDestroy", 0);
				table.OnTriggerEnter = Messages.FindMethod(type, "OnTriggerEnter", 1);
				table.OnTriggerStay = Messages.FindMethod(type, "OnTriggerStay", 1);
				table.OnTriggerExit = Messages.FindMethod(type, "OnTriggerExit", 1);
				table.OnApplicationQuit = Messages.FindMethod(type, "OnApplicationQuit", 0);
				s_Tables[type] = table;
			}
			return table;
		}
	}
}
