using System.Collections.Generic;

namespace DungeonDLL
{
	/// <summary>
	/// Named notifications. An observer registers a method under a notification name; PostNotification
	/// calls every method registered under that name with the payload, in the order they were added.
	/// Observers that are destroyed Unity objects are skipped.
	/// </summary>
	public class DHNotificationCenter
	{
		public delegate void NTCFunction(object obj);

		class Entry
		{
			public object observer;
			public NTCFunction func;
		}

		public static readonly DHNotificationCenter instance = new DHNotificationCenter();

		readonly Dictionary<string, List<Entry>> m_Observers = new Dictionary<string, List<Entry>>();

		public void AddObserver(object observer, NTCFunction func, string name)
		{
			List<Entry> list;
			if (!m_Observers.TryGetValue(name, out list))
			{
				list = new List<Entry>();
				m_Observers.Add(name, list);
			}
			// The same method registered twice under one name is called once.
			foreach (Entry e in list)
			{
				if (e.observer == observer && e.func == func)
					return;
			}
			list.Add(new Entry { observer = observer, func = func });
		}

		public void RemoveObserver(object observer, string name)
		{
			List<Entry> list;
			if (m_Observers.TryGetValue(name, out list))
				list.RemoveAll(e => e.observer == observer);
		}

		public void PostNotification(string name, object payload = null)
		{
			List<Entry> list;
			if (!m_Observers.TryGetValue(name, out list))
				return;
			// A copy, because observers may add or remove observers while they are called.
			foreach (Entry e in list.ToArray())
			{
				UnityEngine.Object unityObject = e.observer as UnityEngine.Object;
				if ((object)unityObject != null && unityObject == null)
					continue;
				e.func(payload);
			}
		}

		public void ClearAll()
		{
			m_Observers.Clear();
		}
	}
}
