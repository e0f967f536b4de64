/*
 * Route checkpoint: when the player touches its trigger, it stores WayPointNumber as the global
 * current waypoint and posts "OnWorkingArrow".
 */
using UnityEngine;

public class WayPoint : WayPointBase
{
	public int WayPointNumber;

	void Start()
	{

	}

	void Update()
	{

	}

	protected override void OnTriggerEnter(Collider other)
	{
		// Cleared on both enter and exit. OnTerminal posts only while the flag is false, and it
		// runs on every stay callback, so the notification repeats while the player stays inside.
		m_bArrive = false;
		if (other.tag == "Player")
		{
			OnTerminal();
		}
	}

	protected override void OnTriggerStay(Collider other)
	{
		if (other.tag == "Player")
		{
			OnTerminal();
		}
	}

	protected override void OnTriggerExit(Collider other)
	{
		m_bArrive = false;
	}

	protected override void OnTerminal()
	{
		if (m_bArrive == true)
		{
			return;
		}
		SingltonBase<DHGlobal>.Instance.g_CurrentWayPoint = WayPointNumber;
		DungeonDLL.DHNotificationCenter.instance.PostNotification("OnWorkingArrow", true);
	}
}
