using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// In-game input hub (one instance, SingltonBase&lt;PNGUIEventManager&gt;.Instance). Buttons, the
/// joystick and the swords register their GameObject under their eID and event type; input is sent
/// as a DHControl to everything subscribed to EventHander (the scene's DHUIScene.OnEventHandler).
/// </summary>
public class PNGUIEventManager
{
	public event Action<DHControl> EventHander;

	readonly Dictionary<eEventType, Dictionary<eID, GameObject>> m_Listeners = new Dictionary<eEventType, Dictionary<eID, GameObject>>();

	public void AddListener(eID IneID, GameObject obj, eEventType IneEventType)
	{
		Dictionary<eID, GameObject> objects;
		if (!m_Listeners.TryGetValue(IneEventType, out objects))
		{
			objects = new Dictionary<eID, GameObject>();
			m_Listeners.Add(IneEventType, objects);
		}
		objects[IneID] = obj;
	}

	public void RemoveListener(eID IneID, eEventType IneEventType)
	{
		Dictionary<eID, GameObject> objects;
		if (m_Listeners.TryGetValue(IneEventType, out objects))
			objects.Remove(IneID);
	}

	/// <summary>
	/// The object registered under this id (of any event type), or null.
	/// </summary>
	public GameObject GetEventObject(eID IneID)
	{
		foreach (Dictionary<eID, GameObject> objects in m_Listeners.Values)
		{
			GameObject obj;
			if (objects.TryGetValue(IneID, out obj))
				return obj;
		}
		return null;
	}

	/// <summary>
	/// Forgets every registered object; the EventHander subscribers stay.
	/// </summary>
	public void RemoveAll()
	{
		m_Listeners.Clear();
	}

	public void SendEvent(DHControl e)
	{
		if (EventHander != null)
			EventHander(e);
	}
}
